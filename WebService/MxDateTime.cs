/// <summary>
/// Wrapper for MxDateTime
/// </summary>
public class MxDateTime : MxField
{
    /// <summary>
    /// Date and time are kept as strings; MxDateTimePattern describes their format.
    /// </summary>
    public int NullPossible = 0;
    public string TimeValue;
    public string DateValue;
    public string Value;
    public string MxDateTimePattern;
}
