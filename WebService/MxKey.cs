/// <summary>
/// Empty class; it has no fields and its constructor does nothing.
/// </summary>
public class MxKey
{
    public MxKey()
    {
    }
}
