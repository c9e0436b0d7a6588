/// <summary>
/// Unwrapped mirror of the MECISyncSchedule fields, with the id named Record_Id and RecurDataDate
/// held as a string; the constructor body is empty.
/// </summary>
public class MobileSyncSettingNativeRecord
{
    public int		Record_Id;
	public int		Personal;
	public int		Enabled;
	public int		RecurType;
	public int		RecurDataInt;
	public string	RecurDataDate;
	public string	MaxUserId;
	public string	ExtType;
	public string	ExtDbUserId;
	public string	ExtDbPassword;
	public string	SyncTable;
	public string	SyncCriteria;
	public string	SyncCriteriaExt;
	public string	MaxExtraInfo;
	public string	ExtExtraInfo;
    
    public MobileSyncSettingNativeRecord()
    {

    }
}
