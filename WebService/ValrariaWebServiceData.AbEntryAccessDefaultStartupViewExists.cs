/*
 * Answers, for a login string, whether a default startup view exists, passing the answer back
 * through the ref parameter. The returned flag reports success, and a caught error is returned as
 * an out message.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

/// Summary description for ValrariaWebServiceData
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{       
    #region Web Service Methods
    #region AbEntryAccess
    #region DefaultStartupViewExists
    [WebMethod()]
    public bool AbEntryAccessDefaultStartupViewExists(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be assigned on every path, and null means no error.
        errMsg = null;
        try
        {
            AddressBookMaster oABM = GetAddressBookMaster();
            AbEntryAccess oAbEntryAccess = oABM.CreateAbEntryAccess(sLoginString);
            oAbEntryAccess.PopulateFieldLabels = false;
            // ReturnValue is only assigned here, so on failure the caller's value stays unchanged.
            ReturnValue = oAbEntryAccess.DefaultStartupViewExists();
        }
        catch (MxException ex)
        {
            // Only MxException is turned into an error message; other exceptions propagate to the
            // caller.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }
    #endregion
    #endregion
    #endregion
}
