/*
 * Exposes four web methods that each get an address book master, create an access object for the
 * caller's login string, turn off field label population, and run one operation on it. Every
 * method returns true unless an MxException is caught; it then returns false and fills errMsg with
 * the exception's detail and message. Other exception types are not caught here and leave the
 * method. The group rights method also rebuilds the caller's rights array as a
 * Valraria.Data.RightList, hands it to UpdateGroupRights, and copies the list's entries back into
 * the ref array by their runtime type.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Web.SessionState;


public partial class ValrariaWebServiceData : WebService
{
    #region GroupAccess

    //Begin Group method support

    [WebMethod]
    public bool GroupAccessUpdateGroupRights(string sLoginString, string groupKey, ref Right[] rightList, out ErrorMessage errMsg)
    {
        bool result = true;
        // errMsg stays null on success, so a true result always comes with a null errMsg.
        errMsg = null;
        try
        {
            AddressBookMaster objMaster = GetAddressBookMaster();
            GroupAccess groupAccess = objMaster.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;

            // Only keys travel from the incoming rights. Each element gets a fresh
            // Valraria.Data.Right, one per element in order, so rlistsrc index j lines up with
            // rightList index j.
            RightList rlistsrc = new RightList();
            Valraria.Data.Right r;
            int index;
            foreach (Right reference in rightList) {
                r = new Valraria.Data.Right();
                index = rlistsrc.Add(r);
                // The key is reset only when it is non-null and non-empty. An element with a null
                // or "" key is sent with whatever key a new Right starts with.
                if (reference.Key != null && reference.Key.Length > 0) rlistsrc[index].ResetKey(reference.Key);
            }

            // The copy-back loop below reads rlistsrc after this call, so the entries it then
            // holds, including nulls or subtype instances, decide what the caller gets back.
            groupAccess.UpdateGroupRights(groupKey, rlistsrc);
            // The loop runs to rlistsrc.Count and writes the same index in rightList. For example,
            // three input rights give a Count of 3 and overwrite positions 0 to 2.
            for (int j = 0; j < rlistsrc.Count; j++)
            {
                if (rlistsrc[j] == null)
                {
                    // A null entry in the list is passed back as a null element rather than
                    // skipped, which keeps the positions aligned.
                    rightList[j] = null;
                    continue;
                }

                // This is an exact GetType comparison, not an "is" test. A subclass of one of
                // these types falls through to the final else and keeps only its Key.
                if (rlistsrc[j].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The service-side permissions type receives the four flags, RightCode and
                    // Key, copied field by field from the data type.
                    rightList[j] = new SecurityPermissions();
                    ((SecurityPermissions)rightList[j]).Delete = ((Valraria.Data.SecurityPermissions)rlistsrc[j]).Delete;
                    ((SecurityPermissions)rightList[j]).Modify = ((Valraria.Data.SecurityPermissions)rlistsrc[j]).Modify;
                    ((SecurityPermissions)rightList[j]).Insert = ((Valraria.Data.SecurityPermissions)rlistsrc[j]).Insert;
                    ((SecurityPermissions)rightList[j]).Read = ((Valraria.Data.SecurityPermissions)rlistsrc[j]).Read;
                    ((SecurityPermissions)rightList[j]).RightCode = ((Valraria.Data.SecurityPermissions)rlistsrc[j]).RightCode;
                    ((SecurityPermissions)rightList[j]).Key = ((Valraria.Data.SecurityPermissions)rlistsrc[j]).Key;
                    continue;
                }
                else if (rlistsrc[j].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege rights each carry a single Access value plus
                    // RightCode and Key.
                    rightList[j] = new SecurityPrinting();
                    ((SecurityPrinting)rightList[j]).Access = ((Valraria.Data.SecurityPrinting)rlistsrc[j]).Access;
                    ((SecurityPrinting)rightList[j]).RightCode = ((Valraria.Data.SecurityPrinting)rlistsrc[j]).RightCode;
                    ((SecurityPrinting)rightList[j]).Key = ((Valraria.Data.SecurityPrinting)rlistsrc[j]).Key;
                    continue;
                }
                else if (rlistsrc[j].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    rightList[j] = new SecurityRole();
                    ((SecurityRole)rightList[j]).Access = ((Valraria.Data.SecurityRole)rlistsrc[j]).Access;
                    ((SecurityRole)rightList[j]).RightCode = ((Valraria.Data.SecurityRole)rlistsrc[j]).RightCode;
                    ((SecurityRole)rightList[j]).Key = ((Valraria.Data.SecurityRole)rlistsrc[j]).Key;
                    continue;
                }
                else if (rlistsrc[j].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    rightList[j] = new SecurityPrivilege();
                    ((SecurityPrivilege)rightList[j]).Access = ((Valraria.Data.SecurityPrivilege)rlistsrc[j]).Access;
                    ((SecurityPrivilege)rightList[j]).RightCode = ((Valraria.Data.SecurityPrivilege)rlistsrc[j]).RightCode;
                    ((SecurityPrivilege)rightList[j]).Key = ((Valraria.Data.SecurityPrivilege)rlistsrc[j]).Key;
                    continue;
                }
                else
                {
                    // Any other type comes back as a plain Right with only its Key, so any other
                    // data on it is not returned.
                    rightList[j] = new Right();
                    rightList[j].Key = rlistsrc[j].Key;
                    continue;
                }

            }

        }
        catch (MxException objError)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = objError.ErrorDetail;
            errMsg.Message = objError.ErrorMessage;
        }
        return result;
    }
    #endregion
    #region ConfigSetting

    [WebMethod]
    public bool ConfigSettingAccessSetMyWorkDayShowAnnouncements(string sLoginString, string sUserKey, bool bOption, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster objMaster = GetAddressBookMaster();
            ConfigSettingAccess configSettingAccess = objMaster.CreateConfigSettingAccess(sLoginString);
            configSettingAccess.PopulateFieldLabels = false;

            // sUserKey and bOption are passed through unchanged, with no checks at this layer.
            configSettingAccess.SetMyWorkDayShowAnnouncements(sUserKey, bOption);
        }
        catch (MxException objError)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = objError.ErrorDetail;
            errMsg.Message = objError.ErrorMessage;
        }
        return result;
    }

    #endregion
    #region DetailFieldAccess

    [WebMethod]
    public bool DetailFieldAccessUdfSetupMoveDown(string sLoginString, string udfSetupKey, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster objMaster = GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = objMaster.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;

            // The outcome of the move is not returned; the result only reports whether an
            // MxException occurred.
            detailFieldAccess.UdfSetupMoveDown(udfSetupKey);
        }
        catch (MxException objError)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = objError.ErrorDetail;
            errMsg.Message = objError.ErrorMessage;
        }
        return result;
    }

    #endregion

    #region FavoriteListAccess

    [WebMethod]
    public bool FavoriteListAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool result = true;
        errMsg = null;
        try
        {
            AddressBookMaster objMaster = GetAddressBookMaster();
            FavoriteListAccess favoriteListAccess = objMaster.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;

            // The culture string is passed through unchanged and applied to the favoriteListAccess
            // instance created in this call.
            favoriteListAccess.SetObjectCulture(sCultureString);
        }
        catch (MxException objError)
        {
            // As in the other methods, only the exception's detail and message reach the caller
            // through errMsg.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = objError.ErrorDetail;
            errMsg.Message = objError.ErrorMessage;
        }
        return result;
    }

    #endregion
}
