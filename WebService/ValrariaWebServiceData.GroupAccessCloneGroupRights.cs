/*
 * Exposes a web method that clones one group's rights and returns them as the web service's own
 * Right types. A login string yields a GroupAccess from the address book master, whose
 * CloneGroupRights result is copied entry by entry into the output array by exact runtime type.
 * Failure is reported through a false return and an ErrorMessage rather than a thrown exception,
 * but only for MxException.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;


/// <summary>
/// Summary description for ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with errMsg null on success; ReturnValue is ref, so the caller's array is
    /// replaced only once the new array is created.
    /// </summary>
    [WebMethod]
    public bool GroupAccessCloneGroupRights(string sLoginString, string fromGroupKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            AddressBookMaster ABMaster = GetAddressBookMaster();
            GroupAccess groupAccess = ABMaster.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;

            RightList rightList = groupAccess.CloneGroupRights(fromGroupKey);

            // The array is sized from rightList.Count, so an empty rights list returns an empty
            // array, not null.
            ReturnValue = new Right[rightList.Count];
            // Each output index matches its rightList index, and branches compare GetType() for
            // equality, so a subclass of one of the four security types does not match its base
            // branch.
            for (int i = 0; i < rightList.Count; i++)
            {
                // Null entries stay null, keeping positions aligned with the source list.
                if (rightList[i] == null)
                {
                    ReturnValue[i] = null;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The service-side types share names with Valraria.Data types, so each entry
                    // is copied field by field into the web service's own type before it is
                    // serialized.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete = (rightList[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (rightList[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (rightList[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (rightList[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (rightList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = (rightList[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege rights each carry Access, RightCode and Key,
                    // copied one to one.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (rightList[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (rightList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (rightList[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (rightList[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (rightList[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (rightList[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (rightList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (rightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (rightList[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any unmatched type, including subclasses of the four above, becomes a plain
                    // Right with only Key copied, so its other data is dropped.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = rightList[i].Key;
                }
            }
        }
        catch (MxException ex)
        {
            // Other exception types are not caught here and propagate to the web service runtime.
            // If the throw comes before the array is assigned, ReturnValue keeps the caller's
            // value; a throw inside the loop leaves the array partly filled.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True unless an MxException was caught.
        return success;
    }


}
