/*
 * Exposes web methods on the ValrariaWebServiceData partial class that forward each call to
 * Valraria.Data objects and hand results back through ref parameters. All four methods share one
 * shape: the bool result starts true, errMsg starts null, the work runs in a try block, and a
 * Valraria.Data.MxException turns into a false result plus an ErrorMessage carrying the
 * exception's ErrorMessage and ErrorDetail. Three of the methods get their data through
 * GetAddressBookMaster; the group and document methods then open an access object from the
 * caller's login string. DocumentAccessInsert fills a new Valraria.Data.Document only where its
 * fields are modifiable, inserts it, and then copies every field's value and metadata back into
 * the caller's Document. Exceptions of any other type are not caught here and leave the method.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

	/// <summary>
	/// Returns the members of the group named by groupKey as a GroupMember array in ReturnValue,
	/// copying only GroupId, UserName, User and Group from each list entry, in list order. If the
	/// MxException is raised before the array is allocated, ReturnValue keeps whatever the caller
	/// sent in.
	/// </summary>
	[WebMethod]
	public bool GroupAccessGetGroupMemberList(string sLoginString, string groupKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg)
	{
		// Only the catch block clears success, and errMsg is an out parameter, so it must be
		// assigned on every path; null here means no error.
		bool success = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.GroupAccess groupAccess = addressBookMaster.CreateGroupAccess(sLoginString);
			// Field labels are switched off before the query; the copy loop below never reads
			// labels, only the four member properties.
			groupAccess.PopulateFieldLabels = false;
			Valraria.Data.GroupMemberList groupMemberList = groupAccess.GetGroupMemberList(groupKey);
			// The array is sized from Count, so an empty member list gives a zero-length array
			// rather than null; with Count 3 the loop fills indices 0, 1 and 2.
			ReturnValue = new GroupMember[groupMemberList.Count];
			for (int i = 0; i < groupMemberList.Count; i++)
			{
				ReturnValue[i] = new GroupMember();
				ReturnValue[i].GroupId = groupMemberList[i].GroupId;
				ReturnValue[i].UserName = groupMemberList[i].UserName;
				ReturnValue[i].User = groupMemberList[i].User;
				ReturnValue[i].Group = groupMemberList[i].Group;
			}
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// Callers must check this result before trusting ReturnValue, since a failure still leaves
		// ReturnValue assigned from its prior state.
		return success;
	}

	/// <summary>
	/// Takes no login string and opens no access object; it asks the address book master directly
	/// and passes its bool answer out through ReturnValue.
	/// </summary>
	[WebMethod]
	public bool AddressBookMasterGetCurrentRequiresAuthentication(ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
			ReturnValue = addressBookMaster.GetCurrentRequiresAuthentication();
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Inserts a new document under sParentKey with the file name and bytes given, then writes the
	/// stored document's values and field metadata back into pDocument.
	/// </summary>
	[WebMethod]
	public bool DocumentAccessInsert(string sLoginString, ref Document pDocument, string sParentKey, string sFilename, byte[] pArray, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
			Valraria.Data.DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
			documentAccess.PopulateFieldLabels = false;
			// The Modifiable flags tested below belong to this server-side object, not to
			// pDocument, so a field the server marks unmodifiable keeps its own value whatever the
			// client sends.
			Valraria.Data.Document document = new Valraria.Data.Document(sParentKey);
			// RecordId, IsANote, DocumentBytes and Type are copied without a null or empty check,
			// while the string-like fields below are copied only when non-empty.
			if (document.RecordId.Modifiable)
			{
				document.RecordId.Value = pDocument.RecordId.Value;
				document.RecordId.Tag = pDocument.RecordId.Tag;
			}
			if (document.Owner.Modifiable)
			{
				// A null or empty client value leaves the server-side default in place, yet the
				// Tag is still copied; for example an Owner of "" with Tag set keeps the default
				// owner but takes the client's Tag.
				if (pDocument.Owner.Value != null && pDocument.Owner.Value != "")
				{
					document.Owner.Value = pDocument.Owner.Value;
				}
				document.Owner.Tag = pDocument.Owner.Tag;
			}
			if (document.Description.Modifiable)
			{
				if (pDocument.Description.Value != null && pDocument.Description.Value != "")
				{
					document.Description.Value = pDocument.Description.Value;
				}
				document.Description.Tag = pDocument.Description.Tag;
			}
			// The three date parts are checked one by one; a non-empty Value is assigned after
			// TimeValue and DateValue, so when all three are sent the whole Value is the last
			// write.
			if (document.DateTime.Modifiable)
			{
				if (pDocument.DateTime.TimeValue != null && pDocument.DateTime.TimeValue != "")
				{
					document.DateTime.TimeValue = pDocument.DateTime.TimeValue;
				}
				if (pDocument.DateTime.DateValue != null && pDocument.DateTime.DateValue != "")
				{
					document.DateTime.DateValue = pDocument.DateTime.DateValue;
				}
				if (pDocument.DateTime.Value != null && pDocument.DateTime.Value != "")
				{
					document.DateTime.Value = pDocument.DateTime.Value;
				}
				document.DateTime.Tag = pDocument.DateTime.Tag;
			}
			if (document.Creator.Modifiable)
			{
				if (pDocument.Creator.Value != null && pDocument.Creator.Value != "")
				{
					document.Creator.Value = pDocument.Creator.Value;
				}
				document.Creator.Tag = pDocument.Creator.Tag;
			}
			if (document.IsANote.Modifiable)
			{
				document.IsANote.Value = pDocument.IsANote.Value;
				document.IsANote.Tag = pDocument.IsANote.Tag;
			}
			if (document.NoteText.Modifiable)
			{
				if (pDocument.NoteText.Value != null && pDocument.NoteText.Value != "")
				{
					document.NoteText.Value = pDocument.NoteText.Value;
				}
				document.NoteText.Tag = pDocument.NoteText.Tag;
			}
			if (document.LongDescription.Modifiable)
			{
				if (pDocument.LongDescription.Value != null && pDocument.LongDescription.Value != "")
				{
					document.LongDescription.Value = pDocument.LongDescription.Value;
				}
				document.LongDescription.Tag = pDocument.LongDescription.Tag;
			}
			if (document.DocumentBytes.Modifiable)
			{
				document.DocumentBytes.Value = pDocument.DocumentBytes.Value;
				document.DocumentBytes.Tag = pDocument.DocumentBytes.Tag;
			}
			if (document.Category.Modifiable)
			{
				if (pDocument.Category.Value != null && pDocument.Category.Value != "")
				{
					document.Category.Value = pDocument.Category.Value;
				}
				document.Category.Tag = pDocument.Category.Tag;
			}
			if (document.Type.Modifiable)
			{
				document.Type.Value = pDocument.Type.Value;
				document.Type.Tag = pDocument.Type.Tag;
			}
			// The file name and byte array go to Insert as separate arguments from the
			// DocumentBytes field. Nothing before this call writes to pDocument, so if Insert
			// throws an MxException the caller's document comes back unchanged.
			documentAccess.Insert(document, sFilename, pArray);
			// From here on pDocument is overwritten with the server's view: values, limits, option
			// list settings, mandatory and modifiable flags, resource ids, labels, names and tags,
			// including fields the client was not allowed to set.
			pDocument.RecordId.Value = document.RecordId.Value;
			pDocument.RecordId.MaximumValue = document.RecordId.MaximumValue;
			pDocument.RecordId.MinimumValue = document.RecordId.MinimumValue;
			pDocument.RecordId.Key = document.RecordId.Key;
			pDocument.RecordId.OptionListDefined = document.RecordId.OptionListDefined;
			pDocument.RecordId.OptionListExclusive = document.RecordId.OptionListExclusive;
			pDocument.RecordId.Mandatory = document.RecordId.Mandatory;
			pDocument.RecordId.OptionListId = document.RecordId.OptionListId;
			pDocument.RecordId.ResourceId = document.RecordId.ResourceId;
			pDocument.RecordId.Modifiable = document.RecordId.Modifiable;
			pDocument.RecordId.FieldLabel = document.RecordId.FieldLabel;
			pDocument.RecordId.FieldName = document.RecordId.FieldName;
			pDocument.RecordId.Tag = document.RecordId.Tag;
			// String-like fields such as Owner carry character limits and user or group key flags
			// in place of the minimum and maximum values used by RecordId.
			pDocument.Owner.Modifiable = document.Owner.Modifiable;
			pDocument.Owner.MustBeUserOrGroupKey = document.Owner.MustBeUserOrGroupKey;
			pDocument.Owner.MustBeUserKey = document.Owner.MustBeUserKey;
			pDocument.Owner.MaximumCharacters = document.Owner.MaximumCharacters;
			pDocument.Owner.MinimumCharacters = document.Owner.MinimumCharacters;
			pDocument.Owner.Value = document.Owner.Value;
			pDocument.Owner.Key = document.Owner.Key;
			pDocument.Owner.OptionListDefined = document.Owner.OptionListDefined;
			pDocument.Owner.OptionListExclusive = document.Owner.OptionListExclusive;
			pDocument.Owner.Mandatory = document.Owner.Mandatory;
			pDocument.Owner.OptionListId = document.Owner.OptionListId;
			pDocument.Owner.ResourceId = document.Owner.ResourceId;
			pDocument.Owner.FieldLabel = document.Owner.FieldLabel;
			pDocument.Owner.FieldName = document.Owner.FieldName;
			pDocument.Owner.Tag = document.Owner.Tag;
			pDocument.Description.Modifiable = document.Description.Modifiable;
			pDocument.Description.MustBeUserOrGroupKey = document.Description.MustBeUserOrGroupKey;
			pDocument.Description.MustBeUserKey = document.Description.MustBeUserKey;
			pDocument.Description.MaximumCharacters = document.Description.MaximumCharacters;
			pDocument.Description.MinimumCharacters = document.Description.MinimumCharacters;
			pDocument.Description.Value = document.Description.Value;
			pDocument.Description.Key = document.Description.Key;
			pDocument.Description.OptionListDefined = document.Description.OptionListDefined;
			pDocument.Description.OptionListExclusive = document.Description.OptionListExclusive;
			pDocument.Description.Mandatory = document.Description.Mandatory;
			pDocument.Description.OptionListId = document.Description.OptionListId;
			pDocument.Description.ResourceId = document.Description.ResourceId;
			pDocument.Description.FieldLabel = document.Description.FieldLabel;
			pDocument.Description.FieldName = document.Description.FieldName;
			pDocument.Description.Tag = document.Description.Tag;
			// The date field also reports whether a null value is allowed, along with its separate
			// time and date parts.
			pDocument.DateTime.NullPossible = document.DateTime.NullPossible;
			pDocument.DateTime.TimeValue = document.DateTime.TimeValue;
			pDocument.DateTime.DateValue = document.DateTime.DateValue;
			pDocument.DateTime.Value = document.DateTime.Value;
			// The pattern comes from the static MxDateTime.MxDateTimePattern, not from this
			// document's field, so every document returns the same pattern.
			pDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			pDocument.DateTime.Key = document.DateTime.Key;
			pDocument.DateTime.OptionListDefined = document.DateTime.OptionListDefined;
			pDocument.DateTime.OptionListExclusive = document.DateTime.OptionListExclusive;
			pDocument.DateTime.Mandatory = document.DateTime.Mandatory;
			pDocument.DateTime.OptionListId = document.DateTime.OptionListId;
			pDocument.DateTime.ResourceId = document.DateTime.ResourceId;
			pDocument.DateTime.Modifiable = document.DateTime.Modifiable;
			pDocument.DateTime.FieldLabel = document.DateTime.FieldLabel;
			pDocument.DateTime.FieldName = document.DateTime.FieldName;
			pDocument.DateTime.Tag = document.DateTime.Tag;
			pDocument.Creator.Modifiable = document.Creator.Modifiable;
			pDocument.Creator.MustBeUserOrGroupKey = document.Creator.MustBeUserOrGroupKey;
			pDocument.Creator.MustBeUserKey = document.Creator.MustBeUserKey;
			pDocument.Creator.MaximumCharacters = document.Creator.MaximumCharacters;
			pDocument.Creator.MinimumCharacters = document.Creator.MinimumCharacters;
			pDocument.Creator.Value = document.Creator.Value;
			pDocument.Creator.Key = document.Creator.Key;
			pDocument.Creator.OptionListDefined = document.Creator.OptionListDefined;
			pDocument.Creator.OptionListExclusive = document.Creator.OptionListExclusive;
			pDocument.Creator.Mandatory = document.Creator.Mandatory;
			pDocument.Creator.OptionListId = document.Creator.OptionListId;
			pDocument.Creator.ResourceId = document.Creator.ResourceId;
			pDocument.Creator.FieldLabel = document.Creator.FieldLabel;
			pDocument.Creator.FieldName = document.Creator.FieldName;
			pDocument.Creator.Tag = document.Creator.Tag;
			// IsANote, like RecordId, DocumentBytes and Type, returns minimum and maximum values
			// rather than character limits.
			pDocument.IsANote.Value = document.IsANote.Value;
			pDocument.IsANote.MaximumValue = document.IsANote.MaximumValue;
			pDocument.IsANote.MinimumValue = document.IsANote.MinimumValue;
			pDocument.IsANote.Key = document.IsANote.Key;
			pDocument.IsANote.OptionListDefined = document.IsANote.OptionListDefined;
			pDocument.IsANote.OptionListExclusive = document.IsANote.OptionListExclusive;
			pDocument.IsANote.Mandatory = document.IsANote.Mandatory;
			pDocument.IsANote.OptionListId = document.IsANote.OptionListId;
			pDocument.IsANote.ResourceId = document.IsANote.ResourceId;
			pDocument.IsANote.Modifiable = document.IsANote.Modifiable;
			pDocument.IsANote.FieldLabel = document.IsANote.FieldLabel;
			pDocument.IsANote.FieldName = document.IsANote.FieldName;
			pDocument.IsANote.Tag = document.IsANote.Tag;
			pDocument.NoteText.Modifiable = document.NoteText.Modifiable;
			pDocument.NoteText.MustBeUserOrGroupKey = document.NoteText.MustBeUserOrGroupKey;
			pDocument.NoteText.MustBeUserKey = document.NoteText.MustBeUserKey;
			pDocument.NoteText.MaximumCharacters = document.NoteText.MaximumCharacters;
			pDocument.NoteText.MinimumCharacters = document.NoteText.MinimumCharacters;
			pDocument.NoteText.Value = document.NoteText.Value;
			pDocument.NoteText.Key = document.NoteText.Key;
			pDocument.NoteText.OptionListDefined = document.NoteText.OptionListDefined;
			pDocument.NoteText.OptionListExclusive = document.NoteText.OptionListExclusive;
			pDocument.NoteText.Mandatory = document.NoteText.Mandatory;
			pDocument.NoteText.OptionListId = document.NoteText.OptionListId;
			pDocument.NoteText.ResourceId = document.NoteText.ResourceId;
			pDocument.NoteText.FieldLabel = document.NoteText.FieldLabel;
			pDocument.NoteText.FieldName = document.NoteText.FieldName;
			pDocument.NoteText.Tag = document.NoteText.Tag;
			pDocument.LongDescription.Modifiable = document.LongDescription.Modifiable;
			pDocument.LongDescription.MustBeUserOrGroupKey = document.LongDescription.MustBeUserOrGroupKey;
			pDocument.LongDescription.MustBeUserKey = document.LongDescription.MustBeUserKey;
			pDocument.LongDescription.MaximumCharacters = document.LongDescription.MaximumCharacters;
			pDocument.LongDescription.MinimumCharacters = document.LongDescription.MinimumCharacters;
			pDocument.LongDescription.Value = document.LongDescription.Value;
			pDocument.LongDescription.Key = document.LongDescription.Key;
			pDocument.LongDescription.OptionListDefined = document.LongDescription.OptionListDefined;
			pDocument.LongDescription.OptionListExclusive = document.LongDescription.OptionListExclusive;
			pDocument.LongDescription.Mandatory = document.LongDescription.Mandatory;
			pDocument.LongDescription.OptionListId = document.LongDescription.OptionListId;
			pDocument.LongDescription.ResourceId = document.LongDescription.ResourceId;
			pDocument.LongDescription.FieldLabel = document.LongDescription.FieldLabel;
			pDocument.LongDescription.FieldName = document.LongDescription.FieldName;
			pDocument.LongDescription.Tag = document.LongDescription.Tag;
			// The stored DocumentBytes value is written back too, so the caller sees what the
			// server holds for this field after Insert.
			pDocument.DocumentBytes.Value = document.DocumentBytes.Value;
			pDocument.DocumentBytes.MaximumValue = document.DocumentBytes.MaximumValue;
			pDocument.DocumentBytes.MinimumValue = document.DocumentBytes.MinimumValue;
			pDocument.DocumentBytes.Key = document.DocumentBytes.Key;
			pDocument.DocumentBytes.OptionListDefined = document.DocumentBytes.OptionListDefined;
			pDocument.DocumentBytes.OptionListExclusive = document.DocumentBytes.OptionListExclusive;
			pDocument.DocumentBytes.Mandatory = document.DocumentBytes.Mandatory;
			pDocument.DocumentBytes.OptionListId = document.DocumentBytes.OptionListId;
			pDocument.DocumentBytes.ResourceId = document.DocumentBytes.ResourceId;
			pDocument.DocumentBytes.Modifiable = document.DocumentBytes.Modifiable;
			pDocument.DocumentBytes.FieldLabel = document.DocumentBytes.FieldLabel;
			pDocument.DocumentBytes.FieldName = document.DocumentBytes.FieldName;
			pDocument.DocumentBytes.Tag = document.DocumentBytes.Tag;
			pDocument.Category.Modifiable = document.Category.Modifiable;
			pDocument.Category.MustBeUserOrGroupKey = document.Category.MustBeUserOrGroupKey;
			pDocument.Category.MustBeUserKey = document.Category.MustBeUserKey;
			pDocument.Category.MaximumCharacters = document.Category.MaximumCharacters;
			pDocument.Category.MinimumCharacters = document.Category.MinimumCharacters;
			pDocument.Category.Value = document.Category.Value;
			pDocument.Category.Key = document.Category.Key;
			pDocument.Category.OptionListDefined = document.Category.OptionListDefined;
			pDocument.Category.OptionListExclusive = document.Category.OptionListExclusive;
			pDocument.Category.Mandatory = document.Category.Mandatory;
			pDocument.Category.OptionListId = document.Category.OptionListId;
			pDocument.Category.ResourceId = document.Category.ResourceId;
			pDocument.Category.FieldLabel = document.Category.FieldLabel;
			pDocument.Category.FieldName = document.Category.FieldName;
			pDocument.Category.Tag = document.Category.Tag;
			// Type is the last field copied; like IsANote, its value was taken from the client
			// without an emptiness check.
			pDocument.Type.Value = document.Type.Value;
			pDocument.Type.MaximumValue = document.Type.MaximumValue;
			pDocument.Type.MinimumValue = document.Type.MinimumValue;
			pDocument.Type.Key = document.Type.Key;
			pDocument.Type.OptionListDefined = document.Type.OptionListDefined;
			pDocument.Type.OptionListExclusive = document.Type.OptionListExclusive;
			pDocument.Type.Mandatory = document.Type.Mandatory;
			pDocument.Type.OptionListId = document.Type.OptionListId;
			pDocument.Type.ResourceId = document.Type.ResourceId;
			pDocument.Type.Modifiable = document.Type.Modifiable;
			pDocument.Type.FieldLabel = document.Type.FieldLabel;
			pDocument.Type.FieldName = document.Type.FieldName;
			pDocument.Type.Tag = document.Type.Tag;
			// The document-level Key is separate from the per-field Key values above and is copied
			// back as well.
			pDocument.Key = document.Key;
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	/// <summary>
	/// Builds a search string from a field name and search text through the static
	/// MxSearchString.MakeNLIKE; it needs no login string and no address book master, and only an
	/// MxException is turned into an ErrorMessage.
	/// </summary>
	[WebMethod]
	public bool MxSearchStringMakeNLIKE(string sFieldName, string sSearch, ref string ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			ReturnValue = Valraria.Data.MxSearchString.MakeNLIKE(sFieldName, sSearch);
		}
		catch (Valraria.Data.MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
}
