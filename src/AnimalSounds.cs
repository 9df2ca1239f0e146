/// <summary>
/// Names four sound choices, one each for chicken, cow, donkey and zebra.
/// </summary>
public enum AnimalSounds
{
        CHICKEN,
        COW,
        DONKEY,
        ZEBRA
}
