/*
 * Builds a blank schedule record and returns it to a web-service caller through out parameters. It
 * constructs a Valraria.Data.MECISyncSchedule, whose constructor sets the starting values and
 * field metadata. It then copies those, one property at a time, into a new object of the
 * MECISyncSchedule type named in the signature, which is what the caller receives. Nothing is read
 * from or written to storage in the code shown. The boolean result reports success, and an
 * MxException raised while building or copying is turned into an ErrorMessage instead of being
 * thrown. Any other exception type passes straight out of the method.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    /// <summary>
    /// Exposed as an ASMX web operation, so callers get the out parameters as part of the response.
    /// The method takes no input. Each call builds a fresh template, so two calls never share an
    /// object. A caller should read NewMECISyncSchedule only when the result is true. On false,
    /// errMsg holds the reason, and the schedule may be null or only partly filled.
    /// </summary>
    [WebMethod]
    public bool CreateNewMECISyncSchedule(out MECISyncSchedule NewMECISyncSchedule, out ErrorMessage errMsg)
    {
        // Success is the default and only the MxException handler clears it. A normal run through
        // the copy block returns true without setting this again.
        bool retval = true;
        // C# requires every out parameter to be assigned before the method returns. Setting it to
        // null here covers the catch path. If the local constructor throws, the caller gets null
        // rather than an object.
        NewMECISyncSchedule = null;
        // Stays null on success. This makes a non-null errMsg a reliable sign of failure alongside
        // the false result.
        errMsg = null;

        // The whole build and copy sits in one try block. Any MxException, from the constructor or
        // from any property getter or setter below, ends the copy at that point and goes to the
        // catch.
        try
        {
            // The constructor of this data-layer object is the only source of the values and field
            // rules copied below. Changing the defaults means changing that class, not this
            // method. The instance is local and is dropped when the method returns.
            Valraria.Data.MECISyncSchedule localMECISyncSchedule = new Valraria.Data.MECISyncSchedule();
            // This is assigned to the out parameter before any copying starts, so a failure
            // partway through leaves the caller a partly filled object rather than null. For
            // example, if reading Enabled.Value threw, RecordId and Personal would already be
            // copied, and every later field would keep whatever the new object's constructor gave
            // it.
            NewMECISyncSchedule = new MECISyncSchedule();
            // The copy assumes the new object's constructor has created every sub-object, such as
            // RecordId, Personal and the rest. If any were null, the assignment would throw a
            // NullReferenceException, which the MxException handler does not catch. The first five
            // fields (RecordId, Personal, Enabled, RecurType and RecurDataInt) each copy the same
            // 13 properties: a value, a minimum and maximum bound, and shared field metadata.
            NewMECISyncSchedule.RecordId.Value = localMECISyncSchedule.RecordId.Value;
            // The bounds are copied as well as the value, so a client can check an entry against
            // the same range the data layer declares.
            NewMECISyncSchedule.RecordId.MaximumValue = localMECISyncSchedule.RecordId.MaximumValue;
            NewMECISyncSchedule.RecordId.MinimumValue = localMECISyncSchedule.RecordId.MinimumValue;
            // Each field carries its own Key as well as the record-level Key copied at the end.
            // Both are taken as-is from the local object.
            NewMECISyncSchedule.RecordId.Key = localMECISyncSchedule.RecordId.Key;
            // OptionListDefined, OptionListExclusive and OptionListId travel together, so the
            // client sees whether a field draws from an option list and which list it is.
            NewMECISyncSchedule.RecordId.OptionListDefined = localMECISyncSchedule.RecordId.OptionListDefined;
            NewMECISyncSchedule.RecordId.OptionListExclusive = localMECISyncSchedule.RecordId.OptionListExclusive;
            // Mandatory and Modifiable are copied for every field, which lets the client know
            // which fields it must fill and which it may change.
            NewMECISyncSchedule.RecordId.Mandatory = localMECISyncSchedule.RecordId.Mandatory;
            NewMECISyncSchedule.RecordId.OptionListId = localMECISyncSchedule.RecordId.OptionListId;
            // ResourceId is passed through unchanged. Its meaning is not used anywhere in this
            // method.
            NewMECISyncSchedule.RecordId.ResourceId = localMECISyncSchedule.RecordId.ResourceId;
            NewMECISyncSchedule.RecordId.Modifiable = localMECISyncSchedule.RecordId.Modifiable;
            // FieldLabel and FieldName are copied so the client gets the display label and field
            // name the data layer assigned, without looking them up again.
            NewMECISyncSchedule.RecordId.FieldLabel = localMECISyncSchedule.RecordId.FieldLabel;
            NewMECISyncSchedule.RecordId.FieldName = localMECISyncSchedule.RecordId.FieldName;
            // Tag closes each field's block. Every group below follows the same order, so a field
            // whose block lacks a property stands out when the groups are compared.
            NewMECISyncSchedule.RecordId.Tag = localMECISyncSchedule.RecordId.Tag;
            // Personal repeats the RecordId pattern exactly: the same 13 properties, in the same
            // order.
            NewMECISyncSchedule.Personal.Value = localMECISyncSchedule.Personal.Value;
            NewMECISyncSchedule.Personal.MaximumValue = localMECISyncSchedule.Personal.MaximumValue;
            NewMECISyncSchedule.Personal.MinimumValue = localMECISyncSchedule.Personal.MinimumValue;
            NewMECISyncSchedule.Personal.Key = localMECISyncSchedule.Personal.Key;
            NewMECISyncSchedule.Personal.OptionListDefined = localMECISyncSchedule.Personal.OptionListDefined;
            NewMECISyncSchedule.Personal.OptionListExclusive = localMECISyncSchedule.Personal.OptionListExclusive;
            NewMECISyncSchedule.Personal.Mandatory = localMECISyncSchedule.Personal.Mandatory;
            NewMECISyncSchedule.Personal.OptionListId = localMECISyncSchedule.Personal.OptionListId;
            NewMECISyncSchedule.Personal.ResourceId = localMECISyncSchedule.Personal.ResourceId;
            NewMECISyncSchedule.Personal.Modifiable = localMECISyncSchedule.Personal.Modifiable;
            NewMECISyncSchedule.Personal.FieldLabel = localMECISyncSchedule.Personal.FieldLabel;
            NewMECISyncSchedule.Personal.FieldName = localMECISyncSchedule.Personal.FieldName;
            NewMECISyncSchedule.Personal.Tag = localMECISyncSchedule.Personal.Tag;
            // Enabled uses the same numeric-style block, with a value and a minimum and maximum,
            // even though its name suggests an on/off flag. The copy makes no distinction.
            NewMECISyncSchedule.Enabled.Value = localMECISyncSchedule.Enabled.Value;
            NewMECISyncSchedule.Enabled.MaximumValue = localMECISyncSchedule.Enabled.MaximumValue;
            NewMECISyncSchedule.Enabled.MinimumValue = localMECISyncSchedule.Enabled.MinimumValue;
            NewMECISyncSchedule.Enabled.Key = localMECISyncSchedule.Enabled.Key;
            NewMECISyncSchedule.Enabled.OptionListDefined = localMECISyncSchedule.Enabled.OptionListDefined;
            NewMECISyncSchedule.Enabled.OptionListExclusive = localMECISyncSchedule.Enabled.OptionListExclusive;
            NewMECISyncSchedule.Enabled.Mandatory = localMECISyncSchedule.Enabled.Mandatory;
            NewMECISyncSchedule.Enabled.OptionListId = localMECISyncSchedule.Enabled.OptionListId;
            NewMECISyncSchedule.Enabled.ResourceId = localMECISyncSchedule.Enabled.ResourceId;
            NewMECISyncSchedule.Enabled.Modifiable = localMECISyncSchedule.Enabled.Modifiable;
            NewMECISyncSchedule.Enabled.FieldLabel = localMECISyncSchedule.Enabled.FieldLabel;
            NewMECISyncSchedule.Enabled.FieldName = localMECISyncSchedule.Enabled.FieldName;
            NewMECISyncSchedule.Enabled.Tag = localMECISyncSchedule.Enabled.Tag;
            // RecurType copies the same 13 properties. The method does not read or check the
            // value; it only mirrors it.
            NewMECISyncSchedule.RecurType.Value = localMECISyncSchedule.RecurType.Value;
            NewMECISyncSchedule.RecurType.MaximumValue = localMECISyncSchedule.RecurType.MaximumValue;
            NewMECISyncSchedule.RecurType.MinimumValue = localMECISyncSchedule.RecurType.MinimumValue;
            NewMECISyncSchedule.RecurType.Key = localMECISyncSchedule.RecurType.Key;
            NewMECISyncSchedule.RecurType.OptionListDefined = localMECISyncSchedule.RecurType.OptionListDefined;
            NewMECISyncSchedule.RecurType.OptionListExclusive = localMECISyncSchedule.RecurType.OptionListExclusive;
            NewMECISyncSchedule.RecurType.Mandatory = localMECISyncSchedule.RecurType.Mandatory;
            NewMECISyncSchedule.RecurType.OptionListId = localMECISyncSchedule.RecurType.OptionListId;
            NewMECISyncSchedule.RecurType.ResourceId = localMECISyncSchedule.RecurType.ResourceId;
            NewMECISyncSchedule.RecurType.Modifiable = localMECISyncSchedule.RecurType.Modifiable;
            NewMECISyncSchedule.RecurType.FieldLabel = localMECISyncSchedule.RecurType.FieldLabel;
            NewMECISyncSchedule.RecurType.FieldName = localMECISyncSchedule.RecurType.FieldName;
            NewMECISyncSchedule.RecurType.Tag = localMECISyncSchedule.RecurType.Tag;
            // RecurDataInt is the last of the five fields with a value range. After it, the block
            // shape changes.
            NewMECISyncSchedule.RecurDataInt.Value = localMECISyncSchedule.RecurDataInt.Value;
            NewMECISyncSchedule.RecurDataInt.MaximumValue = localMECISyncSchedule.RecurDataInt.MaximumValue;
            NewMECISyncSchedule.RecurDataInt.MinimumValue = localMECISyncSchedule.RecurDataInt.MinimumValue;
            NewMECISyncSchedule.RecurDataInt.Key = localMECISyncSchedule.RecurDataInt.Key;
            NewMECISyncSchedule.RecurDataInt.OptionListDefined = localMECISyncSchedule.RecurDataInt.OptionListDefined;
            NewMECISyncSchedule.RecurDataInt.OptionListExclusive = localMECISyncSchedule.RecurDataInt.OptionListExclusive;
            NewMECISyncSchedule.RecurDataInt.Mandatory = localMECISyncSchedule.RecurDataInt.Mandatory;
            NewMECISyncSchedule.RecurDataInt.OptionListId = localMECISyncSchedule.RecurDataInt.OptionListId;
            NewMECISyncSchedule.RecurDataInt.ResourceId = localMECISyncSchedule.RecurDataInt.ResourceId;
            NewMECISyncSchedule.RecurDataInt.Modifiable = localMECISyncSchedule.RecurDataInt.Modifiable;
            NewMECISyncSchedule.RecurDataInt.FieldLabel = localMECISyncSchedule.RecurDataInt.FieldLabel;
            NewMECISyncSchedule.RecurDataInt.FieldName = localMECISyncSchedule.RecurDataInt.FieldName;
            NewMECISyncSchedule.RecurDataInt.Tag = localMECISyncSchedule.RecurDataInt.Tag;
            // RecurDataDate has a date-specific block of 15 properties. NullPossible, TimeValue
            // and DateValue are copied before Value, and there are no minimum or maximum bounds in
            // this group.
            NewMECISyncSchedule.RecurDataDate.NullPossible = localMECISyncSchedule.RecurDataDate.NullPossible;
            NewMECISyncSchedule.RecurDataDate.TimeValue = localMECISyncSchedule.RecurDataDate.TimeValue;
            NewMECISyncSchedule.RecurDataDate.DateValue = localMECISyncSchedule.RecurDataDate.DateValue;
            // Value is copied after DateValue and TimeValue, in that order. Each is read
            // separately from the local object, so the new object receives all three as the
            // constructor left them.
            NewMECISyncSchedule.RecurDataDate.Value = localMECISyncSchedule.RecurDataDate.Value;
            // Unlike every other property here, the date pattern comes from the static
            // Valraria.Data.MxDateTime.MxDateTimePattern, not from the local instance. Changing
            // that static member changes what every returned schedule carries.
            NewMECISyncSchedule.RecurDataDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            // After the date-specific properties, RecurDataDate continues with the same metadata
            // tail as the numeric fields, from Key through Tag.
            NewMECISyncSchedule.RecurDataDate.Key = localMECISyncSchedule.RecurDataDate.Key;
            NewMECISyncSchedule.RecurDataDate.OptionListDefined = localMECISyncSchedule.RecurDataDate.OptionListDefined;
            NewMECISyncSchedule.RecurDataDate.OptionListExclusive = localMECISyncSchedule.RecurDataDate.OptionListExclusive;
            NewMECISyncSchedule.RecurDataDate.Mandatory = localMECISyncSchedule.RecurDataDate.Mandatory;
            NewMECISyncSchedule.RecurDataDate.OptionListId = localMECISyncSchedule.RecurDataDate.OptionListId;
            NewMECISyncSchedule.RecurDataDate.ResourceId = localMECISyncSchedule.RecurDataDate.ResourceId;
            NewMECISyncSchedule.RecurDataDate.Modifiable = localMECISyncSchedule.RecurDataDate.Modifiable;
            NewMECISyncSchedule.RecurDataDate.FieldLabel = localMECISyncSchedule.RecurDataDate.FieldLabel;
            NewMECISyncSchedule.RecurDataDate.FieldName = localMECISyncSchedule.RecurDataDate.FieldName;
            NewMECISyncSchedule.RecurDataDate.Tag = localMECISyncSchedule.RecurDataDate.Tag;
            // The last ten fields each copy 15 properties. The block starts with
            // MustBeUserOrGroupKey and MustBeUserKey, then a character-count range, then the
            // shared metadata. MaxExtraInfo is the first of the ten.
            NewMECISyncSchedule.MaxExtraInfo.MustBeUserOrGroupKey = localMECISyncSchedule.MaxExtraInfo.MustBeUserOrGroupKey;
            NewMECISyncSchedule.MaxExtraInfo.MustBeUserKey = localMECISyncSchedule.MaxExtraInfo.MustBeUserKey;
            // MaximumCharacters and MinimumCharacters give the allowed length range for the
            // field's value. They are copied so the client can apply the same limits.
            NewMECISyncSchedule.MaxExtraInfo.MaximumCharacters = localMECISyncSchedule.MaxExtraInfo.MaximumCharacters;
            NewMECISyncSchedule.MaxExtraInfo.MinimumCharacters = localMECISyncSchedule.MaxExtraInfo.MinimumCharacters;
            // The value is copied between the length limits and the metadata, and is not checked
            // against those limits here.
            NewMECISyncSchedule.MaxExtraInfo.Value = localMECISyncSchedule.MaxExtraInfo.Value;
            NewMECISyncSchedule.MaxExtraInfo.Key = localMECISyncSchedule.MaxExtraInfo.Key;
            NewMECISyncSchedule.MaxExtraInfo.OptionListDefined = localMECISyncSchedule.MaxExtraInfo.OptionListDefined;
            NewMECISyncSchedule.MaxExtraInfo.OptionListExclusive = localMECISyncSchedule.MaxExtraInfo.OptionListExclusive;
            NewMECISyncSchedule.MaxExtraInfo.Mandatory = localMECISyncSchedule.MaxExtraInfo.Mandatory;
            NewMECISyncSchedule.MaxExtraInfo.OptionListId = localMECISyncSchedule.MaxExtraInfo.OptionListId;
            NewMECISyncSchedule.MaxExtraInfo.ResourceId = localMECISyncSchedule.MaxExtraInfo.ResourceId;
            NewMECISyncSchedule.MaxExtraInfo.Modifiable = localMECISyncSchedule.MaxExtraInfo.Modifiable;
            NewMECISyncSchedule.MaxExtraInfo.FieldLabel = localMECISyncSchedule.MaxExtraInfo.FieldLabel;
            NewMECISyncSchedule.MaxExtraInfo.FieldName = localMECISyncSchedule.MaxExtraInfo.FieldName;
            NewMECISyncSchedule.MaxExtraInfo.Tag = localMECISyncSchedule.MaxExtraInfo.Tag;
            // ExtType has the same 15-property block as MaxExtraInfo.
            NewMECISyncSchedule.ExtType.MustBeUserOrGroupKey = localMECISyncSchedule.ExtType.MustBeUserOrGroupKey;
            NewMECISyncSchedule.ExtType.MustBeUserKey = localMECISyncSchedule.ExtType.MustBeUserKey;
            NewMECISyncSchedule.ExtType.MaximumCharacters = localMECISyncSchedule.ExtType.MaximumCharacters;
            NewMECISyncSchedule.ExtType.MinimumCharacters = localMECISyncSchedule.ExtType.MinimumCharacters;
            NewMECISyncSchedule.ExtType.Value = localMECISyncSchedule.ExtType.Value;
            NewMECISyncSchedule.ExtType.Key = localMECISyncSchedule.ExtType.Key;
            NewMECISyncSchedule.ExtType.OptionListDefined = localMECISyncSchedule.ExtType.OptionListDefined;
            NewMECISyncSchedule.ExtType.OptionListExclusive = localMECISyncSchedule.ExtType.OptionListExclusive;
            NewMECISyncSchedule.ExtType.Mandatory = localMECISyncSchedule.ExtType.Mandatory;
            NewMECISyncSchedule.ExtType.OptionListId = localMECISyncSchedule.ExtType.OptionListId;
            NewMECISyncSchedule.ExtType.ResourceId = localMECISyncSchedule.ExtType.ResourceId;
            NewMECISyncSchedule.ExtType.Modifiable = localMECISyncSchedule.ExtType.Modifiable;
            NewMECISyncSchedule.ExtType.FieldLabel = localMECISyncSchedule.ExtType.FieldLabel;
            NewMECISyncSchedule.ExtType.FieldName = localMECISyncSchedule.ExtType.FieldName;
            NewMECISyncSchedule.ExtType.Tag = localMECISyncSchedule.ExtType.Tag;
            // ExtDbName follows the same character-limited pattern, with no extra handling.
            NewMECISyncSchedule.ExtDbName.MustBeUserOrGroupKey = localMECISyncSchedule.ExtDbName.MustBeUserOrGroupKey;
            NewMECISyncSchedule.ExtDbName.MustBeUserKey = localMECISyncSchedule.ExtDbName.MustBeUserKey;
            NewMECISyncSchedule.ExtDbName.MaximumCharacters = localMECISyncSchedule.ExtDbName.MaximumCharacters;
            NewMECISyncSchedule.ExtDbName.MinimumCharacters = localMECISyncSchedule.ExtDbName.MinimumCharacters;
            NewMECISyncSchedule.ExtDbName.Value = localMECISyncSchedule.ExtDbName.Value;
            NewMECISyncSchedule.ExtDbName.Key = localMECISyncSchedule.ExtDbName.Key;
            NewMECISyncSchedule.ExtDbName.OptionListDefined = localMECISyncSchedule.ExtDbName.OptionListDefined;
            NewMECISyncSchedule.ExtDbName.OptionListExclusive = localMECISyncSchedule.ExtDbName.OptionListExclusive;
            NewMECISyncSchedule.ExtDbName.Mandatory = localMECISyncSchedule.ExtDbName.Mandatory;
            NewMECISyncSchedule.ExtDbName.OptionListId = localMECISyncSchedule.ExtDbName.OptionListId;
            NewMECISyncSchedule.ExtDbName.ResourceId = localMECISyncSchedule.ExtDbName.ResourceId;
            NewMECISyncSchedule.ExtDbName.Modifiable = localMECISyncSchedule.ExtDbName.Modifiable;
            NewMECISyncSchedule.ExtDbName.FieldLabel = localMECISyncSchedule.ExtDbName.FieldLabel;
            NewMECISyncSchedule.ExtDbName.FieldName = localMECISyncSchedule.ExtDbName.FieldName;
            NewMECISyncSchedule.ExtDbName.Tag = localMECISyncSchedule.ExtDbName.Tag;
            // ExtExtraInfo copies the same 15 properties as the other character-limited fields.
            NewMECISyncSchedule.ExtExtraInfo.MustBeUserOrGroupKey = localMECISyncSchedule.ExtExtraInfo.MustBeUserOrGroupKey;
            NewMECISyncSchedule.ExtExtraInfo.MustBeUserKey = localMECISyncSchedule.ExtExtraInfo.MustBeUserKey;
            NewMECISyncSchedule.ExtExtraInfo.MaximumCharacters = localMECISyncSchedule.ExtExtraInfo.MaximumCharacters;
            NewMECISyncSchedule.ExtExtraInfo.MinimumCharacters = localMECISyncSchedule.ExtExtraInfo.MinimumCharacters;
            NewMECISyncSchedule.ExtExtraInfo.Value = localMECISyncSchedule.ExtExtraInfo.Value;
            NewMECISyncSchedule.ExtExtraInfo.Key = localMECISyncSchedule.ExtExtraInfo.Key;
            NewMECISyncSchedule.ExtExtraInfo.OptionListDefined = localMECISyncSchedule.ExtExtraInfo.OptionListDefined;
            NewMECISyncSchedule.ExtExtraInfo.OptionListExclusive = localMECISyncSchedule.ExtExtraInfo.OptionListExclusive;
            NewMECISyncSchedule.ExtExtraInfo.Mandatory = localMECISyncSchedule.ExtExtraInfo.Mandatory;
            NewMECISyncSchedule.ExtExtraInfo.OptionListId = localMECISyncSchedule.ExtExtraInfo.OptionListId;
            NewMECISyncSchedule.ExtExtraInfo.ResourceId = localMECISyncSchedule.ExtExtraInfo.ResourceId;
            NewMECISyncSchedule.ExtExtraInfo.Modifiable = localMECISyncSchedule.ExtExtraInfo.Modifiable;
            NewMECISyncSchedule.ExtExtraInfo.FieldLabel = localMECISyncSchedule.ExtExtraInfo.FieldLabel;
            NewMECISyncSchedule.ExtExtraInfo.FieldName = localMECISyncSchedule.ExtExtraInfo.FieldName;
            NewMECISyncSchedule.ExtExtraInfo.Tag = localMECISyncSchedule.ExtExtraInfo.Tag;
            // ExtDbUserId follows the same character-limited pattern, with its user-key flags
            // copied as set.
            NewMECISyncSchedule.ExtDbUserId.MustBeUserOrGroupKey = localMECISyncSchedule.ExtDbUserId.MustBeUserOrGroupKey;
            NewMECISyncSchedule.ExtDbUserId.MustBeUserKey = localMECISyncSchedule.ExtDbUserId.MustBeUserKey;
            NewMECISyncSchedule.ExtDbUserId.MaximumCharacters = localMECISyncSchedule.ExtDbUserId.MaximumCharacters;
            NewMECISyncSchedule.ExtDbUserId.MinimumCharacters = localMECISyncSchedule.ExtDbUserId.MinimumCharacters;
            NewMECISyncSchedule.ExtDbUserId.Value = localMECISyncSchedule.ExtDbUserId.Value;
            NewMECISyncSchedule.ExtDbUserId.Key = localMECISyncSchedule.ExtDbUserId.Key;
            NewMECISyncSchedule.ExtDbUserId.OptionListDefined = localMECISyncSchedule.ExtDbUserId.OptionListDefined;
            NewMECISyncSchedule.ExtDbUserId.OptionListExclusive = localMECISyncSchedule.ExtDbUserId.OptionListExclusive;
            NewMECISyncSchedule.ExtDbUserId.Mandatory = localMECISyncSchedule.ExtDbUserId.Mandatory;
            NewMECISyncSchedule.ExtDbUserId.OptionListId = localMECISyncSchedule.ExtDbUserId.OptionListId;
            NewMECISyncSchedule.ExtDbUserId.ResourceId = localMECISyncSchedule.ExtDbUserId.ResourceId;
            NewMECISyncSchedule.ExtDbUserId.Modifiable = localMECISyncSchedule.ExtDbUserId.Modifiable;
            NewMECISyncSchedule.ExtDbUserId.FieldLabel = localMECISyncSchedule.ExtDbUserId.FieldLabel;
            NewMECISyncSchedule.ExtDbUserId.FieldName = localMECISyncSchedule.ExtDbUserId.FieldName;
            NewMECISyncSchedule.ExtDbUserId.Tag = localMECISyncSchedule.ExtDbUserId.Tag;
            // ExtDbPassword is copied exactly like the other character fields. Whatever value the
            // constructor sets is included in the object sent to the caller.
            NewMECISyncSchedule.ExtDbPassword.MustBeUserOrGroupKey = localMECISyncSchedule.ExtDbPassword.MustBeUserOrGroupKey;
            NewMECISyncSchedule.ExtDbPassword.MustBeUserKey = localMECISyncSchedule.ExtDbPassword.MustBeUserKey;
            NewMECISyncSchedule.ExtDbPassword.MaximumCharacters = localMECISyncSchedule.ExtDbPassword.MaximumCharacters;
            NewMECISyncSchedule.ExtDbPassword.MinimumCharacters = localMECISyncSchedule.ExtDbPassword.MinimumCharacters;
            NewMECISyncSchedule.ExtDbPassword.Value = localMECISyncSchedule.ExtDbPassword.Value;
            NewMECISyncSchedule.ExtDbPassword.Key = localMECISyncSchedule.ExtDbPassword.Key;
            NewMECISyncSchedule.ExtDbPassword.OptionListDefined = localMECISyncSchedule.ExtDbPassword.OptionListDefined;
            NewMECISyncSchedule.ExtDbPassword.OptionListExclusive = localMECISyncSchedule.ExtDbPassword.OptionListExclusive;
            NewMECISyncSchedule.ExtDbPassword.Mandatory = localMECISyncSchedule.ExtDbPassword.Mandatory;
            NewMECISyncSchedule.ExtDbPassword.OptionListId = localMECISyncSchedule.ExtDbPassword.OptionListId;
            NewMECISyncSchedule.ExtDbPassword.ResourceId = localMECISyncSchedule.ExtDbPassword.ResourceId;
            NewMECISyncSchedule.ExtDbPassword.Modifiable = localMECISyncSchedule.ExtDbPassword.Modifiable;
            NewMECISyncSchedule.ExtDbPassword.FieldLabel = localMECISyncSchedule.ExtDbPassword.FieldLabel;
            NewMECISyncSchedule.ExtDbPassword.FieldName = localMECISyncSchedule.ExtDbPassword.FieldName;
            NewMECISyncSchedule.ExtDbPassword.Tag = localMECISyncSchedule.ExtDbPassword.Tag;
            // SyncTable continues the character-limited pattern, with the same 15 properties in
            // the same order.
            NewMECISyncSchedule.SyncTable.MustBeUserOrGroupKey = localMECISyncSchedule.SyncTable.MustBeUserOrGroupKey;
            NewMECISyncSchedule.SyncTable.MustBeUserKey = localMECISyncSchedule.SyncTable.MustBeUserKey;
            NewMECISyncSchedule.SyncTable.MaximumCharacters = localMECISyncSchedule.SyncTable.MaximumCharacters;
            NewMECISyncSchedule.SyncTable.MinimumCharacters = localMECISyncSchedule.SyncTable.MinimumCharacters;
            NewMECISyncSchedule.SyncTable.Value = localMECISyncSchedule.SyncTable.Value;
            NewMECISyncSchedule.SyncTable.Key = localMECISyncSchedule.SyncTable.Key;
            NewMECISyncSchedule.SyncTable.OptionListDefined = localMECISyncSchedule.SyncTable.OptionListDefined;
            NewMECISyncSchedule.SyncTable.OptionListExclusive = localMECISyncSchedule.SyncTable.OptionListExclusive;
            NewMECISyncSchedule.SyncTable.Mandatory = localMECISyncSchedule.SyncTable.Mandatory;
            NewMECISyncSchedule.SyncTable.OptionListId = localMECISyncSchedule.SyncTable.OptionListId;
            NewMECISyncSchedule.SyncTable.ResourceId = localMECISyncSchedule.SyncTable.ResourceId;
            NewMECISyncSchedule.SyncTable.Modifiable = localMECISyncSchedule.SyncTable.Modifiable;
            NewMECISyncSchedule.SyncTable.FieldLabel = localMECISyncSchedule.SyncTable.FieldLabel;
            NewMECISyncSchedule.SyncTable.FieldName = localMECISyncSchedule.SyncTable.FieldName;
            NewMECISyncSchedule.SyncTable.Tag = localMECISyncSchedule.SyncTable.Tag;
            // SyncCriteria copies the same block. Its value is passed through as text and is not
            // parsed here.
            NewMECISyncSchedule.SyncCriteria.MustBeUserOrGroupKey = localMECISyncSchedule.SyncCriteria.MustBeUserOrGroupKey;
            NewMECISyncSchedule.SyncCriteria.MustBeUserKey = localMECISyncSchedule.SyncCriteria.MustBeUserKey;
            NewMECISyncSchedule.SyncCriteria.MaximumCharacters = localMECISyncSchedule.SyncCriteria.MaximumCharacters;
            NewMECISyncSchedule.SyncCriteria.MinimumCharacters = localMECISyncSchedule.SyncCriteria.MinimumCharacters;
            NewMECISyncSchedule.SyncCriteria.Value = localMECISyncSchedule.SyncCriteria.Value;
            NewMECISyncSchedule.SyncCriteria.Key = localMECISyncSchedule.SyncCriteria.Key;
            NewMECISyncSchedule.SyncCriteria.OptionListDefined = localMECISyncSchedule.SyncCriteria.OptionListDefined;
            NewMECISyncSchedule.SyncCriteria.OptionListExclusive = localMECISyncSchedule.SyncCriteria.OptionListExclusive;
            NewMECISyncSchedule.SyncCriteria.Mandatory = localMECISyncSchedule.SyncCriteria.Mandatory;
            NewMECISyncSchedule.SyncCriteria.OptionListId = localMECISyncSchedule.SyncCriteria.OptionListId;
            NewMECISyncSchedule.SyncCriteria.ResourceId = localMECISyncSchedule.SyncCriteria.ResourceId;
            NewMECISyncSchedule.SyncCriteria.Modifiable = localMECISyncSchedule.SyncCriteria.Modifiable;
            NewMECISyncSchedule.SyncCriteria.FieldLabel = localMECISyncSchedule.SyncCriteria.FieldLabel;
            NewMECISyncSchedule.SyncCriteria.FieldName = localMECISyncSchedule.SyncCriteria.FieldName;
            NewMECISyncSchedule.SyncCriteria.Tag = localMECISyncSchedule.SyncCriteria.Tag;
            // SyncCriteriaExt repeats the SyncCriteria block for a separate field with the same
            // shape.
            NewMECISyncSchedule.SyncCriteriaExt.MustBeUserOrGroupKey = localMECISyncSchedule.SyncCriteriaExt.MustBeUserOrGroupKey;
            NewMECISyncSchedule.SyncCriteriaExt.MustBeUserKey = localMECISyncSchedule.SyncCriteriaExt.MustBeUserKey;
            NewMECISyncSchedule.SyncCriteriaExt.MaximumCharacters = localMECISyncSchedule.SyncCriteriaExt.MaximumCharacters;
            NewMECISyncSchedule.SyncCriteriaExt.MinimumCharacters = localMECISyncSchedule.SyncCriteriaExt.MinimumCharacters;
            NewMECISyncSchedule.SyncCriteriaExt.Value = localMECISyncSchedule.SyncCriteriaExt.Value;
            NewMECISyncSchedule.SyncCriteriaExt.Key = localMECISyncSchedule.SyncCriteriaExt.Key;
            NewMECISyncSchedule.SyncCriteriaExt.OptionListDefined = localMECISyncSchedule.SyncCriteriaExt.OptionListDefined;
            NewMECISyncSchedule.SyncCriteriaExt.OptionListExclusive = localMECISyncSchedule.SyncCriteriaExt.OptionListExclusive;
            NewMECISyncSchedule.SyncCriteriaExt.Mandatory = localMECISyncSchedule.SyncCriteriaExt.Mandatory;
            NewMECISyncSchedule.SyncCriteriaExt.OptionListId = localMECISyncSchedule.SyncCriteriaExt.OptionListId;
            NewMECISyncSchedule.SyncCriteriaExt.ResourceId = localMECISyncSchedule.SyncCriteriaExt.ResourceId;
            NewMECISyncSchedule.SyncCriteriaExt.Modifiable = localMECISyncSchedule.SyncCriteriaExt.Modifiable;
            NewMECISyncSchedule.SyncCriteriaExt.FieldLabel = localMECISyncSchedule.SyncCriteriaExt.FieldLabel;
            NewMECISyncSchedule.SyncCriteriaExt.FieldName = localMECISyncSchedule.SyncCriteriaExt.FieldName;
            NewMECISyncSchedule.SyncCriteriaExt.Tag = localMECISyncSchedule.SyncCriteriaExt.Tag;
            // MaxUserId is the last field block. Its MustBeUserKey and MustBeUserOrGroupKey flags
            // are copied like those of every other character-limited field.
            NewMECISyncSchedule.MaxUserId.MustBeUserOrGroupKey = localMECISyncSchedule.MaxUserId.MustBeUserOrGroupKey;
            NewMECISyncSchedule.MaxUserId.MustBeUserKey = localMECISyncSchedule.MaxUserId.MustBeUserKey;
            NewMECISyncSchedule.MaxUserId.MaximumCharacters = localMECISyncSchedule.MaxUserId.MaximumCharacters;
            NewMECISyncSchedule.MaxUserId.MinimumCharacters = localMECISyncSchedule.MaxUserId.MinimumCharacters;
            NewMECISyncSchedule.MaxUserId.Value = localMECISyncSchedule.MaxUserId.Value;
            NewMECISyncSchedule.MaxUserId.Key = localMECISyncSchedule.MaxUserId.Key;
            NewMECISyncSchedule.MaxUserId.OptionListDefined = localMECISyncSchedule.MaxUserId.OptionListDefined;
            NewMECISyncSchedule.MaxUserId.OptionListExclusive = localMECISyncSchedule.MaxUserId.OptionListExclusive;
            NewMECISyncSchedule.MaxUserId.Mandatory = localMECISyncSchedule.MaxUserId.Mandatory;
            NewMECISyncSchedule.MaxUserId.OptionListId = localMECISyncSchedule.MaxUserId.OptionListId;
            NewMECISyncSchedule.MaxUserId.ResourceId = localMECISyncSchedule.MaxUserId.ResourceId;
            NewMECISyncSchedule.MaxUserId.Modifiable = localMECISyncSchedule.MaxUserId.Modifiable;
            NewMECISyncSchedule.MaxUserId.FieldLabel = localMECISyncSchedule.MaxUserId.FieldLabel;
            NewMECISyncSchedule.MaxUserId.FieldName = localMECISyncSchedule.MaxUserId.FieldName;
            NewMECISyncSchedule.MaxUserId.Tag = localMECISyncSchedule.MaxUserId.Tag;
            // The record-level Key is copied last, after every field. This is the final assignment
            // in the try block, so reaching it means the whole copy succeeded.
            NewMECISyncSchedule.Key = localMECISyncSchedule.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only this handler sets the result to false. Exceptions of other types never reach it
            // and leave the method instead.
            retval = false;
            // A new ErrorMessage is created only on this path. That is why errMsg being non-null
            // matches a false return.
            errMsg = new ErrorMessage();
            // Detail and Message are copied from the exception's own ErrorDetail and ErrorMessage
            // properties, so the caller sees the data layer's text rather than the exception
            // object.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // On success this returns true with a filled schedule and a null errMsg. On an MxException
        // it returns false, with errMsg set and the schedule null or partly filled.
        return retval;
    }
}
