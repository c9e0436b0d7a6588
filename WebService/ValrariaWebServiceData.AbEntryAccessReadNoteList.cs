using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web.Security;
using System.Web.Services;
using Valraria.Data;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns every note that the access object created from sLoginString reads for sAbEntryKey.
    /// True means ReturnValue was rebuilt and errMsg is null. False means an MxException was caught
    /// and errMsg holds its message and detail. In that case ReturnValue may still be the caller's
    /// array or may be a partly filled new one, so callers should ignore it on false. Exceptions of
    /// any other type are not caught here and leave the method; ASP.NET reports them to the client
    /// as a SOAP fault. The incoming contents of ReturnValue are never read, because it is
    /// reassigned before any use; ref only sends the new array back.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadNoteList(string sLoginString, string sAbEntryKey, ref Note[] ReturnValue, out ErrorMessage errMsg)
    {
        // This stays true unless the MxException handler runs, since nothing else sets it.
        bool ReturnVal = true;
        // An out parameter must be assigned on every path, and null is what a successful call
        // returns.
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster mxAddressBookMaster = GetAddressBookMaster();

            // All reads below go through this access object, created for sLoginString.
            // GetAddressBookMaster and CreateAbEntryAccess run inside the try, so an MxException
            // from either is reported through errMsg in the same way as a failed read.
            Valraria.Data.AbEntryAccess mxAbEntryAccess = mxAddressBookMaster.CreateAbEntryAccess(sLoginString);
            // This is set before ReadNoteList so that the read runs with it. The FieldLabel values
            // copied below come from notes read under this setting.
            mxAbEntryAccess.PopulateFieldLabels = false;
            // Count is read on the next line, so this call has to return a list object, even an
            // empty one. A null here would throw a NullReferenceException, which the handler below
            // does not catch.
            Valraria.Data.NoteList noteList = mxAbEntryAccess.ReadNoteList(sAbEntryKey);

            // The array is allocated only after ReadNoteList has returned, so an exception from
            // the read leaves the caller's ReturnValue as it was. An empty list gives a
            // zero-length array and a true result.
            ReturnValue = new Note[noteList.Count];
            for (int i = 0; i < noteList.Count; ++i)
            {
                // A null entry stays null at the same index. So ReturnValue[i] always corresponds
                // to noteList[i], and the output has exactly Count elements, nulls included.
                if (noteList[i] == null)
                    ReturnValue[i] = null;
                else if (noteList[i].GetType() == typeof(Valraria.Data.DefaultNote))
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
                    (ReturnValue[i] as DefaultNote).RecordId.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Value;
                    (ReturnValue[i] as DefaultNote).RecordId.MaximumValue = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.MaximumValue;
                    (ReturnValue[i] as DefaultNote).RecordId.MinimumValue = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.MinimumValue;
                    (ReturnValue[i] as DefaultNote).RecordId.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Key;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).RecordId.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Mandatory;
                    (ReturnValue[i] as DefaultNote).RecordId.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.OptionListId;
                    (ReturnValue[i] as DefaultNote).RecordId.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.ResourceId;
                    (ReturnValue[i] as DefaultNote).RecordId.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Modifiable;
                    (ReturnValue[i] as DefaultNote).RecordId.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.FieldLabel;
                    (ReturnValue[i] as DefaultNote).RecordId.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.FieldName;
                    (ReturnValue[i] as DefaultNote).RecordId.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).RecordId.Tag;
                    (ReturnValue[i] as DefaultNote).Owner.MustBeUserOrGroupKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Owner.MustBeUserKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Owner.MaximumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Owner.MinimumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Owner.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Value;
                    (ReturnValue[i] as DefaultNote).Owner.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Key;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Owner.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Mandatory;
                    (ReturnValue[i] as DefaultNote).Owner.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.OptionListId;
                    (ReturnValue[i] as DefaultNote).Owner.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.ResourceId;
                    (ReturnValue[i] as DefaultNote).Owner.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Modifiable;
                    (ReturnValue[i] as DefaultNote).Owner.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Owner.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.FieldName;
                    (ReturnValue[i] as DefaultNote).Owner.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Owner.Tag;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserOrGroupKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MustBeUserKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MaximumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).ReadAccess.MinimumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Value;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Key;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Mandatory;
                    (ReturnValue[i] as DefaultNote).ReadAccess.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.OptionListId;
                    (ReturnValue[i] as DefaultNote).ReadAccess.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.ResourceId;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Modifiable;
                    (ReturnValue[i] as DefaultNote).ReadAccess.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.FieldLabel;
                    (ReturnValue[i] as DefaultNote).ReadAccess.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.FieldName;
                    (ReturnValue[i] as DefaultNote).ReadAccess.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).ReadAccess.Tag;
                    (ReturnValue[i] as DefaultNote).Type.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Value;
                    (ReturnValue[i] as DefaultNote).Type.MaximumValue = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.MaximumValue;
                    (ReturnValue[i] as DefaultNote).Type.MinimumValue = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.MinimumValue;
                    (ReturnValue[i] as DefaultNote).Type.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Key;
                    (ReturnValue[i] as DefaultNote).Type.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Type.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Type.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Mandatory;
                    (ReturnValue[i] as DefaultNote).Type.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.OptionListId;
                    (ReturnValue[i] as DefaultNote).Type.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.ResourceId;
                    (ReturnValue[i] as DefaultNote).Type.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Modifiable;
                    (ReturnValue[i] as DefaultNote).Type.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Type.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.FieldName;
                    (ReturnValue[i] as DefaultNote).Type.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Type.Tag;
                    (ReturnValue[i] as DefaultNote).TypeName.MustBeUserOrGroupKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).TypeName.MustBeUserKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).TypeName.MaximumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).TypeName.MinimumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).TypeName.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Value;
                    (ReturnValue[i] as DefaultNote).TypeName.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Key;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).TypeName.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Mandatory;
                    (ReturnValue[i] as DefaultNote).TypeName.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.OptionListId;
                    (ReturnValue[i] as DefaultNote).TypeName.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.ResourceId;
                    (ReturnValue[i] as DefaultNote).TypeName.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Modifiable;
                    (ReturnValue[i] as DefaultNote).TypeName.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.FieldLabel;
                    (ReturnValue[i] as DefaultNote).TypeName.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.FieldName;
                    (ReturnValue[i] as DefaultNote).TypeName.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).TypeName.Tag;
                    (ReturnValue[i] as DefaultNote).DateTime.NullPossible = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.NullPossible;
                    (ReturnValue[i] as DefaultNote).DateTime.TimeValue = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.TimeValue;
                    (ReturnValue[i] as DefaultNote).DateTime.DateValue = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.DateValue;
                    (ReturnValue[i] as DefaultNote).DateTime.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Value;
                    (ReturnValue[i] as DefaultNote).DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    (ReturnValue[i] as DefaultNote).DateTime.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Key;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).DateTime.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Mandatory;
                    (ReturnValue[i] as DefaultNote).DateTime.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.OptionListId;
                    (ReturnValue[i] as DefaultNote).DateTime.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.ResourceId;
                    (ReturnValue[i] as DefaultNote).DateTime.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Modifiable;
                    (ReturnValue[i] as DefaultNote).DateTime.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.FieldLabel;
                    (ReturnValue[i] as DefaultNote).DateTime.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.FieldName;
                    (ReturnValue[i] as DefaultNote).DateTime.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).DateTime.Tag;
                    (ReturnValue[i] as DefaultNote).Creator.MustBeUserOrGroupKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Creator.MustBeUserKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Creator.MaximumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Creator.MinimumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Creator.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Value;
                    (ReturnValue[i] as DefaultNote).Creator.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Key;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Creator.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Mandatory;
                    (ReturnValue[i] as DefaultNote).Creator.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.OptionListId;
                    (ReturnValue[i] as DefaultNote).Creator.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.ResourceId;
                    (ReturnValue[i] as DefaultNote).Creator.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Modifiable;
                    (ReturnValue[i] as DefaultNote).Creator.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Creator.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.FieldName;
                    (ReturnValue[i] as DefaultNote).Creator.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Creator.Tag;
                    (ReturnValue[i] as DefaultNote).Category.MustBeUserOrGroupKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Category.MustBeUserKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Category.MaximumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Category.MinimumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Category.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Value;
                    (ReturnValue[i] as DefaultNote).Category.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Key;
                    (ReturnValue[i] as DefaultNote).Category.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Category.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Category.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Mandatory;
                    (ReturnValue[i] as DefaultNote).Category.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.OptionListId;
                    (ReturnValue[i] as DefaultNote).Category.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.ResourceId;
                    (ReturnValue[i] as DefaultNote).Category.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Modifiable;
                    (ReturnValue[i] as DefaultNote).Category.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Category.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.FieldName;
                    (ReturnValue[i] as DefaultNote).Category.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Category.Tag;
                    (ReturnValue[i] as DefaultNote).Text.MustBeUserOrGroupKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MustBeUserOrGroupKey;
                    (ReturnValue[i] as DefaultNote).Text.MustBeUserKey = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MustBeUserKey;
                    (ReturnValue[i] as DefaultNote).Text.MaximumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MaximumCharacters;
                    (ReturnValue[i] as DefaultNote).Text.MinimumCharacters = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.MinimumCharacters;
                    (ReturnValue[i] as DefaultNote).Text.Value = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Value;
                    (ReturnValue[i] as DefaultNote).Text.Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Key;
                    (ReturnValue[i] as DefaultNote).Text.OptionListDefined = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.OptionListDefined;
                    (ReturnValue[i] as DefaultNote).Text.OptionListExclusive = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.OptionListExclusive;
                    (ReturnValue[i] as DefaultNote).Text.Mandatory = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Mandatory;
                    (ReturnValue[i] as DefaultNote).Text.OptionListId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.OptionListId;
                    (ReturnValue[i] as DefaultNote).Text.ResourceId = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.ResourceId;
                    (ReturnValue[i] as DefaultNote).Text.Modifiable = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Modifiable;
                    (ReturnValue[i] as DefaultNote).Text.FieldLabel = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.FieldLabel;
                    (ReturnValue[i] as DefaultNote).Text.FieldName = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.FieldName;
                    (ReturnValue[i] as DefaultNote).Text.Tag = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Text.Tag;
                    (ReturnValue[i] as DefaultNote).Key = ((noteList[i] as Valraria.Data.DefaultNote) as Valraria.Data.Note).Key;
                }
                else
                {
                    // Every other non-null entry becomes a plain Note, including subclasses of
                    // DefaultNote. Only the Note members are copied, so anything a subclass adds
                    // is not carried over. As in the DefaultNote branch, the Note constructor must
                    // already have created RecordId, Owner, ReadAccess, Type, TypeName, DateTime,
                    // Creator, Category and Text, because the lines below only assign into them.
                    ReturnValue[i] = new Note();
                    // RecordId has the numeric field shape: Value with MaximumValue and
                    // MinimumValue. These are followed by the members common to every field: Key,
                    // OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
                    // Modifiable, FieldLabel, FieldName and Tag.
                    ReturnValue[i].RecordId.Value = (noteList[i].RecordId.Value);
                    ReturnValue[i].RecordId.MaximumValue = (noteList[i].RecordId.MaximumValue);
                    ReturnValue[i].RecordId.MinimumValue = (noteList[i].RecordId.MinimumValue);
                    ReturnValue[i].RecordId.Key = (noteList[i].RecordId.Key);
                    ReturnValue[i].RecordId.OptionListDefined = (noteList[i].RecordId.OptionListDefined);
                    ReturnValue[i].RecordId.OptionListExclusive = (noteList[i].RecordId.OptionListExclusive);
                    ReturnValue[i].RecordId.Mandatory = (noteList[i].RecordId.Mandatory);
                    ReturnValue[i].RecordId.OptionListId = (noteList[i].RecordId.OptionListId);
                    ReturnValue[i].RecordId.ResourceId = (noteList[i].RecordId.ResourceId);
                    ReturnValue[i].RecordId.Modifiable = (noteList[i].RecordId.Modifiable);
                    ReturnValue[i].RecordId.FieldLabel = (noteList[i].RecordId.FieldLabel);
                    ReturnValue[i].RecordId.FieldName = (noteList[i].RecordId.FieldName);
                    ReturnValue[i].RecordId.Tag = (noteList[i].RecordId.Tag);
                    // Owner has the text field shape: MustBeUserOrGroupKey, MustBeUserKey,
                    // MaximumCharacters and MinimumCharacters around Value, then the members
                    // common to every field. ReadAccess, TypeName, Creator, Category and Text use
                    // the same member list, in the same order, in both branches.
                    ReturnValue[i].Owner.MustBeUserOrGroupKey = (noteList[i].Owner.MustBeUserOrGroupKey);
                    ReturnValue[i].Owner.MustBeUserKey = (noteList[i].Owner.MustBeUserKey);
                    ReturnValue[i].Owner.MaximumCharacters = (noteList[i].Owner.MaximumCharacters);
                    ReturnValue[i].Owner.MinimumCharacters = (noteList[i].Owner.MinimumCharacters);
                    ReturnValue[i].Owner.Value = (noteList[i].Owner.Value);
                    ReturnValue[i].Owner.Key = (noteList[i].Owner.Key);
                    ReturnValue[i].Owner.OptionListDefined = (noteList[i].Owner.OptionListDefined);
                    ReturnValue[i].Owner.OptionListExclusive = (noteList[i].Owner.OptionListExclusive);
                    ReturnValue[i].Owner.Mandatory = (noteList[i].Owner.Mandatory);
                    ReturnValue[i].Owner.OptionListId = (noteList[i].Owner.OptionListId);
                    ReturnValue[i].Owner.ResourceId = (noteList[i].Owner.ResourceId);
                    ReturnValue[i].Owner.Modifiable = (noteList[i].Owner.Modifiable);
                    ReturnValue[i].Owner.FieldLabel = (noteList[i].Owner.FieldLabel);
                    ReturnValue[i].Owner.FieldName = (noteList[i].Owner.FieldName);
                    ReturnValue[i].Owner.Tag = (noteList[i].Owner.Tag);
                    ReturnValue[i].ReadAccess.MustBeUserOrGroupKey = (noteList[i].ReadAccess.MustBeUserOrGroupKey);
                    ReturnValue[i].ReadAccess.MustBeUserKey = (noteList[i].ReadAccess.MustBeUserKey);
                    ReturnValue[i].ReadAccess.MaximumCharacters = (noteList[i].ReadAccess.MaximumCharacters);
                    ReturnValue[i].ReadAccess.MinimumCharacters = (noteList[i].ReadAccess.MinimumCharacters);
                    ReturnValue[i].ReadAccess.Value = (noteList[i].ReadAccess.Value);
                    ReturnValue[i].ReadAccess.Key = (noteList[i].ReadAccess.Key);
                    ReturnValue[i].ReadAccess.OptionListDefined = (noteList[i].ReadAccess.OptionListDefined);
                    ReturnValue[i].ReadAccess.OptionListExclusive = (noteList[i].ReadAccess.OptionListExclusive);
                    ReturnValue[i].ReadAccess.Mandatory = (noteList[i].ReadAccess.Mandatory);
                    ReturnValue[i].ReadAccess.OptionListId = (noteList[i].ReadAccess.OptionListId);
                    ReturnValue[i].ReadAccess.ResourceId = (noteList[i].ReadAccess.ResourceId);
                    ReturnValue[i].ReadAccess.Modifiable = (noteList[i].ReadAccess.Modifiable);
                    ReturnValue[i].ReadAccess.FieldLabel = (noteList[i].ReadAccess.FieldLabel);
                    ReturnValue[i].ReadAccess.FieldName = (noteList[i].ReadAccess.FieldName);
                    ReturnValue[i].ReadAccess.Tag = (noteList[i].ReadAccess.Tag);
                    // Type repeats the numeric shape of RecordId rather than the text shape used
                    // by Owner and TypeName.
                    ReturnValue[i].Type.Value = (noteList[i].Type.Value);
                    ReturnValue[i].Type.MaximumValue = (noteList[i].Type.MaximumValue);
                    ReturnValue[i].Type.MinimumValue = (noteList[i].Type.MinimumValue);
                    ReturnValue[i].Type.Key = (noteList[i].Type.Key);
                    ReturnValue[i].Type.OptionListDefined = (noteList[i].Type.OptionListDefined);
                    ReturnValue[i].Type.OptionListExclusive = (noteList[i].Type.OptionListExclusive);
                    ReturnValue[i].Type.Mandatory = (noteList[i].Type.Mandatory);
                    ReturnValue[i].Type.OptionListId = (noteList[i].Type.OptionListId);
                    ReturnValue[i].Type.ResourceId = (noteList[i].Type.ResourceId);
                    ReturnValue[i].Type.Modifiable = (noteList[i].Type.Modifiable);
                    ReturnValue[i].Type.FieldLabel = (noteList[i].Type.FieldLabel);
                    ReturnValue[i].Type.FieldName = (noteList[i].Type.FieldName);
                    ReturnValue[i].Type.Tag = (noteList[i].Type.Tag);
                    ReturnValue[i].TypeName.MustBeUserOrGroupKey = (noteList[i].TypeName.MustBeUserOrGroupKey);
                    ReturnValue[i].TypeName.MustBeUserKey = (noteList[i].TypeName.MustBeUserKey);
                    ReturnValue[i].TypeName.MaximumCharacters = (noteList[i].TypeName.MaximumCharacters);
                    ReturnValue[i].TypeName.MinimumCharacters = (noteList[i].TypeName.MinimumCharacters);
                    ReturnValue[i].TypeName.Value = (noteList[i].TypeName.Value);
                    ReturnValue[i].TypeName.Key = (noteList[i].TypeName.Key);
                    ReturnValue[i].TypeName.OptionListDefined = (noteList[i].TypeName.OptionListDefined);
                    ReturnValue[i].TypeName.OptionListExclusive = (noteList[i].TypeName.OptionListExclusive);
                    ReturnValue[i].TypeName.Mandatory = (noteList[i].TypeName.Mandatory);
                    ReturnValue[i].TypeName.OptionListId = (noteList[i].TypeName.OptionListId);
                    ReturnValue[i].TypeName.ResourceId = (noteList[i].TypeName.ResourceId);
                    ReturnValue[i].TypeName.Modifiable = (noteList[i].TypeName.Modifiable);
                    ReturnValue[i].TypeName.FieldLabel = (noteList[i].TypeName.FieldLabel);
                    ReturnValue[i].TypeName.FieldName = (noteList[i].TypeName.FieldName);
                    ReturnValue[i].TypeName.Tag = (noteList[i].TypeName.Tag);
                    // DateTime has its own shape: NullPossible, TimeValue and DateValue besides
                    // Value, plus the pattern set two lines down.
                    ReturnValue[i].DateTime.NullPossible = (noteList[i].DateTime.NullPossible);
                    ReturnValue[i].DateTime.TimeValue = (noteList[i].DateTime.TimeValue);
                    ReturnValue[i].DateTime.DateValue = (noteList[i].DateTime.DateValue);
                    ReturnValue[i].DateTime.Value = (noteList[i].DateTime.Value);
                    // The pattern comes from the static Valraria.Data.MxDateTime member, not from
                    // the note. So every note in one response carries the same pattern, whatever
                    // its own date holds. The DefaultNote branch does the same, so change both
                    // together.
                    ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                    ReturnValue[i].DateTime.Key = (noteList[i].DateTime.Key);
                    ReturnValue[i].DateTime.OptionListDefined = (noteList[i].DateTime.OptionListDefined);
                    ReturnValue[i].DateTime.OptionListExclusive = (noteList[i].DateTime.OptionListExclusive);
                    ReturnValue[i].DateTime.Mandatory = (noteList[i].DateTime.Mandatory);
                    ReturnValue[i].DateTime.OptionListId = (noteList[i].DateTime.OptionListId);
                    ReturnValue[i].DateTime.ResourceId = (noteList[i].DateTime.ResourceId);
                    ReturnValue[i].DateTime.Modifiable = (noteList[i].DateTime.Modifiable);
                    ReturnValue[i].DateTime.FieldLabel = (noteList[i].DateTime.FieldLabel);
                    ReturnValue[i].DateTime.FieldName = (noteList[i].DateTime.FieldName);
                    ReturnValue[i].DateTime.Tag = (noteList[i].DateTime.Tag);
                    ReturnValue[i].Creator.MustBeUserOrGroupKey = (noteList[i].Creator.MustBeUserOrGroupKey);
                    ReturnValue[i].Creator.MustBeUserKey = (noteList[i].Creator.MustBeUserKey);
                    ReturnValue[i].Creator.MaximumCharacters = (noteList[i].Creator.MaximumCharacters);
                    ReturnValue[i].Creator.MinimumCharacters = (noteList[i].Creator.MinimumCharacters);
                    ReturnValue[i].Creator.Value = (noteList[i].Creator.Value);
                    ReturnValue[i].Creator.Key = (noteList[i].Creator.Key);
                    ReturnValue[i].Creator.OptionListDefined = (noteList[i].Creator.OptionListDefined);
                    ReturnValue[i].Creator.OptionListExclusive = (noteList[i].Creator.OptionListExclusive);
                    ReturnValue[i].Creator.Mandatory = (noteList[i].Creator.Mandatory);
                    ReturnValue[i].Creator.OptionListId = (noteList[i].Creator.OptionListId);
                    ReturnValue[i].Creator.ResourceId = (noteList[i].Creator.ResourceId);
                    ReturnValue[i].Creator.Modifiable = (noteList[i].Creator.Modifiable);
                    ReturnValue[i].Creator.FieldLabel = (noteList[i].Creator.FieldLabel);
                    ReturnValue[i].Creator.FieldName = (noteList[i].Creator.FieldName);
                    ReturnValue[i].Creator.Tag = (noteList[i].Creator.Tag);
                    ReturnValue[i].Category.MustBeUserOrGroupKey = (noteList[i].Category.MustBeUserOrGroupKey);
                    ReturnValue[i].Category.MustBeUserKey = (noteList[i].Category.MustBeUserKey);
                    ReturnValue[i].Category.MaximumCharacters = (noteList[i].Category.MaximumCharacters);
                    ReturnValue[i].Category.MinimumCharacters = (noteList[i].Category.MinimumCharacters);
                    ReturnValue[i].Category.Value = (noteList[i].Category.Value);
                    ReturnValue[i].Category.Key = (noteList[i].Category.Key);
                    ReturnValue[i].Category.OptionListDefined = (noteList[i].Category.OptionListDefined);
                    ReturnValue[i].Category.OptionListExclusive = (noteList[i].Category.OptionListExclusive);
                    ReturnValue[i].Category.Mandatory = (noteList[i].Category.Mandatory);
                    ReturnValue[i].Category.OptionListId = (noteList[i].Category.OptionListId);
                    ReturnValue[i].Category.ResourceId = (noteList[i].Category.ResourceId);
                    ReturnValue[i].Category.Modifiable = (noteList[i].Category.Modifiable);
                    ReturnValue[i].Category.FieldLabel = (noteList[i].Category.FieldLabel);
                    ReturnValue[i].Category.FieldName = (noteList[i].Category.FieldName);
                    ReturnValue[i].Category.Tag = (noteList[i].Category.Tag);
                    ReturnValue[i].Text.MustBeUserOrGroupKey = (noteList[i].Text.MustBeUserOrGroupKey);
                    ReturnValue[i].Text.MustBeUserKey = (noteList[i].Text.MustBeUserKey);
                    ReturnValue[i].Text.MaximumCharacters = (noteList[i].Text.MaximumCharacters);
                    ReturnValue[i].Text.MinimumCharacters = (noteList[i].Text.MinimumCharacters);
                    ReturnValue[i].Text.Value = (noteList[i].Text.Value);
                    ReturnValue[i].Text.Key = (noteList[i].Text.Key);
                    ReturnValue[i].Text.OptionListDefined = (noteList[i].Text.OptionListDefined);
                    ReturnValue[i].Text.OptionListExclusive = (noteList[i].Text.OptionListExclusive);
                    ReturnValue[i].Text.Mandatory = (noteList[i].Text.Mandatory);
                    ReturnValue[i].Text.OptionListId = (noteList[i].Text.OptionListId);
                    ReturnValue[i].Text.ResourceId = (noteList[i].Text.ResourceId);
                    ReturnValue[i].Text.Modifiable = (noteList[i].Text.Modifiable);
                    ReturnValue[i].Text.FieldLabel = (noteList[i].Text.FieldLabel);
                    ReturnValue[i].Text.FieldName = (noteList[i].Text.FieldName);
                    ReturnValue[i].Text.Tag = (noteList[i].Text.Tag);
                    // This is the note's own Key, separate from the Key of each field copied
                    // above.
                    ReturnValue[i].Key = (noteList[i].Key);
                }
            }
        }
        catch (MxException e)
        {
            // Only MxException is turned into a false result. ErrorDetail goes to Detail and
            // ErrorMessage goes to Message, so the client receives both texts.
            ReturnVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        return ReturnVal;
    }

}
