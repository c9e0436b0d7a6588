using System.Web.Security;
using System.Web.Services;

using Valraria;
using Valraria.Data;


/// <summary>
/// This is the OnDemand web service that should be requested by partner applications 
/// seeking to access Valraria data.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //
    // FavoriteListAccess
    //
	
	[WebMethod]
	public bool FavoriteListAccessDelete(string sLoginString,string sKey,out ErrorMessage errMsg) 
	{
        bool bResult = true;
        // errMsg is out, so it must be assigned on every path; it stays null whenever the call
        // succeeds.
        errMsg = null;

		try 
		{
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.FavoriteListAccess favorite = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            favorite.PopulateFieldLabels = false;

            favorite.Delete(sKey);
		}
		catch(MxException mxEx) 
		{
            // Only MxException becomes a false result with a message; any other exception leaves
            // the method and reaches the caller as a service fault.
            bResult = false;
            errMsg = new ErrorMessage();
			errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
		}

        return bResult;
	}
	
    //
    // NoteAccess
    //
	
	[WebMethod]
	public bool NoteAccessDelete(string sLoginString,string sKey,out ErrorMessage errMsg) 
	{
        bool bResult = true;
        errMsg = null;

		try 
		{
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.NoteAccess note = addressBookMaster.CreateNoteAccess(sLoginString);
            note.PopulateFieldLabels = false;

            note.Delete(sKey);
		}
		catch(MxException mxEx) 
		{
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
		}

        return bResult;
	}
	
    //
    // CampaignAccess
    //
	
	[WebMethod]
	public bool CampaignAccessReadCorporateCurrencyKey(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg) 
	{
        bool bResult = true;
        errMsg = null;

		try 
		{
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.CampaignAccess campaign = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaign.PopulateFieldLabels = false;

            // ReturnValue is ref, so when the read throws it keeps whatever value the caller
            // passed in; check the returned bool before using it.
            ReturnValue = campaign.ReadCorporateCurrencyKey();
		}
		catch(MxException mxEx) 
		{
            bResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
		}

        return bResult;
	}
	
} // class
