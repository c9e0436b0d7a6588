namespace Valraria.Data
{
    public partial class UdfSetupDate : UdfSetup
    {
        public MxBoolean IncludeInHotlist = new MxBoolean();
        public MxBoolean AnnuallyRecurringEvent = new MxBoolean();
        public MxBoolean AnnuallyRecurringEventWithYear = new MxBoolean();
    }
}
