namespace Valraria.Data
{
    public class UdfSetupTable : UdfSetup
    {
        public UdfSetupTableItemList Items = new UdfSetupTableItemList();
        public MxBoolean SingleSelection = new MxBoolean();
    }
}
