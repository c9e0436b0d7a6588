/// <summary>
/// Field wrapper holding an int Value and int bounds.
/// </summary>
public class MxLong : MxField
{
    public int MaximumValue = 0;
    public int MinimumValue = 0;
    public int Value;
}
