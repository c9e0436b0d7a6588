/// <summary>
/// Named record with owner, requester, creator and last-change audit fields in wrappers, plus an
/// unwrapped DisplayName string.
/// </summary>
public class KeyFieldDefinitionList : MxAbObject
{
    public MxString Owner = new MxString();
    public MxString Name = new MxString();
    public string DisplayName;
	public MxString Creator= new MxString();
    public MxString RequestedBy = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifiedDate = new MxDateTime();
    public MxString LastModifiedBy = new MxString();
}
