/// <summary>
/// Named column setup with owner, read access, object type and modify date in wrappers;
/// DisplayValue has no initializer and starts null.
/// </summary>
public class ColumnSetup : MxAbObject
{
    public MxString Name = new MxString();
    public MxInteger ObjectType = new MxInteger();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxInteger ColumnSetupId = new MxInteger();
    public string DisplayValue;
}
