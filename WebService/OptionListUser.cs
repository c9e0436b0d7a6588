/// <summary>
/// Plain user entry for option lists: display name, id and key, four role flags starting false, a
/// login permission flag, hotlist and calendar read and modify strings, department, division and
/// phone.
/// </summary>
public class OptionListUser
{
    public string sDisplayName;
    public string sUserId;
    public string sUserKey;
    public bool isSalesManager = false;
    public bool isSalesRepresentative = false;
    public bool isCustomerServiceManager = false;
    public bool isCustomerServiceRepresentative = false;
    public bool bAllowValrariaOrPortalLogin = false;
    public string sHotlistRead;
    public string sHotlistModify;
    public string sCalendarRead;
    public string sCalendarModify;
    public string sDepartment;
    public string sDivision;
    public string sPhone1;
}
