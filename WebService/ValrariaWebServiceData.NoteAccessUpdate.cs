/*
 * Saves one note through a SOAP web method and hands the stored state back to the caller in the
 * same object, which travels back through the ref parameter. The call builds a data-layer note
 * from the caller's note, copying in only the fields that the data layer marks as Modifiable. It
 * passes that note to an access object created from the login string. It then copies each field's
 * value and its descriptive properties (limits, option-list settings, labels, names, tags, keys)
 * from the data-layer note back into the caller's note. There are two parallel paths, one for a
 * caller note whose runtime type is exactly DefaultNote and one for any other Note. A data-layer
 * MxException becomes a false result with an ErrorMessage; success returns true with errMsg left
 * null.
 */
using System.Web.Services;

public partial class ValrariaWebServiceData : WebService
{
    #region Public methods

    /// <summary> Updates the note for the given login and returns its saved values and field details.</summary>
    /// <param name="sLoginString">The credentials that identify the access context</param>
    /// <param name="pNote">The item being operated upon</param>
    /// <param name="errMsg">Reference to error</param>
    /// <returns>True if successful</returns>
    [WebMethod]
    public bool NoteAccessUpdate(string sLoginString, ref Note pNote, out ErrorMessage errMsg)
    {
        // result starts true and only the MxException handler sets it to false, so any run that
        // reaches the final return reports success.
        var result = true;
        // errMsg is an out parameter and must be assigned on every path before returning; setting
        // it to null here means a successful call hands back null, so callers can check errMsg
        // alongside the boolean.
        errMsg = null;

        // Everything from fetching the master through the whole copy-back runs inside this try. An
        // MxException raised partway through the copy-back therefore still returns false, with
        // pNote holding a mix of the values it sent and the values already copied back.
        try
        {
            // The master is fetched on each call; this method keeps it only long enough to create
            // the access object.
            var master = GetAddressBookMaster();

            // The access object is created from the caller's login string and is the object that
            // performs the update below, so the save runs under whatever context that string
            // resolves to in the data layer.
            var access = master.CreateNoteAccess(sLoginString);
            // PopulateFieldLabels is set before Update runs. The copy-back still reads FieldLabel
            // from every field, so callers receive whatever FieldLabel the data-layer note holds
            // under this setting; this method computes no label of its own.
            access.PopulateFieldLabels = false;

            // theNote is typed as the base data-layer Note so that either branch can assign it;
            // the DefaultNote branch casts it back to Valraria.Data.DefaultNote for every field
            // access.
            Valraria.Data.Note theNote;
            // This is an exact type test, not an "is" test. A caller object whose class derives
            // from DefaultNote fails it and takes the base Note branch, where its fields are
            // reached only through the Note type. A null pNote throws NullReferenceException here,
            // which the handler at the end does not catch.
            if (pNote.GetType() == typeof(DefaultNote))
            {
                // A fresh data-layer DefaultNote is constructed, so every field starts with
                // whatever its constructor sets. Only the copies below change it.
                theNote = new Valraria.Data.DefaultNote();

                // The key is applied only when it is non-null and non-empty; for a null or "" key
                // no ResetKey call is made and the note keeps the key its constructor gave it. The
                // Modifiable checks below read the note after this call, so this step has to stay
                // ahead of them.
                if (((DefaultNote)pNote).Key != null && ((DefaultNote)pNote).Key.Length > 0)
                    ((Valraria.Data.DefaultNote)theNote).ResetKey(((DefaultNote)pNote).Key);

                // Each field is copied in only when the data-layer note reports it Modifiable. A
                // non-modifiable field keeps its constructor value, and the caller's value for it
                // is never sent to Update. RecordId copies Value without a null test, unlike most
                // of the fields below.
                if (((Valraria.Data.DefaultNote)theNote).RecordId.Modifiable)
                {
                    ((Valraria.Data.DefaultNote)theNote).RecordId.Value = ((DefaultNote)pNote).RecordId.Value;
                    ((Valraria.Data.DefaultNote)theNote).RecordId.Tag = ((DefaultNote)pNote).RecordId.Tag;
                }
                // Owner follows the rule used by most fields. A null Value from the caller is
                // skipped so the data-layer value stays, while Tag is copied unconditionally, even
                // when it is null.
                if (((Valraria.Data.DefaultNote)theNote).Owner.Modifiable)
                {
                    // Example: a caller sending Owner.Value = null and Owner.Tag = "t" leaves the
                    // data-layer Owner.Value untouched and sets its Tag to "t".
                    if (((DefaultNote)pNote).Owner.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).Owner.Value = ((DefaultNote)pNote).Owner.Value;
                    ((Valraria.Data.DefaultNote)theNote).Owner.Tag = ((DefaultNote)pNote).Owner.Tag;
                }
                // ReadAccess has its own Modifiable guard and the same rule: Value is skipped when
                // null and Tag is always copied.
                if (((Valraria.Data.DefaultNote)theNote).ReadAccess.Modifiable)
                {
                    if (((DefaultNote)pNote).ReadAccess.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).ReadAccess.Value = ((DefaultNote)pNote).ReadAccess.Value;
                    ((Valraria.Data.DefaultNote)theNote).ReadAccess.Tag = ((DefaultNote)pNote).ReadAccess.Tag;
                }
                // Type, like RecordId, copies Value with no null test, so whatever the caller sent
                // replaces the data-layer value whenever the field is modifiable.
                if (((Valraria.Data.DefaultNote)theNote).Type.Modifiable)
                {
                    ((Valraria.Data.DefaultNote)theNote).Type.Value = ((DefaultNote)pNote).Type.Value;
                    ((Valraria.Data.DefaultNote)theNote).Type.Tag = ((DefaultNote)pNote).Type.Tag;
                }
                // TypeName has its own Modifiable check and null test, separate from Type above;
                // each is copied as the caller sent it.
                if (((Valraria.Data.DefaultNote)theNote).TypeName.Modifiable)
                {
                    if (((DefaultNote)pNote).TypeName.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).TypeName.Value = ((DefaultNote)pNote).TypeName.Value;
                    ((Valraria.Data.DefaultNote)theNote).TypeName.Tag = ((DefaultNote)pNote).TypeName.Tag;
                }
                // DateTime carries three parts, TimeValue, DateValue and Value, and each is copied
                // only when non-null, in that order. Value is assigned last, so when all three are
                // sent it is the final write to the field.
                if (((Valraria.Data.DefaultNote)theNote).DateTime.Modifiable)
                {
                    if (((DefaultNote)pNote).DateTime.TimeValue != null)
                        ((Valraria.Data.DefaultNote)theNote).DateTime.TimeValue = ((DefaultNote)pNote).DateTime.TimeValue;
                    if (((DefaultNote)pNote).DateTime.DateValue != null)
                        ((Valraria.Data.DefaultNote)theNote).DateTime.DateValue = ((DefaultNote)pNote).DateTime.DateValue;
                    // Example: a caller sending only DateValue, with TimeValue and Value null,
                    // leaves those two at the data-layer note's existing values and sets only
                    // DateValue, plus Tag.
                    if (((DefaultNote)pNote).DateTime.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).DateTime.Value = ((DefaultNote)pNote).DateTime.Value;
                    ((Valraria.Data.DefaultNote)theNote).DateTime.Tag = ((DefaultNote)pNote).DateTime.Tag;
                }
                // Creator is copied in like the other nullable fields. Whether it is accepted at
                // all depends only on the data layer's Modifiable flag, not on anything this
                // method checks.
                if (((Valraria.Data.DefaultNote)theNote).Creator.Modifiable)
                {
                    if (((DefaultNote)pNote).Creator.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).Creator.Value = ((DefaultNote)pNote).Creator.Value;
                    ((Valraria.Data.DefaultNote)theNote).Creator.Tag = ((DefaultNote)pNote).Creator.Tag;
                }
                // Category uses the same guarded, null-skipping copy of Value and the
                // unconditional copy of Tag.
                if (((Valraria.Data.DefaultNote)theNote).Category.Modifiable)
                {
                    if (((DefaultNote)pNote).Category.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).Category.Value = ((DefaultNote)pNote).Category.Value;
                    ((Valraria.Data.DefaultNote)theNote).Category.Tag = ((DefaultNote)pNote).Category.Tag;
                }
                // Text is the last of the nine fields this path copies in: RecordId, Owner,
                // ReadAccess, Type, TypeName, DateTime, Creator, Category and Text. The base Note
                // path below repeats the same nine fields in the same order with the same null
                // rules.
                if (((Valraria.Data.DefaultNote)theNote).Text.Modifiable)
                {
                    if (((DefaultNote)pNote).Text.Value != null)
                        ((Valraria.Data.DefaultNote)theNote).Text.Value = ((DefaultNote)pNote).Text.Value;
                    ((Valraria.Data.DefaultNote)theNote).Text.Tag = ((DefaultNote)pNote).Text.Tag;
                }
            }
            else
            {
                // Any caller note that is not exactly DefaultNote, including a plain Note or a
                // subclass of DefaultNote, is rebuilt here as a base data-layer Note.
                theNote = new Valraria.Data.Note();

                // Same key rule as the DefaultNote path: only a non-empty key is applied, and it
                // is applied before any Modifiable flag is read.
                if (pNote.Key != null && pNote.Key.Length > 0)
                    theNote.ResetKey(pNote.Key);

                // RecordId's Value and Tag are both copied with no null test whenever the data
                // layer marks the field modifiable.
                if (theNote.RecordId.Modifiable)
                {
                    theNote.RecordId.Value = pNote.RecordId.Value;
                    theNote.RecordId.Tag = pNote.RecordId.Tag;
                }
                // Owner: a null Value is skipped so the constructor value stays, and Tag is always
                // copied.
                if (theNote.Owner.Modifiable)
                {
                    if (pNote.Owner.Value != null)
                        theNote.Owner.Value = pNote.Owner.Value;
                    theNote.Owner.Tag = pNote.Owner.Tag;
                }
                // ReadAccess is guarded by its own Modifiable flag and follows the Owner rule.
                if (theNote.ReadAccess.Modifiable)
                {
                    if (pNote.ReadAccess.Value != null)
                        theNote.ReadAccess.Value = pNote.ReadAccess.Value;
                    theNote.ReadAccess.Tag = pNote.ReadAccess.Tag;
                }
                // Type copies Value unconditionally, as in the DefaultNote path.
                if (theNote.Type.Modifiable)
                {
                    theNote.Type.Value = pNote.Type.Value;
                    theNote.Type.Tag = pNote.Type.Tag;
                }
                // TypeName is null-checked on Value but not on Tag.
                if (theNote.TypeName.Modifiable)
                {
                    if (pNote.TypeName.Value != null)
                        theNote.TypeName.Value = pNote.TypeName.Value;
                    theNote.TypeName.Tag = pNote.TypeName.Tag;
                }
                // DateTime's three parts are each null-checked and written in the order TimeValue,
                // DateValue, Value, matching the DefaultNote path.
                if (theNote.DateTime.Modifiable)
                {
                    if (pNote.DateTime.TimeValue != null)
                        theNote.DateTime.TimeValue = pNote.DateTime.TimeValue;
                    if (pNote.DateTime.DateValue != null)
                        theNote.DateTime.DateValue = pNote.DateTime.DateValue;
                    // Value comes after the two part-wise assignments, so a caller that sends all
                    // three ends with Value as the last assignment to this field.
                    if (pNote.DateTime.Value != null)
                        theNote.DateTime.Value = pNote.DateTime.Value;
                    theNote.DateTime.Tag = pNote.DateTime.Tag;
                }
                // Creator follows the Owner rule.
                if (theNote.Creator.Modifiable)
                {
                    if (pNote.Creator.Value != null)
                        theNote.Creator.Value = pNote.Creator.Value;
                    theNote.Creator.Tag = pNote.Creator.Tag;
                }
                // Category follows the Owner rule.
                if (theNote.Category.Modifiable)
                {
                    if (pNote.Category.Value != null)
                        theNote.Category.Value = pNote.Category.Value;
                    theNote.Category.Tag = pNote.Category.Tag;
                }
                // Text closes the inward copy; Update runs on the note exactly as it stands after
                // this block.
                if (theNote.Text.Modifiable)
                {
                    if (pNote.Text.Value != null)
                        theNote.Text.Value = pNote.Text.Value;
                    theNote.Text.Tag = pNote.Text.Tag;
                }
            }

            // Only Valraria.Data.MxException is caught below. Any other exception thrown here or
            // during the copy-back leaves this method without setting errMsg.
            access.Update(theNote);

            // The branch is chosen from the data-layer note's type, not the caller's. theNote is a
            // Valraria.Data.DefaultNote only when pNote was exactly DefaultNote, which is why the
            // casts of pNote inside this block hold. If the construction above changes, this test
            // and the casts must change with it.
            if (theNote.GetType() == typeof(Valraria.Data.DefaultNote))
            {
                ((DefaultNote)pNote).RecordId.Modifiable = ((Valraria.Data.DefaultNote)theNote).RecordId.Modifiable;
                ((DefaultNote)pNote).RecordId.Value = ((Valraria.Data.DefaultNote)theNote).RecordId.Value;
                ((DefaultNote)pNote).RecordId.MaximumValue = ((Valraria.Data.DefaultNote)theNote).RecordId.MaximumValue;
                ((DefaultNote)pNote).RecordId.MinimumValue = ((Valraria.Data.DefaultNote)theNote).RecordId.MinimumValue;
                ((DefaultNote)pNote).RecordId.Key = ((Valraria.Data.DefaultNote)theNote).RecordId.Key;
                ((DefaultNote)pNote).RecordId.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).RecordId.OptionListDefined;
                ((DefaultNote)pNote).RecordId.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).RecordId.OptionListExclusive;
                ((DefaultNote)pNote).RecordId.Mandatory = ((Valraria.Data.DefaultNote)theNote).RecordId.Mandatory;
                ((DefaultNote)pNote).RecordId.OptionListId = ((Valraria.Data.DefaultNote)theNote).RecordId.OptionListId;
                ((DefaultNote)pNote).RecordId.ResourceId = ((Valraria.Data.DefaultNote)theNote).RecordId.ResourceId;
                ((DefaultNote)pNote).RecordId.FieldLabel = ((Valraria.Data.DefaultNote)theNote).RecordId.FieldLabel;
                ((DefaultNote)pNote).RecordId.FieldName = ((Valraria.Data.DefaultNote)theNote).RecordId.FieldName;
                ((DefaultNote)pNote).RecordId.Tag = ((Valraria.Data.DefaultNote)theNote).RecordId.Tag;
                ((DefaultNote)pNote).Owner.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)theNote).Owner.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Owner.MustBeUserKey = ((Valraria.Data.DefaultNote)theNote).Owner.MustBeUserKey;
                ((DefaultNote)pNote).Owner.MaximumCharacters = ((Valraria.Data.DefaultNote)theNote).Owner.MaximumCharacters;
                ((DefaultNote)pNote).Owner.MinimumCharacters = ((Valraria.Data.DefaultNote)theNote).Owner.MinimumCharacters;
                ((DefaultNote)pNote).Owner.Value = ((Valraria.Data.DefaultNote)theNote).Owner.Value;
                ((DefaultNote)pNote).Owner.Key = ((Valraria.Data.DefaultNote)theNote).Owner.Key;
                ((DefaultNote)pNote).Owner.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).Owner.OptionListDefined;
                ((DefaultNote)pNote).Owner.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).Owner.OptionListExclusive;
                ((DefaultNote)pNote).Owner.Mandatory = ((Valraria.Data.DefaultNote)theNote).Owner.Mandatory;
                ((DefaultNote)pNote).Owner.OptionListId = ((Valraria.Data.DefaultNote)theNote).Owner.OptionListId;
                ((DefaultNote)pNote).Owner.ResourceId = ((Valraria.Data.DefaultNote)theNote).Owner.ResourceId;
                ((DefaultNote)pNote).Owner.Modifiable = ((Valraria.Data.DefaultNote)theNote).Owner.Modifiable;
                ((DefaultNote)pNote).Owner.FieldLabel = ((Valraria.Data.DefaultNote)theNote).Owner.FieldLabel;
                ((DefaultNote)pNote).Owner.FieldName = ((Valraria.Data.DefaultNote)theNote).Owner.FieldName;
                ((DefaultNote)pNote).Owner.Tag = ((Valraria.Data.DefaultNote)theNote).Owner.Tag;
                ((DefaultNote)pNote).ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)theNote).ReadAccess.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).ReadAccess.MustBeUserKey = ((Valraria.Data.DefaultNote)theNote).ReadAccess.MustBeUserKey;
                ((DefaultNote)pNote).ReadAccess.MaximumCharacters = ((Valraria.Data.DefaultNote)theNote).ReadAccess.MaximumCharacters;
                ((DefaultNote)pNote).ReadAccess.MinimumCharacters = ((Valraria.Data.DefaultNote)theNote).ReadAccess.MinimumCharacters;
                ((DefaultNote)pNote).ReadAccess.Value = ((Valraria.Data.DefaultNote)theNote).ReadAccess.Value;
                ((DefaultNote)pNote).ReadAccess.Key = ((Valraria.Data.DefaultNote)theNote).ReadAccess.Key;
                ((DefaultNote)pNote).ReadAccess.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).ReadAccess.OptionListDefined;
                ((DefaultNote)pNote).ReadAccess.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).ReadAccess.OptionListExclusive;
                ((DefaultNote)pNote).ReadAccess.Mandatory = ((Valraria.Data.DefaultNote)theNote).ReadAccess.Mandatory;
                ((DefaultNote)pNote).ReadAccess.OptionListId = ((Valraria.Data.DefaultNote)theNote).ReadAccess.OptionListId;
                ((DefaultNote)pNote).ReadAccess.ResourceId = ((Valraria.Data.DefaultNote)theNote).ReadAccess.ResourceId;
                ((DefaultNote)pNote).ReadAccess.Modifiable = ((Valraria.Data.DefaultNote)theNote).ReadAccess.Modifiable;
                ((DefaultNote)pNote).ReadAccess.FieldLabel = ((Valraria.Data.DefaultNote)theNote).ReadAccess.FieldLabel;
                ((DefaultNote)pNote).ReadAccess.FieldName = ((Valraria.Data.DefaultNote)theNote).ReadAccess.FieldName;
                ((DefaultNote)pNote).ReadAccess.Tag = ((Valraria.Data.DefaultNote)theNote).ReadAccess.Tag;
                ((DefaultNote)pNote).Type.Modifiable = ((Valraria.Data.DefaultNote)theNote).Type.Modifiable;
                ((DefaultNote)pNote).Type.Value = ((Valraria.Data.DefaultNote)theNote).Type.Value;
                ((DefaultNote)pNote).Type.MaximumValue = ((Valraria.Data.DefaultNote)theNote).Type.MaximumValue;
                ((DefaultNote)pNote).Type.MinimumValue = ((Valraria.Data.DefaultNote)theNote).Type.MinimumValue;
                ((DefaultNote)pNote).Type.Key = ((Valraria.Data.DefaultNote)theNote).Type.Key;
                ((DefaultNote)pNote).Type.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).Type.OptionListDefined;
                ((DefaultNote)pNote).Type.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).Type.OptionListExclusive;
                ((DefaultNote)pNote).Type.Mandatory = ((Valraria.Data.DefaultNote)theNote).Type.Mandatory;
                ((DefaultNote)pNote).Type.OptionListId = ((Valraria.Data.DefaultNote)theNote).Type.OptionListId;
                ((DefaultNote)pNote).Type.ResourceId = ((Valraria.Data.DefaultNote)theNote).Type.ResourceId;
                ((DefaultNote)pNote).Type.FieldLabel = ((Valraria.Data.DefaultNote)theNote).Type.FieldLabel;
                ((DefaultNote)pNote).Type.FieldName = ((Valraria.Data.DefaultNote)theNote).Type.FieldName;
                ((DefaultNote)pNote).Type.Tag = ((Valraria.Data.DefaultNote)theNote).Type.Tag;
                ((DefaultNote)pNote).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)theNote).TypeName.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).TypeName.MustBeUserKey = ((Valraria.Data.DefaultNote)theNote).TypeName.MustBeUserKey;
                ((DefaultNote)pNote).TypeName.MaximumCharacters = ((Valraria.Data.DefaultNote)theNote).TypeName.MaximumCharacters;
                ((DefaultNote)pNote).TypeName.MinimumCharacters = ((Valraria.Data.DefaultNote)theNote).TypeName.MinimumCharacters;
                ((DefaultNote)pNote).TypeName.Value = ((Valraria.Data.DefaultNote)theNote).TypeName.Value;
                ((DefaultNote)pNote).TypeName.Key = ((Valraria.Data.DefaultNote)theNote).TypeName.Key;
                ((DefaultNote)pNote).TypeName.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).TypeName.OptionListDefined;
                ((DefaultNote)pNote).TypeName.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).TypeName.OptionListExclusive;
                ((DefaultNote)pNote).TypeName.Mandatory = ((Valraria.Data.DefaultNote)theNote).TypeName.Mandatory;
                ((DefaultNote)pNote).TypeName.OptionListId = ((Valraria.Data.DefaultNote)theNote).TypeName.OptionListId;
                ((DefaultNote)pNote).TypeName.ResourceId = ((Valraria.Data.DefaultNote)theNote).TypeName.ResourceId;
                ((DefaultNote)pNote).TypeName.Modifiable = ((Valraria.Data.DefaultNote)theNote).TypeName.Modifiable;
                ((DefaultNote)pNote).TypeName.FieldLabel = ((Valraria.Data.DefaultNote)theNote).TypeName.FieldLabel;
                ((DefaultNote)pNote).TypeName.FieldName = ((Valraria.Data.DefaultNote)theNote).TypeName.FieldName;
                ((DefaultNote)pNote).TypeName.Tag = ((Valraria.Data.DefaultNote)theNote).TypeName.Tag;
                ((DefaultNote)pNote).DateTime.Modifiable = ((Valraria.Data.DefaultNote)theNote).DateTime.Modifiable;
                ((DefaultNote)pNote).DateTime.NullPossible = ((Valraria.Data.DefaultNote)theNote).DateTime.NullPossible;
                ((DefaultNote)pNote).DateTime.TimeValue = ((Valraria.Data.DefaultNote)theNote).DateTime.TimeValue;
                ((DefaultNote)pNote).DateTime.DateValue = ((Valraria.Data.DefaultNote)theNote).DateTime.DateValue;
                ((DefaultNote)pNote).DateTime.Value = ((Valraria.Data.DefaultNote)theNote).DateTime.Value;
                ((DefaultNote)pNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ((DefaultNote)pNote).DateTime.Key = ((Valraria.Data.DefaultNote)theNote).DateTime.Key;
                ((DefaultNote)pNote).DateTime.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).DateTime.OptionListDefined;
                ((DefaultNote)pNote).DateTime.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).DateTime.OptionListExclusive;
                ((DefaultNote)pNote).DateTime.Mandatory = ((Valraria.Data.DefaultNote)theNote).DateTime.Mandatory;
                ((DefaultNote)pNote).DateTime.OptionListId = ((Valraria.Data.DefaultNote)theNote).DateTime.OptionListId;
                ((DefaultNote)pNote).DateTime.ResourceId = ((Valraria.Data.DefaultNote)theNote).DateTime.ResourceId;
                ((DefaultNote)pNote).DateTime.FieldLabel = ((Valraria.Data.DefaultNote)theNote).DateTime.FieldLabel;
                ((DefaultNote)pNote).DateTime.FieldName = ((Valraria.Data.DefaultNote)theNote).DateTime.FieldName;
                ((DefaultNote)pNote).DateTime.Tag = ((Valraria.Data.DefaultNote)theNote).DateTime.Tag;
                ((DefaultNote)pNote).Creator.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)theNote).Creator.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Creator.MustBeUserKey = ((Valraria.Data.DefaultNote)theNote).Creator.MustBeUserKey;
                ((DefaultNote)pNote).Creator.MaximumCharacters = ((Valraria.Data.DefaultNote)theNote).Creator.MaximumCharacters;
                ((DefaultNote)pNote).Creator.MinimumCharacters = ((Valraria.Data.DefaultNote)theNote).Creator.MinimumCharacters;
                ((DefaultNote)pNote).Creator.Value = ((Valraria.Data.DefaultNote)theNote).Creator.Value;
                ((DefaultNote)pNote).Creator.Key = ((Valraria.Data.DefaultNote)theNote).Creator.Key;
                ((DefaultNote)pNote).Creator.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).Creator.OptionListDefined;
                ((DefaultNote)pNote).Creator.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).Creator.OptionListExclusive;
                ((DefaultNote)pNote).Creator.Mandatory = ((Valraria.Data.DefaultNote)theNote).Creator.Mandatory;
                ((DefaultNote)pNote).Creator.OptionListId = ((Valraria.Data.DefaultNote)theNote).Creator.OptionListId;
                ((DefaultNote)pNote).Creator.ResourceId = ((Valraria.Data.DefaultNote)theNote).Creator.ResourceId;
                ((DefaultNote)pNote).Creator.Modifiable = ((Valraria.Data.DefaultNote)theNote).Creator.Modifiable;
                ((DefaultNote)pNote).Creator.FieldLabel = ((Valraria.Data.DefaultNote)theNote).Creator.FieldLabel;
                ((DefaultNote)pNote).Creator.FieldName = ((Valraria.Data.DefaultNote)theNote).Creator.FieldName;
                ((DefaultNote)pNote).Creator.Tag = ((Valraria.Data.DefaultNote)theNote).Creator.Tag;
                ((DefaultNote)pNote).Category.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)theNote).Category.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Category.MustBeUserKey = ((Valraria.Data.DefaultNote)theNote).Category.MustBeUserKey;
                ((DefaultNote)pNote).Category.MaximumCharacters = ((Valraria.Data.DefaultNote)theNote).Category.MaximumCharacters;
                ((DefaultNote)pNote).Category.MinimumCharacters = ((Valraria.Data.DefaultNote)theNote).Category.MinimumCharacters;
                ((DefaultNote)pNote).Category.Value = ((Valraria.Data.DefaultNote)theNote).Category.Value;
                ((DefaultNote)pNote).Category.Key = ((Valraria.Data.DefaultNote)theNote).Category.Key;
                ((DefaultNote)pNote).Category.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).Category.OptionListDefined;
                ((DefaultNote)pNote).Category.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).Category.OptionListExclusive;
                ((DefaultNote)pNote).Category.Mandatory = ((Valraria.Data.DefaultNote)theNote).Category.Mandatory;
                ((DefaultNote)pNote).Category.OptionListId = ((Valraria.Data.DefaultNote)theNote).Category.OptionListId;
                ((DefaultNote)pNote).Category.ResourceId = ((Valraria.Data.DefaultNote)theNote).Category.ResourceId;
                ((DefaultNote)pNote).Category.Modifiable = ((Valraria.Data.DefaultNote)theNote).Category.Modifiable;
                ((DefaultNote)pNote).Category.FieldLabel = ((Valraria.Data.DefaultNote)theNote).Category.FieldLabel;
                ((DefaultNote)pNote).Category.FieldName = ((Valraria.Data.DefaultNote)theNote).Category.FieldName;
                ((DefaultNote)pNote).Category.Tag = ((Valraria.Data.DefaultNote)theNote).Category.Tag;
                ((DefaultNote)pNote).Text.MustBeUserOrGroupKey = ((Valraria.Data.DefaultNote)theNote).Text.MustBeUserOrGroupKey;
                ((DefaultNote)pNote).Text.MustBeUserKey = ((Valraria.Data.DefaultNote)theNote).Text.MustBeUserKey;
                ((DefaultNote)pNote).Text.MaximumCharacters = ((Valraria.Data.DefaultNote)theNote).Text.MaximumCharacters;
                ((DefaultNote)pNote).Text.MinimumCharacters = ((Valraria.Data.DefaultNote)theNote).Text.MinimumCharacters;
                ((DefaultNote)pNote).Text.Value = ((Valraria.Data.DefaultNote)theNote).Text.Value;
                ((DefaultNote)pNote).Text.Key = ((Valraria.Data.DefaultNote)theNote).Text.Key;
                ((DefaultNote)pNote).Text.OptionListDefined = ((Valraria.Data.DefaultNote)theNote).Text.OptionListDefined;
                ((DefaultNote)pNote).Text.OptionListExclusive = ((Valraria.Data.DefaultNote)theNote).Text.OptionListExclusive;
                ((DefaultNote)pNote).Text.Mandatory = ((Valraria.Data.DefaultNote)theNote).Text.Mandatory;
                ((DefaultNote)pNote).Text.OptionListId = ((Valraria.Data.DefaultNote)theNote).Text.OptionListId;
                ((DefaultNote)pNote).Text.ResourceId = ((Valraria.Data.DefaultNote)theNote).Text.ResourceId;
                ((DefaultNote)pNote).Text.Modifiable = ((Valraria.Data.DefaultNote)theNote).Text.Modifiable;
                ((DefaultNote)pNote).Text.FieldLabel = ((Valraria.Data.DefaultNote)theNote).Text.FieldLabel;
                ((DefaultNote)pNote).Text.FieldName = ((Valraria.Data.DefaultNote)theNote).Text.FieldName;
                ((DefaultNote)pNote).Text.Tag = ((Valraria.Data.DefaultNote)theNote).Text.Tag;
                ((DefaultNote)pNote).Key = theNote.Key;
            }
            else
            {
                // The base branch copies the saved state back field by field, and every assignment
                // is unconditional. Nulls from the data-layer note overwrite the caller's values,
                // and fields skipped on the way in come back holding the data layer's value.
                // Example: a caller sends Text.Value "abc" while Text is not modifiable. The input
                // copy skips it, and the Text.Value assignment below replaces "abc" with whatever
                // theNote.Text.Value holds after Update.
                pNote.RecordId.Value = theNote.RecordId.Value;
                // MaximumValue, MinimumValue and the option-list, mandatory and resource
                // properties are copied only outward in this method. Values a caller sends in them
                // are replaced here and never reach Update.
                pNote.RecordId.MaximumValue = theNote.RecordId.MaximumValue;
                pNote.RecordId.MinimumValue = theNote.RecordId.MinimumValue;
                pNote.RecordId.Key = theNote.RecordId.Key;
                pNote.RecordId.OptionListDefined = theNote.RecordId.OptionListDefined;
                pNote.RecordId.OptionListExclusive = theNote.RecordId.OptionListExclusive;
                pNote.RecordId.Mandatory = theNote.RecordId.Mandatory;
                pNote.RecordId.OptionListId = theNote.RecordId.OptionListId;
                pNote.RecordId.ResourceId = theNote.RecordId.ResourceId;
                // Modifiable is returned for each field. The input copy on a later call tests the
                // data-layer note's own flag, not the one returned here, so a client changing this
                // value does not make a field writable.
                pNote.RecordId.Modifiable = theNote.RecordId.Modifiable;
                pNote.RecordId.FieldLabel = theNote.RecordId.FieldLabel;
                pNote.RecordId.FieldName = theNote.RecordId.FieldName;
                // Tag is read back after Update, so the caller receives the data-layer note's Tag
                // at that point rather than the one it sent.
                pNote.RecordId.Tag = theNote.RecordId.Tag;
                // Owner returns its text constraints (MustBeUserOrGroupKey, MustBeUserKey,
                // MaximumCharacters, MinimumCharacters) along with its value. None of these is
                // copied in.
                pNote.Owner.MustBeUserOrGroupKey = theNote.Owner.MustBeUserOrGroupKey;
                pNote.Owner.MustBeUserKey = theNote.Owner.MustBeUserKey;
                pNote.Owner.MaximumCharacters = theNote.Owner.MaximumCharacters;
                pNote.Owner.MinimumCharacters = theNote.Owner.MinimumCharacters;
                // Owner.Value is written back even when null, so a caller that sent null receives
                // the data-layer value, which may itself be null.
                pNote.Owner.Value = theNote.Owner.Value;
                pNote.Owner.Key = theNote.Owner.Key;
                pNote.Owner.OptionListDefined = theNote.Owner.OptionListDefined;
                pNote.Owner.OptionListExclusive = theNote.Owner.OptionListExclusive;
                pNote.Owner.Mandatory = theNote.Owner.Mandatory;
                pNote.Owner.OptionListId = theNote.Owner.OptionListId;
                pNote.Owner.ResourceId = theNote.Owner.ResourceId;
                pNote.Owner.Modifiable = theNote.Owner.Modifiable;
                pNote.Owner.FieldLabel = theNote.Owner.FieldLabel;
                pNote.Owner.FieldName = theNote.Owner.FieldName;
                pNote.Owner.Tag = theNote.Owner.Tag;
                // ReadAccess returns the same set of properties as Owner, in the same order.
                pNote.ReadAccess.MustBeUserOrGroupKey = theNote.ReadAccess.MustBeUserOrGroupKey;
                pNote.ReadAccess.MustBeUserKey = theNote.ReadAccess.MustBeUserKey;
                pNote.ReadAccess.MaximumCharacters = theNote.ReadAccess.MaximumCharacters;
                pNote.ReadAccess.MinimumCharacters = theNote.ReadAccess.MinimumCharacters;
                // Like Owner.Value, this overwrites the caller's ReadAccess value unconditionally.
                pNote.ReadAccess.Value = theNote.ReadAccess.Value;
                pNote.ReadAccess.Key = theNote.ReadAccess.Key;
                pNote.ReadAccess.OptionListDefined = theNote.ReadAccess.OptionListDefined;
                pNote.ReadAccess.OptionListExclusive = theNote.ReadAccess.OptionListExclusive;
                pNote.ReadAccess.Mandatory = theNote.ReadAccess.Mandatory;
                pNote.ReadAccess.OptionListId = theNote.ReadAccess.OptionListId;
                pNote.ReadAccess.ResourceId = theNote.ReadAccess.ResourceId;
                pNote.ReadAccess.Modifiable = theNote.ReadAccess.Modifiable;
                pNote.ReadAccess.FieldLabel = theNote.ReadAccess.FieldLabel;
                pNote.ReadAccess.FieldName = theNote.ReadAccess.FieldName;
                pNote.ReadAccess.Tag = theNote.ReadAccess.Tag;
                // Type returns MaximumValue and MinimumValue, as RecordId does. Owner, ReadAccess,
                // TypeName, Creator, Category and Text return MaximumCharacters and
                // MinimumCharacters instead.
                pNote.Type.Value = theNote.Type.Value;
                pNote.Type.MaximumValue = theNote.Type.MaximumValue;
                pNote.Type.MinimumValue = theNote.Type.MinimumValue;
                pNote.Type.Key = theNote.Type.Key;
                pNote.Type.OptionListDefined = theNote.Type.OptionListDefined;
                pNote.Type.OptionListExclusive = theNote.Type.OptionListExclusive;
                pNote.Type.Mandatory = theNote.Type.Mandatory;
                pNote.Type.OptionListId = theNote.Type.OptionListId;
                pNote.Type.ResourceId = theNote.Type.ResourceId;
                pNote.Type.Modifiable = theNote.Type.Modifiable;
                pNote.Type.FieldLabel = theNote.Type.FieldLabel;
                pNote.Type.FieldName = theNote.Type.FieldName;
                pNote.Type.Tag = theNote.Type.Tag;
                // TypeName returns the same constraint set as Owner.
                pNote.TypeName.MustBeUserOrGroupKey = theNote.TypeName.MustBeUserOrGroupKey;
                pNote.TypeName.MustBeUserKey = theNote.TypeName.MustBeUserKey;
                pNote.TypeName.MaximumCharacters = theNote.TypeName.MaximumCharacters;
                pNote.TypeName.MinimumCharacters = theNote.TypeName.MinimumCharacters;
                // TypeName.Value is returned independently of Type.Value above; each comes
                // straight from its own data-layer field.
                pNote.TypeName.Value = theNote.TypeName.Value;
                pNote.TypeName.Key = theNote.TypeName.Key;
                pNote.TypeName.OptionListDefined = theNote.TypeName.OptionListDefined;
                pNote.TypeName.OptionListExclusive = theNote.TypeName.OptionListExclusive;
                pNote.TypeName.Mandatory = theNote.TypeName.Mandatory;
                pNote.TypeName.OptionListId = theNote.TypeName.OptionListId;
                pNote.TypeName.ResourceId = theNote.TypeName.ResourceId;
                pNote.TypeName.Modifiable = theNote.TypeName.Modifiable;
                pNote.TypeName.FieldLabel = theNote.TypeName.FieldLabel;
                pNote.TypeName.FieldName = theNote.TypeName.FieldName;
                pNote.TypeName.Tag = theNote.TypeName.Tag;
                // NullPossible is returned only for DateTime, and it is not among the properties
                // copied in.
                pNote.DateTime.NullPossible = theNote.DateTime.NullPossible;
                // TimeValue, DateValue and Value are all copied back unconditionally. The caller
                // therefore receives all three parts as the data-layer note holds them after
                // Update, including parts it did not send.
                pNote.DateTime.TimeValue = theNote.DateTime.TimeValue;
                pNote.DateTime.DateValue = theNote.DateTime.DateValue;
                pNote.DateTime.Value = theNote.DateTime.Value;
                // MxDateTimePattern comes from the static
                // Valraria.Data.MxDateTime.MxDateTimePattern, not from theNote, so every response
                // carries the same pattern whatever the note.
                pNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pNote.DateTime.Key = theNote.DateTime.Key;
                pNote.DateTime.OptionListDefined = theNote.DateTime.OptionListDefined;
                pNote.DateTime.OptionListExclusive = theNote.DateTime.OptionListExclusive;
                pNote.DateTime.Mandatory = theNote.DateTime.Mandatory;
                pNote.DateTime.OptionListId = theNote.DateTime.OptionListId;
                pNote.DateTime.ResourceId = theNote.DateTime.ResourceId;
                pNote.DateTime.Modifiable = theNote.DateTime.Modifiable;
                pNote.DateTime.FieldLabel = theNote.DateTime.FieldLabel;
                pNote.DateTime.FieldName = theNote.DateTime.FieldName;
                pNote.DateTime.Tag = theNote.DateTime.Tag;
                // Creator returns the same constraint set as Owner.
                pNote.Creator.MustBeUserOrGroupKey = theNote.Creator.MustBeUserOrGroupKey;
                pNote.Creator.MustBeUserKey = theNote.Creator.MustBeUserKey;
                pNote.Creator.MaximumCharacters = theNote.Creator.MaximumCharacters;
                pNote.Creator.MinimumCharacters = theNote.Creator.MinimumCharacters;
                // Because Creator.Value is written back unconditionally, the caller receives the
                // creator the data-layer note holds after Update, whatever it sent.
                pNote.Creator.Value = theNote.Creator.Value;
                pNote.Creator.Key = theNote.Creator.Key;
                pNote.Creator.OptionListDefined = theNote.Creator.OptionListDefined;
                pNote.Creator.OptionListExclusive = theNote.Creator.OptionListExclusive;
                pNote.Creator.Mandatory = theNote.Creator.Mandatory;
                pNote.Creator.OptionListId = theNote.Creator.OptionListId;
                pNote.Creator.ResourceId = theNote.Creator.ResourceId;
                pNote.Creator.Modifiable = theNote.Creator.Modifiable;
                pNote.Creator.FieldLabel = theNote.Creator.FieldLabel;
                pNote.Creator.FieldName = theNote.Creator.FieldName;
                pNote.Creator.Tag = theNote.Creator.Tag;
                // Category returns the same constraint set as Owner.
                pNote.Category.MustBeUserOrGroupKey = theNote.Category.MustBeUserOrGroupKey;
                pNote.Category.MustBeUserKey = theNote.Category.MustBeUserKey;
                pNote.Category.MaximumCharacters = theNote.Category.MaximumCharacters;
                pNote.Category.MinimumCharacters = theNote.Category.MinimumCharacters;
                pNote.Category.Value = theNote.Category.Value;
                pNote.Category.Key = theNote.Category.Key;
                pNote.Category.OptionListDefined = theNote.Category.OptionListDefined;
                pNote.Category.OptionListExclusive = theNote.Category.OptionListExclusive;
                pNote.Category.Mandatory = theNote.Category.Mandatory;
                pNote.Category.OptionListId = theNote.Category.OptionListId;
                pNote.Category.ResourceId = theNote.Category.ResourceId;
                pNote.Category.Modifiable = theNote.Category.Modifiable;
                pNote.Category.FieldLabel = theNote.Category.FieldLabel;
                pNote.Category.FieldName = theNote.Category.FieldName;
                pNote.Category.Tag = theNote.Category.Tag;
                // Text returns the same constraint set as Owner.
                pNote.Text.MustBeUserOrGroupKey = theNote.Text.MustBeUserOrGroupKey;
                pNote.Text.MustBeUserKey = theNote.Text.MustBeUserKey;
                pNote.Text.MaximumCharacters = theNote.Text.MaximumCharacters;
                pNote.Text.MinimumCharacters = theNote.Text.MinimumCharacters;
                // This is the assignment that, in the example above, replaces a caller's unsent
                // Text value with the data-layer one.
                pNote.Text.Value = theNote.Text.Value;
                pNote.Text.Key = theNote.Text.Key;
                pNote.Text.OptionListDefined = theNote.Text.OptionListDefined;
                pNote.Text.OptionListExclusive = theNote.Text.OptionListExclusive;
                pNote.Text.Mandatory = theNote.Text.Mandatory;
                pNote.Text.OptionListId = theNote.Text.OptionListId;
                pNote.Text.ResourceId = theNote.Text.ResourceId;
                pNote.Text.Modifiable = theNote.Text.Modifiable;
                pNote.Text.FieldLabel = theNote.Text.FieldLabel;
                pNote.Text.FieldName = theNote.Text.FieldName;
                pNote.Text.Tag = theNote.Text.Tag;
                // Key is copied last, apart from the per-field properties. A caller that sent a
                // null or empty key, so that ResetKey was skipped, receives theNote.Key as it
                // stands after Update.
                pNote.Key = theNote.Key;
            }
        }
        catch (Valraria.Data.MxException mxerr)
        {
            // Reached only for MxException; result becomes false and errMsg changes from null to a
            // new ErrorMessage.
            result = false;
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's ErrorDetail and ErrorMessage; no other
            // part of the exception is passed to the caller.
            errMsg.Detail = mxerr.ErrorDetail;
            errMsg.Message = mxerr.ErrorMessage;
            // Returning here skips the success return below. If the exception came from Update,
            // pNote still holds what the caller sent, because the copy-back had not yet begun.
            return result;
        }
        // Reached only when no exception was thrown, with result still true and errMsg still null.
        return result;
    }

    #endregion
}
