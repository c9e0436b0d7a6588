namespace Valraria.Data
{
    public class UdfSetupFolder : UdfSetup
    {
    }
}
