/// <summary>
/// Wrapper for MxString
/// </summary>
public class MxString : MxField
{
    /// <summary>
    /// Character limits both start at 0.
    /// </summary>
    public bool MustBeUserOrGroupKey = false;
    public bool MustBeUserKey = false;
    public int MaximumCharacters = 0;
    public int MinimumCharacters = 0;
    public string Value;
}
