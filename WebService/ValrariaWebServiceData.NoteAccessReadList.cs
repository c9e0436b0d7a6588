/*
 * Reads a list of notes for a login and search string from the data layer and rebuilds each one as
 * this web service's own Note or DefaultNote object, so it can be sent back to a SOAP caller.
 * Control runs in a fixed order: get the address book master, create a note access bound to the
 * login string, switch off field-label population, read the list, allocate a result array of the
 * same length, then copy every element member by member. Success or failure is reported through
 * the bool return value and the out error message. Only Valraria.Data.MxException is turned into
 * an error message; any other exception leaves the method without a result.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as an ASMX web method, so the ref array travels both ways in the SOAP message and
    /// errMsg is sent back as an extra output. The contract for callers: true with errMsg null and
    /// ReturnValue replaced by the converted list, or false with errMsg filled in. Even when false
    /// is returned, ReturnValue can already have been replaced by a partly filled array.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadList(string sLoginString, string sSearchString, int iMaxRecords, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true, and only the MxException handler changes it, so any path that completes
        // the loop reports success.
        bool Result = true;

        // errMsg is an out parameter and must be assigned on every path before the method returns.
        // Setting it first makes null the success value, and the catch block is the only place
        // that replaces it.
        errMsg = null;

        // The try covers the whole sequence, including getting the master object and creating the
        // access object. A failure at any step, not just during the read, therefore ends up in the
        // same handler.
        try
        {
            // Every data-layer call in this method goes through this master object. Nothing from
            // it is kept after the call returns.
            AddressBookMaster objMaster = GetAddressBookMaster();
            // The login string is passed straight to the data layer here, and this method does not
            // inspect it in any other way. The resulting access object is used for exactly one
            // read.
            NoteAccess objAccess = objMaster.CreateNoteAccess(sLoginString);

            // This is set before ReadList so that the read below runs with field-label population
            // off. The FieldLabel members are still copied further down, so each copied label is
            // whatever value the data layer leaves when population is off.
            objAccess.PopulateFieldLabels = false;
            
            // The search string and iMaxRecords are passed through unchanged, with no range check
            // here on zero or negative counts. The list that comes back decides the size of the
            // result. For example, three matches give a three-element array, and no matches give
            // an empty array rather than null.
            NoteList aList = objAccess.ReadList(sSearchString, iMaxRecords);

            // This replaces whatever array the caller passed in through the ref parameter. It is
            // sized exactly to aList.Count, so a list of 5 becomes a Note[5] whose slots all start
            // as null.
            ReturnValue = new Note[aList.Count];

            // Position i in the result always matches position i in the data-layer list, so
            // callers can rely on the search order the list was returned in.
            for (int i = 0; i < aList.Count; i++)
            {
                // A null entry has no runtime type to test. Without this check, the GetType call
                // below would throw NullReferenceException, and the MxException handler would not
                // catch it.
                if (aList[i] == null)
                {
                    // Keeps a null slot at the same index instead of compacting the array, so the
                    // result length stays equal to aList.Count.
                    ReturnValue[i] = null;
                    // Skips the type test and both copy branches for this index.
                    continue;
                }
                
                // This is an exact type test, not "is". Only notes whose runtime type is exactly
                // Valraria.Data.DefaultNote take this branch; a type derived from it falls
                // through to the plain Note branch below. Both branches copy the same set of
                // members in the same order, so a member added to one branch must be added to the
                // other or the two kinds of note will come back with different data.
                if (aList[i].GetType() == typeof(Valraria.Data.DefaultNote))
                {
                    // The target is this web service's DefaultNote, a separate type from
                    // Valraria.Data.DefaultNote. Each value is therefore copied one member at a
                    // time rather than assigning the object. The copies write into RecordId, Owner
                    // and the other sub-objects of the new note instead of replacing them. This
                    // relies on the constructor having created every one of them: a null
                    // sub-object would throw NullReferenceException, which escapes the MxException
                    // handler. Every source read goes through a cast to Valraria.Data.Note, so
                    // members are looked up through the Note type.
                    ReturnValue[i] = new DefaultNote();
 ((DefaultNote)ReturnValue[i]).RecordId.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.Value;
 ((DefaultNote)ReturnValue[i]).RecordId.MaximumValue = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.MaximumValue;
 ((DefaultNote)ReturnValue[i]).RecordId.MinimumValue = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.MinimumValue;
 ((DefaultNote)ReturnValue[i]).RecordId.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.Key;
 ((DefaultNote)ReturnValue[i]).RecordId.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).RecordId.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).RecordId.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.Mandatory;
 ((DefaultNote)ReturnValue[i]).RecordId.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.OptionListId;
 ((DefaultNote)ReturnValue[i]).RecordId.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.ResourceId;
 ((DefaultNote)ReturnValue[i]).RecordId.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.Modifiable;
 ((DefaultNote)ReturnValue[i]).RecordId.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.FieldLabel;
 ((DefaultNote)ReturnValue[i]).RecordId.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.FieldName;
 ((DefaultNote)ReturnValue[i]).RecordId.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).RecordId.Tag;
 ((DefaultNote)ReturnValue[i]).Owner.MustBeUserOrGroupKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.MustBeUserOrGroupKey;
 ((DefaultNote)ReturnValue[i]).Owner.MustBeUserKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.MustBeUserKey;
 ((DefaultNote)ReturnValue[i]).Owner.MaximumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.MaximumCharacters;
 ((DefaultNote)ReturnValue[i]).Owner.MinimumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.MinimumCharacters;
 ((DefaultNote)ReturnValue[i]).Owner.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.Value;
 ((DefaultNote)ReturnValue[i]).Owner.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.Key;
 ((DefaultNote)ReturnValue[i]).Owner.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).Owner.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).Owner.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.Mandatory;
 ((DefaultNote)ReturnValue[i]).Owner.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.OptionListId;
 ((DefaultNote)ReturnValue[i]).Owner.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.ResourceId;
 ((DefaultNote)ReturnValue[i]).Owner.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.Modifiable;
 ((DefaultNote)ReturnValue[i]).Owner.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.FieldLabel;
 ((DefaultNote)ReturnValue[i]).Owner.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.FieldName;
 ((DefaultNote)ReturnValue[i]).Owner.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Owner.Tag;
 ((DefaultNote)ReturnValue[i]).ReadAccess.MustBeUserOrGroupKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.MustBeUserOrGroupKey;
 ((DefaultNote)ReturnValue[i]).ReadAccess.MustBeUserKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.MustBeUserKey;
 ((DefaultNote)ReturnValue[i]).ReadAccess.MaximumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.MaximumCharacters;
 ((DefaultNote)ReturnValue[i]).ReadAccess.MinimumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.MinimumCharacters;
 ((DefaultNote)ReturnValue[i]).ReadAccess.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.Value;
 ((DefaultNote)ReturnValue[i]).ReadAccess.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.Key;
 ((DefaultNote)ReturnValue[i]).ReadAccess.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).ReadAccess.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).ReadAccess.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.Mandatory;
 ((DefaultNote)ReturnValue[i]).ReadAccess.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.OptionListId;
 ((DefaultNote)ReturnValue[i]).ReadAccess.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.ResourceId;
 ((DefaultNote)ReturnValue[i]).ReadAccess.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.Modifiable;
 ((DefaultNote)ReturnValue[i]).ReadAccess.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.FieldLabel;
 ((DefaultNote)ReturnValue[i]).ReadAccess.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.FieldName;
 ((DefaultNote)ReturnValue[i]).ReadAccess.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).ReadAccess.Tag;
 ((DefaultNote)ReturnValue[i]).Type.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.Value;
 ((DefaultNote)ReturnValue[i]).Type.MaximumValue = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.MaximumValue;
 ((DefaultNote)ReturnValue[i]).Type.MinimumValue = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.MinimumValue;
 ((DefaultNote)ReturnValue[i]).Type.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.Key;
 ((DefaultNote)ReturnValue[i]).Type.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).Type.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).Type.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.Mandatory;
 ((DefaultNote)ReturnValue[i]).Type.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.OptionListId;
 ((DefaultNote)ReturnValue[i]).Type.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.ResourceId;
 ((DefaultNote)ReturnValue[i]).Type.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.Modifiable;
 ((DefaultNote)ReturnValue[i]).Type.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.FieldLabel;
 ((DefaultNote)ReturnValue[i]).Type.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.FieldName;
 ((DefaultNote)ReturnValue[i]).Type.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Type.Tag;
 ((DefaultNote)ReturnValue[i]).TypeName.MustBeUserOrGroupKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.MustBeUserOrGroupKey;
 ((DefaultNote)ReturnValue[i]).TypeName.MustBeUserKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.MustBeUserKey;
 ((DefaultNote)ReturnValue[i]).TypeName.MaximumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.MaximumCharacters;
 ((DefaultNote)ReturnValue[i]).TypeName.MinimumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.MinimumCharacters;
 ((DefaultNote)ReturnValue[i]).TypeName.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.Value;
 ((DefaultNote)ReturnValue[i]).TypeName.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.Key;
 ((DefaultNote)ReturnValue[i]).TypeName.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).TypeName.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).TypeName.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.Mandatory;
 ((DefaultNote)ReturnValue[i]).TypeName.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.OptionListId;
 ((DefaultNote)ReturnValue[i]).TypeName.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.ResourceId;
 ((DefaultNote)ReturnValue[i]).TypeName.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.Modifiable;
 ((DefaultNote)ReturnValue[i]).TypeName.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.FieldLabel;
 ((DefaultNote)ReturnValue[i]).TypeName.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.FieldName;
 ((DefaultNote)ReturnValue[i]).TypeName.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).TypeName.Tag;
 ((DefaultNote)ReturnValue[i]).DateTime.NullPossible = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.NullPossible;
 ((DefaultNote)ReturnValue[i]).DateTime.TimeValue = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.TimeValue;
 ((DefaultNote)ReturnValue[i]).DateTime.DateValue = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.DateValue;
 ((DefaultNote)ReturnValue[i]).DateTime.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.Value;
 ((DefaultNote)ReturnValue[i]).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
 ((DefaultNote)ReturnValue[i]).DateTime.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.Key;
 ((DefaultNote)ReturnValue[i]).DateTime.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).DateTime.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).DateTime.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.Mandatory;
 ((DefaultNote)ReturnValue[i]).DateTime.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.OptionListId;
 ((DefaultNote)ReturnValue[i]).DateTime.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.ResourceId;
 ((DefaultNote)ReturnValue[i]).DateTime.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.Modifiable;
 ((DefaultNote)ReturnValue[i]).DateTime.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.FieldLabel;
 ((DefaultNote)ReturnValue[i]).DateTime.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.FieldName;
 ((DefaultNote)ReturnValue[i]).DateTime.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).DateTime.Tag;
 ((DefaultNote)ReturnValue[i]).Creator.MustBeUserOrGroupKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.MustBeUserOrGroupKey;
 ((DefaultNote)ReturnValue[i]).Creator.MustBeUserKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.MustBeUserKey;
 ((DefaultNote)ReturnValue[i]).Creator.MaximumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.MaximumCharacters;
 ((DefaultNote)ReturnValue[i]).Creator.MinimumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.MinimumCharacters;
 ((DefaultNote)ReturnValue[i]).Creator.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.Value;
 ((DefaultNote)ReturnValue[i]).Creator.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.Key;
 ((DefaultNote)ReturnValue[i]).Creator.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).Creator.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).Creator.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.Mandatory;
 ((DefaultNote)ReturnValue[i]).Creator.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.OptionListId;
 ((DefaultNote)ReturnValue[i]).Creator.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.ResourceId;
 ((DefaultNote)ReturnValue[i]).Creator.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.Modifiable;
 ((DefaultNote)ReturnValue[i]).Creator.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.FieldLabel;
 ((DefaultNote)ReturnValue[i]).Creator.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.FieldName;
 ((DefaultNote)ReturnValue[i]).Creator.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Creator.Tag;
 ((DefaultNote)ReturnValue[i]).Category.MustBeUserOrGroupKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.MustBeUserOrGroupKey;
 ((DefaultNote)ReturnValue[i]).Category.MustBeUserKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.MustBeUserKey;
 ((DefaultNote)ReturnValue[i]).Category.MaximumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.MaximumCharacters;
 ((DefaultNote)ReturnValue[i]).Category.MinimumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.MinimumCharacters;
 ((DefaultNote)ReturnValue[i]).Category.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.Value;
 ((DefaultNote)ReturnValue[i]).Category.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.Key;
 ((DefaultNote)ReturnValue[i]).Category.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).Category.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).Category.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.Mandatory;
 ((DefaultNote)ReturnValue[i]).Category.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.OptionListId;
 ((DefaultNote)ReturnValue[i]).Category.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.ResourceId;
 ((DefaultNote)ReturnValue[i]).Category.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.Modifiable;
 ((DefaultNote)ReturnValue[i]).Category.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.FieldLabel;
 ((DefaultNote)ReturnValue[i]).Category.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.FieldName;
 ((DefaultNote)ReturnValue[i]).Category.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Category.Tag;
 ((DefaultNote)ReturnValue[i]).Text.MustBeUserOrGroupKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.MustBeUserOrGroupKey;
 ((DefaultNote)ReturnValue[i]).Text.MustBeUserKey = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.MustBeUserKey;
 ((DefaultNote)ReturnValue[i]).Text.MaximumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.MaximumCharacters;
 ((DefaultNote)ReturnValue[i]).Text.MinimumCharacters = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.MinimumCharacters;
 ((DefaultNote)ReturnValue[i]).Text.Value = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.Value;
 ((DefaultNote)ReturnValue[i]).Text.Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.Key;
 ((DefaultNote)ReturnValue[i]).Text.OptionListDefined = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.OptionListDefined;
 ((DefaultNote)ReturnValue[i]).Text.OptionListExclusive = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.OptionListExclusive;
 ((DefaultNote)ReturnValue[i]).Text.Mandatory = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.Mandatory;
 ((DefaultNote)ReturnValue[i]).Text.OptionListId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.OptionListId;
 ((DefaultNote)ReturnValue[i]).Text.ResourceId = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.ResourceId;
 ((DefaultNote)ReturnValue[i]).Text.Modifiable = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.Modifiable;
 ((DefaultNote)ReturnValue[i]).Text.FieldLabel = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.FieldLabel;
 ((DefaultNote)ReturnValue[i]).Text.FieldName = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.FieldName;
 ((DefaultNote)ReturnValue[i]).Text.Tag = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Text.Tag;
 ((DefaultNote)ReturnValue[i]).Key = ((Valraria.Data.Note)(aList[i] as Valraria.Data.DefaultNote)).Key;
                }
                else
                {
                    // Handles Valraria.Data.Note itself and every subclass except exactly
                    // Valraria.Data.DefaultNote, including classes derived from DefaultNote. All
                    // of these come back to the caller as a plain Note. As in the other branch,
                    // the assignments write into sub-objects the Note constructor must already
                    // have created.
                    ReturnValue[i] = new Note();
 // RecordId is copied as its Value together with its MaximumValue and MinimumValue bounds,
 // followed by ten members that every field here shares: Key, OptionListDefined,
 // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and
 // Tag. A member added to the data-layer field class is not sent unless a line for it is added
 // here.
 ReturnValue[i].RecordId.Value = aList[i].RecordId.Value;
 ReturnValue[i].RecordId.MaximumValue = aList[i].RecordId.MaximumValue;
 ReturnValue[i].RecordId.MinimumValue = aList[i].RecordId.MinimumValue;
 ReturnValue[i].RecordId.Key = aList[i].RecordId.Key;
 ReturnValue[i].RecordId.OptionListDefined = aList[i].RecordId.OptionListDefined;
 ReturnValue[i].RecordId.OptionListExclusive = aList[i].RecordId.OptionListExclusive;
 ReturnValue[i].RecordId.Mandatory = aList[i].RecordId.Mandatory;
 ReturnValue[i].RecordId.OptionListId = aList[i].RecordId.OptionListId;
 ReturnValue[i].RecordId.ResourceId = aList[i].RecordId.ResourceId;
 ReturnValue[i].RecordId.Modifiable = aList[i].RecordId.Modifiable;
 // With field-label population switched off before the read, this copies whatever label value the
 // data layer leaves in place.
 ReturnValue[i].RecordId.FieldLabel = aList[i].RecordId.FieldLabel;
 ReturnValue[i].RecordId.FieldName = aList[i].RecordId.FieldName;
 ReturnValue[i].RecordId.Tag = aList[i].RecordId.Tag;
 // Owner uses the text-style field shape: MustBeUserOrGroupKey, MustBeUserKey, and the
 // MaximumCharacters and MinimumCharacters limits come before Value. The ten shared members
 // follow, so each text-style field takes fifteen assignments.
 ReturnValue[i].Owner.MustBeUserOrGroupKey = aList[i].Owner.MustBeUserOrGroupKey;
 ReturnValue[i].Owner.MustBeUserKey = aList[i].Owner.MustBeUserKey;
 ReturnValue[i].Owner.MaximumCharacters = aList[i].Owner.MaximumCharacters;
 ReturnValue[i].Owner.MinimumCharacters = aList[i].Owner.MinimumCharacters;
 ReturnValue[i].Owner.Value = aList[i].Owner.Value;
 ReturnValue[i].Owner.Key = aList[i].Owner.Key;
 ReturnValue[i].Owner.OptionListDefined = aList[i].Owner.OptionListDefined;
 ReturnValue[i].Owner.OptionListExclusive = aList[i].Owner.OptionListExclusive;
 ReturnValue[i].Owner.Mandatory = aList[i].Owner.Mandatory;
 ReturnValue[i].Owner.OptionListId = aList[i].Owner.OptionListId;
 ReturnValue[i].Owner.ResourceId = aList[i].Owner.ResourceId;
 ReturnValue[i].Owner.Modifiable = aList[i].Owner.Modifiable;
 ReturnValue[i].Owner.FieldLabel = aList[i].Owner.FieldLabel;
 ReturnValue[i].Owner.FieldName = aList[i].Owner.FieldName;
 ReturnValue[i].Owner.Tag = aList[i].Owner.Tag;
 // ReadAccess is copied with the same fifteen text-style members as Owner, in the same order, so
 // the caller receives its key constraints and character limits along with the value.
 ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = aList[i].ReadAccess.MustBeUserOrGroupKey;
 ReturnValue[i].ReadAccess.MustBeUserKey = aList[i].ReadAccess.MustBeUserKey;
 ReturnValue[i].ReadAccess.MaximumCharacters = aList[i].ReadAccess.MaximumCharacters;
 ReturnValue[i].ReadAccess.MinimumCharacters = aList[i].ReadAccess.MinimumCharacters;
 ReturnValue[i].ReadAccess.Value = aList[i].ReadAccess.Value;
 ReturnValue[i].ReadAccess.Key = aList[i].ReadAccess.Key;
 ReturnValue[i].ReadAccess.OptionListDefined = aList[i].ReadAccess.OptionListDefined;
 ReturnValue[i].ReadAccess.OptionListExclusive = aList[i].ReadAccess.OptionListExclusive;
 ReturnValue[i].ReadAccess.Mandatory = aList[i].ReadAccess.Mandatory;
 ReturnValue[i].ReadAccess.OptionListId = aList[i].ReadAccess.OptionListId;
 ReturnValue[i].ReadAccess.ResourceId = aList[i].ReadAccess.ResourceId;
 ReturnValue[i].ReadAccess.Modifiable = aList[i].ReadAccess.Modifiable;
 ReturnValue[i].ReadAccess.FieldLabel = aList[i].ReadAccess.FieldLabel;
 ReturnValue[i].ReadAccess.FieldName = aList[i].ReadAccess.FieldName;
 ReturnValue[i].ReadAccess.Tag = aList[i].ReadAccess.Tag;
 // Type uses the same bounded shape as RecordId, Value with MaximumValue and MinimumValue, rather
 // than the text-style shape, giving thirteen assignments.
 ReturnValue[i].Type.Value = aList[i].Type.Value;
 ReturnValue[i].Type.MaximumValue = aList[i].Type.MaximumValue;
 ReturnValue[i].Type.MinimumValue = aList[i].Type.MinimumValue;
 ReturnValue[i].Type.Key = aList[i].Type.Key;
 ReturnValue[i].Type.OptionListDefined = aList[i].Type.OptionListDefined;
 ReturnValue[i].Type.OptionListExclusive = aList[i].Type.OptionListExclusive;
 ReturnValue[i].Type.Mandatory = aList[i].Type.Mandatory;
 ReturnValue[i].Type.OptionListId = aList[i].Type.OptionListId;
 ReturnValue[i].Type.ResourceId = aList[i].Type.ResourceId;
 ReturnValue[i].Type.Modifiable = aList[i].Type.Modifiable;
 ReturnValue[i].Type.FieldLabel = aList[i].Type.FieldLabel;
 ReturnValue[i].Type.FieldName = aList[i].Type.FieldName;
 ReturnValue[i].Type.Tag = aList[i].Type.Tag;
 // TypeName is a text-style field and is copied independently of Type. Nothing here checks that
 // the two agree; each is passed on exactly as the data layer returned it.
 ReturnValue[i].TypeName.MustBeUserOrGroupKey = aList[i].TypeName.MustBeUserOrGroupKey;
 ReturnValue[i].TypeName.MustBeUserKey = aList[i].TypeName.MustBeUserKey;
 ReturnValue[i].TypeName.MaximumCharacters = aList[i].TypeName.MaximumCharacters;
 ReturnValue[i].TypeName.MinimumCharacters = aList[i].TypeName.MinimumCharacters;
 ReturnValue[i].TypeName.Value = aList[i].TypeName.Value;
 ReturnValue[i].TypeName.Key = aList[i].TypeName.Key;
 ReturnValue[i].TypeName.OptionListDefined = aList[i].TypeName.OptionListDefined;
 ReturnValue[i].TypeName.OptionListExclusive = aList[i].TypeName.OptionListExclusive;
 ReturnValue[i].TypeName.Mandatory = aList[i].TypeName.Mandatory;
 ReturnValue[i].TypeName.OptionListId = aList[i].TypeName.OptionListId;
 ReturnValue[i].TypeName.ResourceId = aList[i].TypeName.ResourceId;
 ReturnValue[i].TypeName.Modifiable = aList[i].TypeName.Modifiable;
 ReturnValue[i].TypeName.FieldLabel = aList[i].TypeName.FieldLabel;
 ReturnValue[i].TypeName.FieldName = aList[i].TypeName.FieldName;
 ReturnValue[i].TypeName.Tag = aList[i].TypeName.Tag;
 // DateTime has its own shape. NullPossible, TimeValue, DateValue and Value are read from the
 // source note, while the pattern on the next line is not.
 ReturnValue[i].DateTime.NullPossible = aList[i].DateTime.NullPossible;
 // TimeValue and DateValue are copied as separate members next to Value, so the caller receives
 // all three exactly as the source note holds them.
 ReturnValue[i].DateTime.TimeValue = aList[i].DateTime.TimeValue;
 ReturnValue[i].DateTime.DateValue = aList[i].DateTime.DateValue;
 ReturnValue[i].DateTime.Value = aList[i].DateTime.Value;
 // The pattern is taken from the static Valraria.Data.MxDateTime.MxDateTimePattern, not from the
 // source note's DateTime. Every returned note therefore carries the same pattern, whatever the
 // individual source held. The DefaultNote branch does the same.
 ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
 // From here, DateTime continues with the ten shared members, giving fifteen assignments for this
 // field.
 ReturnValue[i].DateTime.Key = aList[i].DateTime.Key;
 ReturnValue[i].DateTime.OptionListDefined = aList[i].DateTime.OptionListDefined;
 ReturnValue[i].DateTime.OptionListExclusive = aList[i].DateTime.OptionListExclusive;
 ReturnValue[i].DateTime.Mandatory = aList[i].DateTime.Mandatory;
 ReturnValue[i].DateTime.OptionListId = aList[i].DateTime.OptionListId;
 ReturnValue[i].DateTime.ResourceId = aList[i].DateTime.ResourceId;
 ReturnValue[i].DateTime.Modifiable = aList[i].DateTime.Modifiable;
 ReturnValue[i].DateTime.FieldLabel = aList[i].DateTime.FieldLabel;
 ReturnValue[i].DateTime.FieldName = aList[i].DateTime.FieldName;
 ReturnValue[i].DateTime.Tag = aList[i].DateTime.Tag;
 // Creator is another text-style field with the same fifteen members as Owner. The two are copied
 // separately, and no relation between them is enforced here.
 ReturnValue[i].Creator.MustBeUserOrGroupKey = aList[i].Creator.MustBeUserOrGroupKey;
 ReturnValue[i].Creator.MustBeUserKey = aList[i].Creator.MustBeUserKey;
 ReturnValue[i].Creator.MaximumCharacters = aList[i].Creator.MaximumCharacters;
 ReturnValue[i].Creator.MinimumCharacters = aList[i].Creator.MinimumCharacters;
 ReturnValue[i].Creator.Value = aList[i].Creator.Value;
 ReturnValue[i].Creator.Key = aList[i].Creator.Key;
 ReturnValue[i].Creator.OptionListDefined = aList[i].Creator.OptionListDefined;
 ReturnValue[i].Creator.OptionListExclusive = aList[i].Creator.OptionListExclusive;
 ReturnValue[i].Creator.Mandatory = aList[i].Creator.Mandatory;
 ReturnValue[i].Creator.OptionListId = aList[i].Creator.OptionListId;
 ReturnValue[i].Creator.ResourceId = aList[i].Creator.ResourceId;
 ReturnValue[i].Creator.Modifiable = aList[i].Creator.Modifiable;
 ReturnValue[i].Creator.FieldLabel = aList[i].Creator.FieldLabel;
 ReturnValue[i].Creator.FieldName = aList[i].Creator.FieldName;
 ReturnValue[i].Creator.Tag = aList[i].Creator.Tag;
 // Category follows the same text-style shape and is copied exactly as read, including its
 // option-list settings.
 ReturnValue[i].Category.MustBeUserOrGroupKey = aList[i].Category.MustBeUserOrGroupKey;
 ReturnValue[i].Category.MustBeUserKey = aList[i].Category.MustBeUserKey;
 ReturnValue[i].Category.MaximumCharacters = aList[i].Category.MaximumCharacters;
 ReturnValue[i].Category.MinimumCharacters = aList[i].Category.MinimumCharacters;
 // Only the value and the option-list metadata are copied. Whether Value must come from the option
 // list is left for the caller to judge from OptionListDefined and OptionListExclusive.
 ReturnValue[i].Category.Value = aList[i].Category.Value;
 ReturnValue[i].Category.Key = aList[i].Category.Key;
 ReturnValue[i].Category.OptionListDefined = aList[i].Category.OptionListDefined;
 ReturnValue[i].Category.OptionListExclusive = aList[i].Category.OptionListExclusive;
 ReturnValue[i].Category.Mandatory = aList[i].Category.Mandatory;
 ReturnValue[i].Category.OptionListId = aList[i].Category.OptionListId;
 ReturnValue[i].Category.ResourceId = aList[i].Category.ResourceId;
 ReturnValue[i].Category.Modifiable = aList[i].Category.Modifiable;
 ReturnValue[i].Category.FieldLabel = aList[i].Category.FieldLabel;
 ReturnValue[i].Category.FieldName = aList[i].Category.FieldName;
 ReturnValue[i].Category.Tag = aList[i].Category.Tag;
 // Text is the last text-style field. Its MaximumCharacters and MinimumCharacters limits travel
 // with it, but this method does not check Value against them.
 ReturnValue[i].Text.MustBeUserOrGroupKey = aList[i].Text.MustBeUserOrGroupKey;
 ReturnValue[i].Text.MustBeUserKey = aList[i].Text.MustBeUserKey;
 ReturnValue[i].Text.MaximumCharacters = aList[i].Text.MaximumCharacters;
 ReturnValue[i].Text.MinimumCharacters = aList[i].Text.MinimumCharacters;
 // The note body is copied as is. No trimming or length enforcement happens in this method.
 ReturnValue[i].Text.Value = aList[i].Text.Value;
 ReturnValue[i].Text.Key = aList[i].Text.Key;
 ReturnValue[i].Text.OptionListDefined = aList[i].Text.OptionListDefined;
 ReturnValue[i].Text.OptionListExclusive = aList[i].Text.OptionListExclusive;
 ReturnValue[i].Text.Mandatory = aList[i].Text.Mandatory;
 ReturnValue[i].Text.OptionListId = aList[i].Text.OptionListId;
 ReturnValue[i].Text.ResourceId = aList[i].Text.ResourceId;
 ReturnValue[i].Text.Modifiable = aList[i].Text.Modifiable;
 ReturnValue[i].Text.FieldLabel = aList[i].Text.FieldLabel;
 ReturnValue[i].Text.FieldName = aList[i].Text.FieldName;
 ReturnValue[i].Text.Tag = aList[i].Text.Tag;
 // The note's own Key is separate from the per-field Key members above and is copied last. The
 // DefaultNote branch also ends with it.
 ReturnValue[i].Key = aList[i].Key;
                }
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Reached only for Valraria.Data.MxException. If the failure came after the array was
            // allocated, ReturnValue holds a partly filled array. If it came earlier, ReturnValue
            // still holds the caller's value. Callers should test the return value before reading
            // it.
            Result = false;
            // A fresh ErrorMessage is created for each failure, so errMsg is non-null exactly when
            // Result is false.
            errMsg = new ErrorMessage();
            // Only ErrorDetail and ErrorMessage from the exception are carried back to the caller.
            // Anything else on the exception does not cross the service boundary.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
    
        // This is the single normal exit. It yields true with errMsg null after the full copy, or
        // false with errMsg set after an MxException. Other exception types leave the method
        // before this line, and the web service runtime turns them into a SOAP fault instead of an
        // ErrorMessage.
        return Result;
    }
}
