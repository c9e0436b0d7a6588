/*
 * Builds an address-book entry accessor from a login string and returns its list from the last ME
 * session through ReturnValue, turning an MxException into a false result with an ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    [WebMethod]
    public bool AbEntryAccessGetListFromLastMESession(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();
            AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(sLoginString);
            abAccess.PopulateFieldLabels = false;

            // Assigned only on success; a failure leaves the caller's value unchanged.
            ReturnValue = abAccess.GetListFromLastMESession();
        }
        catch (MxException e)
        {
            // Other exception types propagate uncaught.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return success;
    }

}
