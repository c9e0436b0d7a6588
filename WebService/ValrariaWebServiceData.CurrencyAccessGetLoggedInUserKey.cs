using System.Web;
using System.Web.Services;
using Valraria.Data;

///  Intended to provide a similar functionality to ValrariaWebServiceMarketing
///  but using methods new for the 10.0 version of webservice.

public partial class ValrariaWebServiceData : WebService {

    /// <summary>
    /// Returns true on success; on an MxException returns false and fills errMsg. Other exception
    /// types are not caught here and propagate to the caller.
    /// </summary>
    [WebMethod]
    public bool CurrencyAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {

        bool success = true;
        // An out parameter must be assigned on every path, so it starts as null and stays null on
        // success.
        errMsg = null;

        try {
            // Create CurrencyAccess from string
            AddressBookMaster abm = this.GetAddressBookMaster();
            CurrencyAccess curAccess = abm.CreateCurrencyAccess(sLoginString);
            // Field labels are switched off before the key lookup.
            curAccess.PopulateFieldLabels = false;

            // Sets object output field
            ReturnValue = ((MxAbAccess)curAccess).GetLoggedInUserKey();

        } catch (MxException me) {
            // ReturnValue keeps whatever the caller passed in when the lookup fails.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = me.ErrorDetail;
            errMsg.Message = me.ErrorMessage;
        }

        // Return results.
        return success;
    }
}
