using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    /// <summary>
    /// Reports success as the return value; the user key comes back through ReturnValue and failure
    /// details through errMsg, which stays null on success.
    /// </summary>
    [WebMethod]
    /// <summary>
    /// The method is used to retrieve the key of the logged-in User.
    /// The login string is used to create the Valraria Data Access object.
    /// </summary>
    /// <param name="sLoginString">Login string for an existing user</param>
    /// <returns> True if the user key was retrieved, otherwise false </returns>
    public bool TaskAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Set the error message to null
        bool ret = true;
        errMsg = null;
        // Only MxException is caught and turned into a false result; any other exception
        // propagates to the caller.
        try
        {
            // Create the Address Book Master object.
            AddressBookMaster abMaster = GetAddressBookMaster();
            // Create the Task Access object from the login string.
            TaskAccess taskAccess = abMaster.CreateTaskAccess(sLoginString);
            // We don't need the field labels so we can disable them to speed things up a bit.
            taskAccess.PopulateFieldLabels = false;
            // Return the key of the logged-in user
            ReturnValue = taskAccess.GetLoggedInUserKey();
        }
        catch (MxException err)
        {
            // On failure ReturnValue keeps whatever the caller passed in, so callers must check
            // the returned flag before using it.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        // return the result to the client
        return ret;
    }
}
