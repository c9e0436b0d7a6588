/*
 * Exposes a web method that deletes a template document by key through a DocumentAccess built from
 * the caller's login string, reporting failure as false plus an ErrorMessage.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Removes the DocumentAccess template document.
    /// </summary>
    /// <param name="sLoginString">Login string.</param>
    /// <param name="sKey">Key.</param>
    /// <param name="errMsg">Error message.</param>
    [WebMethod]
    public bool DocumentAccessDeleteTemplateDocument(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        // Starts true, so only a caught MxException turns the result to false.
        bool bRet = true;
        // The out parameter must be assigned on every path; it stays null on success.
        errMsg = null;
        try
        {
            AddressBookMaster cMaster = GetAddressBookMaster();
            DocumentAccess documentAccess = cMaster.CreateDocumentAccess(sLoginString);
            documentAccess.PopulateFieldLabels = false;
            documentAccess.DeleteTemplateDocument(sKey);
        }
        catch (MxException ex)
        {
            // Only MxException is caught; other exceptions propagate to the caller instead of
            // filling errMsg.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRet;
    }
}
