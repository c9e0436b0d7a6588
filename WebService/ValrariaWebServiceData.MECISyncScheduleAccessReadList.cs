/*
 * Reads the sync schedules that match a search string and hands them to a web-service caller as an
 * array of fresh copies. The method opens a MECISyncScheduleAccess for the caller's login, and its
 * ReadList gathers MECISyncSchedule objects into a MECISyncScheduleList. Each schedule is then
 * copied field by field: the value together with metadata such as bounds, length limits,
 * option-list settings, labels and tag. Success is reported through the bool result. An
 * MxException becomes an ErrorMessage and false, while other exceptions are not caught here and
 * leave the method.
 */
using Valraria.Data;
using System.Web.Services;

public partial class ValrariaWebServiceData : WebService
{
    #region Methods
    /// <summary>
    /// Reads multiple database MECI sync schedule objects
    /// </summary>
    [WebMethod]
    public bool
MECISyncScheduleAccessReadList(string sLoginString, string sSearchString,
    int iMaxRecords, ref MECISyncSchedule[] ReturnValue, out ErrorMessage errMsg)
    {
      // Starts as true and is cleared only in the MxException handler, so any run that reaches the
      // return without that exception reports success.
      bool bReturnValue = true;

      // An out parameter has to be assigned on every path. Null is what a successful call leaves,
      // and the handler replaces it with a filled ErrorMessage.
      errMsg = null;

      // The try covers getting the master, opening the access object, the read and the whole copy
      // loop, so an MxException from any of these steps reaches the same handler.
      try
      {
        // The master is fetched on every call and is used here only to create the access object
        // below.
        AddressBookMaster ValrariaMaster = GetAddressBookMaster();
        // The access object is built on Session(sLoginString), so the login string the caller
        // passes decides the session the read runs under; each call makes its own access object.
        MECISyncScheduleAccess MECISyncScheduleAccessObj = ValrariaMaster.CreateMECISyncScheduleAccess(sLoginString);
        {
          // Set before ReadList so the setting is already in force when the schedules are read.
          // The FieldLabel values copied further down are whatever that read left in the objects.
          MECISyncScheduleAccessObj.PopulateFieldLabels = (false);

          // ReadList passes the search string and record limit straight to
          // ReadObjects<MECISyncSchedule> and adds the results to a list it creates itself, so
          // Count can be read below without a null check; a search that matches nothing yields an
          // empty list.
          MECISyncScheduleList MECISyncScheduleListObj = MECISyncScheduleAccessObj.ReadList(sSearchString, iMaxRecords);

          // The array length equals the list count, so no matches gives a zero-length array and a
          // true result. Because ReturnValue is a ref parameter, an MxException raised before this
          // point leaves it holding whatever the caller passed in.
          ReturnValue = new MECISyncSchedule[MECISyncScheduleListObj.Count];

          // Element i of the array always receives the copy of element i of the list, so the order
          // of the read is kept.
          for (int iCounter = 0; iCounter < MECISyncScheduleListObj.Count; iCounter++)
          {
            // Each element is a new object rather than the one held by the list. The assignments
            // below reach into its field objects right after construction, so they rely on the
            // constructor providing every field object.
            ReturnValue[iCounter] = new MECISyncSchedule();

            // RecordId gets its value in MECISyncScheduleAccess.Insert from the sequence part of
            // the stored key: MxStore.SplitKey yields machine and sequence, and RecordId =
            // (int)sequence. Update keeps the stored value, so the copy shows the number assigned
            // at insert time.
            ReturnValue[iCounter].RecordId.Value = MECISyncScheduleListObj[iCounter].RecordId.Value;
            // The bounds travel with the value, so the copy carries the same limits as the object
            // that was read.
            ReturnValue[iCounter].RecordId.MaximumValue = MECISyncScheduleListObj[iCounter].RecordId.MaximumValue;
            ReturnValue[iCounter].RecordId.MinimumValue = MECISyncScheduleListObj[iCounter].RecordId.MinimumValue;
            // This is the field's own Key, separate from the schedule's Key that is copied at the
            // end of the loop.
            ReturnValue[iCounter].RecordId.Key = MECISyncScheduleListObj[iCounter].RecordId.Key;
            // The option-list settings form a group: whether a list is defined, whether it is
            // exclusive, and its list id are all copied, so the copy describes the same list as
            // the source.
            ReturnValue[iCounter].RecordId.OptionListDefined = MECISyncScheduleListObj[iCounter].RecordId.OptionListDefined;
            ReturnValue[iCounter].RecordId.OptionListExclusive = MECISyncScheduleListObj[iCounter].RecordId.OptionListExclusive;
            // Mandatory and Modifiable are flags carried over as-is; nothing in this method
            // applies them to the copy.
            ReturnValue[iCounter].RecordId.Mandatory = MECISyncScheduleListObj[iCounter].RecordId.Mandatory;
            ReturnValue[iCounter].RecordId.OptionListId = MECISyncScheduleListObj[iCounter].RecordId.OptionListId;
            ReturnValue[iCounter].RecordId.ResourceId = MECISyncScheduleListObj[iCounter].RecordId.ResourceId;
            ReturnValue[iCounter].RecordId.Modifiable = MECISyncScheduleListObj[iCounter].RecordId.Modifiable;
            ReturnValue[iCounter].RecordId.FieldLabel = MECISyncScheduleListObj[iCounter].RecordId.FieldLabel;
            ReturnValue[iCounter].RecordId.FieldName = MECISyncScheduleListObj[iCounter].RecordId.FieldName;
            // Tag is copied like the other properties, without any assumption about what it holds.
            ReturnValue[iCounter].RecordId.Tag = MECISyncScheduleListObj[iCounter].RecordId.Tag;

            // Personal is copied with the same thirteen properties as RecordId: value, both
            // bounds, key, the two option-list flags, mandatory, option list id, resource id,
            // modifiable, label, name and tag.
            ReturnValue[iCounter].Personal.Value = MECISyncScheduleListObj[iCounter].Personal.Value;
            ReturnValue[iCounter].Personal.MaximumValue = MECISyncScheduleListObj[iCounter].Personal.MaximumValue;
            ReturnValue[iCounter].Personal.MinimumValue = MECISyncScheduleListObj[iCounter].Personal.MinimumValue;
            ReturnValue[iCounter].Personal.Key = MECISyncScheduleListObj[iCounter].Personal.Key;
            ReturnValue[iCounter].Personal.OptionListDefined = MECISyncScheduleListObj[iCounter].Personal.OptionListDefined;
            ReturnValue[iCounter].Personal.OptionListExclusive = MECISyncScheduleListObj[iCounter].Personal.OptionListExclusive;
            ReturnValue[iCounter].Personal.Mandatory = MECISyncScheduleListObj[iCounter].Personal.Mandatory;
            ReturnValue[iCounter].Personal.OptionListId = MECISyncScheduleListObj[iCounter].Personal.OptionListId;
            ReturnValue[iCounter].Personal.ResourceId = MECISyncScheduleListObj[iCounter].Personal.ResourceId;
            ReturnValue[iCounter].Personal.Modifiable = MECISyncScheduleListObj[iCounter].Personal.Modifiable;
            ReturnValue[iCounter].Personal.FieldLabel = MECISyncScheduleListObj[iCounter].Personal.FieldLabel;
            ReturnValue[iCounter].Personal.FieldName = MECISyncScheduleListObj[iCounter].Personal.FieldName;
            ReturnValue[iCounter].Personal.Tag = MECISyncScheduleListObj[iCounter].Personal.Tag;

            // In stored schedules Enabled is 0 or 1, since MECISyncScheduleAccess.Validate rejects
            // any other value on insert and update. RecordExists counts a schedule only when this
            // value is not 0. For example, a schedule with Enabled 0 still appears here when it
            // matches the search, yet it makes RecordExists return false.
            ReturnValue[iCounter].Enabled.Value = MECISyncScheduleListObj[iCounter].Enabled.Value;
            ReturnValue[iCounter].Enabled.MaximumValue = MECISyncScheduleListObj[iCounter].Enabled.MaximumValue;
            ReturnValue[iCounter].Enabled.MinimumValue = MECISyncScheduleListObj[iCounter].Enabled.MinimumValue;
            ReturnValue[iCounter].Enabled.Key = MECISyncScheduleListObj[iCounter].Enabled.Key;
            ReturnValue[iCounter].Enabled.OptionListDefined = MECISyncScheduleListObj[iCounter].Enabled.OptionListDefined;
            ReturnValue[iCounter].Enabled.OptionListExclusive = MECISyncScheduleListObj[iCounter].Enabled.OptionListExclusive;
            ReturnValue[iCounter].Enabled.Mandatory = MECISyncScheduleListObj[iCounter].Enabled.Mandatory;
            ReturnValue[iCounter].Enabled.OptionListId = MECISyncScheduleListObj[iCounter].Enabled.OptionListId;
            ReturnValue[iCounter].Enabled.ResourceId = MECISyncScheduleListObj[iCounter].Enabled.ResourceId;
            ReturnValue[iCounter].Enabled.Modifiable = MECISyncScheduleListObj[iCounter].Enabled.Modifiable;
            ReturnValue[iCounter].Enabled.FieldLabel = MECISyncScheduleListObj[iCounter].Enabled.FieldLabel;
            ReturnValue[iCounter].Enabled.FieldName = MECISyncScheduleListObj[iCounter].Enabled.FieldName;
            ReturnValue[iCounter].Enabled.Tag = MECISyncScheduleListObj[iCounter].Enabled.Tag;

            // RecurType follows the same thirteen-property pattern as the other numeric fields.
            // Nothing in the access code checks its value.
            ReturnValue[iCounter].RecurType.Value = MECISyncScheduleListObj[iCounter].RecurType.Value;
            ReturnValue[iCounter].RecurType.MaximumValue = MECISyncScheduleListObj[iCounter].RecurType.MaximumValue;
            ReturnValue[iCounter].RecurType.MinimumValue = MECISyncScheduleListObj[iCounter].RecurType.MinimumValue;
            ReturnValue[iCounter].RecurType.Key = MECISyncScheduleListObj[iCounter].RecurType.Key;
            ReturnValue[iCounter].RecurType.OptionListDefined = MECISyncScheduleListObj[iCounter].RecurType.OptionListDefined;
            ReturnValue[iCounter].RecurType.OptionListExclusive = MECISyncScheduleListObj[iCounter].RecurType.OptionListExclusive;
            ReturnValue[iCounter].RecurType.Mandatory = MECISyncScheduleListObj[iCounter].RecurType.Mandatory;
            ReturnValue[iCounter].RecurType.OptionListId = MECISyncScheduleListObj[iCounter].RecurType.OptionListId;
            ReturnValue[iCounter].RecurType.ResourceId = MECISyncScheduleListObj[iCounter].RecurType.ResourceId;
            ReturnValue[iCounter].RecurType.Modifiable = MECISyncScheduleListObj[iCounter].RecurType.Modifiable;
            ReturnValue[iCounter].RecurType.FieldLabel = MECISyncScheduleListObj[iCounter].RecurType.FieldLabel;
            ReturnValue[iCounter].RecurType.FieldName = MECISyncScheduleListObj[iCounter].RecurType.FieldName;
            ReturnValue[iCounter].RecurType.Tag = MECISyncScheduleListObj[iCounter].RecurType.Tag;

            // RecurDataInt is copied in the same order as RecurType. A property added to numeric
            // fields has to be added to each such block, or the copy will silently leave it at its
            // default.
            ReturnValue[iCounter].RecurDataInt.Value = MECISyncScheduleListObj[iCounter].RecurDataInt.Value;
            ReturnValue[iCounter].RecurDataInt.MaximumValue = MECISyncScheduleListObj[iCounter].RecurDataInt.MaximumValue;
            ReturnValue[iCounter].RecurDataInt.MinimumValue = MECISyncScheduleListObj[iCounter].RecurDataInt.MinimumValue;
            ReturnValue[iCounter].RecurDataInt.Key = MECISyncScheduleListObj[iCounter].RecurDataInt.Key;
            ReturnValue[iCounter].RecurDataInt.OptionListDefined = MECISyncScheduleListObj[iCounter].RecurDataInt.OptionListDefined;
            ReturnValue[iCounter].RecurDataInt.OptionListExclusive = MECISyncScheduleListObj[iCounter].RecurDataInt.OptionListExclusive;
            ReturnValue[iCounter].RecurDataInt.Mandatory = MECISyncScheduleListObj[iCounter].RecurDataInt.Mandatory;
            ReturnValue[iCounter].RecurDataInt.OptionListId = MECISyncScheduleListObj[iCounter].RecurDataInt.OptionListId;
            ReturnValue[iCounter].RecurDataInt.ResourceId = MECISyncScheduleListObj[iCounter].RecurDataInt.ResourceId;
            ReturnValue[iCounter].RecurDataInt.Modifiable = MECISyncScheduleListObj[iCounter].RecurDataInt.Modifiable;
            ReturnValue[iCounter].RecurDataInt.FieldLabel = MECISyncScheduleListObj[iCounter].RecurDataInt.FieldLabel;
            ReturnValue[iCounter].RecurDataInt.FieldName = MECISyncScheduleListObj[iCounter].RecurDataInt.FieldName;
            ReturnValue[iCounter].RecurDataInt.Tag = MECISyncScheduleListObj[iCounter].RecurDataInt.Tag;

            // The date field has a different property set. NullPossible, TimeValue and DateValue
            // are assigned before Value, and no bounds are copied.
            ReturnValue[iCounter].RecurDataDate.NullPossible = MECISyncScheduleListObj[iCounter].RecurDataDate.NullPossible;
            ReturnValue[iCounter].RecurDataDate.TimeValue = MECISyncScheduleListObj[iCounter].RecurDataDate.TimeValue;
            ReturnValue[iCounter].RecurDataDate.DateValue = MECISyncScheduleListObj[iCounter].RecurDataDate.DateValue;
            ReturnValue[iCounter].RecurDataDate.Value = MECISyncScheduleListObj[iCounter].RecurDataDate.Value;
            // This is the only property not taken from the read object. Every copy gets the
            // pattern from the static Valraria.Data.MxDateTime.MxDateTimePattern, so all elements
            // carry the same pattern whatever the stored object held.
            ReturnValue[iCounter].RecurDataDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue[iCounter].RecurDataDate.Key = MECISyncScheduleListObj[iCounter].RecurDataDate.Key;
            ReturnValue[iCounter].RecurDataDate.OptionListDefined = MECISyncScheduleListObj[iCounter].RecurDataDate.OptionListDefined;
            ReturnValue[iCounter].RecurDataDate.OptionListExclusive = MECISyncScheduleListObj[iCounter].RecurDataDate.OptionListExclusive;
            ReturnValue[iCounter].RecurDataDate.Mandatory = MECISyncScheduleListObj[iCounter].RecurDataDate.Mandatory;
            ReturnValue[iCounter].RecurDataDate.OptionListId = MECISyncScheduleListObj[iCounter].RecurDataDate.OptionListId;
            ReturnValue[iCounter].RecurDataDate.ResourceId = MECISyncScheduleListObj[iCounter].RecurDataDate.ResourceId;
            ReturnValue[iCounter].RecurDataDate.Modifiable = MECISyncScheduleListObj[iCounter].RecurDataDate.Modifiable;
            ReturnValue[iCounter].RecurDataDate.FieldLabel = MECISyncScheduleListObj[iCounter].RecurDataDate.FieldLabel;
            ReturnValue[iCounter].RecurDataDate.FieldName = MECISyncScheduleListObj[iCounter].RecurDataDate.FieldName;
            ReturnValue[iCounter].RecurDataDate.Tag = MECISyncScheduleListObj[iCounter].RecurDataDate.Tag;

            // Text fields carry their own metadata, copied before the value: the user-or-group key
            // flag, the user key flag, and the maximum and minimum character counts. For a child
            // table's schedule, MaxExtraInfo names the parent table. Validate treats null as empty
            // when it compares this value, and RecordExists matches it only when a parent is
            // given.
            ReturnValue[iCounter].MaxExtraInfo.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].MaxExtraInfo.MustBeUserOrGroupKey;
            ReturnValue[iCounter].MaxExtraInfo.MustBeUserKey = MECISyncScheduleListObj[iCounter].MaxExtraInfo.MustBeUserKey;
            ReturnValue[iCounter].MaxExtraInfo.MaximumCharacters = MECISyncScheduleListObj[iCounter].MaxExtraInfo.MaximumCharacters;
            ReturnValue[iCounter].MaxExtraInfo.MinimumCharacters = MECISyncScheduleListObj[iCounter].MaxExtraInfo.MinimumCharacters;
            ReturnValue[iCounter].MaxExtraInfo.Value = MECISyncScheduleListObj[iCounter].MaxExtraInfo.Value;
            ReturnValue[iCounter].MaxExtraInfo.Key = MECISyncScheduleListObj[iCounter].MaxExtraInfo.Key;
            ReturnValue[iCounter].MaxExtraInfo.OptionListDefined = MECISyncScheduleListObj[iCounter].MaxExtraInfo.OptionListDefined;
            ReturnValue[iCounter].MaxExtraInfo.OptionListExclusive = MECISyncScheduleListObj[iCounter].MaxExtraInfo.OptionListExclusive;
            ReturnValue[iCounter].MaxExtraInfo.Mandatory = MECISyncScheduleListObj[iCounter].MaxExtraInfo.Mandatory;
            ReturnValue[iCounter].MaxExtraInfo.OptionListId = MECISyncScheduleListObj[iCounter].MaxExtraInfo.OptionListId;
            ReturnValue[iCounter].MaxExtraInfo.ResourceId = MECISyncScheduleListObj[iCounter].MaxExtraInfo.ResourceId;
            ReturnValue[iCounter].MaxExtraInfo.Modifiable = MECISyncScheduleListObj[iCounter].MaxExtraInfo.Modifiable;
            ReturnValue[iCounter].MaxExtraInfo.FieldLabel = MECISyncScheduleListObj[iCounter].MaxExtraInfo.FieldLabel;
            ReturnValue[iCounter].MaxExtraInfo.FieldName = MECISyncScheduleListObj[iCounter].MaxExtraInfo.FieldName;
            ReturnValue[iCounter].MaxExtraInfo.Tag = MECISyncScheduleListObj[iCounter].MaxExtraInfo.Tag;

            // ExtType uses the same fifteen-property text pattern as MaxExtraInfo, and
            // MECISyncScheduleAccess sets no rule on its value.
            ReturnValue[iCounter].ExtType.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].ExtType.MustBeUserOrGroupKey;
            ReturnValue[iCounter].ExtType.MustBeUserKey = MECISyncScheduleListObj[iCounter].ExtType.MustBeUserKey;
            ReturnValue[iCounter].ExtType.MaximumCharacters = MECISyncScheduleListObj[iCounter].ExtType.MaximumCharacters;
            ReturnValue[iCounter].ExtType.MinimumCharacters = MECISyncScheduleListObj[iCounter].ExtType.MinimumCharacters;
            ReturnValue[iCounter].ExtType.Value = MECISyncScheduleListObj[iCounter].ExtType.Value;
            ReturnValue[iCounter].ExtType.Key = MECISyncScheduleListObj[iCounter].ExtType.Key;
            ReturnValue[iCounter].ExtType.OptionListDefined = MECISyncScheduleListObj[iCounter].ExtType.OptionListDefined;
            ReturnValue[iCounter].ExtType.OptionListExclusive = MECISyncScheduleListObj[iCounter].ExtType.OptionListExclusive;
            ReturnValue[iCounter].ExtType.Mandatory = MECISyncScheduleListObj[iCounter].ExtType.Mandatory;
            ReturnValue[iCounter].ExtType.OptionListId = MECISyncScheduleListObj[iCounter].ExtType.OptionListId;
            ReturnValue[iCounter].ExtType.ResourceId = MECISyncScheduleListObj[iCounter].ExtType.ResourceId;
            ReturnValue[iCounter].ExtType.Modifiable = MECISyncScheduleListObj[iCounter].ExtType.Modifiable;
            ReturnValue[iCounter].ExtType.FieldLabel = MECISyncScheduleListObj[iCounter].ExtType.FieldLabel;
            ReturnValue[iCounter].ExtType.FieldName = MECISyncScheduleListObj[iCounter].ExtType.FieldName;
            ReturnValue[iCounter].ExtType.Tag = MECISyncScheduleListObj[iCounter].ExtType.Tag;

            // ExtDbName is copied with the same fifteen text properties; no check on it appears in
            // the access code.
            ReturnValue[iCounter].ExtDbName.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].ExtDbName.MustBeUserOrGroupKey;
            ReturnValue[iCounter].ExtDbName.MustBeUserKey = MECISyncScheduleListObj[iCounter].ExtDbName.MustBeUserKey;
            ReturnValue[iCounter].ExtDbName.MaximumCharacters = MECISyncScheduleListObj[iCounter].ExtDbName.MaximumCharacters;
            ReturnValue[iCounter].ExtDbName.MinimumCharacters = MECISyncScheduleListObj[iCounter].ExtDbName.MinimumCharacters;
            ReturnValue[iCounter].ExtDbName.Value = MECISyncScheduleListObj[iCounter].ExtDbName.Value;
            ReturnValue[iCounter].ExtDbName.Key = MECISyncScheduleListObj[iCounter].ExtDbName.Key;
            ReturnValue[iCounter].ExtDbName.OptionListDefined = MECISyncScheduleListObj[iCounter].ExtDbName.OptionListDefined;
            ReturnValue[iCounter].ExtDbName.OptionListExclusive = MECISyncScheduleListObj[iCounter].ExtDbName.OptionListExclusive;
            ReturnValue[iCounter].ExtDbName.Mandatory = MECISyncScheduleListObj[iCounter].ExtDbName.Mandatory;
            ReturnValue[iCounter].ExtDbName.OptionListId = MECISyncScheduleListObj[iCounter].ExtDbName.OptionListId;
            ReturnValue[iCounter].ExtDbName.ResourceId = MECISyncScheduleListObj[iCounter].ExtDbName.ResourceId;
            ReturnValue[iCounter].ExtDbName.Modifiable = MECISyncScheduleListObj[iCounter].ExtDbName.Modifiable;
            ReturnValue[iCounter].ExtDbName.FieldLabel = MECISyncScheduleListObj[iCounter].ExtDbName.FieldLabel;
            ReturnValue[iCounter].ExtDbName.FieldName = MECISyncScheduleListObj[iCounter].ExtDbName.FieldName;
            ReturnValue[iCounter].ExtDbName.Tag = MECISyncScheduleListObj[iCounter].ExtDbName.Tag;

            // ExtExtraInfo is handled exactly like the other text fields, with its key flags and
            // length limits copied ahead of the value.
            ReturnValue[iCounter].ExtExtraInfo.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].ExtExtraInfo.MustBeUserOrGroupKey;
            ReturnValue[iCounter].ExtExtraInfo.MustBeUserKey = MECISyncScheduleListObj[iCounter].ExtExtraInfo.MustBeUserKey;
            ReturnValue[iCounter].ExtExtraInfo.MaximumCharacters = MECISyncScheduleListObj[iCounter].ExtExtraInfo.MaximumCharacters;
            ReturnValue[iCounter].ExtExtraInfo.MinimumCharacters = MECISyncScheduleListObj[iCounter].ExtExtraInfo.MinimumCharacters;
            ReturnValue[iCounter].ExtExtraInfo.Value = MECISyncScheduleListObj[iCounter].ExtExtraInfo.Value;
            ReturnValue[iCounter].ExtExtraInfo.Key = MECISyncScheduleListObj[iCounter].ExtExtraInfo.Key;
            ReturnValue[iCounter].ExtExtraInfo.OptionListDefined = MECISyncScheduleListObj[iCounter].ExtExtraInfo.OptionListDefined;
            ReturnValue[iCounter].ExtExtraInfo.OptionListExclusive = MECISyncScheduleListObj[iCounter].ExtExtraInfo.OptionListExclusive;
            ReturnValue[iCounter].ExtExtraInfo.Mandatory = MECISyncScheduleListObj[iCounter].ExtExtraInfo.Mandatory;
            ReturnValue[iCounter].ExtExtraInfo.OptionListId = MECISyncScheduleListObj[iCounter].ExtExtraInfo.OptionListId;
            ReturnValue[iCounter].ExtExtraInfo.ResourceId = MECISyncScheduleListObj[iCounter].ExtExtraInfo.ResourceId;
            ReturnValue[iCounter].ExtExtraInfo.Modifiable = MECISyncScheduleListObj[iCounter].ExtExtraInfo.Modifiable;
            ReturnValue[iCounter].ExtExtraInfo.FieldLabel = MECISyncScheduleListObj[iCounter].ExtExtraInfo.FieldLabel;
            ReturnValue[iCounter].ExtExtraInfo.FieldName = MECISyncScheduleListObj[iCounter].ExtExtraInfo.FieldName;
            ReturnValue[iCounter].ExtExtraInfo.Tag = MECISyncScheduleListObj[iCounter].ExtExtraInfo.Tag;

