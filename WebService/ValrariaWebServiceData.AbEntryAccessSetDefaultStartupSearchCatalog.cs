/*
 * Exposes a web method that sets the default startup search catalog through an entry-access object
 * created from the caller's login string. An MxException comes back as false plus a filled
 * ErrorMessage, not as a SOAP fault.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;
using System.Security.Authentication;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool AbEntryAccessSetDefaultStartupSearchCatalog(string sLoginString, string searchCatalogKey, out ErrorMessage errMsg)
    {
        // Stays true unless the MxException handler runs.
        bool results = true;

        // An out parameter must be assigned on every path, so it is set here and stays null on
        // success.
        errMsg = null;

        try
        {
            AbEntryAccess oAbEntryAccess;
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();

            //create - oAbEntryAccess
            oAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;

            oAbEntryAccess.SetDefaultStartupSearchCatalog(searchCatalogKey);
        }
        catch (MxException mxEx)
        {
            // Only MxException is caught here, so any other exception still leaves the method as a
            // fault.
            results = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return results;
    }
}
