using System.Web;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// A set of Valraria Web Services, used for accessing the data of
/// the CRM database.
/// </summary>
public partial class ValrariaWebServiceData : WebService {
    /// <summary>
    /// Returns true unless an MxException is caught; any other exception type is not caught here
    /// and propagates to the web service caller.
    /// </summary>
    [WebMethod]
    public bool RightAccessRemoveRightsByOwner(string sLoginString, string ownerKey, out ErrorMessage errMsg) {
        // Assume everything goes right.
        bool isSuccessful = true;
        errMsg = null;

        try {
            AddressBookMaster ABMaster = GetAddressBookMaster();

            RightAccess ra = ABMaster.CreateRightAccess(sLoginString);
            // Field labels are not needed just to remove rights, so they are not populated.
            ra.PopulateFieldLabels = false;

            ra.RemoveRightsByOwner(ownerKey);
        } catch (MxException e) {
            //Something screwed up, and we need to pass back error information
            isSuccessful = false;
            // Only MxException failures produce an error message; on success errMsg stays null.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return isSuccessful;
    }
}
