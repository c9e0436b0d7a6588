/*
 * Builds a newly constructed data-layer task and returns a serializable copy of it through a SOAP
 * web method. The method creates a Valraria.Data.Task, then copies each of its field descriptors
 * property by property into the reply Task: the field's value and limits or shape-specific
 * settings, then its option-list settings, mandatory and modifiable flags, resource id, label,
 * name and tag. It ends with the task-level flags and key. An MxException raised anywhere along
 * the way becomes an ErrorMessage in an out parameter and a false result. Each call works only on
 * its own local objects, so calls share no state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// ASMX exposes this public method as a SOAP operation, and the out parameters travel back in
    /// the response next to the Boolean result. Callers should test the Boolean first. True means
    /// NewTask is filled and errMsg is null. False means errMsg holds the detail, and NewTask may
    /// be null or only partly filled, depending on where the exception was raised.
    /// </summary>
    [WebMethod]
    public Boolean CreateNewTask(out Task NewTask, out ErrorMessage errMsg)
    {
        // The method starts by assuming success and lowers the flag only in the catch. No later
        // step raises it again, so any run that finishes the try without an MxException returns
        // true.
        Boolean success = true;
        // Out parameters must be definitely assigned on every path before the method returns.
        // Nulling NewTask here covers the case where the data-layer constructor throws before the
        // reply object exists.
        NewTask = null;
        // On success errMsg is left null. A null errMsg together with a true result is the
        // caller's sign that nothing went wrong.
        errMsg = null;
        {
            // The try spans both the data-layer construction and every copy step. An MxException
            // from the Valraria.Data.Task constructor or from any property read on its fields
            // therefore lands in the same catch.
            try
            {
                // This object is the only source of values. The method calls no save or load on
                // it, so the reply carries exactly the state its constructor set up, and the local
                // object is dropped when the method returns.
                Valraria.Data.Task dataTask = new Valraria.Data.Task();
                // Unqualified Task here is the reply type, not Valraria.Data.Task, which is why
                // the line above spells out the full name. Every NewTask.X.Y assignment below
                // needs the reply type's constructor to have created its field objects. If one is
                // null, the NullReferenceException is not an MxException, so it escapes the catch
                // below and reaches the caller as a SOAP fault rather than as errMsg.
                NewTask = new Task();
                // RecordId uses the numeric shape: Value, MaximumValue and MinimumValue, then the
                // ten properties every field shares (Key through Tag). Any property left out of a
                // field's list keeps whatever the reply type gave it. For example, if
                // dataTask.RecordId.MaximumValue were 100, the reply gets 100 here, and nothing in
                // this method checks Value against that limit.
                NewTask.RecordId.Value = dataTask.RecordId.Value;
                NewTask.RecordId.MaximumValue = dataTask.RecordId.MaximumValue;
                NewTask.RecordId.MinimumValue = dataTask.RecordId.MinimumValue;
                NewTask.RecordId.Key = dataTask.RecordId.Key;
                NewTask.RecordId.OptionListDefined = dataTask.RecordId.OptionListDefined;
                NewTask.RecordId.OptionListExclusive = dataTask.RecordId.OptionListExclusive;
                NewTask.RecordId.Mandatory = dataTask.RecordId.Mandatory;
                NewTask.RecordId.OptionListId = dataTask.RecordId.OptionListId;
                NewTask.RecordId.ResourceId = dataTask.RecordId.ResourceId;
                NewTask.RecordId.Modifiable = dataTask.RecordId.Modifiable;
                NewTask.RecordId.FieldLabel = dataTask.RecordId.FieldLabel;
                NewTask.RecordId.FieldName = dataTask.RecordId.FieldName;
                NewTask.RecordId.Tag = dataTask.RecordId.Tag;
                // Owner uses the text shape. MustBeUserOrGroupKey, MustBeUserKey,
                // MaximumCharacters and MinimumCharacters are copied before Value and the shared
                // properties. ScheduledTime, Priority, Text, Creator, Parent, ParentKey and
                // ParentContactKey are copied with this same list.
                NewTask.Owner.MustBeUserOrGroupKey = dataTask.Owner.MustBeUserOrGroupKey;
                NewTask.Owner.MustBeUserKey = dataTask.Owner.MustBeUserKey;
                NewTask.Owner.MaximumCharacters = dataTask.Owner.MaximumCharacters;
                NewTask.Owner.MinimumCharacters = dataTask.Owner.MinimumCharacters;
                NewTask.Owner.Value = dataTask.Owner.Value;
                NewTask.Owner.Key = dataTask.Owner.Key;
                NewTask.Owner.OptionListDefined = dataTask.Owner.OptionListDefined;
                NewTask.Owner.OptionListExclusive = dataTask.Owner.OptionListExclusive;
                NewTask.Owner.Mandatory = dataTask.Owner.Mandatory;
                NewTask.Owner.OptionListId = dataTask.Owner.OptionListId;
                NewTask.Owner.ResourceId = dataTask.Owner.ResourceId;
                NewTask.Owner.Modifiable = dataTask.Owner.Modifiable;
                NewTask.Owner.FieldLabel = dataTask.Owner.FieldLabel;
                NewTask.Owner.FieldName = dataTask.Owner.FieldName;
                NewTask.Owner.Tag = dataTask.Owner.Tag;
                // DateTime uses the date/time shape: NullPossible, TimeValue, DateValue and the
                // combined Value are all copied. The reply therefore holds the split parts and the
                // whole exactly as the data layer had them, and this method does not recompute one
                // from the others.
                NewTask.DateTime.NullPossible = dataTask.DateTime.NullPossible;
                NewTask.DateTime.TimeValue = dataTask.DateTime.TimeValue;
                NewTask.DateTime.DateValue = dataTask.DateTime.DateValue;
                NewTask.DateTime.Value = dataTask.DateTime.Value;
                // The pattern is read from the static member on Valraria.Data.MxDateTime, not from
                // dataTask.DateTime. Every date/time field in the reply gets the same pattern
                // whatever the instance holds. LeadDateTime, SnoozeEndDateTime and CreationDate
                // follow the same rule.
                NewTask.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                NewTask.DateTime.Key = dataTask.DateTime.Key;
                NewTask.DateTime.OptionListDefined = dataTask.DateTime.OptionListDefined;
                NewTask.DateTime.OptionListExclusive = dataTask.DateTime.OptionListExclusive;
                NewTask.DateTime.Mandatory = dataTask.DateTime.Mandatory;
                NewTask.DateTime.OptionListId = dataTask.DateTime.OptionListId;
                NewTask.DateTime.ResourceId = dataTask.DateTime.ResourceId;
                NewTask.DateTime.Modifiable = dataTask.DateTime.Modifiable;
                NewTask.DateTime.FieldLabel = dataTask.DateTime.FieldLabel;
                NewTask.DateTime.FieldName = dataTask.DateTime.FieldName;
                NewTask.DateTime.Tag = dataTask.DateTime.Tag;
                // ScheduledTime is copied with the text-shaped list, the same as Owner, not the
                // date/time list. Each property named here must exist on both the data-layer field
                // and the reply field. If either type drops or renames one, this line stops
                // compiling.
                NewTask.ScheduledTime.MustBeUserOrGroupKey = dataTask.ScheduledTime.MustBeUserOrGroupKey;
                NewTask.ScheduledTime.MustBeUserKey = dataTask.ScheduledTime.MustBeUserKey;
                NewTask.ScheduledTime.MaximumCharacters = dataTask.ScheduledTime.MaximumCharacters;
                NewTask.ScheduledTime.MinimumCharacters = dataTask.ScheduledTime.MinimumCharacters;
                NewTask.ScheduledTime.Value = dataTask.ScheduledTime.Value;
                NewTask.ScheduledTime.Key = dataTask.ScheduledTime.Key;
                NewTask.ScheduledTime.OptionListDefined = dataTask.ScheduledTime.OptionListDefined;
                NewTask.ScheduledTime.OptionListExclusive = dataTask.ScheduledTime.OptionListExclusive;
                NewTask.ScheduledTime.Mandatory = dataTask.ScheduledTime.Mandatory;
                NewTask.ScheduledTime.OptionListId = dataTask.ScheduledTime.OptionListId;
                NewTask.ScheduledTime.ResourceId = dataTask.ScheduledTime.ResourceId;
                NewTask.ScheduledTime.Modifiable = dataTask.ScheduledTime.Modifiable;
                NewTask.ScheduledTime.FieldLabel = dataTask.ScheduledTime.FieldLabel;
                NewTask.ScheduledTime.FieldName = dataTask.ScheduledTime.FieldName;
                NewTask.ScheduledTime.Tag = dataTask.ScheduledTime.Tag;
                // DateOffset uses the numeric shape. Its Value and limits are copied unchanged,
                // with no conversion through DateOffsetUnit.
                NewTask.DateOffset.Value = dataTask.DateOffset.Value;
                NewTask.DateOffset.MaximumValue = dataTask.DateOffset.MaximumValue;
                NewTask.DateOffset.MinimumValue = dataTask.DateOffset.MinimumValue;
                NewTask.DateOffset.Key = dataTask.DateOffset.Key;
                NewTask.DateOffset.OptionListDefined = dataTask.DateOffset.OptionListDefined;
                NewTask.DateOffset.OptionListExclusive = dataTask.DateOffset.OptionListExclusive;
                NewTask.DateOffset.Mandatory = dataTask.DateOffset.Mandatory;
                NewTask.DateOffset.OptionListId = dataTask.DateOffset.OptionListId;
                NewTask.DateOffset.ResourceId = dataTask.DateOffset.ResourceId;
                NewTask.DateOffset.Modifiable = dataTask.DateOffset.Modifiable;
                NewTask.DateOffset.FieldLabel = dataTask.DateOffset.FieldLabel;
                NewTask.DateOffset.FieldName = dataTask.DateOffset.FieldName;
                NewTask.DateOffset.Tag = dataTask.DateOffset.Tag;
                // DateOffsetUnit is copied on its own with the numeric shape. This method does not
                // combine it with DateOffset or check the pair against each other.
                NewTask.DateOffsetUnit.Value = dataTask.DateOffsetUnit.Value;
                NewTask.DateOffsetUnit.MaximumValue = dataTask.DateOffsetUnit.MaximumValue;
                NewTask.DateOffsetUnit.MinimumValue = dataTask.DateOffsetUnit.MinimumValue;
                NewTask.DateOffsetUnit.Key = dataTask.DateOffsetUnit.Key;
                NewTask.DateOffsetUnit.OptionListDefined = dataTask.DateOffsetUnit.OptionListDefined;
                NewTask.DateOffsetUnit.OptionListExclusive = dataTask.DateOffsetUnit.OptionListExclusive;
                NewTask.DateOffsetUnit.Mandatory = dataTask.DateOffsetUnit.Mandatory;
                NewTask.DateOffsetUnit.OptionListId = dataTask.DateOffsetUnit.OptionListId;
                NewTask.DateOffsetUnit.ResourceId = dataTask.DateOffsetUnit.ResourceId;
                NewTask.DateOffsetUnit.Modifiable = dataTask.DateOffsetUnit.Modifiable;
                NewTask.DateOffsetUnit.FieldLabel = dataTask.DateOffsetUnit.FieldLabel;
                NewTask.DateOffsetUnit.FieldName = dataTask.DateOffsetUnit.FieldName;
                NewTask.DateOffsetUnit.Tag = dataTask.DateOffsetUnit.Tag;
                // LeadDateTime uses the date/time shape. Its Value, DateValue and TimeValue are
                // copied as separate assignments, not derived from one another.
                NewTask.LeadDateTime.NullPossible = dataTask.LeadDateTime.NullPossible;
                NewTask.LeadDateTime.TimeValue = dataTask.LeadDateTime.TimeValue;
                NewTask.LeadDateTime.DateValue = dataTask.LeadDateTime.DateValue;
                NewTask.LeadDateTime.Value = dataTask.LeadDateTime.Value;
                // This takes the same static pattern as the other date/time fields, so the pattern
                // in the reply does not depend on dataTask.LeadDateTime.
                NewTask.LeadDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                NewTask.LeadDateTime.Key = dataTask.LeadDateTime.Key;
                NewTask.LeadDateTime.OptionListDefined = dataTask.LeadDateTime.OptionListDefined;
                NewTask.LeadDateTime.OptionListExclusive = dataTask.LeadDateTime.OptionListExclusive;
                NewTask.LeadDateTime.Mandatory = dataTask.LeadDateTime.Mandatory;
                NewTask.LeadDateTime.OptionListId = dataTask.LeadDateTime.OptionListId;
                NewTask.LeadDateTime.ResourceId = dataTask.LeadDateTime.ResourceId;
                NewTask.LeadDateTime.Modifiable = dataTask.LeadDateTime.Modifiable;
                NewTask.LeadDateTime.FieldLabel = dataTask.LeadDateTime.FieldLabel;
                NewTask.LeadDateTime.FieldName = dataTask.LeadDateTime.FieldName;
                NewTask.LeadDateTime.Tag = dataTask.LeadDateTime.Tag;
                // SnoozeEndDateTime uses the date/time shape. Whatever the constructor left in its
                // NullPossible flag and values goes into the reply unchanged.
                NewTask.SnoozeEndDateTime.NullPossible = dataTask.SnoozeEndDateTime.NullPossible;
                NewTask.SnoozeEndDateTime.TimeValue = dataTask.SnoozeEndDateTime.TimeValue;
                NewTask.SnoozeEndDateTime.DateValue = dataTask.SnoozeEndDateTime.DateValue;
                NewTask.SnoozeEndDateTime.Value = dataTask.SnoozeEndDateTime.Value;
                // This uses the shared static pattern again, the same value as every other
                // date/time field in the reply.
                NewTask.SnoozeEndDateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                NewTask.SnoozeEndDateTime.Key = dataTask.SnoozeEndDateTime.Key;
                NewTask.SnoozeEndDateTime.OptionListDefined = dataTask.SnoozeEndDateTime.OptionListDefined;
                NewTask.SnoozeEndDateTime.OptionListExclusive = dataTask.SnoozeEndDateTime.OptionListExclusive;
                NewTask.SnoozeEndDateTime.Mandatory = dataTask.SnoozeEndDateTime.Mandatory;
                NewTask.SnoozeEndDateTime.OptionListId = dataTask.SnoozeEndDateTime.OptionListId;
                NewTask.SnoozeEndDateTime.ResourceId = dataTask.SnoozeEndDateTime.ResourceId;
                NewTask.SnoozeEndDateTime.Modifiable = dataTask.SnoozeEndDateTime.Modifiable;
                NewTask.SnoozeEndDateTime.FieldLabel = dataTask.SnoozeEndDateTime.FieldLabel;
                NewTask.SnoozeEndDateTime.FieldName = dataTask.SnoozeEndDateTime.FieldName;
                NewTask.SnoozeEndDateTime.Tag = dataTask.SnoozeEndDateTime.Tag;
                // LeadMinutes uses the numeric shape. It is copied separately from LeadDateTime,
                // and nothing here derives one from the other.
                NewTask.LeadMinutes.Value = dataTask.LeadMinutes.Value;
                NewTask.LeadMinutes.MaximumValue = dataTask.LeadMinutes.MaximumValue;
                NewTask.LeadMinutes.MinimumValue = dataTask.LeadMinutes.MinimumValue;
                NewTask.LeadMinutes.Key = dataTask.LeadMinutes.Key;
                NewTask.LeadMinutes.OptionListDefined = dataTask.LeadMinutes.OptionListDefined;
                NewTask.LeadMinutes.OptionListExclusive = dataTask.LeadMinutes.OptionListExclusive;
                NewTask.LeadMinutes.Mandatory = dataTask.LeadMinutes.Mandatory;
                NewTask.LeadMinutes.OptionListId = dataTask.LeadMinutes.OptionListId;
                NewTask.LeadMinutes.ResourceId = dataTask.LeadMinutes.ResourceId;
                NewTask.LeadMinutes.Modifiable = dataTask.LeadMinutes.Modifiable;
                NewTask.LeadMinutes.FieldLabel = dataTask.LeadMinutes.FieldLabel;
                NewTask.LeadMinutes.FieldName = dataTask.LeadMinutes.FieldName;
                NewTask.LeadMinutes.Tag = dataTask.LeadMinutes.Tag;
                // Priority uses the text shape, so its character limits and user/group key flags
                // are copied along with Value.
                NewTask.Priority.MustBeUserOrGroupKey = dataTask.Priority.MustBeUserOrGroupKey;
                NewTask.Priority.MustBeUserKey = dataTask.Priority.MustBeUserKey;
                NewTask.Priority.MaximumCharacters = dataTask.Priority.MaximumCharacters;
                NewTask.Priority.MinimumCharacters = dataTask.Priority.MinimumCharacters;
                NewTask.Priority.Value = dataTask.Priority.Value;
                NewTask.Priority.Key = dataTask.Priority.Key;
                NewTask.Priority.OptionListDefined = dataTask.Priority.OptionListDefined;
                NewTask.Priority.OptionListExclusive = dataTask.Priority.OptionListExclusive;
                NewTask.Priority.Mandatory = dataTask.Priority.Mandatory;
                NewTask.Priority.OptionListId = dataTask.Priority.OptionListId;
                NewTask.Priority.ResourceId = dataTask.Priority.ResourceId;
                NewTask.Priority.Modifiable = dataTask.Priority.Modifiable;
                NewTask.Priority.FieldLabel = dataTask.Priority.FieldLabel;
                NewTask.Priority.FieldName = dataTask.Priority.FieldName;
                NewTask.Priority.Tag = dataTask.Priority.Tag;
                // Completed uses the numeric shape. Its Value and limits pass through as they are,
                // with no translation to a Boolean in this method.
                NewTask.Completed.Value = dataTask.Completed.Value;
                NewTask.Completed.MaximumValue = dataTask.Completed.MaximumValue;
                NewTask.Completed.MinimumValue = dataTask.Completed.MinimumValue;
                NewTask.Completed.Key = dataTask.Completed.Key;
                NewTask.Completed.OptionListDefined = dataTask.Completed.OptionListDefined;
                NewTask.Completed.OptionListExclusive = dataTask.Completed.OptionListExclusive;
                NewTask.Completed.Mandatory = dataTask.Completed.Mandatory;
                NewTask.Completed.OptionListId = dataTask.Completed.OptionListId;
                NewTask.Completed.ResourceId = dataTask.Completed.ResourceId;
                NewTask.Completed.Modifiable = dataTask.Completed.Modifiable;
                NewTask.Completed.FieldLabel = dataTask.Completed.FieldLabel;
                NewTask.Completed.FieldName = dataTask.Completed.FieldName;
                NewTask.Completed.Tag = dataTask.Completed.Tag;
                // Alarm uses the numeric shape and is copied as is.
                NewTask.Alarm.Value = dataTask.Alarm.Value;
                NewTask.Alarm.MaximumValue = dataTask.Alarm.MaximumValue;
                NewTask.Alarm.MinimumValue = dataTask.Alarm.MinimumValue;
                NewTask.Alarm.Key = dataTask.Alarm.Key;
                NewTask.Alarm.OptionListDefined = dataTask.Alarm.OptionListDefined;
                NewTask.Alarm.OptionListExclusive = dataTask.Alarm.OptionListExclusive;
                NewTask.Alarm.Mandatory = dataTask.Alarm.Mandatory;
                NewTask.Alarm.OptionListId = dataTask.Alarm.OptionListId;
                NewTask.Alarm.ResourceId = dataTask.Alarm.ResourceId;
                NewTask.Alarm.Modifiable = dataTask.Alarm.Modifiable;
                NewTask.Alarm.FieldLabel = dataTask.Alarm.FieldLabel;
                NewTask.Alarm.FieldName = dataTask.Alarm.FieldName;
                NewTask.Alarm.Tag = dataTask.Alarm.Tag;
                // IconType uses the numeric shape. Its Value, MinimumValue and MaximumValue are
                // copied as given, with no lookup against an option list here.
                NewTask.IconType.Value = dataTask.IconType.Value;
                NewTask.IconType.MaximumValue = dataTask.IconType.MaximumValue;
                NewTask.IconType.MinimumValue = dataTask.IconType.MinimumValue;
                NewTask.IconType.Key = dataTask.IconType.Key;
                NewTask.IconType.OptionListDefined = dataTask.IconType.OptionListDefined;
                NewTask.IconType.OptionListExclusive = dataTask.IconType.OptionListExclusive;
                NewTask.IconType.Mandatory = dataTask.IconType.Mandatory;
                NewTask.IconType.OptionListId = dataTask.IconType.OptionListId;
                NewTask.IconType.ResourceId = dataTask.IconType.ResourceId;
                NewTask.IconType.Modifiable = dataTask.IconType.Modifiable;
                NewTask.IconType.FieldLabel = dataTask.IconType.FieldLabel;
                NewTask.IconType.FieldName = dataTask.IconType.FieldName;
                NewTask.IconType.Tag = dataTask.IconType.Tag;
                // Text uses the text shape. MaximumCharacters and MinimumCharacters are copied
                // only as metadata, and Value is not trimmed or checked against them in this
                // method.
                NewTask.Text.MustBeUserOrGroupKey = dataTask.Text.MustBeUserOrGroupKey;
                NewTask.Text.MustBeUserKey = dataTask.Text.MustBeUserKey;
                NewTask.Text.MaximumCharacters = dataTask.Text.MaximumCharacters;
                NewTask.Text.MinimumCharacters = dataTask.Text.MinimumCharacters;
                NewTask.Text.Value = dataTask.Text.Value;
                NewTask.Text.Key = dataTask.Text.Key;
                NewTask.Text.OptionListDefined = dataTask.Text.OptionListDefined;
                NewTask.Text.OptionListExclusive = dataTask.Text.OptionListExclusive;
                NewTask.Text.Mandatory = dataTask.Text.Mandatory;
                NewTask.Text.OptionListId = dataTask.Text.OptionListId;
                NewTask.Text.ResourceId = dataTask.Text.ResourceId;
                NewTask.Text.Modifiable = dataTask.Text.Modifiable;
                NewTask.Text.FieldLabel = dataTask.Text.FieldLabel;
                NewTask.Text.FieldName = dataTask.Text.FieldName;
                NewTask.Text.Tag = dataTask.Text.Tag;
                // CreationDate uses the date/time shape. The reply gets whatever date the
                // data-layer constructor stored, and this method sets no time of its own.
                NewTask.CreationDate.NullPossible = dataTask.CreationDate.NullPossible;
                NewTask.CreationDate.TimeValue = dataTask.CreationDate.TimeValue;
                NewTask.CreationDate.DateValue = dataTask.CreationDate.DateValue;
                NewTask.CreationDate.Value = dataTask.CreationDate.Value;
                // CreationDate also takes the shared static pattern rather than one from the
                // instance.
                NewTask.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                NewTask.CreationDate.Key = dataTask.CreationDate.Key;
                NewTask.CreationDate.OptionListDefined = dataTask.CreationDate.OptionListDefined;
                NewTask.CreationDate.OptionListExclusive = dataTask.CreationDate.OptionListExclusive;
                NewTask.CreationDate.Mandatory = dataTask.CreationDate.Mandatory;
                NewTask.CreationDate.OptionListId = dataTask.CreationDate.OptionListId;
                NewTask.CreationDate.ResourceId = dataTask.CreationDate.ResourceId;
                NewTask.CreationDate.Modifiable = dataTask.CreationDate.Modifiable;
                NewTask.CreationDate.FieldLabel = dataTask.CreationDate.FieldLabel;
                NewTask.CreationDate.FieldName = dataTask.CreationDate.FieldName;
                NewTask.CreationDate.Tag = dataTask.CreationDate.Tag;
                // Creator uses the text shape. Its Value is whatever the constructor set, and this
                // method does not fill it from the calling user.
                NewTask.Creator.MustBeUserOrGroupKey = dataTask.Creator.MustBeUserOrGroupKey;
                NewTask.Creator.MustBeUserKey = dataTask.Creator.MustBeUserKey;
                NewTask.Creator.MaximumCharacters = dataTask.Creator.MaximumCharacters;
                NewTask.Creator.MinimumCharacters = dataTask.Creator.MinimumCharacters;
                NewTask.Creator.Value = dataTask.Creator.Value;
                NewTask.Creator.Key = dataTask.Creator.Key;
                NewTask.Creator.OptionListDefined = dataTask.Creator.OptionListDefined;
                NewTask.Creator.OptionListExclusive = dataTask.Creator.OptionListExclusive;
                NewTask.Creator.Mandatory = dataTask.Creator.Mandatory;
                NewTask.Creator.OptionListId = dataTask.Creator.OptionListId;
                NewTask.Creator.ResourceId = dataTask.Creator.ResourceId;
                NewTask.Creator.Modifiable = dataTask.Creator.Modifiable;
                NewTask.Creator.FieldLabel = dataTask.Creator.FieldLabel;
                NewTask.Creator.FieldName = dataTask.Creator.FieldName;
                NewTask.Creator.Tag = dataTask.Creator.Tag;
                // Parent uses the text shape. It is copied independently of ParentKey and
                // ParentContactKey below, and no consistency between the three is enforced here.
                NewTask.Parent.MustBeUserOrGroupKey = dataTask.Parent.MustBeUserOrGroupKey;
                NewTask.Parent.MustBeUserKey = dataTask.Parent.MustBeUserKey;
                NewTask.Parent.MaximumCharacters = dataTask.Parent.MaximumCharacters;
                NewTask.Parent.MinimumCharacters = dataTask.Parent.MinimumCharacters;
                NewTask.Parent.Value = dataTask.Parent.Value;
                NewTask.Parent.Key = dataTask.Parent.Key;
                NewTask.Parent.OptionListDefined = dataTask.Parent.OptionListDefined;
                NewTask.Parent.OptionListExclusive = dataTask.Parent.OptionListExclusive;
                NewTask.Parent.Mandatory = dataTask.Parent.Mandatory;
                NewTask.Parent.OptionListId = dataTask.Parent.OptionListId;
                NewTask.Parent.ResourceId = dataTask.Parent.ResourceId;
                NewTask.Parent.Modifiable = dataTask.Parent.Modifiable;
                NewTask.Parent.FieldLabel = dataTask.Parent.FieldLabel;
                NewTask.Parent.FieldName = dataTask.Parent.FieldName;
                NewTask.Parent.Tag = dataTask.Parent.Tag;
                // ParentKey uses the text shape and is copied as a separate field from Parent.
                NewTask.ParentKey.MustBeUserOrGroupKey = dataTask.ParentKey.MustBeUserOrGroupKey;
                NewTask.ParentKey.MustBeUserKey = dataTask.ParentKey.MustBeUserKey;
                NewTask.ParentKey.MaximumCharacters = dataTask.ParentKey.MaximumCharacters;
                NewTask.ParentKey.MinimumCharacters = dataTask.ParentKey.MinimumCharacters;
                NewTask.ParentKey.Value = dataTask.ParentKey.Value;
                NewTask.ParentKey.Key = dataTask.ParentKey.Key;
                NewTask.ParentKey.OptionListDefined = dataTask.ParentKey.OptionListDefined;
                NewTask.ParentKey.OptionListExclusive = dataTask.ParentKey.OptionListExclusive;
                NewTask.ParentKey.Mandatory = dataTask.ParentKey.Mandatory;
                NewTask.ParentKey.OptionListId = dataTask.ParentKey.OptionListId;
                NewTask.ParentKey.ResourceId = dataTask.ParentKey.ResourceId;
                NewTask.ParentKey.Modifiable = dataTask.ParentKey.Modifiable;
                NewTask.ParentKey.FieldLabel = dataTask.ParentKey.FieldLabel;
                NewTask.ParentKey.FieldName = dataTask.ParentKey.FieldName;
                NewTask.ParentKey.Tag = dataTask.ParentKey.Tag;
                // ParentContactKey uses the text shape. This is the last text-shaped field copied.
                NewTask.ParentContactKey.MustBeUserOrGroupKey = dataTask.ParentContactKey.MustBeUserOrGroupKey;
                NewTask.ParentContactKey.MustBeUserKey = dataTask.ParentContactKey.MustBeUserKey;
                NewTask.ParentContactKey.MaximumCharacters = dataTask.ParentContactKey.MaximumCharacters;
                NewTask.ParentContactKey.MinimumCharacters = dataTask.ParentContactKey.MinimumCharacters;
                NewTask.ParentContactKey.Value = dataTask.ParentContactKey.Value;
                NewTask.ParentContactKey.Key = dataTask.ParentContactKey.Key;
                NewTask.ParentContactKey.OptionListDefined = dataTask.ParentContactKey.OptionListDefined;
                NewTask.ParentContactKey.OptionListExclusive = dataTask.ParentContactKey.OptionListExclusive;
                NewTask.ParentContactKey.Mandatory = dataTask.ParentContactKey.Mandatory;
                NewTask.ParentContactKey.OptionListId = dataTask.ParentContactKey.OptionListId;
                NewTask.ParentContactKey.ResourceId = dataTask.ParentContactKey.ResourceId;
                NewTask.ParentContactKey.Modifiable = dataTask.ParentContactKey.Modifiable;
                NewTask.ParentContactKey.FieldLabel = dataTask.ParentContactKey.FieldLabel;
                NewTask.ParentContactKey.FieldName = dataTask.ParentContactKey.FieldName;
                NewTask.ParentContactKey.Tag = dataTask.ParentContactKey.Tag;
                // PersonalActivity uses the numeric shape and is the last field descriptor copied.
                // A field added to Valraria.Data.Task needs its own block here, or the reply keeps
                // the reply type's default for it.
                NewTask.PersonalActivity.Value = dataTask.PersonalActivity.Value;
                NewTask.PersonalActivity.MaximumValue = dataTask.PersonalActivity.MaximumValue;
                NewTask.PersonalActivity.MinimumValue = dataTask.PersonalActivity.MinimumValue;
                NewTask.PersonalActivity.Key = dataTask.PersonalActivity.Key;
                NewTask.PersonalActivity.OptionListDefined = dataTask.PersonalActivity.OptionListDefined;
                NewTask.PersonalActivity.OptionListExclusive = dataTask.PersonalActivity.OptionListExclusive;
                NewTask.PersonalActivity.Mandatory = dataTask.PersonalActivity.Mandatory;
                NewTask.PersonalActivity.OptionListId = dataTask.PersonalActivity.OptionListId;
                NewTask.PersonalActivity.ResourceId = dataTask.PersonalActivity.ResourceId;
                NewTask.PersonalActivity.Modifiable = dataTask.PersonalActivity.Modifiable;
                NewTask.PersonalActivity.FieldLabel = dataTask.PersonalActivity.FieldLabel;
                NewTask.PersonalActivity.FieldName = dataTask.PersonalActivity.FieldName;
                NewTask.PersonalActivity.Tag = dataTask.PersonalActivity.Tag;
                // These task-level flags are plain properties on the task itself, not field
                // descriptors, so each one is a single direct assignment.
                NewTask.IsModifiable = dataTask.IsModifiable;
                NewTask.IsTemplated = dataTask.IsTemplated;
                NewTask.IsScheduledActionPlanTask = dataTask.IsScheduledActionPlanTask;
                // The task-level Key is copied last. It is separate from the Key property inside
                // each field descriptor copied above.
                NewTask.Key = dataTask.Key;
            }
            catch (MxException ex)
            {
                // Only MxException is handled here. Any other exception type leaves the method
                // without setting success or errMsg.
                success = false;
                // A fresh ErrorMessage is built for each failure. NewTask is not reset in the
                // catch, so an exception raised during the copy steps leaves the caller with a
                // partly filled NewTask alongside the false result.
                errMsg = new ErrorMessage();
                errMsg.Detail = ex.ErrorDetail;
                errMsg.Message = ex.ErrorMessage;
            }
        }
        // Both out parameters are assigned by this point on every path that reaches the return,
        // which is what lets the method compile with out parameters.
        return success;
    }
}
