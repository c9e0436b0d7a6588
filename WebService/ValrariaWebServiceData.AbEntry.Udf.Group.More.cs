/*
 * Exposes SOAP web methods that each forward one request to the Valraria.Data layer and translate
 * the outcome into the service's own wire types. Most methods call GetAddressBookMaster, create an
 * access object bound to the caller's login string, turn off field label population on it, and
 * make a single call. Data-layer objects never cross the boundary directly: results are copied
 * member by member into service-side types and handed back through ref parameters. Every method
 * returns true with a null errMsg on success, and catches only MxException, turning it into false
 * plus an ErrorMessage.
 */
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Moves campaign data from sourceKey to targetKey through AbEntryAccess.UpdateCampaigns and
	/// returns only success or failure. How the two keys are used is decided by the data layer.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessUpdateCampaigns(string sLoginString, string sourceKey, string targetKey, out ErrorMessage errMsg)
	{
		// Starts as true, and only the MxException handler sets it to false. Any other exception
		// type is not caught here, so it leaves the method without a boolean result.
		bool RetVal = true;
		// An out parameter must be assigned on every path, so it is set to null first. A
		// successful call therefore always hands the caller a null errMsg.
		errMsg = null;
		try 
		{
			AddressBookMaster ab = GetAddressBookMaster();
			AbEntryAccess ea = ab.CreateAbEntryAccess(sLoginString);
			// Every access object in this file has this flag turned off before its single
			// operation runs, and the flag is never turned back on.
			ea.PopulateFieldLabels = false;
			ea.UpdateCampaigns(sourceKey, targetKey);
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			// The exception's ErrorMessage and ErrorDetail are copied into a fresh ErrorMessage,
			// which is the only failure information the caller receives.
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}

	/// <summary>
	/// Inserts a row into the setup table named by udfSetupKey. It builds a data-layer item from
	/// the caller's wire item, inserts it, and then overwrites the caller's item with the stored
	/// state. If the insert throws, the copy-back never runs, and the caller's item stays exactly
	/// as it was sent.
	/// </summary>
	[WebMethod]
	public bool UdfAccessUdfSetupTableItemInsert(string sLoginString, string udfSetupKey, ref UdfSetupTableItem item, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try 
		{
			AddressBookMaster ab = GetAddressBookMaster();
			UdfAccess udfAccess = ab.CreateUdfAccess(sLoginString);
			udfAccess.PopulateFieldLabels = false;
			// A fresh data-layer item supplies the defaults and the Modifiable flags. Every check
			// below reads these server-side flags, never the flags on the incoming item.
			Valraria.Data.UdfSetupTableItem udfSetupTableItem = new Valraria.Data.UdfSetupTableItem();
			// The key is reset only for a non-null, non-empty string. Otherwise the item keeps
			// whatever key its constructor gave it.
			if (item.Key != null && item.Key.Length > 0) udfSetupTableItem.ResetKey(item.Key);
			// Fields whose fresh instance reports Modifiable false keep their defaults, whatever
			// the caller sent. The same pattern guards each field that follows.
			if (udfSetupTableItem.Name.Modifiable) 
			{
				// A null incoming value leaves the default in place instead of overwriting it with
				// null. Tag is copied on the next line without such a check.
				if (item.Name.Value != null) udfSetupTableItem.Name.Value = item.Name.Value;
				udfSetupTableItem.Name.Tag = item.Name.Tag;
			}
			if (udfSetupTableItem.AlternateSortValue.Modifiable) 
			{
				if (item.AlternateSortValue.Value != null) udfSetupTableItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
				udfSetupTableItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
			}
			if (udfSetupTableItem.CreationDate.Modifiable) 
			{
				// The date field takes three separate parts in the order TimeValue, DateValue,
				// then Value, each skipped when null. If all three are supplied, Value is assigned
				// last.
				if (item.CreationDate.TimeValue != null) udfSetupTableItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
				if (item.CreationDate.DateValue != null) udfSetupTableItem.CreationDate.DateValue = item.CreationDate.DateValue;
				if (item.CreationDate.Value != null) udfSetupTableItem.CreationDate.Value = item.CreationDate.Value;
				udfSetupTableItem.CreationDate.Tag = item.CreationDate.Tag;
			}
			if (udfSetupTableItem.Creator.Modifiable) 
			{
				if (item.Creator.Value != null) udfSetupTableItem.Creator.Value = item.Creator.Value;
				udfSetupTableItem.Creator.Tag = item.Creator.Tag;
			}
			if (udfSetupTableItem.RequestedBy.Modifiable) 
			{
				if (item.RequestedBy.Value != null) udfSetupTableItem.RequestedBy.Value = item.RequestedBy.Value;
				udfSetupTableItem.RequestedBy.Tag = item.RequestedBy.Tag;
			}
			if (udfSetupTableItem.IsSystemField.Modifiable) 
			{
				// Unlike the string-style fields above, Value here is copied without a null check.
				// IsInactive below does the same.
				udfSetupTableItem.IsSystemField.Value = item.IsSystemField.Value;
				udfSetupTableItem.IsSystemField.Tag = item.IsSystemField.Tag;
			}
			if (udfSetupTableItem.IsInactive.Modifiable) 
			{
				udfSetupTableItem.IsInactive.Value = item.IsInactive.Value;
				udfSetupTableItem.IsInactive.Tag = item.IsInactive.Tag;
			}
			if (udfSetupTableItem.Owner.Modifiable) 
			{
				if (item.Owner.Value != null) udfSetupTableItem.Owner.Value = item.Owner.Value;
				udfSetupTableItem.Owner.Tag = item.Owner.Tag;
			}
			if (udfSetupTableItem.ReadAccess.Modifiable) 
			{
				if (item.ReadAccess.Value != null) udfSetupTableItem.ReadAccess.Value = item.ReadAccess.Value;
				udfSetupTableItem.ReadAccess.Tag = item.ReadAccess.Tag;
			}
			// The item is passed by ref, so the data layer may replace it. The copy-back below
			// reads from whatever object the variable holds after the call.
			udfAccess.UdfSetupTableItemInsert(udfSetupKey, ref udfSetupTableItem);
			// The copy-back writes each attribute of each field back to the caller, Value
			// included, with no null checks. The caller ends up seeing the stored values and the
			// field metadata (limits, option list settings, labels, Mandatory) rather than what it
			// submitted.
			item.Name.Modifiable = udfSetupTableItem.Name.Modifiable;
			item.Name.MustBeUserOrGroupKey = udfSetupTableItem.Name.MustBeUserOrGroupKey;
			item.Name.MustBeUserKey = udfSetupTableItem.Name.MustBeUserKey;
			item.Name.MaximumCharacters = udfSetupTableItem.Name.MaximumCharacters;
			item.Name.MinimumCharacters = udfSetupTableItem.Name.MinimumCharacters;
			item.Name.Value = udfSetupTableItem.Name.Value;
			item.Name.Key = udfSetupTableItem.Name.Key;
			item.Name.OptionListDefined = udfSetupTableItem.Name.OptionListDefined;
			item.Name.OptionListExclusive = udfSetupTableItem.Name.OptionListExclusive;
			item.Name.Mandatory = udfSetupTableItem.Name.Mandatory;
			item.Name.OptionListId = udfSetupTableItem.Name.OptionListId;
			item.Name.ResourceId = udfSetupTableItem.Name.ResourceId;
			item.Name.FieldLabel = udfSetupTableItem.Name.FieldLabel;
			item.Name.FieldName = udfSetupTableItem.Name.FieldName;
			item.Name.Tag = udfSetupTableItem.Name.Tag;
			item.AlternateSortValue.Modifiable = udfSetupTableItem.AlternateSortValue.Modifiable;
			item.AlternateSortValue.MustBeUserOrGroupKey = udfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey;
			item.AlternateSortValue.MustBeUserKey = udfSetupTableItem.AlternateSortValue.MustBeUserKey;
			item.AlternateSortValue.MaximumCharacters = udfSetupTableItem.AlternateSortValue.MaximumCharacters;
			item.AlternateSortValue.MinimumCharacters = udfSetupTableItem.AlternateSortValue.MinimumCharacters;
			item.AlternateSortValue.Value = udfSetupTableItem.AlternateSortValue.Value;
			item.AlternateSortValue.Key = udfSetupTableItem.AlternateSortValue.Key;
			item.AlternateSortValue.OptionListDefined = udfSetupTableItem.AlternateSortValue.OptionListDefined;
			item.AlternateSortValue.OptionListExclusive = udfSetupTableItem.AlternateSortValue.OptionListExclusive;
			item.AlternateSortValue.Mandatory = udfSetupTableItem.AlternateSortValue.Mandatory;
			item.AlternateSortValue.OptionListId = udfSetupTableItem.AlternateSortValue.OptionListId;
			item.AlternateSortValue.ResourceId = udfSetupTableItem.AlternateSortValue.ResourceId;
			item.AlternateSortValue.FieldLabel = udfSetupTableItem.AlternateSortValue.FieldLabel;
			item.AlternateSortValue.FieldName = udfSetupTableItem.AlternateSortValue.FieldName;
			item.AlternateSortValue.Tag = udfSetupTableItem.AlternateSortValue.Tag;
			item.CreationDate.Modifiable = udfSetupTableItem.CreationDate.Modifiable;
			// Date fields carry NullPossible instead of the character limits and user or group key
			// flags that the string fields carry.
			item.CreationDate.NullPossible = udfSetupTableItem.CreationDate.NullPossible;
			item.CreationDate.TimeValue = udfSetupTableItem.CreationDate.TimeValue;
			item.CreationDate.DateValue = udfSetupTableItem.CreationDate.DateValue;
			item.CreationDate.Value = udfSetupTableItem.CreationDate.Value;
			// The pattern comes from the static MxDateTime.MxDateTimePattern, not from the
			// inserted item, so every date field returned by this service shares it.
			item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			item.CreationDate.Key = udfSetupTableItem.CreationDate.Key;
			item.CreationDate.OptionListDefined = udfSetupTableItem.CreationDate.OptionListDefined;
			item.CreationDate.OptionListExclusive = udfSetupTableItem.CreationDate.OptionListExclusive;
			item.CreationDate.Mandatory = udfSetupTableItem.CreationDate.Mandatory;
			item.CreationDate.OptionListId = udfSetupTableItem.CreationDate.OptionListId;
			item.CreationDate.ResourceId = udfSetupTableItem.CreationDate.ResourceId;
			item.CreationDate.FieldLabel = udfSetupTableItem.CreationDate.FieldLabel;
			item.CreationDate.FieldName = udfSetupTableItem.CreationDate.FieldName;
			item.CreationDate.Tag = udfSetupTableItem.CreationDate.Tag;
			item.Creator.Modifiable = udfSetupTableItem.Creator.Modifiable;
			item.Creator.MustBeUserOrGroupKey = udfSetupTableItem.Creator.MustBeUserOrGroupKey;
			item.Creator.MustBeUserKey = udfSetupTableItem.Creator.MustBeUserKey;
			item.Creator.MaximumCharacters = udfSetupTableItem.Creator.MaximumCharacters;
			item.Creator.MinimumCharacters = udfSetupTableItem.Creator.MinimumCharacters;
			item.Creator.Value = udfSetupTableItem.Creator.Value;
			item.Creator.Key = udfSetupTableItem.Creator.Key;
			item.Creator.OptionListDefined = udfSetupTableItem.Creator.OptionListDefined;
			item.Creator.OptionListExclusive = udfSetupTableItem.Creator.OptionListExclusive;
			item.Creator.Mandatory = udfSetupTableItem.Creator.Mandatory;
			item.Creator.OptionListId = udfSetupTableItem.Creator.OptionListId;
			item.Creator.ResourceId = udfSetupTableItem.Creator.ResourceId;
			item.Creator.FieldLabel = udfSetupTableItem.Creator.FieldLabel;
			item.Creator.FieldName = udfSetupTableItem.Creator.FieldName;
			item.Creator.Tag = udfSetupTableItem.Creator.Tag;
			item.RequestedBy.Modifiable = udfSetupTableItem.RequestedBy.Modifiable;
			item.RequestedBy.MustBeUserOrGroupKey = udfSetupTableItem.RequestedBy.MustBeUserOrGroupKey;
			item.RequestedBy.MustBeUserKey = udfSetupTableItem.RequestedBy.MustBeUserKey;
			item.RequestedBy.MaximumCharacters = udfSetupTableItem.RequestedBy.MaximumCharacters;
			item.RequestedBy.MinimumCharacters = udfSetupTableItem.RequestedBy.MinimumCharacters;
			item.RequestedBy.Value = udfSetupTableItem.RequestedBy.Value;
			item.RequestedBy.Key = udfSetupTableItem.RequestedBy.Key;
			item.RequestedBy.OptionListDefined = udfSetupTableItem.RequestedBy.OptionListDefined;
			item.RequestedBy.OptionListExclusive = udfSetupTableItem.RequestedBy.OptionListExclusive;
			item.RequestedBy.Mandatory = udfSetupTableItem.RequestedBy.Mandatory;
			item.RequestedBy.OptionListId = udfSetupTableItem.RequestedBy.OptionListId;
			item.RequestedBy.ResourceId = udfSetupTableItem.RequestedBy.ResourceId;
			item.RequestedBy.FieldLabel = udfSetupTableItem.RequestedBy.FieldLabel;
			item.RequestedBy.FieldName = udfSetupTableItem.RequestedBy.FieldName;
			item.RequestedBy.Tag = udfSetupTableItem.RequestedBy.Tag;
			// The boolean-style fields carry no character limits or key constraints. Only the
			// common option list, label and Tag attributes are copied for them.
			item.IsSystemField.Modifiable = udfSetupTableItem.IsSystemField.Modifiable;
			item.IsSystemField.Value = udfSetupTableItem.IsSystemField.Value;
			item.IsSystemField.Key = udfSetupTableItem.IsSystemField.Key;
			item.IsSystemField.OptionListDefined = udfSetupTableItem.IsSystemField.OptionListDefined;
			item.IsSystemField.OptionListExclusive = udfSetupTableItem.IsSystemField.OptionListExclusive;
			item.IsSystemField.Mandatory = udfSetupTableItem.IsSystemField.Mandatory;
			item.IsSystemField.OptionListId = udfSetupTableItem.IsSystemField.OptionListId;
			item.IsSystemField.ResourceId = udfSetupTableItem.IsSystemField.ResourceId;
			item.IsSystemField.FieldLabel = udfSetupTableItem.IsSystemField.FieldLabel;
			item.IsSystemField.FieldName = udfSetupTableItem.IsSystemField.FieldName;
			item.IsSystemField.Tag = udfSetupTableItem.IsSystemField.Tag;
			item.IsInactive.Modifiable = udfSetupTableItem.IsInactive.Modifiable;
			item.IsInactive.Value = udfSetupTableItem.IsInactive.Value;
			item.IsInactive.Key = udfSetupTableItem.IsInactive.Key;
			item.IsInactive.OptionListDefined = udfSetupTableItem.IsInactive.OptionListDefined;
			item.IsInactive.OptionListExclusive = udfSetupTableItem.IsInactive.OptionListExclusive;
			item.IsInactive.Mandatory = udfSetupTableItem.IsInactive.Mandatory;
			item.IsInactive.OptionListId = udfSetupTableItem.IsInactive.OptionListId;
			item.IsInactive.ResourceId = udfSetupTableItem.IsInactive.ResourceId;
			item.IsInactive.FieldLabel = udfSetupTableItem.IsInactive.FieldLabel;
			item.IsInactive.FieldName = udfSetupTableItem.IsInactive.FieldName;
			item.IsInactive.Tag = udfSetupTableItem.IsInactive.Tag;
			item.Owner.Modifiable = udfSetupTableItem.Owner.Modifiable;
			item.Owner.MustBeUserOrGroupKey = udfSetupTableItem.Owner.MustBeUserOrGroupKey;
			item.Owner.MustBeUserKey = udfSetupTableItem.Owner.MustBeUserKey;
			item.Owner.MaximumCharacters = udfSetupTableItem.Owner.MaximumCharacters;
			item.Owner.MinimumCharacters = udfSetupTableItem.Owner.MinimumCharacters;
			item.Owner.Value = udfSetupTableItem.Owner.Value;
			item.Owner.Key = udfSetupTableItem.Owner.Key;
			item.Owner.OptionListDefined = udfSetupTableItem.Owner.OptionListDefined;
			item.Owner.OptionListExclusive = udfSetupTableItem.Owner.OptionListExclusive;
			item.Owner.Mandatory = udfSetupTableItem.Owner.Mandatory;
			item.Owner.OptionListId = udfSetupTableItem.Owner.OptionListId;
			item.Owner.ResourceId = udfSetupTableItem.Owner.ResourceId;
			item.Owner.FieldLabel = udfSetupTableItem.Owner.FieldLabel;
			item.Owner.FieldName = udfSetupTableItem.Owner.FieldName;
			item.Owner.Tag = udfSetupTableItem.Owner.Tag;
			item.ReadAccess.Modifiable = udfSetupTableItem.ReadAccess.Modifiable;
			item.ReadAccess.MustBeUserOrGroupKey = udfSetupTableItem.ReadAccess.MustBeUserOrGroupKey;
			item.ReadAccess.MustBeUserKey = udfSetupTableItem.ReadAccess.MustBeUserKey;
			item.ReadAccess.MaximumCharacters = udfSetupTableItem.ReadAccess.MaximumCharacters;
			item.ReadAccess.MinimumCharacters = udfSetupTableItem.ReadAccess.MinimumCharacters;
			item.ReadAccess.Value = udfSetupTableItem.ReadAccess.Value;
			item.ReadAccess.Key = udfSetupTableItem.ReadAccess.Key;
			item.ReadAccess.OptionListDefined = udfSetupTableItem.ReadAccess.OptionListDefined;
			item.ReadAccess.OptionListExclusive = udfSetupTableItem.ReadAccess.OptionListExclusive;
			item.ReadAccess.Mandatory = udfSetupTableItem.ReadAccess.Mandatory;
			item.ReadAccess.OptionListId = udfSetupTableItem.ReadAccess.OptionListId;
			item.ReadAccess.ResourceId = udfSetupTableItem.ReadAccess.ResourceId;
			item.ReadAccess.FieldLabel = udfSetupTableItem.ReadAccess.FieldLabel;
			item.ReadAccess.FieldName = udfSetupTableItem.ReadAccess.FieldName;
			item.ReadAccess.Tag = udfSetupTableItem.ReadAccess.Tag;
			// The key is copied last, so a successful call tells the caller the key of the
			// inserted row even if it sent none.
			item.Key = udfSetupTableItem.Key;
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}

	/// <summary>
	/// Reads one group by key and returns a service-side Group copy through ReturnValue. The
	/// data-layer Group itself is not handed back.
	/// </summary>
	[WebMethod]
	public bool GroupAccessGetGroup(string sLoginString, string groupKey, ref Group ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try 
		{
			AddressBookMaster ab = GetAddressBookMaster();
			GroupAccess groupAccess = ab.CreateGroupAccess(sLoginString);
			groupAccess.PopulateFieldLabels = false;
			// The data-layer lookup runs before ReturnValue is replaced. If GetGroup throws an
			// MxException, the caller's ReturnValue keeps whatever it passed in.
			Valraria.Data.Group returnGroup = groupAccess.GetGroup(groupKey);
			ReturnValue = new Group();
			// Three fields are copied (InternalGroupId, Name and Id), each with the same fifteen
			// attributes, then the group's Key at the end.
			ReturnValue.InternalGroupId.Modifiable = returnGroup.InternalGroupId.Modifiable;
			ReturnValue.InternalGroupId.MustBeUserOrGroupKey = returnGroup.InternalGroupId.MustBeUserOrGroupKey;
			ReturnValue.InternalGroupId.MustBeUserKey = returnGroup.InternalGroupId.MustBeUserKey;
			ReturnValue.InternalGroupId.MaximumCharacters = returnGroup.InternalGroupId.MaximumCharacters;
			ReturnValue.InternalGroupId.MinimumCharacters = returnGroup.InternalGroupId.MinimumCharacters;
			ReturnValue.InternalGroupId.Value = returnGroup.InternalGroupId.Value;
			ReturnValue.InternalGroupId.Key = returnGroup.InternalGroupId.Key;
			ReturnValue.InternalGroupId.OptionListDefined = returnGroup.InternalGroupId.OptionListDefined;
			ReturnValue.InternalGroupId.OptionListExclusive = returnGroup.InternalGroupId.OptionListExclusive;
			ReturnValue.InternalGroupId.Mandatory = returnGroup.InternalGroupId.Mandatory;
			ReturnValue.InternalGroupId.OptionListId = returnGroup.InternalGroupId.OptionListId;
			ReturnValue.InternalGroupId.ResourceId = returnGroup.InternalGroupId.ResourceId;
			ReturnValue.InternalGroupId.FieldLabel = returnGroup.InternalGroupId.FieldLabel;
			ReturnValue.InternalGroupId.FieldName = returnGroup.InternalGroupId.FieldName;
			ReturnValue.InternalGroupId.Tag = returnGroup.InternalGroupId.Tag;
			ReturnValue.Name.Modifiable = returnGroup.Name.Modifiable;
			ReturnValue.Name.MustBeUserOrGroupKey = returnGroup.Name.MustBeUserOrGroupKey;
			ReturnValue.Name.MustBeUserKey = returnGroup.Name.MustBeUserKey;
			ReturnValue.Name.MaximumCharacters = returnGroup.Name.MaximumCharacters;
			ReturnValue.Name.MinimumCharacters = returnGroup.Name.MinimumCharacters;
			ReturnValue.Name.Value = returnGroup.Name.Value;
			ReturnValue.Name.Key = returnGroup.Name.Key;
			ReturnValue.Name.OptionListDefined = returnGroup.Name.OptionListDefined;
			ReturnValue.Name.OptionListExclusive = returnGroup.Name.OptionListExclusive;
			ReturnValue.Name.Mandatory = returnGroup.Name.Mandatory;
			ReturnValue.Name.OptionListId = returnGroup.Name.OptionListId;
			ReturnValue.Name.ResourceId = returnGroup.Name.ResourceId;
			ReturnValue.Name.FieldLabel = returnGroup.Name.FieldLabel;
			ReturnValue.Name.FieldName = returnGroup.Name.FieldName;
			ReturnValue.Name.Tag = returnGroup.Name.Tag;
			ReturnValue.Id.Modifiable = returnGroup.Id.Modifiable;
			ReturnValue.Id.MustBeUserOrGroupKey = returnGroup.Id.MustBeUserOrGroupKey;
			ReturnValue.Id.MustBeUserKey = returnGroup.Id.MustBeUserKey;
			ReturnValue.Id.MaximumCharacters = returnGroup.Id.MaximumCharacters;
			ReturnValue.Id.MinimumCharacters = returnGroup.Id.MinimumCharacters;
			ReturnValue.Id.Value = returnGroup.Id.Value;
			ReturnValue.Id.Key = returnGroup.Id.Key;
			ReturnValue.Id.OptionListDefined = returnGroup.Id.OptionListDefined;
			ReturnValue.Id.OptionListExclusive = returnGroup.Id.OptionListExclusive;
			ReturnValue.Id.Mandatory = returnGroup.Id.Mandatory;
			ReturnValue.Id.OptionListId = returnGroup.Id.OptionListId;
			ReturnValue.Id.ResourceId = returnGroup.Id.ResourceId;
			ReturnValue.Id.FieldLabel = returnGroup.Id.FieldLabel;
			ReturnValue.Id.FieldName = returnGroup.Id.FieldName;
			ReturnValue.Id.Tag = returnGroup.Id.Tag;
			// The Key is copied after the fields, and it is the group key the data layer reports,
			// not necessarily the groupKey argument.
			ReturnValue.Key = returnGroup.Key;
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}

	/// <summary>
	/// Builds a search string from the given criteria and returns it through ReturnValue. No login
	/// string or address book is involved.
	/// </summary>
	[WebMethod]
	public bool MxSearchStringMakeNWDOC(string sDocText, string sStartDate, string sEndDate, string sTypes, string sCreator, 
		string sOwner, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try 
		{
			// A static call: all six arguments are passed through unparsed as strings, so any
			// validation or formatting happens in MakeNWDOC. An MxException from it leaves
			// ReturnValue at its incoming value.
			ReturnValue = MxSearchString.MakeNWDOC(sDocText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}

	/// <summary>
	/// Converts an amount in a given currency to its corporate currency equivalent as of an
	/// effective date. The computation is delegated to EmailAccess.
	/// </summary>
	[WebMethod]
	public bool EmailAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, 
		ref double ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try 
		{
			AddressBookMaster ab = GetAddressBookMaster();
			EmailAccess emailAccess = ab.CreateEmailAccess(sLoginString);
			emailAccess.PopulateFieldLabels = false;
			// The effective date travels as a string and the amount as a double, and neither is
			// checked here. The converted value replaces ReturnValue only when the call returns
			// without throwing.
			ReturnValue = emailAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}

	/// <summary>
	/// Removes the link between the parent entry and the partner entry identified by the two keys.
	/// The method reports only success or failure.
	/// </summary>
	[WebMethod]
	public bool AbEntryAccessDeletePartnerLink(string sLoginString, string pParentKey, string sPartnerKey, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try 
		{
			AddressBookMaster ab = GetAddressBookMaster();
			AbEntryAccess abEntryAccess = ab.CreateAbEntryAccess(sLoginString);
			abEntryAccess.PopulateFieldLabels = false;
			// The parent key is passed first and the partner key second, the same order as the
			// method's parameters.
			abEntryAccess.DeletePartnerLink(pParentKey, sPartnerKey);
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}

	/// <summary>
	/// Reads the merge-field options for task columns and returns them as a new Option array
	/// through ReturnValue.
	/// </summary>
	[WebMethod]
	public bool ColumnSetupAccessReadTaskUdfColumnSetupMergeFields(string sLoginString, ref Option[] ReturnValue, out ErrorMessage errMsg)
	{
		bool RetVal = true;
		errMsg = null;
		try 
		{
			AddressBookMaster ab = GetAddressBookMaster();
			ColumnSetupAccess columnSetupAccess = ab.CreateColumnSetupAccess(sLoginString);
			columnSetupAccess.PopulateFieldLabels = false;
			Valraria.Data.OptionList returnOptionList = columnSetupAccess.ReadTaskUdfColumnSetupMergeFields();
			// The array is sized to the list's Count before filling, so an empty list yields a
			// zero-length array rather than null. With Count 3, for example, slots 0, 1 and 2 are
			// each filled once by the loop.
			ReturnValue = new Option[returnOptionList.Count];
			for (int index = 0; index < returnOptionList.Count; index++) 
			{
				// Each slot gets a new wire Option with seven members copied across (Inactive,
				// AlternateSortValue, FieldValue, DisplayValue, InternalOptionListId, OptionListId
				// and Key). The order of entries follows the data-layer list.
				ReturnValue[index] = new Option();
				ReturnValue[index].Inactive = returnOptionList[index].Inactive;
				ReturnValue[index].AlternateSortValue = returnOptionList[index].AlternateSortValue;
				ReturnValue[index].FieldValue = returnOptionList[index].FieldValue;
				ReturnValue[index].DisplayValue = returnOptionList[index].DisplayValue;
				ReturnValue[index].InternalOptionListId = returnOptionList[index].InternalOptionListId;
				ReturnValue[index].OptionListId = returnOptionList[index].OptionListId;
				ReturnValue[index].Key = returnOptionList[index].Key;
			}
		}
		catch (MxException mxe) 
		{
			RetVal = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = mxe.ErrorDetail;
			errMsg.Message = mxe.ErrorMessage;
		}
		return RetVal;
	}
}
