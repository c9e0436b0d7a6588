using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
/// <summary>
/// Summary description for ValrariaWebService.Data
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Partial class, so GetAddressBookMaster is defined in another part. Each call opens its own
    /// GroupAccess from the caller's login string, and no state is kept between requests.
    /// </summary>
    [WebMethod]
    public bool GroupAccessIsMemberOf(string sLoginString, string groupKey, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;

        // An out parameter must be assigned before return, so errMsg is set to null here. Callers
        // get null on success.
        errMsg = null;
        //  The following code is to establish connection,
        try
        {
            // we must connect to Valraria
            AddressBookMaster master = GetAddressBookMaster();
            // call methods defined in GroupAccess class
            GroupAccess groupAccess = master.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;

            // ReturnValue is ref, so if an MxException is thrown it keeps whatever value the
            // caller sent in.
            ReturnValue = groupAccess.IsMemberOf(groupKey, userKey);
        }
        catch (MxException ex)
        {
            // Only MxException is turned into a false result with details. Any other exception
            // escapes to the caller as a SOAP fault.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }

    [WebMethod]
    public bool DetailFieldAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;

        errMsg = null;
        //  The following code is to establish connection,
        try
        {
            // we must connect to Valraria
            AddressBookMaster master = GetAddressBookMaster();
            // call methods defined in DetailFieldAccess class
            DetailFieldAccess detailFieldAccess = master.CreateDetailFieldAccess(sLoginString);
            detailFieldAccess.PopulateFieldLabels = false;

            // ReturnValue stays unchanged on failure. Check the bool result before using it.
            ReturnValue = detailFieldAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }
}
