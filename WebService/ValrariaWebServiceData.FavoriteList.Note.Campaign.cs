/*
 * Exposes two deletes (favorite lists and notes) and one read (the corporate currency key) as web
 * methods that share one pattern. Each gets the address book master, creates an access object for
 * the caller's login string, turns off field label population, and runs one call. Failure is
 * reported through a false result and an ErrorMessage out parameter.
 */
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
        // Starts as success and only the catch block sets it to false, so a false result always
        // comes with a non-null errMsg.
        bool bResult = true;
        errMsg = null;

		try 
		{
            Valraria.Data.AddressBookMaster addressBookMaster = GetAddressBookMaster();

            Valraria.Data.FavoriteListAccess favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
            // Set before the operation, so the delete runs with field label population turned off.
            favoriteListAccess.PopulateFieldLabels = false;

            favoriteListAccess.Delete(sKey);
		}
		catch(MxException mxEx) 
		{
            // Only MxException is caught; any other exception leaves the method instead of
            // becoming an ErrorMessage.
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

            Valraria.Data.NoteAccess noteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            noteAccess.PopulateFieldLabels = false;

            // The key is passed through unchanged.
            noteAccess.Delete(sKey);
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

            Valraria.Data.CampaignAccess campaignAccess = addressBookMaster.CreateCampaignAccess(sLoginString);
            campaignAccess.PopulateFieldLabels = false;

            // ReturnValue is ref, so if the read throws, the assignment is skipped and the
            // caller's value stays as it was.
            ReturnValue = campaignAccess.ReadCorporateCurrencyKey();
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
