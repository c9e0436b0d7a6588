/// <summary>
/// Table UDF setup with an item array, null until set, and a single-selection flag.
/// </summary>
public class UdfSetupTable : UdfSetup
{
    public UdfSetupTableItem[] Items;
    public MxBoolean SingleSelection = new MxBoolean();
}
