using System.Web;
using System.Web.Services;

using Valraria.Data;
using System.Data.SqlClient;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{   
    [WebMethod]   
    public bool MxAbAccessSetObjectCulture(string sCultureString, out ErrorMessage errMsg)
    {   
        bool blnReturn = true;
        // Null unless a Valraria.Data.MxException is caught; other exception types are not caught
        // and propagate to the web service caller.
        errMsg = null;
        try {
            Valraria.Data.MxAbAccess mxObj = null; 
            mxObj = new Valraria.Data.MxAbAccess();
            // Field labels are switched off before the culture is set on this new instance.
            mxObj.PopulateFieldLabels = false;
            mxObj.SetObjectCulture(sCultureString);
        }
        catch (Valraria.Data.MxException mxEx) {
            blnReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;   
        }
        return blnReturn;
    }
}
