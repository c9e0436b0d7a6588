/*
 * Exposes three SOAP web methods on ValrariaWebServiceData, each of which resolves a per-login
 * access object from the address book master, calls one operation on it, and translates between
 * Valraria.Data objects and the types sent over the wire. Each method takes the same path: get the
 * master, create the access object for sLoginString, turn off PopulateFieldLabels, call the
 * operation, then copy results field by field into the ref parameter. An MxException becomes a
 * false return plus an ErrorMessage in the out parameter, and on success errMsg is null. The
 * case-status save is the only method that also copies data inward: it gates each incoming field
 * on the server-side object's Modifiable flag, saves, and then writes the server state back over
 * the caller's object.
 */
using System.Xml.Serialization;
using System.Web.Services;
using System.Data.SqlClient;

using Valraria.Data;

////////////////////////////////////////////////////////////////////////////////////////////////////
// TerritoryAccess class.
////////////////////////////////////////////////////////////////////////////////////////////////////
	public partial class ValrariaWebServiceData : System.Web.Services.WebService {
		/// <summary>
		/// Returns true with the key in ReturnValue, or false with errMsg filled. ReturnValue is
		/// ref, so the value the caller sent is kept whenever the call fails before the assignment
		/// on the last line of the try block.
		/// </summary>
		[WebMethod()]
		public bool TerritoryAccessGetLoggedInUserKey(
			string sLoginString,
			ref string ReturnValue,
			out ErrorMessage errMsg) {
			// Success is assumed up front and only the MxException handler clears it, so any path
			// that finishes the try block reports true.
			bool bSuccess = true;
			errMsg = null;
			try {
				AddressBookMaster oAbMaster = this.GetAddressBookMaster();
				TerritoryAccess oTerritoryAccess;
				// The access object is built for the caller's login string, so the key returned
				// depends entirely on which login sLoginString identifies.
				oTerritoryAccess = oAbMaster.CreateTerritoryAccess(sLoginString);
				// Field labels are switched off before the call, as in every method in this class,
				// since only the key string is sent back here.
				oTerritoryAccess.PopulateFieldLabels = false;
				// This is the only write to ReturnValue, so an exception raised in the calls above
				// leaves the caller's original value in place.
				ReturnValue = oTerritoryAccess.GetLoggedInUserKey();
			}
			catch (MxException oEx) {
				// Only MxException is handled. Any other exception type is not caught here and
				// leaves the method without a bool result or errMsg.
				bSuccess = false;
				// The ErrorMessage carries the exception's ErrorMessage and ErrorDetail, so the
				// client gets both texts through the out parameter.
				errMsg = new ErrorMessage();
				errMsg.Detail = oEx.ErrorDetail;
				errMsg.Message = oEx.ErrorMessage;
			}
			return bSuccess;
		}
	}

