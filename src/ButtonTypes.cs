/// <summary>
/// Button role of Previous or Next, with NotDefined as the zero default.
/// </summary>
public enum ButtonTypes
{
        NotDefined,
        Previous,
        Next
}
