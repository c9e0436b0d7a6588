/*
 * Exposes several data-layer operations as web methods that all follow the same pattern. Each
 * method gets the address book master, creates an access object for the supplied login string and
 * turns off field-label population on it. It then makes one call and passes any result back
 * through a ref parameter. The bool return value reports success. On an MxException it is false,
 * and the exception's detail and message are copied into the out error object, which is null on
 * success. Exceptions of any other type are not caught here and reach the caller unchanged.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// This module contains all the Maximzer web services for the Valraria data objects
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region UdfAccess

    /// <summary>
    /// Passes both folder keys, in the order received, to the access object's clone operation;
    /// nothing comes back, so the bool and errMsg are the only results.
    /// </summary>
    [WebMethod]
    public bool UdfAccessUdfSetupCloneCSCaseFolderContents(String sLoginString, String udfSetupFolderKey, String udfSetupFolderToCloneKey, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler below sets it to false.
        bool returnValue = true;
        // An out parameter must be assigned on every path, and null here is what tells the caller
        // that no error occurred.
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            UdfAccess access = addressbookMaster.CreateUdfAccess(sLoginString);
            // Turned off before the call, as every method in this class does on its freshly
            // created access object.
            access.PopulateFieldLabels = false;
            access.UdfSetupCloneCSCaseFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
        }
        catch (MxException mxe)
        {
            // The failure is reported through the return value and errMsg rather than rethrown, so
            // callers must check the bool.
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
    #endregion UdfAccess

    #region NewsItemAccess

    [WebMethod]
    public bool NewsItemAccessReadCurrencyPrefix(String sLoginString, String sCurrencyKey, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            NewsItemAccess access = addressbookMaster.CreateNewsItemAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // If the read throws, this assignment never runs and the caller's original ReturnValue
            // comes back unchanged.
            ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxe)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
    #endregion NewsItemAccess

    #region RightAccess

    [WebMethod]
    public bool RightAccessGetLoggedInUserKey(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            RightAccess access = addressbookMaster.CreateRightAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The key comes from the access object built for this login string, not from any state
            // kept on the web service.
            ReturnValue = access.GetLoggedInUserKey();
        }
        catch (MxException mxe)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
    #endregion RightAccess

    #region CSCaseAccess

    [WebMethod]
    public bool CSCaseAccessGetCSCaseAssignedToModifiable(String sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            CSCaseAccess access = addressbookMaster.CreateCSCaseAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // This bool is the operation's answer and is separate from returnValue, which only
            // signals whether the call succeeded.
            ReturnValue = access.GetCSCaseAssignedToModifiable();
        }
        catch (MxException mxe)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
    #endregion CSCaseAccess

    #region MECISyncScheduleAccess

    [WebMethod]
    public bool MECISyncScheduleAccessGetLoggedInDbServer(String sLoginString, ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            MECISyncScheduleAccess access = addressbookMaster.CreateMECISyncScheduleAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Like the other readers here, the result is written only after the call returns
            // without an exception.
            ReturnValue = access.GetLoggedInDbServer();
        }
        catch (MxException mxe)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
    #endregion MECISyncScheduleAccess

    #region DocumentAccess

    [WebMethod]
    public bool DocumentAccessGetParentFolderList(String sLoginString, String sFolderKey, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressbookMaster = GetAddressBookMaster();
            DocumentAccess access = addressbookMaster.CreateDocumentAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // The option list is converted below into an Option array that is handed back through
            // the ref parameter.
            OptionList list = access.GetParentFolderList(sFolderKey);
            // The array is sized to the list, so an empty list yields a zero-length array rather
            // than null.
            ReturnValue = new Option[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Each element gets a new Option with seven properties copied one by one; for a
                // list of three, indices 0 to 2 are filled.
                ReturnValue[i] = new Option();
                ReturnValue[i].Inactive = list[i].Inactive;
                ReturnValue[i].AlternateSortValue = list[i].AlternateSortValue;
                ReturnValue[i].FieldValue = list[i].FieldValue;
                ReturnValue[i].DisplayValue = list[i].DisplayValue;
                ReturnValue[i].InternalOptionListId = list[i].InternalOptionListId;
                ReturnValue[i].OptionListId = list[i].OptionListId;
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch (MxException mxe)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
    #endregion DocumentAccess

}
