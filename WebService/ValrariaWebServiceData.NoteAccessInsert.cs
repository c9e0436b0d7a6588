/*
 * Turns a caller's note into a Valraria.Data note, inserts it through a NoteAccess created for the
 * login string, and writes the stored result back into the caller's object. The runtime type of
 * pNote picks one of two paths. An exact DefaultNote is copied into a new
 * Valraria.Data.DefaultNote. Any other note is laid over a parent-keyed Valraria.Data.Note,
 * optionally built from pDefaultNote first. Both paths copy field by field, skipping fields the
 * target marks unmodifiable and most empty strings, and after Insert a full copy pushes values and
 * field metadata back into pNote.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;
using Valraria.Data;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        /// <summary>
        /// Saves one note through Valraria.Data and reports back through the ref and out
        /// parameters. On success it returns true, leaves errMsg null and rewrites pNote with the
        /// stored values and field metadata. On an MxException it returns false and fills errMsg.
        /// pDefaultNote is only read, and only when pNote is not a DefaultNote. A null pNote throws
        /// at the type check, and that exception is not caught here.
        /// </summary>
        [WebMethod]
        public bool NoteAccessInsert(string sLoginString, ref Note pNote, string sParentKey,
            ref Note pDefaultNote, out ErrorMessage errMsg)
        {
            // retVal starts true and only the MxException handler clears it, so every run that
            // reaches the return without that exception reports success; exceptions of any other
            // type leave the method instead of producing false.
            bool retVal = true;
            // An out parameter must be definitely assigned on every path before the method
            // returns; assigning null here covers the success path, and the catch block replaces
            // it only when an MxException occurs.
            errMsg = null;

            // Only MxException is handled below. pNote is not written until after Insert returns,
            // so an MxException raised while creating the accessor, building the note or inserting
            // it leaves the caller's note exactly as it was sent.
            try
            {
                AddressBookMaster abm = GetAddressBookMaster();
                // The accessor is created for this one request from the caller's login string and
                // kept only in this local, so it is discarded when the method ends.
                NoteAccess na = abm.CreateNoteAccess(sLoginString);
                // This setting is made on the per-call accessor before Insert runs, so it affects
                // this request alone. Field labels still reach pNote later, because the copy-back
                // reads FieldLabel from whatever the inserted note holds.
                na.PopulateFieldLabels = false;
                // Holds the note that Insert receives. Despite its name, it is a plain
                // Valraria.Data.Note on the generic path and a Valraria.Data.DefaultNote only on
                // the DefaultNote path, and its runtime type later selects the matching copy-back
                // block.
                Valraria.Data.Note mxDefaultNote;

                // This is an exact type comparison, not an is test. An object of a class derived
                // from DefaultNote fails it and takes the generic branch, where only the base Note
                // fields are read and copied.
                if (pNote.GetType() == typeof(DefaultNote))
                {
                    // The target is built without sParentKey and without pDefaultNote. Both are
                    // read only on the generic path, so neither has any effect when the caller
                    // sends an exact DefaultNote.
                    mxDefaultNote = new Valraria.Data.DefaultNote();
                    // Each field block is guarded by the new target's own Modifiable flag, as its
                    // constructor left it. When the flag is false, neither Value nor Tag is copied
                    // and the target keeps its initial value, so caller input for that field is
                    // dropped without any error.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Modifiable)
                    {
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Value =
                            ((DefaultNote)(pNote)).RecordId.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Tag =
                            ((DefaultNote)(pNote)).RecordId.Tag;
                    }
                    // The pattern for string-valued fields: Tag is copied whenever the field is
                    // modifiable, but Value only when the caller's string is neither null nor "".
                    // Example: an Owner with Value "" and some Tag leaves the target's Owner.Value
                    // as constructed while still taking the caller's Tag.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Modifiable)
                    {
                        // The test compares against the empty string only, so a value made of
                        // spaces, such as " ", counts as supplied and overwrites the target's
                        // owner.
                        if ((((DefaultNote)(pNote)).Owner.Value != null) &&
                            (((DefaultNote)(pNote)).Owner.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Value =
                                ((DefaultNote)(pNote)).Owner.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Tag =
                            ((DefaultNote)(pNote)).Owner.Tag;
                    }
                    // ReadAccess follows the same rule as Owner: a non-empty caller value replaces
                    // the constructed one, and the Tag replaces it whenever the field is
                    // modifiable.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Modifiable)
                    {
                        // A null or "" read-access value keeps the constructor's value, so this
                        // path cannot blank out a read access the new note starts with.
                        if ((((DefaultNote)(pNote)).ReadAccess.Value != null) &&
                            (((DefaultNote)(pNote)).ReadAccess.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Value =
                                ((DefaultNote)(pNote)).ReadAccess.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Tag =
                            ((DefaultNote)(pNote)).ReadAccess.Tag;
                    }
                    // Type, like RecordId above, has its Value copied with no null or empty test,
                    // so whatever the caller sent, including its default, overwrites the target
                    // whenever the field is modifiable.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Modifiable)
                    {
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Value =
                            ((DefaultNote)(pNote)).Type.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Tag =
                            ((DefaultNote)(pNote)).Type.Tag;
                    }
                    // TypeName is handled as a string field: its Value moves only when non-empty,
                    // and its Tag moves whenever the field is modifiable.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Modifiable)
                    {
                        if ((((DefaultNote)(pNote)).TypeName.Value != null) &&
                            (((DefaultNote)(pNote)).TypeName.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Value =
                                ((DefaultNote)(pNote)).TypeName.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Tag =
                            ((DefaultNote)(pNote)).TypeName.Tag;
                    }
                    // DateTime carries three separate values, and each is tested on its own. A
                    // caller may therefore supply only a date, only a time, or only the combined
                    // Value, and any part left null or "" keeps the target's own part.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Modifiable)
                    {
                        // TimeValue is set first, DateValue second and the combined Value last, so
                        // when a caller fills all three, the combined Value is the final
                        // assignment made to the target field.
                        if ((((DefaultNote)(pNote)).DateTime.TimeValue != null) &&
                            (((DefaultNote)(pNote)).DateTime.TimeValue != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.TimeValue =
                                ((DefaultNote)(pNote)).DateTime.TimeValue;
                        if ((((DefaultNote)(pNote)).DateTime.DateValue != null) &&
                            (((DefaultNote)(pNote)).DateTime.DateValue != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.DateValue =
                                ((DefaultNote)(pNote)).DateTime.DateValue;
                        // Value is assigned after the separate date and time parts; keep this
                        // order when editing, since moving it changes which assignment the target
                        // field receives last.
                        if ((((DefaultNote)(pNote)).DateTime.Value != null) &&
                            (((DefaultNote)(pNote)).DateTime.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Value =
                                ((DefaultNote)(pNote)).DateTime.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Tag =
                            ((DefaultNote)(pNote)).DateTime.Tag;
                    }
                    // Creator is copied under the same non-empty rule, so a request that leaves
                    // Creator empty keeps whatever creator the new DefaultNote was constructed
                    // with.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Modifiable)
                    {
                        if ((((DefaultNote)(pNote)).Creator.Value != null) &&
                            (((DefaultNote)(pNote)).Creator.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Value =
                                ((DefaultNote)(pNote)).Creator.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Tag =
                            ((DefaultNote)(pNote)).Creator.Tag;
                    }
                    // Category follows the string-field rule: supplied values replace the default,
                    // and null or "" leave it in place.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Modifiable)
                    {
                        if ((((DefaultNote)(pNote)).Category.Value != null) &&
                            (((DefaultNote)(pNote)).Category.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Value =
                                ((DefaultNote)(pNote)).Category.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Tag =
                            ((DefaultNote)(pNote)).Category.Tag;
                    }
                    // Text is the last field copied on this path; after this block the target is
                    // complete and goes straight to Insert.
                    if (((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Modifiable)
                    {
                        // A Text of null or "" keeps the constructor's text. Example: Text.Value
                        // "" with Text.Modifiable true copies only the Tag, so the inserted note's
                        // text is whatever new Valraria.Data.DefaultNote() set.
                        if ((((DefaultNote)(pNote)).Text.Value != null) &&
                            (((DefaultNote)(pNote)).Text.Value != ""))
                            ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Value =
                                ((DefaultNote)(pNote)).Text.Value;
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Tag =
                            ((DefaultNote)(pNote)).Text.Tag;
                    }
                }
                else
                {
                    // pDefaultNote is consulted only here, when pNote is not an exact DefaultNote.
                    // When it is null, the note to insert is built from sParentKey alone by the
                    // one-argument constructor below.
                    if (pDefaultNote != null)
                    {
                        // The template is a parentless Valraria.Data.Note filled from pDefaultNote
                        // under the same Modifiable and non-empty rules used for pNote, then
                        // handed to the two-argument constructor at the end of this block.
                        Valraria.Data.Note mxDefaultNoteNote = new Valraria.Data.Note();
                        // The Modifiable flags tested in this block belong to the fresh template,
                        // not to pDefaultNote, so the flags a caller sends in pDefaultNote have no
                        // effect on what is copied.
                        if (mxDefaultNoteNote.RecordId.Modifiable)
                        {
                            // As with the other RecordId and Type copies, the template takes
                            // pDefaultNote's value with no null or empty test.
                            mxDefaultNoteNote.RecordId.Value = pDefaultNote.RecordId.Value;
                            mxDefaultNoteNote.RecordId.Tag = pDefaultNote.RecordId.Tag;
                        }
                        if (mxDefaultNoteNote.Owner.Modifiable)
                        {
                            // Owner is the first string field of the template; an empty owner in
                            // pDefaultNote leaves the template's constructed owner in place.
                            if ((pDefaultNote.Owner.Value != null) && (pDefaultNote.Owner.Value != ""))
                                mxDefaultNoteNote.Owner.Value = pDefaultNote.Owner.Value;
                            mxDefaultNoteNote.Owner.Tag = pDefaultNote.Owner.Tag;
                        }
                        if (mxDefaultNoteNote.ReadAccess.Modifiable)
                        {
                            // Read access in the template follows the same non-empty rule as every
                            // other string field.
                            if ((pDefaultNote.ReadAccess.Value != null) && (pDefaultNote.ReadAccess.Value != ""))
                                mxDefaultNoteNote.ReadAccess.Value = pDefaultNote.ReadAccess.Value;
                            mxDefaultNoteNote.ReadAccess.Tag = pDefaultNote.ReadAccess.Tag;
                        }
                        if (mxDefaultNoteNote.Type.Modifiable)
                        {
                            // Type is copied unconditionally, like RecordId, whenever the template
                            // marks it modifiable.
                            mxDefaultNoteNote.Type.Value = pDefaultNote.Type.Value;
                            mxDefaultNoteNote.Type.Tag = pDefaultNote.Type.Tag;
                        }
                        if (mxDefaultNoteNote.TypeName.Modifiable)
                        {
                            // TypeName in the template is replaced only by a non-empty string from
                            // pDefaultNote.
                            if ((pDefaultNote.TypeName.Value != null) && (pDefaultNote.TypeName.Value != ""))
                                mxDefaultNoteNote.TypeName.Value = pDefaultNote.TypeName.Value;
                            mxDefaultNoteNote.TypeName.Tag = pDefaultNote.TypeName.Tag;
                        }
                        // The template's DateTime takes each of the three parts from pDefaultNote
                        // independently, in the same time, date, combined order used elsewhere in
                        // this method.
                        if (mxDefaultNoteNote.DateTime.Modifiable)
                        {
                            if ((pDefaultNote.DateTime.TimeValue != null) &&
                                (pDefaultNote.DateTime.TimeValue != ""))
                                mxDefaultNoteNote.DateTime.TimeValue = pDefaultNote.DateTime.TimeValue;
                            if ((pDefaultNote.DateTime.DateValue != null) &&
                                (pDefaultNote.DateTime.DateValue != ""))
                                mxDefaultNoteNote.DateTime.DateValue = pDefaultNote.DateTime.DateValue;
                            // The combined DateTime value is applied after the separate parts,
                            // matching the order used for pNote.
                            if ((pDefaultNote.DateTime.Value != null) && (pDefaultNote.DateTime.Value != ""))
                                mxDefaultNoteNote.DateTime.Value = pDefaultNote.DateTime.Value;
                            mxDefaultNoteNote.DateTime.Tag = pDefaultNote.DateTime.Tag;
                        }
                        if (mxDefaultNoteNote.Creator.Modifiable)
                        {
                            // Creator follows the same non-empty rule in the template as in pNote.
                            if ((pDefaultNote.Creator.Value != null) && (pDefaultNote.Creator.Value != ""))
                                mxDefaultNoteNote.Creator.Value = pDefaultNote.Creator.Value;
                            mxDefaultNoteNote.Creator.Tag = pDefaultNote.Creator.Tag;
                        }
                        if (mxDefaultNoteNote.Category.Modifiable)
                        {
                            // An empty Category in pDefaultNote leaves the template's constructed
                            // category unchanged.
                            if ((pDefaultNote.Category.Value != null) && (pDefaultNote.Category.Value != ""))
                                mxDefaultNoteNote.Category.Value = pDefaultNote.Category.Value;
                            mxDefaultNoteNote.Category.Tag = pDefaultNote.Category.Tag;
                        }
                        if (mxDefaultNoteNote.Text.Modifiable)
                        {
                            // Text is the last template field; once it is copied, the template is
                            // complete and ready for the constructor.
                            if ((pDefaultNote.Text.Value != null) && (pDefaultNote.Text.Value != ""))
                                mxDefaultNoteNote.Text.Value = pDefaultNote.Text.Value;
                            mxDefaultNoteNote.Text.Tag = pDefaultNote.Text.Tag;
                        }
                        // Precedence: the two-argument constructor produces the starting values,
                        // and the pNote copy below then overwrites each modifiable field for which
                        // pNote supplies a value. Example: pDefaultNote Category "A" with pNote
                        // Category "" inserts whatever Category the constructor produced; with
                        // pNote Category "B", "B" is inserted.
                        mxDefaultNote = new Valraria.Data.Note(sParentKey, mxDefaultNoteNote);
                    }
                    else
                        mxDefaultNote = new Valraria.Data.Note(sParentKey);
                    // From here on, pNote is applied to mxDefaultNote whichever constructor built
                    // it. The Modifiable flags read are those of the constructed note, so that
                    // note decides which caller fields can land.
                    if (mxDefaultNote.RecordId.Modifiable)
                    {
                        // RecordId and Type are the two fields copied with no empty-value test, so
                        // the caller's values for them always win over constructor or template
                        // values when the field is modifiable.
                        mxDefaultNote.RecordId.Value = pNote.RecordId.Value;
                        mxDefaultNote.RecordId.Tag = pNote.RecordId.Tag;
                    }
                    if (mxDefaultNote.Owner.Modifiable)
                    {
                        // Owner, ReadAccess, TypeName, Creator, Category and Text all keep the
                        // constructed value when pNote sends null or "", which is how template
                        // values from pDefaultNote survive into the insert.
                        if ((pNote.Owner.Value != null) && (pNote.Owner.Value != ""))
                            mxDefaultNote.Owner.Value = pNote.Owner.Value;
                        mxDefaultNote.Owner.Tag = pNote.Owner.Tag;
                    }
                    if (mxDefaultNote.ReadAccess.Modifiable)
                    {
                        // Non-empty read access from pNote overrides anything the template
                        // supplied.
                        if ((pNote.ReadAccess.Value != null) && (pNote.ReadAccess.Value != ""))
                            mxDefaultNote.ReadAccess.Value = pNote.ReadAccess.Value;
                        mxDefaultNote.ReadAccess.Tag = pNote.ReadAccess.Tag;
                    }
                    if (mxDefaultNote.Type.Modifiable)
                    {
                        // Type copies straight across, so the template's Type value is always
                        // replaced on this path when the field is modifiable.
                        mxDefaultNote.Type.Value = pNote.Type.Value;
                        mxDefaultNote.Type.Tag = pNote.Type.Tag;
                    }
                    if (mxDefaultNote.TypeName.Modifiable)
                    {
                        // TypeName from pNote wins only when it is non-empty.
                        if ((pNote.TypeName.Value != null) && (pNote.TypeName.Value != ""))
                            mxDefaultNote.TypeName.Value = pNote.TypeName.Value;
                        mxDefaultNote.TypeName.Tag = pNote.TypeName.Tag;
                    }
                    // The three DateTime parts from pNote are applied independently over the
                    // template's parts. Example: a template holding both a date and a time,
                    // combined with pNote sending only a time, keeps the template's date and takes
                    // pNote's time.
                    if (mxDefaultNote.DateTime.Modifiable)
                    {
                        if ((pNote.DateTime.TimeValue != null) && (pNote.DateTime.TimeValue != ""))
                            mxDefaultNote.DateTime.TimeValue = pNote.DateTime.TimeValue;
                        if ((pNote.DateTime.DateValue != null) && (pNote.DateTime.DateValue != ""))
                            mxDefaultNote.DateTime.DateValue = pNote.DateTime.DateValue;
                        if ((pNote.DateTime.Value != null) && (pNote.DateTime.Value != ""))
                            mxDefaultNote.DateTime.Value = pNote.DateTime.Value;
                        // The DateTime Tag is overwritten even when none of the three values were
                        // supplied.
                        mxDefaultNote.DateTime.Tag = pNote.DateTime.Tag;
                    }
                    if (mxDefaultNote.Creator.Modifiable)
                    {
                        // A non-empty Creator in pNote replaces any template creator.
                        if ((pNote.Creator.Value != null) && (pNote.Creator.Value != ""))
                            mxDefaultNote.Creator.Value = pNote.Creator.Value;
                        mxDefaultNote.Creator.Tag = pNote.Creator.Tag;
                    }
                    if (mxDefaultNote.Category.Modifiable)
                    {
                        // Category from pNote overrides the template only when it carries text.
                        if ((pNote.Category.Value != null) && (pNote.Category.Value != ""))
                            mxDefaultNote.Category.Value = pNote.Category.Value;
                        mxDefaultNote.Category.Tag = pNote.Category.Tag;
                    }
                    if (mxDefaultNote.Text.Modifiable)
                    {
                        // Text is the final field applied before Insert.
                        if ((pNote.Text.Value != null) && (pNote.Text.Value != ""))
                            mxDefaultNote.Text.Value = pNote.Text.Value;
                        mxDefaultNote.Text.Tag = pNote.Text.Tag;
                    }
                }
                // Insert receives the fully built note. The copy-back below reads this same
                // instance afterward, so it returns whatever values the note holds once Insert has
                // returned.
                na.Insert(mxDefaultNote);
                // mxDefaultNote's runtime type mirrors the branch taken above: it is exactly
                // Valraria.Data.DefaultNote only when pNote was an exact DefaultNote, so the casts
                // of pNote inside this block succeed. Every listed property of each field,
                // Modifiable and Value included, overwrites pNote with no checks, and
                // MxDateTimePattern comes from the static Valraria.Data.MxDateTime member rather
                // than from the note.
                if (mxDefaultNote.GetType() == typeof(Valraria.Data.DefaultNote))
                {
                    ((DefaultNote)(pNote)).RecordId.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Modifiable;
                    ((DefaultNote)(pNote)).RecordId.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Value;
                    ((DefaultNote)(pNote)).RecordId.MaximumValue =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.MaximumValue;
                    ((DefaultNote)(pNote)).RecordId.MinimumValue =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.MinimumValue;
                    ((DefaultNote)(pNote)).RecordId.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Key;
                    ((DefaultNote)(pNote)).RecordId.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.OptionListDefined;
                    ((DefaultNote)(pNote)).RecordId.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.OptionListExclusive;
                    ((DefaultNote)(pNote)).RecordId.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Mandatory;
                    ((DefaultNote)(pNote)).RecordId.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.OptionListId;
                    ((DefaultNote)(pNote)).RecordId.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.ResourceId;
                    ((DefaultNote)(pNote)).RecordId.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.FieldLabel;
                    ((DefaultNote)(pNote)).RecordId.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.FieldName;
                    ((DefaultNote)(pNote)).RecordId.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).RecordId.Tag;
                    ((DefaultNote)(pNote)).Owner.MustBeUserOrGroupKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.MustBeUserOrGroupKey;
                    ((DefaultNote)(pNote)).Owner.MustBeUserKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.MustBeUserKey;
                    ((DefaultNote)(pNote)).Owner.MaximumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.MaximumCharacters;
                    ((DefaultNote)(pNote)).Owner.MinimumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.MinimumCharacters;
                    ((DefaultNote)(pNote)).Owner.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Value;
                    ((DefaultNote)(pNote)).Owner.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Key;
                    ((DefaultNote)(pNote)).Owner.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.OptionListDefined;
                    ((DefaultNote)(pNote)).Owner.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.OptionListExclusive;
                    ((DefaultNote)(pNote)).Owner.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Mandatory;
                    ((DefaultNote)(pNote)).Owner.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.OptionListId;
                    ((DefaultNote)(pNote)).Owner.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.ResourceId;
                    ((DefaultNote)(pNote)).Owner.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Modifiable;
                    ((DefaultNote)(pNote)).Owner.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.FieldLabel;
                    ((DefaultNote)(pNote)).Owner.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.FieldName;
                    ((DefaultNote)(pNote)).Owner.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Owner.Tag;
                    ((DefaultNote)(pNote)).ReadAccess.MustBeUserOrGroupKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.MustBeUserOrGroupKey;
                    ((DefaultNote)(pNote)).ReadAccess.MustBeUserKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.MustBeUserKey;
                    ((DefaultNote)(pNote)).ReadAccess.MaximumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.MaximumCharacters;
                    ((DefaultNote)(pNote)).ReadAccess.MinimumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.MinimumCharacters;
                    ((DefaultNote)(pNote)).ReadAccess.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Value;
                    ((DefaultNote)(pNote)).ReadAccess.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Key;
                    ((DefaultNote)(pNote)).ReadAccess.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.OptionListDefined;
                    ((DefaultNote)(pNote)).ReadAccess.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.OptionListExclusive;
                    ((DefaultNote)(pNote)).ReadAccess.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Mandatory;
                    ((DefaultNote)(pNote)).ReadAccess.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.OptionListId;
                    ((DefaultNote)(pNote)).ReadAccess.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.ResourceId;
                    ((DefaultNote)(pNote)).ReadAccess.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Modifiable;
                    ((DefaultNote)(pNote)).ReadAccess.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.FieldLabel;
                    ((DefaultNote)(pNote)).ReadAccess.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.FieldName;
                    ((DefaultNote)(pNote)).ReadAccess.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).ReadAccess.Tag;
                    ((DefaultNote)(pNote)).Type.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Modifiable;
                    ((DefaultNote)(pNote)).Type.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Value;
                    ((DefaultNote)(pNote)).Type.MaximumValue =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.MaximumValue;
                    ((DefaultNote)(pNote)).Type.MinimumValue =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.MinimumValue;
                    ((DefaultNote)(pNote)).Type.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Key;
                    ((DefaultNote)(pNote)).Type.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.OptionListDefined;
                    ((DefaultNote)(pNote)).Type.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.OptionListExclusive;
                    ((DefaultNote)(pNote)).Type.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Mandatory;
                    ((DefaultNote)(pNote)).Type.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.OptionListId;
                    ((DefaultNote)(pNote)).Type.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.ResourceId;
                    ((DefaultNote)(pNote)).Type.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.FieldLabel;
                    ((DefaultNote)(pNote)).Type.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.FieldName;
                    ((DefaultNote)(pNote)).Type.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Type.Tag;
                    ((DefaultNote)(pNote)).TypeName.MustBeUserOrGroupKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.MustBeUserOrGroupKey;
                    ((DefaultNote)(pNote)).TypeName.MustBeUserKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.MustBeUserKey;
                    ((DefaultNote)(pNote)).TypeName.MaximumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.MaximumCharacters;
                    ((DefaultNote)(pNote)).TypeName.MinimumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.MinimumCharacters;
                    ((DefaultNote)(pNote)).TypeName.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Value;
                    ((DefaultNote)(pNote)).TypeName.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Key;
                    ((DefaultNote)(pNote)).TypeName.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.OptionListDefined;
                    ((DefaultNote)(pNote)).TypeName.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.OptionListExclusive;
                    ((DefaultNote)(pNote)).TypeName.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Mandatory;
                    ((DefaultNote)(pNote)).TypeName.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.OptionListId;
                    ((DefaultNote)(pNote)).TypeName.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.ResourceId;
                    ((DefaultNote)(pNote)).TypeName.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Modifiable;
                    ((DefaultNote)(pNote)).TypeName.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.FieldLabel;
                    ((DefaultNote)(pNote)).TypeName.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.FieldName;
                    ((DefaultNote)(pNote)).TypeName.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).TypeName.Tag;
                    ((DefaultNote)(pNote)).DateTime.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Modifiable;
                    ((DefaultNote)(pNote)).DateTime.NullPossible =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.NullPossible;
                    ((DefaultNote)(pNote)).DateTime.TimeValue =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.TimeValue;
                    ((DefaultNote)(pNote)).DateTime.DateValue =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.DateValue;
                    ((DefaultNote)(pNote)).DateTime.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Value;
                    ((DefaultNote)(pNote)).DateTime.MxDateTimePattern =
                        Valraria.Data.MxDateTime.MxDateTimePattern;
                    ((DefaultNote)(pNote)).DateTime.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Key;
                    ((DefaultNote)(pNote)).DateTime.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.OptionListDefined;
                    ((DefaultNote)(pNote)).DateTime.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.OptionListExclusive;
                    ((DefaultNote)(pNote)).DateTime.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Mandatory;
                    ((DefaultNote)(pNote)).DateTime.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.OptionListId;
                    ((DefaultNote)(pNote)).DateTime.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.ResourceId;
                    ((DefaultNote)(pNote)).DateTime.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.FieldLabel;
                    ((DefaultNote)(pNote)).DateTime.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.FieldName;
                    ((DefaultNote)(pNote)).DateTime.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).DateTime.Tag;
                    ((DefaultNote)(pNote)).Creator.MustBeUserOrGroupKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.MustBeUserOrGroupKey;
                    ((DefaultNote)(pNote)).Creator.MustBeUserKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.MustBeUserKey;
                    ((DefaultNote)(pNote)).Creator.MaximumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.MaximumCharacters;
                    ((DefaultNote)(pNote)).Creator.MinimumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.MinimumCharacters;
                    ((DefaultNote)(pNote)).Creator.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Value;
                    ((DefaultNote)(pNote)).Creator.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Key;
                    ((DefaultNote)(pNote)).Creator.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.OptionListDefined;
                    ((DefaultNote)(pNote)).Creator.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.OptionListExclusive;
                    ((DefaultNote)(pNote)).Creator.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Mandatory;
                    ((DefaultNote)(pNote)).Creator.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.OptionListId;
                    ((DefaultNote)(pNote)).Creator.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.ResourceId;
                    ((DefaultNote)(pNote)).Creator.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Modifiable;
                    ((DefaultNote)(pNote)).Creator.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.FieldLabel;
                    ((DefaultNote)(pNote)).Creator.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.FieldName;
                    ((DefaultNote)(pNote)).Creator.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Creator.Tag;
                    ((DefaultNote)(pNote)).Category.MustBeUserOrGroupKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.MustBeUserOrGroupKey;
                    ((DefaultNote)(pNote)).Category.MustBeUserKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.MustBeUserKey;
                    ((DefaultNote)(pNote)).Category.MaximumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.MaximumCharacters;
                    ((DefaultNote)(pNote)).Category.MinimumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.MinimumCharacters;
                    ((DefaultNote)(pNote)).Category.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Value;
                    ((DefaultNote)(pNote)).Category.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Key;
                    ((DefaultNote)(pNote)).Category.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.OptionListDefined;
                    ((DefaultNote)(pNote)).Category.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.OptionListExclusive;
                    ((DefaultNote)(pNote)).Category.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Mandatory;
                    ((DefaultNote)(pNote)).Category.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.OptionListId;
                    ((DefaultNote)(pNote)).Category.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.ResourceId;
                    ((DefaultNote)(pNote)).Category.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Modifiable;
                    ((DefaultNote)(pNote)).Category.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.FieldLabel;
                    ((DefaultNote)(pNote)).Category.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.FieldName;
                    ((DefaultNote)(pNote)).Category.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Category.Tag;
                    ((DefaultNote)(pNote)).Text.MustBeUserOrGroupKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.MustBeUserOrGroupKey;
                    ((DefaultNote)(pNote)).Text.MustBeUserKey =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.MustBeUserKey;
                    ((DefaultNote)(pNote)).Text.MaximumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.MaximumCharacters;
                    ((DefaultNote)(pNote)).Text.MinimumCharacters =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.MinimumCharacters;
                    ((DefaultNote)(pNote)).Text.Value =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Value;
                    ((DefaultNote)(pNote)).Text.Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Key;
                    ((DefaultNote)(pNote)).Text.OptionListDefined =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.OptionListDefined;
                    ((DefaultNote)(pNote)).Text.OptionListExclusive =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.OptionListExclusive;
                    ((DefaultNote)(pNote)).Text.Mandatory =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Mandatory;
                    ((DefaultNote)(pNote)).Text.OptionListId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.OptionListId;
                    ((DefaultNote)(pNote)).Text.ResourceId =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.ResourceId;
                    ((DefaultNote)(pNote)).Text.Modifiable =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Modifiable;
                    ((DefaultNote)(pNote)).Text.FieldLabel =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.FieldLabel;
                    ((DefaultNote)(pNote)).Text.FieldName =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.FieldName;
                    ((DefaultNote)(pNote)).Text.Tag =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Text.Tag;
                    ((DefaultNote)(pNote)).Key =
                        ((Valraria.Data.DefaultNote)(mxDefaultNote)).Key;
                }
                else
                {
                    // Unlike the input direction, this copy applies no Modifiable or empty-string
                    // checks. pNote ends up mirroring the inserted note, including any null or
                    // empty values it holds.
                    pNote.RecordId.Value = mxDefaultNote.RecordId.Value;
                    // MaximumValue and MinimumValue appear only on RecordId and Type; the string
                    // fields carry MaximumCharacters and MinimumCharacters instead.
                    pNote.RecordId.MaximumValue = mxDefaultNote.RecordId.MaximumValue;
                    pNote.RecordId.MinimumValue = mxDefaultNote.RecordId.MinimumValue;
                    pNote.RecordId.Key = mxDefaultNote.RecordId.Key;
                    pNote.RecordId.OptionListDefined = mxDefaultNote.RecordId.OptionListDefined;
                    pNote.RecordId.OptionListExclusive = mxDefaultNote.RecordId.OptionListExclusive;
                    pNote.RecordId.Mandatory = mxDefaultNote.RecordId.Mandatory;
                    pNote.RecordId.OptionListId = mxDefaultNote.RecordId.OptionListId;
                    pNote.RecordId.ResourceId = mxDefaultNote.RecordId.ResourceId;
                    // Returning each field's Modifiable flag lets a caller see which fields the
                    // input copy would accept on a later call, since that copy skips any field
                    // whose target flag is false.
                    pNote.RecordId.Modifiable = mxDefaultNote.RecordId.Modifiable;
                    pNote.RecordId.FieldLabel = mxDefaultNote.RecordId.FieldLabel;
                    pNote.RecordId.FieldName = mxDefaultNote.RecordId.FieldName;
                    pNote.RecordId.Tag = mxDefaultNote.RecordId.Tag;
                    // Owner, ReadAccess, TypeName, Creator, Category and Text share the same set
                    // of string-field properties and are copied back in the same order.
                    pNote.Owner.MustBeUserOrGroupKey = mxDefaultNote.Owner.MustBeUserOrGroupKey;
                    pNote.Owner.MustBeUserKey = mxDefaultNote.Owner.MustBeUserKey;
                    pNote.Owner.MaximumCharacters = mxDefaultNote.Owner.MaximumCharacters;
                    pNote.Owner.MinimumCharacters = mxDefaultNote.Owner.MinimumCharacters;
                    // Owner.Value is overwritten even when the caller's value was skipped on
                    // input. A caller that sent "" receives whatever Owner the inserted note
                    // holds.
                    pNote.Owner.Value = mxDefaultNote.Owner.Value;
                    pNote.Owner.Key = mxDefaultNote.Owner.Key;
                    pNote.Owner.OptionListDefined = mxDefaultNote.Owner.OptionListDefined;
                    pNote.Owner.OptionListExclusive = mxDefaultNote.Owner.OptionListExclusive;
                    pNote.Owner.Mandatory = mxDefaultNote.Owner.Mandatory;
                    pNote.Owner.OptionListId = mxDefaultNote.Owner.OptionListId;
                    pNote.Owner.ResourceId = mxDefaultNote.Owner.ResourceId;
                    pNote.Owner.Modifiable = mxDefaultNote.Owner.Modifiable;
                    pNote.Owner.FieldLabel = mxDefaultNote.Owner.FieldLabel;
                    pNote.Owner.FieldName = mxDefaultNote.Owner.FieldName;
                    // A Tag completes a round trip: it is copied in when the field is modifiable
                    // and always copied back out, so a caller gets the inserted note's Tag even if
                    // its own was dropped.
                    pNote.Owner.Tag = mxDefaultNote.Owner.Tag;
                    pNote.ReadAccess.MustBeUserOrGroupKey = mxDefaultNote.ReadAccess.MustBeUserOrGroupKey;
                    pNote.ReadAccess.MustBeUserKey = mxDefaultNote.ReadAccess.MustBeUserKey;
                    pNote.ReadAccess.MaximumCharacters = mxDefaultNote.ReadAccess.MaximumCharacters;
                    pNote.ReadAccess.MinimumCharacters = mxDefaultNote.ReadAccess.MinimumCharacters;
                    // ReadAccess.Value is returned as stored, so a caller can see the value the
                    // note actually took, including one supplied by the constructor or template.
                    pNote.ReadAccess.Value = mxDefaultNote.ReadAccess.Value;
                    pNote.ReadAccess.Key = mxDefaultNote.ReadAccess.Key;
                    pNote.ReadAccess.OptionListDefined = mxDefaultNote.ReadAccess.OptionListDefined;
                    pNote.ReadAccess.OptionListExclusive = mxDefaultNote.ReadAccess.OptionListExclusive;
                    pNote.ReadAccess.Mandatory = mxDefaultNote.ReadAccess.Mandatory;
                    pNote.ReadAccess.OptionListId = mxDefaultNote.ReadAccess.OptionListId;
                    pNote.ReadAccess.ResourceId = mxDefaultNote.ReadAccess.ResourceId;
                    pNote.ReadAccess.Modifiable = mxDefaultNote.ReadAccess.Modifiable;
                    pNote.ReadAccess.FieldLabel = mxDefaultNote.ReadAccess.FieldLabel;
                    pNote.ReadAccess.FieldName = mxDefaultNote.ReadAccess.FieldName;
                    pNote.ReadAccess.Tag = mxDefaultNote.ReadAccess.Tag;
                    // Type comes back with its range metadata, in the same layout as RecordId
                    // above.
                    pNote.Type.Value = mxDefaultNote.Type.Value;
                    pNote.Type.MaximumValue = mxDefaultNote.Type.MaximumValue;
                    pNote.Type.MinimumValue = mxDefaultNote.Type.MinimumValue;
                    pNote.Type.Key = mxDefaultNote.Type.Key;
                    pNote.Type.OptionListDefined = mxDefaultNote.Type.OptionListDefined;
                    pNote.Type.OptionListExclusive = mxDefaultNote.Type.OptionListExclusive;
                    pNote.Type.Mandatory = mxDefaultNote.Type.Mandatory;
                    pNote.Type.OptionListId = mxDefaultNote.Type.OptionListId;
                    pNote.Type.ResourceId = mxDefaultNote.Type.ResourceId;
                    pNote.Type.Modifiable = mxDefaultNote.Type.Modifiable;
                    pNote.Type.FieldLabel = mxDefaultNote.Type.FieldLabel;
                    pNote.Type.FieldName = mxDefaultNote.Type.FieldName;
                    pNote.Type.Tag = mxDefaultNote.Type.Tag;
                    pNote.TypeName.MustBeUserOrGroupKey = mxDefaultNote.TypeName.MustBeUserOrGroupKey;
                    pNote.TypeName.MustBeUserKey = mxDefaultNote.TypeName.MustBeUserKey;
                    pNote.TypeName.MaximumCharacters = mxDefaultNote.TypeName.MaximumCharacters;
                    pNote.TypeName.MinimumCharacters = mxDefaultNote.TypeName.MinimumCharacters;
                    // TypeName is returned as stored, which may differ from what the caller sent
                    // when the input was empty or the field was unmodifiable.
                    pNote.TypeName.Value = mxDefaultNote.TypeName.Value;
                    pNote.TypeName.Key = mxDefaultNote.TypeName.Key;
                    pNote.TypeName.OptionListDefined = mxDefaultNote.TypeName.OptionListDefined;
                    pNote.TypeName.OptionListExclusive = mxDefaultNote.TypeName.OptionListExclusive;
                    pNote.TypeName.Mandatory = mxDefaultNote.TypeName.Mandatory;
                    pNote.TypeName.OptionListId = mxDefaultNote.TypeName.OptionListId;
                    pNote.TypeName.ResourceId = mxDefaultNote.TypeName.ResourceId;
                    pNote.TypeName.Modifiable = mxDefaultNote.TypeName.Modifiable;
                    pNote.TypeName.FieldLabel = mxDefaultNote.TypeName.FieldLabel;
                    pNote.TypeName.FieldName = mxDefaultNote.TypeName.FieldName;
                    pNote.TypeName.Tag = mxDefaultNote.TypeName.Tag;
                    // NullPossible appears only on DateTime, and all three of its values come
                    // back, so a caller that sent only a time also receives the stored date and
                    // combined value.
                    pNote.DateTime.NullPossible = mxDefaultNote.DateTime.NullPossible;
                    pNote.DateTime.TimeValue = mxDefaultNote.DateTime.TimeValue;
                    pNote.DateTime.DateValue = mxDefaultNote.DateTime.DateValue;
                    pNote.DateTime.Value = mxDefaultNote.DateTime.Value;
                    // The pattern is read from the static MxDateTime member, so every returned
                    // note gets the same pattern regardless of what it held or what the caller
                    // sent.
                    pNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    pNote.DateTime.Key = mxDefaultNote.DateTime.Key;
                    pNote.DateTime.OptionListDefined = mxDefaultNote.DateTime.OptionListDefined;
                    pNote.DateTime.OptionListExclusive = mxDefaultNote.DateTime.OptionListExclusive;
                    pNote.DateTime.Mandatory = mxDefaultNote.DateTime.Mandatory;
                    pNote.DateTime.OptionListId = mxDefaultNote.DateTime.OptionListId;
                    pNote.DateTime.ResourceId = mxDefaultNote.DateTime.ResourceId;
                    pNote.DateTime.Modifiable = mxDefaultNote.DateTime.Modifiable;
                    pNote.DateTime.FieldLabel = mxDefaultNote.DateTime.FieldLabel;
                    pNote.DateTime.FieldName = mxDefaultNote.DateTime.FieldName;
                    // The DateTime Tag comes back even if the field was unmodifiable on input.
                    pNote.DateTime.Tag = mxDefaultNote.DateTime.Tag;
                    pNote.Creator.MustBeUserOrGroupKey = mxDefaultNote.Creator.MustBeUserOrGroupKey;
                    pNote.Creator.MustBeUserKey = mxDefaultNote.Creator.MustBeUserKey;
                    pNote.Creator.MaximumCharacters = mxDefaultNote.Creator.MaximumCharacters;
                    pNote.Creator.MinimumCharacters = mxDefaultNote.Creator.MinimumCharacters;
                    // Creator.Value is returned as stored, so an empty creator in the request may
                    // come back filled.
                    pNote.Creator.Value = mxDefaultNote.Creator.Value;
                    pNote.Creator.Key = mxDefaultNote.Creator.Key;
                    pNote.Creator.OptionListDefined = mxDefaultNote.Creator.OptionListDefined;
                    pNote.Creator.OptionListExclusive = mxDefaultNote.Creator.OptionListExclusive;
                    pNote.Creator.Mandatory = mxDefaultNote.Creator.Mandatory;
                    pNote.Creator.OptionListId = mxDefaultNote.Creator.OptionListId;
                    pNote.Creator.ResourceId = mxDefaultNote.Creator.ResourceId;
                    pNote.Creator.Modifiable = mxDefaultNote.Creator.Modifiable;
                    pNote.Creator.FieldLabel = mxDefaultNote.Creator.FieldLabel;
                    pNote.Creator.FieldName = mxDefaultNote.Creator.FieldName;
                    pNote.Creator.Tag = mxDefaultNote.Creator.Tag;
                    pNote.Category.MustBeUserOrGroupKey = mxDefaultNote.Category.MustBeUserOrGroupKey;
                    pNote.Category.MustBeUserKey = mxDefaultNote.Category.MustBeUserKey;
                    pNote.Category.MaximumCharacters = mxDefaultNote.Category.MaximumCharacters;
                    pNote.Category.MinimumCharacters = mxDefaultNote.Category.MinimumCharacters;
                    // Category is returned from the inserted note, reflecting template or
                    // constructor values when the request left it empty.
                    pNote.Category.Value = mxDefaultNote.Category.Value;
                    pNote.Category.Key = mxDefaultNote.Category.Key;
                    pNote.Category.OptionListDefined = mxDefaultNote.Category.OptionListDefined;
                    pNote.Category.OptionListExclusive = mxDefaultNote.Category.OptionListExclusive;
                    pNote.Category.Mandatory = mxDefaultNote.Category.Mandatory;
                    pNote.Category.OptionListId = mxDefaultNote.Category.OptionListId;
                    pNote.Category.ResourceId = mxDefaultNote.Category.ResourceId;
                    pNote.Category.Modifiable = mxDefaultNote.Category.Modifiable;
                    pNote.Category.FieldLabel = mxDefaultNote.Category.FieldLabel;
                    pNote.Category.FieldName = mxDefaultNote.Category.FieldName;
                    pNote.Category.Tag = mxDefaultNote.Category.Tag;
                    pNote.Text.MustBeUserOrGroupKey = mxDefaultNote.Text.MustBeUserOrGroupKey;
                    pNote.Text.MustBeUserKey = mxDefaultNote.Text.MustBeUserKey;
                    pNote.Text.MaximumCharacters = mxDefaultNote.Text.MaximumCharacters;
                    pNote.Text.MinimumCharacters = mxDefaultNote.Text.MinimumCharacters;
                    // Text.Value comes back as stored, which is the only way a caller sees a
                    // default text applied on input.
                    pNote.Text.Value = mxDefaultNote.Text.Value;
                    pNote.Text.Key = mxDefaultNote.Text.Key;
                    pNote.Text.OptionListDefined = mxDefaultNote.Text.OptionListDefined;
                    pNote.Text.OptionListExclusive = mxDefaultNote.Text.OptionListExclusive;
                    pNote.Text.Mandatory = mxDefaultNote.Text.Mandatory;
                    pNote.Text.OptionListId = mxDefaultNote.Text.OptionListId;
                    pNote.Text.ResourceId = mxDefaultNote.Text.ResourceId;
                    pNote.Text.Modifiable = mxDefaultNote.Text.Modifiable;
                    pNote.Text.FieldLabel = mxDefaultNote.Text.FieldLabel;
                    pNote.Text.FieldName = mxDefaultNote.Text.FieldName;
                    // The Text Tag is the last field-level property copied back before the note's
                    // own key.
                    pNote.Text.Tag = mxDefaultNote.Text.Tag;
                    // pNote.Key is set last, from the inserted note's Key. The input copy never
                    // reads pNote.Key or any field's Key, so the caller's keys are discarded and
                    // replaced.
                    pNote.Key = mxDefaultNote.Key;
                }
            }
            catch (MxException e)
            {
                // Only MxException reaches here; it turns the call into a normal false result
                // instead of a fault for the caller.
                retVal = false;
                // Only Detail and Message are set, both taken from the exception's ErrorDetail and
                // ErrorMessage properties.
                errMsg = new ErrorMessage();
                errMsg.Detail = e.ErrorDetail;
                errMsg.Message = e.ErrorMessage;
            }
            // On success this returns true with errMsg null and pNote rewritten; after an
            // MxException it returns false with errMsg filled.
            return retVal;
        }
    }
