/*
 * Exposes two web methods that build a data-access object for the caller's login string from the
 * address book master and return one value through a ref parameter. Each method returns true on
 * success; an MxException is caught and turned into an ErrorMessage while the method returns
 * false.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region ConfigSettingAccess
    [WebMethod]
    public bool ConfigSettingAccessGetMyWorkDayShowAnnouncements(string sLoginString, string sUserKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;

        // An out parameter must be assigned on every path, so it stays null when the call
        // succeeds.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            ConfigSettingAccess configSettingAccess = addressBookMaster.CreateConfigSettingAccess(sLoginString);
            configSettingAccess.PopulateFieldLabels = false;
            ReturnValue = configSettingAccess.GetMyWorkDayShowAnnouncements(sUserKey);

        }
        catch (MxException mx)
        {
            // Only MxException is caught here; any other exception leaves the method. ReturnValue
            // keeps whatever the caller passed in.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return result;
    }

    #endregion

    #region TeamAccess

    [WebMethod]
    public bool TeamAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;

        // Stays null on success; the catch block below replaces it.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            TeamAccess teamAccess = addressBookMaster.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;
            ReturnValue = teamAccess.ReadCurrencyPrefix(sCurrencyKey);

        }
        catch (MxException mx)
        {
            // On failure the ref ReturnValue is left as the caller passed it.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mx.ErrorDetail;
            errMsg.Message = mx.ErrorMessage;
        }
        return result;
    }

    #endregion

}
