public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    [System.Web.Services.WebMethodAttribute()]
    public bool AbEntryAccessIsFullAccessGranted(string sLoginString, string sAbEntryKey, ref bool ReturnValue, out ErrorMessage errMsg) {
        // This stays true unless an MxException is caught. Any other exception type is not handled
        // here and propagates out of the web method.
        bool ret = true;
        // An out parameter must be assigned on every path, so it is set to null up front; callers
        // get null on success and a filled ErrorMessage only when the method returns false.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.AbEntryAccess abEntryAccess = addressBookMaster.CreateAbEntryAccess(sLoginString);
            abEntryAccess.PopulateFieldLabels = false;
            // ReturnValue is written only if this call returns. On an MxException the caller's
            // value is left as it was, so callers must check the method result before trusting it.
            ReturnValue = abEntryAccess.IsFullAccessGranted(sAbEntryKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }
    
    [System.Web.Services.WebMethodAttribute()]
    public bool NoteAccessReadDefaultOpportunityNote(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg) {
        // The return value follows the same rule as in the method above: false only when an
        // MxException is caught, with the details in errMsg.
        bool ret = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster addressBookMaster = this.GetAddressBookMaster();
            Valraria.Data.NoteAccess noteAccess = addressBookMaster.CreateNoteAccess(sLoginString);
            // Field labels are switched off before the read is made. The FieldLabel members copied
            // below carry whatever the read returns under this setting.
            noteAccess.PopulateFieldLabels = false;
            // An MxException raised here leaves ReturnValue untouched, because the new object is
            // assigned only after this read succeeds.
            Valraria.Data.DefaultNote defaultNote = noteAccess.ReadDefaultOpportunityNote(sUserKey);
            // The note is copied into this service's own DefaultNote type, not returned as the
            // library object. Any MxException raised after this line leaves the caller holding a
            // partly filled note while the method returns false.
            ReturnValue = new DefaultNote();
            // This relies on the DefaultNote constructor creating every field object. A null one
            // would throw NullReferenceException, which the catch below does not handle. RecordId
            // and Type carry MaximumValue and MinimumValue, so their blocks differ from the text
            // fields.
            ReturnValue.RecordId.Value = defaultNote.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = defaultNote.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = defaultNote.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = defaultNote.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = defaultNote.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = defaultNote.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = defaultNote.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = defaultNote.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = defaultNote.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = defaultNote.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = defaultNote.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = defaultNote.RecordId.FieldName;
            ReturnValue.RecordId.Tag = defaultNote.RecordId.Tag;
            // Owner, ReadAccess, TypeName, Creator, Category and Text all copy the same set of
            // members. These are the user or group key rules, the character limits, the value, and
            // the shared option-list, Mandatory, ResourceId, Modifiable, label, name and Tag
            // settings. A member added to the field types has to be added to every block.
            ReturnValue.Owner.MustBeUserOrGroupKey = defaultNote.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = defaultNote.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = defaultNote.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = defaultNote.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = defaultNote.Owner.Value;
            ReturnValue.Owner.Key = defaultNote.Owner.Key;
            ReturnValue.Owner.OptionListDefined = defaultNote.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = defaultNote.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = defaultNote.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = defaultNote.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = defaultNote.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = defaultNote.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = defaultNote.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = defaultNote.Owner.FieldName;
            ReturnValue.Owner.Tag = defaultNote.Owner.Tag;
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = defaultNote.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = defaultNote.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = defaultNote.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = defaultNote.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = defaultNote.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = defaultNote.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = defaultNote.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = defaultNote.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = defaultNote.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = defaultNote.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = defaultNote.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = defaultNote.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = defaultNote.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = defaultNote.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = defaultNote.ReadAccess.Tag;
            ReturnValue.Type.Value = defaultNote.Type.Value;
            ReturnValue.Type.MaximumValue = defaultNote.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = defaultNote.Type.MinimumValue;
            ReturnValue.Type.Key = defaultNote.Type.Key;
            ReturnValue.Type.OptionListDefined = defaultNote.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = defaultNote.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = defaultNote.Type.Mandatory;
            ReturnValue.Type.OptionListId = defaultNote.Type.OptionListId;
            ReturnValue.Type.ResourceId = defaultNote.Type.ResourceId;
            ReturnValue.Type.Modifiable = defaultNote.Type.Modifiable;
            ReturnValue.Type.FieldLabel = defaultNote.Type.FieldLabel;
            ReturnValue.Type.FieldName = defaultNote.Type.FieldName;
            ReturnValue.Type.Tag = defaultNote.Type.Tag;
            ReturnValue.TypeName.MustBeUserOrGroupKey = defaultNote.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = defaultNote.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = defaultNote.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = defaultNote.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = defaultNote.TypeName.Value;
            ReturnValue.TypeName.Key = defaultNote.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = defaultNote.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = defaultNote.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = defaultNote.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = defaultNote.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = defaultNote.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = defaultNote.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = defaultNote.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = defaultNote.TypeName.FieldName;
            ReturnValue.TypeName.Tag = defaultNote.TypeName.Tag;
            // DateTime has its own members (NullPossible, TimeValue, DateValue) and no value or
            // character limits.
            ReturnValue.DateTime.NullPossible = defaultNote.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = defaultNote.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = defaultNote.DateTime.DateValue;
            ReturnValue.DateTime.Value = defaultNote.DateTime.Value;
            // The pattern is read from the static MxDateTime member, not from this note's
            // instance, so it is the same for every note returned.
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DateTime.Key = defaultNote.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = defaultNote.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = defaultNote.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = defaultNote.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = defaultNote.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = defaultNote.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = defaultNote.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = defaultNote.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = defaultNote.DateTime.FieldName;
            ReturnValue.DateTime.Tag = defaultNote.DateTime.Tag;
            ReturnValue.Creator.MustBeUserOrGroupKey = defaultNote.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = defaultNote.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = defaultNote.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = defaultNote.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = defaultNote.Creator.Value;
            ReturnValue.Creator.Key = defaultNote.Creator.Key;
            ReturnValue.Creator.OptionListDefined = defaultNote.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = defaultNote.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = defaultNote.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = defaultNote.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = defaultNote.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = defaultNote.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = defaultNote.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = defaultNote.Creator.FieldName;
            ReturnValue.Creator.Tag = defaultNote.Creator.Tag;
            ReturnValue.Category.MustBeUserOrGroupKey = defaultNote.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = defaultNote.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = defaultNote.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = defaultNote.Category.MinimumCharacters;
            ReturnValue.Category.Value = defaultNote.Category.Value;
            ReturnValue.Category.Key = defaultNote.Category.Key;
            ReturnValue.Category.OptionListDefined = defaultNote.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = defaultNote.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = defaultNote.Category.Mandatory;
            ReturnValue.Category.OptionListId = defaultNote.Category.OptionListId;
            ReturnValue.Category.ResourceId = defaultNote.Category.ResourceId;
            ReturnValue.Category.Modifiable = defaultNote.Category.Modifiable;
            ReturnValue.Category.FieldLabel = defaultNote.Category.FieldLabel;
            ReturnValue.Category.FieldName = defaultNote.Category.FieldName;
            ReturnValue.Category.Tag = defaultNote.Category.Tag;
            ReturnValue.Text.MustBeUserOrGroupKey = defaultNote.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = defaultNote.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = defaultNote.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = defaultNote.Text.MinimumCharacters;
            ReturnValue.Text.Value = defaultNote.Text.Value;
            ReturnValue.Text.Key = defaultNote.Text.Key;
            ReturnValue.Text.OptionListDefined = defaultNote.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = defaultNote.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = defaultNote.Text.Mandatory;
            ReturnValue.Text.OptionListId = defaultNote.Text.OptionListId;
            ReturnValue.Text.ResourceId = defaultNote.Text.ResourceId;
            ReturnValue.Text.Modifiable = defaultNote.Text.Modifiable;
            ReturnValue.Text.FieldLabel = defaultNote.Text.FieldLabel;
            ReturnValue.Text.FieldName = defaultNote.Text.FieldName;
            ReturnValue.Text.Tag = defaultNote.Text.Tag;
            // The note's own key is copied separately from the Key of each field.
            ReturnValue.Key = defaultNote.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return ret;
    }
}
