/// <summary>
/// Wrapper for MxInteger
/// </summary>
public class MxInteger : MxField
{
    /// <summary>
    /// The limits both start at 0, equal to each other.
    /// </summary>
    public int Value;
    public int MaximumValue = 0;
    public int MinimumValue = 0;
}
