/*
 * Exposes a SOAP web method that writes a task sent by the caller into the Valraria database and
 * hands the stored state back in the same object. The request's Task is translated into a new
 * Valraria.Data.Task. Its key is applied first. Each field is then copied only when the data-layer
 * object marks that field modifiable, and several fields are skipped when their request value is
 * null. A TaskAccess created from the login string performs the update. After that, every field's
 * value and metadata are copied back into the ref parameter, so the caller sees the post-update
 * state. MxException failures become a false result plus an ErrorMessage; any other exception type
 * is not caught here and leaves the method.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        #region Task Access methods

        /// <summary>
        /// Stores the values from the input parameter into the Valraria database.
        /// </summary>
        /// <param name="sLoginString">
        /// A string containing the user name, password and service name in the format of:
        /// UserName=XX;Password=YY;ServiceName=ZZ
        /// The password may be empty, depending on the Valraria service configuration.
        /// </param>
        /// <param name="pTask">
        /// A reference to a <see cref="Task"/> object containing the values to be stored in the
        /// Valraria database.
        /// </param>
        /// <param name="errMsg">
        /// An <see cref="ErrorMessage"/> object that contains a message describing the error
        /// that occurred during this call; null if no exception occurred.
        /// </param>
        /// <returns>
        /// true if the web method call succeeded; false if an exception occurred.
        /// </returns>
        [WebMethod]
        public bool TaskAccessUpdate(string sLoginString, ref Task pTask, out ErrorMessage errMsg)
        {
            // Starts as success. Only the MxException handler sets it to false, so getting through
            // the whole try block, including the copy-back after Update, is what makes the call
            // report true.
            bool bRet = true;
            // An out parameter must be assigned on every path, so it is cleared before the try
            // block. It stays null on success and is replaced only in the catch block, which lets
            // a caller test errMsg for null as well as the return value.
            errMsg = null;
            try
            {
                // GetAddressBookMaster belongs to another part of this partial class. Its result
                // is used here only to create the TaskAccess. An MxException raised while
                // obtaining it is caught below and reported through errMsg, exactly like a failed
                // update.
                AddressBookMaster pABMaster = GetAddressBookMaster();
                // The whole login string is passed through unparsed. This method does no splitting
                // or validation of UserName, Password or ServiceName, so checking the credentials
                // is left to CreateTaskAccess.
                TaskAccess taskAccess = pABMaster.CreateTaskAccess(sLoginString);
                // The flag is switched off before any task is built or updated. The FieldLabel
                // values copied back to the caller further down are whatever pMxTask holds after
                // Update with this setting in force.
                taskAccess.PopulateFieldLabels = false;
                // The request object is never handed to the data layer directly. A fresh
                // data-layer task is filled from it instead, and its Modifiable flags are tested
                // below. Because of this, the flags the caller sends in the request have no
                // influence on which fields are written.
                Valraria.Data.Task pMxTask = new Valraria.Data.Task();
                // For update, you need the following properties set:
                // 1) Key
                // 2) all fields that you want to change (modifiable fields only)
                if (pTask.Key != null && pTask.Key.Length > 0)
                    pMxTask.ResetKey(pTask.Key);
                // The key has already been applied, so every Modifiable flag tested from here on
                // is read from the object after ResetKey. A null or empty request key skips
                // ResetKey and leaves the new object's own key in place. Inside each block, Tag is
                // copied whenever the field is modifiable, even when the Value assignment is
                // skipped for being null.
                if (pMxTask.RecordId.Modifiable)
                {
                    // RecordId has no null check, so whatever the request holds is written as long
                    // as the field is modifiable.
                    pMxTask.RecordId.Value = pTask.RecordId.Value;
                    pMxTask.RecordId.Tag = pTask.RecordId.Tag;
                }
                if (pMxTask.Owner.Modifiable)
                {
                    // A null Owner in the request never overwrites anything: the assignment is
                    // skipped, and pMxTask keeps the value it had after construction and ResetKey.
                    // ScheduledTime, Priority, Text, Creator, Parent, ParentKey and
                    // ParentContactKey follow the same null-skip rule.
                    if (pTask.Owner.Value != null)
                        pMxTask.Owner.Value = pTask.Owner.Value;
                    pMxTask.Owner.Tag = pTask.Owner.Tag;
                }
                // A date-time field is set from up to three parts. Each part is assigned only when
                // it is non-null, always in the order TimeValue, DateValue, then Value, so a
                // non-null combined Value is the last assignment made. For example, a request
                // carrying only DateValue assigns just DateValue, and the other two parts keep
                // what pMxTask already had.
                if (pMxTask.DateTime.Modifiable)
                {
                    if (pTask.DateTime.TimeValue != null)
                        pMxTask.DateTime.TimeValue = pTask.DateTime.TimeValue;
                    if (pTask.DateTime.DateValue != null)
                        pMxTask.DateTime.DateValue = pTask.DateTime.DateValue;
                    if (pTask.DateTime.Value != null)
                        pMxTask.DateTime.Value = pTask.DateTime.Value;
                    // Tag is assigned even if all three date parts were null, so a request can
                    // change only the tag of a modifiable date-time field.
                    pMxTask.DateTime.Tag = pTask.DateTime.Tag;
                }
                // ScheduledTime uses the single-Value null-skip rule, not the three-part date-time
                // copy used for DateTime.
                if (pMxTask.ScheduledTime.Modifiable)
                {
                    if (pTask.ScheduledTime.Value != null)
                        pMxTask.ScheduledTime.Value = pTask.ScheduledTime.Value;
                    pMxTask.ScheduledTime.Tag = pTask.ScheduledTime.Tag;
                }
                // DateOffset and DateOffsetUnit sit in separate blocks, each gated by its own
                // Modifiable flag. One of them can therefore be written while the other is left
                // alone, and nothing here checks that the pair stays consistent.
                if (pMxTask.DateOffset.Modifiable)
                {
                    pMxTask.DateOffset.Value = pTask.DateOffset.Value;
                    pMxTask.DateOffset.Tag = pTask.DateOffset.Tag;
                }
                if (pMxTask.DateOffsetUnit.Modifiable)
                {
                    pMxTask.DateOffsetUnit.Value = pTask.DateOffsetUnit.Value;
                    pMxTask.DateOffsetUnit.Tag = pTask.DateOffsetUnit.Tag;
                }
                // LeadDateTime repeats the three-part TimeValue, DateValue, Value sequence. Keep
                // the order identical across DateTime, LeadDateTime, SnoozeEndDateTime and
                // CreationDate so that all four date fields behave the same way.
                if (pMxTask.LeadDateTime.Modifiable)
                {
                    if (pTask.LeadDateTime.TimeValue != null)
                        pMxTask.LeadDateTime.TimeValue = pTask.LeadDateTime.TimeValue;
                    if (pTask.LeadDateTime.DateValue != null)
                        pMxTask.LeadDateTime.DateValue = pTask.LeadDateTime.DateValue;
                    if (pTask.LeadDateTime.Value != null)
                        pMxTask.LeadDateTime.Value = pTask.LeadDateTime.Value;
                    pMxTask.LeadDateTime.Tag = pTask.LeadDateTime.Tag;
                }
                if (pMxTask.SnoozeEndDateTime.Modifiable)
                {
                    if (pTask.SnoozeEndDateTime.TimeValue != null)
                        pMxTask.SnoozeEndDateTime.TimeValue = pTask.SnoozeEndDateTime.TimeValue;
                    if (pTask.SnoozeEndDateTime.DateValue != null)
                        pMxTask.SnoozeEndDateTime.DateValue = pTask.SnoozeEndDateTime.DateValue;
                    if (pTask.SnoozeEndDateTime.Value != null)
                        pMxTask.SnoozeEndDateTime.Value = pTask.SnoozeEndDateTime.Value;
                    pMxTask.SnoozeEndDateTime.Tag = pTask.SnoozeEndDateTime.Tag;
                }
                // LeadMinutes is copied with no null check, like RecordId, DateOffset,
                // DateOffsetUnit, Completed, Alarm, IconType and PersonalActivity. Unlike the
                // null-skip fields, these always take the request's value when modifiable.
                if (pMxTask.LeadMinutes.Modifiable)
                {
                    pMxTask.LeadMinutes.Value = pTask.LeadMinutes.Value;
                    pMxTask.LeadMinutes.Tag = pTask.LeadMinutes.Tag;
                }
                if (pMxTask.Priority.Modifiable)
                {
                    if (pTask.Priority.Value != null)
                        pMxTask.Priority.Value = pTask.Priority.Value;
                    pMxTask.Priority.Tag = pTask.Priority.Tag;
                }
                if (pMxTask.Completed.Modifiable)
                {
                    pMxTask.Completed.Value = pTask.Completed.Value;
                    pMxTask.Completed.Tag = pTask.Completed.Tag;
                }
                if (pMxTask.Alarm.Modifiable)
                {
                    pMxTask.Alarm.Value = pTask.Alarm.Value;
                    pMxTask.Alarm.Tag = pTask.Alarm.Tag;
                }
                if (pMxTask.IconType.Modifiable)
                {
                    pMxTask.IconType.Value = pTask.IconType.Value;
                    pMxTask.IconType.Tag = pTask.IconType.Tag;
                }
                // Because of the null-skip rule, sending a null Text cannot clear the text through
                // this method. Any non-null value, including an empty string, is copied.
                if (pMxTask.Text.Modifiable)
                {
                    if (pTask.Text.Value != null)
                        pMxTask.Text.Value = pTask.Text.Value;
                    pMxTask.Text.Tag = pTask.Text.Tag;
                }
                // CreationDate and Creator pass through the same Modifiable gate as every other
                // field. Whether a caller can set them depends entirely on the flag the data-layer
                // task reports.
                if (pMxTask.CreationDate.Modifiable)
                {
                    if (pTask.CreationDate.TimeValue != null)
                        pMxTask.CreationDate.TimeValue = pTask.CreationDate.TimeValue;
                    if (pTask.CreationDate.DateValue != null)
                        pMxTask.CreationDate.DateValue = pTask.CreationDate.DateValue;
                    if (pTask.CreationDate.Value != null)
                        pMxTask.CreationDate.Value = pTask.CreationDate.Value;
                    pMxTask.CreationDate.Tag = pTask.CreationDate.Tag;
                }
                if (pMxTask.Creator.Modifiable)
                {
                    if (pTask.Creator.Value != null)
                        pMxTask.Creator.Value = pTask.Creator.Value;
                    pMxTask.Creator.Tag = pTask.Creator.Tag;
                }
                // Parent, ParentKey and ParentContactKey are three independent blocks with their
                // own flags and null checks. Any of them can be written without the others.
                if (pMxTask.Parent.Modifiable)
                {
                    if (pTask.Parent.Value != null)
                        pMxTask.Parent.Value = pTask.Parent.Value;
                    pMxTask.Parent.Tag = pTask.Parent.Tag;
                }
                if (pMxTask.ParentKey.Modifiable)
                {
                    if (pTask.ParentKey.Value != null)
                        pMxTask.ParentKey.Value = pTask.ParentKey.Value;
                    pMxTask.ParentKey.Tag = pTask.ParentKey.Tag;
                }
                if (pMxTask.ParentContactKey.Modifiable)
                {
                    if (pTask.ParentContactKey.Value != null)
                        pMxTask.ParentContactKey.Value = pTask.ParentContactKey.Value;
                    pMxTask.ParentContactKey.Tag = pTask.ParentContactKey.Tag;
                }
                if (pMxTask.PersonalActivity.Modifiable)
                {
                    pMxTask.PersonalActivity.Value = pTask.PersonalActivity.Value;
                    pMxTask.PersonalActivity.Tag = pTask.PersonalActivity.Tag;
                }
                // These two task-level flags bypass the per-field Modifiable gate and have no null
                // check. They always reach Update exactly as the caller sent them.
                pMxTask.IsModifiable = pTask.IsModifiable;
                pMxTask.IsTemplated = pTask.IsTemplated;
                // Update is the only call in this method that writes to the database. If it throws
                // an MxException, control jumps straight to the catch block before any copy-back
                // line runs. Since nothing is assigned to pTask before this point, pTask is then
                // left exactly as the caller sent it.
                taskAccess.Update(pMxTask);
                // From here on, data flows the other way with no Modifiable or null checks. Every
                // value and every piece of field metadata is overwritten from pMxTask: limits,
                // option-list settings, the mandatory and modifiable flags, labels, names and
                // tags. The caller therefore sees the post-update state, including fields it did
                // not send.
                pTask.RecordId.Value = pMxTask.RecordId.Value;
                pTask.RecordId.MaximumValue = pMxTask.RecordId.MaximumValue;
                pTask.RecordId.MinimumValue = pMxTask.RecordId.MinimumValue;
                pTask.RecordId.Key = pMxTask.RecordId.Key;
                pTask.RecordId.OptionListDefined = pMxTask.RecordId.OptionListDefined;
                pTask.RecordId.OptionListExclusive = pMxTask.RecordId.OptionListExclusive;
                pTask.RecordId.Mandatory = pMxTask.RecordId.Mandatory;
                pTask.RecordId.OptionListId = pMxTask.RecordId.OptionListId;
                pTask.RecordId.ResourceId = pMxTask.RecordId.ResourceId;
                pTask.RecordId.Modifiable = pMxTask.RecordId.Modifiable;
                pTask.RecordId.FieldLabel = pMxTask.RecordId.FieldLabel;
                pTask.RecordId.FieldName = pMxTask.RecordId.FieldName;
                pTask.RecordId.Tag = pMxTask.RecordId.Tag;
                // On the way back, Owner.Value is assigned even when null. A caller that sent an
                // Owner can still receive null if pMxTask holds null after Update.
                pTask.Owner.Modifiable = pMxTask.Owner.Modifiable;
                pTask.Owner.MustBeUserOrGroupKey = pMxTask.Owner.MustBeUserOrGroupKey;
                pTask.Owner.MustBeUserKey = pMxTask.Owner.MustBeUserKey;
                pTask.Owner.MaximumCharacters = pMxTask.Owner.MaximumCharacters;
                pTask.Owner.MinimumCharacters = pMxTask.Owner.MinimumCharacters;
                pTask.Owner.Value = pMxTask.Owner.Value;
                pTask.Owner.Key = pMxTask.Owner.Key;
                pTask.Owner.OptionListDefined = pMxTask.Owner.OptionListDefined;
                pTask.Owner.OptionListExclusive = pMxTask.Owner.OptionListExclusive;
                pTask.Owner.Mandatory = pMxTask.Owner.Mandatory;
                pTask.Owner.OptionListId = pMxTask.Owner.OptionListId;
                pTask.Owner.ResourceId = pMxTask.Owner.ResourceId;
                pTask.Owner.FieldLabel = pMxTask.Owner.FieldLabel;
                pTask.Owner.FieldName = pMxTask.Owner.FieldName;
                pTask.Owner.Tag = pMxTask.Owner.Tag;
                // Date-time fields also return NullPossible, alongside the three value parts in
                // the same TimeValue, DateValue, Value order used on input.
                pTask.DateTime.Modifiable = pMxTask.DateTime.Modifiable;
                pTask.DateTime.NullPossible = pMxTask.DateTime.NullPossible;
                pTask.DateTime.TimeValue = pMxTask.DateTime.TimeValue;
                pTask.DateTime.DateValue = pMxTask.DateTime.DateValue;
                pTask.DateTime.Value = pMxTask.DateTime.Value;
                // The pattern is read from the static MxDateTime.MxDateTimePattern, not from
                // pMxTask's field. Every date-time field in the response, including LeadDateTime,
                // SnoozeEndDateTime and CreationDate, therefore carries the same pattern string
                // whatever the task.
                pTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pTask.DateTime.Key = pMxTask.DateTime.Key;
                pTask.DateTime.OptionListDefined = pMxTask.DateTime.OptionListDefined;
                pTask.DateTime.OptionListExclusive = pMxTask.DateTime.OptionListExclusive;
                pTask.DateTime.Mandatory = pMxTask.DateTime.Mandatory;
                pTask.DateTime.OptionListId = pMxTask.DateTime.OptionListId;
                pTask.DateTime.ResourceId = pMxTask.DateTime.ResourceId;
                pTask.DateTime.FieldLabel = pMxTask.DateTime.FieldLabel;
                pTask.DateTime.FieldName = pMxTask.DateTime.FieldName;
                pTask.DateTime.Tag = pMxTask.DateTime.Tag;
                // ScheduledTime is returned with the character-limit and user/group-key
                // properties, the same set used for Owner, Priority, Text, Creator and the parent
                // fields, rather than the date-time set with NullPossible and the pattern.
                pTask.ScheduledTime.Modifiable = pMxTask.ScheduledTime.Modifiable;
                pTask.ScheduledTime.MustBeUserOrGroupKey = pMxTask.ScheduledTime.MustBeUserOrGroupKey;
                pTask.ScheduledTime.MustBeUserKey = pMxTask.ScheduledTime.MustBeUserKey;
                pTask.ScheduledTime.MaximumCharacters = pMxTask.ScheduledTime.MaximumCharacters;
                pTask.ScheduledTime.MinimumCharacters = pMxTask.ScheduledTime.MinimumCharacters;
                pTask.ScheduledTime.Value = pMxTask.ScheduledTime.Value;
                pTask.ScheduledTime.Key = pMxTask.ScheduledTime.Key;
                pTask.ScheduledTime.OptionListDefined = pMxTask.ScheduledTime.OptionListDefined;
                pTask.ScheduledTime.OptionListExclusive = pMxTask.ScheduledTime.OptionListExclusive;
                pTask.ScheduledTime.Mandatory = pMxTask.ScheduledTime.Mandatory;
                pTask.ScheduledTime.OptionListId = pMxTask.ScheduledTime.OptionListId;
                pTask.ScheduledTime.ResourceId = pMxTask.ScheduledTime.ResourceId;
                pTask.ScheduledTime.FieldLabel = pMxTask.ScheduledTime.FieldLabel;
                pTask.ScheduledTime.FieldName = pMxTask.ScheduledTime.FieldName;
                pTask.ScheduledTime.Tag = pMxTask.ScheduledTime.Tag;
                // This field, like RecordId, DateOffsetUnit, LeadMinutes, Completed, Alarm,
                // IconType and PersonalActivity, is returned with MaximumValue and MinimumValue
                // instead of character limits. Its Modifiable flag is returned too, so the caller
                // learns which of these fields a later call can change.
                pTask.DateOffset.Value = pMxTask.DateOffset.Value;
                pTask.DateOffset.MaximumValue = pMxTask.DateOffset.MaximumValue;
                pTask.DateOffset.MinimumValue = pMxTask.DateOffset.MinimumValue;
                pTask.DateOffset.Key = pMxTask.DateOffset.Key;
                pTask.DateOffset.OptionListDefined = pMxTask.DateOffset.OptionListDefined;
                pTask.DateOffset.OptionListExclusive = pMxTask.DateOffset.OptionListExclusive;
                pTask.DateOffset.Mandatory = pMxTask.DateOffset.Mandatory;
                pTask.DateOffset.OptionListId = pMxTask.DateOffset.OptionListId;
                pTask.DateOffset.ResourceId = pMxTask.DateOffset.ResourceId;
                pTask.DateOffset.Modifiable = pMxTask.DateOffset.Modifiable;
                pTask.DateOffset.FieldLabel = pMxTask.DateOffset.FieldLabel;
                pTask.DateOffset.FieldName = pMxTask.DateOffset.FieldName;
                pTask.DateOffset.Tag = pMxTask.DateOffset.Tag;
                pTask.DateOffsetUnit.Value = pMxTask.DateOffsetUnit.Value;
                pTask.DateOffsetUnit.MaximumValue = pMxTask.DateOffsetUnit.MaximumValue;
                pTask.DateOffsetUnit.MinimumValue = pMxTask.DateOffsetUnit.MinimumValue;
                pTask.DateOffsetUnit.Key = pMxTask.DateOffsetUnit.Key;
                pTask.DateOffsetUnit.OptionListDefined = pMxTask.DateOffsetUnit.OptionListDefined;
                pTask.DateOffsetUnit.OptionListExclusive = pMxTask.DateOffsetUnit.OptionListExclusive;
                pTask.DateOffsetUnit.Mandatory = pMxTask.DateOffsetUnit.Mandatory;
                pTask.DateOffsetUnit.OptionListId = pMxTask.DateOffsetUnit.OptionListId;
                pTask.DateOffsetUnit.ResourceId = pMxTask.DateOffsetUnit.ResourceId;
                pTask.DateOffsetUnit.Modifiable = pMxTask.DateOffsetUnit.Modifiable;
                pTask.DateOffsetUnit.FieldLabel = pMxTask.DateOffsetUnit.FieldLabel;
                pTask.DateOffsetUnit.FieldName = pMxTask.DateOffsetUnit.FieldName;
                pTask.DateOffsetUnit.Tag = pMxTask.DateOffsetUnit.Tag;
                // LeadDateTime is returned with NullPossible and the shared static pattern,
                // mirroring DateTime.
                pTask.LeadDateTime.Modifiable = pMxTask.LeadDateTime.Modifiable;
                pTask.LeadDateTime.NullPossible = pMxTask.LeadDateTime.NullPossible;
                pTask.LeadDateTime.TimeValue = pMxTask.LeadDateTime.TimeValue;
                pTask.LeadDateTime.DateValue = pMxTask.LeadDateTime.DateValue;
                pTask.LeadDateTime.Value = pMxTask.LeadDateTime.Value;
                pTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pTask.LeadDateTime.Key = pMxTask.LeadDateTime.Key;
                pTask.LeadDateTime.OptionListDefined = pMxTask.LeadDateTime.OptionListDefined;
                pTask.LeadDateTime.OptionListExclusive = pMxTask.LeadDateTime.OptionListExclusive;
                pTask.LeadDateTime.Mandatory = pMxTask.LeadDateTime.Mandatory;
                pTask.LeadDateTime.OptionListId = pMxTask.LeadDateTime.OptionListId;
                pTask.LeadDateTime.ResourceId = pMxTask.LeadDateTime.ResourceId;
                pTask.LeadDateTime.FieldLabel = pMxTask.LeadDateTime.FieldLabel;
                pTask.LeadDateTime.FieldName = pMxTask.LeadDateTime.FieldName;
                pTask.LeadDateTime.Tag = pMxTask.LeadDateTime.Tag;
                // SnoozeEndDateTime is always returned from pMxTask. If the field was not
                // modifiable, the caller gets the stored snooze time rather than the one it sent.
                pTask.SnoozeEndDateTime.Modifiable = pMxTask.SnoozeEndDateTime.Modifiable;
                pTask.SnoozeEndDateTime.NullPossible = pMxTask.SnoozeEndDateTime.NullPossible;
                pTask.SnoozeEndDateTime.TimeValue = pMxTask.SnoozeEndDateTime.TimeValue;
                pTask.SnoozeEndDateTime.DateValue = pMxTask.SnoozeEndDateTime.DateValue;
                pTask.SnoozeEndDateTime.Value = pMxTask.SnoozeEndDateTime.Value;
                pTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pTask.SnoozeEndDateTime.Key = pMxTask.SnoozeEndDateTime.Key;
                pTask.SnoozeEndDateTime.OptionListDefined = pMxTask.SnoozeEndDateTime.OptionListDefined;
                pTask.SnoozeEndDateTime.OptionListExclusive = pMxTask.SnoozeEndDateTime.OptionListExclusive;
                pTask.SnoozeEndDateTime.Mandatory = pMxTask.SnoozeEndDateTime.Mandatory;
                pTask.SnoozeEndDateTime.OptionListId = pMxTask.SnoozeEndDateTime.OptionListId;
                pTask.SnoozeEndDateTime.ResourceId = pMxTask.SnoozeEndDateTime.ResourceId;
                pTask.SnoozeEndDateTime.FieldLabel = pMxTask.SnoozeEndDateTime.FieldLabel;
                pTask.SnoozeEndDateTime.FieldName = pMxTask.SnoozeEndDateTime.FieldName;
                pTask.SnoozeEndDateTime.Tag = pMxTask.SnoozeEndDateTime.Tag;
                // LeadMinutes is returned next to LeadDateTime. Both come from pMxTask
                // independently, and this method does not derive one from the other.
                pTask.LeadMinutes.Value = pMxTask.LeadMinutes.Value;
                pTask.LeadMinutes.MaximumValue = pMxTask.LeadMinutes.MaximumValue;
                pTask.LeadMinutes.MinimumValue = pMxTask.LeadMinutes.MinimumValue;
                pTask.LeadMinutes.Key = pMxTask.LeadMinutes.Key;
                pTask.LeadMinutes.OptionListDefined = pMxTask.LeadMinutes.OptionListDefined;
                pTask.LeadMinutes.OptionListExclusive = pMxTask.LeadMinutes.OptionListExclusive;
                pTask.LeadMinutes.Mandatory = pMxTask.LeadMinutes.Mandatory;
                pTask.LeadMinutes.OptionListId = pMxTask.LeadMinutes.OptionListId;
                pTask.LeadMinutes.ResourceId = pMxTask.LeadMinutes.ResourceId;
                pTask.LeadMinutes.Modifiable = pMxTask.LeadMinutes.Modifiable;
                pTask.LeadMinutes.FieldLabel = pMxTask.LeadMinutes.FieldLabel;
                pTask.LeadMinutes.FieldName = pMxTask.LeadMinutes.FieldName;
                pTask.LeadMinutes.Tag = pMxTask.LeadMinutes.Tag;
                // Priority was subject to the null-skip rule on input, but it is returned without
                // any check. A null in the response reflects what pMxTask holds after Update.
                pTask.Priority.Modifiable = pMxTask.Priority.Modifiable;
                pTask.Priority.MustBeUserOrGroupKey = pMxTask.Priority.MustBeUserOrGroupKey;
                pTask.Priority.MustBeUserKey = pMxTask.Priority.MustBeUserKey;
                pTask.Priority.MaximumCharacters = pMxTask.Priority.MaximumCharacters;
                pTask.Priority.MinimumCharacters = pMxTask.Priority.MinimumCharacters;
                pTask.Priority.Value = pMxTask.Priority.Value;
                pTask.Priority.Key = pMxTask.Priority.Key;
                pTask.Priority.OptionListDefined = pMxTask.Priority.OptionListDefined;
                pTask.Priority.OptionListExclusive = pMxTask.Priority.OptionListExclusive;
                pTask.Priority.Mandatory = pMxTask.Priority.Mandatory;
                pTask.Priority.OptionListId = pMxTask.Priority.OptionListId;
                pTask.Priority.ResourceId = pMxTask.Priority.ResourceId;
                pTask.Priority.FieldLabel = pMxTask.Priority.FieldLabel;
                pTask.Priority.FieldName = pMxTask.Priority.FieldName;
                pTask.Priority.Tag = pMxTask.Priority.Tag;
                // Completed, Alarm and IconType are returned in the same order and with the same
                // property set as DateOffset.
                pTask.Completed.Value = pMxTask.Completed.Value;
                pTask.Completed.MaximumValue = pMxTask.Completed.MaximumValue;
                pTask.Completed.MinimumValue = pMxTask.Completed.MinimumValue;
                pTask.Completed.Key = pMxTask.Completed.Key;
                pTask.Completed.OptionListDefined = pMxTask.Completed.OptionListDefined;
                pTask.Completed.OptionListExclusive = pMxTask.Completed.OptionListExclusive;
                pTask.Completed.Mandatory = pMxTask.Completed.Mandatory;
                pTask.Completed.OptionListId = pMxTask.Completed.OptionListId;
                pTask.Completed.ResourceId = pMxTask.Completed.ResourceId;
                pTask.Completed.Modifiable = pMxTask.Completed.Modifiable;
                pTask.Completed.FieldLabel = pMxTask.Completed.FieldLabel;
                pTask.Completed.FieldName = pMxTask.Completed.FieldName;
                pTask.Completed.Tag = pMxTask.Completed.Tag;
                pTask.Alarm.Value = pMxTask.Alarm.Value;
                pTask.Alarm.MaximumValue = pMxTask.Alarm.MaximumValue;
                pTask.Alarm.MinimumValue = pMxTask.Alarm.MinimumValue;
                pTask.Alarm.Key = pMxTask.Alarm.Key;
                pTask.Alarm.OptionListDefined = pMxTask.Alarm.OptionListDefined;
                pTask.Alarm.OptionListExclusive = pMxTask.Alarm.OptionListExclusive;
                pTask.Alarm.Mandatory = pMxTask.Alarm.Mandatory;
                pTask.Alarm.OptionListId = pMxTask.Alarm.OptionListId;
                pTask.Alarm.ResourceId = pMxTask.Alarm.ResourceId;
                pTask.Alarm.Modifiable = pMxTask.Alarm.Modifiable;
                pTask.Alarm.FieldLabel = pMxTask.Alarm.FieldLabel;
                pTask.Alarm.FieldName = pMxTask.Alarm.FieldName;
                pTask.Alarm.Tag = pMxTask.Alarm.Tag;
                pTask.IconType.Value = pMxTask.IconType.Value;
                pTask.IconType.MaximumValue = pMxTask.IconType.MaximumValue;
                pTask.IconType.MinimumValue = pMxTask.IconType.MinimumValue;
                pTask.IconType.Key = pMxTask.IconType.Key;
                pTask.IconType.OptionListDefined = pMxTask.IconType.OptionListDefined;
                pTask.IconType.OptionListExclusive = pMxTask.IconType.OptionListExclusive;
                pTask.IconType.Mandatory = pMxTask.IconType.Mandatory;
                pTask.IconType.OptionListId = pMxTask.IconType.OptionListId;
                pTask.IconType.ResourceId = pMxTask.IconType.ResourceId;
                pTask.IconType.Modifiable = pMxTask.IconType.Modifiable;
                pTask.IconType.FieldLabel = pMxTask.IconType.FieldLabel;
                pTask.IconType.FieldName = pMxTask.IconType.FieldName;
                pTask.IconType.Tag = pMxTask.IconType.Tag;
                // Text.MaximumCharacters and MinimumCharacters are returned so the caller can
                // check a new text against them before the next update. This method itself does
                // not enforce them on input.
                pTask.Text.Modifiable = pMxTask.Text.Modifiable;
                pTask.Text.MustBeUserOrGroupKey = pMxTask.Text.MustBeUserOrGroupKey;
                pTask.Text.MustBeUserKey = pMxTask.Text.MustBeUserKey;
                pTask.Text.MaximumCharacters = pMxTask.Text.MaximumCharacters;
                pTask.Text.MinimumCharacters = pMxTask.Text.MinimumCharacters;
                pTask.Text.Value = pMxTask.Text.Value;
                pTask.Text.Key = pMxTask.Text.Key;
                pTask.Text.OptionListDefined = pMxTask.Text.OptionListDefined;
                pTask.Text.OptionListExclusive = pMxTask.Text.OptionListExclusive;
                pTask.Text.Mandatory = pMxTask.Text.Mandatory;
                pTask.Text.OptionListId = pMxTask.Text.OptionListId;
                pTask.Text.ResourceId = pMxTask.Text.ResourceId;
                pTask.Text.FieldLabel = pMxTask.Text.FieldLabel;
                pTask.Text.FieldName = pMxTask.Text.FieldName;
                pTask.Text.Tag = pMxTask.Text.Tag;
                // CreationDate and Creator are returned from pMxTask after Update. When the
                // request's values were not applied because the field was not modifiable, the
                // caller receives the stored values instead.
                pTask.CreationDate.Modifiable = pMxTask.CreationDate.Modifiable;
                pTask.CreationDate.NullPossible = pMxTask.CreationDate.NullPossible;
                pTask.CreationDate.TimeValue = pMxTask.CreationDate.TimeValue;
                pTask.CreationDate.DateValue = pMxTask.CreationDate.DateValue;
                pTask.CreationDate.Value = pMxTask.CreationDate.Value;
                pTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                pTask.CreationDate.Key = pMxTask.CreationDate.Key;
                pTask.CreationDate.OptionListDefined = pMxTask.CreationDate.OptionListDefined;
                pTask.CreationDate.OptionListExclusive = pMxTask.CreationDate.OptionListExclusive;
                pTask.CreationDate.Mandatory = pMxTask.CreationDate.Mandatory;
                pTask.CreationDate.OptionListId = pMxTask.CreationDate.OptionListId;
                pTask.CreationDate.ResourceId = pMxTask.CreationDate.ResourceId;
                pTask.CreationDate.FieldLabel = pMxTask.CreationDate.FieldLabel;
                pTask.CreationDate.FieldName = pMxTask.CreationDate.FieldName;
                pTask.CreationDate.Tag = pMxTask.CreationDate.Tag;
                pTask.Creator.Modifiable = pMxTask.Creator.Modifiable;
                pTask.Creator.MustBeUserOrGroupKey = pMxTask.Creator.MustBeUserOrGroupKey;
                pTask.Creator.MustBeUserKey = pMxTask.Creator.MustBeUserKey;
                pTask.Creator.MaximumCharacters = pMxTask.Creator.MaximumCharacters;
                pTask.Creator.MinimumCharacters = pMxTask.Creator.MinimumCharacters;
                pTask.Creator.Value = pMxTask.Creator.Value;
                pTask.Creator.Key = pMxTask.Creator.Key;
                pTask.Creator.OptionListDefined = pMxTask.Creator.OptionListDefined;
                pTask.Creator.OptionListExclusive = pMxTask.Creator.OptionListExclusive;
                pTask.Creator.Mandatory = pMxTask.Creator.Mandatory;
                pTask.Creator.OptionListId = pMxTask.Creator.OptionListId;
                pTask.Creator.ResourceId = pMxTask.Creator.ResourceId;
                pTask.Creator.FieldLabel = pMxTask.Creator.FieldLabel;
                pTask.Creator.FieldName = pMxTask.Creator.FieldName;
                pTask.Creator.Tag = pMxTask.Creator.Tag;
                // Parent, ParentKey and ParentContactKey are returned one after another with
                // identical property sets. Nothing here keeps the three consistent with each
                // other.
                pTask.Parent.Modifiable = pMxTask.Parent.Modifiable;
                pTask.Parent.MustBeUserOrGroupKey = pMxTask.Parent.MustBeUserOrGroupKey;
                pTask.Parent.MustBeUserKey = pMxTask.Parent.MustBeUserKey;
                pTask.Parent.MaximumCharacters = pMxTask.Parent.MaximumCharacters;
                pTask.Parent.MinimumCharacters = pMxTask.Parent.MinimumCharacters;
                pTask.Parent.Value = pMxTask.Parent.Value;
                pTask.Parent.Key = pMxTask.Parent.Key;
                pTask.Parent.OptionListDefined = pMxTask.Parent.OptionListDefined;
                pTask.Parent.OptionListExclusive = pMxTask.Parent.OptionListExclusive;
                pTask.Parent.Mandatory = pMxTask.Parent.Mandatory;
                pTask.Parent.OptionListId = pMxTask.Parent.OptionListId;
                pTask.Parent.ResourceId = pMxTask.Parent.ResourceId;
                pTask.Parent.FieldLabel = pMxTask.Parent.FieldLabel;
                pTask.Parent.FieldName = pMxTask.Parent.FieldName;
                pTask.Parent.Tag = pMxTask.Parent.Tag;
                pTask.ParentKey.Modifiable = pMxTask.ParentKey.Modifiable;
                pTask.ParentKey.MustBeUserOrGroupKey = pMxTask.ParentKey.MustBeUserOrGroupKey;
                pTask.ParentKey.MustBeUserKey = pMxTask.ParentKey.MustBeUserKey;
                pTask.ParentKey.MaximumCharacters = pMxTask.ParentKey.MaximumCharacters;
                pTask.ParentKey.MinimumCharacters = pMxTask.ParentKey.MinimumCharacters;
                pTask.ParentKey.Value = pMxTask.ParentKey.Value;
                pTask.ParentKey.Key = pMxTask.ParentKey.Key;
                pTask.ParentKey.OptionListDefined = pMxTask.ParentKey.OptionListDefined;
                pTask.ParentKey.OptionListExclusive = pMxTask.ParentKey.OptionListExclusive;
                pTask.ParentKey.Mandatory = pMxTask.ParentKey.Mandatory;
                pTask.ParentKey.OptionListId = pMxTask.ParentKey.OptionListId;
                pTask.ParentKey.ResourceId = pMxTask.ParentKey.ResourceId;
                pTask.ParentKey.FieldLabel = pMxTask.ParentKey.FieldLabel;
                pTask.ParentKey.FieldName = pMxTask.ParentKey.FieldName;
                pTask.ParentKey.Tag = pMxTask.ParentKey.Tag;
                pTask.ParentContactKey.Modifiable = pMxTask.ParentContactKey.Modifiable;
                pTask.ParentContactKey.MustBeUserOrGroupKey = pMxTask.ParentContactKey.MustBeUserOrGroupKey;
                pTask.ParentContactKey.MustBeUserKey = pMxTask.ParentContactKey.MustBeUserKey;
                pTask.ParentContactKey.MaximumCharacters = pMxTask.ParentContactKey.MaximumCharacters;
                pTask.ParentContactKey.MinimumCharacters = pMxTask.ParentContactKey.MinimumCharacters;
                pTask.ParentContactKey.Value = pMxTask.ParentContactKey.Value;
                pTask.ParentContactKey.Key = pMxTask.ParentContactKey.Key;
                pTask.ParentContactKey.OptionListDefined = pMxTask.ParentContactKey.OptionListDefined;
                pTask.ParentContactKey.OptionListExclusive = pMxTask.ParentContactKey.OptionListExclusive;
                pTask.ParentContactKey.Mandatory = pMxTask.ParentContactKey.Mandatory;
                pTask.ParentContactKey.OptionListId = pMxTask.ParentContactKey.OptionListId;
                pTask.ParentContactKey.ResourceId = pMxTask.ParentContactKey.ResourceId;
                pTask.ParentContactKey.FieldLabel = pMxTask.ParentContactKey.FieldLabel;
                pTask.ParentContactKey.FieldName = pMxTask.ParentContactKey.FieldName;
                pTask.ParentContactKey.Tag = pMxTask.ParentContactKey.Tag;
                // PersonalActivity is the last per-field copy. Any field added to the task needs
                // its own input block above and its own copy-back group here, or the caller will
                // not see its post-update state.
                pTask.PersonalActivity.Value = pMxTask.PersonalActivity.Value;
                pTask.PersonalActivity.MaximumValue = pMxTask.PersonalActivity.MaximumValue;
                pTask.PersonalActivity.MinimumValue = pMxTask.PersonalActivity.MinimumValue;
                pTask.PersonalActivity.Key = pMxTask.PersonalActivity.Key;
                pTask.PersonalActivity.OptionListDefined = pMxTask.PersonalActivity.OptionListDefined;
                pTask.PersonalActivity.OptionListExclusive = pMxTask.PersonalActivity.OptionListExclusive;
                pTask.PersonalActivity.Mandatory = pMxTask.PersonalActivity.Mandatory;
                pTask.PersonalActivity.OptionListId = pMxTask.PersonalActivity.OptionListId;
                pTask.PersonalActivity.ResourceId = pMxTask.PersonalActivity.ResourceId;
                pTask.PersonalActivity.Modifiable = pMxTask.PersonalActivity.Modifiable;
                pTask.PersonalActivity.FieldLabel = pMxTask.PersonalActivity.FieldLabel;
                pTask.PersonalActivity.FieldName = pMxTask.PersonalActivity.FieldName;
                pTask.PersonalActivity.Tag = pMxTask.PersonalActivity.Tag;
                // IsModifiable and IsTemplated were sent to Update unchanged. They are now
                // replaced by the values pMxTask reports after Update.
                pTask.IsModifiable = pMxTask.IsModifiable;
                pTask.IsTemplated = pMxTask.IsTemplated;
                // IsScheduledActionPlanTask is only read from pMxTask and is never sent to Update.
                // Whatever the caller put in this property is simply replaced.
                pTask.IsScheduledActionPlanTask = pMxTask.IsScheduledActionPlanTask;
                // Key is written last. The caller receives the key pMxTask holds after Update,
                // which is the value this method passes to ResetKey when the same object is sent
                // again.
                pTask.Key = pMxTask.Key;
            }
            catch (MxException MxEx)
            {
                // Only MxException is handled here. Any other exception type leaves the web method
                // without errMsg being set. The value of pTask at that point depends on how far
                // the copy-back had got.
                bRet = false;
                // A new ErrorMessage is built only on failure, filled from the exception's
                // ErrorMessage and ErrorDetail properties.
                errMsg = new ErrorMessage();
                errMsg.Detail = MxEx.ErrorDetail;
                errMsg.Message = MxEx.ErrorMessage;
            }
            // True unless an MxException was caught. On true, errMsg is null and pTask holds the
            // post-update state; on false, errMsg carries Message and Detail.
            return bRet;
        }
        #endregion
    }

