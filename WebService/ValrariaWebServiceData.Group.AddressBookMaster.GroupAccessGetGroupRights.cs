/*
 * Two web methods that wrap AddressBookMaster calls in the same error contract: the work runs in a
 * try block, the method returns true, and an MxException instead yields false with errMsg filled
 * from the exception. GroupAccessGetGroupRights turns a RightList from Valraria.Data into an array
 * of web-service Right objects, picking a matching subclass for each entry.
 * AddressBookMasterLoginAuthSetup hands its four arguments to LoginAuthSetup and returns that
 * call's string.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool GroupAccessGetGroupRights(string sLoginString, string groupKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool Status = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            GroupAccess ga = abm.CreateGroupAccess(sLoginString);
            ga.PopulateFieldLabels = false;
            RightList rl = ga.GetGroupRights(groupKey);
            // The array has exactly one slot per list entry, so index i in the result matches
            // entry i in rl, and an empty list gives an empty array.
            ReturnValue = new Right[rl.Count];
            for (int i = 0; i < rl.Count; i++)
            {
                // Null entries stay null at the same position, so the caller still sees the
                // original order and count.
                if (rl[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (rl[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // GetType() == typeof(...) needs an exact type match, so a subclass of one of
                    // these four types is not copied here and falls through to the plain Right
                    // branch.
                    ReturnValue[i] = new SecurityPermissions();
                    ((SecurityPermissions)ReturnValue[i]).Delete = ((Valraria.Data.SecurityPermissions)rl[i]).Delete;
                    ((SecurityPermissions)ReturnValue[i]).Modify = ((Valraria.Data.SecurityPermissions)rl[i]).Modify;
                    ((SecurityPermissions)ReturnValue[i]).Insert = ((Valraria.Data.SecurityPermissions)rl[i]).Insert;
                    ((SecurityPermissions)ReturnValue[i]).Read = ((Valraria.Data.SecurityPermissions)rl[i]).Read;
                    ((SecurityPermissions)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPermissions)rl[i]).RightCode;
                    ((SecurityPermissions)ReturnValue[i]).Key = ((Valraria.Data.SecurityPermissions)rl[i]).Key;
                }
                else if (rl[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    ReturnValue[i] = new SecurityPrinting();
                    ((SecurityPrinting)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrinting)rl[i]).Access;
                    ((SecurityPrinting)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrinting)rl[i]).RightCode;
                    ((SecurityPrinting)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrinting)rl[i]).Key;
                }
                else if (rl[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[i] = new SecurityRole();
                    ((SecurityRole)ReturnValue[i]).Access = ((Valraria.Data.SecurityRole)rl[i]).Access;
                    ((SecurityRole)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityRole)rl[i]).RightCode;
                    ((SecurityRole)ReturnValue[i]).Key = ((Valraria.Data.SecurityRole)rl[i]).Key;
                }
                else if (rl[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();
                    ((SecurityPrivilege)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrivilege)rl[i]).Access;
                    ((SecurityPrivilege)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrivilege)rl[i]).RightCode;
                    ((SecurityPrivilege)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrivilege)rl[i]).Key;
                }
                else
                {
                    // Any other entry type becomes a base Right, and only its Key is copied.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = ((Valraria.Data.MxObject)rl[i]).Key;
                }
            }
        }
        catch (MxException me)
        {
            // Only MxException is caught; other exceptions leave the method. If the failure comes
            // after the array is created, ReturnValue may hold a partly filled array.
            Status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return Status;
    }

    /// <summary>
    /// Passes the address book key, user id, password and admin flag through to LoginAuthSetup, and
    /// returns its string in ReturnValue.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterLoginAuthSetup(string sAddressBookKey, string sUserId, string sPassword, bool bAdminAuthentication, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Status = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            // If LoginAuthSetup throws, ReturnValue keeps whatever value the caller passed in.
            ReturnValue = abm.LoginAuthSetup(sAddressBookKey, sUserId, sPassword, bAdminAuthentication);
        }
        catch (MxException me)
        {
            // Same failure mapping as above: false, with the exception's ErrorDetail and
            // ErrorMessage copied into errMsg.
            Status = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }
        return Status;
    }
}
