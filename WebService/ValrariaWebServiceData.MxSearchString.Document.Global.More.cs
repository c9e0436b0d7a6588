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
        errMsg = null;
        try
        {
            ReturnValue = MxSearchString.MakeFLIST(sFavoriteListKey);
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

    // DocumentAccess Functions.
    [WebMethod]
    public bool DocumentAccessIsFullTextSearchingSupported(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            DocumentAccess obj = abm.CreateDocumentAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.IsFullTextSearchingSupported();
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
            GlobalAccess obj = null;
            obj = new GlobalAccess();
            ReturnValue = obj.GetValrariaExpiryString();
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
            FavoriteListAccess obj = abm.CreateFavoriteListAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.GetLoggedInDbServer();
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
            ArticleAccess obj = abm.CreateArticleAccess(sLoginString);
            obj.PopulateFieldLabels = false;
            ReturnValue = obj.Download(sKey, sPath);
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
