public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    
    /// <summary>
    /// Web method that reports whether the login may fully access one address book entry. The bool
    /// return only says whether the call succeeded. The access answer itself comes back through
    /// ReturnValue.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool AbEntryAccessIsFullAccessGranted(string sLoginString, string sAbEntryKey, ref bool ReturnValue, out ErrorMessage errMsg) {
        // Starts as success, and only the MxException handler sets it to false. Any other
        // exception type leaves the method unhandled instead of being reported through errMsg.
        bool ret = true;
        // An out parameter must be assigned before every normal return. Setting it to null here
        // means callers get null on success and a filled ErrorMessage only after an MxException.
        errMsg = null;
        try
        {
            // The address book master is fetched on each call, and the access object built from it
            // is local to this call.
            Valraria.Data.AddressBookMaster _AddressBookMaster = this.GetAddressBookMaster();
            // The login string goes to the data layer when the access object is created, so it
            // governs what the following check is allowed to see.
            Valraria.Data.AbEntryAccess _AbEntryAccess = _AddressBookMaster.CreateAbEntryAccess(sLoginString);
            // Field labels are switched off before the query. Only a bool is read afterwards, so
            // labels play no part in this method's answer.
            _AbEntryAccess.PopulateFieldLabels = false;
            // ReturnValue is written only once IsFullAccessGranted returns. If any earlier step
            // throws an MxException, the caller's ref value is left exactly as passed in. Read it
            // only when the method returned true.
            ReturnValue = _AbEntryAccess.IsFullAccessGranted(sAbEntryKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            // Failure path: the result turns false and the exception's ErrorDetail and
            // ErrorMessage are moved into a new ErrorMessage for the caller.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means the access check ran and ReturnValue holds its answer. False means an
        // MxException occurred and errMsg describes it.
        return ret;
    }
    
    /// <summary>
    /// Reads the default opportunity note for sUserKey and copies it into the DefaultNote type that
    /// this service returns. It keeps the same success and error contract as the access check
    /// above.
    /// </summary>
    [System.Web.Services.WebMethodAttribute()]
    public bool NoteAccessReadDefaultOpportunityNote(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg) {
        // Same contract as above: true unless an MxException is caught, with errMsg null on
        // success.
        bool ret = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster _AddressBookMaster = this.GetAddressBookMaster();
            // A note access object is created per call from the login string, and its field labels
            // are turned off before the read.
            Valraria.Data.NoteAccess _NoteAccess = _AddressBookMaster.CreateNoteAccess(sLoginString);
            _NoteAccess.PopulateFieldLabels = false;
            // The data-layer note is a Valraria.Data.DefaultNote. That is a different type from
            // the unqualified DefaultNote returned here, which is why each property is copied by
            // hand below.
            Valraria.Data.DefaultNote _ReturnValue = _NoteAccess.ReadDefaultOpportunityNote(sUserKey);
            // A fresh object replaces whatever the caller passed in. The lines below write
            // straight into ReturnValue.RecordId, Owner and the other members, so they rely on the
            // DefaultNote constructor creating those nested objects. A missing one would raise a
            // NullReferenceException, which the MxException handler does not catch.
            ReturnValue = new DefaultNote();
            // RecordId, and later Type, are copied with Value, MaximumValue and MinimumValue. Each
            // also copies the metadata every field block shares: Key, both option-list flags,
            // OptionListId, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
            ReturnValue.RecordId.Value = _ReturnValue.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = _ReturnValue.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = _ReturnValue.RecordId.MinimumValue;
            ReturnValue.RecordId.Key = _ReturnValue.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = _ReturnValue.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = _ReturnValue.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = _ReturnValue.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = _ReturnValue.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = _ReturnValue.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = _ReturnValue.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = _ReturnValue.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = _ReturnValue.RecordId.FieldName;
            ReturnValue.RecordId.Tag = _ReturnValue.RecordId.Tag;
            // Owner, ReadAccess, TypeName, Creator, Category and Text share a second field shape.
            // In place of a value range they carry MustBeUserOrGroupKey, MustBeUserKey and
            // MaximumCharacters/MinimumCharacters, followed by the same shared metadata.
            ReturnValue.Owner.MustBeUserOrGroupKey = _ReturnValue.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = _ReturnValue.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = _ReturnValue.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = _ReturnValue.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = _ReturnValue.Owner.Value;
            ReturnValue.Owner.Key = _ReturnValue.Owner.Key;
            ReturnValue.Owner.OptionListDefined = _ReturnValue.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = _ReturnValue.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = _ReturnValue.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = _ReturnValue.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = _ReturnValue.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = _ReturnValue.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = _ReturnValue.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = _ReturnValue.Owner.FieldName;
            ReturnValue.Owner.Tag = _ReturnValue.Owner.Tag;
            // ReadAccess is copied with the same thirteen assignments as Owner. Any property added
            // to that field type must be added to each of these blocks, or it reaches the caller
            // at its default.
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = _ReturnValue.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = _ReturnValue.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = _ReturnValue.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = _ReturnValue.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = _ReturnValue.ReadAccess.Value;
            ReturnValue.ReadAccess.Key = _ReturnValue.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = _ReturnValue.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = _ReturnValue.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = _ReturnValue.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = _ReturnValue.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = _ReturnValue.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = _ReturnValue.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = _ReturnValue.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = _ReturnValue.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = _ReturnValue.ReadAccess.Tag;
            // Type uses the same value-range shape as RecordId.
            ReturnValue.Type.Value = _ReturnValue.Type.Value;
            ReturnValue.Type.MaximumValue = _ReturnValue.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = _ReturnValue.Type.MinimumValue;
            ReturnValue.Type.Key = _ReturnValue.Type.Key;
            ReturnValue.Type.OptionListDefined = _ReturnValue.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = _ReturnValue.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = _ReturnValue.Type.Mandatory;
            ReturnValue.Type.OptionListId = _ReturnValue.Type.OptionListId;
            ReturnValue.Type.ResourceId = _ReturnValue.Type.ResourceId;
            ReturnValue.Type.Modifiable = _ReturnValue.Type.Modifiable;
            ReturnValue.Type.FieldLabel = _ReturnValue.Type.FieldLabel;
            ReturnValue.Type.FieldName = _ReturnValue.Type.FieldName;
            ReturnValue.Type.Tag = _ReturnValue.Type.Tag;
            ReturnValue.TypeName.MustBeUserOrGroupKey = _ReturnValue.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = _ReturnValue.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = _ReturnValue.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = _ReturnValue.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = _ReturnValue.TypeName.Value;
            ReturnValue.TypeName.Key = _ReturnValue.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = _ReturnValue.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = _ReturnValue.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = _ReturnValue.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = _ReturnValue.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = _ReturnValue.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = _ReturnValue.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = _ReturnValue.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = _ReturnValue.TypeName.FieldName;
            ReturnValue.TypeName.Tag = _ReturnValue.TypeName.Tag;
            // DateTime is the only block with its own shape. NullPossible, TimeValue and DateValue
            // are copied alongside Value before the shared metadata.
            ReturnValue.DateTime.NullPossible = _ReturnValue.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = _ReturnValue.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = _ReturnValue.DateTime.DateValue;
            ReturnValue.DateTime.Value = _ReturnValue.DateTime.Value;
            // Unlike every other line here, this value does not come from _ReturnValue. It is the
            // static MxDateTime.MxDateTimePattern, so every returned note carries that same
            // pattern.
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DateTime.Key = _ReturnValue.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = _ReturnValue.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = _ReturnValue.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = _ReturnValue.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = _ReturnValue.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = _ReturnValue.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = _ReturnValue.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = _ReturnValue.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = _ReturnValue.DateTime.FieldName;
            ReturnValue.DateTime.Tag = _ReturnValue.DateTime.Tag;
            // Creator repeats the Owner shape field for field.
            ReturnValue.Creator.MustBeUserOrGroupKey = _ReturnValue.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = _ReturnValue.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = _ReturnValue.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = _ReturnValue.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = _ReturnValue.Creator.Value;
            ReturnValue.Creator.Key = _ReturnValue.Creator.Key;
            ReturnValue.Creator.OptionListDefined = _ReturnValue.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = _ReturnValue.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = _ReturnValue.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = _ReturnValue.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = _ReturnValue.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = _ReturnValue.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = _ReturnValue.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = _ReturnValue.Creator.FieldName;
            ReturnValue.Creator.Tag = _ReturnValue.Creator.Tag;
            // Category repeats the Owner shape field for field.
            ReturnValue.Category.MustBeUserOrGroupKey = _ReturnValue.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = _ReturnValue.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = _ReturnValue.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = _ReturnValue.Category.MinimumCharacters;
            ReturnValue.Category.Value = _ReturnValue.Category.Value;
            ReturnValue.Category.Key = _ReturnValue.Category.Key;
            ReturnValue.Category.OptionListDefined = _ReturnValue.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = _ReturnValue.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = _ReturnValue.Category.Mandatory;
            ReturnValue.Category.OptionListId = _ReturnValue.Category.OptionListId;
            ReturnValue.Category.ResourceId = _ReturnValue.Category.ResourceId;
            ReturnValue.Category.Modifiable = _ReturnValue.Category.Modifiable;
            ReturnValue.Category.FieldLabel = _ReturnValue.Category.FieldLabel;
            ReturnValue.Category.FieldName = _ReturnValue.Category.FieldName;
            ReturnValue.Category.Tag = _ReturnValue.Category.Tag;
            // Text repeats the Owner shape field for field.
            ReturnValue.Text.MustBeUserOrGroupKey = _ReturnValue.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = _ReturnValue.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = _ReturnValue.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = _ReturnValue.Text.MinimumCharacters;
            ReturnValue.Text.Value = _ReturnValue.Text.Value;
            ReturnValue.Text.Key = _ReturnValue.Text.Key;
            ReturnValue.Text.OptionListDefined = _ReturnValue.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = _ReturnValue.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = _ReturnValue.Text.Mandatory;
            ReturnValue.Text.OptionListId = _ReturnValue.Text.OptionListId;
            ReturnValue.Text.ResourceId = _ReturnValue.Text.ResourceId;
            ReturnValue.Text.Modifiable = _ReturnValue.Text.Modifiable;
            ReturnValue.Text.FieldLabel = _ReturnValue.Text.FieldLabel;
            ReturnValue.Text.FieldName = _ReturnValue.Text.FieldName;
            ReturnValue.Text.Tag = _ReturnValue.Text.Tag;
            // The note's own Key is copied last. It is separate from the Key each field block
            // carries.
            ReturnValue.Key = _ReturnValue.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // If ReadDefaultOpportunityNote throws, ReturnValue was never replaced and keeps
            // whatever the caller passed. If the exception comes later, the caller gets a partly
            // copied note, so ReturnValue is only meaningful when the method returns true.
            ret = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // True means the note was read and every property listed above was copied. False means
        // errMsg holds the MxException's detail and message.
        return ret;
    }
}
