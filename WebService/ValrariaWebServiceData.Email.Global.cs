/*
 * Wraps two data-layer calls as web methods that return true on success, or false with an
 * ErrorMessage holding the caught MxException's detail and message. Other exception types are not
 * caught. One method returns a login's email signature HTML, and the other only runs the enabled
 * check.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Security;

using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// If an MxException is thrown before the signature is assigned, ReturnValue keeps whatever
    /// value the caller passed in.
    /// </summary>
    [WebMethod]
    public bool EmailAccessGetEmailSignatureHtml(string sLoginString, bool stripLegacyTag, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // errMsg stays null whenever the call succeeds, so callers can test it together with the
        // return value.
        errMsg = null;

        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            EmailAccess emailAccess = abm.CreateEmailAccess(sLoginString);
            emailAccess.PopulateFieldLabels = false;
            ReturnValue = emailAccess.GetEmailSignatureHtml(stripLegacyTag);
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }

    /// <summary>
    /// True means CheckValrariaEnabled did not throw an MxException; its result is not read.
    /// </summary>
    [WebMethod]
    public bool GlobalAccessCheckValrariaEnabled(out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.GlobalAccess globalAccess = new Valraria.Data.GlobalAccess();
            globalAccess.CheckValrariaEnabled();
        }
        catch (MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();

            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }
}
