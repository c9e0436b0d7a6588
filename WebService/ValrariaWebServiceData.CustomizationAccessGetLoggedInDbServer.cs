/*
 * Looks up the logged-in database server for a login string and returns it through the ref
 * parameter; an MxException instead yields false plus an ErrorMessage carrying its detail and
 * message.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CustomizationAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;

        // An out parameter must be assigned on every path, and null here means no error.
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CustomizationAccess custAccess = abm.CreateCustomizationAccess(sLoginString);
            custAccess.PopulateFieldLabels = false;

            ReturnValue = custAccess.GetLoggedInDbServer();
        }
        catch (MxException mxex)
        {
            // Only MxException is caught; any other exception reaches the caller, and ReturnValue
            // keeps its incoming value.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        return success;
    }
}
