using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Summary description for ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Retrieves the key to use for indicating a 'no value assigned' when performing a database search using the
    /// MxSearchString class.
    /// </summary>
    ///
    /// <param name="ReturnValue">Receives the 'no value assigned' key</param>
    /// <param name="errMsg">receives an ErrorMessage object if there is a problem
    /// with the call to the method.</param>
    ///
    /// <returns>true if the call to the method succeeded; false otherwise (in which
    /// case errMsg will contain an ErrorMessage)</returns>
    [WebMethod]
    public bool MxSearchStringGetNoValueAssignedCode(ref String ReturnValue, out ErrorMessage errMsg)
    {
        bool isSuccess = true;
        // The out parameter must be assigned on every path; null here means success.
        errMsg = null;
        try
        {
            // Only MxException is caught here; on that path ReturnValue keeps whatever the caller
            // passed in, since it is a ref parameter, so callers must check the returned flag
            // before using it.
            ReturnValue = Valraria.Data.MxSearchString.NoValueAssignedCode;
        }
        catch (Valraria.Data.MxException mxEx)
        {
            // Failure is reported through the return value and errMsg instead of a thrown
            // exception, so the SOAP client receives the message and detail.
            isSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }
        return isSuccess;
    }
}
