/*
 * Exposes four read operations of the data layer as web methods: the groups of the logged-in user,
 * the user's task column setups, a search catalog description and a currency prefix. Every method
 * follows the same steps: it obtains the AddressBookMaster, creates an access object for the login
 * string, sets PopulateFieldLabels to false on it, and makes one read call. List results are
 * copied property by property into newly built objects placed in the ref array. An MxException is
 * turned into a false return plus an ErrorMessage, so callers must test the bool before trusting
 * ReturnValue.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;


/// <summary>
/// WebService containing classes to access the domain data model.
/// </summary>
/// 
/// <remarks>
/// This service adds "Data" to the default namespace to
/// distinguish it from the Valraria Administration Web Service.
/// </remarks>
/// 
public partial class ValrariaWebServiceData : System.Web.Services.WebService {
	#region CustomAccess

	/// <summary>
	/// Gets list of Groups to which the user is assigned.
	/// </summary>
	///
	/// <param name="sLoginString">Login string.</param>
	/// <param name="ReturnValue">Group Array.</param>
	/// <param name="errMsg">Error message.</param>
	///
	/// <returns>True for success; false otherwise.</returns>
	///
	/// <internal>9/7/2004 8:00:00 PM 9.0</internal>
	[WebMethod]
	public bool CustomAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg) {
		// Starts as success; only the MxException handler sets it to false, so a read that returns
		// zero groups still reports true.
		bool bResult = true;
		// errMsg is an out parameter, so it must be set on every path; on success it stays null.
		errMsg = null;

		// Only MxException is caught; any other exception thrown in this block leaves the method
		// unhandled.
		try {
			AddressBookMaster abm = GetAddressBookMaster();
			// The access object is bound to the login string here, and the same string is passed
			// again to the read call below.
			CustomAccess customAccess = abm.CreateCustomAccess(sLoginString);
			// Set before the read call, as in the other three methods; FieldLabel is still copied
			// below from whatever the returned list holds.
			customAccess.PopulateFieldLabels = false;
			GroupList list = customAccess.GetGroupListForLoggedInUser(sLoginString);
			// Replaces whatever array the caller passed in; an empty list gives a zero-length
			// array rather than null. If the read above throws, ReturnValue keeps the caller's
			// original value because it is a ref parameter.
			ReturnValue = new Group[list.Count];
			for(int i = 0; i < list.Count; i++) {
				// The assignments that follow write into the InternalGroupId, Name and Id members
				// of this new Group, so they rely on its constructor creating those member
				// objects.
				ReturnValue[i] = new Group();
				// Properties are copied one at a time into the Group's own field object instead of
				// assigning list[i].InternalGroupId. A property added to the field type must also
				// be added here, or the client receives the default set by the new object.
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
				// Name is copied with the same fifteen-property sequence used for InternalGroupId.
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
				// Id also repeats the fifteen-property sequence.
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
				// The group's own Key is a plain value and is copied last, outside the field
				// objects.
				ReturnValue[i].Key = list[i].Key;
			}
		} catch (MxException err) {
			// Reached only for an MxException; the ErrorMessage carries the exception's detail and
			// message text.
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return bResult;
	}

	#endregion CustomAccess

	#region ColumnSetupAccess

	/// <summary>
	/// Writes the current user's list of My Tasks column setups into a list.
	/// </summary>
	///
	/// <param name="sLoginString">Login string.</param>
	/// <param name="ReturnValue">Return value (Column Setup Array).</param>
	/// <param name="errMsg">Error Message.</param>
	///
	/// <returns>True for success; false otherwise.</returns>
	[WebMethod]
	public bool ColumnSetupAccessReadTaskColumnSetupList(string sLoginString, ref ColumnSetup[] ReturnValue, out ErrorMessage errMsg) {
		// Same result convention as the group method: true unless an MxException is caught.
		bool bResult = true;
		errMsg = null;

		try {
			AddressBookMaster abm = GetAddressBookMaster();
			// The column setups read belong to the user of this login string; the read call below
			// takes no user argument, so the access object is what selects the user.
			ColumnSetupAccess columnSetupAccess = abm.CreateColumnSetupAccess(sLoginString);
			columnSetupAccess.PopulateFieldLabels = false;
			// The result is copied element by element so that the web method returns ColumnSetup
			// objects built in this service.
			ColumnSetupList list = columnSetupAccess.ReadTaskColumnSetupList();
			// Sized from list.Count; no column setups gives an empty array and a true result.
			ReturnValue = new ColumnSetup[list.Count];
			for(int i = 0; i < list.Count; i++) {
				// The assignments below write into Name, ObjectType, LastModifyDate, Owner,
				// ReadAccess and ColumnSetupId of the new ColumnSetup, so they rely on its
				// constructor creating each of them.
				ReturnValue[i] = new ColumnSetup();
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
				// ObjectType has MaximumValue and MinimumValue in place of the character limits
				// and the two user-key flags, so its copy sequence has thirteen properties rather
				// than fifteen.
				ReturnValue[i].ObjectType.Value = list[i].ObjectType.Value;
				ReturnValue[i].ObjectType.MaximumValue = list[i].ObjectType.MaximumValue;
				ReturnValue[i].ObjectType.MinimumValue = list[i].ObjectType.MinimumValue;
				ReturnValue[i].ObjectType.Key = list[i].ObjectType.Key;
				ReturnValue[i].ObjectType.OptionListDefined = list[i].ObjectType.OptionListDefined;
				ReturnValue[i].ObjectType.OptionListExclusive = list[i].ObjectType.OptionListExclusive;
				ReturnValue[i].ObjectType.Mandatory = list[i].ObjectType.Mandatory;
				ReturnValue[i].ObjectType.OptionListId = list[i].ObjectType.OptionListId;
				ReturnValue[i].ObjectType.ResourceId = list[i].ObjectType.ResourceId;
				ReturnValue[i].ObjectType.Modifiable = list[i].ObjectType.Modifiable;
				ReturnValue[i].ObjectType.FieldLabel = list[i].ObjectType.FieldLabel;
				ReturnValue[i].ObjectType.FieldName = list[i].ObjectType.FieldName;
				ReturnValue[i].ObjectType.Tag = list[i].ObjectType.Tag;
				// LastModifyDate carries NullPossible, TimeValue, DateValue and Value, and all
				// four are copied from the source.
				ReturnValue[i].LastModifyDate.NullPossible = list[i].LastModifyDate.NullPossible;
				ReturnValue[i].LastModifyDate.TimeValue = list[i].LastModifyDate.TimeValue;
				ReturnValue[i].LastModifyDate.DateValue = list[i].LastModifyDate.DateValue;
				ReturnValue[i].LastModifyDate.Value = list[i].LastModifyDate.Value;
				// Unlike the other properties, the pattern is not taken from list[i]. It is read
				// from the static MxDateTime.MxDateTimePattern, so every returned entry gets that
				// same pattern whatever the source entry held.
				ReturnValue[i].LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].LastModifyDate.Key = list[i].LastModifyDate.Key;
				ReturnValue[i].LastModifyDate.OptionListDefined = list[i].LastModifyDate.OptionListDefined;
				ReturnValue[i].LastModifyDate.OptionListExclusive = list[i].LastModifyDate.OptionListExclusive;
				ReturnValue[i].LastModifyDate.Mandatory = list[i].LastModifyDate.Mandatory;
				ReturnValue[i].LastModifyDate.OptionListId = list[i].LastModifyDate.OptionListId;
				ReturnValue[i].LastModifyDate.ResourceId = list[i].LastModifyDate.ResourceId;
				ReturnValue[i].LastModifyDate.Modifiable = list[i].LastModifyDate.Modifiable;
				ReturnValue[i].LastModifyDate.FieldLabel = list[i].LastModifyDate.FieldLabel;
				ReturnValue[i].LastModifyDate.FieldName = list[i].LastModifyDate.FieldName;
				ReturnValue[i].LastModifyDate.Tag = list[i].LastModifyDate.Tag;
				// Owner and ReadAccess below use the same fifteen-property sequence as Name.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = list[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = list[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = list[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = list[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = list[i].Owner.Value;
				ReturnValue[i].Owner.Key = list[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined = list[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive = list[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory = list[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId = list[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId = list[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable = list[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel = list[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName = list[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag = list[i].Owner.Tag;
				ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = list[i].ReadAccess.MustBeUserOrGroupKey;
				ReturnValue[i].ReadAccess.MustBeUserKey = list[i].ReadAccess.MustBeUserKey;
				ReturnValue[i].ReadAccess.MaximumCharacters = list[i].ReadAccess.MaximumCharacters;
				ReturnValue[i].ReadAccess.MinimumCharacters = list[i].ReadAccess.MinimumCharacters;
				ReturnValue[i].ReadAccess.Value = list[i].ReadAccess.Value;
				ReturnValue[i].ReadAccess.Key = list[i].ReadAccess.Key;
				ReturnValue[i].ReadAccess.OptionListDefined = list[i].ReadAccess.OptionListDefined;
				ReturnValue[i].ReadAccess.OptionListExclusive = list[i].ReadAccess.OptionListExclusive;
				ReturnValue[i].ReadAccess.Mandatory = list[i].ReadAccess.Mandatory;
				ReturnValue[i].ReadAccess.OptionListId = list[i].ReadAccess.OptionListId;
				ReturnValue[i].ReadAccess.ResourceId = list[i].ReadAccess.ResourceId;
				ReturnValue[i].ReadAccess.Modifiable = list[i].ReadAccess.Modifiable;
				ReturnValue[i].ReadAccess.FieldLabel = list[i].ReadAccess.FieldLabel;
				ReturnValue[i].ReadAccess.FieldName = list[i].ReadAccess.FieldName;
				ReturnValue[i].ReadAccess.Tag = list[i].ReadAccess.Tag;
				// ColumnSetupId is copied with the same thirteen properties as ObjectType.
				ReturnValue[i].ColumnSetupId.Value = list[i].ColumnSetupId.Value;
				ReturnValue[i].ColumnSetupId.MaximumValue = list[i].ColumnSetupId.MaximumValue;
				ReturnValue[i].ColumnSetupId.MinimumValue = list[i].ColumnSetupId.MinimumValue;
				ReturnValue[i].ColumnSetupId.Key = list[i].ColumnSetupId.Key;
				ReturnValue[i].ColumnSetupId.OptionListDefined = list[i].ColumnSetupId.OptionListDefined;
				ReturnValue[i].ColumnSetupId.OptionListExclusive = list[i].ColumnSetupId.OptionListExclusive;
				ReturnValue[i].ColumnSetupId.Mandatory = list[i].ColumnSetupId.Mandatory;
				ReturnValue[i].ColumnSetupId.OptionListId = list[i].ColumnSetupId.OptionListId;
				ReturnValue[i].ColumnSetupId.ResourceId = list[i].ColumnSetupId.ResourceId;
				ReturnValue[i].ColumnSetupId.Modifiable = list[i].ColumnSetupId.Modifiable;
				ReturnValue[i].ColumnSetupId.FieldLabel = list[i].ColumnSetupId.FieldLabel;
				ReturnValue[i].ColumnSetupId.FieldName = list[i].ColumnSetupId.FieldName;
				ReturnValue[i].ColumnSetupId.Tag = list[i].ColumnSetupId.Tag;
				// DisplayValue and Key are plain values of the column setup itself and are copied
				// last.
				ReturnValue[i].DisplayValue = list[i].DisplayValue;
				ReturnValue[i].Key = list[i].Key;
			}
		} catch (MxException err) {
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return bResult;
	}

	#endregion ColumnSetupAccess

	#region SearchCatalogAccess

	/// <summary>
	/// Gets the description of a Search Catalog.
	/// </summary>
	///
	/// <param name="sLoginString">Login String.</param>
	/// <param name="sSearchCatalogKey">Search Catalog Key.</param>
	/// <param name="ReturnValue">Return Value (string).</param>
	/// <param name="errMsg">Error Message.</param>
	/// 
	/// <returns>True for success; false otherwise.</returns>
	[WebMethod]
	public bool SearchCatalogAccessGetDescription(string sLoginString, string sSearchCatalogKey, ref string ReturnValue, out ErrorMessage errMsg) {
		// Same convention: true unless the data layer throws an MxException.
		bool bResult = true;
		errMsg = null;

		try {
			AddressBookMaster abm = GetAddressBookMaster();
			// The description is read through an access object created for this login string.
			SearchCatalogAccess searchCatalogAccess = abm.CreateSearchCatalogAccess(sLoginString);
			// Kept in step with the other methods, even though this one returns a string and no
			// field objects.
			searchCatalogAccess.PopulateFieldLabels = false;
			// ReturnValue is assigned only if GetDescription returns normally. If it throws, the
			// caller's incoming string remains, so the bool result is the only reliable signal.
			ReturnValue = searchCatalogAccess.GetDescription(sSearchCatalogKey);
		} catch (MxException err) {
			// The key that failed is not added to the message; only the exception's own detail and
			// message are passed back.
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return bResult;
	}

	#endregion SearchCatalogAccess

	#region UdfAccess

	/// <summary>
	/// Gets the prefix for the given currency.
	/// </summary>
	///
	/// <param name="sLoginString">Login String.</param>
	/// <param name="sCurrencyKey">Currency Key.</param>
	/// <param name="ReturnValue">Return Value (string).</param>
	/// <param name="errMsg">Error Message.</param>
	/// 
	/// <returns>True for success; false otherwise.</returns>
	[WebMethod]
	public bool UdfAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg) {
		// Same convention: true unless an MxException is caught.
		bool bResult = true;
		errMsg = null;

		try {
			AddressBookMaster abm = GetAddressBookMaster();
			// The prefix lookup goes through the UDF access object created for this login string.
			UdfAccess udfAccess = abm.CreateUdfAccess(sLoginString);
			udfAccess.PopulateFieldLabels = false;
			// The prefix for sCurrencyKey comes straight from ReadCurrencyPrefix with no further
			// processing. On an exception, ReturnValue keeps the caller's value, as in the
			// description method.
			ReturnValue = udfAccess.ReadCurrencyPrefix(sCurrencyKey);
		} catch (MxException err) {
			// Converts the MxException into the same ErrorMessage shape used by every method in
			// this class.
			bResult = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = err.ErrorDetail;
			errMsg.Message = err.ErrorMessage;
		}
		return bResult;
	}

	#endregion UdfAccess
}
