/*
 * Exposes five SOAP web methods that each run one operation against the address book and report
 * failure through an ErrorMessage rather than a fault. Each method gets the address book master,
 * creates an access object bound to the caller's login string, turns off field-label population,
 * and makes a single call. When the call succeeds, the method returns true and errMsg stays null.
 * When an MxException is thrown, the method returns false and errMsg carries that exception's
 * detail and message.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region Web Methods for CampaignAccountAccess

    [WebMethod]
    public bool CampaignAccountAccessDelete(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        // The method starts out assuming success, so any path that doesn't throw MxException
        // reports true; errMsg must be assigned here because out parameters need a value before
        // every return.
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            CampaignAccountAccess campaignaccountaccess = abMaster.CreateCampaignAccountAccess(sLoginString);
            // Label population is turned off before the call; none of these methods send labels
            // back to the caller.
            campaignaccountaccess.PopulateFieldLabels = false;
            campaignaccountaccess.Delete(sKey);
        }
        catch (MxException ex)
        {
            // Only MxException is caught: its detail and message are copied into a new
            // ErrorMessage, while any other exception type escapes the web method unhandled.
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion Web Methods for CampaignAccountAccess

    #region Web Methods for FavoriteListAccess

    [WebMethod]
    public bool FavoriteListAccessSetDescription(string sLoginString, string sFavoriteListKey, string sDescription, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            FavoriteListAccess favoritelistaccess = abMaster.CreateFavoriteListAccess(sLoginString);
            favoritelistaccess.PopulateFieldLabels = false;
            // The list key and description are passed through as received, with no checks at this
            // layer.
            favoritelistaccess.SetDescription(sFavoriteListKey, sDescription);
        }
        catch (MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion Web Methods for FavoriteListAccess

    #region Web Methods for FavoriteListAccess

    [WebMethod]
    public bool FavoriteListAccessAddToRecentEntryList(string sLoginString, string sKey, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            FavoriteListAccess favoritelistaccess = abMaster.CreateFavoriteListAccess(sLoginString);
            favoritelistaccess.PopulateFieldLabels = false;
            // Only the key is forwarded; whatever the access object does with the recent-entry
            // list is decided there.
            favoritelistaccess.AddToRecentEntryList(sKey);
        }
        catch (MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion Web Methods for FavoriteListAccess

    #region Web Methods for DocumentAccess

    [WebMethod]
    public bool DocumentAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            DocumentAccess documentaccess = abMaster.CreateDocumentAccess(sLoginString);
            documentaccess.PopulateFieldLabels = false;
            // ReturnValue is a ref parameter, so if this call throws it keeps whatever value the
            // caller sent in instead of being cleared.
            ReturnValue = documentaccess.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion Web Methods for DocumentAccess

    #region Web Methods for NoteAccess

    [WebMethod]
    public bool NoteAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bRet = true;
        errMsg = null;

        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            NoteAccess noteaccess = abMaster.CreateNoteAccess(sLoginString);
            noteaccess.PopulateFieldLabels = false;
            // The currency key is forwarded unchanged; as above, a failure leaves the caller's
            // ReturnValue as it was and signals the error only through false and errMsg.
            ReturnValue = noteaccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            bRet = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return bRet;
    }
    #endregion Web Methods for NoteAccess

}
