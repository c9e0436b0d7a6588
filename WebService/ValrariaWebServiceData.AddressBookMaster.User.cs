/*
 * Wraps two Valraria.Data calls as web methods, one checking whether a database is a Valraria
 * database and one resolving a login string to the logged-in user's key. Both report the result
 * through the ref parameter and return true. When an MxException occurs, they return false and
 * copy the exception's detail and message into errMsg.
 */
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI.WebControls;
using Microsoft.Win32;
using System.Security.Cryptography;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool AddressBookMasterIsValrariaDB(string dbServer, string dbName, string dbUser, string dbPwd, ref bool ReturnValue, out ErrorMessage errMsg) {
        bool ret = true;
        // The out parameter must be assigned on every path, and it stays null when the call
        // succeeds.
        errMsg = null;

        try {
            ReturnValue = Valraria.Data.AddressBookMaster.IsValrariaDB(dbServer, dbName, dbUser, dbPwd);
        } catch (MxException ex) {
            // Only MxException is caught here, so any other exception escapes the method.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }

    [WebMethod]
    public bool UserAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg) {
        bool ret = true;
        errMsg = null;

        try {
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.UserAccess userAccess = addressBookMaster.CreateUserAccess(sLoginString);
            // This is set before the key lookup so that the lookup runs without field label
            // population.
            userAccess.PopulateFieldLabels = false;

            ReturnValue = userAccess.GetLoggedInUserKey();
        } catch (MxException ex) {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return ret;
    }
}
