/*
 * Exposes a web method that reports through ReturnValue whether a customer notification template
 * is defined for case escalation, converting MxException into an ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region "CSCaseAccess"
    [WebMethod]
    public bool CSCaseAccessIsCustomerNotificationTemplateDefinedForCSCaseEscalate(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CSCaseAccess csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
            csCaseAccess.PopulateFieldLabels = false;
            ReturnValue = csCaseAccess.IsCustomerNotificationTemplateDefinedForCSCaseEscalate();
        }
        catch (MxException mexc)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mexc.ErrorDetail;
            errMsg.Message = mexc.ErrorMessage;
        }
        // The return value only signals success. On failure ReturnValue keeps whatever value the
        // caller passed in.
        return success;
    }
    #endregion
}
