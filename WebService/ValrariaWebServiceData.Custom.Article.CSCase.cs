/*
 * Three web methods share one pattern. Each gets the address book master, creates an access object
 * for the given login string, switches off field label population and makes one call, returning
 * its result through the ref ReturnValue parameter. A Valraria MxException is turned into an
 * ErrorMessage with its detail and message, and the method then returns false. Any other exception
 * is not caught here.
 */
using System.Web;
using System.Web.Services;

/// <summary>
/// Exposes all the data methods for the Valraria Web Service
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    #region CustomAccess Methods
    /// <summary>
    /// The bool return only reports success; the converted amount comes back in ReturnValue, and
    /// errMsg is non-null only when false is returned.
    /// </summary>
    [WebMethod]public bool CustomAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be assigned on every path, so null is set first to mean no error.
        errMsg = null;

        try
        {
	        Valraria.Data.AddressBookMaster wsAddressBookMaster = GetAddressBookMaster();
	        Valraria.Data.CustomAccess wsAccess = wsAddressBookMaster.CreateCustomAccess(sLoginString);
	        // This is switched off before the calculation; only the numeric result is returned.
	        wsAccess.PopulateFieldLabels = false;
	        ReturnValue = wsAccess.CalculateCorporateCurrencyEquivalent(
	        	sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException mxex)
        {
            // If the calculation throws, ReturnValue is never assigned, so the caller keeps the
            // value it passed in.
            success = false;
            errMsg = new ErrorMessage();
	        errMsg.Detail  = mxex.ErrorDetail;
	        errMsg.Message = mxex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region ArticleAccess Methods
    /// <summary>
    /// Same flow as the CustomAccess method, but through an ArticleAccess object.
    /// </summary>
    [WebMethod]public bool ArticleAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
	        Valraria.Data.AddressBookMaster wsAddressBookMaster = GetAddressBookMaster();
	        Valraria.Data.ArticleAccess wsAccess = wsAddressBookMaster.CreateArticleAccess(sLoginString);
	        wsAccess.PopulateFieldLabels = false;
	        ReturnValue = wsAccess.CalculateCorporateCurrencyEquivalent(
	        	sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (Valraria.Data.MxException mxex)
        {
            success = false;
            errMsg = new ErrorMessage();
	        errMsg.Detail  = mxex.ErrorDetail;
	        errMsg.Message = mxex.ErrorMessage;
        }

        return success;
    }
    #endregion

    #region CSCaseAccess Methods
    /// <summary>
    /// Only the login is passed in; the yes/no answer comes back in ReturnValue, separate from the
    /// success flag.
    /// </summary>
    [WebMethod]public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseAssign(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
	        Valraria.Data.AddressBookMaster wsAddressBookMaster = GetAddressBookMaster();
	        Valraria.Data.CSCaseAccess wsAccess = wsAddressBookMaster.CreateCSCaseAccess(sLoginString);
	        wsAccess.PopulateFieldLabels = false;
	        ReturnValue = wsAccess.IsUserNotificationTemplateDefinedForCSCaseAssign();
        }
        catch (Valraria.Data.MxException mxex)
        {
            success = false;
            errMsg = new ErrorMessage();
	        errMsg.Detail  = mxex.ErrorDetail;
	        errMsg.Message = mxex.ErrorMessage;
        }

        return success;
    }
    #endregion
}
