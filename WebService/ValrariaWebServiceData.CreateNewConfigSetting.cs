/*
 * Builds a blank configuration-setting record for a SOAP client. A Valraria.Data.ConfigSetting is
 * constructed with its defaults, then each of its twelve field objects, and its Key, are copied
 * member by member into the ConfigSetting returned through the out parameter. Each field brings
 * its metadata along with its value: length or value limits, mandatory and modifiable flags,
 * option-list settings, label, name and tag. The outcome is reported through the bool return
 * value, and a data-layer MxException becomes an ErrorMessage in the response rather than a fault.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using Valraria.Data;
public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Because the record and the error both travel as out parameters, one SOAP response carries
    /// the bool result, NewConfigSetting and errMsg together. The method takes no input, so what it
    /// returns depends only on what the data-layer constructor sets.
    /// </summary>
    [WebMethod]
    public bool CreateNewConfigSetting(out ConfigSetting NewConfigSetting, out ErrorMessage errMsg) {
        // Starts as true and only the MxException handler below sets it to false, so any other
        // exception type escapes the method instead of producing a false result.
        bool success = true;
        // Both out parameters must be assigned on every path. Starting them at null means a
        // failing constructor on the next lines leaves NewConfigSetting null, and a successful run
        // leaves errMsg null.
        NewConfigSetting = null;
        errMsg = null;
        // The try covers the construction and every copy, so an MxException from the constructor
        // or from any getter or setter stops the copying at that point.
        try {
            // The data-layer object serves only as a source of defaults. It is read and then
            // dropped, and nothing is saved or looked up through it.
            Valraria.Data.ConfigSetting obj = new Valraria.Data.ConfigSetting();
            // This is assigned before any copying, so an MxException raised while reading a later
            // property returns false with a partly filled, non-null NewConfigSetting. Nested field
            // objects are written to directly, so this relies on this constructor creating them.
            // If one is missing, the write throws an exception that the handler does not catch.
            NewConfigSetting = new ConfigSetting();
            #region initializing NewConfigSetting->RecordId
            // Numeric-shaped fields (RecordId, Flag and IntegerValue) copy Value, MaximumValue and
            // MinimumValue, then the metadata every field shares: Key, both option-list flags and
            // the list id, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
            NewConfigSetting.RecordId.Value = obj.RecordId.Value;
            NewConfigSetting.RecordId.MaximumValue = obj.RecordId.MaximumValue;
            NewConfigSetting.RecordId.MinimumValue = obj.RecordId.MinimumValue;
            NewConfigSetting.RecordId.Key = obj.RecordId.Key;
            NewConfigSetting.RecordId.OptionListDefined = obj.RecordId.OptionListDefined;
            NewConfigSetting.RecordId.OptionListExclusive = obj.RecordId.OptionListExclusive;
            NewConfigSetting.RecordId.Mandatory = obj.RecordId.Mandatory;
            NewConfigSetting.RecordId.OptionListId = obj.RecordId.OptionListId;
            NewConfigSetting.RecordId.ResourceId = obj.RecordId.ResourceId;
            NewConfigSetting.RecordId.Modifiable = obj.RecordId.Modifiable;
            NewConfigSetting.RecordId.FieldLabel = obj.RecordId.FieldLabel;
            NewConfigSetting.RecordId.FieldName = obj.RecordId.FieldName;
            NewConfigSetting.RecordId.Tag = obj.RecordId.Tag;
            #endregion
            #region initializing NewConfigSetting->ApplicationCode
            // Text-shaped fields (this one plus TaskCode, KeyCode, SubKeyCode, KeyName,
            // KeyDescription and StringValue) carry character-length bounds and the two MustBeUser
            // flags instead of numeric bounds. The same fifteen assignments repeat for each of
            // them.
            NewConfigSetting.ApplicationCode.MustBeUserOrGroupKey = obj.ApplicationCode.MustBeUserOrGroupKey;
            NewConfigSetting.ApplicationCode.MustBeUserKey = obj.ApplicationCode.MustBeUserKey;
            NewConfigSetting.ApplicationCode.MaximumCharacters = obj.ApplicationCode.MaximumCharacters;
            NewConfigSetting.ApplicationCode.MinimumCharacters = obj.ApplicationCode.MinimumCharacters;
            NewConfigSetting.ApplicationCode.Value = obj.ApplicationCode.Value;
            NewConfigSetting.ApplicationCode.Key = obj.ApplicationCode.Key;
            NewConfigSetting.ApplicationCode.OptionListDefined = obj.ApplicationCode.OptionListDefined;
            NewConfigSetting.ApplicationCode.OptionListExclusive = obj.ApplicationCode.OptionListExclusive;
            NewConfigSetting.ApplicationCode.Mandatory = obj.ApplicationCode.Mandatory;
            NewConfigSetting.ApplicationCode.OptionListId = obj.ApplicationCode.OptionListId;
            NewConfigSetting.ApplicationCode.ResourceId = obj.ApplicationCode.ResourceId;
            NewConfigSetting.ApplicationCode.Modifiable = obj.ApplicationCode.Modifiable;
            NewConfigSetting.ApplicationCode.FieldLabel = obj.ApplicationCode.FieldLabel;
            NewConfigSetting.ApplicationCode.FieldName = obj.ApplicationCode.FieldName;
            NewConfigSetting.ApplicationCode.Tag = obj.ApplicationCode.Tag;
            #endregion
            #region initializing NewConfigSetting->TaskCode
            // This is the same fifteen-member copy as ApplicationCode. If a member is added to the
            // text field type, every text block needs the new line, or the client sees the
            // returned type's own default for that member.
            NewConfigSetting.TaskCode.MustBeUserOrGroupKey = obj.TaskCode.MustBeUserOrGroupKey;
            NewConfigSetting.TaskCode.MustBeUserKey = obj.TaskCode.MustBeUserKey;
            NewConfigSetting.TaskCode.MaximumCharacters = obj.TaskCode.MaximumCharacters;
            NewConfigSetting.TaskCode.MinimumCharacters = obj.TaskCode.MinimumCharacters;
            NewConfigSetting.TaskCode.Value = obj.TaskCode.Value;
            NewConfigSetting.TaskCode.Key = obj.TaskCode.Key;
            NewConfigSetting.TaskCode.OptionListDefined = obj.TaskCode.OptionListDefined;
            NewConfigSetting.TaskCode.OptionListExclusive = obj.TaskCode.OptionListExclusive;
            NewConfigSetting.TaskCode.Mandatory = obj.TaskCode.Mandatory;
            NewConfigSetting.TaskCode.OptionListId = obj.TaskCode.OptionListId;
            NewConfigSetting.TaskCode.ResourceId = obj.TaskCode.ResourceId;
            NewConfigSetting.TaskCode.Modifiable = obj.TaskCode.Modifiable;
            NewConfigSetting.TaskCode.FieldLabel = obj.TaskCode.FieldLabel;
            NewConfigSetting.TaskCode.FieldName = obj.TaskCode.FieldName;
            NewConfigSetting.TaskCode.Tag = obj.TaskCode.Tag;
            #endregion
            #region initializing NewConfigSetting->KeyCode
            // Like every value copied here, KeyCode's Value is whatever the data-layer constructor
            // left in it, so the client receives an unset key rather than one chosen by this
            // method.
            NewConfigSetting.KeyCode.MustBeUserOrGroupKey = obj.KeyCode.MustBeUserOrGroupKey;
            NewConfigSetting.KeyCode.MustBeUserKey = obj.KeyCode.MustBeUserKey;
            NewConfigSetting.KeyCode.MaximumCharacters = obj.KeyCode.MaximumCharacters;
            NewConfigSetting.KeyCode.MinimumCharacters = obj.KeyCode.MinimumCharacters;
            NewConfigSetting.KeyCode.Value = obj.KeyCode.Value;
            NewConfigSetting.KeyCode.Key = obj.KeyCode.Key;
            NewConfigSetting.KeyCode.OptionListDefined = obj.KeyCode.OptionListDefined;
            NewConfigSetting.KeyCode.OptionListExclusive = obj.KeyCode.OptionListExclusive;
            NewConfigSetting.KeyCode.Mandatory = obj.KeyCode.Mandatory;
            NewConfigSetting.KeyCode.OptionListId = obj.KeyCode.OptionListId;
            NewConfigSetting.KeyCode.ResourceId = obj.KeyCode.ResourceId;
            NewConfigSetting.KeyCode.Modifiable = obj.KeyCode.Modifiable;
            NewConfigSetting.KeyCode.FieldLabel = obj.KeyCode.FieldLabel;
            NewConfigSetting.KeyCode.FieldName = obj.KeyCode.FieldName;
            NewConfigSetting.KeyCode.Tag = obj.KeyCode.Tag;
            #endregion
            #region initializing NewConfigSetting->SubKeyCode
            // This block is identical to the KeyCode block apart from the field. A slip that reads
            // obj.KeyCode here would still compile if the two share a type, so check the source
            // field when editing.
            NewConfigSetting.SubKeyCode.MustBeUserOrGroupKey = obj.SubKeyCode.MustBeUserOrGroupKey;
            NewConfigSetting.SubKeyCode.MustBeUserKey = obj.SubKeyCode.MustBeUserKey;
            NewConfigSetting.SubKeyCode.MaximumCharacters = obj.SubKeyCode.MaximumCharacters;
            NewConfigSetting.SubKeyCode.MinimumCharacters = obj.SubKeyCode.MinimumCharacters;
            NewConfigSetting.SubKeyCode.Value = obj.SubKeyCode.Value;
            NewConfigSetting.SubKeyCode.Key = obj.SubKeyCode.Key;
            NewConfigSetting.SubKeyCode.OptionListDefined = obj.SubKeyCode.OptionListDefined;
            NewConfigSetting.SubKeyCode.OptionListExclusive = obj.SubKeyCode.OptionListExclusive;
            NewConfigSetting.SubKeyCode.Mandatory = obj.SubKeyCode.Mandatory;
            NewConfigSetting.SubKeyCode.OptionListId = obj.SubKeyCode.OptionListId;
            NewConfigSetting.SubKeyCode.ResourceId = obj.SubKeyCode.ResourceId;
            NewConfigSetting.SubKeyCode.Modifiable = obj.SubKeyCode.Modifiable;
            NewConfigSetting.SubKeyCode.FieldLabel = obj.SubKeyCode.FieldLabel;
            NewConfigSetting.SubKeyCode.FieldName = obj.SubKeyCode.FieldName;
            NewConfigSetting.SubKeyCode.Tag = obj.SubKeyCode.Tag;
            #endregion
            #region initializing NewConfigSetting->KeyName
            // The length bounds are passed on as given. This method does not check Value against
            // them, so a default Value outside them is returned unchanged.
            NewConfigSetting.KeyName.MustBeUserOrGroupKey = obj.KeyName.MustBeUserOrGroupKey;
            NewConfigSetting.KeyName.MustBeUserKey = obj.KeyName.MustBeUserKey;
            NewConfigSetting.KeyName.MaximumCharacters = obj.KeyName.MaximumCharacters;
            NewConfigSetting.KeyName.MinimumCharacters = obj.KeyName.MinimumCharacters;
            NewConfigSetting.KeyName.Value = obj.KeyName.Value;
            NewConfigSetting.KeyName.Key = obj.KeyName.Key;
            NewConfigSetting.KeyName.OptionListDefined = obj.KeyName.OptionListDefined;
            NewConfigSetting.KeyName.OptionListExclusive = obj.KeyName.OptionListExclusive;
            NewConfigSetting.KeyName.Mandatory = obj.KeyName.Mandatory;
            NewConfigSetting.KeyName.OptionListId = obj.KeyName.OptionListId;
            NewConfigSetting.KeyName.ResourceId = obj.KeyName.ResourceId;
            NewConfigSetting.KeyName.Modifiable = obj.KeyName.Modifiable;
            NewConfigSetting.KeyName.FieldLabel = obj.KeyName.FieldLabel;
            NewConfigSetting.KeyName.FieldName = obj.KeyName.FieldName;
            NewConfigSetting.KeyName.Tag = obj.KeyName.Tag;
            #endregion
            #region initializing NewConfigSetting->KeyDescription
            // Mandatory and Modifiable are copied, not computed, so which fields the client must
            // fill in or may edit is decided entirely by the data-layer object.
            NewConfigSetting.KeyDescription.MustBeUserOrGroupKey = obj.KeyDescription.MustBeUserOrGroupKey;
            NewConfigSetting.KeyDescription.MustBeUserKey = obj.KeyDescription.MustBeUserKey;
            NewConfigSetting.KeyDescription.MaximumCharacters = obj.KeyDescription.MaximumCharacters;
            NewConfigSetting.KeyDescription.MinimumCharacters = obj.KeyDescription.MinimumCharacters;
            NewConfigSetting.KeyDescription.Value = obj.KeyDescription.Value;
            NewConfigSetting.KeyDescription.Key = obj.KeyDescription.Key;
            NewConfigSetting.KeyDescription.OptionListDefined = obj.KeyDescription.OptionListDefined;
            NewConfigSetting.KeyDescription.OptionListExclusive = obj.KeyDescription.OptionListExclusive;
            NewConfigSetting.KeyDescription.Mandatory = obj.KeyDescription.Mandatory;
            NewConfigSetting.KeyDescription.OptionListId = obj.KeyDescription.OptionListId;
            NewConfigSetting.KeyDescription.ResourceId = obj.KeyDescription.ResourceId;
            NewConfigSetting.KeyDescription.Modifiable = obj.KeyDescription.Modifiable;
            NewConfigSetting.KeyDescription.FieldLabel = obj.KeyDescription.FieldLabel;
            NewConfigSetting.KeyDescription.FieldName = obj.KeyDescription.FieldName;
            NewConfigSetting.KeyDescription.Tag = obj.KeyDescription.Tag;
            #endregion
            #region initializing NewConfigSetting->Flag
            // Flag is copied with the same thirteen members as RecordId. Its limits are whatever
            // the data-layer object sets, since nothing here narrows them.
            NewConfigSetting.Flag.Value = obj.Flag.Value;
            NewConfigSetting.Flag.MaximumValue = obj.Flag.MaximumValue;
            NewConfigSetting.Flag.MinimumValue = obj.Flag.MinimumValue;
            NewConfigSetting.Flag.Key = obj.Flag.Key;
            NewConfigSetting.Flag.OptionListDefined = obj.Flag.OptionListDefined;
            NewConfigSetting.Flag.OptionListExclusive = obj.Flag.OptionListExclusive;
            NewConfigSetting.Flag.Mandatory = obj.Flag.Mandatory;
            NewConfigSetting.Flag.OptionListId = obj.Flag.OptionListId;
            NewConfigSetting.Flag.ResourceId = obj.Flag.ResourceId;
            NewConfigSetting.Flag.Modifiable = obj.Flag.Modifiable;
            NewConfigSetting.Flag.FieldLabel = obj.Flag.FieldLabel;
            NewConfigSetting.Flag.FieldName = obj.Flag.FieldName;
            NewConfigSetting.Flag.Tag = obj.Flag.Tag;
            #endregion
            #region initializing NewConfigSetting->CreationDate
            // Date-shaped fields copy NullPossible and the separate DateValue and TimeValue parts
            // before the combined Value, then the shared metadata.
            NewConfigSetting.CreationDate.NullPossible = obj.CreationDate.NullPossible;
            NewConfigSetting.CreationDate.TimeValue = obj.CreationDate.TimeValue;
            NewConfigSetting.CreationDate.DateValue = obj.CreationDate.DateValue;
            NewConfigSetting.CreationDate.Value = obj.CreationDate.Value;
            // The pattern is read from the static MxDateTime.MxDateTimePattern, not from
            // obj.CreationDate, so it does not depend on what the instance holds.
            NewConfigSetting.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewConfigSetting.CreationDate.Key = obj.CreationDate.Key;
            NewConfigSetting.CreationDate.OptionListDefined = obj.CreationDate.OptionListDefined;
            NewConfigSetting.CreationDate.OptionListExclusive = obj.CreationDate.OptionListExclusive;
            NewConfigSetting.CreationDate.Mandatory = obj.CreationDate.Mandatory;
            NewConfigSetting.CreationDate.OptionListId = obj.CreationDate.OptionListId;
            NewConfigSetting.CreationDate.ResourceId = obj.CreationDate.ResourceId;
            NewConfigSetting.CreationDate.Modifiable = obj.CreationDate.Modifiable;
            NewConfigSetting.CreationDate.FieldLabel = obj.CreationDate.FieldLabel;
            NewConfigSetting.CreationDate.FieldName = obj.CreationDate.FieldName;
            NewConfigSetting.CreationDate.Tag = obj.CreationDate.Tag;
            #endregion
            #region initializing NewConfigSetting->LastModifyDate
            // LastModifyDate repeats the CreationDate copy member for member. Its Value is the
            // constructor's default, not a time taken by this method.
            NewConfigSetting.LastModifyDate.NullPossible = obj.LastModifyDate.NullPossible;
            NewConfigSetting.LastModifyDate.TimeValue = obj.LastModifyDate.TimeValue;
            NewConfigSetting.LastModifyDate.DateValue = obj.LastModifyDate.DateValue;
            NewConfigSetting.LastModifyDate.Value = obj.LastModifyDate.Value;
            // As with CreationDate, the pattern comes from the shared static, so the two date
            // fields always carry the same pattern in the response.
            NewConfigSetting.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewConfigSetting.LastModifyDate.Key = obj.LastModifyDate.Key;
            NewConfigSetting.LastModifyDate.OptionListDefined = obj.LastModifyDate.OptionListDefined;
            NewConfigSetting.LastModifyDate.OptionListExclusive = obj.LastModifyDate.OptionListExclusive;
            NewConfigSetting.LastModifyDate.Mandatory = obj.LastModifyDate.Mandatory;
            NewConfigSetting.LastModifyDate.OptionListId = obj.LastModifyDate.OptionListId;
            NewConfigSetting.LastModifyDate.ResourceId = obj.LastModifyDate.ResourceId;
            NewConfigSetting.LastModifyDate.Modifiable = obj.LastModifyDate.Modifiable;
            NewConfigSetting.LastModifyDate.FieldLabel = obj.LastModifyDate.FieldLabel;
            NewConfigSetting.LastModifyDate.FieldName = obj.LastModifyDate.FieldName;
            NewConfigSetting.LastModifyDate.Tag = obj.LastModifyDate.Tag;
            #endregion
            #region initializing NewConfigSetting->IntegerValue
            // IntegerValue uses the numeric shape of RecordId and Flag. Value is not clamped to
            // MinimumValue and MaximumValue here, so the default passes through even if it lies
            // outside them.
            NewConfigSetting.IntegerValue.Value = obj.IntegerValue.Value;
            NewConfigSetting.IntegerValue.MaximumValue = obj.IntegerValue.MaximumValue;
            NewConfigSetting.IntegerValue.MinimumValue = obj.IntegerValue.MinimumValue;
            NewConfigSetting.IntegerValue.Key = obj.IntegerValue.Key;
            NewConfigSetting.IntegerValue.OptionListDefined = obj.IntegerValue.OptionListDefined;
            NewConfigSetting.IntegerValue.OptionListExclusive = obj.IntegerValue.OptionListExclusive;
            NewConfigSetting.IntegerValue.Mandatory = obj.IntegerValue.Mandatory;
            NewConfigSetting.IntegerValue.OptionListId = obj.IntegerValue.OptionListId;
            NewConfigSetting.IntegerValue.ResourceId = obj.IntegerValue.ResourceId;
            NewConfigSetting.IntegerValue.Modifiable = obj.IntegerValue.Modifiable;
            NewConfigSetting.IntegerValue.FieldLabel = obj.IntegerValue.FieldLabel;
            NewConfigSetting.IntegerValue.FieldName = obj.IntegerValue.FieldName;
            NewConfigSetting.IntegerValue.Tag = obj.IntegerValue.Tag;
            #endregion
            #region initializing NewConfigSetting->StringValue
            // StringValue, the last field block, uses the text shape again. MustBeUserKey and
            // MustBeUserOrGroupKey are passed on as flags only, and this method does not check
            // Value against them.
            NewConfigSetting.StringValue.MustBeUserOrGroupKey = obj.StringValue.MustBeUserOrGroupKey;
            NewConfigSetting.StringValue.MustBeUserKey = obj.StringValue.MustBeUserKey;
            NewConfigSetting.StringValue.MaximumCharacters = obj.StringValue.MaximumCharacters;
            NewConfigSetting.StringValue.MinimumCharacters = obj.StringValue.MinimumCharacters;
            NewConfigSetting.StringValue.Value = obj.StringValue.Value;
            NewConfigSetting.StringValue.Key = obj.StringValue.Key;
            NewConfigSetting.StringValue.OptionListDefined = obj.StringValue.OptionListDefined;
            NewConfigSetting.StringValue.OptionListExclusive = obj.StringValue.OptionListExclusive;
            NewConfigSetting.StringValue.Mandatory = obj.StringValue.Mandatory;
            NewConfigSetting.StringValue.OptionListId = obj.StringValue.OptionListId;
            NewConfigSetting.StringValue.ResourceId = obj.StringValue.ResourceId;
            NewConfigSetting.StringValue.Modifiable = obj.StringValue.Modifiable;
            NewConfigSetting.StringValue.FieldLabel = obj.StringValue.FieldLabel;
            NewConfigSetting.StringValue.FieldName = obj.StringValue.FieldName;
            NewConfigSetting.StringValue.Tag = obj.StringValue.Tag;
            #endregion
            // The record-level Key is copied last, after the per-field Keys. It is the only member
            // not held inside a field object.
            NewConfigSetting.Key = obj.Key;
        }
        catch (Valraria.Data.MxException exc) {
            // Only MxException reaches here. Whatever was already assigned to NewConfigSetting is
            // left as it is, not reset to null.
            success = false;
            errMsg = new ErrorMessage();
            // Detail and Message come from the exception's own ErrorDetail and ErrorMessage
            // properties, not from its standard Message, so the client gets the data layer's
            // wording.
            errMsg.Detail = exc.ErrorDetail;
            errMsg.Message = exc.ErrorMessage;
        }
        // True means every block was copied and errMsg is null. False means errMsg is set and
        // NewConfigSetting may be null or only partly filled, so callers should test this result
        // rather than the record.
        return success;
    }

}
