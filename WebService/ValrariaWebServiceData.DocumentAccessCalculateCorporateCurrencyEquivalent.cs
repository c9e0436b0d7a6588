/*
 * Converts an amount in a given currency to its corporate-currency equivalent for the session
 * named by the login string, exposed as a web method. It reports failure through a false return
 * and a filled error message instead of throwing.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool DocumentAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime,
                                        ref double ReturnValue, out ErrorMessage errMsg) {
        bool bRtnValue = true;
        errMsg = null;

        try {
            AddressBookMaster abObject = GetAddressBookMaster();
            DocumentAccess DAObject = abObject.CreateDocumentAccess(sLoginString);

            DAObject.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so on failure it keeps whatever value the caller
            // passed in.
            ReturnValue = DAObject.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        } catch (MxException exc) {
            bRtnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }

        return bRtnValue;
    }

}