////////////////////////////////////////////////////////////////////////////////////////////////////
// EmailAccess class.
////////////////////////////////////////////////////////////////////////////////////////////////////
	public partial class ValrariaWebServiceData : System.Web.Services.WebService {
		/// <summary>
		/// Builds one wire-side Group per group in the logged-in user's list, copying the metadata
		/// of InternalGroupId, Name and Id plus the group Key. An empty list yields a zero-length
		/// array, not null.
		/// </summary>
		[WebMethod()]
		public bool EmailAccessGetGroupListForLoggedInUser(
			string sLoginString,
			ref Group[] ReturnValue,
			out ErrorMessage errMsg) {
			// Follows the same success and error convention as the territory method above: true
			// with errMsg null, or false with errMsg set from the MxException.
			bool bSuccess = true;
			errMsg = null;
			try {
				AddressBookMaster oAbMaster = this.GetAddressBookMaster();
				EmailAccess oEmailAccess;
				// An email access object scoped to this login. The group list below is fetched
				// through it, and sLoginString is passed to that call as well.
				oEmailAccess = oAbMaster.CreateEmailAccess(sLoginString);
				oEmailAccess.PopulateFieldLabels = false;
				GroupList loReturnValue;
				// The login string is passed a second time here, in addition to being used when
				// the access object was created.
				loReturnValue = oEmailAccess.GetGroupListForLoggedInUser(sLoginString);
				// The array is sized from the list's Count and assigned to ReturnValue before any
				// element is filled. For example, Count 3 gives a new array of three slots, which
				// indices 0, 1 and 2 then fill. If an MxException arises inside the loop,
				// ReturnValue keeps the array as filled so far.
				ReturnValue = new Group[loReturnValue.Count];
				// The loop walks the list by index in its own order, so element i of the result
				// always mirrors element i of the source list.
				for(int iItemNdx = 0; iItemNdx < loReturnValue.Count; iItemNdx++) {
					ReturnValue[iItemNdx] = new Group();
					// The fifteen properties of InternalGroupId are copied one by one, covering
					// the key rules, length limits, value, key, option-list settings, mandatory
					// and modifiable flags, resource id, label, name and tag.
					ReturnValue[iItemNdx].InternalGroupId.MustBeUserOrGroupKey = loReturnValue[iItemNdx].InternalGroupId.MustBeUserOrGroupKey;
					ReturnValue[iItemNdx].InternalGroupId.MustBeUserKey = loReturnValue[iItemNdx].InternalGroupId.MustBeUserKey;
					ReturnValue[iItemNdx].InternalGroupId.MaximumCharacters = loReturnValue[iItemNdx].InternalGroupId.MaximumCharacters;
					ReturnValue[iItemNdx].InternalGroupId.MinimumCharacters = loReturnValue[iItemNdx].InternalGroupId.MinimumCharacters;
					ReturnValue[iItemNdx].InternalGroupId.Value = loReturnValue[iItemNdx].InternalGroupId.Value;
					ReturnValue[iItemNdx].InternalGroupId.Key = loReturnValue[iItemNdx].InternalGroupId.Key;
					ReturnValue[iItemNdx].InternalGroupId.OptionListDefined = loReturnValue[iItemNdx].InternalGroupId.OptionListDefined;
					ReturnValue[iItemNdx].InternalGroupId.OptionListExclusive = loReturnValue[iItemNdx].InternalGroupId.OptionListExclusive;
					ReturnValue[iItemNdx].InternalGroupId.Mandatory = loReturnValue[iItemNdx].InternalGroupId.Mandatory;
					ReturnValue[iItemNdx].InternalGroupId.OptionListId = loReturnValue[iItemNdx].InternalGroupId.OptionListId;
					ReturnValue[iItemNdx].InternalGroupId.ResourceId = loReturnValue[iItemNdx].InternalGroupId.ResourceId;
					ReturnValue[iItemNdx].InternalGroupId.Modifiable = loReturnValue[iItemNdx].InternalGroupId.Modifiable;
					ReturnValue[iItemNdx].InternalGroupId.FieldLabel = loReturnValue[iItemNdx].InternalGroupId.FieldLabel;
					ReturnValue[iItemNdx].InternalGroupId.FieldName = loReturnValue[iItemNdx].InternalGroupId.FieldName;
					ReturnValue[iItemNdx].InternalGroupId.Tag = loReturnValue[iItemNdx].InternalGroupId.Tag;
					// Name gets the same fifteen-property copy as InternalGroupId, in the same
					// order. A property added to the field type would need a line in each of the
					// three blocks.
					ReturnValue[iItemNdx].Name.MustBeUserOrGroupKey = loReturnValue[iItemNdx].Name.MustBeUserOrGroupKey;
					ReturnValue[iItemNdx].Name.MustBeUserKey = loReturnValue[iItemNdx].Name.MustBeUserKey;
					ReturnValue[iItemNdx].Name.MaximumCharacters = loReturnValue[iItemNdx].Name.MaximumCharacters;
					ReturnValue[iItemNdx].Name.MinimumCharacters = loReturnValue[iItemNdx].Name.MinimumCharacters;
					ReturnValue[iItemNdx].Name.Value = loReturnValue[iItemNdx].Name.Value;
					ReturnValue[iItemNdx].Name.Key = loReturnValue[iItemNdx].Name.Key;
					ReturnValue[iItemNdx].Name.OptionListDefined = loReturnValue[iItemNdx].Name.OptionListDefined;
					ReturnValue[iItemNdx].Name.OptionListExclusive = loReturnValue[iItemNdx].Name.OptionListExclusive;
					ReturnValue[iItemNdx].Name.Mandatory = loReturnValue[iItemNdx].Name.Mandatory;
					ReturnValue[iItemNdx].Name.OptionListId = loReturnValue[iItemNdx].Name.OptionListId;
					ReturnValue[iItemNdx].Name.ResourceId = loReturnValue[iItemNdx].Name.ResourceId;
					ReturnValue[iItemNdx].Name.Modifiable = loReturnValue[iItemNdx].Name.Modifiable;
					ReturnValue[iItemNdx].Name.FieldLabel = loReturnValue[iItemNdx].Name.FieldLabel;
					ReturnValue[iItemNdx].Name.FieldName = loReturnValue[iItemNdx].Name.FieldName;
					ReturnValue[iItemNdx].Name.Tag = loReturnValue[iItemNdx].Name.Tag;
					// Id gets the same fifteen-property copy, completing the three field blocks
					// per group.
					ReturnValue[iItemNdx].Id.MustBeUserOrGroupKey = loReturnValue[iItemNdx].Id.MustBeUserOrGroupKey;
					ReturnValue[iItemNdx].Id.MustBeUserKey = loReturnValue[iItemNdx].Id.MustBeUserKey;
					ReturnValue[iItemNdx].Id.MaximumCharacters = loReturnValue[iItemNdx].Id.MaximumCharacters;
					ReturnValue[iItemNdx].Id.MinimumCharacters = loReturnValue[iItemNdx].Id.MinimumCharacters;
					ReturnValue[iItemNdx].Id.Value = loReturnValue[iItemNdx].Id.Value;
					ReturnValue[iItemNdx].Id.Key = loReturnValue[iItemNdx].Id.Key;
					ReturnValue[iItemNdx].Id.OptionListDefined = loReturnValue[iItemNdx].Id.OptionListDefined;
					ReturnValue[iItemNdx].Id.OptionListExclusive = loReturnValue[iItemNdx].Id.OptionListExclusive;
					ReturnValue[iItemNdx].Id.Mandatory = loReturnValue[iItemNdx].Id.Mandatory;
					ReturnValue[iItemNdx].Id.OptionListId = loReturnValue[iItemNdx].Id.OptionListId;
					ReturnValue[iItemNdx].Id.ResourceId = loReturnValue[iItemNdx].Id.ResourceId;
					ReturnValue[iItemNdx].Id.Modifiable = loReturnValue[iItemNdx].Id.Modifiable;
					ReturnValue[iItemNdx].Id.FieldLabel = loReturnValue[iItemNdx].Id.FieldLabel;
					ReturnValue[iItemNdx].Id.FieldName = loReturnValue[iItemNdx].Id.FieldName;
					ReturnValue[iItemNdx].Id.Tag = loReturnValue[iItemNdx].Id.Tag;
					// The group's own Key is copied last, after its three field blocks.
					ReturnValue[iItemNdx].Key = loReturnValue[iItemNdx].Key;
				}
			}
			catch (MxException oEx) {
				// When the failure happens after the array was assigned, the false result comes
				// back alongside whatever ReturnValue held at that moment.
				bSuccess = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = oEx.ErrorDetail;
				errMsg.Message = oEx.ErrorMessage;
			}
			// Only the bool tells the caller whether the array is complete. It is true only if
			// every element was copied.
			return bSuccess;
		}
	}

