/*
 * Exposes a few address-book operations as web methods that report success as a Boolean. Every
 * method follows one path: it gets the AddressBookMaster, creates an access object from the login
 * string, turns PopulateFieldLabels off, makes one call, and returns any result through a ref
 * parameter. An MxException is turned into an ErrorMessage with a false return, while any other
 * exception type passes out uncaught. UserAccessGetUserRights also converts each returned right
 * from its Valraria.Data type into the same-named type this service returns.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Sets the object culture through the campaign access object built for this login, and returns
    /// only the success flag and the error message.
    /// </summary>
    [WebMethod]
    public Boolean CampaignAccessSetObjectCulture(String sLoginString, String sCultureString, out ErrorMessage errMsg)
    {
        Boolean wsMethodReturnValue = true;
        // An out parameter must be assigned on every path, so errMsg starts as null and stays null
        // when the call succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster amaster = GetAddressBookMaster();
            CampaignAccess campaignaccess = amaster.CreateCampaignAccess(sLoginString);
            campaignaccess.PopulateFieldLabels = false;
            campaignaccess.SetObjectCulture(sCultureString);
        }
        catch (MxException err)
        {
            // Only MxException is caught here, and its ErrorDetail and ErrorMessage are copied
            // into the ErrorMessage returned to the caller.
            wsMethodReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return wsMethodReturnValue;

    }

    /// <summary>
    /// Fetches the rights for userKey and rebuilds each one as this service's own Right type,
    /// keeping the original order and any null entries.
    /// </summary>
    [WebMethod]
    
    public Boolean UserAccessGetUserRights(String sLoginString, String userKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        Boolean wsMethodReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster amaster = GetAddressBookMaster();
            UserAccess useraccess = amaster.CreateUserAccess(sLoginString);
            useraccess.PopulateFieldLabels = false;
            RightList rightList = useraccess.GetUserRights(userKey);
            // The array is sized from the list count, so a list of three rights gives three slots
            // that are filled by index in the loop below.
            ReturnValue = new Right[rightList.Count];
            for (int i = 0; i < rightList.Count; i++)
            {
                // The GetType() checks compare exact types, so a subclass of one of the four named
                // types falls through to the final branch and keeps only its Key.
                if (rightList[i] == null)//The rightList[i] while it has a type of MxObject actual subtypes are used.
                    ReturnValue[i] = null;
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {

                    // A new web-side object is built and filled field by field because the
                    // Valraria.Data type is not the one this service returns.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete = (rightList[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (rightList[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (rightList[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (rightList[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (rightList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = rightList[i].Key;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {

                    // A printing right carries Access and RightCode instead of the four
                    // Delete/Modify/Insert/Read flags, so only those two fields and Key are
                    // copied.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (rightList[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (rightList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = rightList[i].Key;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {

                    // A role is copied the same way as a printing right: Access, RightCode and
                    // Key.
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (rightList[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (rightList[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = rightList[i].Key;
                }
                else if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {

                    // A privilege is copied the same way: Access, RightCode and Key.
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (rightList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (rightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = rightList[i].Key;
                }
                else
                {
                    // Any other non-null right type becomes a plain Right that carries only its
                    // Key.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = rightList[i].Key;
                }
            }
        }
        catch (MxException err)
        {
            wsMethodReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return wsMethodReturnValue;

    }

    /// <summary>
    /// Returns, through ReturnValue, the count that FavoriteListAccess reports for the favorite
    /// list key.
    /// </summary>
    [WebMethod]
    
    public Boolean FavoriteListAccessGetNumberOfVisibleOpportunities(String sLoginString, String sFavoriteListKey, ref Int32 ReturnValue, out ErrorMessage errMsg)
    {
        Boolean wsMethodReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster amaster = GetAddressBookMaster();
            FavoriteListAccess favoriteListAccess = amaster.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns, so if the call throws an
            // MxException the caller's ref value is left unchanged.
            ReturnValue = favoriteListAccess.GetNumberOfVisibleOpportunities(sFavoriteListKey);
        }
        catch (MxException err)
        {
            wsMethodReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return wsMethodReturnValue;

    }

    /// <summary>
    /// Passes sourceKey, targetKey and deleteSource straight to CopyCSCases, and returns no data
    /// other than the success flag.
    /// </summary>
    [WebMethod]
    
    
    public Boolean AbEntryAccessCopyCSCases(String sLoginString, String sourceKey, String targetKey, Boolean deleteSource, out ErrorMessage errMsg)
    {
        Boolean wsMethodReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster amaster = GetAddressBookMaster();
            AbEntryAccess abentryaccess = amaster.CreateAbEntryAccess(sLoginString);
            abentryaccess.PopulateFieldLabels = false;
			abentryaccess.CopyCSCases(sourceKey, targetKey, deleteSource);
        }
        catch (MxException err)
        {
            wsMethodReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return wsMethodReturnValue;

    }

    /// <summary>
    /// Returns, through ReturnValue, the user key that the group access object reports for this
    /// login. ReturnValue keeps the caller's value if an MxException is thrown.
    /// </summary>
    [WebMethod]

    public Boolean GroupAccessGetLoggedInUserKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        Boolean wsMethodReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster amaster = GetAddressBookMaster();
            GroupAccess groupaccess = amaster.CreateGroupAccess(sLoginString);
            groupaccess.PopulateFieldLabels = false;
            ReturnValue = groupaccess.GetLoggedInUserKey();
        }
        catch (MxException err)
        {
            wsMethodReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return wsMethodReturnValue;

    }

}
