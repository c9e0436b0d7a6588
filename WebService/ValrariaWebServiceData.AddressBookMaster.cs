/*
 * Exposes two web methods that forward a call to an AddressBookMaster object and pass its string
 * result back through a ref parameter. Each method gets the object from GetAddressBookMaster,
 * calls one operation on it and returns true on success. An MxException becomes an ErrorMessage
 * carrying its detail and message, with a false result. Any other exception is not caught here.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region AddressBookMaster
    /// <summary>
    /// アドレス帳マスタ情報データベース格納XMLファイル作成
    /// </summary>
    /// <param name="customizationId">認証ユーザーのカスタマイズID</param>
    /// <param name="loginString">Valraria ログイン文字列</param>
    /// <param name="ReturnValue">更新して XMLファイル文字列を返す参照引数。</param>
    /// <param name="errMsg">戻り値が false の場合、エラーメッセージ。true の場合は null。</param>
    /// <returns>true:正常終了/false:エラーあり</returns>
    [WebMethod]
    public bool AddressBookMasterExportToXMLFromDb(int customizationId, string loginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        // The out parameter needs a value on every path, so null stands for success until the
        // catch replaces it.
        errMsg = null;

        try
        {
            AddressBookMaster data = this.GetAddressBookMaster();
            // If the export throws, this assignment never runs and the caller keeps the
            // ReturnValue it passed in.
            ReturnValue = data.ExportToXMLFromDb(customizationId, loginString);
        }
        catch (MxException err)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return bResult;
    }

    /// <summary>
    /// Mximizer認証ログイン(アドレス帳マスタ情報取得)
    /// </summary>
    /// <param name="sAddressBookKey">アドレス帳KEY</param>
    /// <param name="bAdminAuthentication">アドレス帳KEY情報取得時のログイン情報。
    /// true です。</param>
    /// <param name="errMsg">戻り値が false の場合、エラーメッセージ。true の場合は null。</param>
    [WebMethod]
    public bool AddressBookMasterLoginValrariaAuth(string sAddressBookKey, bool bAdminAuthentication, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool bResult = true;
        errMsg = null;

        try
        {
            AddressBookMaster data = this.GetAddressBookMaster();
            // As with the export, a failed login leaves ReturnValue as the caller passed it.
            ReturnValue = data.LoginValrariaAuth(sAddressBookKey, bAdminAuthentication);
        }
        catch (MxException err)
        {
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = err.ErrorDetail;
            errMsg.Message = err.ErrorMessage;
        }
        return bResult;
    }
    #endregion
}
