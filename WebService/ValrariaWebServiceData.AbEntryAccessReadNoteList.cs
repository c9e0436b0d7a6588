/*
 * Reads the notes stored for one address-book entry on behalf of a login and hands them back to a
 * web-service caller as an array of response note objects. The method asks GetAddressBookMaster
 * for the master object, opens an AbEntryAccess for the login string, turns PopulateFieldLabels
 * off, and then calls ReadNoteList with the entry key. Each returned entry is copied member by
 * member into a new response object at the same index. Null slots stay null, and entries whose
 * runtime type is exactly Valraria.Data.DefaultNote stay DefaultNote. Success is a true return
 * with errMsg left null; an MxException anywhere on that path becomes a false return plus an
 * ErrorMessage built from the exception.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web.Security;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The WebMethod attribute exposes this as a web-service operation, so the ref and out
    /// parameters go back to the caller together with the bool. sLoginString decides which access
    /// object is created, and sAbEntryKey decides which entry's notes are read. ReturnValue is ref
    /// rather than out, so if the call fails before the array is built, the caller gets back the
    /// same value it sent in. Callers should check the bool first. On true, errMsg is null. On
    /// false, errMsg holds the detail and message, and ReturnValue may be the caller's own value or
    /// a partly filled array.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadNoteList(string sLoginString, string sAbEntryKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success and is cleared only in the MxException handler. An entry with zero
        // notes therefore still yields true with an empty array: the bool reports whether the read
        // went through, not whether anything was found.
        bool ReturnVal = true;
        // An out parameter must be assigned on every path before the method returns. Setting it to
        // null up front covers the success path, and only the handler replaces it, so a non-null
        // errMsg always comes with a false return.
        errMsg = null;

        // One try block covers the master lookup, the access creation, the read and the whole copy
        // loop, so an MxException from any of these lands in the same handler. Exceptions of any
        // other type are not caught here. That includes a NullReferenceException from a missing
        // member object during copying, and it leaves the method without the bool or errMsg being
        // set for the caller.
        try
        {
            // The master object is fetched through GetAddressBookMaster on every call. It is used
            // only to create the access object on the next line; nothing else in this method reads
            // it.
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();

            // The access object is built from the caller's login string, created fresh for this
            // request and used for the single read below. It is a local, so nothing keeps it after
            // the method returns.
            Valraria.Data.AbEntryAccess mxAbEntryAccess = mxAddressBookMaster.CreateAbEntryAccess(sLoginString);
            // The flag is set before ReadNoteList so that the read is made with it off. The copy
            // loops still assign every FieldLabel member in all nine groups, so whatever the read
            // leaves in those members is passed through to the response.
            mxAbEntryAccess.PopulateFieldLabels = false;
            // _ReturnValue is the Valraria.Data list returned by the read. Only its Count and its
            // indexer are used, and its entries are only read from, never assigned, in the copy
            // below.
            Valraria.Data.NoteList _ReturnValue = mxAbEntryAccess.ReadNoteList(sAbEntryKey);

            // The array is sized to the list's Count and replaces the caller's array at once,
            // before any entry is copied. For example, a list of 4 notes gives a 4-slot array
            // whose slots start out null and are filled in index order. A list of 0 gives an empty
            // array, and the loop body never runs.
            ReturnValue = new Note[_ReturnValue.Count];
            // The same index i is used for the source list and the response array, so position i
            // in the response always matches position i in _ReturnValue. Count is read again on
            // each test of the loop condition.
            for (int i = 0; i < _ReturnValue.Count; ++i)
            {
                // A null list entry becomes a null slot at the same index instead of being
                // skipped, so the array length always equals Count. Example: source entries [A,
                // null, B] give [copy of A, null, copy of B]. Without this test, calling GetType()
                // on the null entry would throw a NullReferenceException, which the MxException
                // handler would not catch.
                if (_ReturnValue[i] == null)
                    ReturnValue[i] = null;
                else if (_ReturnValue[i].GetType() == typeof(Valraria.Data.DefaultNote))
                {
                    // This is an exact type test. Only objects whose runtime type is exactly
                    // Valraria.Data.DefaultNote land here. A subclass of it fails GetType() ==
                    // typeof(...) and goes to the plain Note branch. Every value below is read
                    // through the Valraria.Data.Note view, so this branch copies the same members
                    // as the else branch. The only difference is that it creates a DefaultNote, so
                    // the response keeps the two kinds apart. Keep the two member lists identical:
                    // a member added to only one branch would make DefaultNote entries and plain
                    // notes carry different data. The lines below assign straight into RecordId,
                    // Owner and the other members of the new object, so the DefaultNote
                    // constructor must create them. If it does not, a NullReferenceException is
                    // raised, and the MxException handler does not catch it.
                    ReturnValue[i] = new DefaultNote();
                    (ReturnValue[i] as DefaultNote).RecordId.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Value;
                    (ReturnValue[i] as DefaultNote).RecordId.MaximumValue = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.MaximumValue;
                    (ReturnValue[i] as DefaultNote).RecordId.MinimumValue = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.MinimumValue;
                    (ReturnValue[i] as DefaultNote).RecordId.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Key;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).RecordId.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Mandatory;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.OptionListId;
                    (ReturnValue[i] as DefaultNote).RecordId.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.ResourceId;
                    (ReturnValue[i] as DefaultNote).RecordId.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Modifiable;
                    (ReturnValue[i] as DefaultNote).RecordId.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.FieldLabel;
                    (ReturnValue[i] as DefaultNote).RecordId.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.FieldName;
                    (ReturnValue[i] as DefaultNote).RecordId.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Tag;
                    (ReturnValue[i] as DefaultNote).Owner.MustBeUserOrGroupKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Owner.MustBeUserKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Owner.MaximumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Owner.MinimumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Owner.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Value;
                    (ReturnValue[i] as DefaultNote).Owner.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Key;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Owner.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Mandatory;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.OptionListId;
                    (ReturnValue[i] as DefaultNote).Owner.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.ResourceId;
                    (ReturnValue[i] as DefaultNote).Owner.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Modifiable;
                    (ReturnValue[i] as DefaultNote).Owner.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Owner.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.FieldName;
                    (ReturnValue[i] as DefaultNote).Owner.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Tag;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MaximumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MinimumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Value;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Key;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Mandatory;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.OptionListId;
                    (ReturnValue[i] as DefaultNote).ReadAccess.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.ResourceId;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Modifiable;
                    (ReturnValue[i] as DefaultNote).ReadAccess.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.FieldLabel;
                    (ReturnValue[i] as DefaultNote).ReadAccess.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.FieldName;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Tag;
                    (ReturnValue[i] as DefaultNote).Type.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Value;
                    (ReturnValue[i] as DefaultNote).Type.MaximumValue = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.MaximumValue;
                    (ReturnValue[i] as DefaultNote).Type.MinimumValue = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.MinimumValue;
                    (ReturnValue[i] as DefaultNote).Type.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Key;
                    (ReturnValue[i] as DefaultNote).Type.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Type.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Type.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Mandatory;
                    (ReturnValue[i] as DefaultNote).Type.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.OptionListId;
                    (ReturnValue[i] as DefaultNote).Type.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.ResourceId;
                    (ReturnValue[i] as DefaultNote).Type.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Modifiable;
                    (ReturnValue[i] as DefaultNote).Type.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Type.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.FieldName;
                    (ReturnValue[i] as DefaultNote).Type.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Tag;
                    (ReturnValue[i] as DefaultNote).TypeName.MustBeUserOrGroupKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).TypeName.MustBeUserKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).TypeName.MaximumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).TypeName.MinimumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).TypeName.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Value;
                    (ReturnValue[i] as DefaultNote).TypeName.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Key;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).TypeName.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Mandatory;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.OptionListId;
                    (ReturnValue[i] as DefaultNote).TypeName.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.ResourceId;
                    (ReturnValue[i] as DefaultNote).TypeName.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Modifiable;
                    (ReturnValue[i] as DefaultNote).TypeName.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.FieldLabel;
                    (ReturnValue[i] as DefaultNote).TypeName.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.FieldName;
                    (ReturnValue[i] as DefaultNote).TypeName.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Tag;
                    (ReturnValue[i] as DefaultNote).DateTime.NullPossible = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.NullPossible;
                    (ReturnValue[i] as DefaultNote).DateTime.TimeValue = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.TimeValue;
                    (ReturnValue[i] as DefaultNote).DateTime.DateValue = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.DateValue;
                    (ReturnValue[i] as DefaultNote).DateTime.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Value;
                    (ReturnValue[i] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[i] as DefaultNote).DateTime.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Key;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).DateTime.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Mandatory;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.OptionListId;
                    (ReturnValue[i] as DefaultNote).DateTime.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.ResourceId;
                    (ReturnValue[i] as DefaultNote).DateTime.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Modifiable;
                    (ReturnValue[i] as DefaultNote).DateTime.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.FieldLabel;
                    (ReturnValue[i] as DefaultNote).DateTime.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.FieldName;
                    (ReturnValue[i] as DefaultNote).DateTime.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Tag;
                    (ReturnValue[i] as DefaultNote).Creator.MustBeUserOrGroupKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Creator.MustBeUserKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Creator.MaximumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Creator.MinimumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Creator.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Value;
                    (ReturnValue[i] as DefaultNote).Creator.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Key;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Creator.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Mandatory;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.OptionListId;
                    (ReturnValue[i] as DefaultNote).Creator.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.ResourceId;
                    (ReturnValue[i] as DefaultNote).Creator.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Modifiable;
                    (ReturnValue[i] as DefaultNote).Creator.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Creator.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.FieldName;
                    (ReturnValue[i] as DefaultNote).Creator.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Tag;
                    (ReturnValue[i] as DefaultNote).Category.MustBeUserOrGroupKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Category.MustBeUserKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Category.MaximumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Category.MinimumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Category.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Value;
                    (ReturnValue[i] as DefaultNote).Category.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Key;
                    (ReturnValue[i] as DefaultNote).Category.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Category.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Category.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Mandatory;
                    (ReturnValue[i] as DefaultNote).Category.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.OptionListId;
                    (ReturnValue[i] as DefaultNote).Category.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.ResourceId;
                    (ReturnValue[i] as DefaultNote).Category.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Modifiable;
                    (ReturnValue[i] as DefaultNote).Category.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Category.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.FieldName;
                    (ReturnValue[i] as DefaultNote).Category.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Tag;
                    (ReturnValue[i] as DefaultNote).Text.MustBeUserOrGroupKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Text.MustBeUserKey = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Text.MaximumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Text.MinimumCharacters = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Text.Value = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Value;
                    (ReturnValue[i] as DefaultNote).Text.Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Key;
                    (ReturnValue[i] as DefaultNote).Text.OptionListDefined = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Text.OptionListExclusive = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Text.Mandatory = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Mandatory;
                    (ReturnValue[i] as DefaultNote).Text.OptionListId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.OptionListId;
                    (ReturnValue[i] as DefaultNote).Text.ResourceId = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.ResourceId;
                    (ReturnValue[i] as DefaultNote).Text.Modifiable = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Modifiable;
                    (ReturnValue[i] as DefaultNote).Text.FieldLabel = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Text.FieldName = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.FieldName;
                    (ReturnValue[i] as DefaultNote).Text.Tag = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Tag;
                    (ReturnValue[i] as DefaultNote).Key = ((_ReturnValue[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Key;
                }
                else
                {
                    // Reached for every non-null entry whose runtime type is not exactly
                    // Valraria.Data.DefaultNote. The new object goes into the array before its
                    // members are filled, so if an MxException interrupts the copy, this slot
                    // keeps a partly filled Note. Every assignment below writes into a member
                    // object such as RecordId, so the Note constructor must create all nine of
                    // them. The only member set directly on the note itself is Key.
                    ReturnValue[i] = new Note();
                    // Nine member objects are copied in a fixed order: RecordId, Owner,
                    // ReadAccess, Type, TypeName, DateTime, Creator, Category, Text, then the
                    // note's own Key. That makes 132 assignments in this branch. On the source
                    // side, each of these member objects must be non-null on the Valraria.Data
                    // note, or reading it throws an exception that the handler does not catch.
                    ReturnValue[i].RecordId.Value = (_ReturnValue[i].RecordId.Value);
                    // MaximumValue and MinimumValue are copied as their own members next to Value.
                    // This method reads them but never uses them to check or clamp Value.
                    ReturnValue[i].RecordId.MaximumValue = (_ReturnValue[i].RecordId.MaximumValue);
                    ReturnValue[i].RecordId.MinimumValue = (_ReturnValue[i].RecordId.MinimumValue);
                    // Each of the nine groups carries its own Key, copied at the same point after
                    // the group's leading members. These are separate from the note-level Key
                    // assigned at the end of this branch.
                    ReturnValue[i].RecordId.Key = (_ReturnValue[i].RecordId.Key);
                    // OptionListDefined, OptionListExclusive and OptionListId are copied as three
                    // independent members in every group. Nothing here requires them to agree with
                    // one another.
                    ReturnValue[i].RecordId.OptionListDefined = (_ReturnValue[i].RecordId.OptionListDefined);
                    ReturnValue[i].RecordId.OptionListExclusive = (_ReturnValue[i].RecordId.OptionListExclusive);
                    ReturnValue[i].RecordId.Mandatory = (_ReturnValue[i].RecordId.Mandatory);
                    ReturnValue[i].RecordId.OptionListId = (_ReturnValue[i].RecordId.OptionListId);
                    ReturnValue[i].RecordId.ResourceId = (_ReturnValue[i].RecordId.ResourceId);
                    ReturnValue[i].RecordId.Modifiable = (_ReturnValue[i].RecordId.Modifiable);
                    ReturnValue[i].RecordId.FieldLabel = (_ReturnValue[i].RecordId.FieldLabel);
                    ReturnValue[i].RecordId.FieldName = (_ReturnValue[i].RecordId.FieldName);
                    // Tag is the last member of every group. All nine groups end with the same ten
                    // members, from Key through Tag, so a member added to that shared tail must be
                    // added to each group here and in the DefaultNote branch.
                    ReturnValue[i].RecordId.Tag = (_ReturnValue[i].RecordId.Tag);
                    // Owner opens the second member layout, shared by Owner, ReadAccess, TypeName,
                    // Creator, Category and Text. It has MustBeUserOrGroupKey, MustBeUserKey,
                    // MaximumCharacters, MinimumCharacters and Value, then the common tail from
                    // Key to Tag. Each of these groups has 15 assignments, two more than RecordId.
                    ReturnValue[i].Owner.MustBeUserOrGroupKey = (_ReturnValue[i].Owner.MustBeUserOrGroupKey);
                    ReturnValue[i].Owner.MustBeUserKey = (_ReturnValue[i].Owner.MustBeUserKey);
                    ReturnValue[i].Owner.MaximumCharacters = (_ReturnValue[i].Owner.MaximumCharacters);
                    ReturnValue[i].Owner.MinimumCharacters = (_ReturnValue[i].Owner.MinimumCharacters);
                    ReturnValue[i].Owner.Value = (_ReturnValue[i].Owner.Value);
                    ReturnValue[i].Owner.Key = (_ReturnValue[i].Owner.Key);
                    ReturnValue[i].Owner.OptionListDefined = (_ReturnValue[i].Owner.OptionListDefined);
                    ReturnValue[i].Owner.OptionListExclusive = (_ReturnValue[i].Owner.OptionListExclusive);
                    ReturnValue[i].Owner.Mandatory = (_ReturnValue[i].Owner.Mandatory);
                    ReturnValue[i].Owner.OptionListId = (_ReturnValue[i].Owner.OptionListId);
                    ReturnValue[i].Owner.ResourceId = (_ReturnValue[i].Owner.ResourceId);
                    ReturnValue[i].Owner.Modifiable = (_ReturnValue[i].Owner.Modifiable);
                    ReturnValue[i].Owner.FieldLabel = (_ReturnValue[i].Owner.FieldLabel);
                    ReturnValue[i].Owner.FieldName = (_ReturnValue[i].Owner.FieldName);
                    ReturnValue[i].Owner.Tag = (_ReturnValue[i].Owner.Tag);
                    // ReadAccess follows the same 15-member layout as Owner. Its members are
                    // copied one by one like the rest, with no check or change made to them in
                    // this method.
                    ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = (_ReturnValue[i].ReadAccess.MustBeUserOrGroupKey);
                    ReturnValue[i].ReadAccess.MustBeUserKey = (_ReturnValue[i].ReadAccess.MustBeUserKey);
                    ReturnValue[i].ReadAccess.MaximumCharacters = (_ReturnValue[i].ReadAccess.MaximumCharacters);
                    ReturnValue[i].ReadAccess.MinimumCharacters = (_ReturnValue[i].ReadAccess.MinimumCharacters);
                    ReturnValue[i].ReadAccess.Value = (_ReturnValue[i].ReadAccess.Value);
                    ReturnValue[i].ReadAccess.Key = (_ReturnValue[i].ReadAccess.Key);
                    ReturnValue[i].ReadAccess.OptionListDefined = (_ReturnValue[i].ReadAccess.OptionListDefined);
                    ReturnValue[i].ReadAccess.OptionListExclusive = (_ReturnValue[i].ReadAccess.OptionListExclusive);
                    ReturnValue[i].ReadAccess.Mandatory = (_ReturnValue[i].ReadAccess.Mandatory);
                    ReturnValue[i].ReadAccess.OptionListId = (_ReturnValue[i].ReadAccess.OptionListId);
                    ReturnValue[i].ReadAccess.ResourceId = (_ReturnValue[i].ReadAccess.ResourceId);
                    ReturnValue[i].ReadAccess.Modifiable = (_ReturnValue[i].ReadAccess.Modifiable);
                    ReturnValue[i].ReadAccess.FieldLabel = (_ReturnValue[i].ReadAccess.FieldLabel);
                    ReturnValue[i].ReadAccess.FieldName = (_ReturnValue[i].ReadAccess.FieldName);
                    ReturnValue[i].ReadAccess.Tag = (_ReturnValue[i].ReadAccess.Tag);
                    // Type uses the same 13-member layout as RecordId, with Value, MaximumValue
                    // and MinimumValue in front of the common tail. ReadAccess before it and
                    // TypeName after it use the character-count layout instead.
                    ReturnValue[i].Type.Value = (_ReturnValue[i].Type.Value);
                    ReturnValue[i].Type.MaximumValue = (_ReturnValue[i].Type.MaximumValue);
                    ReturnValue[i].Type.MinimumValue = (_ReturnValue[i].Type.MinimumValue);
                    ReturnValue[i].Type.Key = (_ReturnValue[i].Type.Key);
                    ReturnValue[i].Type.OptionListDefined = (_ReturnValue[i].Type.OptionListDefined);
                    ReturnValue[i].Type.OptionListExclusive = (_ReturnValue[i].Type.OptionListExclusive);
                    ReturnValue[i].Type.Mandatory = (_ReturnValue[i].Type.Mandatory);
                    ReturnValue[i].Type.OptionListId = (_ReturnValue[i].Type.OptionListId);
                    ReturnValue[i].Type.ResourceId = (_ReturnValue[i].Type.ResourceId);
                    ReturnValue[i].Type.Modifiable = (_ReturnValue[i].Type.Modifiable);
                    ReturnValue[i].Type.FieldLabel = (_ReturnValue[i].Type.FieldLabel);
                    ReturnValue[i].Type.FieldName = (_ReturnValue[i].Type.FieldName);
                    ReturnValue[i].Type.Tag = (_ReturnValue[i].Type.Tag);
                    // TypeName is a separate group from Type and uses the 15-member Owner layout.
                    // The two are copied independently, so nothing here keeps them consistent with
                    // each other.
                    ReturnValue[i].TypeName.MustBeUserOrGroupKey = (_ReturnValue[i].TypeName.MustBeUserOrGroupKey);
                    ReturnValue[i].TypeName.MustBeUserKey = (_ReturnValue[i].TypeName.MustBeUserKey);
                    ReturnValue[i].TypeName.MaximumCharacters = (_ReturnValue[i].TypeName.MaximumCharacters);
                    ReturnValue[i].TypeName.MinimumCharacters = (_ReturnValue[i].TypeName.MinimumCharacters);
                    ReturnValue[i].TypeName.Value = (_ReturnValue[i].TypeName.Value);
                    ReturnValue[i].TypeName.Key = (_ReturnValue[i].TypeName.Key);
                    ReturnValue[i].TypeName.OptionListDefined = (_ReturnValue[i].TypeName.OptionListDefined);
                    ReturnValue[i].TypeName.OptionListExclusive = (_ReturnValue[i].TypeName.OptionListExclusive);
                    ReturnValue[i].TypeName.Mandatory = (_ReturnValue[i].TypeName.Mandatory);
                    ReturnValue[i].TypeName.OptionListId = (_ReturnValue[i].TypeName.OptionListId);
                    ReturnValue[i].TypeName.ResourceId = (_ReturnValue[i].TypeName.ResourceId);
                    ReturnValue[i].TypeName.Modifiable = (_ReturnValue[i].TypeName.Modifiable);
                    ReturnValue[i].TypeName.FieldLabel = (_ReturnValue[i].TypeName.FieldLabel);
                    ReturnValue[i].TypeName.FieldName = (_ReturnValue[i].TypeName.FieldName);
                    ReturnValue[i].TypeName.Tag = (_ReturnValue[i].TypeName.Tag);
                    // DateTime has a layout of its own. NullPossible, TimeValue, DateValue and
                    // Value come from the source note, MxDateTimePattern is set from a static
                    // member, and the common tail from Key to Tag follows. That makes 15
                    // assignments, of which 14 read the source note.
                    ReturnValue[i].DateTime.NullPossible = (_ReturnValue[i].DateTime.NullPossible);
                    ReturnValue[i].DateTime.TimeValue = (_ReturnValue[i].DateTime.TimeValue);
                    ReturnValue[i].DateTime.DateValue = (_ReturnValue[i].DateTime.DateValue);
                    // Value is copied as its own member after TimeValue and DateValue. None of the
                    // three is computed here from the others; each is read from the matching
                    // member of the source.
                    ReturnValue[i].DateTime.Value = (_ReturnValue[i].DateTime.Value);
                    // The pattern comes from the static Valraria.Data.MxDateTime member, not from
                    // the note. So every note in one response carries the same pattern, whatever
                    // its own date holds. The DefaultNote branch does the same, so change both
                    // together.
                    ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    // From here the DateTime group continues with the same ten-member tail, Key
                    // through Tag, that ends every group.
                    ReturnValue[i].DateTime.Key = (_ReturnValue[i].DateTime.Key);
                    ReturnValue[i].DateTime.OptionListDefined = (_ReturnValue[i].DateTime.OptionListDefined);
                    ReturnValue[i].DateTime.OptionListExclusive = (_ReturnValue[i].DateTime.OptionListExclusive);
                    ReturnValue[i].DateTime.Mandatory = (_ReturnValue[i].DateTime.Mandatory);
                    ReturnValue[i].DateTime.OptionListId = (_ReturnValue[i].DateTime.OptionListId);
                    ReturnValue[i].DateTime.ResourceId = (_ReturnValue[i].DateTime.ResourceId);
                    ReturnValue[i].DateTime.Modifiable = (_ReturnValue[i].DateTime.Modifiable);
                    ReturnValue[i].DateTime.FieldLabel = (_ReturnValue[i].DateTime.FieldLabel);
                    ReturnValue[i].DateTime.FieldName = (_ReturnValue[i].DateTime.FieldName);
                    ReturnValue[i].DateTime.Tag = (_ReturnValue[i].DateTime.Tag);
                    // Creator, Category and Text, copied next, each repeat the 15-member Owner
                    // layout in the same member order.
                    ReturnValue[i].Creator.MustBeUserOrGroupKey = (_ReturnValue[i].Creator.MustBeUserOrGroupKey);
                    ReturnValue[i].Creator.MustBeUserKey = (_ReturnValue[i].Creator.MustBeUserKey);
                    ReturnValue[i].Creator.MaximumCharacters = (_ReturnValue[i].Creator.MaximumCharacters);
                    ReturnValue[i].Creator.MinimumCharacters = (_ReturnValue[i].Creator.MinimumCharacters);
                    ReturnValue[i].Creator.Value = (_ReturnValue[i].Creator.Value);
                    ReturnValue[i].Creator.Key = (_ReturnValue[i].Creator.Key);
                    ReturnValue[i].Creator.OptionListDefined = (_ReturnValue[i].Creator.OptionListDefined);
                    ReturnValue[i].Creator.OptionListExclusive = (_ReturnValue[i].Creator.OptionListExclusive);
                    ReturnValue[i].Creator.Mandatory = (_ReturnValue[i].Creator.Mandatory);
                    ReturnValue[i].Creator.OptionListId = (_ReturnValue[i].Creator.OptionListId);
                    ReturnValue[i].Creator.ResourceId = (_ReturnValue[i].Creator.ResourceId);
                    ReturnValue[i].Creator.Modifiable = (_ReturnValue[i].Creator.Modifiable);
                    ReturnValue[i].Creator.FieldLabel = (_ReturnValue[i].Creator.FieldLabel);
                    ReturnValue[i].Creator.FieldName = (_ReturnValue[i].Creator.FieldName);
                    ReturnValue[i].Creator.Tag = (_ReturnValue[i].Creator.Tag);
                    // Category is copied exactly like Creator, and only the group name differs
                    // between the two blocks. A change to the member list must be made in both,
                    // and in the matching DefaultNote lines.
                    ReturnValue[i].Category.MustBeUserOrGroupKey = (_ReturnValue[i].Category.MustBeUserOrGroupKey);
                    ReturnValue[i].Category.MustBeUserKey = (_ReturnValue[i].Category.MustBeUserKey);
                    ReturnValue[i].Category.MaximumCharacters = (_ReturnValue[i].Category.MaximumCharacters);
                    ReturnValue[i].Category.MinimumCharacters = (_ReturnValue[i].Category.MinimumCharacters);
                    ReturnValue[i].Category.Value = (_ReturnValue[i].Category.Value);
                    ReturnValue[i].Category.Key = (_ReturnValue[i].Category.Key);
                    ReturnValue[i].Category.OptionListDefined = (_ReturnValue[i].Category.OptionListDefined);
                    ReturnValue[i].Category.OptionListExclusive = (_ReturnValue[i].Category.OptionListExclusive);
                    ReturnValue[i].Category.Mandatory = (_ReturnValue[i].Category.Mandatory);
                    ReturnValue[i].Category.OptionListId = (_ReturnValue[i].Category.OptionListId);
                    ReturnValue[i].Category.ResourceId = (_ReturnValue[i].Category.ResourceId);
                    ReturnValue[i].Category.Modifiable = (_ReturnValue[i].Category.Modifiable);
                    ReturnValue[i].Category.FieldLabel = (_ReturnValue[i].Category.FieldLabel);
                    ReturnValue[i].Category.FieldName = (_ReturnValue[i].Category.FieldName);
                    ReturnValue[i].Category.Tag = (_ReturnValue[i].Category.Tag);
                    // Text is the last of the nine groups and again uses the 15-member Owner
                    // layout. Only the note-level Key remains after it.
                    ReturnValue[i].Text.MustBeUserOrGroupKey = (_ReturnValue[i].Text.MustBeUserOrGroupKey);
                    ReturnValue[i].Text.MustBeUserKey = (_ReturnValue[i].Text.MustBeUserKey);
                    ReturnValue[i].Text.MaximumCharacters = (_ReturnValue[i].Text.MaximumCharacters);
                    ReturnValue[i].Text.MinimumCharacters = (_ReturnValue[i].Text.MinimumCharacters);
                    // Text.Value is copied together with MaximumCharacters and MinimumCharacters.
                    // This method makes no check of the value against those limits; it assigns
                    // each member as read.
                    ReturnValue[i].Text.Value = (_ReturnValue[i].Text.Value);
                    ReturnValue[i].Text.Key = (_ReturnValue[i].Text.Key);
                    ReturnValue[i].Text.OptionListDefined = (_ReturnValue[i].Text.OptionListDefined);
                    ReturnValue[i].Text.OptionListExclusive = (_ReturnValue[i].Text.OptionListExclusive);
                    ReturnValue[i].Text.Mandatory = (_ReturnValue[i].Text.Mandatory);
                    ReturnValue[i].Text.OptionListId = (_ReturnValue[i].Text.OptionListId);
                    ReturnValue[i].Text.ResourceId = (_ReturnValue[i].Text.ResourceId);
                    ReturnValue[i].Text.Modifiable = (_ReturnValue[i].Text.Modifiable);
                    ReturnValue[i].Text.FieldLabel = (_ReturnValue[i].Text.FieldLabel);
                    ReturnValue[i].Text.FieldName = (_ReturnValue[i].Text.FieldName);
                    ReturnValue[i].Text.Tag = (_ReturnValue[i].Text.Tag);
                    // The note's own Key is the only assignment made on the note itself rather
                    // than on one of its nine member objects, and it comes last. It is separate
                    // from the Key inside each group.
                    ReturnValue[i].Key = (_ReturnValue[i].Key);
                }
            }
        }
        catch (MxException e)
        {
            // Only this handler sets the bool to false. ReturnValue keeps whatever it held when
            // the exception was thrown. That is the caller's original value if the throw came
            // before the array was built, and otherwise the new array with the slots filled so
            // far. For example, an MxException while copying entry 2 of 5 leaves slots 0 and 1
            // complete, slot 2 partly filled, and slots 3 and 4 null.
            ReturnVal = false;
            // Both fields are taken straight from the caught exception, and nothing is added about
            // which step failed. errMsg alone does not show whether the lookup, the read or a copy
            // raised the exception.
            errMsg = new ErrorMessage();
            // The caught exception is not rethrown, so the failure reaches the caller only through
            // this object and the false return.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Reached both on success and after a handled MxException. The ref array and errMsg go
        // back to the caller together with this value.
        return ReturnVal;
    }

}
