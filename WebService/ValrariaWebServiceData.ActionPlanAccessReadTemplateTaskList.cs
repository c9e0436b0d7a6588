/*
 * Exposes a web method that reads the tasks of an action plan template for the session named by a
 * login string and returns them as a newly built Task array. Control runs from the address book
 * master to an ActionPlanAccess created for that login. That access object has label population
 * switched off and then reads the template task list for the plan key. Each source task is then
 * carried over into a new Task, one field object at a time and one property at a time. An
 * MxException becomes a false return plus an ErrorMessage, and any other exception leaves the
 * method unhandled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Marked as a web method, so the ASMX runtime publishes it as an operation. ReturnValue is
    /// ref, so the caller's array travels in and the rebuilt one travels back. errMsg is out and
    /// must be assigned on every path, which the null set at the top of the body guarantees.
    /// </summary>
    [System.Web.Services.WebMethod]
    public bool ActionPlanAccessReadTemplateTaskList(
        string sLoginString,
        string PlanKey,
        ref Task[] ReturnValue,
        out ErrorMessage errMsg) {
        // Success starts true and only the MxException handler lowers it, so both an empty
        // template list and a complete copy report true.
        bool Success = true;
        // errMsg stays null on success. It and the bool always agree, because both are changed
        // only in the catch block.
        errMsg = null;
        // Everything that can fail sits inside this try, from obtaining the data layer objects to
        // the last property assignment, so an MxException anywhere stops the rest of the copy.
        try {
        	// The address book master comes from a helper on this partial class and serves as the
        	// factory for the access object created next.
        	AddressBookMaster abm = GetAddressBookMaster();
            // The access object is created from the caller's login string, so the template read
            // that follows is made for that login.
            ActionPlanAccess actionPlanAccess = abm.CreateActionPlanAccess(sLoginString);
            // Label population is switched off before ReadTemplateTaskList is called, so the read
            // runs with it off, and the FieldLabel values it yields under this setting are the
            // ones passed on below.
            actionPlanAccess.PopulateFieldLabels = false;
            // The plan key is passed through unchanged. RetVal is counted and indexed by position
            // below, so the loop depends on TaskList offering Count and an integer indexer.
            TaskList RetVal = actionPlanAccess.ReadTemplateTaskList(PlanKey);
            // The output array is sized to the source count before filling and replaces whatever
            // array the caller sent in. For example, a template with three tasks yields slots 0 to
            // 2, and an empty template yields a zero-length array with Success still true.
            ReturnValue = new Task[RetVal.Count];
            // Each pass rebuilds the task at the same index, so output order matches the order in
            // which ReadTemplateTaskList returned the tasks.
            for (int i = 0; i < RetVal.Count; i++) {
                // A fresh Task is created per slot, and afterwards only the properties of its
                // field objects are assigned, never the objects themselves. The copy therefore
                // relies on the Task constructor having created RecordId, Owner and every other
                // field object; a null one would throw and escape, since only MxException is
                // caught.
                ReturnValue[i] = new Task();

                // RecordId has the range-bounded shape: Value with MaximumValue and MinimumValue,
                // followed by the ten metadata properties every field here shares, Key through
                // Tag. All thirteen are assigned one by one.
                ReturnValue[i].RecordId.Value = RetVal[i].RecordId.Value;
                ReturnValue[i].RecordId.MaximumValue = RetVal[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = RetVal[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = RetVal[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = RetVal[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = RetVal[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = RetVal[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = RetVal[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = RetVal[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = RetVal[i].RecordId.Modifiable;
                ReturnValue[i].RecordId.FieldLabel = RetVal[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = RetVal[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = RetVal[i].RecordId.Tag;

                // Owner has the character-bounded shape, fifteen properties in all: the two
                // must-be-key flags and the character limits, plus Value and the shared metadata.
                // The limits are carried over as they are, and nothing here checks Value against
                // them.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = RetVal[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = RetVal[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = RetVal[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = RetVal[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = RetVal[i].Owner.Value;
                ReturnValue[i].Owner.Key = RetVal[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = RetVal[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = RetVal[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = RetVal[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = RetVal[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = RetVal[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = RetVal[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = RetVal[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = RetVal[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = RetVal[i].Owner.Tag;

                // DateTime is the first of four date fields, with the same fifteen-property shape
                // as LeadDateTime, SnoozeEndDateTime and CreationDate. Most of its properties come
                // from the source task, but the pattern does not.
                ReturnValue[i].DateTime.NullPossible = RetVal[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = RetVal[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = RetVal[i].DateTime.DateValue;
                // Value is assigned after TimeValue and DateValue, here and in the other date
                // fields. Keep that order when editing, since reordering changes which setter runs
                // last.
                ReturnValue[i].DateTime.Value = RetVal[i].DateTime.Value;
                // MxDateTimePattern is read from the static member on Valraria.Data.MxDateTime,
                // not from RetVal[i]. Every date field in the result therefore carries that one
                // pattern, whatever the source field held.
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].DateTime.Key = RetVal[i].DateTime.Key;
                ReturnValue[i].DateTime.OptionListDefined = RetVal[i].DateTime.OptionListDefined;
                ReturnValue[i].DateTime.OptionListExclusive = RetVal[i].DateTime.OptionListExclusive;
                ReturnValue[i].DateTime.Mandatory = RetVal[i].DateTime.Mandatory;
                ReturnValue[i].DateTime.OptionListId = RetVal[i].DateTime.OptionListId;
                ReturnValue[i].DateTime.ResourceId = RetVal[i].DateTime.ResourceId;
                ReturnValue[i].DateTime.Modifiable = RetVal[i].DateTime.Modifiable;
                ReturnValue[i].DateTime.FieldLabel = RetVal[i].DateTime.FieldLabel;
                ReturnValue[i].DateTime.FieldName = RetVal[i].DateTime.FieldName;
                ReturnValue[i].DateTime.Tag = RetVal[i].DateTime.Tag;

                // ScheduledTime has the character-bounded shape rather than the date shape, so the
                // date properties and the static pattern are not involved for it. Changing its
                // field type means rewriting this block.
                ReturnValue[i].ScheduledTime.MustBeUserOrGroupKey = RetVal[i].ScheduledTime.MustBeUserOrGroupKey;
                ReturnValue[i].ScheduledTime.MustBeUserKey = RetVal[i].ScheduledTime.MustBeUserKey;
                ReturnValue[i].ScheduledTime.MaximumCharacters = RetVal[i].ScheduledTime.MaximumCharacters;
                ReturnValue[i].ScheduledTime.MinimumCharacters = RetVal[i].ScheduledTime.MinimumCharacters;
                ReturnValue[i].ScheduledTime.Value = RetVal[i].ScheduledTime.Value;
                ReturnValue[i].ScheduledTime.Key = RetVal[i].ScheduledTime.Key;
                ReturnValue[i].ScheduledTime.OptionListDefined = RetVal[i].ScheduledTime.OptionListDefined;
                ReturnValue[i].ScheduledTime.OptionListExclusive = RetVal[i].ScheduledTime.OptionListExclusive;
                ReturnValue[i].ScheduledTime.Mandatory = RetVal[i].ScheduledTime.Mandatory;
                ReturnValue[i].ScheduledTime.OptionListId = RetVal[i].ScheduledTime.OptionListId;
                ReturnValue[i].ScheduledTime.ResourceId = RetVal[i].ScheduledTime.ResourceId;
                ReturnValue[i].ScheduledTime.Modifiable = RetVal[i].ScheduledTime.Modifiable;
                ReturnValue[i].ScheduledTime.FieldLabel = RetVal[i].ScheduledTime.FieldLabel;
                ReturnValue[i].ScheduledTime.FieldName = RetVal[i].ScheduledTime.FieldName;
                ReturnValue[i].ScheduledTime.Tag = RetVal[i].ScheduledTime.Tag;

                // DateOffset and DateOffsetUnit are carried over as two separate range-bounded
                // fields. Nothing here combines them with DateTime or checks Value against
                // MinimumValue and MaximumValue.
                ReturnValue[i].DateOffset.Value = RetVal[i].DateOffset.Value;
                ReturnValue[i].DateOffset.MaximumValue = RetVal[i].DateOffset.MaximumValue;
                ReturnValue[i].DateOffset.MinimumValue = RetVal[i].DateOffset.MinimumValue;
                ReturnValue[i].DateOffset.Key = RetVal[i].DateOffset.Key;
                ReturnValue[i].DateOffset.OptionListDefined = RetVal[i].DateOffset.OptionListDefined;
                ReturnValue[i].DateOffset.OptionListExclusive = RetVal[i].DateOffset.OptionListExclusive;
                ReturnValue[i].DateOffset.Mandatory = RetVal[i].DateOffset.Mandatory;
                ReturnValue[i].DateOffset.OptionListId = RetVal[i].DateOffset.OptionListId;
                ReturnValue[i].DateOffset.ResourceId = RetVal[i].DateOffset.ResourceId;
                ReturnValue[i].DateOffset.Modifiable = RetVal[i].DateOffset.Modifiable;
                ReturnValue[i].DateOffset.FieldLabel = RetVal[i].DateOffset.FieldLabel;
                ReturnValue[i].DateOffset.FieldName = RetVal[i].DateOffset.FieldName;
                ReturnValue[i].DateOffset.Tag = RetVal[i].DateOffset.Tag;

                // The unit is assigned in full, bounds and option list settings included, so a
                // client sees the same thirteen properties for it as for DateOffset.
                ReturnValue[i].DateOffsetUnit.Value = RetVal[i].DateOffsetUnit.Value;
                ReturnValue[i].DateOffsetUnit.MaximumValue = RetVal[i].DateOffsetUnit.MaximumValue;
                ReturnValue[i].DateOffsetUnit.MinimumValue = RetVal[i].DateOffsetUnit.MinimumValue;
                ReturnValue[i].DateOffsetUnit.Key = RetVal[i].DateOffsetUnit.Key;
                ReturnValue[i].DateOffsetUnit.OptionListDefined = RetVal[i].DateOffsetUnit.OptionListDefined;
                ReturnValue[i].DateOffsetUnit.OptionListExclusive = RetVal[i].DateOffsetUnit.OptionListExclusive;
                ReturnValue[i].DateOffsetUnit.Mandatory = RetVal[i].DateOffsetUnit.Mandatory;
                ReturnValue[i].DateOffsetUnit.OptionListId = RetVal[i].DateOffsetUnit.OptionListId;
                ReturnValue[i].DateOffsetUnit.ResourceId = RetVal[i].DateOffsetUnit.ResourceId;
                ReturnValue[i].DateOffsetUnit.Modifiable = RetVal[i].DateOffsetUnit.Modifiable;
                ReturnValue[i].DateOffsetUnit.FieldLabel = RetVal[i].DateOffsetUnit.FieldLabel;
                ReturnValue[i].DateOffsetUnit.FieldName = RetVal[i].DateOffsetUnit.FieldName;
                ReturnValue[i].DateOffsetUnit.Tag = RetVal[i].DateOffsetUnit.Tag;

                // LeadDateTime repeats the date-field sequence and again takes MxDateTimePattern
                // from the static member rather than from the source task.
                ReturnValue[i].LeadDateTime.NullPossible = RetVal[i].LeadDateTime.NullPossible;
                ReturnValue[i].LeadDateTime.TimeValue = RetVal[i].LeadDateTime.TimeValue;
                ReturnValue[i].LeadDateTime.DateValue = RetVal[i].LeadDateTime.DateValue;
                ReturnValue[i].LeadDateTime.Value = RetVal[i].LeadDateTime.Value;
                ReturnValue[i].LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].LeadDateTime.Key = RetVal[i].LeadDateTime.Key;
                ReturnValue[i].LeadDateTime.OptionListDefined = RetVal[i].LeadDateTime.OptionListDefined;
                ReturnValue[i].LeadDateTime.OptionListExclusive = RetVal[i].LeadDateTime.OptionListExclusive;
                ReturnValue[i].LeadDateTime.Mandatory = RetVal[i].LeadDateTime.Mandatory;
                ReturnValue[i].LeadDateTime.OptionListId = RetVal[i].LeadDateTime.OptionListId;
                ReturnValue[i].LeadDateTime.ResourceId = RetVal[i].LeadDateTime.ResourceId;
                ReturnValue[i].LeadDateTime.Modifiable = RetVal[i].LeadDateTime.Modifiable;
                ReturnValue[i].LeadDateTime.FieldLabel = RetVal[i].LeadDateTime.FieldLabel;
                ReturnValue[i].LeadDateTime.FieldName = RetVal[i].LeadDateTime.FieldName;
                ReturnValue[i].LeadDateTime.Tag = RetVal[i].LeadDateTime.Tag;

                // SnoozeEndDateTime follows the same sequence. A new date property has to be added
                // by hand to all four date blocks, because each block is written out separately.
                ReturnValue[i].SnoozeEndDateTime.NullPossible = RetVal[i].SnoozeEndDateTime.NullPossible;
                ReturnValue[i].SnoozeEndDateTime.TimeValue = RetVal[i].SnoozeEndDateTime.TimeValue;
                ReturnValue[i].SnoozeEndDateTime.DateValue = RetVal[i].SnoozeEndDateTime.DateValue;
                ReturnValue[i].SnoozeEndDateTime.Value = RetVal[i].SnoozeEndDateTime.Value;
                ReturnValue[i].SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].SnoozeEndDateTime.Key = RetVal[i].SnoozeEndDateTime.Key;
                ReturnValue[i].SnoozeEndDateTime.OptionListDefined = RetVal[i].SnoozeEndDateTime.OptionListDefined;
                ReturnValue[i].SnoozeEndDateTime.OptionListExclusive = RetVal[i].SnoozeEndDateTime.OptionListExclusive;
                ReturnValue[i].SnoozeEndDateTime.Mandatory = RetVal[i].SnoozeEndDateTime.Mandatory;
                ReturnValue[i].SnoozeEndDateTime.OptionListId = RetVal[i].SnoozeEndDateTime.OptionListId;
                ReturnValue[i].SnoozeEndDateTime.ResourceId = RetVal[i].SnoozeEndDateTime.ResourceId;
                ReturnValue[i].SnoozeEndDateTime.Modifiable = RetVal[i].SnoozeEndDateTime.Modifiable;
                ReturnValue[i].SnoozeEndDateTime.FieldLabel = RetVal[i].SnoozeEndDateTime.FieldLabel;
                ReturnValue[i].SnoozeEndDateTime.FieldName = RetVal[i].SnoozeEndDateTime.FieldName;
                ReturnValue[i].SnoozeEndDateTime.Tag = RetVal[i].SnoozeEndDateTime.Tag;

                // LeadMinutes is a range-bounded field kept apart from LeadDateTime. The two are
                // assigned independently, and nothing here derives one from the other.
                ReturnValue[i].LeadMinutes.Value = RetVal[i].LeadMinutes.Value;
                ReturnValue[i].LeadMinutes.MaximumValue = RetVal[i].LeadMinutes.MaximumValue;
                ReturnValue[i].LeadMinutes.MinimumValue = RetVal[i].LeadMinutes.MinimumValue;
                ReturnValue[i].LeadMinutes.Key = RetVal[i].LeadMinutes.Key;
                ReturnValue[i].LeadMinutes.OptionListDefined = RetVal[i].LeadMinutes.OptionListDefined;
                ReturnValue[i].LeadMinutes.OptionListExclusive = RetVal[i].LeadMinutes.OptionListExclusive;
                ReturnValue[i].LeadMinutes.Mandatory = RetVal[i].LeadMinutes.Mandatory;
                ReturnValue[i].LeadMinutes.OptionListId = RetVal[i].LeadMinutes.OptionListId;
                ReturnValue[i].LeadMinutes.ResourceId = RetVal[i].LeadMinutes.ResourceId;
                ReturnValue[i].LeadMinutes.Modifiable = RetVal[i].LeadMinutes.Modifiable;
                ReturnValue[i].LeadMinutes.FieldLabel = RetVal[i].LeadMinutes.FieldLabel;
                ReturnValue[i].LeadMinutes.FieldName = RetVal[i].LeadMinutes.FieldName;
                ReturnValue[i].LeadMinutes.Tag = RetVal[i].LeadMinutes.Tag;

                // Priority has the character-bounded shape. Its MustBeUserOrGroupKey and
                // MustBeUserKey flags travel with it exactly as they do for Owner and Creator.
                ReturnValue[i].Priority.MustBeUserOrGroupKey = RetVal[i].Priority.MustBeUserOrGroupKey;
                ReturnValue[i].Priority.MustBeUserKey = RetVal[i].Priority.MustBeUserKey;
                ReturnValue[i].Priority.MaximumCharacters = RetVal[i].Priority.MaximumCharacters;
                ReturnValue[i].Priority.MinimumCharacters = RetVal[i].Priority.MinimumCharacters;
                ReturnValue[i].Priority.Value = RetVal[i].Priority.Value;
                ReturnValue[i].Priority.Key = RetVal[i].Priority.Key;
                ReturnValue[i].Priority.OptionListDefined = RetVal[i].Priority.OptionListDefined;
                ReturnValue[i].Priority.OptionListExclusive = RetVal[i].Priority.OptionListExclusive;
                ReturnValue[i].Priority.Mandatory = RetVal[i].Priority.Mandatory;
                ReturnValue[i].Priority.OptionListId = RetVal[i].Priority.OptionListId;
                ReturnValue[i].Priority.ResourceId = RetVal[i].Priority.ResourceId;
                ReturnValue[i].Priority.Modifiable = RetVal[i].Priority.Modifiable;
                ReturnValue[i].Priority.FieldLabel = RetVal[i].Priority.FieldLabel;
                ReturnValue[i].Priority.FieldName = RetVal[i].Priority.FieldName;
                ReturnValue[i].Priority.Tag = RetVal[i].Priority.Tag;

                // Completed, Alarm, IconType and PersonalActivity are all range-bounded. Each of
                // their blocks assigns the same thirteen properties in the same order as RecordId.
                ReturnValue[i].Completed.Value = RetVal[i].Completed.Value;
                ReturnValue[i].Completed.MaximumValue = RetVal[i].Completed.MaximumValue;
                ReturnValue[i].Completed.MinimumValue = RetVal[i].Completed.MinimumValue;
                ReturnValue[i].Completed.Key = RetVal[i].Completed.Key;
                ReturnValue[i].Completed.OptionListDefined = RetVal[i].Completed.OptionListDefined;
                ReturnValue[i].Completed.OptionListExclusive = RetVal[i].Completed.OptionListExclusive;
                ReturnValue[i].Completed.Mandatory = RetVal[i].Completed.Mandatory;
                ReturnValue[i].Completed.OptionListId = RetVal[i].Completed.OptionListId;
                ReturnValue[i].Completed.ResourceId = RetVal[i].Completed.ResourceId;
                ReturnValue[i].Completed.Modifiable = RetVal[i].Completed.Modifiable;
                ReturnValue[i].Completed.FieldLabel = RetVal[i].Completed.FieldLabel;
                ReturnValue[i].Completed.FieldName = RetVal[i].Completed.FieldName;
                ReturnValue[i].Completed.Tag = RetVal[i].Completed.Tag;

                // Alarm is assigned on its own. This method creates no link between it and
                // LeadMinutes or LeadDateTime.
                ReturnValue[i].Alarm.Value = RetVal[i].Alarm.Value;
                ReturnValue[i].Alarm.MaximumValue = RetVal[i].Alarm.MaximumValue;
                ReturnValue[i].Alarm.MinimumValue = RetVal[i].Alarm.MinimumValue;
                ReturnValue[i].Alarm.Key = RetVal[i].Alarm.Key;
                ReturnValue[i].Alarm.OptionListDefined = RetVal[i].Alarm.OptionListDefined;
                ReturnValue[i].Alarm.OptionListExclusive = RetVal[i].Alarm.OptionListExclusive;
                ReturnValue[i].Alarm.Mandatory = RetVal[i].Alarm.Mandatory;
                ReturnValue[i].Alarm.OptionListId = RetVal[i].Alarm.OptionListId;
                ReturnValue[i].Alarm.ResourceId = RetVal[i].Alarm.ResourceId;
                ReturnValue[i].Alarm.Modifiable = RetVal[i].Alarm.Modifiable;
                ReturnValue[i].Alarm.FieldLabel = RetVal[i].Alarm.FieldLabel;
                ReturnValue[i].Alarm.FieldName = RetVal[i].Alarm.FieldName;
                ReturnValue[i].Alarm.Tag = RetVal[i].Alarm.Tag;

                // IconType's bounds and option list settings come across unchanged, so a client
                // gets MinimumValue and MaximumValue exactly as read from the template.
                ReturnValue[i].IconType.Value = RetVal[i].IconType.Value;
                ReturnValue[i].IconType.MaximumValue = RetVal[i].IconType.MaximumValue;
                ReturnValue[i].IconType.MinimumValue = RetVal[i].IconType.MinimumValue;
                ReturnValue[i].IconType.Key = RetVal[i].IconType.Key;
                ReturnValue[i].IconType.OptionListDefined = RetVal[i].IconType.OptionListDefined;
                ReturnValue[i].IconType.OptionListExclusive = RetVal[i].IconType.OptionListExclusive;
                ReturnValue[i].IconType.Mandatory = RetVal[i].IconType.Mandatory;
                ReturnValue[i].IconType.OptionListId = RetVal[i].IconType.OptionListId;
                ReturnValue[i].IconType.ResourceId = RetVal[i].IconType.ResourceId;
                ReturnValue[i].IconType.Modifiable = RetVal[i].IconType.Modifiable;
                ReturnValue[i].IconType.FieldLabel = RetVal[i].IconType.FieldLabel;
                ReturnValue[i].IconType.FieldName = RetVal[i].IconType.FieldName;
                ReturnValue[i].IconType.Tag = RetVal[i].IconType.Tag;

                // Text carries its MaximumCharacters and MinimumCharacters with it, and nothing
                // here trims Value or checks it against them.
                ReturnValue[i].Text.MustBeUserOrGroupKey = RetVal[i].Text.MustBeUserOrGroupKey;
                ReturnValue[i].Text.MustBeUserKey = RetVal[i].Text.MustBeUserKey;
                ReturnValue[i].Text.MaximumCharacters = RetVal[i].Text.MaximumCharacters;
                ReturnValue[i].Text.MinimumCharacters = RetVal[i].Text.MinimumCharacters;
                ReturnValue[i].Text.Value = RetVal[i].Text.Value;
                ReturnValue[i].Text.Key = RetVal[i].Text.Key;
                ReturnValue[i].Text.OptionListDefined = RetVal[i].Text.OptionListDefined;
                ReturnValue[i].Text.OptionListExclusive = RetVal[i].Text.OptionListExclusive;
                ReturnValue[i].Text.Mandatory = RetVal[i].Text.Mandatory;
                ReturnValue[i].Text.OptionListId = RetVal[i].Text.OptionListId;
                ReturnValue[i].Text.ResourceId = RetVal[i].Text.ResourceId;
                ReturnValue[i].Text.Modifiable = RetVal[i].Text.Modifiable;
                ReturnValue[i].Text.FieldLabel = RetVal[i].Text.FieldLabel;
                ReturnValue[i].Text.FieldName = RetVal[i].Text.FieldName;
                ReturnValue[i].Text.Tag = RetVal[i].Text.Tag;

                // CreationDate is the last date field. Like the other three, it receives the
                // static pattern in place of its own.
                ReturnValue[i].CreationDate.NullPossible = RetVal[i].CreationDate.NullPossible;
                ReturnValue[i].CreationDate.TimeValue = RetVal[i].CreationDate.TimeValue;
                ReturnValue[i].CreationDate.DateValue = RetVal[i].CreationDate.DateValue;
                ReturnValue[i].CreationDate.Value = RetVal[i].CreationDate.Value;
                ReturnValue[i].CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].CreationDate.Key = RetVal[i].CreationDate.Key;
                ReturnValue[i].CreationDate.OptionListDefined = RetVal[i].CreationDate.OptionListDefined;
                ReturnValue[i].CreationDate.OptionListExclusive = RetVal[i].CreationDate.OptionListExclusive;
                ReturnValue[i].CreationDate.Mandatory = RetVal[i].CreationDate.Mandatory;
                ReturnValue[i].CreationDate.OptionListId = RetVal[i].CreationDate.OptionListId;
                ReturnValue[i].CreationDate.ResourceId = RetVal[i].CreationDate.ResourceId;
                ReturnValue[i].CreationDate.Modifiable = RetVal[i].CreationDate.Modifiable;
                ReturnValue[i].CreationDate.FieldLabel = RetVal[i].CreationDate.FieldLabel;
                ReturnValue[i].CreationDate.FieldName = RetVal[i].CreationDate.FieldName;
                ReturnValue[i].CreationDate.Tag = RetVal[i].CreationDate.Tag;

                // Creator, Parent, ParentKey and ParentContactKey all have the character-bounded
                // shape. Each takes fifteen properties in the same order as Owner.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = RetVal[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = RetVal[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = RetVal[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = RetVal[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = RetVal[i].Creator.Value;
                ReturnValue[i].Creator.Key = RetVal[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = RetVal[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = RetVal[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = RetVal[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = RetVal[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = RetVal[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = RetVal[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = RetVal[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = RetVal[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = RetVal[i].Creator.Tag;

                // Parent and ParentKey are separate field objects and are assigned separately, so
                // each keeps its own Value and metadata.
                ReturnValue[i].Parent.MustBeUserOrGroupKey = RetVal[i].Parent.MustBeUserOrGroupKey;
                ReturnValue[i].Parent.MustBeUserKey = RetVal[i].Parent.MustBeUserKey;
                ReturnValue[i].Parent.MaximumCharacters = RetVal[i].Parent.MaximumCharacters;
                ReturnValue[i].Parent.MinimumCharacters = RetVal[i].Parent.MinimumCharacters;
                ReturnValue[i].Parent.Value = RetVal[i].Parent.Value;
                ReturnValue[i].Parent.Key = RetVal[i].Parent.Key;
                ReturnValue[i].Parent.OptionListDefined = RetVal[i].Parent.OptionListDefined;
                ReturnValue[i].Parent.OptionListExclusive = RetVal[i].Parent.OptionListExclusive;
                ReturnValue[i].Parent.Mandatory = RetVal[i].Parent.Mandatory;
                ReturnValue[i].Parent.OptionListId = RetVal[i].Parent.OptionListId;
                ReturnValue[i].Parent.ResourceId = RetVal[i].Parent.ResourceId;
                ReturnValue[i].Parent.Modifiable = RetVal[i].Parent.Modifiable;
                ReturnValue[i].Parent.FieldLabel = RetVal[i].Parent.FieldLabel;
                ReturnValue[i].Parent.FieldName = RetVal[i].Parent.FieldName;
                ReturnValue[i].Parent.Tag = RetVal[i].Parent.Tag;

                // ParentKey's Value is assigned directly from the source, with no lookup against
                // other tasks in the list.
                ReturnValue[i].ParentKey.MustBeUserOrGroupKey = RetVal[i].ParentKey.MustBeUserOrGroupKey;
                ReturnValue[i].ParentKey.MustBeUserKey = RetVal[i].ParentKey.MustBeUserKey;
                ReturnValue[i].ParentKey.MaximumCharacters = RetVal[i].ParentKey.MaximumCharacters;
                ReturnValue[i].ParentKey.MinimumCharacters = RetVal[i].ParentKey.MinimumCharacters;
                ReturnValue[i].ParentKey.Value = RetVal[i].ParentKey.Value;
                ReturnValue[i].ParentKey.Key = RetVal[i].ParentKey.Key;
                ReturnValue[i].ParentKey.OptionListDefined = RetVal[i].ParentKey.OptionListDefined;
                ReturnValue[i].ParentKey.OptionListExclusive = RetVal[i].ParentKey.OptionListExclusive;
                ReturnValue[i].ParentKey.Mandatory = RetVal[i].ParentKey.Mandatory;
                ReturnValue[i].ParentKey.OptionListId = RetVal[i].ParentKey.OptionListId;
                ReturnValue[i].ParentKey.ResourceId = RetVal[i].ParentKey.ResourceId;
                ReturnValue[i].ParentKey.Modifiable = RetVal[i].ParentKey.Modifiable;
                ReturnValue[i].ParentKey.FieldLabel = RetVal[i].ParentKey.FieldLabel;
                ReturnValue[i].ParentKey.FieldName = RetVal[i].ParentKey.FieldName;
                ReturnValue[i].ParentKey.Tag = RetVal[i].ParentKey.Tag;

                // ParentContactKey is handled like the other key-style fields. Each output task is
                // built only from the source task at the same index.
                ReturnValue[i].ParentContactKey.MustBeUserOrGroupKey = RetVal[i].ParentContactKey.MustBeUserOrGroupKey;
                ReturnValue[i].ParentContactKey.MustBeUserKey = RetVal[i].ParentContactKey.MustBeUserKey;
                ReturnValue[i].ParentContactKey.MaximumCharacters = RetVal[i].ParentContactKey.MaximumCharacters;
                ReturnValue[i].ParentContactKey.MinimumCharacters = RetVal[i].ParentContactKey.MinimumCharacters;
                ReturnValue[i].ParentContactKey.Value = RetVal[i].ParentContactKey.Value;
                ReturnValue[i].ParentContactKey.Key = RetVal[i].ParentContactKey.Key;
                ReturnValue[i].ParentContactKey.OptionListDefined = RetVal[i].ParentContactKey.OptionListDefined;
                ReturnValue[i].ParentContactKey.OptionListExclusive = RetVal[i].ParentContactKey.OptionListExclusive;
                ReturnValue[i].ParentContactKey.Mandatory = RetVal[i].ParentContactKey.Mandatory;
                ReturnValue[i].ParentContactKey.OptionListId = RetVal[i].ParentContactKey.OptionListId;
                ReturnValue[i].ParentContactKey.ResourceId = RetVal[i].ParentContactKey.ResourceId;
                ReturnValue[i].ParentContactKey.Modifiable = RetVal[i].ParentContactKey.Modifiable;
                ReturnValue[i].ParentContactKey.FieldLabel = RetVal[i].ParentContactKey.FieldLabel;
                ReturnValue[i].ParentContactKey.FieldName = RetVal[i].ParentContactKey.FieldName;
                ReturnValue[i].ParentContactKey.Tag = RetVal[i].ParentContactKey.Tag;

                // PersonalActivity is the last field object. After it come values that belong to
                // the task itself rather than to a field object.
                ReturnValue[i].PersonalActivity.Value = RetVal[i].PersonalActivity.Value;
                ReturnValue[i].PersonalActivity.MaximumValue = RetVal[i].PersonalActivity.MaximumValue;
                ReturnValue[i].PersonalActivity.MinimumValue = RetVal[i].PersonalActivity.MinimumValue;
                ReturnValue[i].PersonalActivity.Key = RetVal[i].PersonalActivity.Key;
                ReturnValue[i].PersonalActivity.OptionListDefined = RetVal[i].PersonalActivity.OptionListDefined;
                ReturnValue[i].PersonalActivity.OptionListExclusive = RetVal[i].PersonalActivity.OptionListExclusive;
                ReturnValue[i].PersonalActivity.Mandatory = RetVal[i].PersonalActivity.Mandatory;
                ReturnValue[i].PersonalActivity.OptionListId = RetVal[i].PersonalActivity.OptionListId;
                ReturnValue[i].PersonalActivity.ResourceId = RetVal[i].PersonalActivity.ResourceId;
                ReturnValue[i].PersonalActivity.Modifiable = RetVal[i].PersonalActivity.Modifiable;
                ReturnValue[i].PersonalActivity.FieldLabel = RetVal[i].PersonalActivity.FieldLabel;
                ReturnValue[i].PersonalActivity.FieldName = RetVal[i].PersonalActivity.FieldName;
                ReturnValue[i].PersonalActivity.Tag = RetVal[i].PersonalActivity.Tag;

                // These three flags sit on the task itself, so they are assigned directly.
                // IsModifiable is distinct from the Modifiable property each field object carried
                // above.
                ReturnValue[i].IsModifiable = RetVal[i].IsModifiable;
                ReturnValue[i].IsTemplated = RetVal[i].IsTemplated;
                ReturnValue[i].IsScheduledActionPlanTask = RetVal[i].IsScheduledActionPlanTask;

                // The task's own Key is assigned last and is separate from RecordId.Key, which was
                // set in the first block.
                ReturnValue[i].Key = RetVal[i].Key;
            }
        }
        catch (MxException mxex) {
            // ReturnValue is not reset on failure. If the error came before the array was
            // allocated, it still holds the caller's array. If it came mid-loop, it holds the new
            // array partly filled: with three tasks and a failure at index 1, slot 0 is complete,
            // slot 1 is partly set and slot 2 is null.
            Success = false;
            // A new ErrorMessage is built on each failure, so errMsg is non-null exactly when
            // Success is false.
            errMsg = new ErrorMessage();
            // Detail and Message are taken from the exception's ErrorDetail and ErrorMessage
            // properties, not from the base Exception.Message.
            errMsg.Detail = mxex.ErrorDetail;
            errMsg.Message = mxex.ErrorMessage;
        }
        // The bool is the main success signal. Read ReturnValue only when it is true, given the
        // partial states a failure can leave behind.
        return Success;
    }
}
