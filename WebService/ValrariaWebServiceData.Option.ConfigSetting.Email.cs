/*
 * Exposes three web methods that share one pattern. Each gets the address book master, creates an
 * access object for the caller's login string, turns off field label population and runs a single
 * operation. Only an MxException is caught: its detail and message go into the errMsg out
 * parameter and the method returns false. The option method also copies the returned list into an
 * Option array.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool OptionAccessGetUsersLoggedInUserCanSeeOrModifyCalendarOf(string sLoginString,
        bool bModify,
        ref Option[] ReturnValue,
        out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be assigned on every path, so errMsg is set to null first and
        // stays null when the call succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            OptionAccess access = abm.CreateOptionAccess(sLoginString);
            access.PopulateFieldLabels = false;
            OptionList list = access.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(bModify);
            // The array is sized from the list count, so an empty list gives a zero-length array
            // rather than null.
            ReturnValue = new Option[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Each element is a new Option whose seven fields are copied from the list entry
                // at the same index.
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
        catch (MxException e)
        {
            // If the exception comes after the array is created, ReturnValue may already hold a
            // partly filled array.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return success;
    }

    [WebMethod]
    public bool ConfigSettingAccessReadCurrencyPrefix(string sLoginString,
        string sCurrencyKey,
        ref string ReturnValue,
        out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ConfigSettingAccess access = abm.CreateConfigSettingAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // ReturnValue is replaced only when the read finishes without an MxException.
            ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException e)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return success;
    }

    [WebMethod]
    public bool EmailAccessSetObjectCulture(string sLoginString,
        string sCultureString,
        out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            EmailAccess access = abm.CreateEmailAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Nothing is returned, so the bool result is the caller's only sign that the culture
            // was set.
            access.SetObjectCulture(sCultureString);
        }
        catch (MxException e)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }

        return success;
    }
}
