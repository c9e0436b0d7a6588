/*
 * Exposes two web methods that each get an address book master, create an access object from the
 * caller's login string, turn off field-label population, make one read and pass the result back
 * through ReturnValue. The bool result reports success: an MxException yields false plus an
 * ErrorMessage, and any other exception is not caught here.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool MECISyncScheduleAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccess = true;
        // errMsg is an out parameter, so it must be set on every path; null means no error.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            string userKey = "";
            Valraria.Data.MECISyncScheduleAccess meciSyncScheduleAccess = null;
            {
                meciSyncScheduleAccess = addressBookMaster.CreateMECISyncScheduleAccess(sLoginString);
                (meciSyncScheduleAccess as Valraria.Data.MxAccess).PopulateFieldLabels = false;
                userKey = meciSyncScheduleAccess.GetLoggedInUserKey();
            }
            // Set only after the read finishes, so on an MxException ReturnValue keeps the value
            // the caller passed in.
            ReturnValue = userKey;
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            // Only the exception's detail and message reach the caller, and the exception is not
            // rethrown.
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccess;
    }

    [WebMethod]
    public bool RightAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();
            string currencyPrefix = "";
            Valraria.Data.RightAccess rightAccess = null;
            {
                rightAccess = addressBookMaster.CreateRightAccess(sLoginString);
                (rightAccess as Valraria.Data.MxAccess).PopulateFieldLabels = false;
                currencyPrefix = rightAccess.ReadCurrencyPrefix(sCurrencyKey);
            }
            // currencyPrefix reaches ReturnValue only when ReadCurrencyPrefix returns without
            // throwing.
            ReturnValue = currencyPrefix;
        }
        catch (Valraria.Data.MxException ex)
        {
            isSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return isSuccess;
    }
}
