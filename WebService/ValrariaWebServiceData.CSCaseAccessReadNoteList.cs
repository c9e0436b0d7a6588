/*
 * Reads the notes attached to one case and returns them from a SOAP web method as an array of
 * transfer objects. The method builds a case-access object from the caller's login string and
 * turns off field-label population. It then reads the note list for the given case key and copies
 * each note, field by field, into a new result array, keeping list order and null slots. Notes
 * whose runtime type is exactly Valraria.Data.DefaultNote become DefaultNote results, and every
 * other non-null note becomes a plain Note. A Valraria.Data.MxException along that path becomes a
 * false return plus an ErrorMessage; any other exception leaves the method.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true with ReturnValue replaced by the converted notes, or false with errMsg filled
    /// when the data layer raises an MxException. Because ReturnValue is passed by ref, the array
    /// the caller sends in is the starting value. It survives unchanged if the failure happens
    /// before the result array is allocated. After allocation, the caller gets the new, possibly
    /// partly filled array instead. sLoginString and sCSCaseKey are passed straight to the data
    /// layer with no checks here.
    /// </summary>
    [WebMethod]
    public bool CSCaseAccessReadNoteList(
        string sLoginString,
        string sCSCaseKey,
        ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // Success is the default, and only the MxException handler turns it to false, so an empty
        // note list still counts as success.
        bool bRet = true;
        // errMsg is assigned before the try because an out parameter must be definitely assigned
        // on every return path. On success the caller receives null here, and a non-null errMsg is
        // only produced together with a false result.
        errMsg = null;
        // Only Valraria.Data.MxException is caught below. Any other exception, including a
        // NullReferenceException from a missing sub-object during the copy, leaves the web method
        // unhandled, and the ASMX runtime reports it to the caller as a SOAP fault.
        try
        {
            // The AddressBookMaster comes from a member of this class, and the case-access object
            // for this request is created from it on the next line.
            Valraria.Data.AddressBookMaster abm = GetAddressBookMaster();
            // The login string is handed to the data layer to build the case-access object. An
            // MxException thrown here, or by the read below, leaves ReturnValue exactly as the
            // caller sent it, since the result array is not yet allocated.
            Valraria.Data.CSCaseAccess csCaseAccess = abm.CreateCSCaseAccess(sLoginString);
            // This is set before ReadNoteList so the setting is in force for that read. The
            // FieldLabel values copied further down are whatever the read produced under this
            // setting; this method does not fill them in itself.
            csCaseAccess.PopulateFieldLabels = false;
            // fcs is the source list. It is indexed by position, and its Count sets both the array
            // size and the loop bound, so the code assumes Count stays the same from here to the
            // end of the loop.
            Valraria.Data.NoteList fcs = csCaseAccess.ReadNoteList(sCSCaseKey);
            // The result array has exactly one slot per source entry, null entries included. For
            // example, three notes whose middle entry is null give a length-3 array with index 1
            // left null. An empty list gives a zero-length array, the loop body never runs, and
            // the method still returns true. If ReadNoteList returned null, reading Count would
            // throw a NullReferenceException, which is not caught here.
            ReturnValue = new Note[fcs.Count];

            // Index i is shared between source and result, so the output keeps the source order
            // one-for-one.
            for (int i = 0; i < fcs.Count; i++)
            {
                // A null entry must be caught before any member access, because both copy branches
                // below dereference fcs[i] at once.
                if (fcs[i] == null)
                {
                    // A new array already holds null in every slot, so this assignment only makes
                    // the null-in, null-out rule explicit. The caller finds null at the same index
                    // as the null source entry.
                    ReturnValue[i] = null;
                }
                else
                {
                    // Exact type test: GetType() == typeof matches Valraria.Data.DefaultNote
                    // only, not a class derived from it. Any other runtime type, including such a
                    // subclass, falls to the else branch and is returned as a plain Note. A
                    // DefaultNote source yields a DefaultNote transfer object, so the caller gets
                    // the derived type in that slot.
                    if ((fcs[i]).GetType() == typeof(Valraria.Data.DefaultNote))
                    {
                        // The new DefaultNote is stored first and then reached again through an
                        // as-cast on every line. That cast cannot yield null, because the slot was
                        // just given a DefaultNote, and the source as-cast cannot yield null,
                        // because the exact-type test passed. This branch copies the same members
                        // as the plain Note branch below, group for group, so adding or removing a
                        // copied field means editing both branches. Its date-time pattern also
                        // comes from the static Valraria.Data.MxDateTime member.
                        ReturnValue[i] = new DefaultNote();
                        (ReturnValue[i] as DefaultNote).RecordId.Value = (fcs[i] as Valraria.Data.DefaultNote).RecordId.Value;
                        (ReturnValue[i] as DefaultNote).RecordId.MaximumValue = (fcs[i] as Valraria.Data.DefaultNote).RecordId.MaximumValue;
                        (ReturnValue[i] as DefaultNote).RecordId.MinimumValue = (fcs[i] as Valraria.Data.DefaultNote).RecordId.MinimumValue;
                        (ReturnValue[i] as DefaultNote).RecordId.Key = (fcs[i] as Valraria.Data.DefaultNote).RecordId.Key;
                        (ReturnValue[i] as DefaultNote).RecordId.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).RecordId.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).RecordId.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).RecordId.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).RecordId.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).RecordId.Mandatory;
                        (ReturnValue[i] as DefaultNote).RecordId.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).RecordId.OptionListId;
                        (ReturnValue[i] as DefaultNote).RecordId.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).RecordId.ResourceId;
                        (ReturnValue[i] as DefaultNote).RecordId.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).RecordId.Modifiable;
                        (ReturnValue[i] as DefaultNote).RecordId.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).RecordId.FieldLabel;
                        (ReturnValue[i] as DefaultNote).RecordId.FieldName = (fcs[i] as Valraria.Data.DefaultNote).RecordId.FieldName;
                        (ReturnValue[i] as DefaultNote).RecordId.Tag = (fcs[i] as Valraria.Data.DefaultNote).RecordId.Tag;
                        (ReturnValue[i] as DefaultNote).Owner.MustBeUserOrGroupKey = (fcs[i] as Valraria.Data.DefaultNote).Owner.MustBeUserOrGroupKey;
                        (ReturnValue[i] as DefaultNote).Owner.MustBeUserKey = (fcs[i] as Valraria.Data.DefaultNote).Owner.MustBeUserKey;
                        (ReturnValue[i] as DefaultNote).Owner.MaximumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Owner.MaximumCharacters;
                        (ReturnValue[i] as DefaultNote).Owner.MinimumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Owner.MinimumCharacters;
                        (ReturnValue[i] as DefaultNote).Owner.Value = (fcs[i] as Valraria.Data.DefaultNote).Owner.Value;
                        (ReturnValue[i] as DefaultNote).Owner.Key = (fcs[i] as Valraria.Data.DefaultNote).Owner.Key;
                        (ReturnValue[i] as DefaultNote).Owner.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).Owner.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).Owner.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).Owner.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).Owner.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).Owner.Mandatory;
                        (ReturnValue[i] as DefaultNote).Owner.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).Owner.OptionListId;
                        (ReturnValue[i] as DefaultNote).Owner.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).Owner.ResourceId;
                        (ReturnValue[i] as DefaultNote).Owner.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).Owner.Modifiable;
                        (ReturnValue[i] as DefaultNote).Owner.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).Owner.FieldLabel;
                        (ReturnValue[i] as DefaultNote).Owner.FieldName = (fcs[i] as Valraria.Data.DefaultNote).Owner.FieldName;
                        (ReturnValue[i] as DefaultNote).Owner.Tag = (fcs[i] as Valraria.Data.DefaultNote).Owner.Tag;
                        (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserOrGroupKey;
                        (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserKey = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.MustBeUserKey;
                        (ReturnValue[i] as DefaultNote).ReadAccess.MaximumCharacters = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.MaximumCharacters;
                        (ReturnValue[i] as DefaultNote).ReadAccess.MinimumCharacters = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.MinimumCharacters;
                        (ReturnValue[i] as DefaultNote).ReadAccess.Value = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.Value;
                        (ReturnValue[i] as DefaultNote).ReadAccess.Key = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.Key;
                        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).ReadAccess.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.Mandatory;
                        (ReturnValue[i] as DefaultNote).ReadAccess.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.OptionListId;
                        (ReturnValue[i] as DefaultNote).ReadAccess.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.ResourceId;
                        (ReturnValue[i] as DefaultNote).ReadAccess.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.Modifiable;
                        (ReturnValue[i] as DefaultNote).ReadAccess.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.FieldLabel;
                        (ReturnValue[i] as DefaultNote).ReadAccess.FieldName = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.FieldName;
                        (ReturnValue[i] as DefaultNote).ReadAccess.Tag = (fcs[i] as Valraria.Data.DefaultNote).ReadAccess.Tag;
                        (ReturnValue[i] as DefaultNote).Type.Value = (fcs[i] as Valraria.Data.DefaultNote).Type.Value;
                        (ReturnValue[i] as DefaultNote).Type.MaximumValue = (fcs[i] as Valraria.Data.DefaultNote).Type.MaximumValue;
                        (ReturnValue[i] as DefaultNote).Type.MinimumValue = (fcs[i] as Valraria.Data.DefaultNote).Type.MinimumValue;
                        (ReturnValue[i] as DefaultNote).Type.Key = (fcs[i] as Valraria.Data.DefaultNote).Type.Key;
                        (ReturnValue[i] as DefaultNote).Type.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).Type.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).Type.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).Type.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).Type.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).Type.Mandatory;
                        (ReturnValue[i] as DefaultNote).Type.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).Type.OptionListId;
                        (ReturnValue[i] as DefaultNote).Type.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).Type.ResourceId;
                        (ReturnValue[i] as DefaultNote).Type.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).Type.Modifiable;
                        (ReturnValue[i] as DefaultNote).Type.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).Type.FieldLabel;
                        (ReturnValue[i] as DefaultNote).Type.FieldName = (fcs[i] as Valraria.Data.DefaultNote).Type.FieldName;
                        (ReturnValue[i] as DefaultNote).Type.Tag = (fcs[i] as Valraria.Data.DefaultNote).Type.Tag;
                        (ReturnValue[i] as DefaultNote).TypeName.MustBeUserOrGroupKey = (fcs[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserOrGroupKey;
                        (ReturnValue[i] as DefaultNote).TypeName.MustBeUserKey = (fcs[i] as Valraria.Data.DefaultNote).TypeName.MustBeUserKey;
                        (ReturnValue[i] as DefaultNote).TypeName.MaximumCharacters = (fcs[i] as Valraria.Data.DefaultNote).TypeName.MaximumCharacters;
                        (ReturnValue[i] as DefaultNote).TypeName.MinimumCharacters = (fcs[i] as Valraria.Data.DefaultNote).TypeName.MinimumCharacters;
                        (ReturnValue[i] as DefaultNote).TypeName.Value = (fcs[i] as Valraria.Data.DefaultNote).TypeName.Value;
                        (ReturnValue[i] as DefaultNote).TypeName.Key = (fcs[i] as Valraria.Data.DefaultNote).TypeName.Key;
                        (ReturnValue[i] as DefaultNote).TypeName.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).TypeName.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).TypeName.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).TypeName.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).TypeName.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).TypeName.Mandatory;
                        (ReturnValue[i] as DefaultNote).TypeName.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).TypeName.OptionListId;
                        (ReturnValue[i] as DefaultNote).TypeName.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).TypeName.ResourceId;
                        (ReturnValue[i] as DefaultNote).TypeName.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).TypeName.Modifiable;
                        (ReturnValue[i] as DefaultNote).TypeName.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).TypeName.FieldLabel;
                        (ReturnValue[i] as DefaultNote).TypeName.FieldName = (fcs[i] as Valraria.Data.DefaultNote).TypeName.FieldName;
                        (ReturnValue[i] as DefaultNote).TypeName.Tag = (fcs[i] as Valraria.Data.DefaultNote).TypeName.Tag;
                        (ReturnValue[i] as DefaultNote).DateTime.NullPossible = (fcs[i] as Valraria.Data.DefaultNote).DateTime.NullPossible;
                        (ReturnValue[i] as DefaultNote).DateTime.TimeValue = (fcs[i] as Valraria.Data.DefaultNote).DateTime.TimeValue;
                        (ReturnValue[i] as DefaultNote).DateTime.DateValue = (fcs[i] as Valraria.Data.DefaultNote).DateTime.DateValue;
                        (ReturnValue[i] as DefaultNote).DateTime.Value = (fcs[i] as Valraria.Data.DefaultNote).DateTime.Value;
                        (ReturnValue[i] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        (ReturnValue[i] as DefaultNote).DateTime.Key = (fcs[i] as Valraria.Data.DefaultNote).DateTime.Key;
                        (ReturnValue[i] as DefaultNote).DateTime.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).DateTime.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).DateTime.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).DateTime.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).DateTime.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).DateTime.Mandatory;
                        (ReturnValue[i] as DefaultNote).DateTime.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).DateTime.OptionListId;
                        (ReturnValue[i] as DefaultNote).DateTime.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).DateTime.ResourceId;
                        (ReturnValue[i] as DefaultNote).DateTime.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).DateTime.Modifiable;
                        (ReturnValue[i] as DefaultNote).DateTime.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).DateTime.FieldLabel;
                        (ReturnValue[i] as DefaultNote).DateTime.FieldName = (fcs[i] as Valraria.Data.DefaultNote).DateTime.FieldName;
                        (ReturnValue[i] as DefaultNote).DateTime.Tag = (fcs[i] as Valraria.Data.DefaultNote).DateTime.Tag;
                        (ReturnValue[i] as DefaultNote).Creator.MustBeUserOrGroupKey = (fcs[i] as Valraria.Data.DefaultNote).Creator.MustBeUserOrGroupKey;
                        (ReturnValue[i] as DefaultNote).Creator.MustBeUserKey = (fcs[i] as Valraria.Data.DefaultNote).Creator.MustBeUserKey;
                        (ReturnValue[i] as DefaultNote).Creator.MaximumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Creator.MaximumCharacters;
                        (ReturnValue[i] as DefaultNote).Creator.MinimumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Creator.MinimumCharacters;
                        (ReturnValue[i] as DefaultNote).Creator.Value = (fcs[i] as Valraria.Data.DefaultNote).Creator.Value;
                        (ReturnValue[i] as DefaultNote).Creator.Key = (fcs[i] as Valraria.Data.DefaultNote).Creator.Key;
                        (ReturnValue[i] as DefaultNote).Creator.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).Creator.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).Creator.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).Creator.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).Creator.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).Creator.Mandatory;
                        (ReturnValue[i] as DefaultNote).Creator.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).Creator.OptionListId;
                        (ReturnValue[i] as DefaultNote).Creator.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).Creator.ResourceId;
                        (ReturnValue[i] as DefaultNote).Creator.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).Creator.Modifiable;
                        (ReturnValue[i] as DefaultNote).Creator.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).Creator.FieldLabel;
                        (ReturnValue[i] as DefaultNote).Creator.FieldName = (fcs[i] as Valraria.Data.DefaultNote).Creator.FieldName;
                        (ReturnValue[i] as DefaultNote).Creator.Tag = (fcs[i] as Valraria.Data.DefaultNote).Creator.Tag;
                        (ReturnValue[i] as DefaultNote).Category.MustBeUserOrGroupKey = (fcs[i] as Valraria.Data.DefaultNote).Category.MustBeUserOrGroupKey;
                        (ReturnValue[i] as DefaultNote).Category.MustBeUserKey = (fcs[i] as Valraria.Data.DefaultNote).Category.MustBeUserKey;
                        (ReturnValue[i] as DefaultNote).Category.MaximumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Category.MaximumCharacters;
                        (ReturnValue[i] as DefaultNote).Category.MinimumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Category.MinimumCharacters;
                        (ReturnValue[i] as DefaultNote).Category.Value = (fcs[i] as Valraria.Data.DefaultNote).Category.Value;
                        (ReturnValue[i] as DefaultNote).Category.Key = (fcs[i] as Valraria.Data.DefaultNote).Category.Key;
                        (ReturnValue[i] as DefaultNote).Category.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).Category.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).Category.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).Category.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).Category.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).Category.Mandatory;
                        (ReturnValue[i] as DefaultNote).Category.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).Category.OptionListId;
                        (ReturnValue[i] as DefaultNote).Category.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).Category.ResourceId;
                        (ReturnValue[i] as DefaultNote).Category.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).Category.Modifiable;
                        (ReturnValue[i] as DefaultNote).Category.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).Category.FieldLabel;
                        (ReturnValue[i] as DefaultNote).Category.FieldName = (fcs[i] as Valraria.Data.DefaultNote).Category.FieldName;
                        (ReturnValue[i] as DefaultNote).Category.Tag = (fcs[i] as Valraria.Data.DefaultNote).Category.Tag;
                        (ReturnValue[i] as DefaultNote).Text.MustBeUserOrGroupKey = (fcs[i] as Valraria.Data.DefaultNote).Text.MustBeUserOrGroupKey;
                        (ReturnValue[i] as DefaultNote).Text.MustBeUserKey = (fcs[i] as Valraria.Data.DefaultNote).Text.MustBeUserKey;
                        (ReturnValue[i] as DefaultNote).Text.MaximumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Text.MaximumCharacters;
                        (ReturnValue[i] as DefaultNote).Text.MinimumCharacters = (fcs[i] as Valraria.Data.DefaultNote).Text.MinimumCharacters;
                        (ReturnValue[i] as DefaultNote).Text.Value = (fcs[i] as Valraria.Data.DefaultNote).Text.Value;
                        (ReturnValue[i] as DefaultNote).Text.Key = (fcs[i] as Valraria.Data.DefaultNote).Text.Key;
                        (ReturnValue[i] as DefaultNote).Text.OptionListDefined = (fcs[i] as Valraria.Data.DefaultNote).Text.OptionListDefined;
                        (ReturnValue[i] as DefaultNote).Text.OptionListExclusive = (fcs[i] as Valraria.Data.DefaultNote).Text.OptionListExclusive;
                        (ReturnValue[i] as DefaultNote).Text.Mandatory = (fcs[i] as Valraria.Data.DefaultNote).Text.Mandatory;
                        (ReturnValue[i] as DefaultNote).Text.OptionListId = (fcs[i] as Valraria.Data.DefaultNote).Text.OptionListId;
                        (ReturnValue[i] as DefaultNote).Text.ResourceId = (fcs[i] as Valraria.Data.DefaultNote).Text.ResourceId;
                        (ReturnValue[i] as DefaultNote).Text.Modifiable = (fcs[i] as Valraria.Data.DefaultNote).Text.Modifiable;
                        (ReturnValue[i] as DefaultNote).Text.FieldLabel = (fcs[i] as Valraria.Data.DefaultNote).Text.FieldLabel;
                        (ReturnValue[i] as DefaultNote).Text.FieldName = (fcs[i] as Valraria.Data.DefaultNote).Text.FieldName;
                        (ReturnValue[i] as DefaultNote).Text.Tag = (fcs[i] as Valraria.Data.DefaultNote).Text.Tag;
                        (ReturnValue[i] as DefaultNote).Key = (fcs[i] as Valraria.Data.DefaultNote).Key;
                    }
                    else
                    {
                        // Every non-null source whose type is not exactly
                        // Valraria.Data.DefaultNote lands here and becomes a plain Note, so only
                        // the members copied below reach the caller. The copies assume the new
                        // Note already holds non-null RecordId, Owner, ReadAccess, Type, TypeName,
                        // DateTime, Creator, Category and Text objects. A null one would throw a
                        // NullReferenceException, which the MxException handler does not catch.
                        ReturnValue[i] = new Note();
                        // RecordId is copied as a bounded value: the value plus its minimum and
                        // maximum, then the shared descriptor members (key, option-list flags and
                        // id, mandatory, resource id, modifiable, label, name, tag). For example,
                        // a source with Value 42, MinimumValue 1 and MaximumValue 100 arrives as
                        // 42, 1 and 100. The bounds are copied as they are and are not checked
                        // against the value here.
                        ReturnValue[i].RecordId.Value = fcs[i].RecordId.Value;
                        ReturnValue[i].RecordId.MaximumValue = fcs[i].RecordId.MaximumValue;
                        ReturnValue[i].RecordId.MinimumValue = fcs[i].RecordId.MinimumValue;
                        ReturnValue[i].RecordId.Key = fcs[i].RecordId.Key;
                        // OptionListDefined, OptionListExclusive and OptionListId are copied as
                        // three separate members; nothing here checks that they agree with one
                        // another.
                        ReturnValue[i].RecordId.OptionListDefined = fcs[i].RecordId.OptionListDefined;
                        ReturnValue[i].RecordId.OptionListExclusive = fcs[i].RecordId.OptionListExclusive;
                        ReturnValue[i].RecordId.Mandatory = fcs[i].RecordId.Mandatory;
                        ReturnValue[i].RecordId.OptionListId = fcs[i].RecordId.OptionListId;
                        ReturnValue[i].RecordId.ResourceId = fcs[i].RecordId.ResourceId;
                        ReturnValue[i].RecordId.Modifiable = fcs[i].RecordId.Modifiable;
                        ReturnValue[i].RecordId.FieldLabel = fcs[i].RecordId.FieldLabel;
                        ReturnValue[i].RecordId.FieldName = fcs[i].RecordId.FieldName;
                        ReturnValue[i].RecordId.Tag = fcs[i].RecordId.Tag;
                        // Owner uses the text-style member set: two key-restriction flags
                        // (MustBeUserOrGroupKey, MustBeUserKey) and a character-count range
                        // instead of a value range. The same set recurs, in the same order, for
                        // ReadAccess, TypeName, Creator, Category and Text.
                        ReturnValue[i].Owner.MustBeUserOrGroupKey = fcs[i].Owner.MustBeUserOrGroupKey;
                        ReturnValue[i].Owner.MustBeUserKey = fcs[i].Owner.MustBeUserKey;
                        // MaximumCharacters and MinimumCharacters are copied independently. A
                        // source with 255 and 0 keeps exactly 255 and 0, and this method does not
                        // check the length of Value against them.
                        ReturnValue[i].Owner.MaximumCharacters = fcs[i].Owner.MaximumCharacters;
                        ReturnValue[i].Owner.MinimumCharacters = fcs[i].Owner.MinimumCharacters;
                        ReturnValue[i].Owner.Value = fcs[i].Owner.Value;
                        ReturnValue[i].Owner.Key = fcs[i].Owner.Key;
                        ReturnValue[i].Owner.OptionListDefined = fcs[i].Owner.OptionListDefined;
                        ReturnValue[i].Owner.OptionListExclusive = fcs[i].Owner.OptionListExclusive;
                        ReturnValue[i].Owner.Mandatory = fcs[i].Owner.Mandatory;
                        ReturnValue[i].Owner.OptionListId = fcs[i].Owner.OptionListId;
                        ReturnValue[i].Owner.ResourceId = fcs[i].Owner.ResourceId;
                        ReturnValue[i].Owner.Modifiable = fcs[i].Owner.Modifiable;
                        ReturnValue[i].Owner.FieldLabel = fcs[i].Owner.FieldLabel;
                        ReturnValue[i].Owner.FieldName = fcs[i].Owner.FieldName;
                        ReturnValue[i].Owner.Tag = fcs[i].Owner.Tag;
                        // ReadAccess gets the same text-style member set as Owner, one assignment
                        // per member, so each descriptor of the source field reaches the caller
                        // along with its Value.
                        ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = fcs[i].ReadAccess.MustBeUserOrGroupKey;
                        ReturnValue[i].ReadAccess.MustBeUserKey = fcs[i].ReadAccess.MustBeUserKey;
                        ReturnValue[i].ReadAccess.MaximumCharacters = fcs[i].ReadAccess.MaximumCharacters;
                        ReturnValue[i].ReadAccess.MinimumCharacters = fcs[i].ReadAccess.MinimumCharacters;
                        ReturnValue[i].ReadAccess.Value = fcs[i].ReadAccess.Value;
                        ReturnValue[i].ReadAccess.Key = fcs[i].ReadAccess.Key;
                        ReturnValue[i].ReadAccess.OptionListDefined = fcs[i].ReadAccess.OptionListDefined;
                        ReturnValue[i].ReadAccess.OptionListExclusive = fcs[i].ReadAccess.OptionListExclusive;
                        ReturnValue[i].ReadAccess.Mandatory = fcs[i].ReadAccess.Mandatory;
                        ReturnValue[i].ReadAccess.OptionListId = fcs[i].ReadAccess.OptionListId;
                        ReturnValue[i].ReadAccess.ResourceId = fcs[i].ReadAccess.ResourceId;
                        ReturnValue[i].ReadAccess.Modifiable = fcs[i].ReadAccess.Modifiable;
                        ReturnValue[i].ReadAccess.FieldLabel = fcs[i].ReadAccess.FieldLabel;
                        ReturnValue[i].ReadAccess.FieldName = fcs[i].ReadAccess.FieldName;
                        ReturnValue[i].ReadAccess.Tag = fcs[i].ReadAccess.Tag;
                        // Type uses the bounded-value set, like RecordId, rather than the
                        // character-range set that TypeName uses just below. The two are copied
                        // independently, so nothing here keeps them consistent with each other.
                        ReturnValue[i].Type.Value = fcs[i].Type.Value;
                        ReturnValue[i].Type.MaximumValue = fcs[i].Type.MaximumValue;
                        ReturnValue[i].Type.MinimumValue = fcs[i].Type.MinimumValue;
                        ReturnValue[i].Type.Key = fcs[i].Type.Key;
                        ReturnValue[i].Type.OptionListDefined = fcs[i].Type.OptionListDefined;
                        ReturnValue[i].Type.OptionListExclusive = fcs[i].Type.OptionListExclusive;
                        ReturnValue[i].Type.Mandatory = fcs[i].Type.Mandatory;
                        ReturnValue[i].Type.OptionListId = fcs[i].Type.OptionListId;
                        ReturnValue[i].Type.ResourceId = fcs[i].Type.ResourceId;
                        ReturnValue[i].Type.Modifiable = fcs[i].Type.Modifiable;
                        ReturnValue[i].Type.FieldLabel = fcs[i].Type.FieldLabel;
                        ReturnValue[i].Type.FieldName = fcs[i].Type.FieldName;
                        ReturnValue[i].Type.Tag = fcs[i].Type.Tag;
                        // TypeName goes through the text-style set. The copy does not derive it
                        // from Type; it takes the value stored in the source.
                        ReturnValue[i].TypeName.MustBeUserOrGroupKey = fcs[i].TypeName.MustBeUserOrGroupKey;
                        ReturnValue[i].TypeName.MustBeUserKey = fcs[i].TypeName.MustBeUserKey;
                        ReturnValue[i].TypeName.MaximumCharacters = fcs[i].TypeName.MaximumCharacters;
                        ReturnValue[i].TypeName.MinimumCharacters = fcs[i].TypeName.MinimumCharacters;
                        ReturnValue[i].TypeName.Value = fcs[i].TypeName.Value;
                        ReturnValue[i].TypeName.Key = fcs[i].TypeName.Key;
                        ReturnValue[i].TypeName.OptionListDefined = fcs[i].TypeName.OptionListDefined;
                        ReturnValue[i].TypeName.OptionListExclusive = fcs[i].TypeName.OptionListExclusive;
                        ReturnValue[i].TypeName.Mandatory = fcs[i].TypeName.Mandatory;
                        ReturnValue[i].TypeName.OptionListId = fcs[i].TypeName.OptionListId;
                        ReturnValue[i].TypeName.ResourceId = fcs[i].TypeName.ResourceId;
                        ReturnValue[i].TypeName.Modifiable = fcs[i].TypeName.Modifiable;
                        ReturnValue[i].TypeName.FieldLabel = fcs[i].TypeName.FieldLabel;
                        ReturnValue[i].TypeName.FieldName = fcs[i].TypeName.FieldName;
                        ReturnValue[i].TypeName.Tag = fcs[i].TypeName.Tag;
                        // DateTime has its own member set: NullPossible, TimeValue, DateValue and
                        // Value, then the shared descriptor members. All four value members are
                        // copied straight from the source, so whatever relation the source keeps
                        // among them carries over unchanged.
                        ReturnValue[i].DateTime.NullPossible = fcs[i].DateTime.NullPossible;
                        ReturnValue[i].DateTime.TimeValue = fcs[i].DateTime.TimeValue;
                        ReturnValue[i].DateTime.DateValue = fcs[i].DateTime.DateValue;
                        ReturnValue[i].DateTime.Value = fcs[i].DateTime.Value;
                        // This is the one member not read from the source note. Each result gets
                        // the value of the static Valraria.Data.MxDateTime.MxDateTimePattern at
                        // the moment of the copy, rather than anything held by fcs[i].
                        ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                        ReturnValue[i].DateTime.Key = fcs[i].DateTime.Key;
                        ReturnValue[i].DateTime.OptionListDefined = fcs[i].DateTime.OptionListDefined;
                        ReturnValue[i].DateTime.OptionListExclusive = fcs[i].DateTime.OptionListExclusive;
                        ReturnValue[i].DateTime.Mandatory = fcs[i].DateTime.Mandatory;
                        ReturnValue[i].DateTime.OptionListId = fcs[i].DateTime.OptionListId;
                        ReturnValue[i].DateTime.ResourceId = fcs[i].DateTime.ResourceId;
                        ReturnValue[i].DateTime.Modifiable = fcs[i].DateTime.Modifiable;
                        ReturnValue[i].DateTime.FieldLabel = fcs[i].DateTime.FieldLabel;
                        ReturnValue[i].DateTime.FieldName = fcs[i].DateTime.FieldName;
                        ReturnValue[i].DateTime.Tag = fcs[i].DateTime.Tag;
                        // Creator is copied with the text-style member set, separately from Owner;
                        // the two are never compared or merged here.
                        ReturnValue[i].Creator.MustBeUserOrGroupKey = fcs[i].Creator.MustBeUserOrGroupKey;
                        ReturnValue[i].Creator.MustBeUserKey = fcs[i].Creator.MustBeUserKey;
                        ReturnValue[i].Creator.MaximumCharacters = fcs[i].Creator.MaximumCharacters;
                        ReturnValue[i].Creator.MinimumCharacters = fcs[i].Creator.MinimumCharacters;
                        ReturnValue[i].Creator.Value = fcs[i].Creator.Value;
                        ReturnValue[i].Creator.Key = fcs[i].Creator.Key;
                        ReturnValue[i].Creator.OptionListDefined = fcs[i].Creator.OptionListDefined;
                        ReturnValue[i].Creator.OptionListExclusive = fcs[i].Creator.OptionListExclusive;
                        ReturnValue[i].Creator.Mandatory = fcs[i].Creator.Mandatory;
                        ReturnValue[i].Creator.OptionListId = fcs[i].Creator.OptionListId;
                        ReturnValue[i].Creator.ResourceId = fcs[i].Creator.ResourceId;
                        ReturnValue[i].Creator.Modifiable = fcs[i].Creator.Modifiable;
                        ReturnValue[i].Creator.FieldLabel = fcs[i].Creator.FieldLabel;
                        ReturnValue[i].Creator.FieldName = fcs[i].Creator.FieldName;
                        ReturnValue[i].Creator.Tag = fcs[i].Creator.Tag;
                        // Category follows the same text-style set, member for member, as the
                        // groups above.
                        ReturnValue[i].Category.MustBeUserOrGroupKey = fcs[i].Category.MustBeUserOrGroupKey;
                        ReturnValue[i].Category.MustBeUserKey = fcs[i].Category.MustBeUserKey;
                        ReturnValue[i].Category.MaximumCharacters = fcs[i].Category.MaximumCharacters;
                        ReturnValue[i].Category.MinimumCharacters = fcs[i].Category.MinimumCharacters;
                        ReturnValue[i].Category.Value = fcs[i].Category.Value;
                        ReturnValue[i].Category.Key = fcs[i].Category.Key;
                        ReturnValue[i].Category.OptionListDefined = fcs[i].Category.OptionListDefined;
                        ReturnValue[i].Category.OptionListExclusive = fcs[i].Category.OptionListExclusive;
                        ReturnValue[i].Category.Mandatory = fcs[i].Category.Mandatory;
                        ReturnValue[i].Category.OptionListId = fcs[i].Category.OptionListId;
                        ReturnValue[i].Category.ResourceId = fcs[i].Category.ResourceId;
                        ReturnValue[i].Category.Modifiable = fcs[i].Category.Modifiable;
                        ReturnValue[i].Category.FieldLabel = fcs[i].Category.FieldLabel;
                        ReturnValue[i].Category.FieldName = fcs[i].Category.FieldName;
                        ReturnValue[i].Category.Tag = fcs[i].Category.Tag;
                        // Text is the last sub-object copied and uses the same text-style set. Its
                        // Value passes through whole, with no trimming and no length check against
                        // MinimumCharacters or MaximumCharacters.
                        ReturnValue[i].Text.MustBeUserOrGroupKey = fcs[i].Text.MustBeUserOrGroupKey;
                        ReturnValue[i].Text.MustBeUserKey = fcs[i].Text.MustBeUserKey;
                        ReturnValue[i].Text.MaximumCharacters = fcs[i].Text.MaximumCharacters;
                        ReturnValue[i].Text.MinimumCharacters = fcs[i].Text.MinimumCharacters;
                        ReturnValue[i].Text.Value = fcs[i].Text.Value;
                        ReturnValue[i].Text.Key = fcs[i].Text.Key;
                        ReturnValue[i].Text.OptionListDefined = fcs[i].Text.OptionListDefined;
                        ReturnValue[i].Text.OptionListExclusive = fcs[i].Text.OptionListExclusive;
                        ReturnValue[i].Text.Mandatory = fcs[i].Text.Mandatory;
                        ReturnValue[i].Text.OptionListId = fcs[i].Text.OptionListId;
                        ReturnValue[i].Text.ResourceId = fcs[i].Text.ResourceId;
                        ReturnValue[i].Text.Modifiable = fcs[i].Text.Modifiable;
                        ReturnValue[i].Text.FieldLabel = fcs[i].Text.FieldLabel;
                        ReturnValue[i].Text.FieldName = fcs[i].Text.FieldName;
                        ReturnValue[i].Text.Tag = fcs[i].Text.Tag;
                        // Apart from the Key inside each sub-object above, the note carries its
                        // own Key, copied last. It is the only top-level scalar member this branch
                        // copies.
                        ReturnValue[i].Key = fcs[i].Key;
                    }
                }
            }
        }
        catch (Valraria.Data.MxException MxException)
        {
            // This is reached only for MxException. The false result tells the caller to read
            // errMsg, and ReturnValue keeps whatever state it had when the exception was thrown.
            bRet = false;
            // A new ErrorMessage replaces the null assigned at the start, so a failed call always
            // returns a non-null errMsg.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage from the exception are copied across as they are, with
            // no added text.
            errMsg.Detail = MxException.ErrorDetail;
            errMsg.Message = MxException.ErrorMessage;
        }
        // This is the single return point: true with a fully converted array, or false with errMsg
        // set.
        return bRet;
    }
}
