/// <summary>
/// Holds an action plan: its header fields plus the appointments and tasks it schedules. The two
/// arrays stay null until they are filled. Appointments can hold ActionPlanAppointment instances
/// because Appointment declares that subtype for XML serialization.
/// </summary>
public class ActionPlan : MxAbObject
{
    public MxString PlanId = new MxString();
    public MxString Name = new MxString();
    public MxString Description = new MxString();
    public MxDateTime StartDate = new MxDateTime();
    public MxDateTime CreationDate = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString RequestedBy = new MxString();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString ModifiedBy = new MxString();
    public MxInteger EntityType = new MxInteger();
    public MxString ParentKey = new MxString();
    public MxString ClientKey = new MxString();
    public Appointment[] Appointments;
    public Task[] Tasks;
    /// <summary>
    /// ActivitiesCount is a separate plain int, and nothing here keeps it equal to the combined
    /// lengths of Appointments and Tasks.
    /// </summary>
    public int ActivitiesCount;
    public bool IsTemplate = false;
    public bool SkipNonWorkDay;

    public ActionPlan()
	{

	}
}
