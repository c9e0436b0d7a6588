/*
 * Exposes web methods that each build an access object from the shared address book master for a
 * login string, perform one change, and report any MxException as false plus an ErrorMessage.
 */
using Valraria.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region UserAccess
    [WebMethod]
	public bool UserAccessUpdateTimezoneOffset(string sLoginString, string tzRegion, double offset, out ErrorMessage errMsg)
    {
        // Starts true so a call that finishes without an MxException reports success while errMsg
        // stays null.
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            UserAccess access = master.CreateUserAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.UpdateTimezoneOffset(tzRegion, offset);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            // Only MxException is converted here; any other exception is not caught and leaves the
            // method.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }
    #endregion UserAccess

    #region TerritoryAccess
    [WebMethod]
    public bool TerritoryAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            TerritoryAccess access = master.CreateTerritoryAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.Delete(sKey);
        }
        catch (MxException ex)
        {
            // Same conversion as the timezone update: false, with the exception's detail and
            // message copied into errMsg.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }
    #endregion TerritoryAccess
}
