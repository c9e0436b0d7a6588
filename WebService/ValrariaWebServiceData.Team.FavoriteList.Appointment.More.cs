public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Every web method here follows one pattern: build an access object from the address book
    /// master for the caller's login string, turn off PopulateFieldLabels, and delegate one call.
    /// The bool result reports success, and the answer goes out through ReturnValue. Only
    /// Valraria.Data.MxException is caught; any other exception leaves the method unhandled.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool TeamAccessIsMemberOf(string sLoginString, string teamKey, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        // bResult starts true and only the catch block sets it to false, so callers must check it
        // before they use ReturnValue.
        bool bResult = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here means the
        // call succeeded.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // A new access object is created on each request from the login string; nothing in
            // this class keeps it between calls.
            Valraria.Data.TeamAccess accessObj = addressBookMaster.CreateTeamAccess(sLoginString);
            // The flag is set before the query call, the same way in every method of this class.
            accessObj.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so if IsMemberOf throws, the caller keeps the value it
            // passed in.
            ReturnValue = accessObj.IsMemberOf(teamKey, userKey);
        }
        catch (Valraria.Data.MxException e)
        {
            // On failure the exception's ErrorDetail and ErrorMessage are copied into a new
            // ErrorMessage, so callers get both texts without the exception object.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// Passes currency key, amount and effective date string straight to FavoriteListAccess; the
    /// date string is not parsed or checked here.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool FavoriteListAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.FavoriteListAccess accessObj = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            accessObj.PopulateFieldLabels = false;
            ReturnValue = accessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// This call returns nothing, so there is no ReturnValue; success shows only through the bool
    /// result and errMsg.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool AppointmentAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.AppointmentAccess accessObj = addressBookMaster.CreateAppointmentAccess(sLoginString);
            accessObj.PopulateFieldLabels = false;
            // The culture string goes through unchanged; any check on its format happens inside
            // SetObjectCulture.
            accessObj.SetObjectCulture(sCultureString);
        }
        catch (Valraria.Data.MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// The catalog comes back as a string through ReturnValue; on an MxException the caller's
    /// string stays as it was.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool AbEntryAccessGetLastSearchCatalog(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.AbEntryAccess accessObj = addressBookMaster.CreateAbEntryAccess(sLoginString);
            accessObj.PopulateFieldLabels = false;
            ReturnValue = accessObj.GetLastSearchCatalog();
        }
        catch (Valraria.Data.MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// Converts the data-layer RightList into an array of web-service Right objects, choosing the
    /// target type by each item's exact runtime type and copying its fields one by one.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool RightAccessGetSecurityPermissionListByOwner(string sLoginString, string ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.RightAccess accessObj = addressBookMaster.CreateRightAccess(sLoginString);
            accessObj.PopulateFieldLabels = false;
            Valraria.Data.RightList securityPermissionList = accessObj.GetSecurityPermissionListByOwner(ownerKey);
            // The array is sized to the list's count, so positions match one to one; an empty list
            // gives an empty array, not null. Because ReturnValue is assigned here, an exception
            // later in the loop leaves the caller holding a partly filled array.
            ReturnValue = new Right[securityPermissionList.Count];
            for (int i = 0; i < securityPermissionList.Count; i++)
            {
                // A null entry stays null at the same index, so the caller sees the same gaps as
                // the source list.
                if (securityPermissionList[i] == null)
                    ReturnValue[i] = null;
                else if (securityPermissionList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // GetType() == typeof matches the exact type only, so a subclass of
                    // SecurityPermissions skips this branch and falls through to the later checks
                    // or the plain Right fallback. This branch copies the Delete, Modify, Insert
                    // and Read flags plus RightCode and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    (ReturnValue[i] as SecurityPermissions).Delete = (securityPermissionList[i] as Valraria.Data.SecurityPermissions).Delete;
                    (ReturnValue[i] as SecurityPermissions).Modify = (securityPermissionList[i] as Valraria.Data.SecurityPermissions).Modify;
                    (ReturnValue[i] as SecurityPermissions).Insert = (securityPermissionList[i] as Valraria.Data.SecurityPermissions).Insert;
                    (ReturnValue[i] as SecurityPermissions).Read = (securityPermissionList[i] as Valraria.Data.SecurityPermissions).Read;
                    (ReturnValue[i] as SecurityPermissions).RightCode = (securityPermissionList[i] as Valraria.Data.SecurityPermissions).RightCode;
                    (ReturnValue[i] as SecurityPermissions).Key = (securityPermissionList[i] as Valraria.Data.SecurityPermissions).Key;
                }
                else if (securityPermissionList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // SecurityPrinting carries a single Access value instead of the four
                    // permission flags, along with RightCode and Key.
                    ReturnValue[i] = new SecurityPrinting();
                    (ReturnValue[i] as SecurityPrinting).Access = (securityPermissionList[i] as Valraria.Data.SecurityPrinting).Access;
                    (ReturnValue[i] as SecurityPrinting).RightCode = (securityPermissionList[i] as Valraria.Data.SecurityPrinting).RightCode;
                    (ReturnValue[i] as SecurityPrinting).Key = (securityPermissionList[i] as Valraria.Data.SecurityPrinting).Key;
                }
                else if (securityPermissionList[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    // Roles map the same way as printing rights: Access, RightCode and Key.
                    ReturnValue[i] = new SecurityRole();
                    (ReturnValue[i] as SecurityRole).Access = (securityPermissionList[i] as Valraria.Data.SecurityRole).Access;
                    (ReturnValue[i] as SecurityRole).RightCode = (securityPermissionList[i] as Valraria.Data.SecurityRole).RightCode;
                    (ReturnValue[i] as SecurityRole).Key = (securityPermissionList[i] as Valraria.Data.SecurityRole).Key;
                }
                else if (securityPermissionList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    // Privileges also copy only Access, RightCode and Key.
                    ReturnValue[i] = new SecurityPrivilege();
                    (ReturnValue[i] as SecurityPrivilege).Access = (securityPermissionList[i] as Valraria.Data.SecurityPrivilege).Access;
                    (ReturnValue[i] as SecurityPrivilege).RightCode = (securityPermissionList[i] as Valraria.Data.SecurityPrivilege).RightCode;
                    (ReturnValue[i] as SecurityPrivilege).Key = (securityPermissionList[i] as Valraria.Data.SecurityPrivilege).Key;
                }
                else
                {
                    // Any other type becomes a plain Right that carries only Key. The cast to
                    // MxObject presumes the item derives from it, and all other fields are
                    // dropped.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = ((Valraria.Data.MxObject)securityPermissionList[i]).Key;
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Reached when any access call or conversion step throws an MxException; ReturnValue
            // may already point to the array built so far.
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// Same conversion as the FavoriteList version above, but goes through a TerritoryAccess built
    /// from the same login string.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool TerritoryAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.TerritoryAccess accessObj = addressBookMaster.CreateTerritoryAccess(sLoginString);
            accessObj.PopulateFieldLabels = false;
            ReturnValue = accessObj.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bResult;
    }


    /// <summary>
    /// The favorite list key goes straight to GetNumberOfVisibleCSCases, and the count it returns
    /// comes back through ReturnValue.
    /// </summary>
    [System.Web.Services.WebMethod()]
    public bool FavoriteListAccessGetNumberOfVisibleCSCases(string sLoginString, string sFavoriteListKey, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            Valraria.Data.FavoriteListAccess accessObj = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            accessObj.PopulateFieldLabels = false;
            ReturnValue = accessObj.GetNumberOfVisibleCSCases(sFavoriteListKey);
        }
        catch (Valraria.Data.MxException e)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // As in every method here, false means the ErrorMessage is filled and ReturnValue should
        // not be trusted.
        return bResult;
    }
}
