/*
 * Exposes three web methods that share one pattern: fetch the address book master, create an
 * access object bound to the caller's login string, turn off field-label population, and run a
 * single call. Success is reported by returning true with a null error. An MxException is caught
 * and turned into a false result plus an ErrorMessage carrying its detail and message text.
 * Results come back through ref parameters.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region MxAccess

    [WebMethod]
    public bool ConfigSettingAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        bool retVal  = true;
        // errMsg stays null unless an MxException is caught, so callers can check it or the bool
        // result.
        errMsg       = null;

        try {
            AddressBookMaster ab    = GetAddressBookMaster();

            ConfigSettingAccess cfga  = ab.CreateConfigSettingAccess(sLoginString);

            cfga.PopulateFieldLabels = false;
            cfga.SetObjectCulture(sCultureString);		
        }
        catch(MxException ex)	{
            retVal              = false;
            errMsg              = new ErrorMessage();
            errMsg.Detail       = ex.ErrorDetail;
            errMsg.Message      = ex.ErrorMessage;
        }

        return retVal;
    }
    #endregion MxAccess


    #region OptionAccess

    [WebMethod]
    public bool OptionAccessGetUsersLoggedInUserCanSeeOrModifyHotlistOf(string sLoginString, bool bModify, ref Option[] ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal  = true;
        errMsg       = null;

        try {
            AddressBookMaster ab    = GetAddressBookMaster();

            OptionAccess optA       = ab.CreateOptionAccess(sLoginString);

            optA.PopulateFieldLabels= false;
            // bModify is passed straight through to choose between users whose hotlist can be seen
            // and users whose hotlist can be modified.
            OptionList retList      = optA.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(bModify);
            // The array replaces whatever the caller passed by ref; an empty list yields a
            // zero-length array rather than null.
            ReturnValue             = new Option[retList.Count];
            for (int iNo = 0; iNo < retList.Count; iNo++) {
                // Each item is copied field by field into a new Option instead of returning the
                // list entries themselves.
                ReturnValue[iNo]                    = new Option();
                ReturnValue[iNo].Inactive      = retList[iNo].Inactive;
                ReturnValue[iNo].AlternateSortValue = retList[iNo].AlternateSortValue;
                ReturnValue[iNo].FieldValue         = retList[iNo].FieldValue;
                ReturnValue[iNo].DisplayValue       = retList[iNo].DisplayValue;
                ReturnValue[iNo].InternalOptionListId= retList[iNo].InternalOptionListId;
                ReturnValue[iNo].OptionListId       = retList[iNo].OptionListId;

                ReturnValue[iNo].Key                = retList[iNo].Key;
            }
        }
        catch(MxException ex)	{
            retVal              = false;
            errMsg              = new ErrorMessage();
            errMsg.Detail       = ex.ErrorDetail;
            errMsg.Message      = ex.ErrorMessage;
        }

        return retVal;
    }
    #endregion OptionAccess


    #region CurrencyAccess


    [WebMethod]
    public bool CurrencyAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool retVal  = true;
        errMsg       = null;

        try {
            AddressBookMaster ab    = GetAddressBookMaster();

            CurrencyAccess currencyAccess     = ab.CreateCurrencyAccess(sLoginString);

            currencyAccess.PopulateFieldLabels= false;
            // If the call throws before this assignment, ReturnValue keeps the caller's original
            // value.
            ReturnValue     = currencyAccess.GetLoggedInDbServer();
        }
        catch(MxException ex)	{
            retVal              = false;
            errMsg              = new ErrorMessage();
            errMsg.Detail       = ex.ErrorDetail;
            errMsg.Message      = ex.ErrorMessage;
        }

        return retVal;
    }

    #endregion CurrencyAccess
}
