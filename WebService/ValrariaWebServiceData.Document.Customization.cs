/*
 * Exposes two operations as web methods that share one pattern: build an access object from the
 * caller's login string, turn off field-label population, run a single call and pass its result
 * back through the ref parameter. Success is reported by the bool return value. An MxException
 * becomes an ErrorMessage instead of a fault.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService {
    [WebMethod]
    public bool DocumentAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        // An out parameter must be assigned before any return, so null is set first and means no
        // error.
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
            // populate field labels only when required to obtain better performance
            documentAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only after the call returns, so on an MxException the
            // caller's value is kept.
            ReturnValue = documentAccess.GetLoggedInDbServer();
        } catch (MxException ex) {
            // Only MxException is caught; any other exception propagates out of the web method.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }


    [WebMethod]
    public bool CustomizationAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg) {
        bool success = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CustomizationAccess customizationAccess = addressBookMaster.CreateCustomizationAccess(sLoginString);
            // populate field labels only when required to obtain better performance
            customizationAccess.PopulateFieldLabels = false;
            // If this call throws an MxException, ReturnValue keeps whatever the caller sent in.
            ReturnValue = customizationAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        } catch (MxException ex) {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}
