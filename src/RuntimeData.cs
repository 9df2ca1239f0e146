/// <summary>
/// Values the game keeps for the current run, and the save it reads as it wakes.
/// </summary>
public static class RuntimeData
{
    /// <summary>
    /// Droppings value the fertiliser building needs for one bag.
    /// </summary>
    public static int MaxPoopCount;

    public static void Load()
    {
        PlayerDataManager.Load();
    }
}
