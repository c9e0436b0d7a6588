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
    /// <summary>
    /// Every web method here follows one contract: true on success with errMsg null, false with
    /// errMsg filled from the MxException. Any other exception type is not caught and reaches the
    /// caller as a SOAP fault.
    /// </summary>
    [WebMethod]
	public bool CustomAccessDelete(string sLoginString,string sKey,out ErrorMessage errMsg)
	{	bool success = true;
		// errMsg is an out parameter, so it must be assigned on every path; null here marks
		// success for the caller.
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			CustomAccess oMethod=addressBookMaster.CreateCustomAccess(sLoginString);
			// Field labels are not needed for this call, so loading them is switched off before
			// the operation runs.
			oMethod.PopulateFieldLabels=false;		
			oMethod.Delete(sKey);
		}
		catch(Valraria.Data.MxException ex)
		{	success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// A false result comes only from an MxException; the failure text is carried in
		// errMsg.Detail and errMsg.Message.
		return success;
	}
    
    [WebMethod]
	public bool TerritoryAccessMoveDown(string sLoginString,string sTerritoryKey,out ErrorMessage errMsg)
	{	bool success = true;
		errMsg = null;
		try
		{	AddressBookMaster addressBookMaster=GetAddressBookMaster();
			TerritoryAccess oMethod=addressBookMaster.CreateTerritoryAccess(sLoginString);
			oMethod.PopulateFieldLabels=false;		
			oMethod.MoveDown(sTerritoryKey);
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
			ResourceAccess oMethod=addressBookMaster.CreateResourceAccess(sLoginString);
			oMethod.PopulateFieldLabels=false;		
			// If the read throws, ReturnValue keeps whatever the caller sent in, because it is a
			// ref parameter; check the returned bool before using it.
			ReturnValue=oMethod.ReadCurrencyPrefix(sCurrencyKey);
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
			ActionPlanAccess oMethod=addressBookMaster.CreateActionPlanAccess(sLoginString);
			oMethod.PopulateFieldLabels=false;		
			ReturnValue=oMethod.GetLoggedInDbServer();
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
			AbEntryAccess oMethod=addressBookMaster.CreateAbEntryAccess(sLoginString);
			oMethod.PopulateFieldLabels=false;		
			// On failure the caller's original ReturnValue is sent back unchanged, since the
			// assignment never happens.
			ReturnValue=oMethod.ComposeSearchStringForContactList(parentKey);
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
			EmailAccess oMethod=addressBookMaster.CreateEmailAccess(sLoginString);
			oMethod.PopulateFieldLabels=false;		
			// stripLegacyTag is passed through as given; this method does not interpret it.
			ReturnValue=oMethod.GetEmailSignatureHtmlForEdit(stripLegacyTag);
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
