/*
 * ValrariaWebServiceData exposes three web methods that share one pattern: get the
 * AddressBookMaster, create an access object from the caller's login string, set
 * PopulateFieldLabels to false, run one data operation, and report the outcome through a bool plus
 * an ErrorMessage out parameter. Only MxException is turned into an ErrorMessage. Any other
 * exception propagates out of the web method unchanged. The insert method also translates between
 * the item the caller sends and a new Valraria.Data.UdfSetupTableItem: it copies inbound values
 * only into fields the new item reports as modifiable, inserts that item, then copies every
 * field's value and metadata back onto the caller's item.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// WebService information to handle type conversions for calls to public web methods
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
		#region Web methods

		#region UserAccess

		/// <summary>
		/// Return true if the 'HIDDEN' special flag is set for the Disabled User specified in the userKey parameter.
		/// </summary>
		/// <param name="sLoginString">A valid login string for this database.</param>
		/// <param name="userKey">The key for the Disabled User for which to query the property.</param>
		/// <param name="ReturnValue">True if the 'HIDDEN' special flag is set.</param>
		/// <param name="errMsg">Errors are returned here, if any.</param>
		/// <returns>Web method call successful true/false.</returns>
		[WebMethod]
		public bool UserAccessIsDisabledUserHidden(string sLoginString, string userKey, ref bool ReturnValue, out ErrorMessage errMsg)
		{
				// Success is assumed until an MxException is caught. errMsg stays null on success,
				// so callers can test it or the return value.
				bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster abm = GetAddressBookMaster();
				// The access object is built from the caller's login string for each call, so
				// nothing from earlier calls is reused here.
				UserAccess userAccess = abm.CreateUserAccess(sLoginString);
				userAccess.PopulateFieldLabels = false;
				// ReturnValue is passed by ref and only assigned when the query returns. If
				// IsDisabledUserHidden throws, the caller gets back whatever value it sent in.
				ReturnValue = userAccess.IsDisabledUserHidden(userKey);
			}
			catch (MxException e)
			{
				// MxException's ErrorDetail and ErrorMessage are repackaged into the serializable
				// ErrorMessage, and the method returns false instead of throwing.
				bSuccess = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = e.ErrorDetail;
				errMsg.Message = e.ErrorMessage;
			}

			return bSuccess;
		}

		#endregion

		#region DetailFieldAccess

		/// <summary>
		/// Creates a new UdfSetupTableItem object in the database. This item will be selectable by field in the Table Detail Field; other values must be assigned to the item fields.
		/// </summary>
		/// <param name="sLoginString">A valid login string for this database.</param>
		/// <param name="udfSetupKey">The key to the UDFSetup object that defines the table in the database.</param>
		/// <param name="item">The item that was created.</param>
		/// <param name="errMsg">Errors are returned here, if any.</param>
		/// <returns>Web method call successful true/false.</returns>
		[WebMethod]
		public bool DetailFieldAccessUdfSetupTableItemInsert(string sLoginString, string udfSetupKey, ref UdfSetupTableItem item, out ErrorMessage errMsg)
		{
			bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster abm = GetAddressBookMaster();
				// This follows the same setup as the other methods, but uses a DetailFieldAccess
				// so the item can be inserted under the given udfSetupKey.
				DetailFieldAccess iDetailFieldAccess = abm.CreateDetailFieldAccess(sLoginString);
				iDetailFieldAccess.PopulateFieldLabels = false;
				// A fresh data-layer item is filled from the caller's item instead of being
				// inserted directly. Only fields this new item allows to change receive the
				// caller's input.
				Valraria.Data.UdfSetupTableItem newUdfSetupTableItem = new Valraria.Data.UdfSetupTableItem();
				// A caller-supplied key is applied only when it is non-null and non-empty. For
				// example, a key of "" is skipped, so the new item keeps the key it was
				// constructed with.
				if (item.Key != null && item.Key.Length > 0) newUdfSetupTableItem.ResetKey(item.Key);
				// Modifiable is read from the new item, not from the caller's copy. A caller
				// cannot force a value into a field the data layer marks as read-only, because
				// that field's value and Tag are both ignored.
				if (newUdfSetupTableItem.Name.Modifiable)
				{
					// A null inbound Value is skipped so the new item's default stays in place.
					// Tag is copied even when it is null, which replaces the default Tag.
					if (item.Name.Value != null) newUdfSetupTableItem.Name.Value = item.Name.Value;
					newUdfSetupTableItem.Name.Tag = item.Name.Tag;
				}
				if (newUdfSetupTableItem.AlternateSortValue.Modifiable)
				{
					if (item.AlternateSortValue.Value != null) newUdfSetupTableItem.AlternateSortValue.Value = item.AlternateSortValue.Value;
					newUdfSetupTableItem.AlternateSortValue.Tag = item.AlternateSortValue.Tag;
				}
				if (newUdfSetupTableItem.CreationDate.Modifiable)
				{
					// The time part, the date part and then the whole Value are each copied only
					// when non-null, in that order, so Value is the last one set when all three
					// are supplied.
					if (item.CreationDate.TimeValue != null) newUdfSetupTableItem.CreationDate.TimeValue = item.CreationDate.TimeValue;
						if (item.CreationDate.DateValue != null) newUdfSetupTableItem.CreationDate.DateValue = item.CreationDate.DateValue;
					if (item.CreationDate.Value != null) newUdfSetupTableItem.CreationDate.Value = item.CreationDate.Value;
					newUdfSetupTableItem.CreationDate.Tag = item.CreationDate.Tag;
				}
				if (newUdfSetupTableItem.Creator.Modifiable)
				{
					if (item.Creator.Value != null) newUdfSetupTableItem.Creator.Value = item.Creator.Value;
					newUdfSetupTableItem.Creator.Tag = item.Creator.Tag;
				}
				if (newUdfSetupTableItem.RequestedBy.Modifiable)
				{
					if (item.RequestedBy.Value != null) newUdfSetupTableItem.RequestedBy.Value = item.RequestedBy.Value;
					newUdfSetupTableItem.RequestedBy.Tag = item.RequestedBy.Tag;
				}
				if (newUdfSetupTableItem.IsSystemField.Modifiable)
				{
					// Unlike the text fields, IsSystemField's Value is copied without a null check
					// whenever the field is modifiable.
					newUdfSetupTableItem.IsSystemField.Value = item.IsSystemField.Value;
					newUdfSetupTableItem.IsSystemField.Tag = item.IsSystemField.Tag;
				}
				if (newUdfSetupTableItem.IsInactive.Modifiable)
				{
					// IsInactive follows the same unconditional copy as IsSystemField.
					newUdfSetupTableItem.IsInactive.Value = item.IsInactive.Value;
					newUdfSetupTableItem.IsInactive.Tag = item.IsInactive.Tag;
				}
				if (newUdfSetupTableItem.Owner.Modifiable)
				{
					if (item.Owner.Value != null) newUdfSetupTableItem.Owner.Value = item.Owner.Value;
					newUdfSetupTableItem.Owner.Tag = item.Owner.Tag;
				}
				if (newUdfSetupTableItem.ReadAccess.Modifiable)
				{
					if (item.ReadAccess.Value != null) newUdfSetupTableItem.ReadAccess.Value = item.ReadAccess.Value;
					newUdfSetupTableItem.ReadAccess.Tag = item.ReadAccess.Tag;
				}
				// The item is passed by ref, so the insert may hand back a different instance. The
				// copy-back below must therefore read from newUdfSetupTableItem after this call,
				// not from any earlier reference to it.
				iDetailFieldAccess.UdfSetupTableItemInsert(udfSetupKey, ref newUdfSetupTableItem);
				// From here on, every property of every field is overwritten from the inserted
				// item, including Value. The caller sees what the data layer stored, not what it
				// sent, along with that field's rules: Modifiable, Mandatory, character limits and
				// option-list settings.
				item.Name.Modifiable = newUdfSetupTableItem.Name.Modifiable;
				// Text-style fields carry user/group-key flags and minimum and maximum character
				// counts. These are returned so a client can validate later edits against the same
				// limits.
				item.Name.MustBeUserOrGroupKey = newUdfSetupTableItem.Name.MustBeUserOrGroupKey;
				item.Name.MustBeUserKey = newUdfSetupTableItem.Name.MustBeUserKey;
				item.Name.MaximumCharacters = newUdfSetupTableItem.Name.MaximumCharacters;
				item.Name.MinimumCharacters = newUdfSetupTableItem.Name.MinimumCharacters;
				item.Name.Value = newUdfSetupTableItem.Name.Value;
				item.Name.Key = newUdfSetupTableItem.Name.Key;
				item.Name.OptionListDefined = newUdfSetupTableItem.Name.OptionListDefined;
				item.Name.OptionListExclusive = newUdfSetupTableItem.Name.OptionListExclusive;
				item.Name.Mandatory = newUdfSetupTableItem.Name.Mandatory;
				item.Name.OptionListId = newUdfSetupTableItem.Name.OptionListId;
				item.Name.ResourceId = newUdfSetupTableItem.Name.ResourceId;
				item.Name.FieldLabel = newUdfSetupTableItem.Name.FieldLabel;
				item.Name.FieldName = newUdfSetupTableItem.Name.FieldName;
				// Tag is returned as well, so a Tag the caller set on a modifiable field comes
				// back unchanged once it has passed through the data-layer item.
				item.Name.Tag = newUdfSetupTableItem.Name.Tag;
				item.AlternateSortValue.Modifiable = newUdfSetupTableItem.AlternateSortValue.Modifiable;
				item.AlternateSortValue.MustBeUserOrGroupKey = newUdfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey;
				item.AlternateSortValue.MustBeUserKey = newUdfSetupTableItem.AlternateSortValue.MustBeUserKey;
				item.AlternateSortValue.MaximumCharacters = newUdfSetupTableItem.AlternateSortValue.MaximumCharacters;
				item.AlternateSortValue.MinimumCharacters = newUdfSetupTableItem.AlternateSortValue.MinimumCharacters;
				item.AlternateSortValue.Value = newUdfSetupTableItem.AlternateSortValue.Value;
				item.AlternateSortValue.Key = newUdfSetupTableItem.AlternateSortValue.Key;
				item.AlternateSortValue.OptionListDefined = newUdfSetupTableItem.AlternateSortValue.OptionListDefined;
				item.AlternateSortValue.OptionListExclusive = newUdfSetupTableItem.AlternateSortValue.OptionListExclusive;
				item.AlternateSortValue.Mandatory = newUdfSetupTableItem.AlternateSortValue.Mandatory;
				item.AlternateSortValue.OptionListId = newUdfSetupTableItem.AlternateSortValue.OptionListId;
				item.AlternateSortValue.ResourceId = newUdfSetupTableItem.AlternateSortValue.ResourceId;
				item.AlternateSortValue.FieldLabel = newUdfSetupTableItem.AlternateSortValue.FieldLabel;
				item.AlternateSortValue.FieldName = newUdfSetupTableItem.AlternateSortValue.FieldName;
				item.AlternateSortValue.Tag = newUdfSetupTableItem.AlternateSortValue.Tag;
				// The date field has a different shape from the text fields: NullPossible and the
				// time, date and whole values replace the character limits and user-key flags.
				item.CreationDate.Modifiable = newUdfSetupTableItem.CreationDate.Modifiable;
				item.CreationDate.NullPossible = newUdfSetupTableItem.CreationDate.NullPossible;
					// All three date representations are sent back, so the caller receives the
					// stored time part, date part and combined value together.
					item.CreationDate.TimeValue = newUdfSetupTableItem.CreationDate.TimeValue;
					item.CreationDate.DateValue = newUdfSetupTableItem.CreationDate.DateValue;
				item.CreationDate.Value = newUdfSetupTableItem.CreationDate.Value;
				// The date pattern is taken from the static MxDateTime.MxDateTimePattern rather
				// than from the inserted item, so every date field returned gets the same pattern.
				item.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				item.CreationDate.Key = newUdfSetupTableItem.CreationDate.Key;
				item.CreationDate.OptionListDefined = newUdfSetupTableItem.CreationDate.OptionListDefined;
				item.CreationDate.OptionListExclusive = newUdfSetupTableItem.CreationDate.OptionListExclusive;
				item.CreationDate.Mandatory = newUdfSetupTableItem.CreationDate.Mandatory;
				item.CreationDate.OptionListId = newUdfSetupTableItem.CreationDate.OptionListId;
				item.CreationDate.ResourceId = newUdfSetupTableItem.CreationDate.ResourceId;
				item.CreationDate.FieldLabel = newUdfSetupTableItem.CreationDate.FieldLabel;
				item.CreationDate.FieldName = newUdfSetupTableItem.CreationDate.FieldName;
				item.CreationDate.Tag = newUdfSetupTableItem.CreationDate.Tag;
				// Creator, RequestedBy, Owner and ReadAccess repeat the full text-field copy-back
				// used for Name and AlternateSortValue.
				item.Creator.Modifiable = newUdfSetupTableItem.Creator.Modifiable;
				item.Creator.MustBeUserOrGroupKey = newUdfSetupTableItem.Creator.MustBeUserOrGroupKey;
				item.Creator.MustBeUserKey = newUdfSetupTableItem.Creator.MustBeUserKey;
				item.Creator.MaximumCharacters = newUdfSetupTableItem.Creator.MaximumCharacters;
				item.Creator.MinimumCharacters = newUdfSetupTableItem.Creator.MinimumCharacters;
				item.Creator.Value = newUdfSetupTableItem.Creator.Value;
				item.Creator.Key = newUdfSetupTableItem.Creator.Key;
				item.Creator.OptionListDefined = newUdfSetupTableItem.Creator.OptionListDefined;
				item.Creator.OptionListExclusive = newUdfSetupTableItem.Creator.OptionListExclusive;
				item.Creator.Mandatory = newUdfSetupTableItem.Creator.Mandatory;
				item.Creator.OptionListId = newUdfSetupTableItem.Creator.OptionListId;
				item.Creator.ResourceId = newUdfSetupTableItem.Creator.ResourceId;
				item.Creator.FieldLabel = newUdfSetupTableItem.Creator.FieldLabel;
				item.Creator.FieldName = newUdfSetupTableItem.Creator.FieldName;
				item.Creator.Tag = newUdfSetupTableItem.Creator.Tag;
				item.RequestedBy.Modifiable = newUdfSetupTableItem.RequestedBy.Modifiable;
				item.RequestedBy.MustBeUserOrGroupKey = newUdfSetupTableItem.RequestedBy.MustBeUserOrGroupKey;
				item.RequestedBy.MustBeUserKey = newUdfSetupTableItem.RequestedBy.MustBeUserKey;
				item.RequestedBy.MaximumCharacters = newUdfSetupTableItem.RequestedBy.MaximumCharacters;
				item.RequestedBy.MinimumCharacters = newUdfSetupTableItem.RequestedBy.MinimumCharacters;
				item.RequestedBy.Value = newUdfSetupTableItem.RequestedBy.Value;
				item.RequestedBy.Key = newUdfSetupTableItem.RequestedBy.Key;
				item.RequestedBy.OptionListDefined = newUdfSetupTableItem.RequestedBy.OptionListDefined;
				item.RequestedBy.OptionListExclusive = newUdfSetupTableItem.RequestedBy.OptionListExclusive;
				item.RequestedBy.Mandatory = newUdfSetupTableItem.RequestedBy.Mandatory;
				item.RequestedBy.OptionListId = newUdfSetupTableItem.RequestedBy.OptionListId;
				item.RequestedBy.ResourceId = newUdfSetupTableItem.RequestedBy.ResourceId;
				item.RequestedBy.FieldLabel = newUdfSetupTableItem.RequestedBy.FieldLabel;
				item.RequestedBy.FieldName = newUdfSetupTableItem.RequestedBy.FieldName;
				item.RequestedBy.Tag = newUdfSetupTableItem.RequestedBy.Tag;
				// The two flag fields have no character limits or user-key flags, so only
				// Modifiable, Value, Key, option-list settings, Mandatory, ResourceId, labels and
				// Tag are copied.
				item.IsSystemField.Modifiable = newUdfSetupTableItem.IsSystemField.Modifiable;
				item.IsSystemField.Value = newUdfSetupTableItem.IsSystemField.Value;
				item.IsSystemField.Key = newUdfSetupTableItem.IsSystemField.Key;
				item.IsSystemField.OptionListDefined = newUdfSetupTableItem.IsSystemField.OptionListDefined;
				item.IsSystemField.OptionListExclusive = newUdfSetupTableItem.IsSystemField.OptionListExclusive;
				item.IsSystemField.Mandatory = newUdfSetupTableItem.IsSystemField.Mandatory;
				item.IsSystemField.OptionListId = newUdfSetupTableItem.IsSystemField.OptionListId;
				item.IsSystemField.ResourceId = newUdfSetupTableItem.IsSystemField.ResourceId;
				item.IsSystemField.FieldLabel = newUdfSetupTableItem.IsSystemField.FieldLabel;
				item.IsSystemField.FieldName = newUdfSetupTableItem.IsSystemField.FieldName;
				item.IsSystemField.Tag = newUdfSetupTableItem.IsSystemField.Tag;
				item.IsInactive.Modifiable = newUdfSetupTableItem.IsInactive.Modifiable;
				item.IsInactive.Value = newUdfSetupTableItem.IsInactive.Value;
				item.IsInactive.Key = newUdfSetupTableItem.IsInactive.Key;
				item.IsInactive.OptionListDefined = newUdfSetupTableItem.IsInactive.OptionListDefined;
				item.IsInactive.OptionListExclusive = newUdfSetupTableItem.IsInactive.OptionListExclusive;
				item.IsInactive.Mandatory = newUdfSetupTableItem.IsInactive.Mandatory;
				item.IsInactive.OptionListId = newUdfSetupTableItem.IsInactive.OptionListId;
				item.IsInactive.ResourceId = newUdfSetupTableItem.IsInactive.ResourceId;
				item.IsInactive.FieldLabel = newUdfSetupTableItem.IsInactive.FieldLabel;
				item.IsInactive.FieldName = newUdfSetupTableItem.IsInactive.FieldName;
				item.IsInactive.Tag = newUdfSetupTableItem.IsInactive.Tag;
				// Owner's copy-back includes MustBeUserOrGroupKey and MustBeUserKey, which tell a
				// client what kind of key the field accepts.
				item.Owner.Modifiable = newUdfSetupTableItem.Owner.Modifiable;
				item.Owner.MustBeUserOrGroupKey = newUdfSetupTableItem.Owner.MustBeUserOrGroupKey;
				item.Owner.MustBeUserKey = newUdfSetupTableItem.Owner.MustBeUserKey;
				item.Owner.MaximumCharacters = newUdfSetupTableItem.Owner.MaximumCharacters;
				item.Owner.MinimumCharacters = newUdfSetupTableItem.Owner.MinimumCharacters;
				item.Owner.Value = newUdfSetupTableItem.Owner.Value;
				item.Owner.Key = newUdfSetupTableItem.Owner.Key;
				item.Owner.OptionListDefined = newUdfSetupTableItem.Owner.OptionListDefined;
				item.Owner.OptionListExclusive = newUdfSetupTableItem.Owner.OptionListExclusive;
				item.Owner.Mandatory = newUdfSetupTableItem.Owner.Mandatory;
				item.Owner.OptionListId = newUdfSetupTableItem.Owner.OptionListId;
				item.Owner.ResourceId = newUdfSetupTableItem.Owner.ResourceId;
				item.Owner.FieldLabel = newUdfSetupTableItem.Owner.FieldLabel;
				item.Owner.FieldName = newUdfSetupTableItem.Owner.FieldName;
				item.Owner.Tag = newUdfSetupTableItem.Owner.Tag;
				// ReadAccess is the last field copied, using the same full set of text-field
				// properties.
				item.ReadAccess.Modifiable = newUdfSetupTableItem.ReadAccess.Modifiable;
				item.ReadAccess.MustBeUserOrGroupKey = newUdfSetupTableItem.ReadAccess.MustBeUserOrGroupKey;
				item.ReadAccess.MustBeUserKey = newUdfSetupTableItem.ReadAccess.MustBeUserKey;
				item.ReadAccess.MaximumCharacters = newUdfSetupTableItem.ReadAccess.MaximumCharacters;
				item.ReadAccess.MinimumCharacters = newUdfSetupTableItem.ReadAccess.MinimumCharacters;
				item.ReadAccess.Value = newUdfSetupTableItem.ReadAccess.Value;
				item.ReadAccess.Key = newUdfSetupTableItem.ReadAccess.Key;
				item.ReadAccess.OptionListDefined = newUdfSetupTableItem.ReadAccess.OptionListDefined;
				item.ReadAccess.OptionListExclusive = newUdfSetupTableItem.ReadAccess.OptionListExclusive;
				item.ReadAccess.Mandatory = newUdfSetupTableItem.ReadAccess.Mandatory;
				item.ReadAccess.OptionListId = newUdfSetupTableItem.ReadAccess.OptionListId;
				item.ReadAccess.ResourceId = newUdfSetupTableItem.ReadAccess.ResourceId;
				item.ReadAccess.FieldLabel = newUdfSetupTableItem.ReadAccess.FieldLabel;
				item.ReadAccess.FieldName = newUdfSetupTableItem.ReadAccess.FieldName;
				item.ReadAccess.Tag = newUdfSetupTableItem.ReadAccess.Tag;
				// The item key is copied last. The caller learns the key the inserted item ended
				// up with, which is either the one it supplied through ResetKey or the one the new
				// item already had.
				item.Key = newUdfSetupTableItem.Key;
			}
			catch (MxException e)
			{
				// When the MxException comes from setup or the insert, none of the copy-back ran,
				// so item is returned exactly as the caller sent it.
				bSuccess = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = e.ErrorDetail;
				errMsg.Message = e.ErrorMessage;
			}

			// The bool only reports whether an MxException occurred. The created item itself is
			// returned through the ref parameter.
			return bSuccess;
		}

		#endregion

		#region OptionAccess

		/// <summary>
		/// Get the name of the logged in database server.
		/// </summary>
		/// <param name="sLoginString">A valid login string for this database.</param>
		/// <param name="ReturnValue">The name of the logged in database server.</param>
		/// <param name="errMsg">Errors are returned here, if any.</param>
		/// <returns>Web method call successful true/false.</returns>
		[WebMethod]
		public bool OptionAccessGetLoggedInDbServer(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
		{
				bool bSuccess = true;
			errMsg = null;

			try
			{
				AddressBookMaster abm = GetAddressBookMaster();
				// An OptionAccess is created from the login string, so the server name reported is
				// the one tied to that login.
				OptionAccess optionAccess = abm.CreateOptionAccess(sLoginString);
				optionAccess.PopulateFieldLabels = false;
				// The server name is written into the ref string only on success. If an
				// MxException is thrown, ReturnValue keeps the caller's original value.
				ReturnValue = optionAccess.GetLoggedInDbServer();
			}
			catch (MxException e)
			{
				// Errors are handled the same way as in the other two methods: false is returned
				// and errMsg carries the MxException's detail and message.
				bSuccess = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = e.ErrorDetail;
				errMsg.Message = e.ErrorMessage;
			}

			return bSuccess;
		}

		#endregion

		#endregion
}
