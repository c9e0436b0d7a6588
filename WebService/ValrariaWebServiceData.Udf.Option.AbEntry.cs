/*
 * Exposes three address-book operations as web methods. Each one gets an AddressBookMaster from
 * GetAddressBookMaster, creates an access object tied to the caller's login string, sets
 * PopulateFieldLabels to false on it and then makes a single call. The bool result reports
 * success. An MxException is caught and turned into an ErrorMessage that carries its ErrorDetail
 * and ErrorMessage, and the method returns false. Exceptions of any other type are not caught here
 * and leave the method.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService 
{
	/// <summary>
	/// Sets the description of the UDF setup named by udfSetupKey. Returns true, with errMsg left
	/// null, unless an MxException is thrown.
	/// </summary>
	[WebMethod]
	public bool UdfAccessSetUdfSetupDescription(string sLoginString, string udfSetupKey, string description, out ErrorMessage errMsg)
	{
		bool bResult = true;
		// An out parameter must be assigned on every path, so errMsg starts as null and stays null
		// when the call succeeds.
		errMsg = null;
		try
		{
			AddressBookMaster mxMaster = GetAddressBookMaster();
			UdfAccess mxUdfAccess = mxMaster.CreateUdfAccess(sLoginString);
			mxUdfAccess.PopulateFieldLabels = false;
			mxUdfAccess.SetUdfSetupDescription(udfSetupKey, description);
		}
		catch (MxException mxe)
		{
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return bResult;
	}

	/// <summary>
	/// Fetches the groups of the logged-in user and copies each one, field by field, into a new
	/// Group array for the response.
	/// </summary>
	[WebMethod]
	public bool OptionAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
	{
		bool bResult = true;
		errMsg = null;
		try
		{
			AddressBookMaster mxMaster = GetAddressBookMaster();
			OptionAccess mxOptionAccess = mxMaster.CreateOptionAccess(sLoginString);
			mxOptionAccess.PopulateFieldLabels = false;
			// The login string is used twice: once to create the access object and again as the
			// argument of the lookup.
			GroupList list = mxOptionAccess.GetGroupListForLoggedInUser(sLoginString);
			// An empty list gives a zero-length array; the loop is skipped and the method returns
			// true. If the lookup throws, ReturnValue keeps whatever the caller passed in.
			ReturnValue = new Group[list.Count];
			for(int i = 0; i < list.Count; i ++)
			{
				// The assignments below write through InternalGroupId, Name and Id of this new
				// Group, so those members must be non-null once it is constructed.
				ReturnValue[i] = new Group();
				// The same fifteen properties are copied for InternalGroupId, Name and Id. A
				// property added to that field type has to be copied in all three blocks, or it is
				// left at whatever value the new Group already has.
				ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = list[i].InternalGroupId.MustBeUserOrGroupKey;
				ReturnValue[i].InternalGroupId.MustBeUserKey = list[i].InternalGroupId.MustBeUserKey;
				ReturnValue[i].InternalGroupId.MaximumCharacters = list[i].InternalGroupId.MaximumCharacters;
				ReturnValue[i].InternalGroupId.MinimumCharacters = list[i].InternalGroupId.MinimumCharacters;
				ReturnValue[i].InternalGroupId.Value = list[i].InternalGroupId.Value;
				ReturnValue[i].InternalGroupId.Key = list[i].InternalGroupId.Key;
				ReturnValue[i].InternalGroupId.OptionListDefined = list[i].InternalGroupId.OptionListDefined;
				ReturnValue[i].InternalGroupId.OptionListExclusive = list[i].InternalGroupId.OptionListExclusive;
				ReturnValue[i].InternalGroupId.Mandatory = list[i].InternalGroupId.Mandatory;
				ReturnValue[i].InternalGroupId.OptionListId = list[i].InternalGroupId.OptionListId;
				ReturnValue[i].InternalGroupId.ResourceId = list[i].InternalGroupId.ResourceId;
				ReturnValue[i].InternalGroupId.Modifiable = list[i].InternalGroupId.Modifiable;
				ReturnValue[i].InternalGroupId.FieldLabel = list[i].InternalGroupId.FieldLabel;
				ReturnValue[i].InternalGroupId.FieldName = list[i].InternalGroupId.FieldName;
				ReturnValue[i].InternalGroupId.Tag = list[i].InternalGroupId.Tag;
				ReturnValue[i].Name.MustBeUserOrGroupKey = list[i].Name.MustBeUserOrGroupKey;
				ReturnValue[i].Name.MustBeUserKey = list[i].Name.MustBeUserKey;
				ReturnValue[i].Name.MaximumCharacters = list[i].Name.MaximumCharacters;
				ReturnValue[i].Name.MinimumCharacters = list[i].Name.MinimumCharacters;
				ReturnValue[i].Name.Value = list[i].Name.Value;
				ReturnValue[i].Name.Key = list[i].Name.Key;
				ReturnValue[i].Name.OptionListDefined = list[i].Name.OptionListDefined;
				ReturnValue[i].Name.OptionListExclusive = list[i].Name.OptionListExclusive;
				ReturnValue[i].Name.Mandatory = list[i].Name.Mandatory;
				ReturnValue[i].Name.OptionListId = list[i].Name.OptionListId;
				ReturnValue[i].Name.ResourceId = list[i].Name.ResourceId;
				ReturnValue[i].Name.Modifiable = list[i].Name.Modifiable;
				ReturnValue[i].Name.FieldLabel = list[i].Name.FieldLabel;
				ReturnValue[i].Name.FieldName = list[i].Name.FieldName;
				ReturnValue[i].Name.Tag = list[i].Name.Tag;
				ReturnValue[i].Id.MustBeUserOrGroupKey = list[i].Id.MustBeUserOrGroupKey;
				ReturnValue[i].Id.MustBeUserKey = list[i].Id.MustBeUserKey;
				ReturnValue[i].Id.MaximumCharacters = list[i].Id.MaximumCharacters;
				ReturnValue[i].Id.MinimumCharacters = list[i].Id.MinimumCharacters;
				ReturnValue[i].Id.Value = list[i].Id.Value;
				ReturnValue[i].Id.Key = list[i].Id.Key;
				ReturnValue[i].Id.OptionListDefined = list[i].Id.OptionListDefined;
				ReturnValue[i].Id.OptionListExclusive = list[i].Id.OptionListExclusive;
				ReturnValue[i].Id.Mandatory = list[i].Id.Mandatory;
				ReturnValue[i].Id.OptionListId = list[i].Id.OptionListId;
				ReturnValue[i].Id.ResourceId = list[i].Id.ResourceId;
				ReturnValue[i].Id.Modifiable = list[i].Id.Modifiable;
				ReturnValue[i].Id.FieldLabel = list[i].Id.FieldLabel;
				ReturnValue[i].Id.FieldName = list[i].Id.FieldName;
				ReturnValue[i].Id.Tag = list[i].Id.Tag;
				// The group's own Key is copied last, after its three fields.
				ReturnValue[i].Key = list[i].Key;
			}
		}
		catch (MxException mxe)
		{
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return bResult;
	}

	/// <summary>
	/// Converts dAmount in the currency named by sCurrencyKey into its corporate-currency
	/// equivalent as of sEffectiveDateTime, which is passed through as a string without being
	/// parsed.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool bResult = true;
		errMsg = null;
		try
		{
			AddressBookMaster mxMaster = GetAddressBookMaster();
			AbEntryAccess mxAbEntryAccess = mxMaster.CreateAbEntryAccess(sLoginString);
			mxAbEntryAccess.PopulateFieldLabels = false;
			// ReturnValue is assigned only if the conversion returns; on an MxException it keeps
			// the caller's value and the method returns false.
			ReturnValue = mxAbEntryAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch (MxException mxe)
		{
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return bResult;
	}

}
