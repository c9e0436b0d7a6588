/*
 * Wraps a data-layer call as a web method: it builds an option-access object from the login string
 * and returns its sorted user list in ReturnValue. Failure is reported as a false return plus an
 * error message.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// XML Web Service to wrap some WS_Data assembly functionality we need.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool OptionAccessGetSortedUserList(string sLoginString, ref ArrayList ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        // On success errMsg stays null; if the call fails, ReturnValue keeps whatever the caller
        // passed in.
        errMsg = null;
        try
        {
            AddressBookMaster cABM = GetAddressBookMaster();
            OptionAccess optAcc = cABM.CreateOptionAccess(sLoginString);
            optAcc.PopulateFieldLabels = false;
            ReturnValue = optAcc.GetSortedUserList();
        }
        catch (MxException Ex)
        {
            // Only MxException is turned into an error message; any other exception propagates.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = Ex.ErrorDetail;
            errMsg.Message = Ex.ErrorMessage;
        }
        return bRet;
    }
}
