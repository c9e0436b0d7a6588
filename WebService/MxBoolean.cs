/// <summary>
/// Wrapper for MxBoolean
/// </summary>
public class MxBoolean : MxField
{
    /// <summary>
    /// Value starts false.
    /// </summary>
    public bool Value;
}
