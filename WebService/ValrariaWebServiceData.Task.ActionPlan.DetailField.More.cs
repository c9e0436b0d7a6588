/*
 * Exposes operations of the Valraria access objects as SOAP web methods, and every method follows
 * the same path. It gets the AddressBookMaster through GetAddressBookMaster. All but one then
 * create a typed access object from the caller's login string, turn off PopulateFieldLabels on it,
 * make one backend call, and hand the result back through a ref parameter. The return value
 * reports success, and an MxException becomes false plus an ErrorMessage in the out parameter. For
 * list results, each backend element is copied into the service's own Option or Right types, with
 * the source types named through Valraria.Data.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using System.Collections;

using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// ReturnValue is ref, so if the backend throws before the assignment, the client gets back the
    /// value it sent in.
    /// </summary>
    [WebMethod]
    public bool TaskAccessCalculateCorporateCurrencyEquivalent(String sLoginString, String sCurrencyKey, double dAmount, String sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true and only the MxException handler clears it, so true means the backend call
        // returned without throwing that exception.
        bool blnSuccess = true;
        // An out parameter must be assigned on every path; null stays here on success and is
        // replaced only in the catch block.
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            // A new access object is built from the login string on each request; this method
            // keeps nothing between calls.
            TaskAccess access = ABM.CreateTaskAccess(sLoginString);
            // Set before the backend call so the setting is in effect for it, the same as in every
            // access-based method below.
            access.PopulateFieldLabels = false;
            // The currency key, amount and date string are passed on unchanged; the date is not
            // parsed here, so any format handling belongs to the access object.
            ReturnValue = access.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex)
        {
            // Only MxException is caught; any other exception type leaves the method uncaught
            // instead of being turned into an ErrorMessage.
            blnSuccess = false;
            errMsg = new ErrorMessage();
            // Detail and Message are filled from the exception's ErrorDetail and ErrorMessage,
            // which gives the client the backend's own error text.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool ActionPlanAccessReadCorporateCurrencyKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            // The same ReadCorporateCurrencyKey call is also exposed through
            // MECISyncScheduleAccess and UdfAccess further down; the three methods differ only in
            // which access object is created.
            ActionPlanAccess access = ABM.CreateActionPlanAccess(sLoginString);
            access.PopulateFieldLabels = false;
            ReturnValue = access.ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneOpportunityFolderContents(String sLoginString, String udfSetupFolderKey, String udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            // Both folder keys are passed in the order received, and the call returns nothing, so
            // the client learns only the success flag and any error.
            DetailFieldAccess access = ABM.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.UdfSetupCloneOpportunityFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool DetailFieldAccessUdfSetupCloneAbEntryFolderContents(String sLoginString, String udfSetupFolderKey, String udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            // Same shape as the opportunity-folder clone above, but it calls the AbEntry variant
            // on DetailFieldAccess.
            DetailFieldAccess access = ABM.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.UdfSetupCloneAbEntryFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool CSCaseAccessReadStatusOptionListForAssign(String sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            CSCaseAccess access = ABM.CreateCSCaseAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The backend OptionList cannot be returned directly, so it is copied below into an
            // array of the service's Option type.
            OptionList List = access.ReadStatusOptionListForAssign();
            // The array is sized to List.Count, so an empty list yields a zero-length array rather
            // than null.
            ReturnValue = new Option[List.Count];
            for (int i = 0; i < List.Count; i++)
            {
                    // Each entry is a new Option with seven fields copied by index; any field not
                    // named here does not reach the client.
                    ReturnValue[i] = new Option();
                    ReturnValue[i].Inactive = List[i].Inactive;
                    ReturnValue[i].AlternateSortValue = List[i].AlternateSortValue;
                    ReturnValue[i].FieldValue = List[i].FieldValue;
                    ReturnValue[i].DisplayValue = List[i].DisplayValue;
                    ReturnValue[i].InternalOptionListId = List[i].InternalOptionListId;
                    ReturnValue[i].OptionListId = List[i].OptionListId;
                    ReturnValue[i].Key = List[i].Key;
            }
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool AddressBookMasterEStoreLogin(String sContext, String sSubContext, String sAlternateRequiredCategory, String sUserId, String sPassword, ref String sLoggedInAbEntryKey, ref String sLoginString, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            // No access object is created here because the call does not take a login string; it
            // is the only method in this file that calls AddressBookMaster directly.
            AddressBookMaster ABM = GetAddressBookMaster();
            // The logged-in entry key and login string come back through the ref parameters, which
            // are passed straight through to EStoreLogin.
            ABM.EStoreLogin(sContext, sSubContext, sAlternateRequiredCategory, sUserId, sPassword, ref sLoggedInAbEntryKey, ref sLoginString);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool CustomizationAccessSetObjectCulture(String sLoginString, String sCultureString, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            CustomizationAccess access = ABM.CreateCustomizationAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The culture string is passed through as given; no culture parsing or validation
            // happens in this method.
            access.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool OpportunityAccessReadOpportunityKeyFromIds(String sLoginString, long dataMachineId, long sequenceNumber, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            OpportunityAccess access = ABM.CreateOpportunityAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The two long ids are passed unchanged, and the key string the backend returns is
            // sent back as ReturnValue.
            ReturnValue = access.ReadOpportunityKeyFromIds(dataMachineId, sequenceNumber);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool RightAccessGetSecurityPrivilegeListByOwner(String sLoginString, String ownerKey, ref Right[] ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            RightAccess access = ABM.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The RightList can hold several concrete right types, and each one is rebuilt below
            // as the matching service-side type so its fields survive serialization.
            RightList List = access.GetSecurityPrivilegeListByOwner(ownerKey);
            // The output array has the same length and order as the backend list; index i in
            // ReturnValue always corresponds to index i in List.
            ReturnValue = new Right[List.Count];
            for (int i = 0; i < List.Count; i++)
            {
                // Null entries stay null at the same index, so the positions in the output still
                // line up with the backend list.
                if (List[i] == null)
                    ReturnValue[i] = null;
                else if (List[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
                {
                    // The type test compares GetType() for exact equality, so a subclass of one of
                    // these types does not match its branch. For example, a type derived from
                    // SecurityRole reaches the final else and keeps only Key. This branch copies
                    // the four permission flags plus RightCode and Key.
                    ReturnValue[i] = new SecurityPermissions();
                    ((SecurityPermissions)ReturnValue[i]).Delete = ((Valraria.Data.SecurityPermissions)List[i]).Delete;
                    ((SecurityPermissions)ReturnValue[i]).Modify = ((Valraria.Data.SecurityPermissions)List[i]).Modify;
                    ((SecurityPermissions)ReturnValue[i]).Insert = ((Valraria.Data.SecurityPermissions)List[i]).Insert;
                    ((SecurityPermissions)ReturnValue[i]).Read = ((Valraria.Data.SecurityPermissions)List[i]).Read;
                    ((SecurityPermissions)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPermissions)List[i]).RightCode;
                    ((SecurityPermissions)ReturnValue[i]).Key = ((Valraria.Data.SecurityPermissions)List[i]).Key;
                }
                else if (List[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
                {
                    // Printing rights carry Access, RightCode and Key; the same three fields are
                    // copied for roles and privileges below.
                    ReturnValue[i] = new SecurityPrinting();
                    ((SecurityPrinting)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrinting)List[i]).Access;
                    ((SecurityPrinting)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrinting)List[i]).RightCode;
                    ((SecurityPrinting)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrinting)List[i]).Key;
                }
                else if (List[i].GetType() == typeof(Valraria.Data.SecurityRole))
                {
                    ReturnValue[i] = new SecurityRole();
                    ((SecurityRole)ReturnValue[i]).Access = ((Valraria.Data.SecurityRole)List[i]).Access;
                    ((SecurityRole)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityRole)List[i]).RightCode;
                    ((SecurityRole)ReturnValue[i]).Key = ((Valraria.Data.SecurityRole)List[i]).Key;
                }
                else if (List[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
                {
                    ReturnValue[i] = new SecurityPrivilege();
                    ((SecurityPrivilege)ReturnValue[i]).Access = ((Valraria.Data.SecurityPrivilege)List[i]).Access;
                    ((SecurityPrivilege)ReturnValue[i]).RightCode = ((Valraria.Data.SecurityPrivilege)List[i]).RightCode;
                    ((SecurityPrivilege)ReturnValue[i]).Key = ((Valraria.Data.SecurityPrivilege)List[i]).Key;
                }
                else
                {
                    // Any type not matched above becomes a plain Right, and only Key is kept.
                    ReturnValue[i] = new Right();
                    ReturnValue[i].Key = List[i].Key;
                }
            }
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool CSCaseAccessGetCSCaseDefaultStatus(String sLoginString, ref int ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            CSCaseAccess access = ABM.CreateCSCaseAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The default status is an int and comes back unchanged; on failure the caller's
            // original value is left in place.
            ReturnValue = access.GetCSCaseDefaultStatus();
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool MECISyncScheduleAccessReadCorporateCurrencyKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            MECISyncScheduleAccess access = ABM.CreateMECISyncScheduleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Same corporate currency key read as the ActionPlanAccess method, reached through a
            // MECISyncScheduleAccess object.
            ReturnValue = access.ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool AbEntryAccessGetLoggedInUserKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            AbEntryAccess access = ABM.CreateAbEntryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Returns the key the access object reports for the user behind the login string;
            // nothing here checks or changes it.
            ReturnValue = access.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool OpportunityAccessGetSearchStringForMeciSyncIds(String sLoginString, String deviceId, ArrayList deviceRecordIds, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            OpportunityAccess access = ABM.CreateOpportunityAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The device id and the untyped ArrayList of record ids are passed through as
            // received; any element type checking is left to the access object.
            ReturnValue = access.GetSearchStringForMeciSyncIds(deviceId, deviceRecordIds);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool OptionAccessSetSortedUserList(String sLoginString, Object pSortedUserList, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            OptionAccess access = ABM.CreateOptionAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The sorted list arrives as a plain Object and is forwarded without casting, so its
            // expected shape is decided by OptionAccess.SetSortedUserList.
            access.SetSortedUserList(pSortedUserList);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool OptionAccessGetArrayListOfUsersLoggedInUserCanSeeOrModifyCalendarOf(String sLoginString, bool bModify, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            OptionAccess access = ABM.CreateOptionAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // bModify chooses between the users whose calendar can be seen and those whose
            // calendar can be modified, and the ArrayList from the access object is returned as
            // is.
            ReturnValue = access.GetArrayListOfUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool DetailFieldAccessGetUdfSetupTableItemDescription(String sLoginString, String udfSetupTableItemKey, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            DetailFieldAccess access = ABM.CreateDetailFieldAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The table item key is passed through, and the description string is returned
            // unchanged.
            ReturnValue = access.GetUdfSetupTableItemDescription(udfSetupTableItemKey);
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }

    [WebMethod]
    public bool UdfAccessReadCorporateCurrencyKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool blnSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster ABM = GetAddressBookMaster();
            UdfAccess access = ABM.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Third copy of ReadCorporateCurrencyKey, here through UdfAccess; its error handling
            // is the same as in every other method in this class.
            ReturnValue = access.ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            blnSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnSuccess;
    }
}
