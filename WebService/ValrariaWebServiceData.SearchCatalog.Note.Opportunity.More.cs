/*
 * Exposes address book library operations as web methods: reading the corporate currency key,
 * reading a user's default campaign note, deleting an opportunity partner link, inserting an
 * opportunity completion reason and updating a group. Every method follows the same path: get an
 * AddressBookMaster, create an access object bound to the caller's login string, turn
 * PopulateFieldLabels off, make one library call, and, where records are involved, copy them field
 * by field between the service's transfer types and the library's Valraria.Data types. An
 * MxException from the library becomes a false return and an ErrorMessage carrying the exception's
 * message and detail. Any other exception is not caught and leaves the web method.
 */
using MailChimp.emailMarketing;
using System;
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    // ************************** DIRECT LINE REQUESTS ******************************************
    #region Additional AddressBook Related Web Methods
    [WebMethod]
    public bool SearchCatalogAccessReadCorporateCurrencyKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // success starts true and only the catch block clears it, so a call that runs through
        // without an MxException reports true.
        bool success = true;
        // errMsg is an out parameter and must be set on every path; null here tells the client
        // there was no error.
        errMsg = null;

        try
        {
            // The master is fetched fresh on each call; the access object made from it is bound to
            // this request's login string, and the read below goes through it.
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.SearchCatalogAccess scAccess = ab.CreateSearchCatalogAccess(sLoginString);
            // Label population is switched off before the read; the result here is a single
            // string, so no labels travel back anyway.
            scAccess.PopulateFieldLabels = false;

            // ReturnValue is passed by ref, so if the read throws, this assignment is skipped and
            // the client gets back the value it sent.
            ReturnValue = scAccess.ReadCorporateCurrencyKey();
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is translated; its ErrorMessage and ErrorDetail become the Message
            // and Detail the client sees.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // Clients must check this flag before trusting ReturnValue, because a failed call still
        // returns normally.
        return success;

    }
    #endregion
    #region Additional Note Related Web Methods
    /// <summary>
    /// Reads the default campaign note for sUserKey and copies every field, including its metadata,
    /// into a new service-side DefaultNote for the client.
    /// </summary>
    [WebMethod]
    public bool NoteAccessReadDefaultCampaignNote(string sLoginString, string sUserKey, ref DefaultNote ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.NoteAccess nAccess = ab.CreateNoteAccess(sLoginString);
            // With labels off, any FieldLabel copied below is whatever the library leaves in place
            // under this setting.
            nAccess.PopulateFieldLabels = false;

            // The read comes before ReturnValue is replaced, so if it throws an MxException the
            // client's ReturnValue is left as it was sent.
            Valraria.Data.DefaultNote defaultNote = nAccess.ReadDefaultCampaignNote(sUserKey);

            // The lines below write into ReturnValue.RecordId, Owner and the other fields without
            // creating them, so DefaultNote's constructor must supply those objects; otherwise a
            // NullReferenceException is thrown, which the MxException handler does not catch.
            ReturnValue = new DefaultNote();

            // RecordId has the numeric shape: a Value with MaximumValue and MinimumValue bounds,
            // unlike the text fields below, which carry character limits and user or group key
            // rules.
            ReturnValue.RecordId.Value = defaultNote.RecordId.Value;
            ReturnValue.RecordId.MaximumValue = defaultNote.RecordId.MaximumValue;
            ReturnValue.RecordId.MinimumValue = defaultNote.RecordId.MinimumValue;

            // These ten metadata properties (key, option list flags, mandatory, option list id,
            // resource id, modifiable, label, name and tag) are copied the same way for every
            // field in this method.
            ReturnValue.RecordId.Key = defaultNote.RecordId.Key;
            ReturnValue.RecordId.OptionListDefined = defaultNote.RecordId.OptionListDefined;
            ReturnValue.RecordId.OptionListExclusive = defaultNote.RecordId.OptionListExclusive;
            ReturnValue.RecordId.Mandatory = defaultNote.RecordId.Mandatory;
            ReturnValue.RecordId.OptionListId = defaultNote.RecordId.OptionListId;
            ReturnValue.RecordId.ResourceId = defaultNote.RecordId.ResourceId;
            ReturnValue.RecordId.Modifiable = defaultNote.RecordId.Modifiable;
            ReturnValue.RecordId.FieldLabel = defaultNote.RecordId.FieldLabel;
            ReturnValue.RecordId.FieldName = defaultNote.RecordId.FieldName;
            ReturnValue.RecordId.Tag = defaultNote.RecordId.Tag;


            // Owner has the text shape: MustBeUserOrGroupKey and MustBeUserKey limit what the
            // value may hold, and Maximum/MinimumCharacters bound its length.
            ReturnValue.Owner.MustBeUserOrGroupKey = defaultNote.Owner.MustBeUserOrGroupKey;
            ReturnValue.Owner.MustBeUserKey = defaultNote.Owner.MustBeUserKey;
            ReturnValue.Owner.MaximumCharacters = defaultNote.Owner.MaximumCharacters;
            ReturnValue.Owner.MinimumCharacters = defaultNote.Owner.MinimumCharacters;
            ReturnValue.Owner.Value = defaultNote.Owner.Value;

            ReturnValue.Owner.Key = defaultNote.Owner.Key;
            ReturnValue.Owner.OptionListDefined = defaultNote.Owner.OptionListDefined;
            ReturnValue.Owner.OptionListExclusive = defaultNote.Owner.OptionListExclusive;
            ReturnValue.Owner.Mandatory = defaultNote.Owner.Mandatory;
            ReturnValue.Owner.OptionListId = defaultNote.Owner.OptionListId;
            ReturnValue.Owner.ResourceId = defaultNote.Owner.ResourceId;
            ReturnValue.Owner.Modifiable = defaultNote.Owner.Modifiable;
            ReturnValue.Owner.FieldLabel = defaultNote.Owner.FieldLabel;
            ReturnValue.Owner.FieldName = defaultNote.Owner.FieldName;
            ReturnValue.Owner.Tag = defaultNote.Owner.Tag;


            // ReadAccess uses the same text shape as Owner and is copied property for property.
            ReturnValue.ReadAccess.MustBeUserOrGroupKey = defaultNote.ReadAccess.MustBeUserOrGroupKey;
            ReturnValue.ReadAccess.MustBeUserKey = defaultNote.ReadAccess.MustBeUserKey;
            ReturnValue.ReadAccess.MaximumCharacters = defaultNote.ReadAccess.MaximumCharacters;
            ReturnValue.ReadAccess.MinimumCharacters = defaultNote.ReadAccess.MinimumCharacters;
            ReturnValue.ReadAccess.Value = defaultNote.ReadAccess.Value;

            ReturnValue.ReadAccess.Key = defaultNote.ReadAccess.Key;
            ReturnValue.ReadAccess.OptionListDefined = defaultNote.ReadAccess.OptionListDefined;
            ReturnValue.ReadAccess.OptionListExclusive = defaultNote.ReadAccess.OptionListExclusive;
            ReturnValue.ReadAccess.Mandatory = defaultNote.ReadAccess.Mandatory;
            ReturnValue.ReadAccess.OptionListId = defaultNote.ReadAccess.OptionListId;
            ReturnValue.ReadAccess.ResourceId = defaultNote.ReadAccess.ResourceId;
            ReturnValue.ReadAccess.Modifiable = defaultNote.ReadAccess.Modifiable;
            ReturnValue.ReadAccess.FieldLabel = defaultNote.ReadAccess.FieldLabel;
            ReturnValue.ReadAccess.FieldName = defaultNote.ReadAccess.FieldName;
            ReturnValue.ReadAccess.Tag = defaultNote.ReadAccess.Tag;


            // Type returns to the numeric shape, so its bounds are MaximumValue and MinimumValue
            // rather than character counts.
            ReturnValue.Type.Value = defaultNote.Type.Value;
            ReturnValue.Type.MaximumValue = defaultNote.Type.MaximumValue;
            ReturnValue.Type.MinimumValue = defaultNote.Type.MinimumValue;

            ReturnValue.Type.Key = defaultNote.Type.Key;
            ReturnValue.Type.OptionListDefined = defaultNote.Type.OptionListDefined;
            ReturnValue.Type.OptionListExclusive = defaultNote.Type.OptionListExclusive;
            ReturnValue.Type.Mandatory = defaultNote.Type.Mandatory;
            ReturnValue.Type.OptionListId = defaultNote.Type.OptionListId;
            ReturnValue.Type.ResourceId = defaultNote.Type.ResourceId;
            ReturnValue.Type.Modifiable = defaultNote.Type.Modifiable;
            ReturnValue.Type.FieldLabel = defaultNote.Type.FieldLabel;
            ReturnValue.Type.FieldName = defaultNote.Type.FieldName;
            ReturnValue.Type.Tag = defaultNote.Type.Tag;


            // TypeName is the text counterpart to Type and is copied with the text field
            // properties.
            ReturnValue.TypeName.MustBeUserOrGroupKey = defaultNote.TypeName.MustBeUserOrGroupKey;
            ReturnValue.TypeName.MustBeUserKey = defaultNote.TypeName.MustBeUserKey;
            ReturnValue.TypeName.MaximumCharacters = defaultNote.TypeName.MaximumCharacters;
            ReturnValue.TypeName.MinimumCharacters = defaultNote.TypeName.MinimumCharacters;
            ReturnValue.TypeName.Value = defaultNote.TypeName.Value;

            ReturnValue.TypeName.Key = defaultNote.TypeName.Key;
            ReturnValue.TypeName.OptionListDefined = defaultNote.TypeName.OptionListDefined;
            ReturnValue.TypeName.OptionListExclusive = defaultNote.TypeName.OptionListExclusive;
            ReturnValue.TypeName.Mandatory = defaultNote.TypeName.Mandatory;
            ReturnValue.TypeName.OptionListId = defaultNote.TypeName.OptionListId;
            ReturnValue.TypeName.ResourceId = defaultNote.TypeName.ResourceId;
            ReturnValue.TypeName.Modifiable = defaultNote.TypeName.Modifiable;
            ReturnValue.TypeName.FieldLabel = defaultNote.TypeName.FieldLabel;
            ReturnValue.TypeName.FieldName = defaultNote.TypeName.FieldName;
            ReturnValue.TypeName.Tag = defaultNote.TypeName.Tag;


            // DateTime has its own shape: a combined Value, separate DateValue and TimeValue, and
            // a NullPossible flag.
            ReturnValue.DateTime.NullPossible = defaultNote.DateTime.NullPossible;
            ReturnValue.DateTime.TimeValue = defaultNote.DateTime.TimeValue;
            ReturnValue.DateTime.DateValue = defaultNote.DateTime.DateValue;
            ReturnValue.DateTime.Value = defaultNote.DateTime.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern, not from the note
            // that was read, so every note returned carries the same pattern whatever record it
            // came from.
            ReturnValue.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;

            ReturnValue.DateTime.Key = defaultNote.DateTime.Key;
            ReturnValue.DateTime.OptionListDefined = defaultNote.DateTime.OptionListDefined;
            ReturnValue.DateTime.OptionListExclusive = defaultNote.DateTime.OptionListExclusive;
            ReturnValue.DateTime.Mandatory = defaultNote.DateTime.Mandatory;
            ReturnValue.DateTime.OptionListId = defaultNote.DateTime.OptionListId;
            ReturnValue.DateTime.ResourceId = defaultNote.DateTime.ResourceId;
            ReturnValue.DateTime.Modifiable = defaultNote.DateTime.Modifiable;
            ReturnValue.DateTime.FieldLabel = defaultNote.DateTime.FieldLabel;
            ReturnValue.DateTime.FieldName = defaultNote.DateTime.FieldName;
            ReturnValue.DateTime.Tag = defaultNote.DateTime.Tag;


            // Creator, Category and Text below all use the text shape and are copied the same way
            // as Owner.
            ReturnValue.Creator.MustBeUserOrGroupKey = defaultNote.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = defaultNote.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = defaultNote.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = defaultNote.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = defaultNote.Creator.Value;

            ReturnValue.Creator.Key = defaultNote.Creator.Key;
            ReturnValue.Creator.OptionListDefined = defaultNote.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = defaultNote.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = defaultNote.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = defaultNote.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = defaultNote.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = defaultNote.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = defaultNote.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = defaultNote.Creator.FieldName;
            ReturnValue.Creator.Tag = defaultNote.Creator.Tag;


            ReturnValue.Category.MustBeUserOrGroupKey = defaultNote.Category.MustBeUserOrGroupKey;
            ReturnValue.Category.MustBeUserKey = defaultNote.Category.MustBeUserKey;
            ReturnValue.Category.MaximumCharacters = defaultNote.Category.MaximumCharacters;
            ReturnValue.Category.MinimumCharacters = defaultNote.Category.MinimumCharacters;
            ReturnValue.Category.Value = defaultNote.Category.Value;

            ReturnValue.Category.Key = defaultNote.Category.Key;
            ReturnValue.Category.OptionListDefined = defaultNote.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = defaultNote.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = defaultNote.Category.Mandatory;
            ReturnValue.Category.OptionListId = defaultNote.Category.OptionListId;
            ReturnValue.Category.ResourceId = defaultNote.Category.ResourceId;
            ReturnValue.Category.Modifiable = defaultNote.Category.Modifiable;
            ReturnValue.Category.FieldLabel = defaultNote.Category.FieldLabel;
            ReturnValue.Category.FieldName = defaultNote.Category.FieldName;
            ReturnValue.Category.Tag = defaultNote.Category.Tag;


            ReturnValue.Text.MustBeUserOrGroupKey = defaultNote.Text.MustBeUserOrGroupKey;
            ReturnValue.Text.MustBeUserKey = defaultNote.Text.MustBeUserKey;
            ReturnValue.Text.MaximumCharacters = defaultNote.Text.MaximumCharacters;
            ReturnValue.Text.MinimumCharacters = defaultNote.Text.MinimumCharacters;
            ReturnValue.Text.Value = defaultNote.Text.Value;

            ReturnValue.Text.Key = defaultNote.Text.Key;
            ReturnValue.Text.OptionListDefined = defaultNote.Text.OptionListDefined;
            ReturnValue.Text.OptionListExclusive = defaultNote.Text.OptionListExclusive;
            ReturnValue.Text.Mandatory = defaultNote.Text.Mandatory;
            ReturnValue.Text.OptionListId = defaultNote.Text.OptionListId;
            ReturnValue.Text.ResourceId = defaultNote.Text.ResourceId;
            ReturnValue.Text.Modifiable = defaultNote.Text.Modifiable;
            ReturnValue.Text.FieldLabel = defaultNote.Text.FieldLabel;
            ReturnValue.Text.FieldName = defaultNote.Text.FieldName;
            ReturnValue.Text.Tag = defaultNote.Text.Tag;


            // The record key is copied last; the client needs it to refer back to this note.
            ReturnValue.Key = defaultNote.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // The same MxException translation as the other methods; ReturnValue is not reset
            // here.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;

    }
    #endregion

    #region Additional Opportunity Web Methods

    /// <summary>
    /// Removes the link between the opportunity pParentKey and the partner sPartnerKey; the client
    /// gets back only the success flag and, on failure, errMsg.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessDeletePartnerLink(string sLoginString, string pParentKey, string sPartnerKey, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess oppAccess = ab.CreateOpportunityAccess(sLoginString);
            // No record is returned, so switching labels off only affects how the access object
            // runs the delete.
            oppAccess.PopulateFieldLabels = false;
            
            // Both keys go to the library unchecked; what an empty or null key does depends on
            // DeletePartnerLink.
            oppAccess.DeletePartnerLink(pParentKey, sPartnerKey);
        }
        catch (Valraria.Data.MxException ex)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return success;
    }



    /// <summary>
    /// pReason is both input and output: the client's values go into a new library object, and
    /// after the insert the stored state is copied back into pReason.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessInsertOpportunityCompletionReason(string sLoginString, ref OpportunityCompletionReason pReason, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess oppAccess = ab.CreateOpportunityAccess(sLoginString);
            oppAccess.PopulateFieldLabels = false;

            // The reason is built fresh rather than read first, so any field the client does not
            // set keeps the default of a new Valraria.Data.OpportunityCompletionReason.
            Valraria.Data.OpportunityCompletionReason reason = new Valraria.Data.OpportunityCompletionReason();

            // The key is reset only when the client sent a non-empty one; with a null or empty Key
            // the new object keeps its own key.
            if (pReason.Key != null && pReason.Key.Length > 0)
                reason.ResetKey(pReason.Key);

            // Client values are copied only when the field reports Modifiable on the new object;
            // if Name is not modifiable, both its Value and its Tag from the client are ignored.
            if (reason.Name.Modifiable)
            {
                // A null Name from the client does not overwrite the default; the Tag is still
                // taken from the client whatever the Value is.
                if (pReason.Name.Value != null)
                    reason.Name.Value = pReason.Name.Value;
                reason.Name.Tag = pReason.Name.Tag;
            }
            if (reason.StatusId.Modifiable)
            {
                // StatusId.Value is copied without a null check, unlike Name, so whatever the
                // client sent replaces the default whenever StatusId is modifiable.
                reason.StatusId.Value = pReason.StatusId.Value;
                reason.StatusId.Tag = pReason.StatusId.Tag;
            }


            // If the insert throws, the copy-back below is skipped and pReason returns to the
            // client exactly as it was sent.
            oppAccess.InsertOpportunityCompletionReason(reason);


            // The copy-back overwrites the client's own Name.Value too, so the client sees what
            // the library object holds after the insert, not what it sent.
            pReason.Name.MustBeUserOrGroupKey = reason.Name.MustBeUserOrGroupKey;
            pReason.Name.MustBeUserKey = reason.Name.MustBeUserKey;
            pReason.Name.MaximumCharacters = reason.Name.MaximumCharacters;
            pReason.Name.MinimumCharacters = reason.Name.MinimumCharacters;
            pReason.Name.Value = reason.Name.Value;

            pReason.Name.Key = reason.Name.Key;
            pReason.Name.OptionListDefined = reason.Name.OptionListDefined;
            pReason.Name.OptionListExclusive = reason.Name.OptionListExclusive;
            pReason.Name.Mandatory = reason.Name.Mandatory;
            pReason.Name.OptionListId = reason.Name.OptionListId;
            pReason.Name.ResourceId = reason.Name.ResourceId;
            pReason.Name.Modifiable = reason.Name.Modifiable;
            pReason.Name.FieldLabel = reason.Name.FieldLabel;
            pReason.Name.FieldName = reason.Name.FieldName;
            pReason.Name.Tag = reason.Name.Tag;


            // StatusId is copied back with its numeric bounds, the same numeric shape as RecordId
            // in the note method.
            pReason.StatusId.Value = reason.StatusId.Value;
            pReason.StatusId.MaximumValue = reason.StatusId.MaximumValue;
            pReason.StatusId.MinimumValue = reason.StatusId.MinimumValue;

            pReason.StatusId.Key = reason.StatusId.Key;
            pReason.StatusId.OptionListDefined = reason.StatusId.OptionListDefined;
            pReason.StatusId.OptionListExclusive = reason.StatusId.OptionListExclusive;
            pReason.StatusId.Mandatory = reason.StatusId.Mandatory;
            pReason.StatusId.OptionListId = reason.StatusId.OptionListId;
            pReason.StatusId.ResourceId = reason.StatusId.ResourceId;
            pReason.StatusId.Modifiable = reason.StatusId.Modifiable;
            pReason.StatusId.FieldLabel = reason.StatusId.FieldLabel;
            pReason.StatusId.FieldName = reason.StatusId.FieldName;
            pReason.StatusId.Tag = reason.StatusId.Tag;


            // The key is copied back last, so a client that sent no key receives the one the
            // reason object holds after the insert.
            pReason.Key = reason.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // The client's pReason is not touched here; only errMsg describes the failure.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // true means the insert and the full copy-back both finished.
        return success;
    }

    #endregion

    /// <summary>
    /// Updates a group from a fresh Valraria.Data.Group built out of the client's values rather
    /// than from a record read back first. Only fields that report Modifiable on that fresh object
    /// carry the client's values. When the call returns, the caller's group holds the state the
    /// library left after Update, so the client can see what was actually stored.
    /// </summary>
    [WebMethod]
    public bool GroupAccessUpdate(string sLoginString, ref Group group, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;

        try
        {
            Valraria.Data.AddressBookMaster ab = GetAddressBookMaster();
            Valraria.Data.GroupAccess groupAccess = ab.CreateGroupAccess(sLoginString);
            // Labels are switched off before the update, so the FieldLabel values copied back
            // below are whatever the library sets under that setting.
            groupAccess.PopulateFieldLabels = false;

            // The group is not read from the store first, so a field the client leaves out, or
            // sends as null, goes to Update with the new object's default rather than its stored
            // value.
            Valraria.Data.Group dataGroup = new Valraria.Data.Group();

            // Without a non-empty key from the client, the new group keeps its own key and Update
            // works with that.
            if (group.Key != null && group.Key.Length > 0)
                dataGroup.ResetKey(group.Key);

            // Each field goes through the same gate: the client's value is used only when the new
            // object reports it Modifiable, and a null Value leaves the default in place while the
            // Tag is still taken.
            if (dataGroup.InternalGroupId.Modifiable)
            {
                if (group.InternalGroupId.Value != null)
                    dataGroup.InternalGroupId.Value = group.InternalGroupId.Value;
                dataGroup.InternalGroupId.Tag = group.InternalGroupId.Tag;
            }
            if (dataGroup.Name.Modifiable)
            {
                if (group.Name.Value != null)
                    dataGroup.Name.Value = group.Name.Value;
                dataGroup.Name.Tag = group.Name.Tag;
            }
            // For example, if Id is not modifiable on a new Group, a client-supplied Id value and
            // Tag are both dropped here, and the copy-back replaces them in the client's group.
            if (dataGroup.Id.Modifiable)
            {
                if (group.Id.Value != null)
                    dataGroup.Id.Value = group.Id.Value;
                dataGroup.Id.Tag = group.Id.Tag;
            }


            // If Update throws an MxException, none of the copy-back runs and the client's group
            // comes back unchanged.
            groupAccess.Update(dataGroup);


            // Unlike the note and reason methods, Modifiable is copied first for each field here;
            // every line is a plain assignment from dataGroup.
            group.InternalGroupId.Modifiable = dataGroup.InternalGroupId.Modifiable;
            group.InternalGroupId.MustBeUserOrGroupKey = dataGroup.InternalGroupId.MustBeUserOrGroupKey;
            group.InternalGroupId.MustBeUserKey = dataGroup.InternalGroupId.MustBeUserKey;
            group.InternalGroupId.MaximumCharacters = dataGroup.InternalGroupId.MaximumCharacters;
            group.InternalGroupId.MinimumCharacters = dataGroup.InternalGroupId.MinimumCharacters;
            group.InternalGroupId.Value = dataGroup.InternalGroupId.Value;

            group.InternalGroupId.Key = dataGroup.InternalGroupId.Key;
            group.InternalGroupId.OptionListDefined = dataGroup.InternalGroupId.OptionListDefined;
            group.InternalGroupId.OptionListExclusive = dataGroup.InternalGroupId.OptionListExclusive;
            group.InternalGroupId.Mandatory = dataGroup.InternalGroupId.Mandatory;
            group.InternalGroupId.OptionListId = dataGroup.InternalGroupId.OptionListId;
            group.InternalGroupId.ResourceId = dataGroup.InternalGroupId.ResourceId;
            group.InternalGroupId.FieldLabel = dataGroup.InternalGroupId.FieldLabel;
            group.InternalGroupId.FieldName = dataGroup.InternalGroupId.FieldName;
            group.InternalGroupId.Tag = dataGroup.InternalGroupId.Tag;


            // Name is copied back with the same text field properties as InternalGroupId.
            group.Name.Modifiable = dataGroup.Name.Modifiable;
            group.Name.MustBeUserOrGroupKey = dataGroup.Name.MustBeUserOrGroupKey;
            group.Name.MustBeUserKey = dataGroup.Name.MustBeUserKey;
            group.Name.MaximumCharacters = dataGroup.Name.MaximumCharacters;
            group.Name.MinimumCharacters = dataGroup.Name.MinimumCharacters;
            group.Name.Value = dataGroup.Name.Value;

            group.Name.Key = dataGroup.Name.Key;
            group.Name.OptionListDefined = dataGroup.Name.OptionListDefined;
            group.Name.OptionListExclusive = dataGroup.Name.OptionListExclusive;
            group.Name.Mandatory = dataGroup.Name.Mandatory;
            group.Name.OptionListId = dataGroup.Name.OptionListId;
            group.Name.ResourceId = dataGroup.Name.ResourceId;
            group.Name.FieldLabel = dataGroup.Name.FieldLabel;
            group.Name.FieldName = dataGroup.Name.FieldName;
            group.Name.Tag = dataGroup.Name.Tag;


            // Id follows the same copy-back pattern; its Value replaces whatever the client sent.
            group.Id.Modifiable = dataGroup.Id.Modifiable;
            group.Id.MustBeUserOrGroupKey = dataGroup.Id.MustBeUserOrGroupKey;
            group.Id.MustBeUserKey = dataGroup.Id.MustBeUserKey;
            group.Id.MaximumCharacters = dataGroup.Id.MaximumCharacters;
            group.Id.MinimumCharacters = dataGroup.Id.MinimumCharacters;
            group.Id.Value = dataGroup.Id.Value;

            group.Id.Key = dataGroup.Id.Key;
            group.Id.OptionListDefined = dataGroup.Id.OptionListDefined;
            group.Id.OptionListExclusive = dataGroup.Id.OptionListExclusive;
            group.Id.Mandatory = dataGroup.Id.Mandatory;
            group.Id.OptionListId = dataGroup.Id.OptionListId;
            group.Id.ResourceId = dataGroup.Id.ResourceId;
            group.Id.FieldLabel = dataGroup.Id.FieldLabel;
            group.Id.FieldName = dataGroup.Id.FieldName;
            group.Id.Tag = dataGroup.Id.Tag;


            // The key dataGroup holds after the update goes back to the client, so a group sent
            // without a key now carries one.
            group.Key = dataGroup.Key;
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught; other exceptions from the update or the copy-back leave
            // the method without setting success or errMsg.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        // A false result always comes with a non-null errMsg; a true one always comes with errMsg
        // null.
        return success;
    }
}
