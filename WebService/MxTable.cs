/// <summary>
/// Field wrapper holding an array of Option items, null until assigned.
/// </summary>
public class MxTable : MxField
{
    public Option[] Items;
}
