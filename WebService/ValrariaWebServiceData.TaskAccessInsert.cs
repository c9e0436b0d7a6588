/*
 * Saves a new task for a SOAP client by translating the client's Task onto a Valraria.Data.Task
 * field by field, inserting it through a TaskAccess created for the login string, and then
 * translating the stored object back onto the same ref parameter. Input goes through a gate for
 * each field: a value is accepted only where the freshly built record marks that field modifiable,
 * and string and date parts are also skipped when they are null or empty. The return trip has no
 * gate. It carries each field's value together with its constraints: ranges, character limits,
 * option-list flags, mandatory flags and labels. The twenty fields come in three shapes,
 * range-type, string-type and date-type, and each shape is handled the same way in both
 * directions.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Creates a task under the given keys from the caller's values and returns true. On success
    /// pTask is overwritten with the stored task, including per-field metadata, so the caller sees
    /// what was actually saved. On a Valraria.Data.MxException it returns false, errMsg carries
    /// the message and detail, and pTask is left as the caller sent it. Any other exception is not
    /// caught and propagates as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool TaskAccessInsert(string sLoginString, ref Task pTask, string sParentKey, string sSecondaryKey, out ErrorMessage errMsg)
    {
        // Starts true and is cleared only in the catch, so the method reports failure only through
        // the data layer's own exception type.
        bool success = true;
        // An out parameter must be assigned on every path. Null here stays null on success, so a
        // non-null errMsg marks the failure path.
        errMsg = null;

        // One try block spans the copy-in, the Insert and the copy-back. An MxException raised
        // anywhere in the block is therefore reported the same way as one raised by Insert.
        try
        {
            // Called once per request. The master is used only to create the TaskAccess, and the
            // local is not kept past this method.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The access object is bound to sLoginString and is the only channel through which the
            // task is persisted. mxTask is built separately and handed to it at Insert.
            TaskAccess taskAccess = addressBookMaster.CreateTaskAccess(sLoginString);
            // The flag is set before Insert runs, so it is in effect for that call. FieldLabel is
            // still copied back for every field below, taking whatever mxTask holds afterwards.
            taskAccess.PopulateFieldLabels = false;
            // The new record's parent and secondary keys come only from the two string arguments.
            // pTask.ParentKey is applied later as a separate field, and only when it is modifiable
            // and non-empty.
            Valraria.Data.Task mxTask = new Valraria.Data.Task(sParentKey, sSecondaryKey);
            // Every field block asks the freshly constructed mxTask, not the caller, whether the
            // field may be set. When it may not, both the caller's value and its Tag are dropped
            // and the constructor's state stands.
            if (mxTask.RecordId.Modifiable)
            {
                // RecordId is range-type: it reports MaximumValue and MinimumValue on the way
                // back. Like every range-type field, its Value is copied with no emptiness check,
                // so whatever the caller sent replaces the constructor's value.
                mxTask.RecordId.Value = pTask.RecordId.Value;
                mxTask.RecordId.Tag = pTask.RecordId.Tag;
            }
            // Owner is the first string-type field. String-type fields apply Value only when it is
            // non-empty, so a blank from the caller cannot clear a value set by the constructor.
            if (mxTask.Owner.Modifiable)
            {
                // Example: if Owner.Value arrives null or empty, mxTask.Owner.Value keeps its
                // constructed value, yet Owner.Tag is still taken from the caller on the next
                // line. A non-empty value replaces the constructed one.
                if (pTask.Owner.Value != null && pTask.Owner.Value != "")
                    mxTask.Owner.Value = pTask.Owner.Value;
                // Tag sits outside the emptiness check, so the caller's Tag, even a null one,
                // always overwrites the constructed Tag when the field is modifiable.
                mxTask.Owner.Tag = pTask.Owner.Tag;
            }
            // Date-type fields accept three separate inputs, and each is skipped on its own when
            // null or empty. A caller sending only DateValue causes only the DateValue setter to
            // run for this field.
            if (mxTask.DateTime.Modifiable)
            {
                if (pTask.DateTime.TimeValue != null && pTask.DateTime.TimeValue != "")
                    mxTask.DateTime.TimeValue = pTask.DateTime.TimeValue;
                if (pTask.DateTime.DateValue != null && pTask.DateTime.DateValue != "")
                    mxTask.DateTime.DateValue = pTask.DateTime.DateValue;
                // Value is written last in the block. When a caller fills all three parts, the
                // combined Value assignment is the final write to the field.
                if (pTask.DateTime.Value != null && pTask.DateTime.Value != "")
                    mxTask.DateTime.Value = pTask.DateTime.Value;
                mxTask.DateTime.Tag = pTask.DateTime.Tag;
            }
            // ScheduledTime is handled as a string-type field, not a date-type one: it takes one
            // Value with an emptiness check, and on the way back it reports character limits
            // instead of date parts.
            if (mxTask.ScheduledTime.Modifiable)
            {
                if (pTask.ScheduledTime.Value != null && pTask.ScheduledTime.Value != "")
                    mxTask.ScheduledTime.Value = pTask.ScheduledTime.Value;
                mxTask.ScheduledTime.Tag = pTask.ScheduledTime.Tag;
            }
            // DateOffset is range-type, so Value and Tag are both copied unconditionally once the
            // gate passes.
            if (mxTask.DateOffset.Modifiable)
            {
                mxTask.DateOffset.Value = pTask.DateOffset.Value;
                mxTask.DateOffset.Tag = pTask.DateOffset.Tag;
            }
            // DateOffsetUnit follows the same unconditional range-type copy as DateOffset just
            // above.
            if (mxTask.DateOffsetUnit.Modifiable)
            {
                mxTask.DateOffsetUnit.Value = pTask.DateOffsetUnit.Value;
                mxTask.DateOffsetUnit.Tag = pTask.DateOffsetUnit.Tag;
            }
            // LeadDateTime follows the date-type rule: time, then date, then combined value, each
            // applied only when non-empty.
            if (mxTask.LeadDateTime.Modifiable)
            {
                if (pTask.LeadDateTime.TimeValue != null && pTask.LeadDateTime.TimeValue != "")
                    mxTask.LeadDateTime.TimeValue = pTask.LeadDateTime.TimeValue;
                if (pTask.LeadDateTime.DateValue != null && pTask.LeadDateTime.DateValue != "")
                    mxTask.LeadDateTime.DateValue = pTask.LeadDateTime.DateValue;
                if (pTask.LeadDateTime.Value != null && pTask.LeadDateTime.Value != "")
                    mxTask.LeadDateTime.Value = pTask.LeadDateTime.Value;
                mxTask.LeadDateTime.Tag = pTask.LeadDateTime.Tag;
            }
            // SnoozeEndDateTime uses the same three-part, non-empty-only copy as the other
            // date-type fields.
            if (mxTask.SnoozeEndDateTime.Modifiable)
            {
                if (pTask.SnoozeEndDateTime.TimeValue != null && pTask.SnoozeEndDateTime.TimeValue != "")
                    mxTask.SnoozeEndDateTime.TimeValue = pTask.SnoozeEndDateTime.TimeValue;
                if (pTask.SnoozeEndDateTime.DateValue != null && pTask.SnoozeEndDateTime.DateValue != "")
                    mxTask.SnoozeEndDateTime.DateValue = pTask.SnoozeEndDateTime.DateValue;
                if (pTask.SnoozeEndDateTime.Value != null && pTask.SnoozeEndDateTime.Value != "")
                    mxTask.SnoozeEndDateTime.Value = pTask.SnoozeEndDateTime.Value;
                mxTask.SnoozeEndDateTime.Tag = pTask.SnoozeEndDateTime.Tag;
            }
            // LeadMinutes is range-type, so the caller's value is applied as sent with no
            // emptiness test.
            if (mxTask.LeadMinutes.Modifiable)
            {
                mxTask.LeadMinutes.Value = pTask.LeadMinutes.Value;
                mxTask.LeadMinutes.Tag = pTask.LeadMinutes.Tag;
            }
            // Priority is string-type: a null or empty priority from the caller leaves the
            // constructed priority in place.
            if (mxTask.Priority.Modifiable)
            {
                if (pTask.Priority.Value != null && pTask.Priority.Value != "")
                    mxTask.Priority.Value = pTask.Priority.Value;
                mxTask.Priority.Tag = pTask.Priority.Tag;
            }
            // Completed is range-type, so the caller's value always replaces the constructed one
            // when the field is modifiable.
            if (mxTask.Completed.Modifiable)
            {
                mxTask.Completed.Value = pTask.Completed.Value;
                mxTask.Completed.Tag = pTask.Completed.Tag;
            }
            // Alarm is range-type and is copied unconditionally inside its gate.
            if (mxTask.Alarm.Modifiable)
            {
                mxTask.Alarm.Value = pTask.Alarm.Value;
                mxTask.Alarm.Tag = pTask.Alarm.Tag;
            }
            // IconType is range-type and is copied unconditionally inside its gate.
            if (mxTask.IconType.Modifiable)
            {
                mxTask.IconType.Value = pTask.IconType.Value;
                mxTask.IconType.Tag = pTask.IconType.Tag;
            }
            // Empty text from the caller is ignored, not stored. An empty Text value therefore
            // cannot clear text that the constructor supplied.
            if (mxTask.Text.Modifiable)
            {
                if (pTask.Text.Value != null && pTask.Text.Value != "")
                    mxTask.Text.Value = pTask.Text.Value;
                mxTask.Text.Tag = pTask.Text.Tag;
            }
            // CreationDate is a caller-settable date-type field only when the constructed record
            // marks it modifiable. Otherwise the constructed value is kept and the caller's value
            // is dropped.
            if (mxTask.CreationDate.Modifiable)
            {
                if (pTask.CreationDate.TimeValue != null && pTask.CreationDate.TimeValue != "")
                    mxTask.CreationDate.TimeValue = pTask.CreationDate.TimeValue;
                if (pTask.CreationDate.DateValue != null && pTask.CreationDate.DateValue != "")
                    mxTask.CreationDate.DateValue = pTask.CreationDate.DateValue;
                if (pTask.CreationDate.Value != null && pTask.CreationDate.Value != "")
                    mxTask.CreationDate.Value = pTask.CreationDate.Value;
                mxTask.CreationDate.Tag = pTask.CreationDate.Tag;
            }
            // Creator is string-type and follows the same non-empty rule as Owner.
            if (mxTask.Creator.Modifiable)
            {
                if (pTask.Creator.Value != null && pTask.Creator.Value != "")
                    mxTask.Creator.Value = pTask.Creator.Value;
                mxTask.Creator.Tag = pTask.Creator.Tag;
            }
            // Parent is string-type and follows the same non-empty rule as Owner.
            if (mxTask.Parent.Modifiable)
            {
                if (pTask.Parent.Value != null && pTask.Parent.Value != "")
                    mxTask.Parent.Value = pTask.Parent.Value;
                mxTask.Parent.Tag = pTask.Parent.Tag;
            }
            // ParentKey is separate from the sParentKey constructor argument. When it is
            // modifiable and non-empty, the value from pTask overwrites whatever the constructor
            // left in this field.
            if (mxTask.ParentKey.Modifiable)
            {
                if (pTask.ParentKey.Value != null && pTask.ParentKey.Value != "")
                    mxTask.ParentKey.Value = pTask.ParentKey.Value;
                mxTask.ParentKey.Tag = pTask.ParentKey.Tag;
            }
            // ParentContactKey is string-type and follows the same non-empty rule as Owner.
            if (mxTask.ParentContactKey.Modifiable)
            {
                if (pTask.ParentContactKey.Value != null && pTask.ParentContactKey.Value != "")
                    mxTask.ParentContactKey.Value = pTask.ParentContactKey.Value;
                mxTask.ParentContactKey.Tag = pTask.ParentContactKey.Tag;
            }
            // PersonalActivity is the last range-type field and is copied unconditionally inside
            // its gate.
            if (mxTask.PersonalActivity.Modifiable)
            {
                mxTask.PersonalActivity.Value = pTask.PersonalActivity.Value;
                mxTask.PersonalActivity.Tag = pTask.PersonalActivity.Tag;
            }
            // These two record-level flags skip the Modifiable gate entirely. They are taken from
            // the caller just before Insert.
            mxTask.IsModifiable = pTask.IsModifiable;
            mxTask.IsTemplated = pTask.IsTemplated;
            // Insert is the only persisting step: everything above only prepares mxTask and
            // everything below only reads it. An MxException here therefore jumps past the whole
            // copy-back.
            taskAccess.Insert(mxTask);
            // From here, the stored state flows back into pTask for all twenty fields, including
            // those the caller could not set, so the client receives values it did not control,
            // such as RecordId.
            pTask.RecordId.Value = mxTask.RecordId.Value;
            pTask.RecordId.MaximumValue = mxTask.RecordId.MaximumValue;
            pTask.RecordId.MinimumValue = mxTask.RecordId.MinimumValue;
            // Besides the value, each field returns its Key, option-list settings, Mandatory,
            // ResourceId, FieldName, FieldLabel and Tag, so the response alone describes the
            // field's constraints.
            pTask.RecordId.Key = mxTask.RecordId.Key;
            pTask.RecordId.OptionListDefined = mxTask.RecordId.OptionListDefined;
            pTask.RecordId.OptionListExclusive = mxTask.RecordId.OptionListExclusive;
            pTask.RecordId.Mandatory = mxTask.RecordId.Mandatory;
            pTask.RecordId.OptionListId = mxTask.RecordId.OptionListId;
            pTask.RecordId.ResourceId = mxTask.RecordId.ResourceId;
            // Modifiable is read here after Insert, while the gate above read it before Insert.
            // The value returned describes the record as it stands after saving.
            pTask.RecordId.Modifiable = mxTask.RecordId.Modifiable;
            pTask.RecordId.FieldLabel = mxTask.RecordId.FieldLabel;
            pTask.RecordId.FieldName = mxTask.RecordId.FieldName;
            pTask.RecordId.Tag = mxTask.RecordId.Tag;
            // String-type fields return the two user/group key flags and the character limits
            // along with the value.
            pTask.Owner.Modifiable = mxTask.Owner.Modifiable;
            pTask.Owner.MustBeUserOrGroupKey = mxTask.Owner.MustBeUserOrGroupKey;
            pTask.Owner.MustBeUserKey = mxTask.Owner.MustBeUserKey;
            // MaximumCharacters and MinimumCharacters give the length range the stored field
            // enforces, so a client can check its next input against them.
            pTask.Owner.MaximumCharacters = mxTask.Owner.MaximumCharacters;
            pTask.Owner.MinimumCharacters = mxTask.Owner.MinimumCharacters;
            // Owner.Value is copied back even when the caller's empty value was skipped on input,
            // so the client sees the value that was actually kept.
            pTask.Owner.Value = mxTask.Owner.Value;
            pTask.Owner.Key = mxTask.Owner.Key;
            pTask.Owner.OptionListDefined = mxTask.Owner.OptionListDefined;
            pTask.Owner.OptionListExclusive = mxTask.Owner.OptionListExclusive;
            pTask.Owner.Mandatory = mxTask.Owner.Mandatory;
            pTask.Owner.OptionListId = mxTask.Owner.OptionListId;
            pTask.Owner.ResourceId = mxTask.Owner.ResourceId;
            pTask.Owner.FieldLabel = mxTask.Owner.FieldLabel;
            pTask.Owner.FieldName = mxTask.Owner.FieldName;
            pTask.Owner.Tag = mxTask.Owner.Tag;
            // Date-type fields return NullPossible and all three value forms, so the client gets
            // the time, date and combined representation together.
            pTask.DateTime.Modifiable = mxTask.DateTime.Modifiable;
            pTask.DateTime.NullPossible = mxTask.DateTime.NullPossible;
            pTask.DateTime.TimeValue = mxTask.DateTime.TimeValue;
            pTask.DateTime.DateValue = mxTask.DateTime.DateValue;
            pTask.DateTime.Value = mxTask.DateTime.Value;
            // The pattern comes from a static member of MxDateTime, not from this field. All four
            // date-type fields in the response carry the same pattern.
            pTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.DateTime.Key = mxTask.DateTime.Key;
            pTask.DateTime.OptionListDefined = mxTask.DateTime.OptionListDefined;
            pTask.DateTime.OptionListExclusive = mxTask.DateTime.OptionListExclusive;
            pTask.DateTime.Mandatory = mxTask.DateTime.Mandatory;
            pTask.DateTime.OptionListId = mxTask.DateTime.OptionListId;
            pTask.DateTime.ResourceId = mxTask.DateTime.ResourceId;
            pTask.DateTime.FieldLabel = mxTask.DateTime.FieldLabel;
            pTask.DateTime.FieldName = mxTask.DateTime.FieldName;
            pTask.DateTime.Tag = mxTask.DateTime.Tag;
            // ScheduledTime comes back with the string-type attribute set, matching how it was
            // read on input.
            pTask.ScheduledTime.Modifiable = mxTask.ScheduledTime.Modifiable;
            pTask.ScheduledTime.MustBeUserOrGroupKey = mxTask.ScheduledTime.MustBeUserOrGroupKey;
            pTask.ScheduledTime.MustBeUserKey = mxTask.ScheduledTime.MustBeUserKey;
            pTask.ScheduledTime.MaximumCharacters = mxTask.ScheduledTime.MaximumCharacters;
            pTask.ScheduledTime.MinimumCharacters = mxTask.ScheduledTime.MinimumCharacters;
            pTask.ScheduledTime.Value = mxTask.ScheduledTime.Value;
            pTask.ScheduledTime.Key = mxTask.ScheduledTime.Key;
            pTask.ScheduledTime.OptionListDefined = mxTask.ScheduledTime.OptionListDefined;
            pTask.ScheduledTime.OptionListExclusive = mxTask.ScheduledTime.OptionListExclusive;
            pTask.ScheduledTime.Mandatory = mxTask.ScheduledTime.Mandatory;
            pTask.ScheduledTime.OptionListId = mxTask.ScheduledTime.OptionListId;
            pTask.ScheduledTime.ResourceId = mxTask.ScheduledTime.ResourceId;
            pTask.ScheduledTime.FieldLabel = mxTask.ScheduledTime.FieldLabel;
            pTask.ScheduledTime.FieldName = mxTask.ScheduledTime.FieldName;
            pTask.ScheduledTime.Tag = mxTask.ScheduledTime.Tag;
            // Range-type fields return MaximumValue and MinimumValue, the bounds for the value in
            // the same block.
            pTask.DateOffset.Value = mxTask.DateOffset.Value;
            pTask.DateOffset.MaximumValue = mxTask.DateOffset.MaximumValue;
            pTask.DateOffset.MinimumValue = mxTask.DateOffset.MinimumValue;
            pTask.DateOffset.Key = mxTask.DateOffset.Key;
            pTask.DateOffset.OptionListDefined = mxTask.DateOffset.OptionListDefined;
            pTask.DateOffset.OptionListExclusive = mxTask.DateOffset.OptionListExclusive;
            pTask.DateOffset.Mandatory = mxTask.DateOffset.Mandatory;
            pTask.DateOffset.OptionListId = mxTask.DateOffset.OptionListId;
            pTask.DateOffset.ResourceId = mxTask.DateOffset.ResourceId;
            pTask.DateOffset.Modifiable = mxTask.DateOffset.Modifiable;
            pTask.DateOffset.FieldLabel = mxTask.DateOffset.FieldLabel;
            pTask.DateOffset.FieldName = mxTask.DateOffset.FieldName;
            pTask.DateOffset.Tag = mxTask.DateOffset.Tag;
            // DateOffsetUnit returns the same range-type attributes as DateOffset above it.
            pTask.DateOffsetUnit.Value = mxTask.DateOffsetUnit.Value;
            pTask.DateOffsetUnit.MaximumValue = mxTask.DateOffsetUnit.MaximumValue;
            pTask.DateOffsetUnit.MinimumValue = mxTask.DateOffsetUnit.MinimumValue;
            pTask.DateOffsetUnit.Key = mxTask.DateOffsetUnit.Key;
            pTask.DateOffsetUnit.OptionListDefined = mxTask.DateOffsetUnit.OptionListDefined;
            pTask.DateOffsetUnit.OptionListExclusive = mxTask.DateOffsetUnit.OptionListExclusive;
            pTask.DateOffsetUnit.Mandatory = mxTask.DateOffsetUnit.Mandatory;
            pTask.DateOffsetUnit.OptionListId = mxTask.DateOffsetUnit.OptionListId;
            pTask.DateOffsetUnit.ResourceId = mxTask.DateOffsetUnit.ResourceId;
            pTask.DateOffsetUnit.Modifiable = mxTask.DateOffsetUnit.Modifiable;
            pTask.DateOffsetUnit.FieldLabel = mxTask.DateOffsetUnit.FieldLabel;
            pTask.DateOffsetUnit.FieldName = mxTask.DateOffsetUnit.FieldName;
            pTask.DateOffsetUnit.Tag = mxTask.DateOffsetUnit.Tag;
            // LeadDateTime returns the date-type attribute set, including its own NullPossible
            // flag.
            pTask.LeadDateTime.Modifiable = mxTask.LeadDateTime.Modifiable;
            pTask.LeadDateTime.NullPossible = mxTask.LeadDateTime.NullPossible;
            pTask.LeadDateTime.TimeValue = mxTask.LeadDateTime.TimeValue;
            pTask.LeadDateTime.DateValue = mxTask.LeadDateTime.DateValue;
            pTask.LeadDateTime.Value = mxTask.LeadDateTime.Value;
            // Same static pattern as for DateTime, not a value specific to LeadDateTime.
            pTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.LeadDateTime.Key = mxTask.LeadDateTime.Key;
            pTask.LeadDateTime.OptionListDefined = mxTask.LeadDateTime.OptionListDefined;
            pTask.LeadDateTime.OptionListExclusive = mxTask.LeadDateTime.OptionListExclusive;
            pTask.LeadDateTime.Mandatory = mxTask.LeadDateTime.Mandatory;
            pTask.LeadDateTime.OptionListId = mxTask.LeadDateTime.OptionListId;
            pTask.LeadDateTime.ResourceId = mxTask.LeadDateTime.ResourceId;
            pTask.LeadDateTime.FieldLabel = mxTask.LeadDateTime.FieldLabel;
            pTask.LeadDateTime.FieldName = mxTask.LeadDateTime.FieldName;
            pTask.LeadDateTime.Tag = mxTask.LeadDateTime.Tag;
            // SnoozeEndDateTime returns the date-type attribute set.
            pTask.SnoozeEndDateTime.Modifiable = mxTask.SnoozeEndDateTime.Modifiable;
            pTask.SnoozeEndDateTime.NullPossible = mxTask.SnoozeEndDateTime.NullPossible;
            pTask.SnoozeEndDateTime.TimeValue = mxTask.SnoozeEndDateTime.TimeValue;
            pTask.SnoozeEndDateTime.DateValue = mxTask.SnoozeEndDateTime.DateValue;
            pTask.SnoozeEndDateTime.Value = mxTask.SnoozeEndDateTime.Value;
            pTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.SnoozeEndDateTime.Key = mxTask.SnoozeEndDateTime.Key;
            pTask.SnoozeEndDateTime.OptionListDefined = mxTask.SnoozeEndDateTime.OptionListDefined;
            pTask.SnoozeEndDateTime.OptionListExclusive = mxTask.SnoozeEndDateTime.OptionListExclusive;
            pTask.SnoozeEndDateTime.Mandatory = mxTask.SnoozeEndDateTime.Mandatory;
            pTask.SnoozeEndDateTime.OptionListId = mxTask.SnoozeEndDateTime.OptionListId;
            pTask.SnoozeEndDateTime.ResourceId = mxTask.SnoozeEndDateTime.ResourceId;
            pTask.SnoozeEndDateTime.FieldLabel = mxTask.SnoozeEndDateTime.FieldLabel;
            pTask.SnoozeEndDateTime.FieldName = mxTask.SnoozeEndDateTime.FieldName;
            pTask.SnoozeEndDateTime.Tag = mxTask.SnoozeEndDateTime.Tag;
            // LeadMinutes returns its range so the client can see the permitted minute bounds.
            pTask.LeadMinutes.Value = mxTask.LeadMinutes.Value;
            pTask.LeadMinutes.MaximumValue = mxTask.LeadMinutes.MaximumValue;
            pTask.LeadMinutes.MinimumValue = mxTask.LeadMinutes.MinimumValue;
            pTask.LeadMinutes.Key = mxTask.LeadMinutes.Key;
            pTask.LeadMinutes.OptionListDefined = mxTask.LeadMinutes.OptionListDefined;
            pTask.LeadMinutes.OptionListExclusive = mxTask.LeadMinutes.OptionListExclusive;
            pTask.LeadMinutes.Mandatory = mxTask.LeadMinutes.Mandatory;
            pTask.LeadMinutes.OptionListId = mxTask.LeadMinutes.OptionListId;
            pTask.LeadMinutes.ResourceId = mxTask.LeadMinutes.ResourceId;
            pTask.LeadMinutes.Modifiable = mxTask.LeadMinutes.Modifiable;
            pTask.LeadMinutes.FieldLabel = mxTask.LeadMinutes.FieldLabel;
            pTask.LeadMinutes.FieldName = mxTask.LeadMinutes.FieldName;
            pTask.LeadMinutes.Tag = mxTask.LeadMinutes.Tag;
            // Priority comes back as string-type with character limits, not as a numeric range,
            // matching its input handling.
            pTask.Priority.Modifiable = mxTask.Priority.Modifiable;
            pTask.Priority.MustBeUserOrGroupKey = mxTask.Priority.MustBeUserOrGroupKey;
            pTask.Priority.MustBeUserKey = mxTask.Priority.MustBeUserKey;
            pTask.Priority.MaximumCharacters = mxTask.Priority.MaximumCharacters;
            pTask.Priority.MinimumCharacters = mxTask.Priority.MinimumCharacters;
            pTask.Priority.Value = mxTask.Priority.Value;
            pTask.Priority.Key = mxTask.Priority.Key;
            pTask.Priority.OptionListDefined = mxTask.Priority.OptionListDefined;
            pTask.Priority.OptionListExclusive = mxTask.Priority.OptionListExclusive;
            pTask.Priority.Mandatory = mxTask.Priority.Mandatory;
            pTask.Priority.OptionListId = mxTask.Priority.OptionListId;
            pTask.Priority.ResourceId = mxTask.Priority.ResourceId;
            pTask.Priority.FieldLabel = mxTask.Priority.FieldLabel;
            pTask.Priority.FieldName = mxTask.Priority.FieldName;
            pTask.Priority.Tag = mxTask.Priority.Tag;
            // Completed returns range-type bounds alongside its stored value.
            pTask.Completed.Value = mxTask.Completed.Value;
            pTask.Completed.MaximumValue = mxTask.Completed.MaximumValue;
            pTask.Completed.MinimumValue = mxTask.Completed.MinimumValue;
            pTask.Completed.Key = mxTask.Completed.Key;
            pTask.Completed.OptionListDefined = mxTask.Completed.OptionListDefined;
            pTask.Completed.OptionListExclusive = mxTask.Completed.OptionListExclusive;
            pTask.Completed.Mandatory = mxTask.Completed.Mandatory;
            pTask.Completed.OptionListId = mxTask.Completed.OptionListId;
            pTask.Completed.ResourceId = mxTask.Completed.ResourceId;
            pTask.Completed.Modifiable = mxTask.Completed.Modifiable;
            pTask.Completed.FieldLabel = mxTask.Completed.FieldLabel;
            pTask.Completed.FieldName = mxTask.Completed.FieldName;
            pTask.Completed.Tag = mxTask.Completed.Tag;
            // Alarm returns range-type bounds alongside its stored value.
            pTask.Alarm.Value = mxTask.Alarm.Value;
            pTask.Alarm.MaximumValue = mxTask.Alarm.MaximumValue;
            pTask.Alarm.MinimumValue = mxTask.Alarm.MinimumValue;
            pTask.Alarm.Key = mxTask.Alarm.Key;
            pTask.Alarm.OptionListDefined = mxTask.Alarm.OptionListDefined;
            pTask.Alarm.OptionListExclusive = mxTask.Alarm.OptionListExclusive;
            pTask.Alarm.Mandatory = mxTask.Alarm.Mandatory;
            pTask.Alarm.OptionListId = mxTask.Alarm.OptionListId;
            pTask.Alarm.ResourceId = mxTask.Alarm.ResourceId;
            pTask.Alarm.Modifiable = mxTask.Alarm.Modifiable;
            pTask.Alarm.FieldLabel = mxTask.Alarm.FieldLabel;
            pTask.Alarm.FieldName = mxTask.Alarm.FieldName;
            pTask.Alarm.Tag = mxTask.Alarm.Tag;
            // IconType returns range-type bounds alongside its stored value.
            pTask.IconType.Value = mxTask.IconType.Value;
            pTask.IconType.MaximumValue = mxTask.IconType.MaximumValue;
            pTask.IconType.MinimumValue = mxTask.IconType.MinimumValue;
            pTask.IconType.Key = mxTask.IconType.Key;
            pTask.IconType.OptionListDefined = mxTask.IconType.OptionListDefined;
            pTask.IconType.OptionListExclusive = mxTask.IconType.OptionListExclusive;
            pTask.IconType.Mandatory = mxTask.IconType.Mandatory;
            pTask.IconType.OptionListId = mxTask.IconType.OptionListId;
            pTask.IconType.ResourceId = mxTask.IconType.ResourceId;
            pTask.IconType.Modifiable = mxTask.IconType.Modifiable;
            pTask.IconType.FieldLabel = mxTask.IconType.FieldLabel;
            pTask.IconType.FieldName = mxTask.IconType.FieldName;
            pTask.IconType.Tag = mxTask.IconType.Tag;
            pTask.Text.Modifiable = mxTask.Text.Modifiable;
            pTask.Text.MustBeUserOrGroupKey = mxTask.Text.MustBeUserOrGroupKey;
            pTask.Text.MustBeUserKey = mxTask.Text.MustBeUserKey;
            pTask.Text.MaximumCharacters = mxTask.Text.MaximumCharacters;
            pTask.Text.MinimumCharacters = mxTask.Text.MinimumCharacters;
            // The returned Text.Value is the stored text. It differs from what the caller sent
            // when the field was not modifiable, or when the caller's text was empty.
            pTask.Text.Value = mxTask.Text.Value;
            pTask.Text.Key = mxTask.Text.Key;
            pTask.Text.OptionListDefined = mxTask.Text.OptionListDefined;
            pTask.Text.OptionListExclusive = mxTask.Text.OptionListExclusive;
            pTask.Text.Mandatory = mxTask.Text.Mandatory;
            pTask.Text.OptionListId = mxTask.Text.OptionListId;
            pTask.Text.ResourceId = mxTask.Text.ResourceId;
            pTask.Text.FieldLabel = mxTask.Text.FieldLabel;
            pTask.Text.FieldName = mxTask.Text.FieldName;
            pTask.Text.Tag = mxTask.Text.Tag;
            // CreationDate returns the date-type attribute set. Its value may be the constructor's
            // value, not the caller's, depending on the gate above.
            pTask.CreationDate.Modifiable = mxTask.CreationDate.Modifiable;
            pTask.CreationDate.NullPossible = mxTask.CreationDate.NullPossible;
            pTask.CreationDate.TimeValue = mxTask.CreationDate.TimeValue;
            pTask.CreationDate.DateValue = mxTask.CreationDate.DateValue;
            pTask.CreationDate.Value = mxTask.CreationDate.Value;
            pTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pTask.CreationDate.Key = mxTask.CreationDate.Key;
            pTask.CreationDate.OptionListDefined = mxTask.CreationDate.OptionListDefined;
            pTask.CreationDate.OptionListExclusive = mxTask.CreationDate.OptionListExclusive;
            pTask.CreationDate.Mandatory = mxTask.CreationDate.Mandatory;
            pTask.CreationDate.OptionListId = mxTask.CreationDate.OptionListId;
            pTask.CreationDate.ResourceId = mxTask.CreationDate.ResourceId;
            pTask.CreationDate.FieldLabel = mxTask.CreationDate.FieldLabel;
            pTask.CreationDate.FieldName = mxTask.CreationDate.FieldName;
            pTask.CreationDate.Tag = mxTask.CreationDate.Tag;
            // Creator returns the string-type attribute set.
            pTask.Creator.Modifiable = mxTask.Creator.Modifiable;
            pTask.Creator.MustBeUserOrGroupKey = mxTask.Creator.MustBeUserOrGroupKey;
            pTask.Creator.MustBeUserKey = mxTask.Creator.MustBeUserKey;
            pTask.Creator.MaximumCharacters = mxTask.Creator.MaximumCharacters;
            pTask.Creator.MinimumCharacters = mxTask.Creator.MinimumCharacters;
            pTask.Creator.Value = mxTask.Creator.Value;
            pTask.Creator.Key = mxTask.Creator.Key;
            pTask.Creator.OptionListDefined = mxTask.Creator.OptionListDefined;
            pTask.Creator.OptionListExclusive = mxTask.Creator.OptionListExclusive;
            pTask.Creator.Mandatory = mxTask.Creator.Mandatory;
            pTask.Creator.OptionListId = mxTask.Creator.OptionListId;
            pTask.Creator.ResourceId = mxTask.Creator.ResourceId;
            pTask.Creator.FieldLabel = mxTask.Creator.FieldLabel;
            pTask.Creator.FieldName = mxTask.Creator.FieldName;
            pTask.Creator.Tag = mxTask.Creator.Tag;
            // Parent returns the string-type attribute set.
            pTask.Parent.Modifiable = mxTask.Parent.Modifiable;
            pTask.Parent.MustBeUserOrGroupKey = mxTask.Parent.MustBeUserOrGroupKey;
            pTask.Parent.MustBeUserKey = mxTask.Parent.MustBeUserKey;
            pTask.Parent.MaximumCharacters = mxTask.Parent.MaximumCharacters;
            pTask.Parent.MinimumCharacters = mxTask.Parent.MinimumCharacters;
            pTask.Parent.Value = mxTask.Parent.Value;
            pTask.Parent.Key = mxTask.Parent.Key;
            pTask.Parent.OptionListDefined = mxTask.Parent.OptionListDefined;
            pTask.Parent.OptionListExclusive = mxTask.Parent.OptionListExclusive;
            pTask.Parent.Mandatory = mxTask.Parent.Mandatory;
            pTask.Parent.OptionListId = mxTask.Parent.OptionListId;
            pTask.Parent.ResourceId = mxTask.Parent.ResourceId;
            pTask.Parent.FieldLabel = mxTask.Parent.FieldLabel;
            pTask.Parent.FieldName = mxTask.Parent.FieldName;
            pTask.Parent.Tag = mxTask.Parent.Tag;
            pTask.ParentKey.Modifiable = mxTask.ParentKey.Modifiable;
            pTask.ParentKey.MustBeUserOrGroupKey = mxTask.ParentKey.MustBeUserOrGroupKey;
            pTask.ParentKey.MustBeUserKey = mxTask.ParentKey.MustBeUserKey;
            pTask.ParentKey.MaximumCharacters = mxTask.ParentKey.MaximumCharacters;
            pTask.ParentKey.MinimumCharacters = mxTask.ParentKey.MinimumCharacters;
            // The stored ParentKey lets the client see whether its own ParentKey or the
            // constructor's value ended up in the record.
            pTask.ParentKey.Value = mxTask.ParentKey.Value;
            pTask.ParentKey.Key = mxTask.ParentKey.Key;
            pTask.ParentKey.OptionListDefined = mxTask.ParentKey.OptionListDefined;
            pTask.ParentKey.OptionListExclusive = mxTask.ParentKey.OptionListExclusive;
            pTask.ParentKey.Mandatory = mxTask.ParentKey.Mandatory;
            pTask.ParentKey.OptionListId = mxTask.ParentKey.OptionListId;
            pTask.ParentKey.ResourceId = mxTask.ParentKey.ResourceId;
            pTask.ParentKey.FieldLabel = mxTask.ParentKey.FieldLabel;
            pTask.ParentKey.FieldName = mxTask.ParentKey.FieldName;
            pTask.ParentKey.Tag = mxTask.ParentKey.Tag;
            // ParentContactKey returns the string-type attribute set.
            pTask.ParentContactKey.Modifiable = mxTask.ParentContactKey.Modifiable;
            pTask.ParentContactKey.MustBeUserOrGroupKey = mxTask.ParentContactKey.MustBeUserOrGroupKey;
            pTask.ParentContactKey.MustBeUserKey = mxTask.ParentContactKey.MustBeUserKey;
            pTask.ParentContactKey.MaximumCharacters = mxTask.ParentContactKey.MaximumCharacters;
            pTask.ParentContactKey.MinimumCharacters = mxTask.ParentContactKey.MinimumCharacters;
            pTask.ParentContactKey.Value = mxTask.ParentContactKey.Value;
            pTask.ParentContactKey.Key = mxTask.ParentContactKey.Key;
            pTask.ParentContactKey.OptionListDefined = mxTask.ParentContactKey.OptionListDefined;
            pTask.ParentContactKey.OptionListExclusive = mxTask.ParentContactKey.OptionListExclusive;
            pTask.ParentContactKey.Mandatory = mxTask.ParentContactKey.Mandatory;
            pTask.ParentContactKey.OptionListId = mxTask.ParentContactKey.OptionListId;
            pTask.ParentContactKey.ResourceId = mxTask.ParentContactKey.ResourceId;
            pTask.ParentContactKey.FieldLabel = mxTask.ParentContactKey.FieldLabel;
            pTask.ParentContactKey.FieldName = mxTask.ParentContactKey.FieldName;
            pTask.ParentContactKey.Tag = mxTask.ParentContactKey.Tag;
            // PersonalActivity returns range-type bounds, completing the twenty fields.
            pTask.PersonalActivity.Value = mxTask.PersonalActivity.Value;
            pTask.PersonalActivity.MaximumValue = mxTask.PersonalActivity.MaximumValue;
            pTask.PersonalActivity.MinimumValue = mxTask.PersonalActivity.MinimumValue;
            pTask.PersonalActivity.Key = mxTask.PersonalActivity.Key;
            pTask.PersonalActivity.OptionListDefined = mxTask.PersonalActivity.OptionListDefined;
            pTask.PersonalActivity.OptionListExclusive = mxTask.PersonalActivity.OptionListExclusive;
            pTask.PersonalActivity.Mandatory = mxTask.PersonalActivity.Mandatory;
            pTask.PersonalActivity.OptionListId = mxTask.PersonalActivity.OptionListId;
            pTask.PersonalActivity.ResourceId = mxTask.PersonalActivity.ResourceId;
            pTask.PersonalActivity.Modifiable = mxTask.PersonalActivity.Modifiable;
            pTask.PersonalActivity.FieldLabel = mxTask.PersonalActivity.FieldLabel;
            pTask.PersonalActivity.FieldName = mxTask.PersonalActivity.FieldName;
            pTask.PersonalActivity.Tag = mxTask.PersonalActivity.Tag;
            // IsModifiable and IsTemplated are read back from mxTask after Insert, so they report
            // the saved record's flags, not simply the caller's input.
            pTask.IsModifiable = mxTask.IsModifiable;
            pTask.IsTemplated = mxTask.IsTemplated;
            // IsScheduledActionPlanTask is only ever read from mxTask. Any value the caller placed
            // in pTask is overwritten here and is never applied to the record.
            pTask.IsScheduledActionPlanTask = mxTask.IsScheduledActionPlanTask;
            // The task-level Key is output-only as well and is not read from pTask on input.
            pTask.Key = mxTask.Key;
        }
        catch (Valraria.Data.MxException valrariaException)
        {
            // Only the data layer's MxException reaches here. Clearing the flag is what turns the
            // result into failure.
            success = false;
            // A fresh ErrorMessage replaces the null assigned at entry, and this is the only place
            // errMsg becomes non-null.
            errMsg = new ErrorMessage();
            errMsg.Detail = valrariaException.ErrorDetail;
            errMsg.Message = valrariaException.ErrorMessage;
            // Returning from inside the catch skips the final return. The caller gets the same
            // false either way.
            return success;
        }
        
        // Reached only when Insert and the whole copy-back completed, with success still true and
        // errMsg still null.
        return success;
    }
}
