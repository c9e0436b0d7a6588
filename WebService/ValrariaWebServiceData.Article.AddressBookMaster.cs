/*
 * Two web methods each get an AddressBookMaster, make one call on it, and turn an MxException into
 * a false result with its message and detail copied into errMsg. Other exception types are not
 * caught here and leave the method.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool ArticleAccessSetData(string sLoginString,
                               string sKey,
                                   string sFilename,
                                   byte[] pArray,
                                   out ErrorMessage errMsg)
    {
        bool returnResult = true;
        // The out parameter must be assigned on every path, so callers see null on success.
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();

            ArticleAccess articleAccess = addressBookMaster.CreateArticleAccess(sLoginString);
            articleAccess.PopulateFieldLabels = false;
 
            // Stores pArray under sKey and sFilename through an access object bound to the
            // caller's login string.
            articleAccess.SetData(sKey, sFilename, pArray);
        }
        catch (MxException mxExp)
        {
            returnResult = false;

            errMsg = new ErrorMessage();
            errMsg.Detail = mxExp.ErrorDetail;
            errMsg.Message = mxExp.ErrorMessage;
        }

        return returnResult;

    }


    [WebMethod]
    public bool AddressBookMasterIsMaxSyncEnabled(string loginString, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool returnResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            // Because ReturnValue is passed by ref, an MxException leaves the caller's original
            // value unchanged.
            ReturnValue = addressBookMaster.IsMaxSyncEnabled(loginString);
        }
        catch (MxException mxExp)
        {
            returnResult = false;
            
            errMsg = new ErrorMessage();
            errMsg.Detail = mxExp.ErrorDetail;
            errMsg.Message = mxExp.ErrorMessage;
        }

        return returnResult;
    }
}
