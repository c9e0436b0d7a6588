/*
 * Extends AbEntry with name parts, position and company name, and links to a parent entry through
 * Parent and ParentKey. ReceivesMail and UseCompanyName are MxBoolean fields.
 */
using Valraria.Data;

public class Contact : AbEntry
{
    public MxString MrMs = new MxString();
    public MxString FirstName = new MxString();
    public MxString MiddleName = new MxString();
    public MxString LastName = new MxString();
    public MxString Position = new MxString();
    public MxString Salutation = new MxString();
    public MxString CompanyName = new MxString();
    public MxString Parent = new MxString();
    public MxString ParentKey = new MxString();
    public MxString ReportsTo = new MxString();
    public MxBoolean ReceivesMail = new MxBoolean();
    public MxBoolean UseCompanyName = new MxBoolean();

    public Contact()
	{

	}
}
