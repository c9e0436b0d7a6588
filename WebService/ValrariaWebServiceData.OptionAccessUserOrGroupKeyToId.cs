using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Logical interface between the Valraria data from WebService
/// and Valraria WebService which is responsible for serving
/// such a request from outside the context of the web form
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool OptionAccessUserOrGroupKeyToId(string sGroupKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool Success = true;
        // The out parameter must be assigned on every path, so success leaves errMsg null.
        errMsg = null;
        try
        {
            // Only MxException is caught; any other exception propagates to the caller as a SOAP
            // fault instead of returning false. ReturnValue keeps its incoming value when the
            // lookup throws.
            ReturnValue = Valraria.Data.OptionAccess.UserOrGroupKeyToId(sGroupKey);
        }
        catch (MxException mex)
        {
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mex.ErrorDetail;
            errMsg.Message = mex.ErrorMessage;
        }
        return Success;
    }
}
