namespace Valraria.Data
{
    public class UdfSetupNumeric : UdfSetup
    {
        public MxInteger DecimalPlaces = new MxInteger();
    }
}
