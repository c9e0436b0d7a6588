/*
 * Exposes a web method that converts an amount in one currency to its corporate currency
 * equivalent as of an effective date, returning the result through ReturnValue and reporting
 * success through the return flag.
 */
using System.Web;
using System.Web.Configuration;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [System.Web.Services.WebMethod]
    public bool MECISyncScheduleAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime,
        ref double ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;

        // If a call fails, ReturnValue is never assigned here, so the caller keeps the value it
        // passed in.
        try {
            AddressBookMaster abm = GetAddressBookMaster();
            var meciSyncScheduleAccess = abm.CreateMECISyncScheduleAccess(sLoginString);
            meciSyncScheduleAccess.PopulateFieldLabels = false;
            ReturnValue = meciSyncScheduleAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException e) {
            // Only MxException is turned into a false result with errMsg filled in; any other
            // exception propagates to the caller.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        
        return success;
    }
}
