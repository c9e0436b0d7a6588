namespace Valraria.Data
{
    public partial class UdfSetupTable : UdfSetup
    {
        public UdfSetupTableItemList Items = new UdfSetupTableItemList();
        public MxBoolean SingleSelection = new MxBoolean();
    }
}
