/*
 * Exposes two web methods that each get an address book master, create an access object for the
 * caller's login string, turn off field label population and run one operation. Any MxException is
 * caught and its detail and message are copied into the out ErrorMessage, with false returned.
 * Other exceptions are not caught.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
	#region Web Methods
	#region DetailFieldAccess
    #region DetailFieldAccessSaveDependencies
    /// <summary>
    /// Returns true with errMsg null when the dependencies for MasterItemKey are saved without an
    /// MxException.
    /// </summary>
    [WebMethod]
    public bool DetailFieldAccessSaveDependencies(string sLoginString, string MasterItemKey, ArrayList DependentItems, out ErrorMessage errMsg)
    {
        bool results = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DetailFieldAccess detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
            // Label population is turned off before the operation runs, as in the other method.
            detailFieldAccess.PopulateFieldLabels = false;
            detailFieldAccess.SaveDependencies(MasterItemKey, DependentItems);
        }
        catch (MxException ex)
        {
            results = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return results;
    }
	#endregion
	#endregion
	#region CampaignAccountAccess
    #region CampaignAccountAccessReadCorporateCurrencyKey
    [WebMethod]
    public bool CampaignAccountAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool results = true;
        errMsg = null;

        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            CampaignAccountAccess campaignAccountAccess = addressBookMaster.CreateCampaignAccountAccess(sLoginString);
            campaignAccountAccess.PopulateFieldLabels = false;
            // The cast binds the call to the ReadCorporateCurrencyKey seen through MxAbAccess,
            // even if CampaignAccountAccess declares its own method of that name.
            ReturnValue = ((MxAbAccess)campaignAccountAccess).ReadCorporateCurrencyKey();
        }
        catch (MxException ex)
        {
            // If reading throws, ReturnValue is never assigned here, so the caller keeps the value
            // it passed in.
            results = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return results;
    }
	#endregion
	#endregion 
	#endregion
}