////////////////////////////////////////////////////////////////////////////////////////////////////
// CSCaseAccess class.
////////////////////////////////////////////////////////////////////////////////////////////////////
	public partial class ValrariaWebServiceData : System.Web.Services.WebService {
		/// <summary>
		/// Saves a case status together with the three flags ForAssign, ForEscalate and ForResolve.
		/// The caller's CaseStatus is rewritten from the server-side object after the save. ref
		/// lets the updated item, including its Key, travel back to the client.
		/// </summary>
		[WebMethod()]
		public bool CSCaseAccessSaveStatusAvbailability(
			string sLoginString,
			ref UdfSetupTableItem CaseStatus,
			bool ForAssign,
			bool ForEscalate,
			bool ForResolve,
			out ErrorMessage errMsg) {
			// The same success and error convention applies. In this method every write to
			// CaseStatus comes after the save call, so a failed save leaves the caller's object
			// exactly as it was sent.
			bool bSuccess = true;
			errMsg = null;
			try {
				AddressBookMaster oAbMaster = this.GetAddressBookMaster();
				CSCaseAccess oCSCaseAccess;
				oCSCaseAccess = oAbMaster.CreateCSCaseAccess(sLoginString);
				oCSCaseAccess.PopulateFieldLabels = false;
				// A fresh Valraria.Data item is built instead of using the incoming one directly.
				// Each field is then copied onto it under the server object's own rules.
				Valraria.Data.UdfSetupTableItem oCaseStatus_INTERNAL = new Valraria.Data.UdfSetupTableItem();
				// A null or empty Key is not passed on, so in that case the fresh item keeps
				// whatever key it was constructed with. A non-empty key is applied through
				// ResetKey.
				if(CaseStatus.Key != null && CaseStatus.Key.Length > 0) oCaseStatus_INTERNAL.ResetKey(CaseStatus.Key);
				// The Modifiable check reads the fresh server-side item, not the incoming one. A
				// client cannot unlock a field by sending Modifiable true, and a field that is not
				// modifiable keeps its server default even if the client set a value.
				if(oCaseStatus_INTERNAL.Name.Modifiable) {
					// A null Value is skipped, so the internal default survives. Tag is copied
					// without a null test, so a null Tag from the client does overwrite.
					if(CaseStatus.Name.Value != null) oCaseStatus_INTERNAL.Name.Value = CaseStatus.Name.Value;
					oCaseStatus_INTERNAL.Name.Tag = CaseStatus.Name.Tag;
				}
				if(oCaseStatus_INTERNAL.AlternateSortValue.Modifiable) {
					if(CaseStatus.AlternateSortValue.Value != null) oCaseStatus_INTERNAL.AlternateSortValue.Value = CaseStatus.AlternateSortValue.Value;
					oCaseStatus_INTERNAL.AlternateSortValue.Tag = CaseStatus.AlternateSortValue.Tag;
				}
				// CreationDate carries three separate values: TimeValue, DateValue and the
				// combined Value.
				if(oCaseStatus_INTERNAL.CreationDate.Modifiable) {
					// Each of the three date parts is assigned only when the caller supplied it,
					// always in the order time, date, then Value. For example, a request with only
					// DateValue set changes just that part.
					if(CaseStatus.CreationDate.TimeValue != null) oCaseStatus_INTERNAL.CreationDate.TimeValue = CaseStatus.CreationDate.TimeValue;
					if(CaseStatus.CreationDate.DateValue != null) oCaseStatus_INTERNAL.CreationDate.DateValue = CaseStatus.CreationDate.DateValue;
					if(CaseStatus.CreationDate.Value != null) oCaseStatus_INTERNAL.CreationDate.Value = CaseStatus.CreationDate.Value;
					oCaseStatus_INTERNAL.CreationDate.Tag = CaseStatus.CreationDate.Tag;
				}
				if(oCaseStatus_INTERNAL.Creator.Modifiable) {
					if(CaseStatus.Creator.Value != null) oCaseStatus_INTERNAL.Creator.Value = CaseStatus.Creator.Value;
					oCaseStatus_INTERNAL.Creator.Tag = CaseStatus.Creator.Tag;
				}
				if(oCaseStatus_INTERNAL.RequestedBy.Modifiable) {
					if(CaseStatus.RequestedBy.Value != null) oCaseStatus_INTERNAL.RequestedBy.Value = CaseStatus.RequestedBy.Value;
					oCaseStatus_INTERNAL.RequestedBy.Tag = CaseStatus.RequestedBy.Tag;
				}
				// IsSystemField and IsInactive have their Value copied with no null test, unlike
				// the string-style fields above. Whatever the caller sent reaches the internal
				// item whenever the field is modifiable.
				if(oCaseStatus_INTERNAL.IsSystemField.Modifiable) {
					oCaseStatus_INTERNAL.IsSystemField.Value = CaseStatus.IsSystemField.Value;
					oCaseStatus_INTERNAL.IsSystemField.Tag = CaseStatus.IsSystemField.Tag;
				}
				if(oCaseStatus_INTERNAL.IsInactive.Modifiable) {
					oCaseStatus_INTERNAL.IsInactive.Value = CaseStatus.IsInactive.Value;
					oCaseStatus_INTERNAL.IsInactive.Tag = CaseStatus.IsInactive.Tag;
				}
				if(oCaseStatus_INTERNAL.Owner.Modifiable) {
					if(CaseStatus.Owner.Value != null) oCaseStatus_INTERNAL.Owner.Value = CaseStatus.Owner.Value;
					oCaseStatus_INTERNAL.Owner.Tag = CaseStatus.Owner.Tag;
				}
				if(oCaseStatus_INTERNAL.ReadAccess.Modifiable) {
					if(CaseStatus.ReadAccess.Value != null) oCaseStatus_INTERNAL.ReadAccess.Value = CaseStatus.ReadAccess.Value;
					oCaseStatus_INTERNAL.ReadAccess.Tag = CaseStatus.ReadAccess.Tag;
				}
				// The three booleans are passed through unchanged. An MxException thrown here
				// skips all of the copy-back below.
				oCSCaseAccess.SaveStatusAvbailability(oCaseStatus_INTERNAL, ForAssign, ForEscalate, ForResolve);
				// From here on, every field of the saved item is written back to CaseStatus,
				// including Modifiable, so the client learns which fields the server allows it to
				// change.
				CaseStatus.Name.Modifiable = oCaseStatus_INTERNAL.Name.Modifiable;
				CaseStatus.Name.MustBeUserOrGroupKey = oCaseStatus_INTERNAL.Name.MustBeUserOrGroupKey;
				CaseStatus.Name.MustBeUserKey = oCaseStatus_INTERNAL.Name.MustBeUserKey;
				CaseStatus.Name.MaximumCharacters = oCaseStatus_INTERNAL.Name.MaximumCharacters;
				CaseStatus.Name.MinimumCharacters = oCaseStatus_INTERNAL.Name.MinimumCharacters;
				CaseStatus.Name.Value = oCaseStatus_INTERNAL.Name.Value;
				CaseStatus.Name.Key = oCaseStatus_INTERNAL.Name.Key;
				CaseStatus.Name.OptionListDefined = oCaseStatus_INTERNAL.Name.OptionListDefined;
				CaseStatus.Name.OptionListExclusive = oCaseStatus_INTERNAL.Name.OptionListExclusive;
				CaseStatus.Name.Mandatory = oCaseStatus_INTERNAL.Name.Mandatory;
				CaseStatus.Name.OptionListId = oCaseStatus_INTERNAL.Name.OptionListId;
				CaseStatus.Name.ResourceId = oCaseStatus_INTERNAL.Name.ResourceId;
				CaseStatus.Name.FieldLabel = oCaseStatus_INTERNAL.Name.FieldLabel;
				CaseStatus.Name.FieldName = oCaseStatus_INTERNAL.Name.FieldName;
				CaseStatus.Name.Tag = oCaseStatus_INTERNAL.Name.Tag;
				// AlternateSortValue receives the same fifteen-property copy-back as Name.
				CaseStatus.AlternateSortValue.Modifiable = oCaseStatus_INTERNAL.AlternateSortValue.Modifiable;
				CaseStatus.AlternateSortValue.MustBeUserOrGroupKey = oCaseStatus_INTERNAL.AlternateSortValue.MustBeUserOrGroupKey;
				CaseStatus.AlternateSortValue.MustBeUserKey = oCaseStatus_INTERNAL.AlternateSortValue.MustBeUserKey;
				CaseStatus.AlternateSortValue.MaximumCharacters = oCaseStatus_INTERNAL.AlternateSortValue.MaximumCharacters;
				CaseStatus.AlternateSortValue.MinimumCharacters = oCaseStatus_INTERNAL.AlternateSortValue.MinimumCharacters;
				CaseStatus.AlternateSortValue.Value = oCaseStatus_INTERNAL.AlternateSortValue.Value;
				CaseStatus.AlternateSortValue.Key = oCaseStatus_INTERNAL.AlternateSortValue.Key;
				CaseStatus.AlternateSortValue.OptionListDefined = oCaseStatus_INTERNAL.AlternateSortValue.OptionListDefined;
				CaseStatus.AlternateSortValue.OptionListExclusive = oCaseStatus_INTERNAL.AlternateSortValue.OptionListExclusive;
				CaseStatus.AlternateSortValue.Mandatory = oCaseStatus_INTERNAL.AlternateSortValue.Mandatory;
				CaseStatus.AlternateSortValue.OptionListId = oCaseStatus_INTERNAL.AlternateSortValue.OptionListId;
				CaseStatus.AlternateSortValue.ResourceId = oCaseStatus_INTERNAL.AlternateSortValue.ResourceId;
				CaseStatus.AlternateSortValue.FieldLabel = oCaseStatus_INTERNAL.AlternateSortValue.FieldLabel;
				CaseStatus.AlternateSortValue.FieldName = oCaseStatus_INTERNAL.AlternateSortValue.FieldName;
				CaseStatus.AlternateSortValue.Tag = oCaseStatus_INTERNAL.AlternateSortValue.Tag;
				// CreationDate has a different shape from the text-style fields. It copies
				// NullPossible and the three date values, and has no user-key or length
				// properties.
				CaseStatus.CreationDate.Modifiable = oCaseStatus_INTERNAL.CreationDate.Modifiable;
				CaseStatus.CreationDate.NullPossible = oCaseStatus_INTERNAL.CreationDate.NullPossible;
				CaseStatus.CreationDate.TimeValue = oCaseStatus_INTERNAL.CreationDate.TimeValue;
				CaseStatus.CreationDate.DateValue = oCaseStatus_INTERNAL.CreationDate.DateValue;
				CaseStatus.CreationDate.Value = oCaseStatus_INTERNAL.CreationDate.Value;
				// The pattern is taken from the static Valraria.Data.MxDateTime.MxDateTimePattern,
				// not from the saved item, so every response carries the same pattern.
				CaseStatus.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				CaseStatus.CreationDate.Key = oCaseStatus_INTERNAL.CreationDate.Key;
				CaseStatus.CreationDate.OptionListDefined = oCaseStatus_INTERNAL.CreationDate.OptionListDefined;
				CaseStatus.CreationDate.OptionListExclusive = oCaseStatus_INTERNAL.CreationDate.OptionListExclusive;
				CaseStatus.CreationDate.Mandatory = oCaseStatus_INTERNAL.CreationDate.Mandatory;
				CaseStatus.CreationDate.OptionListId = oCaseStatus_INTERNAL.CreationDate.OptionListId;
				CaseStatus.CreationDate.ResourceId = oCaseStatus_INTERNAL.CreationDate.ResourceId;
				CaseStatus.CreationDate.FieldLabel = oCaseStatus_INTERNAL.CreationDate.FieldLabel;
				CaseStatus.CreationDate.FieldName = oCaseStatus_INTERNAL.CreationDate.FieldName;
				CaseStatus.CreationDate.Tag = oCaseStatus_INTERNAL.CreationDate.Tag;
				// Creator, RequestedBy, Owner and ReadAccess below each get the same
				// fifteen-property copy-back as Name.
				CaseStatus.Creator.Modifiable = oCaseStatus_INTERNAL.Creator.Modifiable;
				CaseStatus.Creator.MustBeUserOrGroupKey = oCaseStatus_INTERNAL.Creator.MustBeUserOrGroupKey;
				CaseStatus.Creator.MustBeUserKey = oCaseStatus_INTERNAL.Creator.MustBeUserKey;
				CaseStatus.Creator.MaximumCharacters = oCaseStatus_INTERNAL.Creator.MaximumCharacters;
				CaseStatus.Creator.MinimumCharacters = oCaseStatus_INTERNAL.Creator.MinimumCharacters;
				CaseStatus.Creator.Value = oCaseStatus_INTERNAL.Creator.Value;
				CaseStatus.Creator.Key = oCaseStatus_INTERNAL.Creator.Key;
				CaseStatus.Creator.OptionListDefined = oCaseStatus_INTERNAL.Creator.OptionListDefined;
				CaseStatus.Creator.OptionListExclusive = oCaseStatus_INTERNAL.Creator.OptionListExclusive;
				CaseStatus.Creator.Mandatory = oCaseStatus_INTERNAL.Creator.Mandatory;
				CaseStatus.Creator.OptionListId = oCaseStatus_INTERNAL.Creator.OptionListId;
				CaseStatus.Creator.ResourceId = oCaseStatus_INTERNAL.Creator.ResourceId;
				CaseStatus.Creator.FieldLabel = oCaseStatus_INTERNAL.Creator.FieldLabel;
				CaseStatus.Creator.FieldName = oCaseStatus_INTERNAL.Creator.FieldName;
				CaseStatus.Creator.Tag = oCaseStatus_INTERNAL.Creator.Tag;
				CaseStatus.RequestedBy.Modifiable = oCaseStatus_INTERNAL.RequestedBy.Modifiable;
				CaseStatus.RequestedBy.MustBeUserOrGroupKey = oCaseStatus_INTERNAL.RequestedBy.MustBeUserOrGroupKey;
				CaseStatus.RequestedBy.MustBeUserKey = oCaseStatus_INTERNAL.RequestedBy.MustBeUserKey;
				CaseStatus.RequestedBy.MaximumCharacters = oCaseStatus_INTERNAL.RequestedBy.MaximumCharacters;
				CaseStatus.RequestedBy.MinimumCharacters = oCaseStatus_INTERNAL.RequestedBy.MinimumCharacters;
				CaseStatus.RequestedBy.Value = oCaseStatus_INTERNAL.RequestedBy.Value;
				CaseStatus.RequestedBy.Key = oCaseStatus_INTERNAL.RequestedBy.Key;
				CaseStatus.RequestedBy.OptionListDefined = oCaseStatus_INTERNAL.RequestedBy.OptionListDefined;
				CaseStatus.RequestedBy.OptionListExclusive = oCaseStatus_INTERNAL.RequestedBy.OptionListExclusive;
				CaseStatus.RequestedBy.Mandatory = oCaseStatus_INTERNAL.RequestedBy.Mandatory;
				CaseStatus.RequestedBy.OptionListId = oCaseStatus_INTERNAL.RequestedBy.OptionListId;
				CaseStatus.RequestedBy.ResourceId = oCaseStatus_INTERNAL.RequestedBy.ResourceId;
				CaseStatus.RequestedBy.FieldLabel = oCaseStatus_INTERNAL.RequestedBy.FieldLabel;
				CaseStatus.RequestedBy.FieldName = oCaseStatus_INTERNAL.RequestedBy.FieldName;
				CaseStatus.RequestedBy.Tag = oCaseStatus_INTERNAL.RequestedBy.Tag;
				// The copy-back for IsSystemField and IsInactive has no user-key or length
				// properties, matching their shorter inbound copy.
				CaseStatus.IsSystemField.Modifiable = oCaseStatus_INTERNAL.IsSystemField.Modifiable;
				CaseStatus.IsSystemField.Value = oCaseStatus_INTERNAL.IsSystemField.Value;
				CaseStatus.IsSystemField.Key = oCaseStatus_INTERNAL.IsSystemField.Key;
				CaseStatus.IsSystemField.OptionListDefined = oCaseStatus_INTERNAL.IsSystemField.OptionListDefined;
				CaseStatus.IsSystemField.OptionListExclusive = oCaseStatus_INTERNAL.IsSystemField.OptionListExclusive;
				CaseStatus.IsSystemField.Mandatory = oCaseStatus_INTERNAL.IsSystemField.Mandatory;
				CaseStatus.IsSystemField.OptionListId = oCaseStatus_INTERNAL.IsSystemField.OptionListId;
				CaseStatus.IsSystemField.ResourceId = oCaseStatus_INTERNAL.IsSystemField.ResourceId;
				CaseStatus.IsSystemField.FieldLabel = oCaseStatus_INTERNAL.IsSystemField.FieldLabel;
				CaseStatus.IsSystemField.FieldName = oCaseStatus_INTERNAL.IsSystemField.FieldName;
				CaseStatus.IsSystemField.Tag = oCaseStatus_INTERNAL.IsSystemField.Tag;
				CaseStatus.IsInactive.Modifiable = oCaseStatus_INTERNAL.IsInactive.Modifiable;
				CaseStatus.IsInactive.Value = oCaseStatus_INTERNAL.IsInactive.Value;
				CaseStatus.IsInactive.Key = oCaseStatus_INTERNAL.IsInactive.Key;
				CaseStatus.IsInactive.OptionListDefined = oCaseStatus_INTERNAL.IsInactive.OptionListDefined;
				CaseStatus.IsInactive.OptionListExclusive = oCaseStatus_INTERNAL.IsInactive.OptionListExclusive;
				CaseStatus.IsInactive.Mandatory = oCaseStatus_INTERNAL.IsInactive.Mandatory;
				CaseStatus.IsInactive.OptionListId = oCaseStatus_INTERNAL.IsInactive.OptionListId;
				CaseStatus.IsInactive.ResourceId = oCaseStatus_INTERNAL.IsInactive.ResourceId;
				CaseStatus.IsInactive.FieldLabel = oCaseStatus_INTERNAL.IsInactive.FieldLabel;
				CaseStatus.IsInactive.FieldName = oCaseStatus_INTERNAL.IsInactive.FieldName;
				CaseStatus.IsInactive.Tag = oCaseStatus_INTERNAL.IsInactive.Tag;
				CaseStatus.Owner.Modifiable = oCaseStatus_INTERNAL.Owner.Modifiable;
				CaseStatus.Owner.MustBeUserOrGroupKey = oCaseStatus_INTERNAL.Owner.MustBeUserOrGroupKey;
				CaseStatus.Owner.MustBeUserKey = oCaseStatus_INTERNAL.Owner.MustBeUserKey;
				CaseStatus.Owner.MaximumCharacters = oCaseStatus_INTERNAL.Owner.MaximumCharacters;
				CaseStatus.Owner.MinimumCharacters = oCaseStatus_INTERNAL.Owner.MinimumCharacters;
				CaseStatus.Owner.Value = oCaseStatus_INTERNAL.Owner.Value;
				CaseStatus.Owner.Key = oCaseStatus_INTERNAL.Owner.Key;
				CaseStatus.Owner.OptionListDefined = oCaseStatus_INTERNAL.Owner.OptionListDefined;
				CaseStatus.Owner.OptionListExclusive = oCaseStatus_INTERNAL.Owner.OptionListExclusive;
				CaseStatus.Owner.Mandatory = oCaseStatus_INTERNAL.Owner.Mandatory;
				CaseStatus.Owner.OptionListId = oCaseStatus_INTERNAL.Owner.OptionListId;
				CaseStatus.Owner.ResourceId = oCaseStatus_INTERNAL.Owner.ResourceId;
				CaseStatus.Owner.FieldLabel = oCaseStatus_INTERNAL.Owner.FieldLabel;
				CaseStatus.Owner.FieldName = oCaseStatus_INTERNAL.Owner.FieldName;
				CaseStatus.Owner.Tag = oCaseStatus_INTERNAL.Owner.Tag;
				CaseStatus.ReadAccess.Modifiable = oCaseStatus_INTERNAL.ReadAccess.Modifiable;
				CaseStatus.ReadAccess.MustBeUserOrGroupKey = oCaseStatus_INTERNAL.ReadAccess.MustBeUserOrGroupKey;
				CaseStatus.ReadAccess.MustBeUserKey = oCaseStatus_INTERNAL.ReadAccess.MustBeUserKey;
				CaseStatus.ReadAccess.MaximumCharacters = oCaseStatus_INTERNAL.ReadAccess.MaximumCharacters;
				CaseStatus.ReadAccess.MinimumCharacters = oCaseStatus_INTERNAL.ReadAccess.MinimumCharacters;
				CaseStatus.ReadAccess.Value = oCaseStatus_INTERNAL.ReadAccess.Value;
				CaseStatus.ReadAccess.Key = oCaseStatus_INTERNAL.ReadAccess.Key;
				CaseStatus.ReadAccess.OptionListDefined = oCaseStatus_INTERNAL.ReadAccess.OptionListDefined;
				CaseStatus.ReadAccess.OptionListExclusive = oCaseStatus_INTERNAL.ReadAccess.OptionListExclusive;
				CaseStatus.ReadAccess.Mandatory = oCaseStatus_INTERNAL.ReadAccess.Mandatory;
				CaseStatus.ReadAccess.OptionListId = oCaseStatus_INTERNAL.ReadAccess.OptionListId;
				CaseStatus.ReadAccess.ResourceId = oCaseStatus_INTERNAL.ReadAccess.ResourceId;
				CaseStatus.ReadAccess.FieldLabel = oCaseStatus_INTERNAL.ReadAccess.FieldLabel;
				CaseStatus.ReadAccess.FieldName = oCaseStatus_INTERNAL.ReadAccess.FieldName;
				CaseStatus.ReadAccess.Tag = oCaseStatus_INTERNAL.ReadAccess.Tag;
				// The Key is written last, so the caller holds the key of the item as it stands
				// after the save, whether it came from ResetKey or from the server.
				CaseStatus.Key = oCaseStatus_INTERNAL.Key;
			}
			catch (MxException oEx) {
				// Because the MxException can only come before or during the save, CaseStatus is
				// untouched when this handler runs.
				bSuccess = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = oEx.ErrorDetail;
				errMsg.Message = oEx.ErrorMessage;
			}
			// True means the save ran and CaseStatus now reflects the server-side item. False
			// means CaseStatus still holds the caller's original data and errMsg explains why.
			return bSuccess;
		}
	}
