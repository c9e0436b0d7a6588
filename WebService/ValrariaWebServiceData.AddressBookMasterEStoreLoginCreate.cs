/*
 * Exposes login creation as a web method: the caller's context and credentials go to the address
 * book master, and its errors come back as a false result plus an error message.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    [WebMethod()]
    public bool AddressBookMasterEStoreLoginCreate(string sContext, string sSubContext, string sAlternateRequiredCategory, bool bIsCompany, string sUserId, string sPassword, ref string sLoggedInAbEntryKey, ref string sLoginString, out ErrorMessage errMsg ) {
        bool bRtnVal = true;
        errMsg = null;
        try {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
        // Any values assigned to the two ref strings here reach the caller.
        addressBookMaster.EStoreLoginCreate( sContext, sSubContext, sAlternateRequiredCategory, bIsCompany, sUserId, sPassword, ref sLoggedInAbEntryKey, ref sLoginString );
        } catch ( MxException e) {
            // Only MxException is caught; other exceptions still propagate out of the web method.
            bRtnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return bRtnVal;
    }
}
