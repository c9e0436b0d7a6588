/*
 * Reads the tasks of one address book entry on behalf of a login string and returns them to the
 * web service caller as a new array of Task objects. The access object comes from the address book
 * master, has field-label population switched off, and then reads the task list for the given
 * entry key. Each source task is copied into a fresh Task, one sub-field at a time. Each sub-field
 * follows one of three layouts (numeric with a value range, text with character and user/group
 * constraints, or date-time), and every layout also carries the same ten metadata members. An
 * MxException thrown anywhere in the try block becomes a false return value plus an ErrorMessage
 * in the out parameter.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The WebMethod attribute publishes this method as a service operation. The caller gets the
    /// bool result together with the ref array and the out error message, so both parameters carry
    /// results back as well as the return value.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessReadTaskList(string sLoginString, string sAbEntryKey, ref Task[] ReturnValue, out ErrorMessage errMsg)
    {
        // Only the catch block sets this to false, so a call that gets through the read and the
        // whole copy loop returns true.
        bool success = true;
        // An out parameter must be assigned on every path before returning, so it is cleared here.
        // On success the caller receives null, and a non-null errMsg appears only together with a
        // false result.
        errMsg = null;

        // Only MxException is caught below; any other exception type leaves this method unhandled.
        // If the exception occurs after the array is allocated, ReturnValue keeps that new array
        // with the entries from the failing index onward still null. If it occurs before
        // allocation, ReturnValue keeps whatever the caller passed in.
        try
        {
            // The master object is the factory for the access object built next. Nothing from it
            // is kept beyond this call.
            AddressBookMaster oAddressBookMaster = GetAddressBookMaster();
            // A new access object is created for each request from the caller's login string, so
            // the read below is done for that login. No access object is cached or reused across
            // calls in this method.
            AbEntryAccess oAbEntryAccess = oAddressBookMaster.CreateAbEntryAccess(sLoginString);
            // The flag is set before ReadTaskList so that it is already in effect for the read.
            // The FieldLabel values copied further down are whatever that read produced with this
            // setting off.
            oAbEntryAccess.PopulateFieldLabels = false;

            // The entry key is passed through unchanged. The list's Count alone decides how many
            // Task objects are built, so an entry with no tasks yields a zero-length array rather
            // than null, and the loop body never runs.
            TaskList tasks = oAbEntryAccess.ReadTaskList(sAbEntryKey);
            // The array is sized exactly to the list, so a list of three tasks gives slots 0, 1
            // and 2. This replaces any array the caller supplied through the ref parameter.
            ReturnValue = new Task[tasks.Count];
            // The same index n addresses both the source list and the output array, so the
            // returned order matches the order ReadTaskList produced.
            for (int n = 0; n < tasks.Count; ++n)
            {
                // Creating an array leaves every slot null, so each slot gets its own Task first.
                // The lines that follow write straight into RecordId and the other sub-field
                // objects, which relies on a newly constructed Task already holding those objects.
                ReturnValue[n] = new Task();
                // RecordId uses the numeric layout: Value with its MaximumValue and MinimumValue
                // bounds, then the ten shared metadata members from Key through Tag. DateOffset,
                // DateOffsetUnit, LeadMinutes, Completed, Alarm, IconType and PersonalActivity are
                // copied the same way, 13 assignments each.
                ReturnValue[n].RecordId.Value = tasks[n].RecordId.Value;
                ReturnValue[n].RecordId.MaximumValue = tasks[n].RecordId.MaximumValue;
                ReturnValue[n].RecordId.MinimumValue = tasks[n].RecordId.MinimumValue;
                ReturnValue[n].RecordId.Key = tasks[n].RecordId.Key;
                ReturnValue[n].RecordId.OptionListDefined = tasks[n].RecordId.OptionListDefined;
                ReturnValue[n].RecordId.OptionListExclusive = tasks[n].RecordId.OptionListExclusive;
                ReturnValue[n].RecordId.Mandatory = tasks[n].RecordId.Mandatory;
                ReturnValue[n].RecordId.OptionListId = tasks[n].RecordId.OptionListId;
                ReturnValue[n].RecordId.ResourceId = tasks[n].RecordId.ResourceId;
                ReturnValue[n].RecordId.Modifiable = tasks[n].RecordId.Modifiable;
                ReturnValue[n].RecordId.FieldLabel = tasks[n].RecordId.FieldLabel;
                ReturnValue[n].RecordId.FieldName = tasks[n].RecordId.FieldName;
                ReturnValue[n].RecordId.Tag = tasks[n].RecordId.Tag;
                // Owner uses the text layout. The MustBeUserOrGroupKey and MustBeUserKey flags and
                // the MaximumCharacters and MinimumCharacters limits are copied before Value,
                // followed by the same ten metadata members, 15 assignments in all.
                ReturnValue[n].Owner.MustBeUserOrGroupKey = tasks[n].Owner.MustBeUserOrGroupKey;
                ReturnValue[n].Owner.MustBeUserKey = tasks[n].Owner.MustBeUserKey;
                ReturnValue[n].Owner.MaximumCharacters = tasks[n].Owner.MaximumCharacters;
                ReturnValue[n].Owner.MinimumCharacters = tasks[n].Owner.MinimumCharacters;
                ReturnValue[n].Owner.Value = tasks[n].Owner.Value;
                ReturnValue[n].Owner.Key = tasks[n].Owner.Key;
                ReturnValue[n].Owner.OptionListDefined = tasks[n].Owner.OptionListDefined;
                ReturnValue[n].Owner.OptionListExclusive = tasks[n].Owner.OptionListExclusive;
                ReturnValue[n].Owner.Mandatory = tasks[n].Owner.Mandatory;
                ReturnValue[n].Owner.OptionListId = tasks[n].Owner.OptionListId;
                ReturnValue[n].Owner.ResourceId = tasks[n].Owner.ResourceId;
                ReturnValue[n].Owner.Modifiable = tasks[n].Owner.Modifiable;
                ReturnValue[n].Owner.FieldLabel = tasks[n].Owner.FieldLabel;
                ReturnValue[n].Owner.FieldName = tasks[n].Owner.FieldName;
                ReturnValue[n].Owner.Tag = tasks[n].Owner.Tag;
                // DateTime uses the date-time layout: NullPossible, the separate TimeValue and
                // DateValue parts, and the combined Value, each copied from the source. The ten
                // metadata members follow.
                ReturnValue[n].DateTime.NullPossible = tasks[n].DateTime.NullPossible;
                ReturnValue[n].DateTime.TimeValue = tasks[n].DateTime.TimeValue;
                ReturnValue[n].DateTime.DateValue = tasks[n].DateTime.DateValue;
                ReturnValue[n].DateTime.Value = tasks[n].DateTime.Value;
                // The pattern is not read from the source task; it is taken from the static
                // MxDateTime.MxDateTimePattern. As a result, all four date-time sub-fields of
                // every returned task carry the same pattern, whatever that static holds at the
                // moment of copying.
                ReturnValue[n].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[n].DateTime.Key = tasks[n].DateTime.Key;
                ReturnValue[n].DateTime.OptionListDefined = tasks[n].DateTime.OptionListDefined;
                ReturnValue[n].DateTime.OptionListExclusive = tasks[n].DateTime.OptionListExclusive;
                ReturnValue[n].DateTime.Mandatory = tasks[n].DateTime.Mandatory;
                ReturnValue[n].DateTime.OptionListId = tasks[n].DateTime.OptionListId;
                ReturnValue[n].DateTime.ResourceId = tasks[n].DateTime.ResourceId;
                ReturnValue[n].DateTime.Modifiable = tasks[n].DateTime.Modifiable;
                ReturnValue[n].DateTime.FieldLabel = tasks[n].DateTime.FieldLabel;
                ReturnValue[n].DateTime.FieldName = tasks[n].DateTime.FieldName;
                ReturnValue[n].DateTime.Tag = tasks[n].DateTime.Tag;
                // ScheduledTime is copied with the text layout (user/group key flags, character
                // limits, Value) like Owner, not with the date-time layout used for DateTime.
                ReturnValue[n].ScheduledTime.MustBeUserOrGroupKey = tasks[n].ScheduledTime.MustBeUserOrGroupKey;
                ReturnValue[n].ScheduledTime.MustBeUserKey = tasks[n].ScheduledTime.MustBeUserKey;
                ReturnValue[n].ScheduledTime.MaximumCharacters = tasks[n].ScheduledTime.MaximumCharacters;
                ReturnValue[n].ScheduledTime.MinimumCharacters = tasks[n].ScheduledTime.MinimumCharacters;
                ReturnValue[n].ScheduledTime.Value = tasks[n].ScheduledTime.Value;
                ReturnValue[n].ScheduledTime.Key = tasks[n].ScheduledTime.Key;
                ReturnValue[n].ScheduledTime.OptionListDefined = tasks[n].ScheduledTime.OptionListDefined;
                ReturnValue[n].ScheduledTime.OptionListExclusive = tasks[n].ScheduledTime.OptionListExclusive;
                ReturnValue[n].ScheduledTime.Mandatory = tasks[n].ScheduledTime.Mandatory;
                ReturnValue[n].ScheduledTime.OptionListId = tasks[n].ScheduledTime.OptionListId;
                ReturnValue[n].ScheduledTime.ResourceId = tasks[n].ScheduledTime.ResourceId;
                ReturnValue[n].ScheduledTime.Modifiable = tasks[n].ScheduledTime.Modifiable;
                ReturnValue[n].ScheduledTime.FieldLabel = tasks[n].ScheduledTime.FieldLabel;
                ReturnValue[n].ScheduledTime.FieldName = tasks[n].ScheduledTime.FieldName;
                ReturnValue[n].ScheduledTime.Tag = tasks[n].ScheduledTime.Tag;
                // DateOffset uses the numeric layout, so its allowed range travels with the value
                // through MaximumValue and MinimumValue.
                ReturnValue[n].DateOffset.Value = tasks[n].DateOffset.Value;
                ReturnValue[n].DateOffset.MaximumValue = tasks[n].DateOffset.MaximumValue;
                ReturnValue[n].DateOffset.MinimumValue = tasks[n].DateOffset.MinimumValue;
                ReturnValue[n].DateOffset.Key = tasks[n].DateOffset.Key;
                ReturnValue[n].DateOffset.OptionListDefined = tasks[n].DateOffset.OptionListDefined;
                ReturnValue[n].DateOffset.OptionListExclusive = tasks[n].DateOffset.OptionListExclusive;
                ReturnValue[n].DateOffset.Mandatory = tasks[n].DateOffset.Mandatory;
                ReturnValue[n].DateOffset.OptionListId = tasks[n].DateOffset.OptionListId;
                ReturnValue[n].DateOffset.ResourceId = tasks[n].DateOffset.ResourceId;
                ReturnValue[n].DateOffset.Modifiable = tasks[n].DateOffset.Modifiable;
                ReturnValue[n].DateOffset.FieldLabel = tasks[n].DateOffset.FieldLabel;
                ReturnValue[n].DateOffset.FieldName = tasks[n].DateOffset.FieldName;
                ReturnValue[n].DateOffset.Tag = tasks[n].DateOffset.Tag;
                // DateOffsetUnit is copied as its own numeric sub-field, independent of
                // DateOffset, with its own range and metadata.
                ReturnValue[n].DateOffsetUnit.Value = tasks[n].DateOffsetUnit.Value;
                ReturnValue[n].DateOffsetUnit.MaximumValue = tasks[n].DateOffsetUnit.MaximumValue;
                ReturnValue[n].DateOffsetUnit.MinimumValue = tasks[n].DateOffsetUnit.MinimumValue;
                ReturnValue[n].DateOffsetUnit.Key = tasks[n].DateOffsetUnit.Key;
                ReturnValue[n].DateOffsetUnit.OptionListDefined = tasks[n].DateOffsetUnit.OptionListDefined;
                ReturnValue[n].DateOffsetUnit.OptionListExclusive = tasks[n].DateOffsetUnit.OptionListExclusive;
                ReturnValue[n].DateOffsetUnit.Mandatory = tasks[n].DateOffsetUnit.Mandatory;
                ReturnValue[n].DateOffsetUnit.OptionListId = tasks[n].DateOffsetUnit.OptionListId;
                ReturnValue[n].DateOffsetUnit.ResourceId = tasks[n].DateOffsetUnit.ResourceId;
                ReturnValue[n].DateOffsetUnit.Modifiable = tasks[n].DateOffsetUnit.Modifiable;
                ReturnValue[n].DateOffsetUnit.FieldLabel = tasks[n].DateOffsetUnit.FieldLabel;
                ReturnValue[n].DateOffsetUnit.FieldName = tasks[n].DateOffsetUnit.FieldName;
                ReturnValue[n].DateOffsetUnit.Tag = tasks[n].DateOffsetUnit.Tag;
                // LeadDateTime uses the date-time layout, so NullPossible, TimeValue, DateValue
                // and Value are copied as four separate assignments.
                ReturnValue[n].LeadDateTime.NullPossible = tasks[n].LeadDateTime.NullPossible;
                ReturnValue[n].LeadDateTime.TimeValue = tasks[n].LeadDateTime.TimeValue;
                ReturnValue[n].LeadDateTime.DateValue = tasks[n].LeadDateTime.DateValue;
                ReturnValue[n].LeadDateTime.Value = tasks[n].LeadDateTime.Value;
                // Like every date-time sub-field here, LeadDateTime takes the shared static
                // pattern rather than a value from the source task.
                ReturnValue[n].LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[n].LeadDateTime.Key = tasks[n].LeadDateTime.Key;
                ReturnValue[n].LeadDateTime.OptionListDefined = tasks[n].LeadDateTime.OptionListDefined;
                ReturnValue[n].LeadDateTime.OptionListExclusive = tasks[n].LeadDateTime.OptionListExclusive;
                ReturnValue[n].LeadDateTime.Mandatory = tasks[n].LeadDateTime.Mandatory;
                ReturnValue[n].LeadDateTime.OptionListId = tasks[n].LeadDateTime.OptionListId;
                ReturnValue[n].LeadDateTime.ResourceId = tasks[n].LeadDateTime.ResourceId;
                ReturnValue[n].LeadDateTime.Modifiable = tasks[n].LeadDateTime.Modifiable;
                ReturnValue[n].LeadDateTime.FieldLabel = tasks[n].LeadDateTime.FieldLabel;
                ReturnValue[n].LeadDateTime.FieldName = tasks[n].LeadDateTime.FieldName;
                ReturnValue[n].LeadDateTime.Tag = tasks[n].LeadDateTime.Tag;
                // SnoozeEndDateTime is the third of the four date-time sub-fields and follows the
                // same five-member layout before the metadata block.
                ReturnValue[n].SnoozeEndDateTime.NullPossible = tasks[n].SnoozeEndDateTime.NullPossible;
                ReturnValue[n].SnoozeEndDateTime.TimeValue = tasks[n].SnoozeEndDateTime.TimeValue;
                ReturnValue[n].SnoozeEndDateTime.DateValue = tasks[n].SnoozeEndDateTime.DateValue;
                ReturnValue[n].SnoozeEndDateTime.Value = tasks[n].SnoozeEndDateTime.Value;
                // The pattern again comes from the static setting, as for DateTime and
                // LeadDateTime.
                ReturnValue[n].SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[n].SnoozeEndDateTime.Key = tasks[n].SnoozeEndDateTime.Key;
                ReturnValue[n].SnoozeEndDateTime.OptionListDefined = tasks[n].SnoozeEndDateTime.OptionListDefined;
                ReturnValue[n].SnoozeEndDateTime.OptionListExclusive = tasks[n].SnoozeEndDateTime.OptionListExclusive;
                ReturnValue[n].SnoozeEndDateTime.Mandatory = tasks[n].SnoozeEndDateTime.Mandatory;
                ReturnValue[n].SnoozeEndDateTime.OptionListId = tasks[n].SnoozeEndDateTime.OptionListId;
                ReturnValue[n].SnoozeEndDateTime.ResourceId = tasks[n].SnoozeEndDateTime.ResourceId;
                ReturnValue[n].SnoozeEndDateTime.Modifiable = tasks[n].SnoozeEndDateTime.Modifiable;
                ReturnValue[n].SnoozeEndDateTime.FieldLabel = tasks[n].SnoozeEndDateTime.FieldLabel;
                ReturnValue[n].SnoozeEndDateTime.FieldName = tasks[n].SnoozeEndDateTime.FieldName;
                ReturnValue[n].SnoozeEndDateTime.Tag = tasks[n].SnoozeEndDateTime.Tag;
                // LeadMinutes is numeric, with its own range bounds and metadata, separate from
                // the LeadDateTime value copied above.
                ReturnValue[n].LeadMinutes.Value = tasks[n].LeadMinutes.Value;
                ReturnValue[n].LeadMinutes.MaximumValue = tasks[n].LeadMinutes.MaximumValue;
                ReturnValue[n].LeadMinutes.MinimumValue = tasks[n].LeadMinutes.MinimumValue;
                ReturnValue[n].LeadMinutes.Key = tasks[n].LeadMinutes.Key;
                ReturnValue[n].LeadMinutes.OptionListDefined = tasks[n].LeadMinutes.OptionListDefined;
                ReturnValue[n].LeadMinutes.OptionListExclusive = tasks[n].LeadMinutes.OptionListExclusive;
                ReturnValue[n].LeadMinutes.Mandatory = tasks[n].LeadMinutes.Mandatory;
                ReturnValue[n].LeadMinutes.OptionListId = tasks[n].LeadMinutes.OptionListId;
                ReturnValue[n].LeadMinutes.ResourceId = tasks[n].LeadMinutes.ResourceId;
                ReturnValue[n].LeadMinutes.Modifiable = tasks[n].LeadMinutes.Modifiable;
                ReturnValue[n].LeadMinutes.FieldLabel = tasks[n].LeadMinutes.FieldLabel;
                ReturnValue[n].LeadMinutes.FieldName = tasks[n].LeadMinutes.FieldName;
                ReturnValue[n].LeadMinutes.Tag = tasks[n].LeadMinutes.Tag;
                // Priority uses the text layout, so its user/group key flags and character limits
                // are copied along with Value.
                ReturnValue[n].Priority.MustBeUserOrGroupKey = tasks[n].Priority.MustBeUserOrGroupKey;
                ReturnValue[n].Priority.MustBeUserKey = tasks[n].Priority.MustBeUserKey;
                ReturnValue[n].Priority.MaximumCharacters = tasks[n].Priority.MaximumCharacters;
                ReturnValue[n].Priority.MinimumCharacters = tasks[n].Priority.MinimumCharacters;
                ReturnValue[n].Priority.Value = tasks[n].Priority.Value;
                ReturnValue[n].Priority.Key = tasks[n].Priority.Key;
                ReturnValue[n].Priority.OptionListDefined = tasks[n].Priority.OptionListDefined;
                ReturnValue[n].Priority.OptionListExclusive = tasks[n].Priority.OptionListExclusive;
                ReturnValue[n].Priority.Mandatory = tasks[n].Priority.Mandatory;
                ReturnValue[n].Priority.OptionListId = tasks[n].Priority.OptionListId;
                ReturnValue[n].Priority.ResourceId = tasks[n].Priority.ResourceId;
                ReturnValue[n].Priority.Modifiable = tasks[n].Priority.Modifiable;
                ReturnValue[n].Priority.FieldLabel = tasks[n].Priority.FieldLabel;
                ReturnValue[n].Priority.FieldName = tasks[n].Priority.FieldName;
                ReturnValue[n].Priority.Tag = tasks[n].Priority.Tag;
                // Completed uses the numeric layout with Value, MaximumValue and MinimumValue,
                // followed by the shared metadata.
                ReturnValue[n].Completed.Value = tasks[n].Completed.Value;
                ReturnValue[n].Completed.MaximumValue = tasks[n].Completed.MaximumValue;
                ReturnValue[n].Completed.MinimumValue = tasks[n].Completed.MinimumValue;
                ReturnValue[n].Completed.Key = tasks[n].Completed.Key;
                ReturnValue[n].Completed.OptionListDefined = tasks[n].Completed.OptionListDefined;
                ReturnValue[n].Completed.OptionListExclusive = tasks[n].Completed.OptionListExclusive;
                ReturnValue[n].Completed.Mandatory = tasks[n].Completed.Mandatory;
                ReturnValue[n].Completed.OptionListId = tasks[n].Completed.OptionListId;
                ReturnValue[n].Completed.ResourceId = tasks[n].Completed.ResourceId;
                ReturnValue[n].Completed.Modifiable = tasks[n].Completed.Modifiable;
                ReturnValue[n].Completed.FieldLabel = tasks[n].Completed.FieldLabel;
                ReturnValue[n].Completed.FieldName = tasks[n].Completed.FieldName;
                ReturnValue[n].Completed.Tag = tasks[n].Completed.Tag;
                // Alarm is copied with the numeric layout, the same 13 members as Completed.
                ReturnValue[n].Alarm.Value = tasks[n].Alarm.Value;
                ReturnValue[n].Alarm.MaximumValue = tasks[n].Alarm.MaximumValue;
                ReturnValue[n].Alarm.MinimumValue = tasks[n].Alarm.MinimumValue;
                ReturnValue[n].Alarm.Key = tasks[n].Alarm.Key;
                ReturnValue[n].Alarm.OptionListDefined = tasks[n].Alarm.OptionListDefined;
                ReturnValue[n].Alarm.OptionListExclusive = tasks[n].Alarm.OptionListExclusive;
                ReturnValue[n].Alarm.Mandatory = tasks[n].Alarm.Mandatory;
                ReturnValue[n].Alarm.OptionListId = tasks[n].Alarm.OptionListId;
                ReturnValue[n].Alarm.ResourceId = tasks[n].Alarm.ResourceId;
                ReturnValue[n].Alarm.Modifiable = tasks[n].Alarm.Modifiable;
                ReturnValue[n].Alarm.FieldLabel = tasks[n].Alarm.FieldLabel;
                ReturnValue[n].Alarm.FieldName = tasks[n].Alarm.FieldName;
                ReturnValue[n].Alarm.Tag = tasks[n].Alarm.Tag;
                // IconType is numeric as well; its range bounds and option-list members are copied
                // unchanged.
                ReturnValue[n].IconType.Value = tasks[n].IconType.Value;
                ReturnValue[n].IconType.MaximumValue = tasks[n].IconType.MaximumValue;
                ReturnValue[n].IconType.MinimumValue = tasks[n].IconType.MinimumValue;
                ReturnValue[n].IconType.Key = tasks[n].IconType.Key;
                ReturnValue[n].IconType.OptionListDefined = tasks[n].IconType.OptionListDefined;
                ReturnValue[n].IconType.OptionListExclusive = tasks[n].IconType.OptionListExclusive;
                ReturnValue[n].IconType.Mandatory = tasks[n].IconType.Mandatory;
                ReturnValue[n].IconType.OptionListId = tasks[n].IconType.OptionListId;
                ReturnValue[n].IconType.ResourceId = tasks[n].IconType.ResourceId;
                ReturnValue[n].IconType.Modifiable = tasks[n].IconType.Modifiable;
                ReturnValue[n].IconType.FieldLabel = tasks[n].IconType.FieldLabel;
                ReturnValue[n].IconType.FieldName = tasks[n].IconType.FieldName;
                ReturnValue[n].IconType.Tag = tasks[n].IconType.Tag;
                // Text uses the text layout. The MaximumCharacters and MinimumCharacters limits
                // are copied as reported by the source, not recomputed from the length of Value.
                ReturnValue[n].Text.MustBeUserOrGroupKey = tasks[n].Text.MustBeUserOrGroupKey;
                ReturnValue[n].Text.MustBeUserKey = tasks[n].Text.MustBeUserKey;
                ReturnValue[n].Text.MaximumCharacters = tasks[n].Text.MaximumCharacters;
                ReturnValue[n].Text.MinimumCharacters = tasks[n].Text.MinimumCharacters;
                ReturnValue[n].Text.Value = tasks[n].Text.Value;
                ReturnValue[n].Text.Key = tasks[n].Text.Key;
                ReturnValue[n].Text.OptionListDefined = tasks[n].Text.OptionListDefined;
                ReturnValue[n].Text.OptionListExclusive = tasks[n].Text.OptionListExclusive;
                ReturnValue[n].Text.Mandatory = tasks[n].Text.Mandatory;
                ReturnValue[n].Text.OptionListId = tasks[n].Text.OptionListId;
                ReturnValue[n].Text.ResourceId = tasks[n].Text.ResourceId;
                ReturnValue[n].Text.Modifiable = tasks[n].Text.Modifiable;
                ReturnValue[n].Text.FieldLabel = tasks[n].Text.FieldLabel;
                ReturnValue[n].Text.FieldName = tasks[n].Text.FieldName;
                ReturnValue[n].Text.Tag = tasks[n].Text.Tag;
                // CreationDate is the fourth and last date-time sub-field and is copied with the
                // same five-member layout as DateTime.
                ReturnValue[n].CreationDate.NullPossible = tasks[n].CreationDate.NullPossible;
                ReturnValue[n].CreationDate.TimeValue = tasks[n].CreationDate.TimeValue;
                ReturnValue[n].CreationDate.DateValue = tasks[n].CreationDate.DateValue;
                ReturnValue[n].CreationDate.Value = tasks[n].CreationDate.Value;
                // CreationDate also takes the static pattern, so all four date-time sub-fields in
                // a task agree on it.
                ReturnValue[n].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[n].CreationDate.Key = tasks[n].CreationDate.Key;
                ReturnValue[n].CreationDate.OptionListDefined = tasks[n].CreationDate.OptionListDefined;
                ReturnValue[n].CreationDate.OptionListExclusive = tasks[n].CreationDate.OptionListExclusive;
                ReturnValue[n].CreationDate.Mandatory = tasks[n].CreationDate.Mandatory;
                ReturnValue[n].CreationDate.OptionListId = tasks[n].CreationDate.OptionListId;
                ReturnValue[n].CreationDate.ResourceId = tasks[n].CreationDate.ResourceId;
                ReturnValue[n].CreationDate.Modifiable = tasks[n].CreationDate.Modifiable;
                ReturnValue[n].CreationDate.FieldLabel = tasks[n].CreationDate.FieldLabel;
                ReturnValue[n].CreationDate.FieldName = tasks[n].CreationDate.FieldName;
                ReturnValue[n].CreationDate.Tag = tasks[n].CreationDate.Tag;
                // Creator uses the text layout, identical in members to Owner.
                ReturnValue[n].Creator.MustBeUserOrGroupKey = tasks[n].Creator.MustBeUserOrGroupKey;
                ReturnValue[n].Creator.MustBeUserKey = tasks[n].Creator.MustBeUserKey;
                ReturnValue[n].Creator.MaximumCharacters = tasks[n].Creator.MaximumCharacters;
                ReturnValue[n].Creator.MinimumCharacters = tasks[n].Creator.MinimumCharacters;
                ReturnValue[n].Creator.Value = tasks[n].Creator.Value;
                ReturnValue[n].Creator.Key = tasks[n].Creator.Key;
                ReturnValue[n].Creator.OptionListDefined = tasks[n].Creator.OptionListDefined;
                ReturnValue[n].Creator.OptionListExclusive = tasks[n].Creator.OptionListExclusive;
                ReturnValue[n].Creator.Mandatory = tasks[n].Creator.Mandatory;
                ReturnValue[n].Creator.OptionListId = tasks[n].Creator.OptionListId;
                ReturnValue[n].Creator.ResourceId = tasks[n].Creator.ResourceId;
                ReturnValue[n].Creator.Modifiable = tasks[n].Creator.Modifiable;
                ReturnValue[n].Creator.FieldLabel = tasks[n].Creator.FieldLabel;
                ReturnValue[n].Creator.FieldName = tasks[n].Creator.FieldName;
                ReturnValue[n].Creator.Tag = tasks[n].Creator.Tag;
                // Parent, ParentKey and ParentContactKey are three separate text sub-fields. Each
                // has its own Value, constraints and metadata, and each is copied in full.
                ReturnValue[n].Parent.MustBeUserOrGroupKey = tasks[n].Parent.MustBeUserOrGroupKey;
                ReturnValue[n].Parent.MustBeUserKey = tasks[n].Parent.MustBeUserKey;
                ReturnValue[n].Parent.MaximumCharacters = tasks[n].Parent.MaximumCharacters;
                ReturnValue[n].Parent.MinimumCharacters = tasks[n].Parent.MinimumCharacters;
                ReturnValue[n].Parent.Value = tasks[n].Parent.Value;
                ReturnValue[n].Parent.Key = tasks[n].Parent.Key;
                ReturnValue[n].Parent.OptionListDefined = tasks[n].Parent.OptionListDefined;
                ReturnValue[n].Parent.OptionListExclusive = tasks[n].Parent.OptionListExclusive;
                ReturnValue[n].Parent.Mandatory = tasks[n].Parent.Mandatory;
                ReturnValue[n].Parent.OptionListId = tasks[n].Parent.OptionListId;
                ReturnValue[n].Parent.ResourceId = tasks[n].Parent.ResourceId;
                ReturnValue[n].Parent.Modifiable = tasks[n].Parent.Modifiable;
                ReturnValue[n].Parent.FieldLabel = tasks[n].Parent.FieldLabel;
                ReturnValue[n].Parent.FieldName = tasks[n].Parent.FieldName;
                ReturnValue[n].Parent.Tag = tasks[n].Parent.Tag;
                // ParentKey is copied independently of Parent; nothing here derives one from the
                // other.
                ReturnValue[n].ParentKey.MustBeUserOrGroupKey = tasks[n].ParentKey.MustBeUserOrGroupKey;
                ReturnValue[n].ParentKey.MustBeUserKey = tasks[n].ParentKey.MustBeUserKey;
                ReturnValue[n].ParentKey.MaximumCharacters = tasks[n].ParentKey.MaximumCharacters;
                ReturnValue[n].ParentKey.MinimumCharacters = tasks[n].ParentKey.MinimumCharacters;
                ReturnValue[n].ParentKey.Value = tasks[n].ParentKey.Value;
                ReturnValue[n].ParentKey.Key = tasks[n].ParentKey.Key;
                ReturnValue[n].ParentKey.OptionListDefined = tasks[n].ParentKey.OptionListDefined;
                ReturnValue[n].ParentKey.OptionListExclusive = tasks[n].ParentKey.OptionListExclusive;
                ReturnValue[n].ParentKey.Mandatory = tasks[n].ParentKey.Mandatory;
                ReturnValue[n].ParentKey.OptionListId = tasks[n].ParentKey.OptionListId;
                ReturnValue[n].ParentKey.ResourceId = tasks[n].ParentKey.ResourceId;
                ReturnValue[n].ParentKey.Modifiable = tasks[n].ParentKey.Modifiable;
                ReturnValue[n].ParentKey.FieldLabel = tasks[n].ParentKey.FieldLabel;
                ReturnValue[n].ParentKey.FieldName = tasks[n].ParentKey.FieldName;
                ReturnValue[n].ParentKey.Tag = tasks[n].ParentKey.Tag;
                // ParentContactKey completes the run of three parent-related text sub-fields, with
                // the same 15 assignments each.
                ReturnValue[n].ParentContactKey.MustBeUserOrGroupKey = tasks[n].ParentContactKey.MustBeUserOrGroupKey;
                ReturnValue[n].ParentContactKey.MustBeUserKey = tasks[n].ParentContactKey.MustBeUserKey;
                ReturnValue[n].ParentContactKey.MaximumCharacters = tasks[n].ParentContactKey.MaximumCharacters;
                ReturnValue[n].ParentContactKey.MinimumCharacters = tasks[n].ParentContactKey.MinimumCharacters;
                ReturnValue[n].ParentContactKey.Value = tasks[n].ParentContactKey.Value;
                ReturnValue[n].ParentContactKey.Key = tasks[n].ParentContactKey.Key;
                ReturnValue[n].ParentContactKey.OptionListDefined = tasks[n].ParentContactKey.OptionListDefined;
                ReturnValue[n].ParentContactKey.OptionListExclusive = tasks[n].ParentContactKey.OptionListExclusive;
                ReturnValue[n].ParentContactKey.Mandatory = tasks[n].ParentContactKey.Mandatory;
                ReturnValue[n].ParentContactKey.OptionListId = tasks[n].ParentContactKey.OptionListId;
                ReturnValue[n].ParentContactKey.ResourceId = tasks[n].ParentContactKey.ResourceId;
                ReturnValue[n].ParentContactKey.Modifiable = tasks[n].ParentContactKey.Modifiable;
                ReturnValue[n].ParentContactKey.FieldLabel = tasks[n].ParentContactKey.FieldLabel;
                ReturnValue[n].ParentContactKey.FieldName = tasks[n].ParentContactKey.FieldName;
                ReturnValue[n].ParentContactKey.Tag = tasks[n].ParentContactKey.Tag;
                // PersonalActivity is the last of the eight numeric sub-fields.
                ReturnValue[n].PersonalActivity.Value = tasks[n].PersonalActivity.Value;
                ReturnValue[n].PersonalActivity.MaximumValue = tasks[n].PersonalActivity.MaximumValue;
                ReturnValue[n].PersonalActivity.MinimumValue = tasks[n].PersonalActivity.MinimumValue;
                ReturnValue[n].PersonalActivity.Key = tasks[n].PersonalActivity.Key;
                ReturnValue[n].PersonalActivity.OptionListDefined = tasks[n].PersonalActivity.OptionListDefined;
                ReturnValue[n].PersonalActivity.OptionListExclusive = tasks[n].PersonalActivity.OptionListExclusive;
                ReturnValue[n].PersonalActivity.Mandatory = tasks[n].PersonalActivity.Mandatory;
                ReturnValue[n].PersonalActivity.OptionListId = tasks[n].PersonalActivity.OptionListId;
                ReturnValue[n].PersonalActivity.ResourceId = tasks[n].PersonalActivity.ResourceId;
                ReturnValue[n].PersonalActivity.Modifiable = tasks[n].PersonalActivity.Modifiable;
                ReturnValue[n].PersonalActivity.FieldLabel = tasks[n].PersonalActivity.FieldLabel;
                ReturnValue[n].PersonalActivity.FieldName = tasks[n].PersonalActivity.FieldName;
                ReturnValue[n].PersonalActivity.Tag = tasks[n].PersonalActivity.Tag;
                // These three task-level flags are plain values on the task itself, not sub-field
                // objects, so each takes a single assignment.
                ReturnValue[n].IsModifiable = tasks[n].IsModifiable;
                ReturnValue[n].IsTemplated = tasks[n].IsTemplated;
                ReturnValue[n].IsScheduledActionPlanTask = tasks[n].IsScheduledActionPlanTask;
                // The task's own Key is copied last. It is separate from the Key member that each
                // sub-field carried in its metadata above.
                ReturnValue[n].Key = tasks[n].Key;
            }
        }
        catch (MxException ex)
        {
            // Marking failure here is the only way success becomes false.
            success = false;
            // A new ErrorMessage is built only on this path, replacing the null assigned at the
            // start.
            errMsg = new ErrorMessage();
            // Detail and Message are filled from two separate properties of the exception, so the
            // caller receives both the detail text and the message text as reported.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // The bool is the primary outcome signal. When it is true, errMsg is null and ReturnValue
        // holds one Task per entry in the list read above.
        return success;
    }
}
