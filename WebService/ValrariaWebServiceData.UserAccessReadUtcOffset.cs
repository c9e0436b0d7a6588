/*
 * Exposes a web method that reads a user's UTC offset through an access object built from the
 * login string, returning false and an error message on failure.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {
  [WebMethod]
  public bool UserAccessReadUtcOffset(string sLoginString, string userKey, ref double ReturnValue, out ErrorMessage errMsg) {
    bool success = true;
    errMsg = null;
    try {
      var Master = GetAddressBookMaster();
      var UserAccess = Master.CreateUserAccess(sLoginString);
      UserAccess.PopulateFieldLabels = false;
      // ReturnValue is passed by ref, so if this call throws it keeps the caller's value.
      ReturnValue = UserAccess.ReadUtcOffset(userKey);
    } catch (MxException ex) {
      // Only MxException is turned into errMsg here; any other exception propagates to the caller.
      success = false;
      errMsg = new ErrorMessage();
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }

    return success;
  }
}
