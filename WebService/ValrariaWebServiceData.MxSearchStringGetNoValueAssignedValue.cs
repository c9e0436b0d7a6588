/*
 * Exposes MxSearchString.NoValueAssignedValue as a web method, handing it back through the ref
 * parameter and turning an MxException into a false result with an ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool MxSearchStringGetNoValueAssignedValue(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool returnValue = true;
        // errMsg must be assigned on every path, and it stays null when the read succeeds.
        errMsg = null;
        try
        {
            ReturnValue = MxSearchString.NoValueAssignedValue;
        }
        catch (Valraria.Data.MxException mxe)
        {
            returnValue = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return returnValue;
    }
}
