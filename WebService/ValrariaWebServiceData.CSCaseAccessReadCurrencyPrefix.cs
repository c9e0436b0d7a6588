/*
 * Reads the currency prefix for a currency key through a case-access object built from the login
 * string, returning true with the prefix in ReturnValue, or false with details in errMsg.
 */
#pragma warning disable 1591

using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [System.Web.Services.WebMethod]
    public bool CSCaseAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
        bool bSuccess = true;
        errMsg = null;
        try {
            Valraria.Data.AddressBookMaster abMaster = GetAddressBookMaster();
            Valraria.Data.CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(sLoginString);
            ((Valraria.Data.MxAccess)caseAccess).PopulateFieldLabels = false;
            ReturnValue = ((Valraria.Data.MxAbAccess)caseAccess).ReadCurrencyPrefix(sCurrencyKey);
        } catch (Valraria.Data.MxException ex) {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }
}

#pragma warning restore 1591
