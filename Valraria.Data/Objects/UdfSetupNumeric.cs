namespace Valraria.Data
{
    public partial class UdfSetupNumeric : UdfSetup
    {
        public MxInteger DecimalPlaces = new MxInteger();
    }
}
