/// <summary>
/// Chooses how a value grows: Exponential, the zero default, or Linear.
/// </summary>
public enum GrowthFunction
{
        Exponential,
        Linear
}
