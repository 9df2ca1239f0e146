/// <summary>
/// Axis choice with three values: both axes, horizontal only, or vertical only.
/// </summary>
public enum AxisOptions
{
        Both,
        Horizontal,
        Vertical
}
