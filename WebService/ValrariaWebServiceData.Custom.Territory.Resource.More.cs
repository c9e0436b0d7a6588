/*
 * Exposes six web methods that each forward one call to an access object obtained from the address
 * book master. Every method takes the same path: get the master, create the access object for the
 * caller's login string, set PopulateFieldLabels to false, then invoke one operation. The bool
 * return reports success. An MxException is caught and copied into errMsg; any other exception is
 * not caught here.
 */
using System.Data.Odbc;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
	public bool CustomAccessDelete(string sLoginString,string sKey,out ErrorMessage errMsg)
	{	bool success = true;
		// errMsg is an out parameter, so it must be assigned on every path; null means no error
		// for callers that check it.
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			CustomAccess customAccess=addressBookMaster.CreateCustomAccess(sLoginString);
			customAccess.PopulateFieldLabels=false;		
			customAccess.Delete(sKey);
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
    
    [WebMethod]
	public bool TerritoryAccessMoveDown(string sLoginString,string sTerritoryKey,out ErrorMessage errMsg)
	{	bool success = true;
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			TerritoryAccess territoryAccess=addressBookMaster.CreateTerritoryAccess(sLoginString);
			territoryAccess.PopulateFieldLabels=false;		
			// A failure in MoveDown shows up only as a false result with errMsg set, since this
			// method returns no value.
			territoryAccess.MoveDown(sTerritoryKey);
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
    
    [WebMethod]
	public bool ResourceAccessReadCurrencyPrefix(string sLoginString,string sCurrencyKey,ref string ReturnValue,out ErrorMessage errMsg)
	{	bool success = true;
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			ResourceAccess resourceAccess=addressBookMaster.CreateResourceAccess(sLoginString);
			resourceAccess.PopulateFieldLabels=false;		
			// ReturnValue is ref, so if ReadCurrencyPrefix throws, the assignment never runs and
			// the caller keeps its original value alongside a false result.
			ReturnValue=resourceAccess.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
    
    [WebMethod]
	public bool ActionPlanAccessGetLoggedInDbServer(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
	{	bool success = true;
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			ActionPlanAccess actionPlanAccess=addressBookMaster.CreateActionPlanAccess(sLoginString);
			actionPlanAccess.PopulateFieldLabels=false;		
			// The call takes no argument, so its result depends only on the access object created
			// for sLoginString.
			ReturnValue=actionPlanAccess.GetLoggedInDbServer();
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
    
    [WebMethod]
	public bool AbEntryAccessComposeSearchStringForContactList(string sLoginString,string parentKey,ref string ReturnValue,out ErrorMessage errMsg)
	{	bool success = true;
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			AbEntryAccess abEntryAccess=addressBookMaster.CreateAbEntryAccess(sLoginString);
			abEntryAccess.PopulateFieldLabels=false;		
			ReturnValue=abEntryAccess.ComposeSearchStringForContactList(parentKey);
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
    
    [WebMethod]
	public bool EmailAccessGetEmailSignatureHtmlForEdit(string sLoginString,bool stripLegacyTag,ref string ReturnValue,out ErrorMessage errMsg)
	{	bool success = true;
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			EmailAccess emailAccess=addressBookMaster.CreateEmailAccess(sLoginString);
			emailAccess.PopulateFieldLabels=false;		
			// stripLegacyTag is passed through unchanged. As with the other reading methods,
			// ReturnValue keeps its incoming value when the call throws.
			ReturnValue=emailAccess.GetEmailSignatureHtmlForEdit(stripLegacyTag);
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
    
}
