/*
 * Exposes a web method that inserts a named location through a ResourceAccess built from the login
 * string, returning true on success, or false with an ErrorMessage copied from a caught
 * MxException.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [System.Web.Services.WebMethod]
    public bool ResourceAccessInsertLocation(string sLoginString, string locationName, out ErrorMessage errMsg)
    {
        bool result = true;
        // The out parameter must be assigned on every path, so it stays null when the insert
        // succeeds.
        errMsg = null;
        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            ResourceAccess ra = abm.CreateResourceAccess(sLoginString);
            ra.PopulateFieldLabels = false;
            ra.InsertLocation(locationName);
        }
        catch (MxException mxE)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxE.ErrorDetail;
            errMsg.Message = mxE.ErrorMessage;
        }
        return result;
    }
}
