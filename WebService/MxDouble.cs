/// <summary>
/// Wrapper for MxDouble
/// </summary>
public class MxDouble : MxField
{
    /// <summary>
    /// Limits and DecimalPlaces start at 0.
    /// </summary>
    public int DecimalPlaces = 0;
    public double MaximumValue = 0;
    public double MinimumValue = 0;
    public double Value ;
}
