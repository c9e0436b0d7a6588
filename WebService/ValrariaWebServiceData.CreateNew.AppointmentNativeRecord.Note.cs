/*
 * Gives web service clients blank appointment and note objects. Each web method builds the
 * matching Valraria.Data library object and copies its default values, field by field, into the
 * service's own type of the same short name. Both methods follow one sequence: clear the out
 * parameters, build the library object, create the service object, copy the values, and report
 * success through the bool result. A Valraria.Data.MxException raised anywhere in that sequence
 * becomes an ErrorMessage holding the exception's detail and message, and the result becomes
 * false. No state is kept between calls, and each request builds fresh objects.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns an empty appointment whose values are the defaults set by a new
    /// Valraria.Data.AppointmentNativeRecord. Returns true on success. Returns false with errMsg
    /// filled only when the library throws MxException; any other exception leaves the method
    /// uncaught.
    /// </summary>
    [WebMethod]
    public bool CreateNewAppointmentNativeRecord(out AppointmentNativeRecord NewAppointmentNativeRecord, out ErrorMessage errMsg)
    {
        // funcResult starts true and only the catch block changes it, so any call that finishes
        // the copy returns true.
        bool funcResult = true;
        // Both out parameters are assigned before the try because C# requires every out parameter
        // to be set on every return path, including the path through the catch.
        NewAppointmentNativeRecord = null;
        errMsg = null;

        try
        {
            // The library object only supplies default values; it stays local and is never saved
            // or returned.
            Valraria.Data.AppointmentNativeRecord appoint = new Valraria.Data.AppointmentNativeRecord();
            // The record is assigned here, before the copying. If the library throws MxException
            // partway through, the caller gets false together with a non-null record that holds
            // only some of the defaults, so success must be read from the bool and not from the
            // record.
            NewAppointmentNativeRecord = new AppointmentNativeRecord();

            // Each line copies one property by plain assignment. A library property with no
            // matching line here reaches the client with whatever the service type's own
            // constructor leaves in it, so a new field needs its own line.
            NewAppointmentNativeRecord.Record_Id = appoint.Record_Id;
            NewAppointmentNativeRecord.Owner_Id = appoint.Owner_Id;
            NewAppointmentNativeRecord.App_Date = appoint.App_Date;
            NewAppointmentNativeRecord.Lead_Date = appoint.Lead_Date;
            NewAppointmentNativeRecord.End_Date = appoint.End_Date;
            NewAppointmentNativeRecord.Client_Id = appoint.Client_Id;
            NewAppointmentNativeRecord.Contact_Number = appoint.Contact_Number;
            NewAppointmentNativeRecord.Alert_Flag = appoint.Alert_Flag;
            NewAppointmentNativeRecord.Priority = appoint.Priority;
            NewAppointmentNativeRecord.Completed = appoint.Completed;
            NewAppointmentNativeRecord.Icon_Type = appoint.Icon_Type;
            NewAppointmentNativeRecord.Text = appoint.Text;
            NewAppointmentNativeRecord.Private = appoint.Private;
            NewAppointmentNativeRecord.Type = appoint.Type;
            NewAppointmentNativeRecord.Rsvp = appoint.Rsvp;
            NewAppointmentNativeRecord.Recurring_Id = appoint.Recurring_Id;
            NewAppointmentNativeRecord.Appt_Rec_Freq = appoint.Appt_Rec_Freq;
            NewAppointmentNativeRecord.Appt_Num_Occur = appoint.Appt_Num_Occur;
            NewAppointmentNativeRecord.Appt_Day_Of_Week = appoint.Appt_Day_Of_Week;
            NewAppointmentNativeRecord.Skip_Weekend = appoint.Skip_Weekend;
            NewAppointmentNativeRecord.Move_To_Weekday = appoint.Move_To_Weekday;
            NewAppointmentNativeRecord.Rec_Start_Date = appoint.Rec_Start_Date;
            NewAppointmentNativeRecord.Rec_End_Date = appoint.Rec_End_Date;
            NewAppointmentNativeRecord.PegBoardState = appoint.PegBoardState;
            NewAppointmentNativeRecord.Creator_Id = appoint.Creator_Id;
            NewAppointmentNativeRecord.Create_Date = appoint.Create_Date;
            NewAppointmentNativeRecord.Snooze_End_Date = appoint.Snooze_End_Date;
            NewAppointmentNativeRecord.Email_Date = appoint.Email_Date;
            NewAppointmentNativeRecord.Email_Flag = appoint.Email_Flag;
            NewAppointmentNativeRecord.Owner_Type = appoint.Owner_Type;
            NewAppointmentNativeRecord.Plan_Id = appoint.Plan_Id;
            NewAppointmentNativeRecord.Plan_Number = appoint.Plan_Number;
            NewAppointmentNativeRecord.Master_Id = appoint.Master_Id;
            NewAppointmentNativeRecord.Master_Number = appoint.Master_Number;
            NewAppointmentNativeRecord.Entity_Type = appoint.Entity_Type;
            NewAppointmentNativeRecord.Appointment_Id = appoint.Appointment_Id;
            NewAppointmentNativeRecord.Appointment_Number = appoint.Appointment_Number;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is handled here; its ErrorDetail and ErrorMessage map to Detail and
            // Message, so the client receives both alongside the false result.
            funcResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // The bool and both out parameters travel back to the client together in the web method's
        // response.
        return funcResult;
    }

    /// <summary>
    /// Returns an empty note whose field values and field settings are copied from a new
    /// Valraria.Data.Note. The bool result and errMsg behave as in
    /// CreateNewAppointmentNativeRecord, and only MxException is caught.
    /// </summary>
    [WebMethod]
    public bool CreateNewNote(out Note NewNote, out ErrorMessage errMsg)
    {
        bool funcResult = true;
        NewNote = null;
        errMsg = null;

        try
        {
            // The library note acts only as a template for defaults and is discarded when the
            // method returns.
            Valraria.Data.Note newnote = new Valraria.Data.Note();
            // As with the appointment, NewNote is assigned before the copy starts, so after an
            // MxException it comes back non-null but only partly filled.
            NewNote = new Note();

            // Unlike the appointment, each Note member is an object of its own, and these lines
            // write into the object NewNote already holds rather than replacing it. They therefore
            // need RecordId and the other members to be non-null after new Note(). A
            // NullReferenceException here would not be caught by the MxException handler.
            NewNote.RecordId.Value = newnote.RecordId.Value;
            // RecordId, like Type further down, carries a Value with MaximumValue and MinimumValue
            // bounds, so the client sees the allowed range as well as the default.
            NewNote.RecordId.MaximumValue = newnote.RecordId.MaximumValue;
            NewNote.RecordId.MinimumValue = newnote.RecordId.MinimumValue;

            // The run from Key to Tag is the block repeated for every field: option-list settings,
            // the mandatory and modifiable flags, resource id, label, name and tag.
            NewNote.RecordId.Key = newnote.RecordId.Key;
            NewNote.RecordId.OptionListDefined = newnote.RecordId.OptionListDefined;
            NewNote.RecordId.OptionListExclusive = newnote.RecordId.OptionListExclusive;
            NewNote.RecordId.Mandatory = newnote.RecordId.Mandatory;
            NewNote.RecordId.OptionListId = newnote.RecordId.OptionListId;
            NewNote.RecordId.ResourceId = newnote.RecordId.ResourceId;
            NewNote.RecordId.Modifiable = newnote.RecordId.Modifiable;
            NewNote.RecordId.FieldLabel = newnote.RecordId.FieldLabel;
            NewNote.RecordId.FieldName = newnote.RecordId.FieldName;
            NewNote.RecordId.Tag = newnote.RecordId.Tag;

            // Owner, ReadAccess, TypeName, Creator, Category and Text share the text-field shape:
            // the MustBeUserOrGroupKey and MustBeUserKey flags and the MaximumCharacters and
            // MinimumCharacters limits, followed by the common block.
            NewNote.Owner.MustBeUserOrGroupKey = newnote.Owner.MustBeUserOrGroupKey;
            NewNote.Owner.MustBeUserKey = newnote.Owner.MustBeUserKey;
            NewNote.Owner.MaximumCharacters = newnote.Owner.MaximumCharacters;
            NewNote.Owner.MinimumCharacters = newnote.Owner.MinimumCharacters;
            NewNote.Owner.Value = newnote.Owner.Value;
            NewNote.Owner.Key = newnote.Owner.Key;
            NewNote.Owner.OptionListDefined = newnote.Owner.OptionListDefined;
            NewNote.Owner.OptionListExclusive = newnote.Owner.OptionListExclusive;
            NewNote.Owner.Mandatory = newnote.Owner.Mandatory;
            NewNote.Owner.OptionListId = newnote.Owner.OptionListId;
            NewNote.Owner.ResourceId = newnote.Owner.ResourceId;
            NewNote.Owner.Modifiable = newnote.Owner.Modifiable;
            NewNote.Owner.FieldLabel = newnote.Owner.FieldLabel;
            NewNote.Owner.FieldName = newnote.Owner.FieldName;
            NewNote.Owner.Tag = newnote.Owner.Tag;

            NewNote.ReadAccess.MustBeUserOrGroupKey = newnote.ReadAccess.MustBeUserOrGroupKey;
            NewNote.ReadAccess.MustBeUserKey = newnote.ReadAccess.MustBeUserKey;
            NewNote.ReadAccess.MaximumCharacters = newnote.ReadAccess.MaximumCharacters;
            NewNote.ReadAccess.MinimumCharacters = newnote.ReadAccess.MinimumCharacters;
            NewNote.ReadAccess.Value = newnote.ReadAccess.Value;
            NewNote.ReadAccess.Key = newnote.ReadAccess.Key;
            NewNote.ReadAccess.OptionListDefined = newnote.ReadAccess.OptionListDefined;
            NewNote.ReadAccess.OptionListExclusive = newnote.ReadAccess.OptionListExclusive;
            NewNote.ReadAccess.Mandatory = newnote.ReadAccess.Mandatory;
            NewNote.ReadAccess.OptionListId = newnote.ReadAccess.OptionListId;
            NewNote.ReadAccess.ResourceId = newnote.ReadAccess.ResourceId;
            NewNote.ReadAccess.Modifiable = newnote.ReadAccess.Modifiable;
            NewNote.ReadAccess.FieldLabel = newnote.ReadAccess.FieldLabel;
            NewNote.ReadAccess.FieldName = newnote.ReadAccess.FieldName;
            NewNote.ReadAccess.Tag = newnote.ReadAccess.Tag;

            // Type is copied with the same numeric shape as RecordId, including its bounds.
            NewNote.Type.Value = newnote.Type.Value;
            NewNote.Type.MaximumValue = newnote.Type.MaximumValue;
            NewNote.Type.MinimumValue = newnote.Type.MinimumValue;

            NewNote.Type.Key = newnote.Type.Key;
            NewNote.Type.OptionListDefined = newnote.Type.OptionListDefined;
            NewNote.Type.OptionListExclusive = newnote.Type.OptionListExclusive;
            NewNote.Type.Mandatory = newnote.Type.Mandatory;
            NewNote.Type.OptionListId = newnote.Type.OptionListId;
            NewNote.Type.ResourceId = newnote.Type.ResourceId;
            NewNote.Type.Modifiable = newnote.Type.Modifiable;
            NewNote.Type.FieldLabel = newnote.Type.FieldLabel;
            NewNote.Type.FieldName = newnote.Type.FieldName;
            NewNote.Type.Tag = newnote.Type.Tag;

            NewNote.TypeName.MustBeUserOrGroupKey = newnote.TypeName.MustBeUserOrGroupKey;
            NewNote.TypeName.MustBeUserKey = newnote.TypeName.MustBeUserKey;
            NewNote.TypeName.MaximumCharacters = newnote.TypeName.MaximumCharacters;
            NewNote.TypeName.MinimumCharacters = newnote.TypeName.MinimumCharacters;
            NewNote.TypeName.Value = newnote.TypeName.Value;
            NewNote.TypeName.Key = newnote.TypeName.Key;
            NewNote.TypeName.OptionListDefined = newnote.TypeName.OptionListDefined;
            NewNote.TypeName.OptionListExclusive = newnote.TypeName.OptionListExclusive;
            NewNote.TypeName.Mandatory = newnote.TypeName.Mandatory;
            NewNote.TypeName.OptionListId = newnote.TypeName.OptionListId;
            NewNote.TypeName.ResourceId = newnote.TypeName.ResourceId;
            NewNote.TypeName.Modifiable = newnote.TypeName.Modifiable;
            NewNote.TypeName.FieldLabel = newnote.TypeName.FieldLabel;
            NewNote.TypeName.FieldName = newnote.TypeName.FieldName;
            NewNote.TypeName.Tag = newnote.TypeName.Tag;

            // DateTime has its own shape: NullPossible, a separate TimeValue and DateValue, and
            // the combined Value.
            NewNote.DateTime.NullPossible = newnote.DateTime.NullPossible;
            NewNote.DateTime.TimeValue = newnote.DateTime.TimeValue;
            NewNote.DateTime.DateValue = newnote.DateTime.DateValue;
            NewNote.DateTime.Value = newnote.DateTime.Value;
            // This is the only value in the note not read from newnote. It comes from the static
            // MxDateTime.MxDateTimePattern, so the note carries whatever pattern that static
            // member holds at the time of the call.
            NewNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewNote.DateTime.Key = newnote.DateTime.Key;
            NewNote.DateTime.OptionListDefined = newnote.DateTime.OptionListDefined;
            NewNote.DateTime.OptionListExclusive = newnote.DateTime.OptionListExclusive;
            NewNote.DateTime.Mandatory = newnote.DateTime.Mandatory;
            NewNote.DateTime.OptionListId = newnote.DateTime.OptionListId;
            NewNote.DateTime.ResourceId = newnote.DateTime.ResourceId;
            NewNote.DateTime.Modifiable = newnote.DateTime.Modifiable;
            NewNote.DateTime.FieldLabel = newnote.DateTime.FieldLabel;
            NewNote.DateTime.FieldName = newnote.DateTime.FieldName;
            NewNote.DateTime.Tag = newnote.DateTime.Tag;

            NewNote.Creator.MustBeUserOrGroupKey = newnote.Creator.MustBeUserOrGroupKey;
            NewNote.Creator.MustBeUserKey = newnote.Creator.MustBeUserKey;
            NewNote.Creator.MaximumCharacters = newnote.Creator.MaximumCharacters;
            NewNote.Creator.MinimumCharacters = newnote.Creator.MinimumCharacters;
            NewNote.Creator.Value = newnote.Creator.Value;
            NewNote.Creator.Key = newnote.Creator.Key;
            NewNote.Creator.OptionListDefined = newnote.Creator.OptionListDefined;
            NewNote.Creator.OptionListExclusive = newnote.Creator.OptionListExclusive;
            NewNote.Creator.Mandatory = newnote.Creator.Mandatory;
            NewNote.Creator.OptionListId = newnote.Creator.OptionListId;
            NewNote.Creator.ResourceId = newnote.Creator.ResourceId;
            NewNote.Creator.Modifiable = newnote.Creator.Modifiable;
            NewNote.Creator.FieldLabel = newnote.Creator.FieldLabel;
            NewNote.Creator.FieldName = newnote.Creator.FieldName;
            NewNote.Creator.Tag = newnote.Creator.Tag;

            NewNote.Category.MustBeUserOrGroupKey = newnote.Category.MustBeUserOrGroupKey;
            NewNote.Category.MustBeUserKey = newnote.Category.MustBeUserKey;
            NewNote.Category.MaximumCharacters = newnote.Category.MaximumCharacters;
            NewNote.Category.MinimumCharacters = newnote.Category.MinimumCharacters;
            NewNote.Category.Value = newnote.Category.Value;
            NewNote.Category.Key = newnote.Category.Key;
            NewNote.Category.OptionListDefined = newnote.Category.OptionListDefined;
            NewNote.Category.OptionListExclusive = newnote.Category.OptionListExclusive;
            NewNote.Category.Mandatory = newnote.Category.Mandatory;
            NewNote.Category.OptionListId = newnote.Category.OptionListId;
            NewNote.Category.ResourceId = newnote.Category.ResourceId;
            NewNote.Category.Modifiable = newnote.Category.Modifiable;
            NewNote.Category.FieldLabel = newnote.Category.FieldLabel;
            NewNote.Category.FieldName = newnote.Category.FieldName;
            NewNote.Category.Tag = newnote.Category.Tag;

            NewNote.Text.MustBeUserOrGroupKey = newnote.Text.MustBeUserOrGroupKey;
            NewNote.Text.MustBeUserKey = newnote.Text.MustBeUserKey;
            NewNote.Text.MaximumCharacters = newnote.Text.MaximumCharacters;
            NewNote.Text.MinimumCharacters = newnote.Text.MinimumCharacters;
            NewNote.Text.Value = newnote.Text.Value;
            NewNote.Text.Key = newnote.Text.Key;
            NewNote.Text.OptionListDefined = newnote.Text.OptionListDefined;
            NewNote.Text.OptionListExclusive = newnote.Text.OptionListExclusive;
            NewNote.Text.Mandatory = newnote.Text.Mandatory;
            NewNote.Text.OptionListId = newnote.Text.OptionListId;
            NewNote.Text.ResourceId = newnote.Text.ResourceId;
            NewNote.Text.Modifiable = newnote.Text.Modifiable;
            NewNote.Text.FieldLabel = newnote.Text.FieldLabel;
            NewNote.Text.FieldName = newnote.Text.FieldName;
            NewNote.Text.Tag = newnote.Text.Tag;

            // The note's own Key is copied last, after all field objects, and is separate from the
            // per-field Key values copied above.
            NewNote.Key = newnote.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Same mapping as in the appointment method: the result turns false, and the library's
            // error detail and message are passed to the client.
            funcResult = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // On success errMsg is still the null set at the start, so a non-null errMsg appears only
        // together with a false result.
        return funcResult;
    }
}
