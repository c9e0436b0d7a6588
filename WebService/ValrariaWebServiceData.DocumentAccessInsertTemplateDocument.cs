/*
 * Inserts one template document record through the Valraria.Data library for a SOAP caller. The
 * caller's object is copied field by field into a new library record, and the record goes to a
 * DocumentAccess built from the caller's login string. The record's state after the insert is then
 * copied back into the same caller object, which returns to the client as a ref parameter. An
 * MxException becomes a false return plus an ErrorMessage, and the out message stays null when the
 * call succeeds.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Exposed as a SOAP operation. It returns true with errMsg null when both the insert and the
    /// copy-back finish. It returns false with errMsg filled when an MxException is raised anywhere
    /// in the try block. Other exception types are not caught here and leave the method, and
    /// ASP.NET web services report them to the client as a SOAP fault, not as an ErrorMessage.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessInsertTemplateDocument(string sLoginString, ref TemplateDocument pTemplateDocument, out ErrorMessage errMsg) {
        // Starts as success, and only the MxException handler sets it false. A new failure path
        // must set it explicitly, or the caller will see true.
        bool bReturn = true;
        // An out parameter must be assigned on every path. Null here is the value that tells the
        // caller nothing went wrong.
        errMsg = null;
        try {
            // The master object supplies the factory for the access object below. Nothing about
            // the caller's document is involved until the access object exists.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The login string is passed through unchanged, and any check on it happens inside
            // CreateDocumentAccess. A rejection there reaches the caller as an ErrorMessage only
            // if it is thrown as an MxException.
            DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
            // Set on the access object before the insert so that it applies to that call. The
            // copy-back below still copies every FieldLabel from the record, so callers receive
            // whatever the record holds under this setting.
            documentAccess.PopulateFieldLabels = false;

            // A fresh library record is built instead of sending the caller's object, because the
            // caller's type is the web service's own serializable class, not the Valraria.Data
            // type the insert call expects.
            Valraria.Data.TemplateDocument workField = new Valraria.Data.TemplateDocument();
            // Only a non-empty caller key replaces the key the new record was created with. A Key
            // of "" is handled exactly like null, and in both cases the record keeps its own key.
            if (pTemplateDocument.Key != null && pTemplateDocument.Key.Length > 0) workField.ResetKey(pTemplateDocument.Key);
            // Every inbound copy checks the library record's Modifiable flag, not the caller's. A
            // field the library marks read-only keeps its default, and any value the caller sent
            // for it is dropped without an error. The copy-back later returns the flag that
            // applied, so the caller can see which fields were ignored.
            if (workField.RecordId.Modifiable) {
                // RecordId is copied without a null check, as are IsANote and DocumentBytes.
                // Whatever the caller sent replaces the record's default outright, unlike the
                // text-like fields that follow.
                workField.RecordId.Value = pTemplateDocument.RecordId.Value;
                workField.RecordId.Tag = pTemplateDocument.RecordId.Tag;
            }
            if (workField.Owner.Modifiable) {
                // A null caller value is skipped so the record keeps its default, but an empty
                // string is not null and is copied. Tag is copied unconditionally, so a null Tag
                // does overwrite the record's Tag.
                if (pTemplateDocument.Owner.Value != null) workField.Owner.Value = pTemplateDocument.Owner.Value;
                workField.Owner.Tag = pTemplateDocument.Owner.Tag;
            }
            if (workField.Description.Modifiable) {
                if (pTemplateDocument.Description.Value != null) workField.Description.Value = pTemplateDocument.Description.Value;
                workField.Description.Tag = pTemplateDocument.Description.Tag;
            }
            if (workField.DateTime.Modifiable) {
                // The time part, the date part and the combined Value are each applied only if
                // non-null, in that order. When the caller sends all three, Value's setter runs
                // last, after both parts have been set.
                if (pTemplateDocument.DateTime.TimeValue != null) workField.DateTime.TimeValue = pTemplateDocument.DateTime.TimeValue;
                if (pTemplateDocument.DateTime.DateValue != null) workField.DateTime.DateValue = pTemplateDocument.DateTime.DateValue;
                if (pTemplateDocument.DateTime.Value != null) workField.DateTime.Value = pTemplateDocument.DateTime.Value;
                // The DateTime Tag, like every other Tag, is copied whether or not any of the
                // three value forms was supplied.
                workField.DateTime.Tag = pTemplateDocument.DateTime.Tag;
            }
            if (workField.Creator.Modifiable) {
                if (pTemplateDocument.Creator.Value != null) workField.Creator.Value = pTemplateDocument.Creator.Value;
                workField.Creator.Tag = pTemplateDocument.Creator.Tag;
            }
            if (workField.IsANote.Modifiable) {
                // Copied without a null check, like RecordId, so the caller's value always reaches
                // the record when the field is modifiable.
                workField.IsANote.Value = pTemplateDocument.IsANote.Value;
                workField.IsANote.Tag = pTemplateDocument.IsANote.Tag;
            }
            if (workField.NoteText.Modifiable) {
                if (pTemplateDocument.NoteText.Value != null) workField.NoteText.Value = pTemplateDocument.NoteText.Value;
                workField.NoteText.Tag = pTemplateDocument.NoteText.Tag;
            }
            if (workField.LongDescription.Modifiable) {
                if (pTemplateDocument.LongDescription.Value != null) workField.LongDescription.Value = pTemplateDocument.LongDescription.Value;
                workField.LongDescription.Tag = pTemplateDocument.LongDescription.Tag;
            }
            if (workField.DocumentBytes.Modifiable) {
                // The document content is assigned directly with no null check. A caller that
                // sends no content passes that state straight to the record.
                workField.DocumentBytes.Value = pTemplateDocument.DocumentBytes.Value;
                workField.DocumentBytes.Tag = pTemplateDocument.DocumentBytes.Tag;
            }
            if (workField.Category.Modifiable) {
                if (pTemplateDocument.Category.Value != null) workField.Category.Value = pTemplateDocument.Category.Value;
                workField.Category.Tag = pTemplateDocument.Category.Tag;
            }
            if (workField.TemplateType.Modifiable) {
                if (pTemplateDocument.TemplateType.Value != null) workField.TemplateType.Value = pTemplateDocument.TemplateType.Value;
                workField.TemplateType.Tag = pTemplateDocument.TemplateType.Tag;
            }
            if (workField.TemplateText.Modifiable) {
                if (pTemplateDocument.TemplateText.Value != null) workField.TemplateText.Value = pTemplateDocument.TemplateText.Value;
                workField.TemplateText.Tag = pTemplateDocument.TemplateText.Tag;
            }

            // Text belongs to the record itself, not to one of its field objects, and no
            // Modifiable flag gates it. Apart from Key, it is the only record-level value copied
            // in.
            if (pTemplateDocument.Text != null) workField.Text = pTemplateDocument.Text;

            // This is the only call here that writes to storage. If it throws an MxException, none
            // of the copy-back below runs, and the caller's object returns as it was sent.
            documentAccess.InsertTemplateDocument(workField);

            // From here, the record's state after the insert is copied back into the caller's
            // object. This covers values the insert may have set, such as RecordId, and each
            // field's metadata: limits, option-list settings, mandatory and modifiable flags,
            // labels, names and tags. Fields the caller could not set because they were read-only
            // now carry the record's own values.
            pTemplateDocument.RecordId.Value = workField.RecordId.Value;
            pTemplateDocument.RecordId.MaximumValue = workField.RecordId.MaximumValue;
            pTemplateDocument.RecordId.MinimumValue = workField.RecordId.MinimumValue;
            pTemplateDocument.RecordId.Key = workField.RecordId.Key;
            pTemplateDocument.RecordId.OptionListDefined = workField.RecordId.OptionListDefined;
            pTemplateDocument.RecordId.OptionListExclusive = workField.RecordId.OptionListExclusive;
            pTemplateDocument.RecordId.Mandatory = workField.RecordId.Mandatory;
            pTemplateDocument.RecordId.OptionListId = workField.RecordId.OptionListId;
            pTemplateDocument.RecordId.ResourceId = workField.RecordId.ResourceId;
            pTemplateDocument.RecordId.Modifiable = workField.RecordId.Modifiable;
            pTemplateDocument.RecordId.FieldLabel = workField.RecordId.FieldLabel;
            pTemplateDocument.RecordId.FieldName = workField.RecordId.FieldName;
            pTemplateDocument.RecordId.Tag = workField.RecordId.Tag;
            // Text-like fields return MustBeUserOrGroupKey, MustBeUserKey and character limits.
            // RecordId, IsANote and DocumentBytes return MaximumValue and MinimumValue instead. A
            // new field added here should copy the same set of properties as the other fields of
            // its kind.
            pTemplateDocument.Owner.Modifiable = workField.Owner.Modifiable;
            pTemplateDocument.Owner.MustBeUserOrGroupKey = workField.Owner.MustBeUserOrGroupKey;
            pTemplateDocument.Owner.MustBeUserKey = workField.Owner.MustBeUserKey;
            pTemplateDocument.Owner.MaximumCharacters = workField.Owner.MaximumCharacters;
            pTemplateDocument.Owner.MinimumCharacters = workField.Owner.MinimumCharacters;
            // The value is returned even when it is null, unlike on the way in. A caller's
            // non-null Owner can therefore come back as the record's value after an insert that
            // changed or cleared it.
            pTemplateDocument.Owner.Value = workField.Owner.Value;
            pTemplateDocument.Owner.Key = workField.Owner.Key;
            pTemplateDocument.Owner.OptionListDefined = workField.Owner.OptionListDefined;
            pTemplateDocument.Owner.OptionListExclusive = workField.Owner.OptionListExclusive;
            pTemplateDocument.Owner.Mandatory = workField.Owner.Mandatory;
            pTemplateDocument.Owner.OptionListId = workField.Owner.OptionListId;
            pTemplateDocument.Owner.ResourceId = workField.Owner.ResourceId;
            pTemplateDocument.Owner.FieldLabel = workField.Owner.FieldLabel;
            pTemplateDocument.Owner.FieldName = workField.Owner.FieldName;
            pTemplateDocument.Owner.Tag = workField.Owner.Tag;
            pTemplateDocument.Description.Modifiable = workField.Description.Modifiable;
            pTemplateDocument.Description.MustBeUserOrGroupKey = workField.Description.MustBeUserOrGroupKey;
            pTemplateDocument.Description.MustBeUserKey = workField.Description.MustBeUserKey;
            pTemplateDocument.Description.MaximumCharacters = workField.Description.MaximumCharacters;
            pTemplateDocument.Description.MinimumCharacters = workField.Description.MinimumCharacters;
            pTemplateDocument.Description.Value = workField.Description.Value;
            pTemplateDocument.Description.Key = workField.Description.Key;
            pTemplateDocument.Description.OptionListDefined = workField.Description.OptionListDefined;
            pTemplateDocument.Description.OptionListExclusive = workField.Description.OptionListExclusive;
            pTemplateDocument.Description.Mandatory = workField.Description.Mandatory;
            pTemplateDocument.Description.OptionListId = workField.Description.OptionListId;
            pTemplateDocument.Description.ResourceId = workField.Description.ResourceId;
            pTemplateDocument.Description.FieldLabel = workField.Description.FieldLabel;
            pTemplateDocument.Description.FieldName = workField.Description.FieldName;
            pTemplateDocument.Description.Tag = workField.Description.Tag;
            // DateTime returns NullPossible and the three value forms. They are returned in the
            // same part-then-Value order used on the way in.
            pTemplateDocument.DateTime.Modifiable = workField.DateTime.Modifiable;
            pTemplateDocument.DateTime.NullPossible = workField.DateTime.NullPossible;
            pTemplateDocument.DateTime.TimeValue = workField.DateTime.TimeValue;
            pTemplateDocument.DateTime.DateValue = workField.DateTime.DateValue;
            pTemplateDocument.DateTime.Value = workField.DateTime.Value;
            // The pattern comes from a static member of MxDateTime, not from the record. Every
            // returned DateTime therefore carries the same library-wide pattern, whatever the
            // record holds.
            pTemplateDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTemplateDocument.DateTime.Key = workField.DateTime.Key;
            pTemplateDocument.DateTime.OptionListDefined = workField.DateTime.OptionListDefined;
            pTemplateDocument.DateTime.OptionListExclusive = workField.DateTime.OptionListExclusive;
            pTemplateDocument.DateTime.Mandatory = workField.DateTime.Mandatory;
            pTemplateDocument.DateTime.OptionListId = workField.DateTime.OptionListId;
            pTemplateDocument.DateTime.ResourceId = workField.DateTime.ResourceId;
            pTemplateDocument.DateTime.FieldLabel = workField.DateTime.FieldLabel;
            pTemplateDocument.DateTime.FieldName = workField.DateTime.FieldName;
            pTemplateDocument.DateTime.Tag = workField.DateTime.Tag;
            pTemplateDocument.Creator.Modifiable = workField.Creator.Modifiable;
            pTemplateDocument.Creator.MustBeUserOrGroupKey = workField.Creator.MustBeUserOrGroupKey;
            pTemplateDocument.Creator.MustBeUserKey = workField.Creator.MustBeUserKey;
            pTemplateDocument.Creator.MaximumCharacters = workField.Creator.MaximumCharacters;
            pTemplateDocument.Creator.MinimumCharacters = workField.Creator.MinimumCharacters;
            pTemplateDocument.Creator.Value = workField.Creator.Value;
            pTemplateDocument.Creator.Key = workField.Creator.Key;
            pTemplateDocument.Creator.OptionListDefined = workField.Creator.OptionListDefined;
            pTemplateDocument.Creator.OptionListExclusive = workField.Creator.OptionListExclusive;
            pTemplateDocument.Creator.Mandatory = workField.Creator.Mandatory;
            pTemplateDocument.Creator.OptionListId = workField.Creator.OptionListId;
            pTemplateDocument.Creator.ResourceId = workField.Creator.ResourceId;
            pTemplateDocument.Creator.FieldLabel = workField.Creator.FieldLabel;
            pTemplateDocument.Creator.FieldName = workField.Creator.FieldName;
            pTemplateDocument.Creator.Tag = workField.Creator.Tag;
            // IsANote returns value limits rather than character limits, matching the kind used
            // for RecordId. Its Modifiable flag is copied after the option-list and resource
            // properties, which has no effect on the result, since these are plain assignments.
            pTemplateDocument.IsANote.Value = workField.IsANote.Value;
            pTemplateDocument.IsANote.MaximumValue = workField.IsANote.MaximumValue;
            pTemplateDocument.IsANote.MinimumValue = workField.IsANote.MinimumValue;
            pTemplateDocument.IsANote.Key = workField.IsANote.Key;
            pTemplateDocument.IsANote.OptionListDefined = workField.IsANote.OptionListDefined;
            pTemplateDocument.IsANote.OptionListExclusive = workField.IsANote.OptionListExclusive;
            pTemplateDocument.IsANote.Mandatory = workField.IsANote.Mandatory;
            pTemplateDocument.IsANote.OptionListId = workField.IsANote.OptionListId;
            pTemplateDocument.IsANote.ResourceId = workField.IsANote.ResourceId;
            pTemplateDocument.IsANote.Modifiable = workField.IsANote.Modifiable;
            pTemplateDocument.IsANote.FieldLabel = workField.IsANote.FieldLabel;
            pTemplateDocument.IsANote.FieldName = workField.IsANote.FieldName;
            pTemplateDocument.IsANote.Tag = workField.IsANote.Tag;
            pTemplateDocument.NoteText.Modifiable = workField.NoteText.Modifiable;
            pTemplateDocument.NoteText.MustBeUserOrGroupKey = workField.NoteText.MustBeUserOrGroupKey;
            pTemplateDocument.NoteText.MustBeUserKey = workField.NoteText.MustBeUserKey;
            pTemplateDocument.NoteText.MaximumCharacters = workField.NoteText.MaximumCharacters;
            pTemplateDocument.NoteText.MinimumCharacters = workField.NoteText.MinimumCharacters;
            pTemplateDocument.NoteText.Value = workField.NoteText.Value;
            pTemplateDocument.NoteText.Key = workField.NoteText.Key;
            pTemplateDocument.NoteText.OptionListDefined = workField.NoteText.OptionListDefined;
            pTemplateDocument.NoteText.OptionListExclusive = workField.NoteText.OptionListExclusive;
            pTemplateDocument.NoteText.Mandatory = workField.NoteText.Mandatory;
            pTemplateDocument.NoteText.OptionListId = workField.NoteText.OptionListId;
            pTemplateDocument.NoteText.ResourceId = workField.NoteText.ResourceId;
            pTemplateDocument.NoteText.FieldLabel = workField.NoteText.FieldLabel;
            pTemplateDocument.NoteText.FieldName = workField.NoteText.FieldName;
            pTemplateDocument.NoteText.Tag = workField.NoteText.Tag;
            pTemplateDocument.LongDescription.Modifiable = workField.LongDescription.Modifiable;
            pTemplateDocument.LongDescription.MustBeUserOrGroupKey = workField.LongDescription.MustBeUserOrGroupKey;
            pTemplateDocument.LongDescription.MustBeUserKey = workField.LongDescription.MustBeUserKey;
            pTemplateDocument.LongDescription.MaximumCharacters = workField.LongDescription.MaximumCharacters;
            pTemplateDocument.LongDescription.MinimumCharacters = workField.LongDescription.MinimumCharacters;
            pTemplateDocument.LongDescription.Value = workField.LongDescription.Value;
            pTemplateDocument.LongDescription.Key = workField.LongDescription.Key;
            pTemplateDocument.LongDescription.OptionListDefined = workField.LongDescription.OptionListDefined;
            pTemplateDocument.LongDescription.OptionListExclusive = workField.LongDescription.OptionListExclusive;
            pTemplateDocument.LongDescription.Mandatory = workField.LongDescription.Mandatory;
            pTemplateDocument.LongDescription.OptionListId = workField.LongDescription.OptionListId;
            pTemplateDocument.LongDescription.ResourceId = workField.LongDescription.ResourceId;
            pTemplateDocument.LongDescription.FieldLabel = workField.LongDescription.FieldLabel;
            pTemplateDocument.LongDescription.FieldName = workField.LongDescription.FieldName;
            pTemplateDocument.LongDescription.Tag = workField.LongDescription.Tag;
            // The document content is returned in full, so the response carries the document's
            // bytes just as the request did.
            pTemplateDocument.DocumentBytes.Value = workField.DocumentBytes.Value;
            pTemplateDocument.DocumentBytes.MaximumValue = workField.DocumentBytes.MaximumValue;
            pTemplateDocument.DocumentBytes.MinimumValue = workField.DocumentBytes.MinimumValue;
            pTemplateDocument.DocumentBytes.Key = workField.DocumentBytes.Key;
            pTemplateDocument.DocumentBytes.OptionListDefined = workField.DocumentBytes.OptionListDefined;
            pTemplateDocument.DocumentBytes.OptionListExclusive = workField.DocumentBytes.OptionListExclusive;
            pTemplateDocument.DocumentBytes.Mandatory = workField.DocumentBytes.Mandatory;
            pTemplateDocument.DocumentBytes.OptionListId = workField.DocumentBytes.OptionListId;
            pTemplateDocument.DocumentBytes.ResourceId = workField.DocumentBytes.ResourceId;
            pTemplateDocument.DocumentBytes.Modifiable = workField.DocumentBytes.Modifiable;
            pTemplateDocument.DocumentBytes.FieldLabel = workField.DocumentBytes.FieldLabel;
            pTemplateDocument.DocumentBytes.FieldName = workField.DocumentBytes.FieldName;
            pTemplateDocument.DocumentBytes.Tag = workField.DocumentBytes.Tag;
            // The remaining text-like fields, Category, TemplateType and TemplateText, repeat the
            // Owner pattern exactly. Each one returns its value, key, limits and option-list
            // settings from the record.
            pTemplateDocument.Category.Modifiable = workField.Category.Modifiable;
            pTemplateDocument.Category.MustBeUserOrGroupKey = workField.Category.MustBeUserOrGroupKey;
            pTemplateDocument.Category.MustBeUserKey = workField.Category.MustBeUserKey;
            pTemplateDocument.Category.MaximumCharacters = workField.Category.MaximumCharacters;
            pTemplateDocument.Category.MinimumCharacters = workField.Category.MinimumCharacters;
            pTemplateDocument.Category.Value = workField.Category.Value;
            pTemplateDocument.Category.Key = workField.Category.Key;
            pTemplateDocument.Category.OptionListDefined = workField.Category.OptionListDefined;
            pTemplateDocument.Category.OptionListExclusive = workField.Category.OptionListExclusive;
            pTemplateDocument.Category.Mandatory = workField.Category.Mandatory;
            pTemplateDocument.Category.OptionListId = workField.Category.OptionListId;
            pTemplateDocument.Category.ResourceId = workField.Category.ResourceId;
            pTemplateDocument.Category.FieldLabel = workField.Category.FieldLabel;
            pTemplateDocument.Category.FieldName = workField.Category.FieldName;
            pTemplateDocument.Category.Tag = workField.Category.Tag;
            pTemplateDocument.TemplateType.Modifiable = workField.TemplateType.Modifiable;
            pTemplateDocument.TemplateType.MustBeUserOrGroupKey = workField.TemplateType.MustBeUserOrGroupKey;
            pTemplateDocument.TemplateType.MustBeUserKey = workField.TemplateType.MustBeUserKey;
            pTemplateDocument.TemplateType.MaximumCharacters = workField.TemplateType.MaximumCharacters;
            pTemplateDocument.TemplateType.MinimumCharacters = workField.TemplateType.MinimumCharacters;
            pTemplateDocument.TemplateType.Value = workField.TemplateType.Value;
            pTemplateDocument.TemplateType.Key = workField.TemplateType.Key;
            pTemplateDocument.TemplateType.OptionListDefined = workField.TemplateType.OptionListDefined;
            pTemplateDocument.TemplateType.OptionListExclusive = workField.TemplateType.OptionListExclusive;
            pTemplateDocument.TemplateType.Mandatory = workField.TemplateType.Mandatory;
            pTemplateDocument.TemplateType.OptionListId = workField.TemplateType.OptionListId;
            pTemplateDocument.TemplateType.ResourceId = workField.TemplateType.ResourceId;
            pTemplateDocument.TemplateType.FieldLabel = workField.TemplateType.FieldLabel;
            pTemplateDocument.TemplateType.FieldName = workField.TemplateType.FieldName;
            pTemplateDocument.TemplateType.Tag = workField.TemplateType.Tag;
            pTemplateDocument.TemplateText.Modifiable = workField.TemplateText.Modifiable;
            pTemplateDocument.TemplateText.MustBeUserOrGroupKey = workField.TemplateText.MustBeUserOrGroupKey;
            pTemplateDocument.TemplateText.MustBeUserKey = workField.TemplateText.MustBeUserKey;
            pTemplateDocument.TemplateText.MaximumCharacters = workField.TemplateText.MaximumCharacters;
            pTemplateDocument.TemplateText.MinimumCharacters = workField.TemplateText.MinimumCharacters;
            pTemplateDocument.TemplateText.Value = workField.TemplateText.Value;
            pTemplateDocument.TemplateText.Key = workField.TemplateText.Key;
            pTemplateDocument.TemplateText.OptionListDefined = workField.TemplateText.OptionListDefined;
            pTemplateDocument.TemplateText.OptionListExclusive = workField.TemplateText.OptionListExclusive;
            pTemplateDocument.TemplateText.Mandatory = workField.TemplateText.Mandatory;
            pTemplateDocument.TemplateText.OptionListId = workField.TemplateText.OptionListId;
            pTemplateDocument.TemplateText.ResourceId = workField.TemplateText.ResourceId;
            pTemplateDocument.TemplateText.FieldLabel = workField.TemplateText.FieldLabel;
            pTemplateDocument.TemplateText.FieldName = workField.TemplateText.FieldName;
            pTemplateDocument.TemplateText.Tag = workField.TemplateText.Tag;
            // Text is returned unconditionally, even when it is null, unlike the guarded copy on
            // the way in.
            pTemplateDocument.Text = workField.Text;

            // The record's key replaces the caller's. This is either the key reset from the
            // caller's value or the one the record was created with. A caller that sent an empty
            // or null key receives the record's key here.
            pTemplateDocument.Key = workField.Key;
        } catch (MxException mxEx) {
            // Only MxException is handled. If it was thrown during the copy-back, the caller's
            // object may already be partly updated when it is returned with the false result.
            bReturn = false;
            // A new ErrorMessage is created only on failure, so a non-null errMsg always goes with
            // a false return.
            errMsg = new ErrorMessage();
            // Both the detail and the message text are taken from the exception as they stand,
            // with no further formatting here.
            errMsg.Detail = mxEx.ErrorDetail;
            errMsg.Message = mxEx.ErrorMessage;
        }

        // This is the single exit for both paths. The ref document and errMsg travel back to the
        // client alongside this value.
        return bReturn;
    }
}
