/*
 * Exposes a web method that hands a resource manager to the address book master and reports
 * success as a boolean, turning only MxException into an ErrorMessage while any other exception
 * propagates to the caller.
 */
using Valraria.Data;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Web.Services;

public partial class ValrariaWebServiceData : WebService
{
    #region AddressBookMaster
    [WebMethod]
    public bool AddressBookMasterSetAlternateExceptionStringsMessagesResourceManager(
        ResourceManager rm, out ErrorMessage errMsg)
    {
        bool ret = true;
        // The out parameter must be assigned on every path, so it is set here and stays null when
        // the call succeeds.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            addressBookMaster.SetAlternateExceptionStringsMessagesResourceManager(rm);
        }
        catch (MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }
    #endregion
}
