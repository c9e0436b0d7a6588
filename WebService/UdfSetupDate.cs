/// <summary>
/// Date UDF setup adding hotlist and annually recurring flags, with or without year.
/// </summary>
public class UdfSetupDate : UdfSetup
{
    public MxBoolean IncludeInHotlist = new MxBoolean();
    public MxBoolean AnnuallyRecurringEvent = new MxBoolean();
    public MxBoolean AnnuallyRecurringEventWithYear = new MxBoolean();
}
