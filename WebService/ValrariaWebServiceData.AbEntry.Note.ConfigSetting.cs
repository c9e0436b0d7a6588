/*
 * Exposes three SOAP web methods that share one pattern: get an AddressBookMaster from
 * GetAddressBookMaster, create an access object from the caller's login string, set
 * PopulateFieldLabels to false, and run a single operation. Only MxException is caught; it turns
 * into a false return value and a filled ErrorMessage out parameter, and any other exception
 * leaves the method. The first method passes two keys straight to UpdateAppointments, and the
 * second returns a currency amount through a ref double. The third builds a new data ConfigSetting
 * from the caller's object, inserts it, then copies every field's value and metadata back into the
 * same ref parameter.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;


using mdataConfigSetting = Valraria.Data.ConfigSetting;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Passes sourceParentKey and targetKey to UpdateAppointments unchanged, with no check for null
    /// or empty keys here. It returns true with errMsg null on success, and false with errMsg set
    /// when an MxException is thrown.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessUpdateAppointments( string sLoginString
        , string sourceParentKey, string targetKey
        , out ErrorMessage errMsg )
    {
        // Success is the default; only the catch block can change it to false.
        bool result = true;
        // An out parameter must be assigned on every path, and null is what tells the caller that
        // nothing failed.
        errMsg = null;

        // Only MxException is handled below, so any other exception type, including one from
        // GetAddressBookMaster, leaves the method without a result or errMsg.
        try
        {
            // Start instance of AddressBookMaster Component
            AddressBookMaster master = GetAddressBookMaster();

            // Retrieve a reference to a AbEntryAccess using MxLoginString
            AbEntryAccess access = master.CreateAbEntryAccess( sLoginString );
            // Set on the newly created access object before its data call, the same way the other
            // two methods do it.
            access.PopulateFieldLabels = false;

            // Data I/O
            access.UpdateAppointments( sourceParentKey, targetKey );
        }
        catch ( MxException ex )
        {
            // Reached only when the creation of the access object or the data call throws
            // MxException, so a false return always comes with a non-null errMsg.
            result = false;
            // The exception's ErrorDetail and ErrorMessage go into a new ErrorMessage, and the
            // exception object is not sent to the caller.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True means UpdateAppointments returned without throwing MxException.
        return result;
    }

    /// <summary>
    /// Converts dAmount in the currency named by sCurrencyKey through NoteAccess, passing
    /// sEffectiveDateTime as an unparsed string. The result goes into ReturnValue, and the bool
    /// return reports success. Because ReturnValue is ref and is assigned only after the call
    /// returns, a failed call leaves it at whatever the caller sent in. For example, a caller that
    /// passes 0 gets 0 back alongside false.
    /// </summary>
    [WebMethod]
    public bool NoteAccessCalculateCorporateCurrencyEquivalent( string sLoginString
        , string sCurrencyKey, double dAmount, string sEffectiveDateTime
        , ref double ReturnValue
        , out ErrorMessage errMsg )
    {
        // Starts true; the catch block is the only place that sets it to false.
        bool result = true;
        // Null on success, so callers check the bool or errMsg and not ReturnValue.
        errMsg = null;

        try
        {
            // Start instance of AddressBookMaster Component
            AddressBookMaster master = GetAddressBookMaster();

            // Retrieve a reference to a NoteAccess using MxLoginString
            NoteAccess access = master.CreateNoteAccess( sLoginString );
            // Configured before the calculation, matching the other access objects in this class.
            access.PopulateFieldLabels = false;

            // Data I/O
            ReturnValue = access.CalculateCorporateCurrencyEquivalent( sCurrencyKey, dAmount, sEffectiveDateTime );
        }
        catch ( MxException ex )
        {
            // ReturnValue is not touched here, so it keeps its value from before the call.
            result = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // On false, ignore ReturnValue and read errMsg.
        return result;
    }

    /// <summary>
    /// Inserts a configuration record and returns it to the caller in place through the ref
    /// parameter. Input goes into a new data object one field at a time and only where that object
    /// marks the field Modifiable. After Insert, every field's value and metadata are copied back.
    /// If Insert throws MxException, none of the copy-back runs and pConfigSetting comes back
    /// exactly as the caller sent it, because the steps before Insert only read from it.
    /// </summary>
    [WebMethod]
    public bool ConfigSettingAccessInsert( string sLoginString
        , ref ConfigSetting pConfigSetting
        , out ErrorMessage errMsg )
    {
        // Only the catch block sets this to false.
        bool result = true;
        // Null tells the caller the insert succeeded.
        errMsg = null;

        try
        {
            // Start instance of AddressBookMaster Component
            AddressBookMaster master = GetAddressBookMaster();

            // Retrieve a reference to a ConfigSettingAccess using MxLoginString
            ConfigSettingAccess access = master.CreateConfigSettingAccess( sLoginString );
            // Set before the data object is built or inserted, as in the other methods.
            access.PopulateFieldLabels = false;

            // Setup defaults on data object
            mdataConfigSetting dataConfigSetting = new mdataConfigSetting();

            // RecordId is copied with no emptiness check, so the caller's value always replaces
            // the default whenever the field is Modifiable.
            if ( dataConfigSetting.RecordId.Modifiable )
            {
                dataConfigSetting.RecordId.Value = pConfigSetting.RecordId.Value;
                dataConfigSetting.RecordId.Tag = pConfigSetting.RecordId.Tag;
            }

            if ( dataConfigSetting.ApplicationCode.Modifiable )
            {
                // A null or "" value keeps the default from the new object, but Tag is still
                // copied. For example, ApplicationCode.Value "" with Tag "x" leaves the default
                // value and sets Tag to "x".
                if ( pConfigSetting.ApplicationCode.Value != null && pConfigSetting.ApplicationCode.Value != "" ) dataConfigSetting.ApplicationCode.Value = pConfigSetting.ApplicationCode.Value;
                dataConfigSetting.ApplicationCode.Tag = pConfigSetting.ApplicationCode.Tag;
            }

            if ( dataConfigSetting.TaskCode.Modifiable )
            {
                // Same rule as ApplicationCode: an empty TaskCode keeps the default, and Tag is
                // always copied when the field is Modifiable.
                if ( pConfigSetting.TaskCode.Value != null && pConfigSetting.TaskCode.Value != "" ) dataConfigSetting.TaskCode.Value = pConfigSetting.TaskCode.Value;
                dataConfigSetting.TaskCode.Tag = pConfigSetting.TaskCode.Tag;
            }

            if ( dataConfigSetting.KeyCode.Modifiable )
            {
                // Same non-empty rule as the other string fields, so the caller cannot use this
                // path to blank a KeyCode that has a non-empty default.
                if ( pConfigSetting.KeyCode.Value != null && pConfigSetting.KeyCode.Value != "" ) dataConfigSetting.KeyCode.Value = pConfigSetting.KeyCode.Value;
                dataConfigSetting.KeyCode.Tag = pConfigSetting.KeyCode.Tag;
            }

            if ( dataConfigSetting.SubKeyCode.Modifiable )
            {
                // Same non-empty rule; SubKeyCode.Tag is copied even when the value is left at its
                // default.
                if ( pConfigSetting.SubKeyCode.Value != null && pConfigSetting.SubKeyCode.Value != "" ) dataConfigSetting.SubKeyCode.Value = pConfigSetting.SubKeyCode.Value;
                dataConfigSetting.SubKeyCode.Tag = pConfigSetting.SubKeyCode.Tag;
            }

            if ( dataConfigSetting.KeyName.Modifiable )
            {
                // Same non-empty rule for KeyName; only its Tag is copied without a condition.
                if ( pConfigSetting.KeyName.Value != null && pConfigSetting.KeyName.Value != "" ) dataConfigSetting.KeyName.Value = pConfigSetting.KeyName.Value;
                dataConfigSetting.KeyName.Tag = pConfigSetting.KeyName.Tag;
            }

            if ( dataConfigSetting.KeyDescription.Modifiable )
            {
                // Same non-empty rule for KeyDescription.
                if ( pConfigSetting.KeyDescription.Value != null && pConfigSetting.KeyDescription.Value != "" ) dataConfigSetting.KeyDescription.Value = pConfigSetting.KeyDescription.Value;
                dataConfigSetting.KeyDescription.Tag = pConfigSetting.KeyDescription.Tag;
            }

            if ( dataConfigSetting.Flag.Modifiable )
            {
                // Flag is copied directly, like RecordId, so any caller value, including 0,
                // replaces the default.
                dataConfigSetting.Flag.Value = pConfigSetting.Flag.Value;
                dataConfigSetting.Flag.Tag = pConfigSetting.Flag.Tag;
            }

            if ( dataConfigSetting.CreationDate.Modifiable )
            {
                // The date parts are checked one by one: TimeValue, then DateValue, then Value.
                // Each is assigned only when non-empty, so a caller can send any subset. Value is
                // assigned last.
                if ( pConfigSetting.CreationDate.TimeValue != null && pConfigSetting.CreationDate.TimeValue != "" ) dataConfigSetting.CreationDate.TimeValue = pConfigSetting.CreationDate.TimeValue;
                if ( pConfigSetting.CreationDate.DateValue != null && pConfigSetting.CreationDate.DateValue != "" ) dataConfigSetting.CreationDate.DateValue = pConfigSetting.CreationDate.DateValue;
                if ( pConfigSetting.CreationDate.Value != null && pConfigSetting.CreationDate.Value != "" ) dataConfigSetting.CreationDate.Value = pConfigSetting.CreationDate.Value;
                dataConfigSetting.CreationDate.Tag = pConfigSetting.CreationDate.Tag;
            }

            if ( dataConfigSetting.LastModifyDate.Modifiable )
            {
                // Same per-part, non-empty handling and order as CreationDate.
                if ( pConfigSetting.LastModifyDate.TimeValue != null && pConfigSetting.LastModifyDate.TimeValue != "" ) dataConfigSetting.LastModifyDate.TimeValue = pConfigSetting.LastModifyDate.TimeValue;
                if ( pConfigSetting.LastModifyDate.DateValue != null && pConfigSetting.LastModifyDate.DateValue != "" ) dataConfigSetting.LastModifyDate.DateValue = pConfigSetting.LastModifyDate.DateValue;
                if ( pConfigSetting.LastModifyDate.Value != null && pConfigSetting.LastModifyDate.Value != "" ) dataConfigSetting.LastModifyDate.Value = pConfigSetting.LastModifyDate.Value;
                dataConfigSetting.LastModifyDate.Tag = pConfigSetting.LastModifyDate.Tag;
            }

            if ( dataConfigSetting.IntegerValue.Modifiable )
            {
                // IntegerValue is copied with no emptiness check, so a caller value of 0
                // overwrites any default.
                dataConfigSetting.IntegerValue.Value = pConfigSetting.IntegerValue.Value;
                dataConfigSetting.IntegerValue.Tag = pConfigSetting.IntegerValue.Tag;
            }

            if ( dataConfigSetting.StringValue.Modifiable )
            {
                // With the same non-empty rule, an empty StringValue cannot override a non-empty
                // default. Sending "" inserts the default instead.
                if ( pConfigSetting.StringValue.Value != null && pConfigSetting.StringValue.Value != "" ) dataConfigSetting.StringValue.Value = pConfigSetting.StringValue.Value;
                dataConfigSetting.StringValue.Tag = pConfigSetting.StringValue.Tag;
            }

            // Data I/O
            access.Insert( dataConfigSetting );

            // Prepare Return Data
            pConfigSetting.RecordId.Modifiable = dataConfigSetting.RecordId.Modifiable;
            // The copy-back reads from the data object after Insert has run, so the caller
            // receives the values as they stood after the insert, not the values that were sent.
            pConfigSetting.RecordId.Value = dataConfigSetting.RecordId.Value;
            // Range limits go back with the value so the client gets the bounds for RecordId.
            pConfigSetting.RecordId.MaximumValue = dataConfigSetting.RecordId.MaximumValue;
            pConfigSetting.RecordId.MinimumValue = dataConfigSetting.RecordId.MinimumValue;
            pConfigSetting.RecordId.Key = dataConfigSetting.RecordId.Key;
            // Option-list settings, Mandatory and identifiers are returned along with the value
            // for each field.
            pConfigSetting.RecordId.OptionListDefined = dataConfigSetting.RecordId.OptionListDefined;
            pConfigSetting.RecordId.OptionListExclusive = dataConfigSetting.RecordId.OptionListExclusive;
            pConfigSetting.RecordId.Mandatory = dataConfigSetting.RecordId.Mandatory;
            pConfigSetting.RecordId.OptionListId = dataConfigSetting.RecordId.OptionListId;
            pConfigSetting.RecordId.ResourceId = dataConfigSetting.RecordId.ResourceId;
            // FieldLabel is copied back even though PopulateFieldLabels was set to false on the
            // access object.
            pConfigSetting.RecordId.FieldLabel = dataConfigSetting.RecordId.FieldLabel;
            pConfigSetting.RecordId.FieldName = dataConfigSetting.RecordId.FieldName;
            // Tag goes back out as well, so a tag the caller sent comes back unless the data
            // object changed it.
            pConfigSetting.RecordId.Tag = dataConfigSetting.RecordId.Tag;

            // For string fields, the copy-back also carries the user/group key constraints and
            // character limits, which RecordId does not have.
            pConfigSetting.ApplicationCode.MustBeUserOrGroupKey = dataConfigSetting.ApplicationCode.MustBeUserOrGroupKey;
            pConfigSetting.ApplicationCode.MustBeUserKey = dataConfigSetting.ApplicationCode.MustBeUserKey;
            pConfigSetting.ApplicationCode.MaximumCharacters = dataConfigSetting.ApplicationCode.MaximumCharacters;
            pConfigSetting.ApplicationCode.MinimumCharacters = dataConfigSetting.ApplicationCode.MinimumCharacters;
            // The copy-back sets Value with no emptiness check, unlike the input step, so the
            // returned value can be empty.
            pConfigSetting.ApplicationCode.Value = dataConfigSetting.ApplicationCode.Value;
            pConfigSetting.ApplicationCode.Key = dataConfigSetting.ApplicationCode.Key;
            pConfigSetting.ApplicationCode.OptionListDefined = dataConfigSetting.ApplicationCode.OptionListDefined;
            pConfigSetting.ApplicationCode.OptionListExclusive = dataConfigSetting.ApplicationCode.OptionListExclusive;
            pConfigSetting.ApplicationCode.Mandatory = dataConfigSetting.ApplicationCode.Mandatory;
            pConfigSetting.ApplicationCode.OptionListId = dataConfigSetting.ApplicationCode.OptionListId;
            pConfigSetting.ApplicationCode.ResourceId = dataConfigSetting.ApplicationCode.ResourceId;
            // Modifiable is returned, so the caller can see which fields the input step would
            // accept on a later call.
            pConfigSetting.ApplicationCode.Modifiable = dataConfigSetting.ApplicationCode.Modifiable;
            pConfigSetting.ApplicationCode.FieldLabel = dataConfigSetting.ApplicationCode.FieldLabel;
            pConfigSetting.ApplicationCode.FieldName = dataConfigSetting.ApplicationCode.FieldName;
            pConfigSetting.ApplicationCode.Tag = dataConfigSetting.ApplicationCode.Tag;

            // TaskCode gets the same string-field metadata set as ApplicationCode.
            pConfigSetting.TaskCode.MustBeUserOrGroupKey = dataConfigSetting.TaskCode.MustBeUserOrGroupKey;
            pConfigSetting.TaskCode.MustBeUserKey = dataConfigSetting.TaskCode.MustBeUserKey;
            pConfigSetting.TaskCode.MaximumCharacters = dataConfigSetting.TaskCode.MaximumCharacters;
            pConfigSetting.TaskCode.MinimumCharacters = dataConfigSetting.TaskCode.MinimumCharacters;
            pConfigSetting.TaskCode.Value = dataConfigSetting.TaskCode.Value;
            pConfigSetting.TaskCode.Key = dataConfigSetting.TaskCode.Key;
            pConfigSetting.TaskCode.OptionListDefined = dataConfigSetting.TaskCode.OptionListDefined;
            pConfigSetting.TaskCode.OptionListExclusive = dataConfigSetting.TaskCode.OptionListExclusive;
            pConfigSetting.TaskCode.Mandatory = dataConfigSetting.TaskCode.Mandatory;
            pConfigSetting.TaskCode.OptionListId = dataConfigSetting.TaskCode.OptionListId;
            pConfigSetting.TaskCode.ResourceId = dataConfigSetting.TaskCode.ResourceId;
            pConfigSetting.TaskCode.Modifiable = dataConfigSetting.TaskCode.Modifiable;
            pConfigSetting.TaskCode.FieldLabel = dataConfigSetting.TaskCode.FieldLabel;
            pConfigSetting.TaskCode.FieldName = dataConfigSetting.TaskCode.FieldName;
            pConfigSetting.TaskCode.Tag = dataConfigSetting.TaskCode.Tag;

            // KeyCode metadata is copied in the same order as the other string fields.
            pConfigSetting.KeyCode.MustBeUserOrGroupKey = dataConfigSetting.KeyCode.MustBeUserOrGroupKey;
            pConfigSetting.KeyCode.MustBeUserKey = dataConfigSetting.KeyCode.MustBeUserKey;
            pConfigSetting.KeyCode.MaximumCharacters = dataConfigSetting.KeyCode.MaximumCharacters;
            pConfigSetting.KeyCode.MinimumCharacters = dataConfigSetting.KeyCode.MinimumCharacters;
            pConfigSetting.KeyCode.Value = dataConfigSetting.KeyCode.Value;
            pConfigSetting.KeyCode.Key = dataConfigSetting.KeyCode.Key;
            pConfigSetting.KeyCode.OptionListDefined = dataConfigSetting.KeyCode.OptionListDefined;
            pConfigSetting.KeyCode.OptionListExclusive = dataConfigSetting.KeyCode.OptionListExclusive;
            pConfigSetting.KeyCode.Mandatory = dataConfigSetting.KeyCode.Mandatory;
            pConfigSetting.KeyCode.OptionListId = dataConfigSetting.KeyCode.OptionListId;
            pConfigSetting.KeyCode.ResourceId = dataConfigSetting.KeyCode.ResourceId;
            pConfigSetting.KeyCode.Modifiable = dataConfigSetting.KeyCode.Modifiable;
            pConfigSetting.KeyCode.FieldLabel = dataConfigSetting.KeyCode.FieldLabel;
            pConfigSetting.KeyCode.FieldName = dataConfigSetting.KeyCode.FieldName;
            pConfigSetting.KeyCode.Tag = dataConfigSetting.KeyCode.Tag;

            // SubKeyCode follows the same string-field layout.
            pConfigSetting.SubKeyCode.MustBeUserOrGroupKey = dataConfigSetting.SubKeyCode.MustBeUserOrGroupKey;
            pConfigSetting.SubKeyCode.MustBeUserKey = dataConfigSetting.SubKeyCode.MustBeUserKey;
            pConfigSetting.SubKeyCode.MaximumCharacters = dataConfigSetting.SubKeyCode.MaximumCharacters;
            pConfigSetting.SubKeyCode.MinimumCharacters = dataConfigSetting.SubKeyCode.MinimumCharacters;
            pConfigSetting.SubKeyCode.Value = dataConfigSetting.SubKeyCode.Value;
            pConfigSetting.SubKeyCode.Key = dataConfigSetting.SubKeyCode.Key;
            pConfigSetting.SubKeyCode.OptionListDefined = dataConfigSetting.SubKeyCode.OptionListDefined;
            pConfigSetting.SubKeyCode.OptionListExclusive = dataConfigSetting.SubKeyCode.OptionListExclusive;
            pConfigSetting.SubKeyCode.Mandatory = dataConfigSetting.SubKeyCode.Mandatory;
            pConfigSetting.SubKeyCode.OptionListId = dataConfigSetting.SubKeyCode.OptionListId;
            pConfigSetting.SubKeyCode.ResourceId = dataConfigSetting.SubKeyCode.ResourceId;
            pConfigSetting.SubKeyCode.Modifiable = dataConfigSetting.SubKeyCode.Modifiable;
            pConfigSetting.SubKeyCode.FieldLabel = dataConfigSetting.SubKeyCode.FieldLabel;
            pConfigSetting.SubKeyCode.FieldName = dataConfigSetting.SubKeyCode.FieldName;
            pConfigSetting.SubKeyCode.Tag = dataConfigSetting.SubKeyCode.Tag;

            // KeyName follows the same string-field layout.
            pConfigSetting.KeyName.MustBeUserOrGroupKey = dataConfigSetting.KeyName.MustBeUserOrGroupKey;
            pConfigSetting.KeyName.MustBeUserKey = dataConfigSetting.KeyName.MustBeUserKey;
            pConfigSetting.KeyName.MaximumCharacters = dataConfigSetting.KeyName.MaximumCharacters;
            pConfigSetting.KeyName.MinimumCharacters = dataConfigSetting.KeyName.MinimumCharacters;
            pConfigSetting.KeyName.Value = dataConfigSetting.KeyName.Value;
            pConfigSetting.KeyName.Key = dataConfigSetting.KeyName.Key;
            pConfigSetting.KeyName.OptionListDefined = dataConfigSetting.KeyName.OptionListDefined;
            pConfigSetting.KeyName.OptionListExclusive = dataConfigSetting.KeyName.OptionListExclusive;
            pConfigSetting.KeyName.Mandatory = dataConfigSetting.KeyName.Mandatory;
            pConfigSetting.KeyName.OptionListId = dataConfigSetting.KeyName.OptionListId;
            pConfigSetting.KeyName.ResourceId = dataConfigSetting.KeyName.ResourceId;
            pConfigSetting.KeyName.Modifiable = dataConfigSetting.KeyName.Modifiable;
            pConfigSetting.KeyName.FieldLabel = dataConfigSetting.KeyName.FieldLabel;
            pConfigSetting.KeyName.FieldName = dataConfigSetting.KeyName.FieldName;
            pConfigSetting.KeyName.Tag = dataConfigSetting.KeyName.Tag;

            // KeyDescription follows the same string-field layout.
            pConfigSetting.KeyDescription.MustBeUserOrGroupKey = dataConfigSetting.KeyDescription.MustBeUserOrGroupKey;
            pConfigSetting.KeyDescription.MustBeUserKey = dataConfigSetting.KeyDescription.MustBeUserKey;
            pConfigSetting.KeyDescription.MaximumCharacters = dataConfigSetting.KeyDescription.MaximumCharacters;
            pConfigSetting.KeyDescription.MinimumCharacters = dataConfigSetting.KeyDescription.MinimumCharacters;
            pConfigSetting.KeyDescription.Value = dataConfigSetting.KeyDescription.Value;
            pConfigSetting.KeyDescription.Key = dataConfigSetting.KeyDescription.Key;
            pConfigSetting.KeyDescription.OptionListDefined = dataConfigSetting.KeyDescription.OptionListDefined;
            pConfigSetting.KeyDescription.OptionListExclusive = dataConfigSetting.KeyDescription.OptionListExclusive;
            pConfigSetting.KeyDescription.Mandatory = dataConfigSetting.KeyDescription.Mandatory;
            pConfigSetting.KeyDescription.OptionListId = dataConfigSetting.KeyDescription.OptionListId;
            pConfigSetting.KeyDescription.ResourceId = dataConfigSetting.KeyDescription.ResourceId;
            pConfigSetting.KeyDescription.Modifiable = dataConfigSetting.KeyDescription.Modifiable;
            pConfigSetting.KeyDescription.FieldLabel = dataConfigSetting.KeyDescription.FieldLabel;
            pConfigSetting.KeyDescription.FieldName = dataConfigSetting.KeyDescription.FieldName;
            pConfigSetting.KeyDescription.Tag = dataConfigSetting.KeyDescription.Tag;

            // Flag returns the numeric-field metadata set: value, min/max bounds and option-list
            // settings.
            pConfigSetting.Flag.Modifiable = dataConfigSetting.Flag.Modifiable;
            pConfigSetting.Flag.Value = dataConfigSetting.Flag.Value;
            pConfigSetting.Flag.MaximumValue = dataConfigSetting.Flag.MaximumValue;
            pConfigSetting.Flag.MinimumValue = dataConfigSetting.Flag.MinimumValue;
            pConfigSetting.Flag.Key = dataConfigSetting.Flag.Key;
            pConfigSetting.Flag.OptionListDefined = dataConfigSetting.Flag.OptionListDefined;
            pConfigSetting.Flag.OptionListExclusive = dataConfigSetting.Flag.OptionListExclusive;
            pConfigSetting.Flag.Mandatory = dataConfigSetting.Flag.Mandatory;
            pConfigSetting.Flag.OptionListId = dataConfigSetting.Flag.OptionListId;
            pConfigSetting.Flag.ResourceId = dataConfigSetting.Flag.ResourceId;
            pConfigSetting.Flag.FieldLabel = dataConfigSetting.Flag.FieldLabel;
            pConfigSetting.Flag.FieldName = dataConfigSetting.Flag.FieldName;
            pConfigSetting.Flag.Tag = dataConfigSetting.Flag.Tag;

            // Date fields also return NullPossible, and all three value parts are copied back with
            // no emptiness check.
            pConfigSetting.CreationDate.Modifiable = dataConfigSetting.CreationDate.Modifiable;
            pConfigSetting.CreationDate.NullPossible = dataConfigSetting.CreationDate.NullPossible;
            pConfigSetting.CreationDate.TimeValue = dataConfigSetting.CreationDate.TimeValue;
            pConfigSetting.CreationDate.DateValue = dataConfigSetting.CreationDate.DateValue;
            pConfigSetting.CreationDate.Value = dataConfigSetting.CreationDate.Value;
            // The pattern comes from the static MxDateTime, not from the data object, so every
            // date field returns the same pattern.
            pConfigSetting.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pConfigSetting.CreationDate.Key = dataConfigSetting.CreationDate.Key;
            pConfigSetting.CreationDate.OptionListDefined = dataConfigSetting.CreationDate.OptionListDefined;
            pConfigSetting.CreationDate.OptionListExclusive = dataConfigSetting.CreationDate.OptionListExclusive;
            pConfigSetting.CreationDate.Mandatory = dataConfigSetting.CreationDate.Mandatory;
            pConfigSetting.CreationDate.OptionListId = dataConfigSetting.CreationDate.OptionListId;
            pConfigSetting.CreationDate.ResourceId = dataConfigSetting.CreationDate.ResourceId;
            pConfigSetting.CreationDate.FieldLabel = dataConfigSetting.CreationDate.FieldLabel;
            pConfigSetting.CreationDate.FieldName = dataConfigSetting.CreationDate.FieldName;
            pConfigSetting.CreationDate.Tag = dataConfigSetting.CreationDate.Tag;

            // LastModifyDate returns the same set of date metadata as CreationDate.
            pConfigSetting.LastModifyDate.Modifiable = dataConfigSetting.LastModifyDate.Modifiable;
            pConfigSetting.LastModifyDate.NullPossible = dataConfigSetting.LastModifyDate.NullPossible;
            pConfigSetting.LastModifyDate.TimeValue = dataConfigSetting.LastModifyDate.TimeValue;
            pConfigSetting.LastModifyDate.DateValue = dataConfigSetting.LastModifyDate.DateValue;
            pConfigSetting.LastModifyDate.Value = dataConfigSetting.LastModifyDate.Value;
            // Same static pattern as CreationDate.
            pConfigSetting.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pConfigSetting.LastModifyDate.Key = dataConfigSetting.LastModifyDate.Key;
            pConfigSetting.LastModifyDate.OptionListDefined = dataConfigSetting.LastModifyDate.OptionListDefined;
            pConfigSetting.LastModifyDate.OptionListExclusive = dataConfigSetting.LastModifyDate.OptionListExclusive;
            pConfigSetting.LastModifyDate.Mandatory = dataConfigSetting.LastModifyDate.Mandatory;
            pConfigSetting.LastModifyDate.OptionListId = dataConfigSetting.LastModifyDate.OptionListId;
            pConfigSetting.LastModifyDate.ResourceId = dataConfigSetting.LastModifyDate.ResourceId;
            pConfigSetting.LastModifyDate.FieldLabel = dataConfigSetting.LastModifyDate.FieldLabel;
            pConfigSetting.LastModifyDate.FieldName = dataConfigSetting.LastModifyDate.FieldName;
            pConfigSetting.LastModifyDate.Tag = dataConfigSetting.LastModifyDate.Tag;

            // IntegerValue returns numeric metadata like Flag, with Modifiable copied after the
            // option-list fields.
            pConfigSetting.IntegerValue.Value = dataConfigSetting.IntegerValue.Value;
            pConfigSetting.IntegerValue.MaximumValue = dataConfigSetting.IntegerValue.MaximumValue;
            pConfigSetting.IntegerValue.MinimumValue = dataConfigSetting.IntegerValue.MinimumValue;
            pConfigSetting.IntegerValue.Key = dataConfigSetting.IntegerValue.Key;
            pConfigSetting.IntegerValue.OptionListDefined = dataConfigSetting.IntegerValue.OptionListDefined;
            pConfigSetting.IntegerValue.OptionListExclusive = dataConfigSetting.IntegerValue.OptionListExclusive;
            pConfigSetting.IntegerValue.Mandatory = dataConfigSetting.IntegerValue.Mandatory;
            pConfigSetting.IntegerValue.OptionListId = dataConfigSetting.IntegerValue.OptionListId;
            pConfigSetting.IntegerValue.ResourceId = dataConfigSetting.IntegerValue.ResourceId;
            pConfigSetting.IntegerValue.Modifiable = dataConfigSetting.IntegerValue.Modifiable;
            pConfigSetting.IntegerValue.FieldLabel = dataConfigSetting.IntegerValue.FieldLabel;
            pConfigSetting.IntegerValue.FieldName = dataConfigSetting.IntegerValue.FieldName;
            pConfigSetting.IntegerValue.Tag = dataConfigSetting.IntegerValue.Tag;

            // StringValue returns the full string-field metadata set.
            pConfigSetting.StringValue.MustBeUserOrGroupKey = dataConfigSetting.StringValue.MustBeUserOrGroupKey;
            pConfigSetting.StringValue.MustBeUserKey = dataConfigSetting.StringValue.MustBeUserKey;
            pConfigSetting.StringValue.MaximumCharacters = dataConfigSetting.StringValue.MaximumCharacters;
            pConfigSetting.StringValue.MinimumCharacters = dataConfigSetting.StringValue.MinimumCharacters;
            pConfigSetting.StringValue.Value = dataConfigSetting.StringValue.Value;
            pConfigSetting.StringValue.Key = dataConfigSetting.StringValue.Key;
            pConfigSetting.StringValue.OptionListDefined = dataConfigSetting.StringValue.OptionListDefined;
            pConfigSetting.StringValue.OptionListExclusive = dataConfigSetting.StringValue.OptionListExclusive;
            pConfigSetting.StringValue.Mandatory = dataConfigSetting.StringValue.Mandatory;
            pConfigSetting.StringValue.OptionListId = dataConfigSetting.StringValue.OptionListId;
            pConfigSetting.StringValue.ResourceId = dataConfigSetting.StringValue.ResourceId;
            pConfigSetting.StringValue.Modifiable = dataConfigSetting.StringValue.Modifiable;
            pConfigSetting.StringValue.FieldLabel = dataConfigSetting.StringValue.FieldLabel;
            pConfigSetting.StringValue.FieldName = dataConfigSetting.StringValue.FieldName;
            // StringValue.Tag is the last field-level property copied back.
            pConfigSetting.StringValue.Tag = dataConfigSetting.StringValue.Tag;

            // The record-level Key is copied after all the fields.
            pConfigSetting.Key = dataConfigSetting.Key;
        }
        catch ( MxException ex )
        {
            // If Insert threw, pConfigSetting was only read up to this point, so the caller gets
            // back the object it sent.
            result = false;
            // The error text and detail come from the MxException, and the exception itself is not
            // sent to the caller.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // True means Insert returned and the copy-back finished.
        return result;
    }
}
