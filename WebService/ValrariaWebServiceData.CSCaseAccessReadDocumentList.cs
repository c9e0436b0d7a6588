/*
 * Exposes a SOAP web method that signs in with a login string, reads the document list of one case
 * and returns it to the caller as an array of `Document` objects. The list is read through a
 * case-access object created from the address book master, and each entry is copied member by
 * member into a fresh `Document`. Success is reported by the boolean result. A failure raised as
 * `MxException` comes back through the `errMsg` out parameter instead of as a fault.
 */
using System;
using System.Web;
using System.Web.Services;

using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
	/// <summary>
	/// Any exception other than `MxException` is not caught here and leaves the method, so the
	/// framework reports it as a fault rather than through `errMsg`.
	/// </summary>
	[WebMethod]
	public bool CSCaseAccessReadDocumentList(string sLoginString, string sCSCaseKey, ref Document[] ReturnValue, out ErrorMessage errMsg)
	{
		// Starts out true and is cleared only in the `MxException` handler, so every path that
		// completes the copy returns true.
		bool bOk = true;
		// An out parameter must be assigned on every path; null here means no error, and it is
		// replaced only when an `MxException` is caught.
		errMsg = null;

		// `ReturnValue` is assigned inside this block before the copy loop runs. If the read
		// itself throws, the caller's original array is left untouched. If a later copy step
		// throws, the caller gets an array whose later slots are still null.
		try
		{
			// The address book master is the entry point from which the case-access object is
			// created on the next line.
			AddressBookMaster abm = GetAddressBookMaster();

			// The login string is handed over unchanged; this method does no checking of its own,
			// so any rejection of the login surfaces as an exception from these calls.
			CSCaseAccess csa = abm.CreateCSCaseAccess(sLoginString);

			// This flag is set before the read on the next line, so it applies to that read. The
			// `FieldLabel` values copied below are whatever the read produced under this setting.
			csa.PopulateFieldLabels = false;

			// The returned list is indexed with `docList[i]` and sized with `Count`; a null list
			// would throw outside the `MxException` handler.
			DocumentList docList = csa.ReadDocumentList(sCSCaseKey);

			// Creating an array Document instances with the same number as returned with doc list
			ReturnValue = new Document[docList.Count];

			// Transfering doc list objects to the output parameter doc instances.
			for (int i = 0; i < docList.Count; ++i)
			{
				// The assignments below write straight into `RecordId`, `Owner` and the other
				// members of this new object. They therefore depend on a freshly constructed
				// `Document` already holding those member objects.
				ReturnValue[i] = new Document();

				// `RecordId`, `IsANote`, `DocumentBytes` and `Type` share one shape: `Value`,
				// `MaximumValue`, `MinimumValue`, then the common option-list, flag, label, name
				// and tag members. Each of these four blocks copies those thirteen members in the
				// same order.
				ReturnValue[i].RecordId.Value = docList[i].RecordId.Value;
				ReturnValue[i].RecordId.MaximumValue = docList[i].RecordId.MaximumValue;
				ReturnValue[i].RecordId.MinimumValue = docList[i].RecordId.MinimumValue;
				ReturnValue[i].RecordId.Key = docList[i].RecordId.Key;
				ReturnValue[i].RecordId.OptionListDefined = docList[i].RecordId.OptionListDefined;
				ReturnValue[i].RecordId.OptionListExclusive = docList[i].RecordId.OptionListExclusive;
				ReturnValue[i].RecordId.Mandatory = docList[i].RecordId.Mandatory;
				ReturnValue[i].RecordId.OptionListId = docList[i].RecordId.OptionListId;
				ReturnValue[i].RecordId.ResourceId = docList[i].RecordId.ResourceId;
				ReturnValue[i].RecordId.Modifiable = docList[i].RecordId.Modifiable;
				ReturnValue[i].RecordId.FieldLabel = docList[i].RecordId.FieldLabel;
				ReturnValue[i].RecordId.FieldName = docList[i].RecordId.FieldName;
				ReturnValue[i].RecordId.Tag = docList[i].RecordId.Tag;
				// `Owner`, `Description`, `Creator`, `NoteText`, `LongDescription` and `Category`
				// share a second shape. They start with the user or group key flags and the
				// character limits, followed by `Value` and the same common members.
				ReturnValue[i].Owner.MustBeUserOrGroupKey = docList[i].Owner.MustBeUserOrGroupKey;
				ReturnValue[i].Owner.MustBeUserKey = docList[i].Owner.MustBeUserKey;
				ReturnValue[i].Owner.MaximumCharacters = docList[i].Owner.MaximumCharacters;
				ReturnValue[i].Owner.MinimumCharacters = docList[i].Owner.MinimumCharacters;
				ReturnValue[i].Owner.Value = docList[i].Owner.Value;
				ReturnValue[i].Owner.Key = docList[i].Owner.Key;
				ReturnValue[i].Owner.OptionListDefined = docList[i].Owner.OptionListDefined;
				ReturnValue[i].Owner.OptionListExclusive = docList[i].Owner.OptionListExclusive;
				ReturnValue[i].Owner.Mandatory = docList[i].Owner.Mandatory;
				ReturnValue[i].Owner.OptionListId = docList[i].Owner.OptionListId;
				ReturnValue[i].Owner.ResourceId = docList[i].Owner.ResourceId;
				ReturnValue[i].Owner.Modifiable = docList[i].Owner.Modifiable;
				ReturnValue[i].Owner.FieldLabel = docList[i].Owner.FieldLabel;
				ReturnValue[i].Owner.FieldName = docList[i].Owner.FieldName;
				ReturnValue[i].Owner.Tag = docList[i].Owner.Tag;
				// The description block copies the same fifteen members as `Owner`. A member added
				// to one of these field types must be added to each block of that shape, or the
				// caller receives its default value.
				ReturnValue[i].Description.MustBeUserOrGroupKey = docList[i].Description.MustBeUserOrGroupKey;
				ReturnValue[i].Description.MustBeUserKey = docList[i].Description.MustBeUserKey;
				ReturnValue[i].Description.MaximumCharacters = docList[i].Description.MaximumCharacters;
				ReturnValue[i].Description.MinimumCharacters = docList[i].Description.MinimumCharacters;
				ReturnValue[i].Description.Value = docList[i].Description.Value;
				ReturnValue[i].Description.Key = docList[i].Description.Key;
				ReturnValue[i].Description.OptionListDefined = docList[i].Description.OptionListDefined;
				ReturnValue[i].Description.OptionListExclusive = docList[i].Description.OptionListExclusive;
				ReturnValue[i].Description.Mandatory = docList[i].Description.Mandatory;
				ReturnValue[i].Description.OptionListId = docList[i].Description.OptionListId;
				ReturnValue[i].Description.ResourceId = docList[i].Description.ResourceId;
				ReturnValue[i].Description.Modifiable = docList[i].Description.Modifiable;
				ReturnValue[i].Description.FieldLabel = docList[i].Description.FieldLabel;
				ReturnValue[i].Description.FieldName = docList[i].Description.FieldName;
				ReturnValue[i].Description.Tag = docList[i].Description.Tag;
				// `DateTime` has a third shape that carries `NullPossible`, `TimeValue` and
				// `DateValue` alongside `Value`.
				ReturnValue[i].DateTime.NullPossible = docList[i].DateTime.NullPossible;
				ReturnValue[i].DateTime.TimeValue = docList[i].DateTime.TimeValue;
				ReturnValue[i].DateTime.DateValue = docList[i].DateTime.DateValue;
				ReturnValue[i].DateTime.Value = docList[i].DateTime.Value;
				// This is the only assignment in the loop not read from `docList[i]`. The pattern
				// comes from the static `MxDateTimePattern` on `Valraria.Data.MxDateTime`, so
				// every returned document carries the same value.
				ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
				ReturnValue[i].DateTime.Key = docList[i].DateTime.Key;
				ReturnValue[i].DateTime.OptionListDefined = docList[i].DateTime.OptionListDefined;
				ReturnValue[i].DateTime.OptionListExclusive = docList[i].DateTime.OptionListExclusive;
				ReturnValue[i].DateTime.Mandatory = docList[i].DateTime.Mandatory;
				ReturnValue[i].DateTime.OptionListId = docList[i].DateTime.OptionListId;
				ReturnValue[i].DateTime.ResourceId = docList[i].DateTime.ResourceId;
				ReturnValue[i].DateTime.Modifiable = docList[i].DateTime.Modifiable;
				ReturnValue[i].DateTime.FieldLabel = docList[i].DateTime.FieldLabel;
				ReturnValue[i].DateTime.FieldName = docList[i].DateTime.FieldName;
				ReturnValue[i].DateTime.Tag = docList[i].DateTime.Tag;
				// The creator block uses the same shape and order as `Owner` and `Description`.
				ReturnValue[i].Creator.MustBeUserOrGroupKey = docList[i].Creator.MustBeUserOrGroupKey;
				ReturnValue[i].Creator.MustBeUserKey = docList[i].Creator.MustBeUserKey;
				ReturnValue[i].Creator.MaximumCharacters = docList[i].Creator.MaximumCharacters;
				ReturnValue[i].Creator.MinimumCharacters = docList[i].Creator.MinimumCharacters;
				ReturnValue[i].Creator.Value = docList[i].Creator.Value;
				ReturnValue[i].Creator.Key = docList[i].Creator.Key;
				ReturnValue[i].Creator.OptionListDefined = docList[i].Creator.OptionListDefined;
				ReturnValue[i].Creator.OptionListExclusive = docList[i].Creator.OptionListExclusive;
				ReturnValue[i].Creator.Mandatory = docList[i].Creator.Mandatory;
				ReturnValue[i].Creator.OptionListId = docList[i].Creator.OptionListId;
				ReturnValue[i].Creator.ResourceId = docList[i].Creator.ResourceId;
				ReturnValue[i].Creator.Modifiable = docList[i].Creator.Modifiable;
				ReturnValue[i].Creator.FieldLabel = docList[i].Creator.FieldLabel;
				ReturnValue[i].Creator.FieldName = docList[i].Creator.FieldName;
				ReturnValue[i].Creator.Tag = docList[i].Creator.Tag;
				// `IsANote` follows the `RecordId` shape, with minimum and maximum value limits
				// instead of character limits.
				ReturnValue[i].IsANote.Value = docList[i].IsANote.Value;
				ReturnValue[i].IsANote.MaximumValue = docList[i].IsANote.MaximumValue;
				ReturnValue[i].IsANote.MinimumValue = docList[i].IsANote.MinimumValue;
				ReturnValue[i].IsANote.Key = docList[i].IsANote.Key;
				ReturnValue[i].IsANote.OptionListDefined = docList[i].IsANote.OptionListDefined;
				ReturnValue[i].IsANote.OptionListExclusive = docList[i].IsANote.OptionListExclusive;
				ReturnValue[i].IsANote.Mandatory = docList[i].IsANote.Mandatory;
				ReturnValue[i].IsANote.OptionListId = docList[i].IsANote.OptionListId;
				ReturnValue[i].IsANote.ResourceId = docList[i].IsANote.ResourceId;
				ReturnValue[i].IsANote.Modifiable = docList[i].IsANote.Modifiable;
				ReturnValue[i].IsANote.FieldLabel = docList[i].IsANote.FieldLabel;
				ReturnValue[i].IsANote.FieldName = docList[i].IsANote.FieldName;
				ReturnValue[i].IsANote.Tag = docList[i].IsANote.Tag;
				// The note text block copies the same fifteen members as the other text-shaped
				// fields.
				ReturnValue[i].NoteText.MustBeUserOrGroupKey = docList[i].NoteText.MustBeUserOrGroupKey;
				ReturnValue[i].NoteText.MustBeUserKey = docList[i].NoteText.MustBeUserKey;
				ReturnValue[i].NoteText.MaximumCharacters = docList[i].NoteText.MaximumCharacters;
				ReturnValue[i].NoteText.MinimumCharacters = docList[i].NoteText.MinimumCharacters;
				ReturnValue[i].NoteText.Value = docList[i].NoteText.Value;
				ReturnValue[i].NoteText.Key = docList[i].NoteText.Key;
				ReturnValue[i].NoteText.OptionListDefined = docList[i].NoteText.OptionListDefined;
				ReturnValue[i].NoteText.OptionListExclusive = docList[i].NoteText.OptionListExclusive;
				ReturnValue[i].NoteText.Mandatory = docList[i].NoteText.Mandatory;
				ReturnValue[i].NoteText.OptionListId = docList[i].NoteText.OptionListId;
				ReturnValue[i].NoteText.ResourceId = docList[i].NoteText.ResourceId;
				ReturnValue[i].NoteText.Modifiable = docList[i].NoteText.Modifiable;
				ReturnValue[i].NoteText.FieldLabel = docList[i].NoteText.FieldLabel;
				ReturnValue[i].NoteText.FieldName = docList[i].NoteText.FieldName;
				ReturnValue[i].NoteText.Tag = docList[i].NoteText.Tag;
				// The long description block is another copy of the text-shaped pattern.
				ReturnValue[i].LongDescription.MustBeUserOrGroupKey = docList[i].LongDescription.MustBeUserOrGroupKey;
				ReturnValue[i].LongDescription.MustBeUserKey = docList[i].LongDescription.MustBeUserKey;
				ReturnValue[i].LongDescription.MaximumCharacters = docList[i].LongDescription.MaximumCharacters;
				ReturnValue[i].LongDescription.MinimumCharacters = docList[i].LongDescription.MinimumCharacters;
				ReturnValue[i].LongDescription.Value = docList[i].LongDescription.Value;
				ReturnValue[i].LongDescription.Key = docList[i].LongDescription.Key;
				ReturnValue[i].LongDescription.OptionListDefined = docList[i].LongDescription.OptionListDefined;
				ReturnValue[i].LongDescription.OptionListExclusive = docList[i].LongDescription.OptionListExclusive;
				ReturnValue[i].LongDescription.Mandatory = docList[i].LongDescription.Mandatory;
				ReturnValue[i].LongDescription.OptionListId = docList[i].LongDescription.OptionListId;
				ReturnValue[i].LongDescription.ResourceId = docList[i].LongDescription.ResourceId;
				ReturnValue[i].LongDescription.Modifiable = docList[i].LongDescription.Modifiable;
				ReturnValue[i].LongDescription.FieldLabel = docList[i].LongDescription.FieldLabel;
				ReturnValue[i].LongDescription.FieldName = docList[i].LongDescription.FieldName;
				ReturnValue[i].LongDescription.Tag = docList[i].LongDescription.Tag;
				// Only the members of the `DocumentBytes` field object are copied, through the
				// same `RecordId`-shaped block; `Value` is assigned as it stands, with no
				// conversion here.
				ReturnValue[i].DocumentBytes.Value = docList[i].DocumentBytes.Value;
				ReturnValue[i].DocumentBytes.MaximumValue = docList[i].DocumentBytes.MaximumValue;
				ReturnValue[i].DocumentBytes.MinimumValue = docList[i].DocumentBytes.MinimumValue;
				ReturnValue[i].DocumentBytes.Key = docList[i].DocumentBytes.Key;
				ReturnValue[i].DocumentBytes.OptionListDefined = docList[i].DocumentBytes.OptionListDefined;
				ReturnValue[i].DocumentBytes.OptionListExclusive = docList[i].DocumentBytes.OptionListExclusive;
				ReturnValue[i].DocumentBytes.Mandatory = docList[i].DocumentBytes.Mandatory;
				ReturnValue[i].DocumentBytes.OptionListId = docList[i].DocumentBytes.OptionListId;
				ReturnValue[i].DocumentBytes.ResourceId = docList[i].DocumentBytes.ResourceId;
				ReturnValue[i].DocumentBytes.Modifiable = docList[i].DocumentBytes.Modifiable;
				ReturnValue[i].DocumentBytes.FieldLabel = docList[i].DocumentBytes.FieldLabel;
				ReturnValue[i].DocumentBytes.FieldName = docList[i].DocumentBytes.FieldName;
				ReturnValue[i].DocumentBytes.Tag = docList[i].DocumentBytes.Tag;
				// The category block is the last text-shaped field in the loop.
				ReturnValue[i].Category.MustBeUserOrGroupKey = docList[i].Category.MustBeUserOrGroupKey;
				ReturnValue[i].Category.MustBeUserKey = docList[i].Category.MustBeUserKey;
				ReturnValue[i].Category.MaximumCharacters = docList[i].Category.MaximumCharacters;
				ReturnValue[i].Category.MinimumCharacters = docList[i].Category.MinimumCharacters;
				ReturnValue[i].Category.Value = docList[i].Category.Value;
				ReturnValue[i].Category.Key = docList[i].Category.Key;
				ReturnValue[i].Category.OptionListDefined = docList[i].Category.OptionListDefined;
				ReturnValue[i].Category.OptionListExclusive = docList[i].Category.OptionListExclusive;
				ReturnValue[i].Category.Mandatory = docList[i].Category.Mandatory;
				ReturnValue[i].Category.OptionListId = docList[i].Category.OptionListId;
				ReturnValue[i].Category.ResourceId = docList[i].Category.ResourceId;
				ReturnValue[i].Category.Modifiable = docList[i].Category.Modifiable;
				ReturnValue[i].Category.FieldLabel = docList[i].Category.FieldLabel;
				ReturnValue[i].Category.FieldName = docList[i].Category.FieldName;
				ReturnValue[i].Category.Tag = docList[i].Category.Tag;
				// `Type` is the last value-shaped field copied.
				ReturnValue[i].Type.Value = docList[i].Type.Value;
				ReturnValue[i].Type.MaximumValue = docList[i].Type.MaximumValue;
				ReturnValue[i].Type.MinimumValue = docList[i].Type.MinimumValue;
				ReturnValue[i].Type.Key = docList[i].Type.Key;
				ReturnValue[i].Type.OptionListDefined = docList[i].Type.OptionListDefined;
				ReturnValue[i].Type.OptionListExclusive = docList[i].Type.OptionListExclusive;
				ReturnValue[i].Type.Mandatory = docList[i].Type.Mandatory;
				ReturnValue[i].Type.OptionListId = docList[i].Type.OptionListId;
				ReturnValue[i].Type.ResourceId = docList[i].Type.ResourceId;
				ReturnValue[i].Type.Modifiable = docList[i].Type.Modifiable;
				ReturnValue[i].Type.FieldLabel = docList[i].Type.FieldLabel;
				ReturnValue[i].Type.FieldName = docList[i].Type.FieldName;
				ReturnValue[i].Type.Tag = docList[i].Type.Tag;
				// The document's own `Key` sits on the `Document` itself rather than on a member
				// field, and it is assigned last.
				ReturnValue[i].Key = docList[i].Key;
			}
		}
		catch (MxException csex)
		{
			// Clearing the flag is the only way this method returns false.
			bOk = false;
			// A new `ErrorMessage` is built only on this path, so callers can treat a non-null
			// `errMsg` as a sign of failure.
			errMsg = new ErrorMessage();
			// `Detail` and `Message` come from the exception's `ErrorDetail` and `ErrorMessage`
			// properties.
			errMsg.Detail = csex.ErrorDetail;
			errMsg.Message = csex.ErrorMessage;
		}

		// On success, `ReturnValue` has exactly `docList.Count` entries. For example, a list of 3
		// gives indexes 0 to 2, and a list of 0 gives an empty array with a true result.
		return bOk;
	}
}
