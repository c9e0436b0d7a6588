/*
 * Exposes a web method that fills the caller's service user id and password for an address book
 * through GlobalAccess, returning false with an ErrorMessage when an MxException occurs.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool GlobalAccessGetWebServiceInfo(string sAddressBook, ref string sServiceUserId, ref string sServicePassword, out ErrorMessage errMsg)
    {
        bool bResult = true;

        // Stays null on success, so callers should check the result first.
        errMsg = null;

        try
        {
            Valraria.Data.GlobalAccess GblAccess = null;
            GblAccess = new GlobalAccess();
            GblAccess.GetWebServiceInfo(sAddressBook, ref sServiceUserId, ref sServicePassword);
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught; any other exception reaches the web service caller.
            bResult = false;

            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bResult;
    }
}
