/*
 * Web method that creates a campaign access object from the login string through the address book
 * master and returns the prefix for a currency key in ReturnValue, reporting success as the bool
 * result.
 */
using System.Web;
using System.Web.Services;
using Valraria;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Read the currency prefix for the specified currency.
    /// </summary>
    [WebMethod]
    public bool CampaignAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg )
    {
        bool Result = true;
        // Default the out variables
        errMsg = null;
        try
        {
            AddressBookMaster abm = GetAddressBookMaster();
            CampaignAccess campaignAccess = abm.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;
            ReturnValue = campaignAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxException)
        {
            // Only MxException is caught; ReturnValue then keeps the caller's value and errMsg
            // carries the exception's detail and message.
            Result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxException.ErrorDetail;
            errMsg.Message = mxException.ErrorMessage;
        }
        return Result;
    }
}
