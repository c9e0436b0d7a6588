/*
 * Exposes MxSearchString.MakeAND over a web service, returning the combined string through
 * ReturnValue and turning an MxException into false plus an ErrorMessage.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [ WebMethod ]
    public bool MxSearchStringMakeAND( string sOperand1, string sOperand2, string sOperand3, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool bReturn = true;
        errMsg = null;
        try
        {
            // If MakeAND throws, ReturnValue keeps the caller's original value.
            ReturnValue = MxSearchString.MakeAND( sOperand1, sOperand2, sOperand3 );
        }
        catch(MxException ex)
        {
            bReturn = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bReturn;
    }
}
