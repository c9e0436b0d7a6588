/*
 * Exposes Valraria.Data operations as SOAP web methods that all follow one pattern: the outcome is
 * returned as a bool, the result goes back through a ref parameter, and any error goes back
 * through an out ErrorMessage. Methods that take a login string first get an AddressBookMaster,
 * create an access object for that login, and set PopulateFieldLabels to false before making the
 * single call. The search-string and global calls need no login. Each method catches only
 * MxException, copying its detail and message into a new ErrorMessage and returning false.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // Data Functions

    // MxSearchString Functions.
    [WebMethod]
    public bool MxSearchStringMakeFLIST(string sFavoriteListKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // An out parameter must be assigned on every path, so it is set to null first; a null
        // errMsg together with true means the call succeeded.
        errMsg = null;
        try
        {
            // If MakeFLIST throws, this assignment never runs, so the caller's ReturnValue keeps
            // whatever value it passed in.
            ReturnValue = MxSearchString.MakeFLIST(sFavoriteListKey);
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result; any other exception leaves the
            // method uncaught.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }

    // DocumentAccess Functions.
    [WebMethod]
    public bool DocumentAccessIsFullTextSearchingSupported(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DocumentAccess documentAccess = abm.CreateDocumentAccess(sLoginString);
            // The flag is set after the access object is created and before the query runs.
            documentAccess.PopulateFieldLabels = false;
            ReturnValue = documentAccess.IsFullTextSearchingSupported();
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

    // GlobalAccess Functions.
    [WebMethod]
    public bool GlobalAccessGetValrariaExpiryString(ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            // This access object is built directly rather than through AddressBookMaster, so no
            // login string is involved.
            GlobalAccess globalAccess = null;
            globalAccess = new GlobalAccess();
            ReturnValue = globalAccess.GetValrariaExpiryString();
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

    // FavoriteListAccess Functions.
    [WebMethod]
    public bool FavoriteListAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            FavoriteListAccess favoriteListAccess = abm.CreateFavoriteListAccess(sLoginString);
            favoriteListAccess.PopulateFieldLabels = false;
            ReturnValue = favoriteListAccess.GetLoggedInDbServer();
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

    // ArticleAccess Functions.
    [WebMethod]
    public bool ArticleAccessDownload(string sLoginString, string sKey, string sPath, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            ArticleAccess articleAccess = abm.CreateArticleAccess(sLoginString);
            articleAccess.PopulateFieldLabels = false;
            // The string that Download returns for the given key and path is passed back to the
            // caller as is.
            ReturnValue = articleAccess.Download(sKey, sPath);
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
