/*
 * Each web method here serves one request by fetching the AddressBookMaster, creating a
 * data-access object for the caller's login string, switching off field-label population and
 * making a single call on it. Results come back through ref parameters, and success through the
 * bool return. An MxException becomes false plus a filled ErrorMessage; other exceptions are not
 * caught here. The rights update also copies the incoming rights into a data-layer list, hands
 * that list to the access object, then rebuilds the caller's array from whatever the list holds
 * afterwards.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    // Lists
    #region Lists
    
    // FavoriteListAccess
    #region FavoriteListAccess
    [WebMethod]
    public bool FavoriteListAccessGetDescription(string sLoginString, string sFavoriteListKey,
                                                 ref string ReturnValue, out ErrorMessage errMsg)
    {
        // True is returned unless the catch runs, so a true result means ReturnValue was assigned
        // from the access object.
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            // Every call builds its own access object from the login string; nothing is kept
            // between requests in these methods.
            AddressBookMaster MasterObject = GetAddressBookMaster();

            FavoriteListAccess favoriteListAccess = MasterObject.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;

            // ReturnValue is ref, so if GetDescription throws an MxException the caller's original
            // value comes back unchanged.
            ReturnValue = favoriteListAccess.GetDescription(sFavoriteListKey);
        }
        catch ( MxException e )
        {
            bReturnValue = false;
            // errMsg stays null on success and is only created here, copying the exception's
            // detail and message text.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion

    // CSCaseAccess
    #region CSCaseAccess
    [WebMethod]
    public bool CSCaseAccessGetCSCaseStatusModifiable(string sLoginString,
                                                 ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster MasterObject = GetAddressBookMaster();

            CSCaseAccess csCaseAccess = MasterObject.CreateCSCaseAccess(sLoginString);
            csCaseAccess.PopulateFieldLabels = false;

            // As with the description lookup, a failure leaves the caller's ReturnValue as it was
            // passed in.
            ReturnValue = csCaseAccess.GetCSCaseStatusModifiable();
        }
        catch ( MxException e )
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion

    // ConfigSettingAccess
    #region ConfigSettingAccess

    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayCaption(string sLoginString,
                                                 ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster MasterObject = GetAddressBookMaster();

            ConfigSettingAccess configSettingAccess = MasterObject.CreateConfigSettingAccess(sLoginString);
            configSettingAccess.PopulateFieldLabels = false;

            // The caption string is passed back unaltered from ConfigSettingAccess.
            ReturnValue = configSettingAccess.GetMyWorkDayCaption();
        }
        catch ( MxException e )
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion

    // UserAccess
    #region UserAccess

    [WebMethod]
    public bool UserAccessUpdateUserRights(string sLoginString, string userKey, ref Right[] rightList,
                                                 out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;

        // A null rightList makes the foreach below throw NullReferenceException, which this
        // MxException handler does not handle, so it leaves the method as an exception.
        try
        {
            AddressBookMaster MasterObject = GetAddressBookMaster();
            
            UserAccess userAccess = MasterObject.CreateUserAccess(sLoginString);
            userAccess.PopulateFieldLabels = false;
            
            // Only the keys of the incoming rights are passed on; every other field a caller sets
            // on a Right is dropped, and each entry becomes a plain Valraria.Data.Right.
            Valraria.Data.RightList updateList = new Valraria.Data.RightList();
            
            int i;
            foreach (Right newRight in rightList)
            {
                i = 0;
                // The value Add returns is used as the index of the entry just added, so the
                // ResetKey call below targets that new entry.
                i = updateList.Add(new Valraria.Data.Right());
                // Null or empty keys are skipped, leaving that entry with its default key; for
                // input keys "A", "" and null the list gets three entries and only the first has
                // its key reset.
                if (newRight.Key != null && newRight.Key.Length > 0) updateList[i].ResetKey(newRight.Key);
            }

            // Whatever the list holds after this call is what the loop below copies back to the
            // caller.
            userAccess.UpdateUserRights(userKey, updateList);

            // Sample retrieved updates
            rightList = new Right[updateList.Count];
            // rightList has just been replaced by a new array sized to updateList.Count, so the
            // caller's original array is discarded on success.
            for (i = 0; i < updateList.Count; i++)
            {
                // Types are matched with GetType() equality, not "is", so an entry whose type
                // derives from one of these classes falls through to the plain Right branch and
                // keeps only its Key.
                if (updateList[i] == null)
                {
                    rightList[i] = null;
                }
                else if (updateList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // Every permission flag plus RightCode and Key are copied into the web-service
                    // SecurityPermissions, field by field.
                    rightList[i] = new SecurityPermissions();
                    (rightList[i] as SecurityPermissions).Delete = (updateList[i] as Valraria.Data.SecurityPermissions).Delete;
                    (rightList[i] as SecurityPermissions).Modify = (updateList[i] as Valraria.Data.SecurityPermissions).Modify;
                    (rightList[i] as SecurityPermissions).Insert = (updateList[i] as Valraria.Data.SecurityPermissions).Insert;
                    (rightList[i] as SecurityPermissions).Read = (updateList[i] as Valraria.Data.SecurityPermissions).Read;
                    (rightList[i] as SecurityPermissions).RightCode = (updateList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (rightList[i] as SecurityPermissions).Key = (updateList[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (updateList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing, role and privilege rights each carry Access, RightCode and Key,
                    // copied the same way.
                    rightList[i] = new SecurityPrinting();
                    (rightList[i] as SecurityPrinting).Access = (updateList[i] as Valraria.Data.SecurityPrinting).Access;
                    (rightList[i] as SecurityPrinting).RightCode = (updateList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (rightList[i] as SecurityPrinting).Key = (updateList[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (updateList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    rightList[i] = new SecurityRole();
                    (rightList[i] as SecurityRole).Access = (updateList[i] as Valraria.Data.SecurityRole).Access;
                    (rightList[i] as SecurityRole).RightCode = (updateList[i] as Valraria.Data.SecurityRole).RightCode;
                    (rightList[i] as SecurityRole).Key = (updateList[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (updateList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    rightList[i] = new SecurityPrivilege();
                    (rightList[i] as SecurityPrivilege).Access = (updateList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (rightList[i] as SecurityPrivilege).RightCode = (updateList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (rightList[i] as SecurityPrivilege).Key = (updateList[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any other entry type is returned as a base Right holding only its Key.
                    rightList[i] = new Right();
                    rightList[i].Key = updateList[i].Key;
                }
            }
        }
        catch ( MxException e )
        {
            // If UpdateUserRights throws, the rebuild above never ran, so the caller's rightList
            // is left as it was sent.
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bReturnValue;
    }

    #endregion

    // OpportunityAccess
    [WebMethod()]
    public bool OpportunityAccessAddPartnerLink(string sLoginString, string pParentKey, string sPartnerKey, bool bReplace,
                                                string sDescription, out ErrorMessage errMsg)
    {
        bool bReturnValue = true;
        errMsg = null;
        try
        {
            // Follows the same pattern as the other methods, but returns no data: success is
            // reported only through the bool.
            AddressBookMaster MasterObject = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = MasterObject.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;
            // All four arguments are forwarded unchanged to OpportunityAccess.AddPartnerLink.
            opportunityAccess.AddPartnerLink(pParentKey, sPartnerKey, bReplace, sDescription);
        }
        catch ( MxException e )
        {
            bReturnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bReturnValue;
    }
    #endregion
}
