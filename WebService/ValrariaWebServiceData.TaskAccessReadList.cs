/*
 * Serves one SOAP method that reads tasks through the Valraria.Data layer and hands them back as
 * an array of web-service Task objects. Control runs in a chain: an AddressBookMaster yields a
 * TaskAccess bound to the login string, whose ReadList returns a TaskList. Each TaskList entry is
 * then copied field by field into a freshly created Task. Each of the twenty sub-objects is copied
 * property by property, followed by four top-level members. Results flow out through the ref
 * array, the Boolean return value and the out ErrorMessage, and nothing is kept between calls.
 */
using System;
using System.Web.Services;
using System.Collections;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
  /// <summary>
  /// Reads the tasks for sLoginString and copies each one into a Task for the caller. It returns
  /// true with errMsg null on success. It returns false with errMsg filled when Valraria.Data
  /// throws an MxException. Any other exception is not caught here and leaves the method, which
  /// ASP.NET reports to the caller as a SOAP fault rather than an ErrorMessage. Because ReturnValue
  /// is passed by ref, a failure inside ReadList or earlier leaves the caller's array as it was.
  /// </summary>
  [WebMethod]
  public Boolean TaskAccessReadList(String sLoginString, String sSearchString, System.Collections.ArrayList PlanKeys, Int32 iMaxRecords, ref Task[] ReturnValue, out ErrorMessage errMsg)
  {
    // Starts as true and only the MxException handler below turns it false. A run that reads zero
    // tasks still returns true.
    Boolean ReturnCode = true;
    // An out parameter must be assigned on every path before the method returns. Setting it to
    // null up front covers the success path, so only the catch block has to build a message.
    errMsg = null;
    try
    {
      // The master object is fetched anew on every call and is used only to create the TaskAccess
      // on the next line. Nothing from it is stored on the service instance.
      AddressBookMaster abm = this.GetAddressBookMaster();
      // The login string goes to CreateTaskAccess unchanged, and this method performs no check of
      // its own on it. Whatever that call does with an empty or invalid login shows up here only
      // as an exception or as the list ReadList later returns.
      TaskAccess taskAccess = abm.CreateTaskAccess(sLoginString);
      // This flag is set on the TaskAccess before ReadList runs, so it governs that read.
      // FieldLabel is still copied in every group below, carrying whatever value the read
      // produced.
      taskAccess.PopulateFieldLabels = false;
      // The search string, the PlanKeys ArrayList and iMaxRecords are forwarded exactly as
      // received, including a null PlanKeys. Any filtering and any record limit are applied inside
      // ReadList, not here, so the array length below is whatever that call returns.
      TaskList oList = taskAccess.ReadList(sSearchString, PlanKeys, iMaxRecords);
      // The new array is sized to the list's Count. For example, three tasks give an array of
      // length 3 filled at indexes 0, 1 and 2, while an empty list gives a zero-length array and a
      // true result. Because ReturnValue is ref, the caller's reference points at this new array
      // from here on. An MxException raised during the copy loop would therefore return false with
      // a partly filled array whose later slots are null.
      ReturnValue = new Task[oList.Count];
      // Count is read again on each pass and oList[i] is indexed once per assignment, about 288
      // times per task. The loop therefore relies on the list not changing size or order while it
      // runs.
      for (int i = 0; i < oList.Count; i++)
      {
        // The nested assignments that follow write into sub-objects of this new Task, such as
        // RecordId and Owner. They depend on the Task constructor having created those
        // sub-objects, because a null one would throw NullReferenceException, which the catch
        // below does not handle.
        ReturnValue[i] = new Task();
        // RecordId uses the shape with Value, MaximumValue and MinimumValue. The same shape recurs
        // for DateOffset, DateOffsetUnit, LeadMinutes, Completed, Alarm, IconType and
        // PersonalActivity. Every group in the loop ends with the same ten properties in the same
        // order: Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId, ResourceId,
        // Modifiable, FieldLabel, FieldName and Tag.
        ReturnValue[i].RecordId.Value = oList[i].RecordId.Value;
        ReturnValue[i].RecordId.MaximumValue = oList[i].RecordId.MaximumValue;
        ReturnValue[i].RecordId.MinimumValue = oList[i].RecordId.MinimumValue;
        ReturnValue[i].RecordId.Key = oList[i].RecordId.Key;
        ReturnValue[i].RecordId.OptionListDefined = oList[i].RecordId.OptionListDefined;
        ReturnValue[i].RecordId.OptionListExclusive = oList[i].RecordId.OptionListExclusive;
        ReturnValue[i].RecordId.Mandatory = oList[i].RecordId.Mandatory;
        ReturnValue[i].RecordId.OptionListId = oList[i].RecordId.OptionListId;
        ReturnValue[i].RecordId.ResourceId = oList[i].RecordId.ResourceId;
        ReturnValue[i].RecordId.Modifiable = oList[i].RecordId.Modifiable;
        ReturnValue[i].RecordId.FieldLabel = oList[i].RecordId.FieldLabel;
        ReturnValue[i].RecordId.FieldName = oList[i].RecordId.FieldName;
        ReturnValue[i].RecordId.Tag = oList[i].RecordId.Tag;
        // Owner uses the shape with MustBeUserOrGroupKey, MustBeUserKey, MaximumCharacters,
        // MinimumCharacters and Value. This shape is shared by ScheduledTime, Priority, Text,
        // Creator, Parent, ParentKey and ParentContactKey, eight groups in all.
        ReturnValue[i].Owner.MustBeUserOrGroupKey = oList[i].Owner.MustBeUserOrGroupKey;
        ReturnValue[i].Owner.MustBeUserKey = oList[i].Owner.MustBeUserKey;
        ReturnValue[i].Owner.MaximumCharacters = oList[i].Owner.MaximumCharacters;
        ReturnValue[i].Owner.MinimumCharacters = oList[i].Owner.MinimumCharacters;
        ReturnValue[i].Owner.Value = oList[i].Owner.Value;
        ReturnValue[i].Owner.Key = oList[i].Owner.Key;
        ReturnValue[i].Owner.OptionListDefined = oList[i].Owner.OptionListDefined;
        ReturnValue[i].Owner.OptionListExclusive = oList[i].Owner.OptionListExclusive;
        ReturnValue[i].Owner.Mandatory = oList[i].Owner.Mandatory;
        ReturnValue[i].Owner.OptionListId = oList[i].Owner.OptionListId;
        ReturnValue[i].Owner.ResourceId = oList[i].Owner.ResourceId;
        ReturnValue[i].Owner.Modifiable = oList[i].Owner.Modifiable;
        ReturnValue[i].Owner.FieldLabel = oList[i].Owner.FieldLabel;
        ReturnValue[i].Owner.FieldName = oList[i].Owner.FieldName;
        ReturnValue[i].Owner.Tag = oList[i].Owner.Tag;
        // DateTime uses the date shape of NullPossible, TimeValue, DateValue, Value and
        // MxDateTimePattern. LeadDateTime, SnoozeEndDateTime and CreationDate follow the same
        // shape, four groups in all.
        ReturnValue[i].DateTime.NullPossible = oList[i].DateTime.NullPossible;
        ReturnValue[i].DateTime.TimeValue = oList[i].DateTime.TimeValue;
        ReturnValue[i].DateTime.DateValue = oList[i].DateTime.DateValue;
        ReturnValue[i].DateTime.Value = oList[i].DateTime.Value;
        // Unlike every other property in the loop, the pattern is not read from oList[i]. It comes
        // from the static MxDateTime.MxDateTimePattern, so all four date groups of every returned
        // task carry the same pattern value.
        ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        ReturnValue[i].DateTime.Key = oList[i].DateTime.Key;
        ReturnValue[i].DateTime.OptionListDefined = oList[i].DateTime.OptionListDefined;
        ReturnValue[i].DateTime.OptionListExclusive = oList[i].DateTime.OptionListExclusive;
        ReturnValue[i].DateTime.Mandatory = oList[i].DateTime.Mandatory;
        ReturnValue[i].DateTime.OptionListId = oList[i].DateTime.OptionListId;
        ReturnValue[i].DateTime.ResourceId = oList[i].DateTime.ResourceId;
        ReturnValue[i].DateTime.Modifiable = oList[i].DateTime.Modifiable;
        ReturnValue[i].DateTime.FieldLabel = oList[i].DateTime.FieldLabel;
        ReturnValue[i].DateTime.FieldName = oList[i].DateTime.FieldName;
        ReturnValue[i].DateTime.Tag = oList[i].DateTime.Tag;
        // Despite its name, ScheduledTime is copied with the character-limit shape used for Owner,
        // not with the date shape used just above.
        ReturnValue[i].ScheduledTime.MustBeUserOrGroupKey = oList[i].ScheduledTime.MustBeUserOrGroupKey;
        ReturnValue[i].ScheduledTime.MustBeUserKey = oList[i].ScheduledTime.MustBeUserKey;
        ReturnValue[i].ScheduledTime.MaximumCharacters = oList[i].ScheduledTime.MaximumCharacters;
        ReturnValue[i].ScheduledTime.MinimumCharacters = oList[i].ScheduledTime.MinimumCharacters;
        ReturnValue[i].ScheduledTime.Value = oList[i].ScheduledTime.Value;
        ReturnValue[i].ScheduledTime.Key = oList[i].ScheduledTime.Key;
        ReturnValue[i].ScheduledTime.OptionListDefined = oList[i].ScheduledTime.OptionListDefined;
        ReturnValue[i].ScheduledTime.OptionListExclusive = oList[i].ScheduledTime.OptionListExclusive;
        ReturnValue[i].ScheduledTime.Mandatory = oList[i].ScheduledTime.Mandatory;
        ReturnValue[i].ScheduledTime.OptionListId = oList[i].ScheduledTime.OptionListId;
        ReturnValue[i].ScheduledTime.ResourceId = oList[i].ScheduledTime.ResourceId;
        ReturnValue[i].ScheduledTime.Modifiable = oList[i].ScheduledTime.Modifiable;
        ReturnValue[i].ScheduledTime.FieldLabel = oList[i].ScheduledTime.FieldLabel;
        ReturnValue[i].ScheduledTime.FieldName = oList[i].ScheduledTime.FieldName;
        ReturnValue[i].ScheduledTime.Tag = oList[i].ScheduledTime.Tag;
        // DateOffset and the DateOffsetUnit group after it both use the Value, MaximumValue and
        // MinimumValue shape. They are copied as two independent groups, and nothing here links or
        // validates one against the other.
        ReturnValue[i].DateOffset.Value = oList[i].DateOffset.Value;
        ReturnValue[i].DateOffset.MaximumValue = oList[i].DateOffset.MaximumValue;
        ReturnValue[i].DateOffset.MinimumValue = oList[i].DateOffset.MinimumValue;
        ReturnValue[i].DateOffset.Key = oList[i].DateOffset.Key;
        ReturnValue[i].DateOffset.OptionListDefined = oList[i].DateOffset.OptionListDefined;
        ReturnValue[i].DateOffset.OptionListExclusive = oList[i].DateOffset.OptionListExclusive;
        ReturnValue[i].DateOffset.Mandatory = oList[i].DateOffset.Mandatory;
        ReturnValue[i].DateOffset.OptionListId = oList[i].DateOffset.OptionListId;
        ReturnValue[i].DateOffset.ResourceId = oList[i].DateOffset.ResourceId;
        ReturnValue[i].DateOffset.Modifiable = oList[i].DateOffset.Modifiable;
        ReturnValue[i].DateOffset.FieldLabel = oList[i].DateOffset.FieldLabel;
        ReturnValue[i].DateOffset.FieldName = oList[i].DateOffset.FieldName;
        ReturnValue[i].DateOffset.Tag = oList[i].DateOffset.Tag;
        ReturnValue[i].DateOffsetUnit.Value = oList[i].DateOffsetUnit.Value;
        ReturnValue[i].DateOffsetUnit.MaximumValue = oList[i].DateOffsetUnit.MaximumValue;
        ReturnValue[i].DateOffsetUnit.MinimumValue = oList[i].DateOffsetUnit.MinimumValue;
        ReturnValue[i].DateOffsetUnit.Key = oList[i].DateOffsetUnit.Key;
        ReturnValue[i].DateOffsetUnit.OptionListDefined = oList[i].DateOffsetUnit.OptionListDefined;
        ReturnValue[i].DateOffsetUnit.OptionListExclusive = oList[i].DateOffsetUnit.OptionListExclusive;
        ReturnValue[i].DateOffsetUnit.Mandatory = oList[i].DateOffsetUnit.Mandatory;
        ReturnValue[i].DateOffsetUnit.OptionListId = oList[i].DateOffsetUnit.OptionListId;
        ReturnValue[i].DateOffsetUnit.ResourceId = oList[i].DateOffsetUnit.ResourceId;
        ReturnValue[i].DateOffsetUnit.Modifiable = oList[i].DateOffsetUnit.Modifiable;
        ReturnValue[i].DateOffsetUnit.FieldLabel = oList[i].DateOffsetUnit.FieldLabel;
        ReturnValue[i].DateOffsetUnit.FieldName = oList[i].DateOffsetUnit.FieldName;
        ReturnValue[i].DateOffsetUnit.Tag = oList[i].DateOffsetUnit.Tag;
        // LeadDateTime is the second date-shape group. It copies the same five date properties as
        // DateTime, in the same order.
        ReturnValue[i].LeadDateTime.NullPossible = oList[i].LeadDateTime.NullPossible;
        ReturnValue[i].LeadDateTime.TimeValue = oList[i].LeadDateTime.TimeValue;
        ReturnValue[i].LeadDateTime.DateValue = oList[i].LeadDateTime.DateValue;
        ReturnValue[i].LeadDateTime.Value = oList[i].LeadDateTime.Value;
        // As with DateTime, the pattern comes from the shared static value rather than from the
        // task being copied.
        ReturnValue[i].LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        ReturnValue[i].LeadDateTime.Key = oList[i].LeadDateTime.Key;
        ReturnValue[i].LeadDateTime.OptionListDefined = oList[i].LeadDateTime.OptionListDefined;
        ReturnValue[i].LeadDateTime.OptionListExclusive = oList[i].LeadDateTime.OptionListExclusive;
        ReturnValue[i].LeadDateTime.Mandatory = oList[i].LeadDateTime.Mandatory;
        ReturnValue[i].LeadDateTime.OptionListId = oList[i].LeadDateTime.OptionListId;
        ReturnValue[i].LeadDateTime.ResourceId = oList[i].LeadDateTime.ResourceId;
        ReturnValue[i].LeadDateTime.Modifiable = oList[i].LeadDateTime.Modifiable;
        ReturnValue[i].LeadDateTime.FieldLabel = oList[i].LeadDateTime.FieldLabel;
        ReturnValue[i].LeadDateTime.FieldName = oList[i].LeadDateTime.FieldName;
        ReturnValue[i].LeadDateTime.Tag = oList[i].LeadDateTime.Tag;
        // SnoozeEndDateTime is the third date-shape group. Its NullPossible flag is copied as-is,
        // and this method does not check it against Value.
        ReturnValue[i].SnoozeEndDateTime.NullPossible = oList[i].SnoozeEndDateTime.NullPossible;
        ReturnValue[i].SnoozeEndDateTime.TimeValue = oList[i].SnoozeEndDateTime.TimeValue;
        ReturnValue[i].SnoozeEndDateTime.DateValue = oList[i].SnoozeEndDateTime.DateValue;
        ReturnValue[i].SnoozeEndDateTime.Value = oList[i].SnoozeEndDateTime.Value;
        // The shared static pattern is used here again, so it is identical across all date groups.
        ReturnValue[i].SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        ReturnValue[i].SnoozeEndDateTime.Key = oList[i].SnoozeEndDateTime.Key;
        ReturnValue[i].SnoozeEndDateTime.OptionListDefined = oList[i].SnoozeEndDateTime.OptionListDefined;
        ReturnValue[i].SnoozeEndDateTime.OptionListExclusive = oList[i].SnoozeEndDateTime.OptionListExclusive;
        ReturnValue[i].SnoozeEndDateTime.Mandatory = oList[i].SnoozeEndDateTime.Mandatory;
        ReturnValue[i].SnoozeEndDateTime.OptionListId = oList[i].SnoozeEndDateTime.OptionListId;
        ReturnValue[i].SnoozeEndDateTime.ResourceId = oList[i].SnoozeEndDateTime.ResourceId;
        ReturnValue[i].SnoozeEndDateTime.Modifiable = oList[i].SnoozeEndDateTime.Modifiable;
        ReturnValue[i].SnoozeEndDateTime.FieldLabel = oList[i].SnoozeEndDateTime.FieldLabel;
        ReturnValue[i].SnoozeEndDateTime.FieldName = oList[i].SnoozeEndDateTime.FieldName;
        ReturnValue[i].SnoozeEndDateTime.Tag = oList[i].SnoozeEndDateTime.Tag;
        // LeadMinutes uses the Value, MaximumValue and MinimumValue shape. Its range bounds are
        // passed through as read, and no value is checked against them here.
        ReturnValue[i].LeadMinutes.Value = oList[i].LeadMinutes.Value;
        ReturnValue[i].LeadMinutes.MaximumValue = oList[i].LeadMinutes.MaximumValue;
        ReturnValue[i].LeadMinutes.MinimumValue = oList[i].LeadMinutes.MinimumValue;
        ReturnValue[i].LeadMinutes.Key = oList[i].LeadMinutes.Key;
        ReturnValue[i].LeadMinutes.OptionListDefined = oList[i].LeadMinutes.OptionListDefined;
        ReturnValue[i].LeadMinutes.OptionListExclusive = oList[i].LeadMinutes.OptionListExclusive;
        ReturnValue[i].LeadMinutes.Mandatory = oList[i].LeadMinutes.Mandatory;
        ReturnValue[i].LeadMinutes.OptionListId = oList[i].LeadMinutes.OptionListId;
        ReturnValue[i].LeadMinutes.ResourceId = oList[i].LeadMinutes.ResourceId;
        ReturnValue[i].LeadMinutes.Modifiable = oList[i].LeadMinutes.Modifiable;
        ReturnValue[i].LeadMinutes.FieldLabel = oList[i].LeadMinutes.FieldLabel;
        ReturnValue[i].LeadMinutes.FieldName = oList[i].LeadMinutes.FieldName;
        ReturnValue[i].LeadMinutes.Tag = oList[i].LeadMinutes.Tag;
        // Priority uses the character-limit shape, so its MaximumCharacters and MinimumCharacters
        // travel to the caller unchanged.
        ReturnValue[i].Priority.MustBeUserOrGroupKey = oList[i].Priority.MustBeUserOrGroupKey;
        ReturnValue[i].Priority.MustBeUserKey = oList[i].Priority.MustBeUserKey;
        ReturnValue[i].Priority.MaximumCharacters = oList[i].Priority.MaximumCharacters;
        ReturnValue[i].Priority.MinimumCharacters = oList[i].Priority.MinimumCharacters;
        ReturnValue[i].Priority.Value = oList[i].Priority.Value;
        ReturnValue[i].Priority.Key = oList[i].Priority.Key;
        ReturnValue[i].Priority.OptionListDefined = oList[i].Priority.OptionListDefined;
        ReturnValue[i].Priority.OptionListExclusive = oList[i].Priority.OptionListExclusive;
        ReturnValue[i].Priority.Mandatory = oList[i].Priority.Mandatory;
        ReturnValue[i].Priority.OptionListId = oList[i].Priority.OptionListId;
        ReturnValue[i].Priority.ResourceId = oList[i].Priority.ResourceId;
        ReturnValue[i].Priority.Modifiable = oList[i].Priority.Modifiable;
        ReturnValue[i].Priority.FieldLabel = oList[i].Priority.FieldLabel;
        ReturnValue[i].Priority.FieldName = oList[i].Priority.FieldName;
        ReturnValue[i].Priority.Tag = oList[i].Priority.Tag;
        // Completed, Alarm and IconType, the three groups that follow, all use the Value,
        // MaximumValue and MinimumValue shape plus the common ten properties.
        ReturnValue[i].Completed.Value = oList[i].Completed.Value;
        ReturnValue[i].Completed.MaximumValue = oList[i].Completed.MaximumValue;
        ReturnValue[i].Completed.MinimumValue = oList[i].Completed.MinimumValue;
        ReturnValue[i].Completed.Key = oList[i].Completed.Key;
        ReturnValue[i].Completed.OptionListDefined = oList[i].Completed.OptionListDefined;
        ReturnValue[i].Completed.OptionListExclusive = oList[i].Completed.OptionListExclusive;
        ReturnValue[i].Completed.Mandatory = oList[i].Completed.Mandatory;
        ReturnValue[i].Completed.OptionListId = oList[i].Completed.OptionListId;
        ReturnValue[i].Completed.ResourceId = oList[i].Completed.ResourceId;
        ReturnValue[i].Completed.Modifiable = oList[i].Completed.Modifiable;
        ReturnValue[i].Completed.FieldLabel = oList[i].Completed.FieldLabel;
        ReturnValue[i].Completed.FieldName = oList[i].Completed.FieldName;
        ReturnValue[i].Completed.Tag = oList[i].Completed.Tag;
        ReturnValue[i].Alarm.Value = oList[i].Alarm.Value;
        ReturnValue[i].Alarm.MaximumValue = oList[i].Alarm.MaximumValue;
        ReturnValue[i].Alarm.MinimumValue = oList[i].Alarm.MinimumValue;
        ReturnValue[i].Alarm.Key = oList[i].Alarm.Key;
        ReturnValue[i].Alarm.OptionListDefined = oList[i].Alarm.OptionListDefined;
        ReturnValue[i].Alarm.OptionListExclusive = oList[i].Alarm.OptionListExclusive;
        ReturnValue[i].Alarm.Mandatory = oList[i].Alarm.Mandatory;
        ReturnValue[i].Alarm.OptionListId = oList[i].Alarm.OptionListId;
        ReturnValue[i].Alarm.ResourceId = oList[i].Alarm.ResourceId;
        ReturnValue[i].Alarm.Modifiable = oList[i].Alarm.Modifiable;
        ReturnValue[i].Alarm.FieldLabel = oList[i].Alarm.FieldLabel;
        ReturnValue[i].Alarm.FieldName = oList[i].Alarm.FieldName;
        ReturnValue[i].Alarm.Tag = oList[i].Alarm.Tag;
        ReturnValue[i].IconType.Value = oList[i].IconType.Value;
        ReturnValue[i].IconType.MaximumValue = oList[i].IconType.MaximumValue;
        ReturnValue[i].IconType.MinimumValue = oList[i].IconType.MinimumValue;
        ReturnValue[i].IconType.Key = oList[i].IconType.Key;
        ReturnValue[i].IconType.OptionListDefined = oList[i].IconType.OptionListDefined;
        ReturnValue[i].IconType.OptionListExclusive = oList[i].IconType.OptionListExclusive;
        ReturnValue[i].IconType.Mandatory = oList[i].IconType.Mandatory;
        ReturnValue[i].IconType.OptionListId = oList[i].IconType.OptionListId;
        ReturnValue[i].IconType.ResourceId = oList[i].IconType.ResourceId;
        ReturnValue[i].IconType.Modifiable = oList[i].IconType.Modifiable;
        ReturnValue[i].IconType.FieldLabel = oList[i].IconType.FieldLabel;
        ReturnValue[i].IconType.FieldName = oList[i].IconType.FieldName;
        ReturnValue[i].IconType.Tag = oList[i].IconType.Tag;
        // Text uses the character-limit shape. Its length bounds are copied without this method
        // checking Value against them.
        ReturnValue[i].Text.MustBeUserOrGroupKey = oList[i].Text.MustBeUserOrGroupKey;
        ReturnValue[i].Text.MustBeUserKey = oList[i].Text.MustBeUserKey;
        ReturnValue[i].Text.MaximumCharacters = oList[i].Text.MaximumCharacters;
        ReturnValue[i].Text.MinimumCharacters = oList[i].Text.MinimumCharacters;
        ReturnValue[i].Text.Value = oList[i].Text.Value;
        ReturnValue[i].Text.Key = oList[i].Text.Key;
        ReturnValue[i].Text.OptionListDefined = oList[i].Text.OptionListDefined;
        ReturnValue[i].Text.OptionListExclusive = oList[i].Text.OptionListExclusive;
        ReturnValue[i].Text.Mandatory = oList[i].Text.Mandatory;
        ReturnValue[i].Text.OptionListId = oList[i].Text.OptionListId;
        ReturnValue[i].Text.ResourceId = oList[i].Text.ResourceId;
        ReturnValue[i].Text.Modifiable = oList[i].Text.Modifiable;
        ReturnValue[i].Text.FieldLabel = oList[i].Text.FieldLabel;
        ReturnValue[i].Text.FieldName = oList[i].Text.FieldName;
        ReturnValue[i].Text.Tag = oList[i].Text.Tag;
        // CreationDate is the last date-shape group copied for each task.
        ReturnValue[i].CreationDate.NullPossible = oList[i].CreationDate.NullPossible;
        ReturnValue[i].CreationDate.TimeValue = oList[i].CreationDate.TimeValue;
        ReturnValue[i].CreationDate.DateValue = oList[i].CreationDate.DateValue;
        ReturnValue[i].CreationDate.Value = oList[i].CreationDate.Value;
        // This is the fourth and final use of the shared static pattern within each task.
        ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
        ReturnValue[i].CreationDate.Key = oList[i].CreationDate.Key;
        ReturnValue[i].CreationDate.OptionListDefined = oList[i].CreationDate.OptionListDefined;
        ReturnValue[i].CreationDate.OptionListExclusive = oList[i].CreationDate.OptionListExclusive;
        ReturnValue[i].CreationDate.Mandatory = oList[i].CreationDate.Mandatory;
        ReturnValue[i].CreationDate.OptionListId = oList[i].CreationDate.OptionListId;
        ReturnValue[i].CreationDate.ResourceId = oList[i].CreationDate.ResourceId;
        ReturnValue[i].CreationDate.Modifiable = oList[i].CreationDate.Modifiable;
        ReturnValue[i].CreationDate.FieldLabel = oList[i].CreationDate.FieldLabel;
        ReturnValue[i].CreationDate.FieldName = oList[i].CreationDate.FieldName;
        ReturnValue[i].CreationDate.Tag = oList[i].CreationDate.Tag;
        // Creator, Parent, ParentKey and ParentContactKey, the four groups that follow, all use
        // the character-limit shape with MustBeUserOrGroupKey and MustBeUserKey. Each is copied as
        // an independent group.
        ReturnValue[i].Creator.MustBeUserOrGroupKey = oList[i].Creator.MustBeUserOrGroupKey;
        ReturnValue[i].Creator.MustBeUserKey = oList[i].Creator.MustBeUserKey;
        ReturnValue[i].Creator.MaximumCharacters = oList[i].Creator.MaximumCharacters;
        ReturnValue[i].Creator.MinimumCharacters = oList[i].Creator.MinimumCharacters;
        ReturnValue[i].Creator.Value = oList[i].Creator.Value;
        ReturnValue[i].Creator.Key = oList[i].Creator.Key;
        ReturnValue[i].Creator.OptionListDefined = oList[i].Creator.OptionListDefined;
        ReturnValue[i].Creator.OptionListExclusive = oList[i].Creator.OptionListExclusive;
        ReturnValue[i].Creator.Mandatory = oList[i].Creator.Mandatory;
        ReturnValue[i].Creator.OptionListId = oList[i].Creator.OptionListId;
        ReturnValue[i].Creator.ResourceId = oList[i].Creator.ResourceId;
        ReturnValue[i].Creator.Modifiable = oList[i].Creator.Modifiable;
        ReturnValue[i].Creator.FieldLabel = oList[i].Creator.FieldLabel;
        ReturnValue[i].Creator.FieldName = oList[i].Creator.FieldName;
        ReturnValue[i].Creator.Tag = oList[i].Creator.Tag;
        ReturnValue[i].Parent.MustBeUserOrGroupKey = oList[i].Parent.MustBeUserOrGroupKey;
        ReturnValue[i].Parent.MustBeUserKey = oList[i].Parent.MustBeUserKey;
        ReturnValue[i].Parent.MaximumCharacters = oList[i].Parent.MaximumCharacters;
        ReturnValue[i].Parent.MinimumCharacters = oList[i].Parent.MinimumCharacters;
        ReturnValue[i].Parent.Value = oList[i].Parent.Value;
        ReturnValue[i].Parent.Key = oList[i].Parent.Key;
        ReturnValue[i].Parent.OptionListDefined = oList[i].Parent.OptionListDefined;
        ReturnValue[i].Parent.OptionListExclusive = oList[i].Parent.OptionListExclusive;
        ReturnValue[i].Parent.Mandatory = oList[i].Parent.Mandatory;
        ReturnValue[i].Parent.OptionListId = oList[i].Parent.OptionListId;
        ReturnValue[i].Parent.ResourceId = oList[i].Parent.ResourceId;
        ReturnValue[i].Parent.Modifiable = oList[i].Parent.Modifiable;
        ReturnValue[i].Parent.FieldLabel = oList[i].Parent.FieldLabel;
        ReturnValue[i].Parent.FieldName = oList[i].Parent.FieldName;
        ReturnValue[i].Parent.Tag = oList[i].Parent.Tag;
        ReturnValue[i].ParentKey.MustBeUserOrGroupKey = oList[i].ParentKey.MustBeUserOrGroupKey;
        ReturnValue[i].ParentKey.MustBeUserKey = oList[i].ParentKey.MustBeUserKey;
        ReturnValue[i].ParentKey.MaximumCharacters = oList[i].ParentKey.MaximumCharacters;
        ReturnValue[i].ParentKey.MinimumCharacters = oList[i].ParentKey.MinimumCharacters;
        ReturnValue[i].ParentKey.Value = oList[i].ParentKey.Value;
        ReturnValue[i].ParentKey.Key = oList[i].ParentKey.Key;
        ReturnValue[i].ParentKey.OptionListDefined = oList[i].ParentKey.OptionListDefined;
        ReturnValue[i].ParentKey.OptionListExclusive = oList[i].ParentKey.OptionListExclusive;
        ReturnValue[i].ParentKey.Mandatory = oList[i].ParentKey.Mandatory;
        ReturnValue[i].ParentKey.OptionListId = oList[i].ParentKey.OptionListId;
        ReturnValue[i].ParentKey.ResourceId = oList[i].ParentKey.ResourceId;
        ReturnValue[i].ParentKey.Modifiable = oList[i].ParentKey.Modifiable;
        ReturnValue[i].ParentKey.FieldLabel = oList[i].ParentKey.FieldLabel;
        ReturnValue[i].ParentKey.FieldName = oList[i].ParentKey.FieldName;
        ReturnValue[i].ParentKey.Tag = oList[i].ParentKey.Tag;
        ReturnValue[i].ParentContactKey.MustBeUserOrGroupKey = oList[i].ParentContactKey.MustBeUserOrGroupKey;
        ReturnValue[i].ParentContactKey.MustBeUserKey = oList[i].ParentContactKey.MustBeUserKey;
        ReturnValue[i].ParentContactKey.MaximumCharacters = oList[i].ParentContactKey.MaximumCharacters;
        ReturnValue[i].ParentContactKey.MinimumCharacters = oList[i].ParentContactKey.MinimumCharacters;
        ReturnValue[i].ParentContactKey.Value = oList[i].ParentContactKey.Value;
        ReturnValue[i].ParentContactKey.Key = oList[i].ParentContactKey.Key;
        ReturnValue[i].ParentContactKey.OptionListDefined = oList[i].ParentContactKey.OptionListDefined;
        ReturnValue[i].ParentContactKey.OptionListExclusive = oList[i].ParentContactKey.OptionListExclusive;
        ReturnValue[i].ParentContactKey.Mandatory = oList[i].ParentContactKey.Mandatory;
        ReturnValue[i].ParentContactKey.OptionListId = oList[i].ParentContactKey.OptionListId;
        ReturnValue[i].ParentContactKey.ResourceId = oList[i].ParentContactKey.ResourceId;
        ReturnValue[i].ParentContactKey.Modifiable = oList[i].ParentContactKey.Modifiable;
        ReturnValue[i].ParentContactKey.FieldLabel = oList[i].ParentContactKey.FieldLabel;
        ReturnValue[i].ParentContactKey.FieldName = oList[i].ParentContactKey.FieldName;
        ReturnValue[i].ParentContactKey.Tag = oList[i].ParentContactKey.Tag;
        // PersonalActivity is the last sub-object group and uses the Value, MaximumValue and
        // MinimumValue shape. After it come the plain members of Task itself.
        ReturnValue[i].PersonalActivity.Value = oList[i].PersonalActivity.Value;
        ReturnValue[i].PersonalActivity.MaximumValue = oList[i].PersonalActivity.MaximumValue;
        ReturnValue[i].PersonalActivity.MinimumValue = oList[i].PersonalActivity.MinimumValue;
        ReturnValue[i].PersonalActivity.Key = oList[i].PersonalActivity.Key;
        ReturnValue[i].PersonalActivity.OptionListDefined = oList[i].PersonalActivity.OptionListDefined;
        ReturnValue[i].PersonalActivity.OptionListExclusive = oList[i].PersonalActivity.OptionListExclusive;
        ReturnValue[i].PersonalActivity.Mandatory = oList[i].PersonalActivity.Mandatory;
        ReturnValue[i].PersonalActivity.OptionListId = oList[i].PersonalActivity.OptionListId;
        ReturnValue[i].PersonalActivity.ResourceId = oList[i].PersonalActivity.ResourceId;
        ReturnValue[i].PersonalActivity.Modifiable = oList[i].PersonalActivity.Modifiable;
        ReturnValue[i].PersonalActivity.FieldLabel = oList[i].PersonalActivity.FieldLabel;
        ReturnValue[i].PersonalActivity.FieldName = oList[i].PersonalActivity.FieldName;
        ReturnValue[i].PersonalActivity.Tag = oList[i].PersonalActivity.Tag;
        // These four members sit directly on Task rather than on a sub-object, so each takes one
        // assignment. Together with the 284 group assignments, they make 288 copies per task.
        ReturnValue[i].IsModifiable = oList[i].IsModifiable;
        ReturnValue[i].IsTemplated = oList[i].IsTemplated;
        ReturnValue[i].IsScheduledActionPlanTask = oList[i].IsScheduledActionPlanTask;
        // The task's own Key is copied last. It is separate from the Key property that each
        // sub-object group carries.
        ReturnValue[i].Key = oList[i].Key;
      }
    }
    catch (MxException ex)
    {
      // Reaching this handler means the read or the copy stopped partway. The false return is the
      // caller's signal to read errMsg.
      ReturnCode = false;
      // A new ErrorMessage is created only here, which is why errMsg stays null on the success
      // path.
      errMsg = new ErrorMessage();
      // Detail is taken from ErrorDetail and Message from ErrorMessage. These pairings have to
      // stay matched if either type changes.
      errMsg.Detail = ex.ErrorDetail;
      errMsg.Message = ex.ErrorMessage;
    }
    // Only the MxException handler changes ReturnCode, so any path that reaches this return
    // without passing through it yields true.
    return ReturnCode;
  }
}
