namespace Valraria.Data
{
    public class UdfSetupAlphanumeric : UdfSetup
    {
        public MxInteger MaximumCharacters = new MxInteger();
        public MxBoolean Encrypted = new MxBoolean();
    }
}
