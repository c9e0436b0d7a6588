/// <summary>
/// Completion reason with a name and an integer StatusId.
/// </summary>
public class OpportunityCompletionReason : MxAbObject
{
    public MxString Name = new MxString();
    public MxInteger StatusId = new MxInteger();
}
