/// <summary>
/// Sync schedule with personal and enabled values, a recurrence type with integer and date data,
/// external database details, the table and criteria to sync, and a user id.
/// </summary>
public class MECISyncSchedule : MxAbObject
{
    public MxInteger RecordId = new MxInteger();
    public MxInteger Personal = new MxInteger();
    public MxInteger Enabled = new MxInteger();
    public MxInteger RecurType = new MxInteger();
    public MxInteger RecurDataInt = new MxInteger();
    public MxDateTime RecurDataDate = new MxDateTime();
    public MxString MaxExtraInfo = new MxString();
    public MxString ExtType = new MxString();
    /// <summary>
    /// ExtDbName has no counterpart in MobileSyncSettingNativeRecord, which otherwise repeats these
    /// fields without wrappers.
    /// </summary>
    public MxString ExtDbName = new MxString();
    public MxString ExtExtraInfo = new MxString();
    public MxString ExtDbUserId = new MxString();
    public MxString ExtDbPassword = new MxString();
    public MxString SyncTable = new MxString();
    public MxString SyncCriteria = new MxString();
    public MxString SyncCriteriaExt = new MxString();
    public MxString MaxUserId = new MxString();
}
