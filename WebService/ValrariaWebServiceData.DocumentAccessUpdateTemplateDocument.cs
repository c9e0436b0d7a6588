/*
 * Saves one template document for a web service caller and then hands the stored state back
 * through the same ref parameter. The path runs in a fixed order: get the address book master,
 * open a DocumentAccess for the login string, build a fresh data-layer TemplateDocument from the
 * caller's key and field values, call UpdateTemplateDocument, then copy the data-layer document's
 * values and field settings back onto the caller's object. Nothing is written into
 * pTemplateDocument until the update call has returned. The DocumentAccess and the data-layer
 * document exist only for this one call, and the failure path turns a data-layer MxException into
 * a false result plus an ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using Valraria.Data;

    public partial class ValrariaWebServiceData : WebService
    {
        #region Documents

        /// <summary>
        /// Updates a stored template document from the caller's copy and, on success, overwrites
        /// that same copy (passed by ref) with the values, field settings and key held after the
        /// save. Returns true on success; on a Valraria.Data.MxException it returns false and sets
        /// errMsg, and pTemplateDocument keeps whatever it held before the call. Exceptions of any
        /// other type are not caught here and propagate to the web service framework.
        /// </summary>
        [WebMethod]
        public bool DocumentAccessUpdateTemplateDocument(string sLoginString, ref TemplateDocument pTemplateDocument, out ErrorMessage errMsg)
        {
            // The result starts as true and only the catch block sets it to false, so any run that
            // reaches the return without an MxException reports success.
            bool result = true;
            // errMsg is an out parameter and must be assigned before the method can return on any
            // path; null is what a successful call leaves the caller.
            errMsg = null;
            try
            {
                // The master and the access object are fetched fresh on each call; nothing from
                // them is kept after the method returns.
                AddressBookMaster abMaster = GetAddressBookMaster();
                // The login string goes straight to CreateDocumentAccess; it is not checked or
                // changed here, so whatever the data layer does with an empty or null login
                // happens inside this call. Any non-MxException it throws escapes uncaught.
                DocumentAccess access = abMaster.CreateDocumentAccess(sLoginString);

                // The flag is set before UpdateTemplateDocument is called, so it applies to that
                // save. The FieldLabel values copied back afterwards are whatever the data-layer
                // document holds once the save has run under this setting.
                access.PopulateFieldLabels = false;

                // A new, empty data-layer document is the target. Any field this method does not
                // write below keeps the value the constructor gave it, and that value is what gets
                // saved for that field.
                Valraria.Data.TemplateDocument documentdataTemplateDocument = new Valraria.Data.TemplateDocument();

                // pTemplateDocument and each of its field objects are read without null checks, so
                // a null there raises a NullReferenceException, which this method does not catch.
                // The key is applied only when it is non-null and non-empty. With Key = "" or
                // null, ResetKey is skipped and the document keeps its constructed key. ResetKey
                // runs before every Modifiable check below, so those checks read the document as
                // it is after the reset.
                if (pTemplateDocument.Key != null && pTemplateDocument.Key.Length > 0)
                    documentdataTemplateDocument.ResetKey(pTemplateDocument.Key);

                // Each field block is gated on the data-layer field's Modifiable flag. When a
                // field is not modifiable, the caller's value and tag for it are silently ignored
                // and the constructed value is saved. RecordId's value is copied without a null
                // check, unlike the string fields below.
                if (documentdataTemplateDocument.RecordId.Modifiable)
                {
                    // Value and Tag are copied together, so a modifiable field always takes both
                    // from the caller.
                    documentdataTemplateDocument.RecordId.Value = pTemplateDocument.RecordId.Value;
                    documentdataTemplateDocument.RecordId.Tag = pTemplateDocument.RecordId.Tag;
                    
                }

                // For the string-valued fields (Owner, Description, Creator, NoteText,
                // LongDescription, Category, TemplateType, TemplateText), a null caller value
                // leaves the constructed value in place, but Tag is copied even when null. For
                // example, Owner.Value = null with Tag = "t" saves the default owner value with
                // tag "t".
                if (documentdataTemplateDocument.Owner.Modifiable)
                {
                    if (pTemplateDocument.Owner.Value != null)
                        documentdataTemplateDocument.Owner.Value = pTemplateDocument.Owner.Value;
                    documentdataTemplateDocument.Owner.Tag = pTemplateDocument.Owner.Tag;
                    
                }

                // Same rule as Owner: a null description does not clear the value, while the tag
                // always follows the caller.
                if (documentdataTemplateDocument.Description.Modifiable)
                {
                    if (pTemplateDocument.Description.Value != null)
                        documentdataTemplateDocument.Description.Value = pTemplateDocument.Description.Value;
                    documentdataTemplateDocument.Description.Tag = pTemplateDocument.Description.Tag;
                    
                }

                // The three DateTime parts are written in a fixed order (TimeValue, DateValue,
                // then Value), each only when non-null. When the caller sets all three, Value is
                // the last write, so whatever the data-layer field does on that assignment is the
                // final state. Moving Value earlier would change which write comes last.
                if (documentdataTemplateDocument.DateTime.Modifiable)
                {
                    if (pTemplateDocument.DateTime.TimeValue != null)
                        documentdataTemplateDocument.DateTime.TimeValue = pTemplateDocument.DateTime.TimeValue;
                    if (pTemplateDocument.DateTime.DateValue != null)
                        documentdataTemplateDocument.DateTime.DateValue = pTemplateDocument.DateTime.DateValue;
                    if (pTemplateDocument.DateTime.Value != null)
                        documentdataTemplateDocument.DateTime.Value = pTemplateDocument.DateTime.Value;
                    // The tag is copied whether or not any of the three value parts were non-null.
                    documentdataTemplateDocument.DateTime.Tag = pTemplateDocument.DateTime.Tag;
                    
                }

                // Creator follows the same null-skip rule as Owner.
                if (documentdataTemplateDocument.Creator.Modifiable)
                {
                    if (pTemplateDocument.Creator.Value != null)
                        documentdataTemplateDocument.Creator.Value = pTemplateDocument.Creator.Value;
                    documentdataTemplateDocument.Creator.Tag = pTemplateDocument.Creator.Tag;
                    
                }

                // IsANote, like RecordId, copies its value unconditionally, so the caller's value
                // is always applied when the field is modifiable.
                if (documentdataTemplateDocument.IsANote.Modifiable)
                {
                    documentdataTemplateDocument.IsANote.Value = pTemplateDocument.IsANote.Value;
                    documentdataTemplateDocument.IsANote.Tag = pTemplateDocument.IsANote.Tag;
                    
                }

                // NoteText keeps its constructed value when the caller sends null.
                if (documentdataTemplateDocument.NoteText.Modifiable)
                {
                    if (pTemplateDocument.NoteText.Value != null)
                        documentdataTemplateDocument.NoteText.Value = pTemplateDocument.NoteText.Value;
                    documentdataTemplateDocument.NoteText.Tag = pTemplateDocument.NoteText.Tag;
                    
                }

                // LongDescription is handled the same way as Description.
                if (documentdataTemplateDocument.LongDescription.Modifiable)
                {
                    if (pTemplateDocument.LongDescription.Value != null)
                        documentdataTemplateDocument.LongDescription.Value = pTemplateDocument.LongDescription.Value;
                    documentdataTemplateDocument.LongDescription.Tag = pTemplateDocument.LongDescription.Tag;
                    
                }

                // DocumentBytes is copied with no null check. A null byte value from the caller is
                // passed into the saved document, whereas the string fields skip null.
                if (documentdataTemplateDocument.DocumentBytes.Modifiable)
                {
                    documentdataTemplateDocument.DocumentBytes.Value = pTemplateDocument.DocumentBytes.Value;
                    documentdataTemplateDocument.DocumentBytes.Tag = pTemplateDocument.DocumentBytes.Tag;
                    
                }

                // Category ignores a null caller value but always takes the caller's tag.
                if (documentdataTemplateDocument.Category.Modifiable)
                {
                    if (pTemplateDocument.Category.Value != null)
                        documentdataTemplateDocument.Category.Value = pTemplateDocument.Category.Value;
                    documentdataTemplateDocument.Category.Tag = pTemplateDocument.Category.Tag;
                    
                }

                // TemplateType follows the same null-skip and tag rules as the other string
                // fields.
                if (documentdataTemplateDocument.TemplateType.Modifiable)
                {
                    if (pTemplateDocument.TemplateType.Value != null)
                        documentdataTemplateDocument.TemplateType.Value = pTemplateDocument.TemplateType.Value;
                    documentdataTemplateDocument.TemplateType.Tag = pTemplateDocument.TemplateType.Tag;
                    
                }

                // TemplateText is the last gated field; after it only Text and the save remain.
                if (documentdataTemplateDocument.TemplateText.Modifiable)
                {
                    if (pTemplateDocument.TemplateText.Value != null)
                        documentdataTemplateDocument.TemplateText.Value = pTemplateDocument.TemplateText.Value;
                    documentdataTemplateDocument.TemplateText.Tag = pTemplateDocument.TemplateText.Tag;
                    
                }

                // Text has no Modifiable gate, only a null check, so any non-null caller text is
                // applied.
                if (pTemplateDocument.Text != null)
                    documentdataTemplateDocument.Text = pTemplateDocument.Text;
                // The single write to storage. If it throws an MxException, control jumps to the
                // catch before any copy-back line runs, so the caller's object is left exactly as
                // it was sent.
                access.UpdateTemplateDocument(documentdataTemplateDocument);

                // From here on every property is copied back unconditionally: no Modifiable gate
                // and no null checks. A null value in the saved document therefore overwrites the
                // caller's value, and the caller also receives the data-layer settings (ranges,
                // option lists, mandatory, modifiable, labels, names, tags) for each field.
                pTemplateDocument.RecordId.Value = documentdataTemplateDocument.RecordId.Value;
                pTemplateDocument.RecordId.MaximumValue = documentdataTemplateDocument.RecordId.MaximumValue;
                pTemplateDocument.RecordId.MinimumValue = documentdataTemplateDocument.RecordId.MinimumValue;
                pTemplateDocument.RecordId.Key = documentdataTemplateDocument.RecordId.Key;
                pTemplateDocument.RecordId.OptionListDefined = documentdataTemplateDocument.RecordId.OptionListDefined;
                pTemplateDocument.RecordId.OptionListExclusive = documentdataTemplateDocument.RecordId.OptionListExclusive;
                // Mandatory, OptionListId and ResourceId come back as the data-layer field reports
                // them after the save, not as the caller sent them.
                pTemplateDocument.RecordId.Mandatory = documentdataTemplateDocument.RecordId.Mandatory;
                pTemplateDocument.RecordId.OptionListId = documentdataTemplateDocument.RecordId.OptionListId;
                pTemplateDocument.RecordId.ResourceId = documentdataTemplateDocument.RecordId.ResourceId;
                // Modifiable is reported back, so the caller can see which of its values the
                // gating above may have ignored.
                pTemplateDocument.RecordId.Modifiable = documentdataTemplateDocument.RecordId.Modifiable;
                pTemplateDocument.RecordId.FieldLabel = documentdataTemplateDocument.RecordId.FieldLabel;
                pTemplateDocument.RecordId.FieldName = documentdataTemplateDocument.RecordId.FieldName;
                pTemplateDocument.RecordId.Tag = documentdataTemplateDocument.RecordId.Tag;
                // The string fields report MustBeUserOrGroupKey, MustBeUserKey and the character
                // bounds instead of the Minimum/Maximum values that RecordId, IsANote and
                // DocumentBytes carry.
                pTemplateDocument.Owner.Modifiable = documentdataTemplateDocument.Owner.Modifiable;
                pTemplateDocument.Owner.MustBeUserOrGroupKey = documentdataTemplateDocument.Owner.MustBeUserOrGroupKey;
                pTemplateDocument.Owner.MustBeUserKey = documentdataTemplateDocument.Owner.MustBeUserKey;
                pTemplateDocument.Owner.MaximumCharacters = documentdataTemplateDocument.Owner.MaximumCharacters;
                pTemplateDocument.Owner.MinimumCharacters = documentdataTemplateDocument.Owner.MinimumCharacters;
                // Owner.Value comes back even though null caller values were skipped on the way
                // in, so a caller that sent null receives the saved owner value.
                pTemplateDocument.Owner.Value = documentdataTemplateDocument.Owner.Value;
                pTemplateDocument.Owner.Key = documentdataTemplateDocument.Owner.Key;
                pTemplateDocument.Owner.OptionListDefined = documentdataTemplateDocument.Owner.OptionListDefined;
                pTemplateDocument.Owner.OptionListExclusive = documentdataTemplateDocument.Owner.OptionListExclusive;
                pTemplateDocument.Owner.Mandatory = documentdataTemplateDocument.Owner.Mandatory;
                pTemplateDocument.Owner.OptionListId = documentdataTemplateDocument.Owner.OptionListId;
                pTemplateDocument.Owner.ResourceId = documentdataTemplateDocument.Owner.ResourceId;
                pTemplateDocument.Owner.FieldLabel = documentdataTemplateDocument.Owner.FieldLabel;
                pTemplateDocument.Owner.FieldName = documentdataTemplateDocument.Owner.FieldName;
                pTemplateDocument.Owner.Tag = documentdataTemplateDocument.Owner.Tag;
                // Description's copy-back has the same shape as Owner's.
                pTemplateDocument.Description.Modifiable = documentdataTemplateDocument.Description.Modifiable;
                pTemplateDocument.Description.MustBeUserOrGroupKey = documentdataTemplateDocument.Description.MustBeUserOrGroupKey;
                pTemplateDocument.Description.MustBeUserKey = documentdataTemplateDocument.Description.MustBeUserKey;
                pTemplateDocument.Description.MaximumCharacters = documentdataTemplateDocument.Description.MaximumCharacters;
                pTemplateDocument.Description.MinimumCharacters = documentdataTemplateDocument.Description.MinimumCharacters;
                pTemplateDocument.Description.Value = documentdataTemplateDocument.Description.Value;
                pTemplateDocument.Description.Key = documentdataTemplateDocument.Description.Key;
                pTemplateDocument.Description.OptionListDefined = documentdataTemplateDocument.Description.OptionListDefined;
                pTemplateDocument.Description.OptionListExclusive = documentdataTemplateDocument.Description.OptionListExclusive;
                pTemplateDocument.Description.Mandatory = documentdataTemplateDocument.Description.Mandatory;
                pTemplateDocument.Description.OptionListId = documentdataTemplateDocument.Description.OptionListId;
                pTemplateDocument.Description.ResourceId = documentdataTemplateDocument.Description.ResourceId;
                pTemplateDocument.Description.FieldLabel = documentdataTemplateDocument.Description.FieldLabel;
                pTemplateDocument.Description.FieldName = documentdataTemplateDocument.Description.FieldName;
                pTemplateDocument.Description.Tag = documentdataTemplateDocument.Description.Tag;
                // Besides the shared settings, DateTime reports NullPossible.
                pTemplateDocument.DateTime.Modifiable = documentdataTemplateDocument.DateTime.Modifiable;
                pTemplateDocument.DateTime.NullPossible = documentdataTemplateDocument.DateTime.NullPossible;
                // All three DateTime parts are copied back separately from the saved document, in
                // the same TimeValue, DateValue, Value order used on input.
                pTemplateDocument.DateTime.TimeValue = documentdataTemplateDocument.DateTime.TimeValue;
                pTemplateDocument.DateTime.DateValue = documentdataTemplateDocument.DateTime.DateValue;
                pTemplateDocument.DateTime.Value = documentdataTemplateDocument.DateTime.Value;
                // The pattern is read from the static Valraria.Data.MxDateTime.MxDateTimePattern,
                // not from this document's field, so every call returns the same pattern whatever
                // the document holds.
                pTemplateDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pTemplateDocument.DateTime.Key = documentdataTemplateDocument.DateTime.Key;
                pTemplateDocument.DateTime.OptionListDefined = documentdataTemplateDocument.DateTime.OptionListDefined;
                pTemplateDocument.DateTime.OptionListExclusive = documentdataTemplateDocument.DateTime.OptionListExclusive;
                pTemplateDocument.DateTime.Mandatory = documentdataTemplateDocument.DateTime.Mandatory;
                pTemplateDocument.DateTime.OptionListId = documentdataTemplateDocument.DateTime.OptionListId;
                pTemplateDocument.DateTime.ResourceId = documentdataTemplateDocument.DateTime.ResourceId;
                pTemplateDocument.DateTime.FieldLabel = documentdataTemplateDocument.DateTime.FieldLabel;
                pTemplateDocument.DateTime.FieldName = documentdataTemplateDocument.DateTime.FieldName;
                pTemplateDocument.DateTime.Tag = documentdataTemplateDocument.DateTime.Tag;
                // Creator's copy-back has the same shape as Owner's.
                pTemplateDocument.Creator.Modifiable = documentdataTemplateDocument.Creator.Modifiable;
                pTemplateDocument.Creator.MustBeUserOrGroupKey = documentdataTemplateDocument.Creator.MustBeUserOrGroupKey;
                pTemplateDocument.Creator.MustBeUserKey = documentdataTemplateDocument.Creator.MustBeUserKey;
                pTemplateDocument.Creator.MaximumCharacters = documentdataTemplateDocument.Creator.MaximumCharacters;
                pTemplateDocument.Creator.MinimumCharacters = documentdataTemplateDocument.Creator.MinimumCharacters;
                pTemplateDocument.Creator.Value = documentdataTemplateDocument.Creator.Value;
                pTemplateDocument.Creator.Key = documentdataTemplateDocument.Creator.Key;
                pTemplateDocument.Creator.OptionListDefined = documentdataTemplateDocument.Creator.OptionListDefined;
                pTemplateDocument.Creator.OptionListExclusive = documentdataTemplateDocument.Creator.OptionListExclusive;
                pTemplateDocument.Creator.Mandatory = documentdataTemplateDocument.Creator.Mandatory;
                pTemplateDocument.Creator.OptionListId = documentdataTemplateDocument.Creator.OptionListId;
                pTemplateDocument.Creator.ResourceId = documentdataTemplateDocument.Creator.ResourceId;
                pTemplateDocument.Creator.FieldLabel = documentdataTemplateDocument.Creator.FieldLabel;
                pTemplateDocument.Creator.FieldName = documentdataTemplateDocument.Creator.FieldName;
                pTemplateDocument.Creator.Tag = documentdataTemplateDocument.Creator.Tag;
                // IsANote reports Minimum/Maximum values like RecordId, with Modifiable placed
                // after ResourceId as in the RecordId block.
                pTemplateDocument.IsANote.Value = documentdataTemplateDocument.IsANote.Value;
                pTemplateDocument.IsANote.MaximumValue = documentdataTemplateDocument.IsANote.MaximumValue;
                pTemplateDocument.IsANote.MinimumValue = documentdataTemplateDocument.IsANote.MinimumValue;
                pTemplateDocument.IsANote.Key = documentdataTemplateDocument.IsANote.Key;
                pTemplateDocument.IsANote.OptionListDefined = documentdataTemplateDocument.IsANote.OptionListDefined;
                pTemplateDocument.IsANote.OptionListExclusive = documentdataTemplateDocument.IsANote.OptionListExclusive;
                pTemplateDocument.IsANote.Mandatory = documentdataTemplateDocument.IsANote.Mandatory;
                pTemplateDocument.IsANote.OptionListId = documentdataTemplateDocument.IsANote.OptionListId;
                pTemplateDocument.IsANote.ResourceId = documentdataTemplateDocument.IsANote.ResourceId;
                pTemplateDocument.IsANote.Modifiable = documentdataTemplateDocument.IsANote.Modifiable;
                pTemplateDocument.IsANote.FieldLabel = documentdataTemplateDocument.IsANote.FieldLabel;
                pTemplateDocument.IsANote.FieldName = documentdataTemplateDocument.IsANote.FieldName;
                pTemplateDocument.IsANote.Tag = documentdataTemplateDocument.IsANote.Tag;
                // NoteText's copy-back follows the string-field shape.
                pTemplateDocument.NoteText.Modifiable = documentdataTemplateDocument.NoteText.Modifiable;
                pTemplateDocument.NoteText.MustBeUserOrGroupKey = documentdataTemplateDocument.NoteText.MustBeUserOrGroupKey;
                pTemplateDocument.NoteText.MustBeUserKey = documentdataTemplateDocument.NoteText.MustBeUserKey;
                pTemplateDocument.NoteText.MaximumCharacters = documentdataTemplateDocument.NoteText.MaximumCharacters;
                pTemplateDocument.NoteText.MinimumCharacters = documentdataTemplateDocument.NoteText.MinimumCharacters;
                pTemplateDocument.NoteText.Value = documentdataTemplateDocument.NoteText.Value;
                pTemplateDocument.NoteText.Key = documentdataTemplateDocument.NoteText.Key;
                pTemplateDocument.NoteText.OptionListDefined = documentdataTemplateDocument.NoteText.OptionListDefined;
                pTemplateDocument.NoteText.OptionListExclusive = documentdataTemplateDocument.NoteText.OptionListExclusive;
                pTemplateDocument.NoteText.Mandatory = documentdataTemplateDocument.NoteText.Mandatory;
                pTemplateDocument.NoteText.OptionListId = documentdataTemplateDocument.NoteText.OptionListId;
                pTemplateDocument.NoteText.ResourceId = documentdataTemplateDocument.NoteText.ResourceId;
                pTemplateDocument.NoteText.FieldLabel = documentdataTemplateDocument.NoteText.FieldLabel;
                pTemplateDocument.NoteText.FieldName = documentdataTemplateDocument.NoteText.FieldName;
                pTemplateDocument.NoteText.Tag = documentdataTemplateDocument.NoteText.Tag;
                // LongDescription's copy-back follows the string-field shape.
                pTemplateDocument.LongDescription.Modifiable = documentdataTemplateDocument.LongDescription.Modifiable;
                pTemplateDocument.LongDescription.MustBeUserOrGroupKey = documentdataTemplateDocument.LongDescription.MustBeUserOrGroupKey;
                pTemplateDocument.LongDescription.MustBeUserKey = documentdataTemplateDocument.LongDescription.MustBeUserKey;
                pTemplateDocument.LongDescription.MaximumCharacters = documentdataTemplateDocument.LongDescription.MaximumCharacters;
                pTemplateDocument.LongDescription.MinimumCharacters = documentdataTemplateDocument.LongDescription.MinimumCharacters;
                pTemplateDocument.LongDescription.Value = documentdataTemplateDocument.LongDescription.Value;
                pTemplateDocument.LongDescription.Key = documentdataTemplateDocument.LongDescription.Key;
                pTemplateDocument.LongDescription.OptionListDefined = documentdataTemplateDocument.LongDescription.OptionListDefined;
                pTemplateDocument.LongDescription.OptionListExclusive = documentdataTemplateDocument.LongDescription.OptionListExclusive;
                pTemplateDocument.LongDescription.Mandatory = documentdataTemplateDocument.LongDescription.Mandatory;
                pTemplateDocument.LongDescription.OptionListId = documentdataTemplateDocument.LongDescription.OptionListId;
                pTemplateDocument.LongDescription.ResourceId = documentdataTemplateDocument.LongDescription.ResourceId;
                pTemplateDocument.LongDescription.FieldLabel = documentdataTemplateDocument.LongDescription.FieldLabel;
                pTemplateDocument.LongDescription.FieldName = documentdataTemplateDocument.LongDescription.FieldName;
                pTemplateDocument.LongDescription.Tag = documentdataTemplateDocument.LongDescription.Tag;
                // The byte value is returned as the data-layer document holds it after the save.
                pTemplateDocument.DocumentBytes.Value = documentdataTemplateDocument.DocumentBytes.Value;
                pTemplateDocument.DocumentBytes.MaximumValue = documentdataTemplateDocument.DocumentBytes.MaximumValue;
                pTemplateDocument.DocumentBytes.MinimumValue = documentdataTemplateDocument.DocumentBytes.MinimumValue;
                pTemplateDocument.DocumentBytes.Key = documentdataTemplateDocument.DocumentBytes.Key;
                pTemplateDocument.DocumentBytes.OptionListDefined = documentdataTemplateDocument.DocumentBytes.OptionListDefined;
                pTemplateDocument.DocumentBytes.OptionListExclusive = documentdataTemplateDocument.DocumentBytes.OptionListExclusive;
                pTemplateDocument.DocumentBytes.Mandatory = documentdataTemplateDocument.DocumentBytes.Mandatory;
                pTemplateDocument.DocumentBytes.OptionListId = documentdataTemplateDocument.DocumentBytes.OptionListId;
                pTemplateDocument.DocumentBytes.ResourceId = documentdataTemplateDocument.DocumentBytes.ResourceId;
                pTemplateDocument.DocumentBytes.Modifiable = documentdataTemplateDocument.DocumentBytes.Modifiable;
                pTemplateDocument.DocumentBytes.FieldLabel = documentdataTemplateDocument.DocumentBytes.FieldLabel;
                pTemplateDocument.DocumentBytes.FieldName = documentdataTemplateDocument.DocumentBytes.FieldName;
                pTemplateDocument.DocumentBytes.Tag = documentdataTemplateDocument.DocumentBytes.Tag;
                // Category's copy-back follows the string-field shape.
                pTemplateDocument.Category.Modifiable = documentdataTemplateDocument.Category.Modifiable;
                pTemplateDocument.Category.MustBeUserOrGroupKey = documentdataTemplateDocument.Category.MustBeUserOrGroupKey;
                pTemplateDocument.Category.MustBeUserKey = documentdataTemplateDocument.Category.MustBeUserKey;
                pTemplateDocument.Category.MaximumCharacters = documentdataTemplateDocument.Category.MaximumCharacters;
                pTemplateDocument.Category.MinimumCharacters = documentdataTemplateDocument.Category.MinimumCharacters;
                pTemplateDocument.Category.Value = documentdataTemplateDocument.Category.Value;
                pTemplateDocument.Category.Key = documentdataTemplateDocument.Category.Key;
                pTemplateDocument.Category.OptionListDefined = documentdataTemplateDocument.Category.OptionListDefined;
                pTemplateDocument.Category.OptionListExclusive = documentdataTemplateDocument.Category.OptionListExclusive;
                pTemplateDocument.Category.Mandatory = documentdataTemplateDocument.Category.Mandatory;
                pTemplateDocument.Category.OptionListId = documentdataTemplateDocument.Category.OptionListId;
                pTemplateDocument.Category.ResourceId = documentdataTemplateDocument.Category.ResourceId;
                pTemplateDocument.Category.FieldLabel = documentdataTemplateDocument.Category.FieldLabel;
                pTemplateDocument.Category.FieldName = documentdataTemplateDocument.Category.FieldName;
                pTemplateDocument.Category.Tag = documentdataTemplateDocument.Category.Tag;
                // TemplateType's copy-back follows the string-field shape.
                pTemplateDocument.TemplateType.Modifiable = documentdataTemplateDocument.TemplateType.Modifiable;
                pTemplateDocument.TemplateType.MustBeUserOrGroupKey = documentdataTemplateDocument.TemplateType.MustBeUserOrGroupKey;
                pTemplateDocument.TemplateType.MustBeUserKey = documentdataTemplateDocument.TemplateType.MustBeUserKey;
                pTemplateDocument.TemplateType.MaximumCharacters = documentdataTemplateDocument.TemplateType.MaximumCharacters;
                pTemplateDocument.TemplateType.MinimumCharacters = documentdataTemplateDocument.TemplateType.MinimumCharacters;
                pTemplateDocument.TemplateType.Value = documentdataTemplateDocument.TemplateType.Value;
                pTemplateDocument.TemplateType.Key = documentdataTemplateDocument.TemplateType.Key;
                pTemplateDocument.TemplateType.OptionListDefined = documentdataTemplateDocument.TemplateType.OptionListDefined;
                pTemplateDocument.TemplateType.OptionListExclusive = documentdataTemplateDocument.TemplateType.OptionListExclusive;
                pTemplateDocument.TemplateType.Mandatory = documentdataTemplateDocument.TemplateType.Mandatory;
                pTemplateDocument.TemplateType.OptionListId = documentdataTemplateDocument.TemplateType.OptionListId;
                pTemplateDocument.TemplateType.ResourceId = documentdataTemplateDocument.TemplateType.ResourceId;
                pTemplateDocument.TemplateType.FieldLabel = documentdataTemplateDocument.TemplateType.FieldLabel;
                pTemplateDocument.TemplateType.FieldName = documentdataTemplateDocument.TemplateType.FieldName;
                pTemplateDocument.TemplateType.Tag = documentdataTemplateDocument.TemplateType.Tag;
                // TemplateText is the last field copied back before the document-level Text and
                // Key.
                pTemplateDocument.TemplateText.Modifiable = documentdataTemplateDocument.TemplateText.Modifiable;
                pTemplateDocument.TemplateText.MustBeUserOrGroupKey = documentdataTemplateDocument.TemplateText.MustBeUserOrGroupKey;
                pTemplateDocument.TemplateText.MustBeUserKey = documentdataTemplateDocument.TemplateText.MustBeUserKey;
                pTemplateDocument.TemplateText.MaximumCharacters = documentdataTemplateDocument.TemplateText.MaximumCharacters;
                pTemplateDocument.TemplateText.MinimumCharacters = documentdataTemplateDocument.TemplateText.MinimumCharacters;
                pTemplateDocument.TemplateText.Value = documentdataTemplateDocument.TemplateText.Value;
                pTemplateDocument.TemplateText.Key = documentdataTemplateDocument.TemplateText.Key;
                pTemplateDocument.TemplateText.OptionListDefined = documentdataTemplateDocument.TemplateText.OptionListDefined;
                pTemplateDocument.TemplateText.OptionListExclusive = documentdataTemplateDocument.TemplateText.OptionListExclusive;
                pTemplateDocument.TemplateText.Mandatory = documentdataTemplateDocument.TemplateText.Mandatory;
                pTemplateDocument.TemplateText.OptionListId = documentdataTemplateDocument.TemplateText.OptionListId;
                pTemplateDocument.TemplateText.ResourceId = documentdataTemplateDocument.TemplateText.ResourceId;
                pTemplateDocument.TemplateText.FieldLabel = documentdataTemplateDocument.TemplateText.FieldLabel;
                pTemplateDocument.TemplateText.FieldName = documentdataTemplateDocument.TemplateText.FieldName;
                pTemplateDocument.TemplateText.Tag = documentdataTemplateDocument.TemplateText.Tag;
                // Unlike the input side, Text is copied back even when null.
                pTemplateDocument.Text = documentdataTemplateDocument.Text;


                // The key is copied last, so the caller's Key becomes whatever key the data-layer
                // document holds after the save. This replaces a key the caller sent, including a
                // null or empty one.
                pTemplateDocument.Key = documentdataTemplateDocument.Key;

            }
            catch (Valraria.Data.MxException x)
            {
                // Only Valraria.Data.MxException is handled; the caller gets the data layer's
                // message and detail and a result of false.
                result = false;
                // A new ErrorMessage is built only on this path; on success errMsg stays null.
                errMsg = new ErrorMessage();
                // Detail and Message are taken straight from the exception's ErrorDetail and
                // ErrorMessage, with no change.
                errMsg.Detail = x.ErrorDetail;
                errMsg.Message = x.ErrorMessage;
            }

            // The only return: true after a completed save and copy-back, false after a handled
            // MxException.
            return result;
        }

        #endregion
    }
