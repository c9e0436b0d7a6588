/*
 * Exposes operations of the Valraria data layer as SOAP web methods, each a thin wrapper that
 * turns one library call into a boolean-plus-error result. Every method gets the address book
 * master from GetAddressBookMaster. Most then open a fresh access object from it with the caller's
 * login string, switch PopulateFieldLabels off and make a single call. Results go back to the
 * client through ref parameters and errMsg; the return value only says whether the call succeeded.
 * Only MxException is caught and turned into an ErrorMessage, so any other exception leaves the
 * method.
 */
using System.Collections;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	
	/// <summary>
	/// Reads straight from the address book master without opening an access object. On success it
	/// returns true, errMsg is null and ReturnValue is set. If the call throws MxException, it
	/// returns false, fills errMsg and leaves ReturnValue as the client sent it, because the
	/// assignment is skipped.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterGetConnectionAddressBookName(string loginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		// success starts true and errMsg starts null, so the catch block is the only path to a
		// failed result.
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			ReturnValue = addressBookMaster.GetConnectionAddressBookName(loginString);
		}
		catch (MxException errValraria)
		{
			success = false;
			// Only the detail and message text of the library exception are copied into the
			// serializable ErrorMessage. The exception itself is neither rethrown nor returned.
			errMsg = new ErrorMessage {Detail=errValraria.ErrorDetail, Message=errValraria.ErrorMessage};
		}
		return success;
	}

	/// <summary>
	/// Opens an opportunity access object for the given login and returns the corporate currency
	/// key it reads. Success and error results follow the same pattern as the other methods in this
	/// class.
	/// </summary>
	[WebMethod]
	public bool OpportunityAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			// A new access object is created for each request from the login string. It is held
			// only in this local, not in a field.
			var opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
			// Set before the read so the access object runs with PopulateFieldLabels off for this
			// call. Every access-object wrapper in this class does the same before its single
			// call.
			opportunityAccess.PopulateFieldLabels = false;
			ReturnValue = opportunityAccess.ReadCorporateCurrencyKey();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Passes two folder keys to the detail field access object and reports only success.
	/// udfSetupFolderKey goes first and udfSetupFolderToCloneKey second, exactly as received, so
	/// swapping them at the caller swaps them in the library call.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessUdfSetupCloneCSCaseFolderContents(string sLoginString, string udfSetupFolderKey, string udfSetupFolderToCloneKey, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
			detailFieldAccess.PopulateFieldLabels = false;
			detailFieldAccess.UdfSetupCloneCSCaseFolderContents(udfSetupFolderKey, udfSetupFolderToCloneKey);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Reads the corporate currency key through an email access object rather than an opportunity
	/// or address book entry one. The result comes back in ReturnValue.
	/// </summary>
	[WebMethod]
	public bool EmailAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var emailAccess = addressBookMaster.CreateEmailAccess(sLoginString);
			emailAccess.PopulateFieldLabels = false;
			ReturnValue = emailAccess.ReadCorporateCurrencyKey();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Same read of the corporate currency key, this time through an address book entry access
	/// object opened with sLoginString.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
			abEntryAccess.PopulateFieldLabels = false;
			ReturnValue = abEntryAccess.ReadCorporateCurrencyKey();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// The culture string is passed through unchanged. Nothing is parsed or checked here, so a bad
	/// value surfaces only if the library raises MxException.
	/// </summary>
	[WebMethod]
	public bool SearchCatalogAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var searchCatalogAccess = addressBookMaster.CreateSearchCatalogAccess(sLoginString);
			searchCatalogAccess.PopulateFieldLabels = false;
			searchCatalogAccess.SetObjectCulture(sCultureString);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Looks up the friendly name for sId through a user access object opened with the caller's
	/// login. sId and the login string are separate inputs, and only sId is passed to the lookup.
	/// </summary>
	[WebMethod]
	public bool UserAccessGetUsersFriendlyName(string sLoginString, string sId, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var userAccess = addressBookMaster.CreateUserAccess(sLoginString);
			userAccess.PopulateFieldLabels = false;
			ReturnValue = userAccess.GetUsersFriendlyName(sId);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Passes a single setup key to UdfSetupMoveUp. The only result is success or an error message.
	/// </summary>
	[WebMethod]
	public bool DetailFieldAccessUdfSetupMoveUp(string sLoginString, string udfSetupKey, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var detailFieldAccess = addressBookMaster.CreateDetailFieldAccess(sLoginString);
			detailFieldAccess.PopulateFieldLabels = false;
			detailFieldAccess.UdfSetupMoveUp(udfSetupKey);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// ReturnValue is an int here. If the read throws MxException, it keeps the value the client
	/// sent, because the assignment inside the try block never runs.
	/// </summary>
	[WebMethod]
	public bool OpportunityAccessReadOpportunityStepCount(string sLoginString, string sStrategyKey, ref int ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
			opportunityAccess.PopulateFieldLabels = false;
			ReturnValue = opportunityAccess.ReadOpportunityStepCount(sStrategyKey);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Two booleans come back. The return value says whether the call ran without MxException,
	/// while ReturnValue carries the library's answer for the escalate template. A false
	/// ReturnValue with a true result is a real answer, not an error.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseEscalate(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
			csCaseAccess.PopulateFieldLabels = false;
			ReturnValue = csCaseAccess.IsUserNotificationTemplateDefinedForCSCaseEscalate();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Returns the logged-in user key as read by a favorite list access object opened with
	/// sLoginString.
	/// </summary>
	[WebMethod]
	public bool FavoriteListAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var favoriteListAccess = addressBookMaster.CreateFavoriteListAccess(sLoginString);
			favoriteListAccess.PopulateFieldLabels = false;
			ReturnValue = favoriteListAccess.GetLoggedInUserKey();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}



	/// <summary>
	/// Unlike the other methods, it takes no login string and opens no access object. The context,
	/// subcontext, alternate category, user id and password go straight to the address book master.
	/// sLoggedInAbEntryKey is passed by ref into the library call, so whatever value it holds
	/// afterwards is sent back to the client along with ReturnValue.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterExternalLoginAuth(string sContext, string sSubContext, string sAlternateRequiredCategory, string sUserId, string sPassword,
		ref string sLoggedInAbEntryKey, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			ReturnValue = addressBookMaster.ExternalLoginAuth(sContext, sSubContext, sAlternateRequiredCategory, sUserId, sPassword, ref sLoggedInAbEntryKey);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Mirrors the escalate check for the resolve template. success reports whether the call ran,
	/// and ReturnValue holds the library's answer.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessIsUserNotificationTemplateDefinedForCSCaseResolve(string sLoginString, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var csCaseAccess = addressBookMaster.CreateCSCaseAccess(sLoginString);
			csCaseAccess.PopulateFieldLabels = false;
			ReturnValue = csCaseAccess.IsUserNotificationTemplateDefinedForCSCaseResolve();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Converts the library's group list into a new Group array that the web service can serialize.
	/// The login string is used twice: once to open the task access object and again as the
	/// argument to GetGroupListForLoggedInUser.
	/// </summary>
	[WebMethod]
	public bool TaskAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var taskAccess = addressBookMaster.CreateTaskAccess(sLoginString);
			taskAccess.PopulateFieldLabels = false;
			var returnObject = taskAccess.GetGroupListForLoggedInUser(sLoginString);
			// The array is sized from Count, so an empty list gives a zero-length array rather
			// than null. With a Count of 3, the loop fills indices 0, 1 and 2.
			ReturnValue = new Group[returnObject.Count];
			for (int i = 0; i < returnObject.Count; i++)
			{
				// Only the Group itself is created here. The assignments below write into its
				// InternalGroupId, Name and Id members, so new Group() must already supply those
				// three objects. Otherwise the first assignment throws NullReferenceException,
				// which the catch block does not handle.
				ReturnValue[i] = new Group();
				// Copies the same fifteen properties of InternalGroupId, then Name, then Id, plus
				// Key at the end: 46 assignments per group. A property added to the field type is
				// not carried over unless it is added to all three blocks.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = returnObject[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = returnObject[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = returnObject[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = returnObject[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = returnObject[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = returnObject[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = returnObject[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = returnObject[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = returnObject[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = returnObject[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = returnObject[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = returnObject[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = returnObject[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = returnObject[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = returnObject[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = returnObject[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = returnObject[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = returnObject[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = returnObject[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = returnObject[i].Name.Value;
				ReturnValue[i].Name.Key = returnObject[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = returnObject[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = returnObject[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = returnObject[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = returnObject[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = returnObject[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = returnObject[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = returnObject[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = returnObject[i].Name.FieldName;
				ReturnValue[i].Name.Tag = returnObject[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = returnObject[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = returnObject[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = returnObject[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = returnObject[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = returnObject[i].Id.Value;
				ReturnValue[i].Id.Key = returnObject[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = returnObject[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = returnObject[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = returnObject[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = returnObject[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = returnObject[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = returnObject[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = returnObject[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = returnObject[i].Id.FieldName;
				ReturnValue[i].Id.Tag = returnObject[i].Id.Tag;
				// Key is copied from the group itself, not from any of its three field members.
				ReturnValue[i].Key = returnObject[i].Key;
			}
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Returns whatever GetLoggedInDbServer reports as a string for the opportunity access object
	/// opened with this login.
	/// </summary>
	[WebMethod]
	public bool OpportunityAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var opportunityAccess = addressBookMaster.CreateOpportunityAccess(sLoginString);
			opportunityAccess.PopulateFieldLabels = false;
			ReturnValue = opportunityAccess.GetLoggedInDbServer();
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}

	/// <summary>
	/// Passes the ArrayList of appointment keys to MarkComplete as received. Its contents are not
	/// checked or converted here, and handling of an empty or null list is left to the library
	/// call.
	/// </summary>
	[WebMethod]
	public bool AppointmentAccessMarkComplete(string sLoginString, ArrayList appointmentKeyList, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			var addressBookMaster = GetAddressBookMaster();
			var appointmentAccess = addressBookMaster.CreateAppointmentAccess(sLoginString);
			appointmentAccess.PopulateFieldLabels = false;
			appointmentAccess.MarkComplete(appointmentKeyList);
		}
		catch (MxException errValraria)
		{
			success = false;
			errMsg = new ErrorMessage { Detail = errValraria.ErrorDetail, Message = errValraria.ErrorMessage };
		}
		return success;
	}
}
