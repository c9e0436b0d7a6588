/*
 * Exposes a set of web methods, most of which obtain an AddressBookMaster from
 * GetAddressBookMaster, create a Valraria.Data access object bound to the caller's login string,
 * switch off PopulateFieldLabels and then forward one call to it. Each method returns a bool
 * success flag, and any data comes back through ref parameters. Only an MxException is caught: it
 * turns the flag to false and fills the out ErrorMessage with the exception's ErrorDetail and
 * ErrorMessage, while any other exception type leaves the method and reaches the ASMX runtime,
 * which reports it as a SOAP fault. Customization and Right objects are copied field by field
 * between the Valraria.Data types and the service's own types of the same names.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService {

#region AddressMergeDupeAccess
#endregion

#region AttachmentAccess
#endregion

#region AtzAccess
#endregion

#region ChannelAccess
#endregion

#region CompanyAccess
#endregion

#region ConfigAccess
#endregion

#region ConfigSettingAccess
	/// <summary>
	/// Sets the show-dashboards option for the user identified by sUserKey through a
	/// ConfigSettingAccess created for sLoginString; nothing is returned besides the success flag
	/// and errMsg.
	/// </summary>
	[WebMethod]
	public bool ConfigSettingAccessSetMyWorkDayShowDashboards(string sLoginString, string sUserKey,  bool bOption, out ErrorMessage errMsg)
	{
		// bRes starts as true, so reaching the end without an exception reports success. errMsg
		// must be assigned on every path because it is an out parameter, and null here means no
		// error.
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			ConfigSettingAccess configSettingAccess = aBookMaster.CreateConfigSettingAccess(sLoginString);
			// PopulateFieldLabels is set to false before the operation, which every method below
			// that creates an access object does in the same way.
			configSettingAccess.PopulateFieldLabels = false;
			configSettingAccess.SetMyWorkDayShowDashboards(sUserKey, bOption);
		}
		catch( MxException x )
		{
			// Reached only for MxException, so the client gets false plus an ErrorMessage, whereas
			// other exceptions are not converted here.
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}


#endregion

#region CountryInfoAccess
#endregion

#region CSDefTextAccess
#endregion

#region CSGroupAccess
#endregion

#region CSPleaDefAccess
#endregion

#region CSTemplateAccess
#endregion

#region CSTypeAccess
#endregion

#region CSUseAccess
#endregion

#region CurrencyHistoryAccess
#endregion

#region CustomizationAccess
	/// <summary>
	/// Inserts a customization. It copies the caller's fields into a new
	/// Valraria.Data.Customization, passes that to InsertCustomization, then writes the values the
	/// object holds after the insert back into the ref parameter so the caller sees the stored
	/// record.
	/// </summary>
	[WebMethod]
	public bool CustomizationAccessInsertCustomization(string sLoginString, 
		ref Customization customization, out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			CustomizationAccess custAccess = aBookMaster.CreateCustomizationAccess(sLoginString);
			custAccess.PopulateFieldLabels = false;

			Valraria.Data.Customization cust = new Valraria.Data.Customization();
			// The key is applied only when it is non-null and non-empty; for null or "" the new
			// object's own key is left in place and later copied back to the caller.
			if (customization.Key != null && customization.Key.Length > 0) cust.ResetKey(customization.Key);
			// A null Description is skipped, so the new object keeps its own default description
			// instead of being set to null.
			if (customization.Description != null ) cust.Description = customization.Description;
			// CustomizationId is copied unconditionally, unlike Key and Description.
			cust.CustomizationId = customization.CustomizationId;
			custAccess.InsertCustomization(cust);
			// These reads come from cust after InsertCustomization has run, so any values the
			// insert set, such as the last modify date, modifier and key, reach the caller through
			// the ref parameter.
			customization.LastModifyDate = cust.LastModifyDate;
			customization.ModifiedBy = cust.ModifiedBy;
			customization.Description = cust.Description;
			customization.CustomizationId = cust.CustomizationId;
			customization.Key = cust.Key;
			// The XmlTag values are read from static members of Valraria.Data.Customization, not
			// from the inserted object, so they are the same on every call and do not depend on
			// the insert.
			customization.XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
			customization.XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
			customization.XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
			customization.XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
			customization.XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
			customization.XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
			customization.XmlTag_String = Valraria.Data.Customization.XmlTag_String;
			customization.XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
			customization.XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
			customization.XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
			customization.XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
			customization.XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
			customization.XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
			customization.XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
			customization.XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
			customization.XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
			customization.XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;
		}
		catch( MxException x )
		{
			// If the insert throws, the ref customization has not been updated yet, so the
			// caller's object keeps the values it sent.
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region CustomizationStringsAccess
#endregion

#region DatabaseManagementAccess
#endregion

#region DepartmentAccess
#endregion

#region DocMergeAccess
#endregion

#region DocMergePrinterTray
#endregion

#region ExchangeRateAccess
#endregion

#region ExportImportAccess
#endregion

#region ExportImportAttachmentsAccess
#endregion

#region GroupAccess
	/// <summary>
	/// Reads the currency prefix for sCurrencyKey through a GroupAccess created for the login
	/// string.
	/// </summary>
	[WebMethod]
	public bool GroupAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,  ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			GroupAccess grpAccess = aBookMaster.CreateGroupAccess(sLoginString);
			grpAccess.PopulateFieldLabels = false;
			// ReturnValue is assigned only when ReadCurrencyPrefix returns; on an MxException the
			// caller's ref string keeps whatever value it passed in.
			ReturnValue = grpAccess.ReadCurrencyPrefix(sCurrencyKey);
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region HTMLTemplateAccess
#endregion

#region MxWebQuery
#endregion

#region OADefAccess
#endregion

#region OATypeAccess
#endregion

#region OutcomeAccess
#endregion

#region ProjectPlanAccess
#endregion

#region ProjectTaskAccess
#endregion

#region TaskNameAccess
#endregion

#region ProjectTemplateTaskAccess
#endregion

#region ProjectTemplateAccess
#endregion

#region ProjTaskStatusAccess
#endregion

#region ProjectTaskExceptionAccess
#endregion

#region AddressBookMaster
	/// <summary>
	/// Passes all arguments unchanged to AddressBookMaster.EmailForgottenCredentials2. No login
	/// string or access object is involved, so the call goes straight to the AddressBookMaster
	/// instance.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterEmailForgottenCredentials2(string sContext, string sSubContext, 
		string sAlternateRequiredCategory, string sAddressBookKey, string sLastName, string sLoginId,
		string sEmailAddress, string sEmailFrom, string sEmailSubject, 
		string sEmailBody,  out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			// The method has no result besides success; a failure shows up only as an MxException
			// caught below.
			aBookMaster.EmailForgottenCredentials2(sContext, sSubContext, sAlternateRequiredCategory,
				sAddressBookKey, sLastName, sLoginId, sEmailAddress, sEmailFrom, sEmailSubject, 
				sEmailBody);
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}

	/// <summary>
	/// Uses the static AddressBookMaster.EmployAddressBookDBAuth, so no AddressBookMaster instance
	/// or login string is needed.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterEmployAddressBookDBAuth(string addressBookName, string dbName, string dbServer,  ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			// On an MxException ReturnValue is left as the caller sent it, so callers should check
			// the returned flag before using it.
			ReturnValue = AddressBookMaster.EmployAddressBookDBAuth(addressBookName, dbName, dbServer);
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region AcAtCateAccess
#endregion

#region AcAtDiskAccess
#endregion

#region AcAtTypeAccess
#endregion

#region AcEndTypeAccess
#endregion

#region AcGrpTypeAccess
#endregion

#region AcGrTypeAccess
#endregion

#region AcPrtyTypeAccess
#endregion

#region AcRtTypeAccess
#endregion

#region AcStTypeAccess
#endregion

#region AcTypeAccess
#endregion

#region AddressAccess
#endregion

#region AddressBookFilterAccess
#endregion

#region AddressBookOptionAccess
#endregion

#region AddressBookRegKeyAccess
#endregion

#region AdGeoAccess
#endregion

#region AddressMergeDupeMgmtAccess
#endregion

#region AdHistoryCodeAccess
#endregion

#region AdRespTypeAccess
#endregion

#region AdSalesPrtyAccess
#endregion

#region AdSrcTypeAccess
#endregion

#region AdStatusAccess
#endregion

#region AdTypeAccess
#endregion

#region ApplicationOptionAccess
#endregion

#region AtEntryAccess
#endregion

#region AttachmentTransferAccess
#endregion

#region ChannelDefinitionAccess
#endregion

#region CompanyAccess
#endregion

#region ContactAccess
#endregion

#region CoRegistryAccess
#endregion

#region CoSalesPrtyAccess
#endregion

#region CoSite2Access
#endregion

#region CoSiteAccess
#endregion

#region CountryOfOriginSelectorAccess
#endregion

#region CSDefAccess
#endregion

#region CSDocAccess
#endregion

#region CSTableAccess
#endregion

#region CufListAccess
#endregion

#region CufRecentAccess
#endregion

#region CufResultAccess
#endregion

#region DataSourceConfigAccess
#endregion

#region dsiAccess
#endregion

#region  DupContactListAccess
#endregion

#region  DynamicRefSetAccess
#endregion

#region DocumentAccess
#endregion

#region EmailRelatedAccess
#endregion

#region EntQueueAccess
#endregion

#region EntQueueDepModuleAccess
#endregion

#region EntQueueHistoryAccess
#endregion

#region EntQueueModuleAccess
#endregion

#region ExtPreferenceAccess
#endregion

#region FaxRelatedAccess
#endregion

#region FolderAccess
#endregion

#region FolderSetAccess
#endregion

#region fsiAccess
#endregion

#region FuncOptionAccess
#endregion

#region FunctionalAdministratorAccess
#endregion

#region GetCurAccess
#endregion

#region HTMLTemplateBookmarkMatchAccess
#endregion

#region IconStatusAccess
#endregion

#region I18NTableAccess
#endregion

#region I18NUIPropertiesAccess
#endregion

#region IconMgmtAccess
#endregion

#region IndustryTypeAccess
#endregion

#region isiAccess
#endregion

#region ItemAttachmentAccess
#endregion

#region ldiAccess
#endregion

#region LetterMergeAccess
#endregion

#region LicenseParamAccess
#endregion

#region LicParamsAccess
#endregion

#region lsiAccess
#endregion

#region MacroAccess
#endregion

#region MailSetAccess
#endregion

#region MemberRelAccess
#endregion

#region MxMfgDataAccess
#endregion

#region MXMobileConfigurationAccess
#endregion

#region NoteAccess
	/// <summary>
	/// Sets the object culture from sCultureString on a NoteAccess created for the login string.
	/// </summary>
	[WebMethod]
	public bool NoteAccessSetObjectCulture(string sLoginString, string sCultureString,  out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			NoteAccess noteAccess = aBookMaster.CreateNoteAccess(sLoginString);
			noteAccess.PopulateFieldLabels = false;
			noteAccess.SetObjectCulture(sCultureString);
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region OutboxAccess
#endregion

#region OutboxAttachmentAccess
#endregion

#region OutcomeHistoryAccess
#endregion

#region PersonalAdminAccess
#endregion

#region RelationshipAccess
#endregion

#region ReportRelatedListAccess
#endregion

#region RightAccess
	/// <summary>
	/// Returns the security rights for ownerKey, converting each element of the Valraria.Data
	/// RightList into the service's matching Right subtype, chosen by the element's exact runtime
	/// type.
	/// </summary>
	[WebMethod]
	public bool RightAccessGetSecurityRoleListByOwner(string sLoginString, string ownerKey,  ref Right[] ReturnValue, out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			RightAccess rightAccess = aBookMaster.CreateRightAccess(sLoginString);
			rightAccess.PopulateFieldLabels = false;

			RightList rightList = rightAccess.GetSecurityRoleListByOwner(ownerKey);
			// The array has the same length as the list, so index i in the result always matches
			// index i in the list, and an empty list yields an empty array rather than null.
			ReturnValue = new Right[ rightList.Count ];
			for(int i = 0; i < rightList.Count; i++)
			{
				// Null entries are kept as null at the same position instead of being dropped,
				// which keeps the indexes aligned.
				if (rightList[i] == null)
				{
					ReturnValue[i] = null;
					continue;
				}
				// The comparison uses GetType() == typeof, so only an exact SecurityPermissions
				// matches; a subclass of it would fall through to the generic Right at the end. A
				// matching element yields a service SecurityPermissions carrying Delete, Modify,
				// Insert, Read, RightCode and Key.
				if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPermissions))
				{
					ReturnValue[i] = new SecurityPermissions();
					(ReturnValue[i] as SecurityPermissions).Delete = (rightList[i] as Valraria.Data.SecurityPermissions).Delete;
					(ReturnValue[i] as SecurityPermissions).Modify = (rightList[i] as Valraria.Data.SecurityPermissions).Modify;
					(ReturnValue[i] as SecurityPermissions).Insert = (rightList[i] as Valraria.Data.SecurityPermissions).Insert;
					(ReturnValue[i] as SecurityPermissions).Read = (rightList[i] as Valraria.Data.SecurityPermissions).Read;
					(ReturnValue[i] as SecurityPermissions).RightCode = (rightList[i] as Valraria.Data.SecurityPermissions).RightCode;
					(ReturnValue[i] as SecurityPermissions).Key = (rightList[i] as Valraria.Data.SecurityPermissions).Key;
					// continue skips the later type checks and the generic fallback, so each
					// element is converted exactly once.
					continue;
				}
				// A SecurityPrinting element yields a service SecurityPrinting with Access,
				// RightCode and Key copied.
				if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPrinting))
				{
					ReturnValue[i] = new SecurityPrinting();
					(ReturnValue[i] as SecurityPrinting).Access = (rightList[i] as Valraria.Data.SecurityPrinting).Access;
					(ReturnValue[i] as SecurityPrinting).RightCode = (rightList[i] as Valraria.Data.SecurityPrinting).RightCode;
					(ReturnValue[i] as SecurityPrinting).Key = (rightList[i] as Valraria.Data.SecurityPrinting).Key;
					continue;
				}
				// A SecurityRole element is copied the same way, with Access, RightCode and Key.
				if (rightList[i].GetType() == typeof(Valraria.Data.SecurityRole))
				{
					ReturnValue[i] = new SecurityRole();
					(ReturnValue[i] as SecurityRole).Access = (rightList[i] as Valraria.Data.SecurityRole).Access;
					(ReturnValue[i] as SecurityRole).RightCode = (rightList[i] as Valraria.Data.SecurityRole).RightCode;
					(ReturnValue[i] as SecurityRole).Key = (rightList[i] as Valraria.Data.SecurityRole).Key;
					continue;
				}
				// A SecurityPrivilege element is copied with Access, RightCode and Key.
				if (rightList[i].GetType() == typeof(Valraria.Data.SecurityPrivilege))
				{
					ReturnValue[i] = new SecurityPrivilege();
					(ReturnValue[i] as SecurityPrivilege).Access = (rightList[i] as Valraria.Data.SecurityPrivilege).Access;
					(ReturnValue[i] as SecurityPrivilege).RightCode = (rightList[i] as Valraria.Data.SecurityPrivilege).RightCode;
					(ReturnValue[i] as SecurityPrivilege).Key = (rightList[i] as Valraria.Data.SecurityPrivilege).Key;
					continue;
				}
				// Fallback for any other runtime type, including subclasses of the four types
				// above: a plain Right with only Key copied, so any other fields of that element
				// are not returned.
				ReturnValue[i] = new Right();
				ReturnValue[i].Key = rightList[i].Key;
			}
		}
		catch( MxException x )
		{
			// If the exception comes from GetSecurityRoleListByOwner, ReturnValue has not been
			// replaced yet and still holds the caller's array.
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region SalesPrtyAccess
#endregion

#region SalesSummaryAccess
#endregion

#region ScheduleConfigOptionsAccess
#endregion

#region ServiceNotificationAccess
#endregion

#region ServiceNotificationCache
#endregion

#region StageTypeAccess
#endregion

#region StateInfoAccess
#endregion

#region StatusTypeAccess
#endregion

#region SummaryListAccess
#endregion

#region SysOptionAccess
#endregion

#region TemplateAccess
#endregion

#region TfkViewAccess
#endregion

#region TmktgFunc
#endregion

#region UserAccess
	/// <summary>
	/// Asks a UserAccess created for the login string whether userKey is a max sync user.
	/// </summary>
	[WebMethod]
	public bool UserAccessIsMaxSyncUser(string sLoginString, string userKey,  ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			UserAccess userAccess = aBookMaster.CreateUserAccess(sLoginString);
			userAccess.PopulateFieldLabels = false;
			// The answer is written to the ref bool only on success; after an MxException it keeps
			// the caller's value, so false from the method must not be read as a false answer.
			ReturnValue = userAccess.IsMaxSyncUser(userKey);
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region UserPrefAccess
#endregion

#region WMailAccess
	/// <summary>
	/// Clears the default startup search catalog through an AbEntryAccess for the login string,
	/// even though it sits in the WMailAccess region.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessClearDefaultStartupSearchCatalog(string sLoginString,  out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			AbEntryAccess abEntryAccess = aBookMaster.CreateAbEntryAccess(sLoginString);
			abEntryAccess.PopulateFieldLabels = false;
			abEntryAccess.ClearDefaultStartupSearchCatalog();
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}

	/// <summary>
	/// Reads the default startup view through an AbEntryAccess for the login string and returns it
	/// through the ref string.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessReadDefaultStartupView(string sLoginString,  ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			AddressBookMaster aBookMaster = GetAddressBookMaster();
			AbEntryAccess abEntryAccess = aBookMaster.CreateAbEntryAccess(sLoginString);
			abEntryAccess.PopulateFieldLabels = false;
			// As with the other ref results, ReturnValue is left untouched when
			// ReadDefaultStartupView throws an MxException.
			ReturnValue = abEntryAccess.ReadDefaultStartupView();
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region WorkflowQueueAccess
#endregion

#region Others
	/// <summary>
	/// Sets the object culture on an MxAccess created directly with new, so no AddressBookMaster or
	/// login string is involved, unlike NoteAccessSetObjectCulture above.
	/// </summary>
	[WebMethod]
	public bool MxAccessSetObjectCulture(string sCultureString,  out ErrorMessage errMsg)
	{
		bool bRes = true;
		errMsg = null;	

		try
		{
			// A new MxAccess is built on every call and dropped when the method returns, so the
			// culture is applied to that one instance.
			MxAccess mxAccess = new MxAccess();
			mxAccess.PopulateFieldLabels = false;
			mxAccess.SetObjectCulture(sCultureString);
		}
		catch( MxException x )
		{
			bRes = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		return bRes;
	}
#endregion

#region Utility Methods
#endregion
}