            // ExtDbUserId follows the same text pattern, with its value copied unchanged.
            ReturnValue[iCounter].ExtDbUserId.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].ExtDbUserId.MustBeUserOrGroupKey;
            ReturnValue[iCounter].ExtDbUserId.MustBeUserKey = MECISyncScheduleListObj[iCounter].ExtDbUserId.MustBeUserKey;
            ReturnValue[iCounter].ExtDbUserId.MaximumCharacters = MECISyncScheduleListObj[iCounter].ExtDbUserId.MaximumCharacters;
            ReturnValue[iCounter].ExtDbUserId.MinimumCharacters = MECISyncScheduleListObj[iCounter].ExtDbUserId.MinimumCharacters;
            ReturnValue[iCounter].ExtDbUserId.Value = MECISyncScheduleListObj[iCounter].ExtDbUserId.Value;
            ReturnValue[iCounter].ExtDbUserId.Key = MECISyncScheduleListObj[iCounter].ExtDbUserId.Key;
            ReturnValue[iCounter].ExtDbUserId.OptionListDefined = MECISyncScheduleListObj[iCounter].ExtDbUserId.OptionListDefined;
            ReturnValue[iCounter].ExtDbUserId.OptionListExclusive = MECISyncScheduleListObj[iCounter].ExtDbUserId.OptionListExclusive;
            ReturnValue[iCounter].ExtDbUserId.Mandatory = MECISyncScheduleListObj[iCounter].ExtDbUserId.Mandatory;
            ReturnValue[iCounter].ExtDbUserId.OptionListId = MECISyncScheduleListObj[iCounter].ExtDbUserId.OptionListId;
            ReturnValue[iCounter].ExtDbUserId.ResourceId = MECISyncScheduleListObj[iCounter].ExtDbUserId.ResourceId;
            ReturnValue[iCounter].ExtDbUserId.Modifiable = MECISyncScheduleListObj[iCounter].ExtDbUserId.Modifiable;
            ReturnValue[iCounter].ExtDbUserId.FieldLabel = MECISyncScheduleListObj[iCounter].ExtDbUserId.FieldLabel;
            ReturnValue[iCounter].ExtDbUserId.FieldName = MECISyncScheduleListObj[iCounter].ExtDbUserId.FieldName;
            ReturnValue[iCounter].ExtDbUserId.Tag = MECISyncScheduleListObj[iCounter].ExtDbUserId.Tag;

            ReturnValue[iCounter].ExtDbPassword.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].ExtDbPassword.MustBeUserOrGroupKey;
            ReturnValue[iCounter].ExtDbPassword.MustBeUserKey = MECISyncScheduleListObj[iCounter].ExtDbPassword.MustBeUserKey;
            ReturnValue[iCounter].ExtDbPassword.MaximumCharacters = MECISyncScheduleListObj[iCounter].ExtDbPassword.MaximumCharacters;
            ReturnValue[iCounter].ExtDbPassword.MinimumCharacters = MECISyncScheduleListObj[iCounter].ExtDbPassword.MinimumCharacters;
            ReturnValue[iCounter].ExtDbPassword.Value = MECISyncScheduleListObj[iCounter].ExtDbPassword.Value;
            ReturnValue[iCounter].ExtDbPassword.Key = MECISyncScheduleListObj[iCounter].ExtDbPassword.Key;
            ReturnValue[iCounter].ExtDbPassword.OptionListDefined = MECISyncScheduleListObj[iCounter].ExtDbPassword.OptionListDefined;
            ReturnValue[iCounter].ExtDbPassword.OptionListExclusive = MECISyncScheduleListObj[iCounter].ExtDbPassword.OptionListExclusive;
            ReturnValue[iCounter].ExtDbPassword.Mandatory = MECISyncScheduleListObj[iCounter].ExtDbPassword.Mandatory;
            ReturnValue[iCounter].ExtDbPassword.OptionListId = MECISyncScheduleListObj[iCounter].ExtDbPassword.OptionListId;
            ReturnValue[iCounter].ExtDbPassword.ResourceId = MECISyncScheduleListObj[iCounter].ExtDbPassword.ResourceId;
            ReturnValue[iCounter].ExtDbPassword.Modifiable = MECISyncScheduleListObj[iCounter].ExtDbPassword.Modifiable;
            ReturnValue[iCounter].ExtDbPassword.FieldLabel = MECISyncScheduleListObj[iCounter].ExtDbPassword.FieldLabel;
            ReturnValue[iCounter].ExtDbPassword.FieldName = MECISyncScheduleListObj[iCounter].ExtDbPassword.FieldName;
            ReturnValue[iCounter].ExtDbPassword.Tag = MECISyncScheduleListObj[iCounter].ExtDbPassword.Tag;

            // SyncTable must be non-blank for Validate to pass. Together with MaxUserId and
            // MaxExtraInfo it forms the unique combination: Validate refuses a second schedule
            // whose three values match, ignoring case. For example, user "u1" with table "Notes"
            // and parent "Contacts" clashes with "U1", "notes", "contacts", but not with the same
            // user and table under another parent.
            ReturnValue[iCounter].SyncTable.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].SyncTable.MustBeUserOrGroupKey;
            ReturnValue[iCounter].SyncTable.MustBeUserKey = MECISyncScheduleListObj[iCounter].SyncTable.MustBeUserKey;
            ReturnValue[iCounter].SyncTable.MaximumCharacters = MECISyncScheduleListObj[iCounter].SyncTable.MaximumCharacters;
            ReturnValue[iCounter].SyncTable.MinimumCharacters = MECISyncScheduleListObj[iCounter].SyncTable.MinimumCharacters;
            ReturnValue[iCounter].SyncTable.Value = MECISyncScheduleListObj[iCounter].SyncTable.Value;
            ReturnValue[iCounter].SyncTable.Key = MECISyncScheduleListObj[iCounter].SyncTable.Key;
            ReturnValue[iCounter].SyncTable.OptionListDefined = MECISyncScheduleListObj[iCounter].SyncTable.OptionListDefined;
            ReturnValue[iCounter].SyncTable.OptionListExclusive = MECISyncScheduleListObj[iCounter].SyncTable.OptionListExclusive;
            ReturnValue[iCounter].SyncTable.Mandatory = MECISyncScheduleListObj[iCounter].SyncTable.Mandatory;
            ReturnValue[iCounter].SyncTable.OptionListId = MECISyncScheduleListObj[iCounter].SyncTable.OptionListId;
            ReturnValue[iCounter].SyncTable.ResourceId = MECISyncScheduleListObj[iCounter].SyncTable.ResourceId;
            ReturnValue[iCounter].SyncTable.Modifiable = MECISyncScheduleListObj[iCounter].SyncTable.Modifiable;
            ReturnValue[iCounter].SyncTable.FieldLabel = MECISyncScheduleListObj[iCounter].SyncTable.FieldLabel;
            ReturnValue[iCounter].SyncTable.FieldName = MECISyncScheduleListObj[iCounter].SyncTable.FieldName;
            ReturnValue[iCounter].SyncTable.Tag = MECISyncScheduleListObj[iCounter].SyncTable.Tag;

            // SyncCriteria is copied unchanged; the access code sets no rule on it.
            ReturnValue[iCounter].SyncCriteria.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].SyncCriteria.MustBeUserOrGroupKey;
            ReturnValue[iCounter].SyncCriteria.MustBeUserKey = MECISyncScheduleListObj[iCounter].SyncCriteria.MustBeUserKey;
            ReturnValue[iCounter].SyncCriteria.MaximumCharacters = MECISyncScheduleListObj[iCounter].SyncCriteria.MaximumCharacters;
            ReturnValue[iCounter].SyncCriteria.MinimumCharacters = MECISyncScheduleListObj[iCounter].SyncCriteria.MinimumCharacters;
            ReturnValue[iCounter].SyncCriteria.Value = MECISyncScheduleListObj[iCounter].SyncCriteria.Value;
            ReturnValue[iCounter].SyncCriteria.Key = MECISyncScheduleListObj[iCounter].SyncCriteria.Key;
            ReturnValue[iCounter].SyncCriteria.OptionListDefined = MECISyncScheduleListObj[iCounter].SyncCriteria.OptionListDefined;
            ReturnValue[iCounter].SyncCriteria.OptionListExclusive = MECISyncScheduleListObj[iCounter].SyncCriteria.OptionListExclusive;
            ReturnValue[iCounter].SyncCriteria.Mandatory = MECISyncScheduleListObj[iCounter].SyncCriteria.Mandatory;
            ReturnValue[iCounter].SyncCriteria.OptionListId = MECISyncScheduleListObj[iCounter].SyncCriteria.OptionListId;
            ReturnValue[iCounter].SyncCriteria.ResourceId = MECISyncScheduleListObj[iCounter].SyncCriteria.ResourceId;
            ReturnValue[iCounter].SyncCriteria.Modifiable = MECISyncScheduleListObj[iCounter].SyncCriteria.Modifiable;
            ReturnValue[iCounter].SyncCriteria.FieldLabel = MECISyncScheduleListObj[iCounter].SyncCriteria.FieldLabel;
            ReturnValue[iCounter].SyncCriteria.FieldName = MECISyncScheduleListObj[iCounter].SyncCriteria.FieldName;
            ReturnValue[iCounter].SyncCriteria.Tag = MECISyncScheduleListObj[iCounter].SyncCriteria.Tag;

            // SyncCriteriaExt is copied the same way as SyncCriteria, property by property.
            ReturnValue[iCounter].SyncCriteriaExt.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.MustBeUserOrGroupKey;
            ReturnValue[iCounter].SyncCriteriaExt.MustBeUserKey = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.MustBeUserKey;
            ReturnValue[iCounter].SyncCriteriaExt.MaximumCharacters = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.MaximumCharacters;
            ReturnValue[iCounter].SyncCriteriaExt.MinimumCharacters = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.MinimumCharacters;
            ReturnValue[iCounter].SyncCriteriaExt.Value = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.Value;
            ReturnValue[iCounter].SyncCriteriaExt.Key = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.Key;
            ReturnValue[iCounter].SyncCriteriaExt.OptionListDefined = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.OptionListDefined;
            ReturnValue[iCounter].SyncCriteriaExt.OptionListExclusive = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.OptionListExclusive;
            ReturnValue[iCounter].SyncCriteriaExt.Mandatory = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.Mandatory;
            ReturnValue[iCounter].SyncCriteriaExt.OptionListId = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.OptionListId;
            ReturnValue[iCounter].SyncCriteriaExt.ResourceId = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.ResourceId;
            ReturnValue[iCounter].SyncCriteriaExt.Modifiable = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.Modifiable;
            ReturnValue[iCounter].SyncCriteriaExt.FieldLabel = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.FieldLabel;
            ReturnValue[iCounter].SyncCriteriaExt.FieldName = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.FieldName;
            ReturnValue[iCounter].SyncCriteriaExt.Tag = MECISyncScheduleListObj[iCounter].SyncCriteriaExt.Tag;

            // MaxUserId must be non-blank and must equal the UserId of an existing User, ignoring
            // case, before Insert or Update stores a schedule. RecordExists also matches it
            // without regard to case.
            ReturnValue[iCounter].MaxUserId.MustBeUserOrGroupKey = MECISyncScheduleListObj[iCounter].MaxUserId.MustBeUserOrGroupKey;
            ReturnValue[iCounter].MaxUserId.MustBeUserKey = MECISyncScheduleListObj[iCounter].MaxUserId.MustBeUserKey;
            ReturnValue[iCounter].MaxUserId.MaximumCharacters = MECISyncScheduleListObj[iCounter].MaxUserId.MaximumCharacters;
            ReturnValue[iCounter].MaxUserId.MinimumCharacters = MECISyncScheduleListObj[iCounter].MaxUserId.MinimumCharacters;
            ReturnValue[iCounter].MaxUserId.Value = MECISyncScheduleListObj[iCounter].MaxUserId.Value;
            ReturnValue[iCounter].MaxUserId.Key = MECISyncScheduleListObj[iCounter].MaxUserId.Key;
            ReturnValue[iCounter].MaxUserId.OptionListDefined = MECISyncScheduleListObj[iCounter].MaxUserId.OptionListDefined;
            ReturnValue[iCounter].MaxUserId.OptionListExclusive = MECISyncScheduleListObj[iCounter].MaxUserId.OptionListExclusive;
            ReturnValue[iCounter].MaxUserId.Mandatory = MECISyncScheduleListObj[iCounter].MaxUserId.Mandatory;
            ReturnValue[iCounter].MaxUserId.OptionListId = MECISyncScheduleListObj[iCounter].MaxUserId.OptionListId;
            ReturnValue[iCounter].MaxUserId.ResourceId = MECISyncScheduleListObj[iCounter].MaxUserId.ResourceId;
            ReturnValue[iCounter].MaxUserId.Modifiable = MECISyncScheduleListObj[iCounter].MaxUserId.Modifiable;
            ReturnValue[iCounter].MaxUserId.FieldLabel = MECISyncScheduleListObj[iCounter].MaxUserId.FieldLabel;
            ReturnValue[iCounter].MaxUserId.FieldName = MECISyncScheduleListObj[iCounter].MaxUserId.FieldName;
            ReturnValue[iCounter].MaxUserId.Tag = MECISyncScheduleListObj[iCounter].MaxUserId.Tag;

            // The schedule's own Key is copied last. It is the key MECISyncScheduleAccess.Update
            // reads the stored record by and Delete removes by, and Validate uses it to tell the
            // schedule apart from the others in the uniqueness check.
            ReturnValue[iCounter].Key = MECISyncScheduleListObj[iCounter].Key;
          }
        }
      }
      catch (MxException e)
      {
        // Only MxException is handled, and it is turned into a false result instead of leaving the
        // method.
        bReturnValue = false;

        // A new ErrorMessage replaces the null set at the start, so a caller can test errMsg for
        // null as well as checking the bool result.
        errMsg = new ErrorMessage();
        // In MECISyncScheduleAccess.Validate, the first constructor argument of MxException is the
        // message and the second is the detail. For example, "A sync schedule needs a user and a
        // table." would arrive as Message and "MaxUserId or SyncTable is empty." as Detail.
        errMsg.Detail = e.ErrorDetail;
        errMsg.Message = e.ErrorMessage;
      }

      // True comes with an array holding one copy per schedule that ReadList returned. False comes
      // only with errMsg filled in from the MxException.
      return bReturnValue;
    }
    #endregion
}
