namespace Valraria.Data
{
    public partial class UdfSetupAlphanumeric : UdfSetup
    {
        public MxInteger MaximumCharacters = new MxInteger();
        public MxBoolean Encrypted = new MxBoolean();
    }
}
