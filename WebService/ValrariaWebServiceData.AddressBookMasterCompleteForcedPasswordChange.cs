/*
 * Completes a forced password change through the address book master, returning true on success or
 * false with an MxException's detail and message copied into errMsg.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool AddressBookMasterCompleteForcedPasswordChange(string sPasswordPolicyErrorToken, string sNewPassword,out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        // An out parameter must be assigned on every path, so errMsg stays null on success.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            addressBookMaster.CompleteForcedPasswordChange(sPasswordPolicyErrorToken, sNewPassword);
        }
        catch (MxException _ex)
        {
            // Only MxException is caught here, so any other exception escapes the web method.
            bSuccess = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = _ex.ErrorDetail;
            errMsg.Message = _ex.ErrorMessage;
        }

        return bSuccess;
    }
}
