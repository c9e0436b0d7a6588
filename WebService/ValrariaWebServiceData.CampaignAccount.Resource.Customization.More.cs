/*
 * Exposes data-access operations as SOAP web methods that all follow one pattern. Each fetches the
 * AddressBookMaster, creates an access object from the caller's login string (except Login, which
 * calls the master directly), sets PopulateFieldLabels to false, and calls one operation. Results
 * come back through ref parameters and the bool return. An MxException is turned into an
 * ErrorMessage with a false result, and any other exception escapes the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //Operations for class: MxAbAccess

	[WebMethod]
	public bool CampaignAccountAccessCalculateCorporateCurrencyEquivalent(string sLoginString,string sCurrencyKey,double dAmount,string sEffectiveDateTime,ref double ReturnValue,out ErrorMessage errMsg)
	{
		// Starts as success with no error; only the MxException handler below changes either
		// value.
		bool bSuccess = true;
		errMsg = null;
		
		try
		{
			AddressBookMaster oAbMaster = GetAddressBookMaster();
			CampaignAccountAccess campaignAccountAccess = oAbMaster.CreateCampaignAccountAccess(sLoginString);
			campaignAccountAccess.PopulateFieldLabels = false;
			// ReturnValue is only assigned if the call returns, so on failure the caller's
			// original value is left in place.
			ReturnValue = campaignAccountAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey,dAmount,sEffectiveDateTime);
 		} catch (MxException e)
		{
			bSuccess = false;
			// The exception's detail and message are copied into a new ErrorMessage, which is what
			// a web-service client receives.
			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
 		}
 		
		return bSuccess;
	}
	[WebMethod]
	public bool ResourceAccessGetLoggedInDbServer(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool bSuccess = true;
		errMsg = null;
		
		try
		{
			AddressBookMaster oAbMaster = GetAddressBookMaster();
			ResourceAccess resourceAccess = oAbMaster.CreateResourceAccess(sLoginString);
			resourceAccess.PopulateFieldLabels = false;
			// This is the same call pattern as ConfigSettingAccessGetLoggedInDbServer, reached
			// through a ResourceAccess object.
			ReturnValue = resourceAccess.GetLoggedInDbServer();
 		} catch (MxException e)
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
 		}
 		
		return bSuccess;
	}
	
	//Operations for class: CustomizationAccess
	
	[WebMethod]
	public bool CustomizationAccessUpdateCustomizationStr(string sLoginString,ref CustomizationString customizationStr,out ErrorMessage errMsg)
	{
		bool bSuccess = true;
		errMsg = null;
		
		try
		{
			AddressBookMaster oAbMaster = GetAddressBookMaster();
			CustomizationAccess customizationAccess = oAbMaster.CreateCustomizationAccess(sLoginString);
			customizationAccess.PopulateFieldLabels = false;
 // Copies the incoming web-service object into a Valraria.Data.CustomizationString, which is what
 // UpdateCustomizationStr accepts. Null fields are skipped, so the new object keeps its own values
 // for them.
 Valraria.Data.CustomizationString oCustomizationStr = new Valraria.Data.CustomizationString();
 // This test guards only the ResetKey line; the null checks that follow run regardless of the key,
 // whatever the indentation suggests.
 if (customizationStr.Key != null && customizationStr.Key.Length > 0)
				oCustomizationStr.ResetKey(customizationStr.Key);
				if (customizationStr.Comment != null)
			oCustomizationStr.Comment = customizationStr.Comment;
				if (customizationStr.Value != null)
			oCustomizationStr.Value = customizationStr.Value;
				if (customizationStr.DefaultValue != null)
			oCustomizationStr.DefaultValue = customizationStr.DefaultValue;
				if (customizationStr.ResourceId != null)
			oCustomizationStr.ResourceId = customizationStr.ResourceId;
	// ResourceType and CustomizationId are copied with no null check.
	oCustomizationStr.ResourceType = customizationStr.ResourceType;
				if (customizationStr.CustomizationType != null)
			oCustomizationStr.CustomizationType = customizationStr.CustomizationType;
	oCustomizationStr.CustomizationId = customizationStr.CustomizationId;
			// If this throws, nothing below runs, so customizationStr comes back to the caller
			// exactly as it was sent.
			customizationAccess.UpdateCustomizationStr(oCustomizationStr);
	
				// Every field is copied back after the update, including LastModifyDate,
				// ModifiedBy and Key, which are never read from the input. The caller therefore
				// sees the values as they stand after the update.
				customizationStr.LastModifyDate = oCustomizationStr.LastModifyDate;
	
				customizationStr.ModifiedBy = oCustomizationStr.ModifiedBy;
	
				customizationStr.Comment = oCustomizationStr.Comment;
	
				customizationStr.Value = oCustomizationStr.Value;
	
				customizationStr.DefaultValue = oCustomizationStr.DefaultValue;
	
				customizationStr.ResourceId = oCustomizationStr.ResourceId;
	
				customizationStr.ResourceType = oCustomizationStr.ResourceType;
	
				customizationStr.CustomizationType = oCustomizationStr.CustomizationType;
	
				customizationStr.CustomizationId = oCustomizationStr.CustomizationId;
	
				customizationStr.Key = oCustomizationStr.Key;
	
		 		} catch (MxException e)
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
 		}
 		
		return bSuccess;
	}
	//Operations for class: ConfigSettingAccess
	
	[WebMethod]
	public bool ConfigSettingAccessGetLoggedInDbServer(string sLoginString,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool bSuccess = true;
		errMsg = null;
		
		try
		{
			AddressBookMaster oAbMaster = GetAddressBookMaster();
			ConfigSettingAccess configSettingAccess = oAbMaster.CreateConfigSettingAccess(sLoginString);
			configSettingAccess.PopulateFieldLabels = false;
			ReturnValue = configSettingAccess.GetLoggedInDbServer();
 		} catch (MxException e)
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
 		}
 		
		return bSuccess;
	}
	
	[WebMethod]
	public bool AddressBookMasterLogin(string sAddressBookKey,string sUserId,string sPassword,bool bAdminAuthentication,ref string ReturnValue,out ErrorMessage errMsg)
	{
		bool bSuccess = true;
		errMsg = null;
		
		try
		{
			// Unlike the other methods here, this takes no login string and creates no access
			// object; the master's Login result goes straight into ReturnValue.
			AddressBookMaster oAbMaster = GetAddressBookMaster();
 ReturnValue = oAbMaster.Login(sAddressBookKey,sUserId,sPassword,bAdminAuthentication);
 		} catch (MxException e)
		{
			bSuccess = false;
			errMsg = new ErrorMessage();
 			errMsg.Detail = e.ErrorDetail;
			errMsg.Message = e.ErrorMessage;
 		}
 		
		return bSuccess;
	}
}
