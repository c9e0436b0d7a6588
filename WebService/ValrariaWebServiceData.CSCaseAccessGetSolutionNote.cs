/*
 * Exposes a web method that looks up a case's solution note for a login string, returning true
 * with the note in ReturnValue, or false with an ErrorMessage built from a caught MxException.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;



public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool CSCaseAccessGetSolutionNote(string sLoginString, string sCSCaseKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // As an out parameter it must be set on every path, and it stays null on success.
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            CSCaseAccess cSCaseAccess = master.CreateCSCaseAccess(sLoginString);
            cSCaseAccess.PopulateFieldLabels = false;
            // If an MxException is thrown first, the ref ReturnValue keeps the caller's value.
            ReturnValue = cSCaseAccess.GetSolutionNote(sCSCaseKey);
        }
        catch (MxException ex)
        {
            // Exceptions other than MxException are not caught here and propagate to the caller.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
}
