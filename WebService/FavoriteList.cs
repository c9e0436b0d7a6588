/// <summary>
/// Named favorite list with owner, read access, creator and creation date; DisplayName is
/// unwrapped.
/// </summary>
public class FavoriteList : MxAbObject
{
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxString Name = new MxString();
    public string DisplayName;
    public MxString Creator = new MxString();
    public MxDateTime CreationDate = new MxDateTime();    
}
