/*
 * Two web methods each expose one operation through an access object that the address book master
 * builds from the login string, and each returns true on success. An MxException becomes a false
 * result, with errMsg carrying its detail and message. errMsg stays null otherwise, and other
 * exceptions propagate.
 */
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;


/// <summary>
/// Summary description for Valraria
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{

    [WebMethod]
    public bool UdfAccessUdfSetupTableItemDelete(string sLoginString, string udfSetupTableItemKey, out ErrorMessage errMsg)
    {
        bool result = true;


        // An out parameter must be assigned on every path, so null marks success before any call
        // can throw.
        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            UdfAccess access = abMaster.CreateUdfAccess(sLoginString);
            access.PopulateFieldLabels = false;
            access.UdfSetupTableItemDelete(udfSetupTableItemKey);


        }
        catch (MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return result;
    }

    [WebMethod]
    public bool UserAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool result = true;


        errMsg = null;
        try
        {
            AddressBookMaster abMaster = GetAddressBookMaster();

            UserAccess access = abMaster.CreateUserAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // If the read throws MxException, ReturnValue keeps whatever value the caller passed
            // in.
            ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);


        }
        catch (MxException ex)
        {
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        return result;
    }

}
