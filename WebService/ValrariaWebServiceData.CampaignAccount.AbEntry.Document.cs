/*
 * Exposes three SOAP web methods that pass a caller's login string and arguments to the
 * Valraria.Data library and hand the results back in web-service types. Each method fetches an
 * AddressBookMaster through GetAddressBookMaster, creates an access object bound to the login
 * string, sets its PopulateFieldLabels flag to false and makes one library call. Collection
 * results are copied member by member into a new array of service objects; the string result is
 * passed back as it is. Success comes back as the bool return value. A caught MxException becomes
 * an ErrorMessage in the out parameter, and any other exception reaches the caller.
 */
using System;
using System.Collections;
using System.Web.Services;
using Valraria.Data;

/// <summary>
/// Wrapper for the Valraria Data library
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns the groups the library reports for the login string. Each Group is rebuilt field by
    /// field into the service-side Group type. On success the method returns true, ReturnValue is
    /// replaced and errMsg is null. On an MxException it returns false with errMsg filled in.
    /// </summary>
    [WebMethod]
    public bool CampaignAccountAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // Only the catch block below sets this to false, so any path that reaches the return
        // without an MxException reports success.
        bool success = true;
        // The out parameter must be assigned on every path before the method returns. Null here is
        // what tells the caller that no error occurred; the catch replaces it.
        errMsg = null;
        try
        {
            // Every web method in this class gets its master object through this same helper, so
            // how it is created and shared is decided there, not here.
            Valraria.Data.AddressBookMaster WSAddressbookMaster = GetAddressBookMaster();

            // The access object is created from the login string, and the same string is passed
            // again to the read call below. Both calls have to receive the same value for the
            // request to stay consistent.
            Valraria.Data.CampaignAccountAccess campaignAccountAccess = WSAddressbookMaster.CreateCampaignAccountAccess(sLoginString);
            // The flag is set before the read so that it applies to that call. Whatever FieldLabel
            // values come back under this setting are copied below unchanged.
            campaignAccountAccess.PopulateFieldLabels = false;

            // The list is read once and then only indexed. Count is used both to size the output
            // array and to bound the loop.
            Valraria.Data.GroupList MxReturnValue = campaignAccountAccess.GetGroupListForLoggedInUser(sLoginString);

            // The caller's ref array is replaced and never reused. When the library returns zero
            // groups, the caller gets an empty array, not null, and the method still returns true.
            ReturnValue = new Group[MxReturnValue.Count];

            // The index walks the source list and the output array in step, so element i of the
            // result always comes from element i of the library list. For three groups, indices 0,
            // 1 and 2 are each filled once.
            for (int DataGroupIdx = 0; DataGroupIdx < MxReturnValue.Count; DataGroupIdx++)
            {
                // The property writes below go into members nested inside this new Group, so they
                // rely on the Group constructor leaving InternalGroupId, Name and Id ready to
                // assign into. A NullReferenceException here is not an MxException and would not
                // be caught.
                ReturnValue[DataGroupIdx] = new Group();
                // Copies the fifteen members of the InternalGroupId field: the user and group key
                // flags, the character limits, the value and key, the option list settings, the
                // resource id, the modifiable and mandatory flags, and the label, name and tag.
                // The Name and Id blocks below repeat the same sequence.
                ReturnValue[DataGroupIdx].InternalGroupId.MustBeUserOrGroupKey = MxReturnValue[DataGroupIdx].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[DataGroupIdx].InternalGroupId.MustBeUserKey = MxReturnValue[DataGroupIdx].InternalGroupId.MustBeUserKey;
                ReturnValue[DataGroupIdx].InternalGroupId.MaximumCharacters = MxReturnValue[DataGroupIdx].InternalGroupId.MaximumCharacters;
                ReturnValue[DataGroupIdx].InternalGroupId.MinimumCharacters = MxReturnValue[DataGroupIdx].InternalGroupId.MinimumCharacters;
                ReturnValue[DataGroupIdx].InternalGroupId.Value = MxReturnValue[DataGroupIdx].InternalGroupId.Value;
                ReturnValue[DataGroupIdx].InternalGroupId.Key = MxReturnValue[DataGroupIdx].InternalGroupId.Key;
                ReturnValue[DataGroupIdx].InternalGroupId.OptionListDefined = MxReturnValue[DataGroupIdx].InternalGroupId.OptionListDefined;
                ReturnValue[DataGroupIdx].InternalGroupId.OptionListExclusive = MxReturnValue[DataGroupIdx].InternalGroupId.OptionListExclusive;
                ReturnValue[DataGroupIdx].InternalGroupId.Mandatory = MxReturnValue[DataGroupIdx].InternalGroupId.Mandatory;
                ReturnValue[DataGroupIdx].InternalGroupId.OptionListId = MxReturnValue[DataGroupIdx].InternalGroupId.OptionListId;
                ReturnValue[DataGroupIdx].InternalGroupId.ResourceId = MxReturnValue[DataGroupIdx].InternalGroupId.ResourceId;
                ReturnValue[DataGroupIdx].InternalGroupId.Modifiable = MxReturnValue[DataGroupIdx].InternalGroupId.Modifiable;
                ReturnValue[DataGroupIdx].InternalGroupId.FieldLabel = MxReturnValue[DataGroupIdx].InternalGroupId.FieldLabel;
                ReturnValue[DataGroupIdx].InternalGroupId.FieldName = MxReturnValue[DataGroupIdx].InternalGroupId.FieldName;
                ReturnValue[DataGroupIdx].InternalGroupId.Tag = MxReturnValue[DataGroupIdx].InternalGroupId.Tag;
                // The Name field gets the same fifteen-member copy. If the service-side field type
                // gains or loses a member, all three blocks in this loop must be changed to match.
                ReturnValue[DataGroupIdx].Name.MustBeUserOrGroupKey = MxReturnValue[DataGroupIdx].Name.MustBeUserOrGroupKey;
                ReturnValue[DataGroupIdx].Name.MustBeUserKey = MxReturnValue[DataGroupIdx].Name.MustBeUserKey;
                ReturnValue[DataGroupIdx].Name.MaximumCharacters = MxReturnValue[DataGroupIdx].Name.MaximumCharacters;
                ReturnValue[DataGroupIdx].Name.MinimumCharacters = MxReturnValue[DataGroupIdx].Name.MinimumCharacters;
                ReturnValue[DataGroupIdx].Name.Value = MxReturnValue[DataGroupIdx].Name.Value;
                ReturnValue[DataGroupIdx].Name.Key = MxReturnValue[DataGroupIdx].Name.Key;
                ReturnValue[DataGroupIdx].Name.OptionListDefined = MxReturnValue[DataGroupIdx].Name.OptionListDefined;
                ReturnValue[DataGroupIdx].Name.OptionListExclusive = MxReturnValue[DataGroupIdx].Name.OptionListExclusive;
                ReturnValue[DataGroupIdx].Name.Mandatory = MxReturnValue[DataGroupIdx].Name.Mandatory;
                ReturnValue[DataGroupIdx].Name.OptionListId = MxReturnValue[DataGroupIdx].Name.OptionListId;
                ReturnValue[DataGroupIdx].Name.ResourceId = MxReturnValue[DataGroupIdx].Name.ResourceId;
                ReturnValue[DataGroupIdx].Name.Modifiable = MxReturnValue[DataGroupIdx].Name.Modifiable;
                ReturnValue[DataGroupIdx].Name.FieldLabel = MxReturnValue[DataGroupIdx].Name.FieldLabel;
                ReturnValue[DataGroupIdx].Name.FieldName = MxReturnValue[DataGroupIdx].Name.FieldName;
                ReturnValue[DataGroupIdx].Name.Tag = MxReturnValue[DataGroupIdx].Name.Tag;
                // The Id field is copied with the same member list as the two fields above.
                ReturnValue[DataGroupIdx].Id.MustBeUserOrGroupKey = MxReturnValue[DataGroupIdx].Id.MustBeUserOrGroupKey;
                ReturnValue[DataGroupIdx].Id.MustBeUserKey = MxReturnValue[DataGroupIdx].Id.MustBeUserKey;
                ReturnValue[DataGroupIdx].Id.MaximumCharacters = MxReturnValue[DataGroupIdx].Id.MaximumCharacters;
                ReturnValue[DataGroupIdx].Id.MinimumCharacters = MxReturnValue[DataGroupIdx].Id.MinimumCharacters;
                ReturnValue[DataGroupIdx].Id.Value = MxReturnValue[DataGroupIdx].Id.Value;
                ReturnValue[DataGroupIdx].Id.Key = MxReturnValue[DataGroupIdx].Id.Key;
                ReturnValue[DataGroupIdx].Id.OptionListDefined = MxReturnValue[DataGroupIdx].Id.OptionListDefined;
                ReturnValue[DataGroupIdx].Id.OptionListExclusive = MxReturnValue[DataGroupIdx].Id.OptionListExclusive;
                ReturnValue[DataGroupIdx].Id.Mandatory = MxReturnValue[DataGroupIdx].Id.Mandatory;
                ReturnValue[DataGroupIdx].Id.OptionListId = MxReturnValue[DataGroupIdx].Id.OptionListId;
                ReturnValue[DataGroupIdx].Id.ResourceId = MxReturnValue[DataGroupIdx].Id.ResourceId;
                ReturnValue[DataGroupIdx].Id.Modifiable = MxReturnValue[DataGroupIdx].Id.Modifiable;
                ReturnValue[DataGroupIdx].Id.FieldLabel = MxReturnValue[DataGroupIdx].Id.FieldLabel;
                ReturnValue[DataGroupIdx].Id.FieldName = MxReturnValue[DataGroupIdx].Id.FieldName;
                ReturnValue[DataGroupIdx].Id.Tag = MxReturnValue[DataGroupIdx].Id.Tag;
                // The group's own Key is a plain member rather than a field object, so it is
                // assigned directly. It is copied after the three nested fields.
                ReturnValue[DataGroupIdx].Key = MxReturnValue[DataGroupIdx].Key;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Reached only for MxException. If the exception is thrown after the array assignment
            // above, ReturnValue keeps that partly filled array: elements already copied, later
            // slots null.
            success = false;
            // A new ErrorMessage is built for each failure. It carries only the library's message
            // and detail text, not the exception object itself.
            errMsg = new ErrorMessage();
            // ErrorDetail and ErrorMessage from the exception are mapped onto Detail and Message,
            // which are the two fields a web client sees.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }




        // A false return is the only failure signal for MxException. Callers should check it
        // before reading ReturnValue.
        return success;
    }

    /// <summary>
    /// Builds a search string from a device id and a list of device record ids. The library does
    /// the work and its string result is returned as it is. The login string is used only to create
    /// the access object; the device arguments go through untouched.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessGetSearchStringForMeciSyncIds(string sLoginString, string deviceId, System.Collections.ArrayList deviceRecordIds, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same success convention as the group method above: this stays true unless the
        // MxException handler runs.
        bool success = true;
        // Null means no error. The out parameter has to be assigned here because the try block may
        // throw before reaching any other assignment.
        errMsg = null;
        try
        {
            // The master comes from the same shared helper the other two methods use.
            Valraria.Data.AddressBookMaster WSAddressbookMaster = GetAddressBookMaster();

            // An AbEntryAccess is created for this login. Only the search-string call below is
            // made on it.
            Valraria.Data.AbEntryAccess abEntryAccess = WSAddressbookMaster.CreateAbEntryAccess(sLoginString);
            // Set before the call, as in the other methods, so the library call runs with field
            // labels turned off.
            abEntryAccess.PopulateFieldLabels = false;

            // The string result goes straight into the caller's ref parameter with no copy or
            // conversion. If the library throws, the caller's previous value is left as it was.
            ReturnValue = abEntryAccess.GetSearchStringForMeciSyncIds(deviceId, deviceRecordIds);
        }
        catch (Valraria.Data.MxException e)
        {
            // Failure path for MxException only. ReturnValue is not assigned on this path, so it
            // keeps whatever the caller passed in.
            success = false;
            // The ErrorMessage is filled the same way as in the other two methods.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }




        // Returns the success flag; errMsg is null whenever this is true.
        return success;
    }

    /// <summary>
    /// Reads up to iMaxRecords template documents of the given templateType and copies each one
    /// into the service-side TemplateDocument. Both arguments are passed to the library unchanged,
    /// so how the limit and type filter are read is decided there.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessReadTemplateDocumentList(string sLoginString, string templateType, int iMaxRecords, ref TemplateDocument[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts true and is cleared only by the MxException handler below.
        bool success = true;
        // Null unless the catch block replaces it.
        errMsg = null;
        try
        {
            // Same helper as the other methods; no state from earlier calls in this class is shown
            // being reused here.
            Valraria.Data.AddressBookMaster WSAddressbookMaster = GetAddressBookMaster();

            // The DocumentAccess is bound to the login string. The template type and record limit
            // are passed only to the read call.
            Valraria.Data.DocumentAccess documentAccess = WSAddressbookMaster.CreateDocumentAccess(sLoginString);
            // Set before the read, so the flag applies to ReadTemplateDocumentList.
            documentAccess.PopulateFieldLabels = false;

            // The library returns the list after applying templateType and iMaxRecords. Its Count
            // sets the size of the output array.
            Valraria.Data.TemplateDocumentList MxReturnValue = documentAccess.ReadTemplateDocumentList(templateType, iMaxRecords);

            // For example, a list with four documents gives an array of length four. An empty list
            // gives an empty array, and the method returns true.
            ReturnValue = new TemplateDocument[MxReturnValue.Count];

            // The index keeps source and output positions aligned, so document i in the result is
            // copied from document i in the library list.
            for (int DataTemplateDocumentIdx = 0; DataTemplateDocumentIdx < MxReturnValue.Count; DataTemplateDocumentIdx++)
            {
                // Every nested field written below lives inside this new TemplateDocument, so each
                // one must be assignable straight after construction.
                ReturnValue[DataTemplateDocumentIdx] = new TemplateDocument();
                // RecordId is copied as a value-range field: Value plus MaximumValue and
                // MinimumValue, then the shared key, option list, resource and label members. It
                // has no character limits or user-key flags.
                ReturnValue[DataTemplateDocumentIdx].RecordId.Value = MxReturnValue[DataTemplateDocumentIdx].RecordId.Value;
                ReturnValue[DataTemplateDocumentIdx].RecordId.MaximumValue = MxReturnValue[DataTemplateDocumentIdx].RecordId.MaximumValue;
                ReturnValue[DataTemplateDocumentIdx].RecordId.MinimumValue = MxReturnValue[DataTemplateDocumentIdx].RecordId.MinimumValue;
                ReturnValue[DataTemplateDocumentIdx].RecordId.Key = MxReturnValue[DataTemplateDocumentIdx].RecordId.Key;
                ReturnValue[DataTemplateDocumentIdx].RecordId.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].RecordId.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].RecordId.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].RecordId.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].RecordId.Mandatory = MxReturnValue[DataTemplateDocumentIdx].RecordId.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].RecordId.OptionListId = MxReturnValue[DataTemplateDocumentIdx].RecordId.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].RecordId.ResourceId = MxReturnValue[DataTemplateDocumentIdx].RecordId.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].RecordId.Modifiable = MxReturnValue[DataTemplateDocumentIdx].RecordId.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].RecordId.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].RecordId.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].RecordId.FieldName = MxReturnValue[DataTemplateDocumentIdx].RecordId.FieldName;
                ReturnValue[DataTemplateDocumentIdx].RecordId.Tag = MxReturnValue[DataTemplateDocumentIdx].RecordId.Tag;
                // Owner is a text-style field and gets the full fifteen-member copy, including the
                // user and group key flags and the character limits.
                ReturnValue[DataTemplateDocumentIdx].Owner.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].Owner.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].Owner.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].Owner.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].Owner.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].Owner.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Owner.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].Owner.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Owner.Value = MxReturnValue[DataTemplateDocumentIdx].Owner.Value;
                ReturnValue[DataTemplateDocumentIdx].Owner.Key = MxReturnValue[DataTemplateDocumentIdx].Owner.Key;
                ReturnValue[DataTemplateDocumentIdx].Owner.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].Owner.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].Owner.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].Owner.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].Owner.Mandatory = MxReturnValue[DataTemplateDocumentIdx].Owner.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].Owner.OptionListId = MxReturnValue[DataTemplateDocumentIdx].Owner.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].Owner.ResourceId = MxReturnValue[DataTemplateDocumentIdx].Owner.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].Owner.Modifiable = MxReturnValue[DataTemplateDocumentIdx].Owner.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].Owner.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].Owner.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].Owner.FieldName = MxReturnValue[DataTemplateDocumentIdx].Owner.FieldName;
                ReturnValue[DataTemplateDocumentIdx].Owner.Tag = MxReturnValue[DataTemplateDocumentIdx].Owner.Tag;
                // Description gets the same text-style copy as Owner.
                ReturnValue[DataTemplateDocumentIdx].Description.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].Description.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].Description.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].Description.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].Description.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].Description.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Description.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].Description.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Description.Value = MxReturnValue[DataTemplateDocumentIdx].Description.Value;
                ReturnValue[DataTemplateDocumentIdx].Description.Key = MxReturnValue[DataTemplateDocumentIdx].Description.Key;
                ReturnValue[DataTemplateDocumentIdx].Description.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].Description.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].Description.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].Description.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].Description.Mandatory = MxReturnValue[DataTemplateDocumentIdx].Description.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].Description.OptionListId = MxReturnValue[DataTemplateDocumentIdx].Description.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].Description.ResourceId = MxReturnValue[DataTemplateDocumentIdx].Description.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].Description.Modifiable = MxReturnValue[DataTemplateDocumentIdx].Description.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].Description.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].Description.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].Description.FieldName = MxReturnValue[DataTemplateDocumentIdx].Description.FieldName;
                ReturnValue[DataTemplateDocumentIdx].Description.Tag = MxReturnValue[DataTemplateDocumentIdx].Description.Tag;
                // The DateTime field carries its own set of members: NullPossible, separate
                // TimeValue and DateValue, and the combined Value, followed by the shared key and
                // option list members.
                ReturnValue[DataTemplateDocumentIdx].DateTime.NullPossible = MxReturnValue[DataTemplateDocumentIdx].DateTime.NullPossible;
                ReturnValue[DataTemplateDocumentIdx].DateTime.TimeValue = MxReturnValue[DataTemplateDocumentIdx].DateTime.TimeValue;
                ReturnValue[DataTemplateDocumentIdx].DateTime.DateValue = MxReturnValue[DataTemplateDocumentIdx].DateTime.DateValue;
                ReturnValue[DataTemplateDocumentIdx].DateTime.Value = MxReturnValue[DataTemplateDocumentIdx].DateTime.Value;
                // This pattern is the only member not taken from the source element. It comes from
                // the static MxDateTime.MxDateTimePattern, so every document in the result carries
                // the same pattern, whatever the source element holds.
                ReturnValue[DataTemplateDocumentIdx].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[DataTemplateDocumentIdx].DateTime.Key = MxReturnValue[DataTemplateDocumentIdx].DateTime.Key;
                ReturnValue[DataTemplateDocumentIdx].DateTime.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].DateTime.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].DateTime.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].DateTime.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].DateTime.Mandatory = MxReturnValue[DataTemplateDocumentIdx].DateTime.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].DateTime.OptionListId = MxReturnValue[DataTemplateDocumentIdx].DateTime.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].DateTime.ResourceId = MxReturnValue[DataTemplateDocumentIdx].DateTime.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].DateTime.Modifiable = MxReturnValue[DataTemplateDocumentIdx].DateTime.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].DateTime.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].DateTime.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].DateTime.FieldName = MxReturnValue[DataTemplateDocumentIdx].DateTime.FieldName;
                ReturnValue[DataTemplateDocumentIdx].DateTime.Tag = MxReturnValue[DataTemplateDocumentIdx].DateTime.Tag;
                // Creator is copied with the text-style member list, like Owner.
                ReturnValue[DataTemplateDocumentIdx].Creator.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].Creator.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].Creator.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].Creator.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].Creator.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].Creator.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Creator.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].Creator.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Creator.Value = MxReturnValue[DataTemplateDocumentIdx].Creator.Value;
                ReturnValue[DataTemplateDocumentIdx].Creator.Key = MxReturnValue[DataTemplateDocumentIdx].Creator.Key;
                ReturnValue[DataTemplateDocumentIdx].Creator.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].Creator.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].Creator.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].Creator.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].Creator.Mandatory = MxReturnValue[DataTemplateDocumentIdx].Creator.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].Creator.OptionListId = MxReturnValue[DataTemplateDocumentIdx].Creator.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].Creator.ResourceId = MxReturnValue[DataTemplateDocumentIdx].Creator.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].Creator.Modifiable = MxReturnValue[DataTemplateDocumentIdx].Creator.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].Creator.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].Creator.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].Creator.FieldName = MxReturnValue[DataTemplateDocumentIdx].Creator.FieldName;
                ReturnValue[DataTemplateDocumentIdx].Creator.Tag = MxReturnValue[DataTemplateDocumentIdx].Creator.Tag;
                // IsANote is copied as a value-range field, like RecordId, with Value,
                // MaximumValue and MinimumValue instead of character limits.
                ReturnValue[DataTemplateDocumentIdx].IsANote.Value = MxReturnValue[DataTemplateDocumentIdx].IsANote.Value;
                ReturnValue[DataTemplateDocumentIdx].IsANote.MaximumValue = MxReturnValue[DataTemplateDocumentIdx].IsANote.MaximumValue;
                ReturnValue[DataTemplateDocumentIdx].IsANote.MinimumValue = MxReturnValue[DataTemplateDocumentIdx].IsANote.MinimumValue;
                ReturnValue[DataTemplateDocumentIdx].IsANote.Key = MxReturnValue[DataTemplateDocumentIdx].IsANote.Key;
                ReturnValue[DataTemplateDocumentIdx].IsANote.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].IsANote.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].IsANote.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].IsANote.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].IsANote.Mandatory = MxReturnValue[DataTemplateDocumentIdx].IsANote.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].IsANote.OptionListId = MxReturnValue[DataTemplateDocumentIdx].IsANote.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].IsANote.ResourceId = MxReturnValue[DataTemplateDocumentIdx].IsANote.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].IsANote.Modifiable = MxReturnValue[DataTemplateDocumentIdx].IsANote.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].IsANote.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].IsANote.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].IsANote.FieldName = MxReturnValue[DataTemplateDocumentIdx].IsANote.FieldName;
                ReturnValue[DataTemplateDocumentIdx].IsANote.Tag = MxReturnValue[DataTemplateDocumentIdx].IsANote.Tag;
                // NoteText gets the text-style member list.
                ReturnValue[DataTemplateDocumentIdx].NoteText.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].NoteText.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].NoteText.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].NoteText.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].NoteText.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].NoteText.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].NoteText.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].NoteText.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].NoteText.Value = MxReturnValue[DataTemplateDocumentIdx].NoteText.Value;
                ReturnValue[DataTemplateDocumentIdx].NoteText.Key = MxReturnValue[DataTemplateDocumentIdx].NoteText.Key;
                ReturnValue[DataTemplateDocumentIdx].NoteText.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].NoteText.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].NoteText.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].NoteText.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].NoteText.Mandatory = MxReturnValue[DataTemplateDocumentIdx].NoteText.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].NoteText.OptionListId = MxReturnValue[DataTemplateDocumentIdx].NoteText.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].NoteText.ResourceId = MxReturnValue[DataTemplateDocumentIdx].NoteText.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].NoteText.Modifiable = MxReturnValue[DataTemplateDocumentIdx].NoteText.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].NoteText.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].NoteText.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].NoteText.FieldName = MxReturnValue[DataTemplateDocumentIdx].NoteText.FieldName;
                ReturnValue[DataTemplateDocumentIdx].NoteText.Tag = MxReturnValue[DataTemplateDocumentIdx].NoteText.Tag;
                // LongDescription is copied as text, with its own character limits passed through
                // from the source.
                ReturnValue[DataTemplateDocumentIdx].LongDescription.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].LongDescription.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].LongDescription.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].LongDescription.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.Value = MxReturnValue[DataTemplateDocumentIdx].LongDescription.Value;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.Key = MxReturnValue[DataTemplateDocumentIdx].LongDescription.Key;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].LongDescription.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].LongDescription.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.Mandatory = MxReturnValue[DataTemplateDocumentIdx].LongDescription.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.OptionListId = MxReturnValue[DataTemplateDocumentIdx].LongDescription.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.ResourceId = MxReturnValue[DataTemplateDocumentIdx].LongDescription.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.Modifiable = MxReturnValue[DataTemplateDocumentIdx].LongDescription.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].LongDescription.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.FieldName = MxReturnValue[DataTemplateDocumentIdx].LongDescription.FieldName;
                ReturnValue[DataTemplateDocumentIdx].LongDescription.Tag = MxReturnValue[DataTemplateDocumentIdx].LongDescription.Tag;
                // DocumentBytes is copied with the value-range member list. Its Value is assigned
                // directly from the source element's Value.
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.Value = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.Value;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.MaximumValue = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.MaximumValue;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.MinimumValue = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.MinimumValue;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.Key = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.Key;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.Mandatory = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.OptionListId = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.ResourceId = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.Modifiable = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.FieldName = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.FieldName;
                ReturnValue[DataTemplateDocumentIdx].DocumentBytes.Tag = MxReturnValue[DataTemplateDocumentIdx].DocumentBytes.Tag;
                // Category is a text-style field, copied with all fifteen members.
                ReturnValue[DataTemplateDocumentIdx].Category.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].Category.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].Category.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].Category.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].Category.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].Category.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Category.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].Category.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].Category.Value = MxReturnValue[DataTemplateDocumentIdx].Category.Value;
                ReturnValue[DataTemplateDocumentIdx].Category.Key = MxReturnValue[DataTemplateDocumentIdx].Category.Key;
                ReturnValue[DataTemplateDocumentIdx].Category.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].Category.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].Category.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].Category.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].Category.Mandatory = MxReturnValue[DataTemplateDocumentIdx].Category.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].Category.OptionListId = MxReturnValue[DataTemplateDocumentIdx].Category.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].Category.ResourceId = MxReturnValue[DataTemplateDocumentIdx].Category.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].Category.Modifiable = MxReturnValue[DataTemplateDocumentIdx].Category.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].Category.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].Category.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].Category.FieldName = MxReturnValue[DataTemplateDocumentIdx].Category.FieldName;
                ReturnValue[DataTemplateDocumentIdx].Category.Tag = MxReturnValue[DataTemplateDocumentIdx].Category.Tag;
                // TemplateType of each document is copied from the library result, not from the
                // templateType argument of this method.
                ReturnValue[DataTemplateDocumentIdx].TemplateType.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].TemplateType.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].TemplateType.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].TemplateType.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].TemplateType.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.Value = MxReturnValue[DataTemplateDocumentIdx].TemplateType.Value;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.Key = MxReturnValue[DataTemplateDocumentIdx].TemplateType.Key;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].TemplateType.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].TemplateType.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.Mandatory = MxReturnValue[DataTemplateDocumentIdx].TemplateType.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.OptionListId = MxReturnValue[DataTemplateDocumentIdx].TemplateType.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.ResourceId = MxReturnValue[DataTemplateDocumentIdx].TemplateType.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.Modifiable = MxReturnValue[DataTemplateDocumentIdx].TemplateType.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].TemplateType.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.FieldName = MxReturnValue[DataTemplateDocumentIdx].TemplateType.FieldName;
                ReturnValue[DataTemplateDocumentIdx].TemplateType.Tag = MxReturnValue[DataTemplateDocumentIdx].TemplateType.Tag;
                // TemplateText is the last nested field copied, using the same text-style member
                // list.
                ReturnValue[DataTemplateDocumentIdx].TemplateText.MustBeUserOrGroupKey = MxReturnValue[DataTemplateDocumentIdx].TemplateText.MustBeUserOrGroupKey;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.MustBeUserKey = MxReturnValue[DataTemplateDocumentIdx].TemplateText.MustBeUserKey;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.MaximumCharacters = MxReturnValue[DataTemplateDocumentIdx].TemplateText.MaximumCharacters;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.MinimumCharacters = MxReturnValue[DataTemplateDocumentIdx].TemplateText.MinimumCharacters;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.Value = MxReturnValue[DataTemplateDocumentIdx].TemplateText.Value;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.Key = MxReturnValue[DataTemplateDocumentIdx].TemplateText.Key;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.OptionListDefined = MxReturnValue[DataTemplateDocumentIdx].TemplateText.OptionListDefined;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.OptionListExclusive = MxReturnValue[DataTemplateDocumentIdx].TemplateText.OptionListExclusive;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.Mandatory = MxReturnValue[DataTemplateDocumentIdx].TemplateText.Mandatory;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.OptionListId = MxReturnValue[DataTemplateDocumentIdx].TemplateText.OptionListId;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.ResourceId = MxReturnValue[DataTemplateDocumentIdx].TemplateText.ResourceId;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.Modifiable = MxReturnValue[DataTemplateDocumentIdx].TemplateText.Modifiable;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.FieldLabel = MxReturnValue[DataTemplateDocumentIdx].TemplateText.FieldLabel;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.FieldName = MxReturnValue[DataTemplateDocumentIdx].TemplateText.FieldName;
                ReturnValue[DataTemplateDocumentIdx].TemplateText.Tag = MxReturnValue[DataTemplateDocumentIdx].TemplateText.Tag;
                // Text and Key are plain members of the document, not field objects, so each is a
                // single assignment.
                ReturnValue[DataTemplateDocumentIdx].Text = MxReturnValue[DataTemplateDocumentIdx].Text;
                ReturnValue[DataTemplateDocumentIdx].Key = MxReturnValue[DataTemplateDocumentIdx].Key;
            }
        }
        catch (Valraria.Data.MxException e)
        {
            // Only MxException lands here. If it is raised partway through the loop, ReturnValue
            // holds the array with the documents copied so far and null in the remaining slots.
            success = false;
            // Each failure gets its own ErrorMessage, built the same way as in the other two
            // methods.
            errMsg = new ErrorMessage();
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }




        // True means every element of ReturnValue was filled and errMsg is null. False means
        // errMsg describes the library error.
        return success;
    }
}
