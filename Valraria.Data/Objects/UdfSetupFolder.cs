namespace Valraria.Data
{
    public partial class UdfSetupFolder : UdfSetup
    {
    }
}
