/// <summary>
/// Group with internal id, name and id, each a wrapper.
/// </summary>
public class Group : MxAbObject
{
    public MxString InternalGroupId = new MxString();
    public MxString Name = new MxString();
    public MxString Id = new MxString();
}
