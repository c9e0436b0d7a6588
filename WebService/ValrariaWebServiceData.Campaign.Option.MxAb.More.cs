/*
 * Exposes several Valraria.Data operations as web methods that all follow one pattern: take the
 * caller's login string, obtain an access object for it, switch off field-label population, make
 * one data call, and hand the result back through a ref parameter. Most methods get their access
 * object from the factory returned by GetAddressBookMaster; the group-list method constructs
 * MxAbAccess itself and passes the login string to the read call instead. The two list methods
 * build fresh Document or Group objects and copy every field's value and metadata into them one
 * property at a time. Any MxException becomes a false return plus an ErrorMessage; other exception
 * types are not caught here and reach the web service runtime unchanged.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    //Campaign Access
    //        /// <summary> Returns an array containing one element for each document owned by the campaign identified by the argument key.  
    //        ///           The size of the array indicates the number of documents for the campaign. </summary>
    [WebMethod]
    public bool CampaignAccessReadDocumentList(string sLoginString, string sCampaignKey,
        ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // retVal starts true and only the MxException handler sets it to false, so a call that
        // finishes the copy loop reports success even when the campaign owns zero documents.
        bool retVal = true;
        // errMsg is an out parameter and must be assigned on every path; null here tells the
        // caller no error occurred, and the catch block replaces it with a filled ErrorMessage.
        errMsg = null;
        // The try covers the factory call, the read and the whole copy loop, so an MxException
        // raised at any of these steps ends in the same error return.
        try
        {
            // GetAddressBookMaster belongs to this partial class; each factory-based method here
            // starts from it and then asks it for an access object bound to the caller's login
            // string.
            AddressBookMaster AbMaster = GetAddressBookMaster();
            // The login string goes to the factory rather than to the read call, so the access
            // object created here serves one caller for this request only.
            CampaignAccess myCampaignAccess = AbMaster.CreateCampaignAccess(sLoginString);
            // Field labels are switched off before reading, but the loop below still copies
            // FieldLabel for every field, so callers receive whatever the access layer leaves in
            // that property when labels are off.
            myCampaignAccess.PopulateFieldLabels = false;
            // If this read throws, control jumps to the catch and ReturnValue keeps whatever the
            // caller passed in through the ref parameter, because it is reassigned only on the
            // next line.
            DocumentList myDocumentList = myCampaignAccess.ReadDocumentList(sCampaignKey);
            // The array is sized from Count, so its Length is the document count; a campaign with
            // zero documents yields an empty array, not null, and the loop body never runs.
            ReturnValue = new Document[myDocumentList.Count];
            for (int i = 0; i < myDocumentList.Count; i++)
            {
                // A new Document is built for each entry, and the assignments below dereference
                // RecordId, Owner and the other field objects directly, so they rely on Document's
                // constructor having created those objects.
                ReturnValue[i] = new Document();
                // RecordId is copied with Value, MaximumValue and MinimumValue; IsANote,
                // DocumentBytes and Type use the same set, while Owner, Description, Creator,
                // NoteText, LongDescription and Category use MaximumCharacters, MinimumCharacters
                // and the two MustBeUser flags instead.
                ReturnValue[i].RecordId.Value = myDocumentList[i].RecordId.Value;
                ReturnValue[i].RecordId.MaximumValue = myDocumentList[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = myDocumentList[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = myDocumentList[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = myDocumentList[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = myDocumentList[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = myDocumentList[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = myDocumentList[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = myDocumentList[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = myDocumentList[i].RecordId.Modifiable;
                ReturnValue[i].RecordId.FieldLabel = myDocumentList[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = myDocumentList[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = myDocumentList[i].RecordId.Tag;
                // Owner's MustBeUserOrGroupKey and MustBeUserKey flags are copied along with its
                // Value, so the client receives the same constraint flags the data layer holds for
                // this field.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = myDocumentList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = myDocumentList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = myDocumentList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = myDocumentList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = myDocumentList[i].Owner.Value;
                ReturnValue[i].Owner.Key = myDocumentList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = myDocumentList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = myDocumentList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = myDocumentList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = myDocumentList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = myDocumentList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = myDocumentList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = myDocumentList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = myDocumentList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = myDocumentList[i].Owner.Tag;
                // Description uses the same fifteen properties as Owner; any property added to
                // this field type would also need a line here, or it would keep the Document
                // constructor's default.
                ReturnValue[i].Description.MustBeUserOrGroupKey = myDocumentList[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = myDocumentList[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = myDocumentList[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = myDocumentList[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = myDocumentList[i].Description.Value;
                ReturnValue[i].Description.Key = myDocumentList[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = myDocumentList[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = myDocumentList[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = myDocumentList[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = myDocumentList[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = myDocumentList[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = myDocumentList[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = myDocumentList[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = myDocumentList[i].Description.FieldName;
                ReturnValue[i].Description.Tag = myDocumentList[i].Description.Tag;
                // DateTime has a set of its own: NullPossible plus separate TimeValue and
                // DateValue alongside Value, and no character or range limits.
                ReturnValue[i].DateTime.Modifiable = myDocumentList[i].DateTime.Modifiable;
                ReturnValue[i].DateTime.NullPossible = myDocumentList[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = myDocumentList[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = myDocumentList[i].DateTime.DateValue;
                ReturnValue[i].DateTime.Value = myDocumentList[i].DateTime.Value;
                // MxDateTimePattern is not read from the list entry but from a static on
                // Valraria.Data.MxDateTime, so every returned document carries the same pattern
                // whatever its source entry holds.
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].DateTime.Key = myDocumentList[i].DateTime.Key;
                ReturnValue[i].DateTime.OptionListDefined = myDocumentList[i].DateTime.OptionListDefined;
                ReturnValue[i].DateTime.OptionListExclusive = myDocumentList[i].DateTime.OptionListExclusive;
                ReturnValue[i].DateTime.Mandatory = myDocumentList[i].DateTime.Mandatory;
                ReturnValue[i].DateTime.OptionListId = myDocumentList[i].DateTime.OptionListId;
                ReturnValue[i].DateTime.ResourceId = myDocumentList[i].DateTime.ResourceId;
                ReturnValue[i].DateTime.FieldLabel = myDocumentList[i].DateTime.FieldLabel;
                ReturnValue[i].DateTime.FieldName = myDocumentList[i].DateTime.FieldName;
                ReturnValue[i].DateTime.Tag = myDocumentList[i].DateTime.Tag;
                // Creator is copied with the same properties as Owner, including both user-key
                // flags.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = myDocumentList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = myDocumentList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = myDocumentList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = myDocumentList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = myDocumentList[i].Creator.Value;
                ReturnValue[i].Creator.Key = myDocumentList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = myDocumentList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = myDocumentList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = myDocumentList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = myDocumentList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = myDocumentList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = myDocumentList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = myDocumentList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = myDocumentList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = myDocumentList[i].Creator.Tag;
                // IsANote is copied with the Value, MaximumValue and MinimumValue set used for
                // RecordId rather than the character-limit set.
                ReturnValue[i].IsANote.Value = myDocumentList[i].IsANote.Value;
                ReturnValue[i].IsANote.MaximumValue = myDocumentList[i].IsANote.MaximumValue;
                ReturnValue[i].IsANote.MinimumValue = myDocumentList[i].IsANote.MinimumValue;
                ReturnValue[i].IsANote.Key = myDocumentList[i].IsANote.Key;
                ReturnValue[i].IsANote.OptionListDefined = myDocumentList[i].IsANote.OptionListDefined;
                ReturnValue[i].IsANote.OptionListExclusive = myDocumentList[i].IsANote.OptionListExclusive;
                ReturnValue[i].IsANote.Mandatory = myDocumentList[i].IsANote.Mandatory;
                ReturnValue[i].IsANote.OptionListId = myDocumentList[i].IsANote.OptionListId;
                ReturnValue[i].IsANote.ResourceId = myDocumentList[i].IsANote.ResourceId;
                ReturnValue[i].IsANote.Modifiable = myDocumentList[i].IsANote.Modifiable;
                ReturnValue[i].IsANote.FieldLabel = myDocumentList[i].IsANote.FieldLabel;
                ReturnValue[i].IsANote.FieldName = myDocumentList[i].IsANote.FieldName;
                ReturnValue[i].IsANote.Tag = myDocumentList[i].IsANote.Tag;
                // NoteText and the LongDescription block after it use the character-limit set, so
                // their MaximumCharacters and MinimumCharacters travel to the client with the
                // values.
                ReturnValue[i].NoteText.MustBeUserOrGroupKey = myDocumentList[i].NoteText.MustBeUserOrGroupKey;
                ReturnValue[i].NoteText.MustBeUserKey = myDocumentList[i].NoteText.MustBeUserKey;
                ReturnValue[i].NoteText.MaximumCharacters = myDocumentList[i].NoteText.MaximumCharacters;
                ReturnValue[i].NoteText.MinimumCharacters = myDocumentList[i].NoteText.MinimumCharacters;
                ReturnValue[i].NoteText.Value = myDocumentList[i].NoteText.Value;
                ReturnValue[i].NoteText.Key = myDocumentList[i].NoteText.Key;
                ReturnValue[i].NoteText.OptionListDefined = myDocumentList[i].NoteText.OptionListDefined;
                ReturnValue[i].NoteText.OptionListExclusive = myDocumentList[i].NoteText.OptionListExclusive;
                ReturnValue[i].NoteText.Mandatory = myDocumentList[i].NoteText.Mandatory;
                ReturnValue[i].NoteText.OptionListId = myDocumentList[i].NoteText.OptionListId;
                ReturnValue[i].NoteText.ResourceId = myDocumentList[i].NoteText.ResourceId;
                ReturnValue[i].NoteText.Modifiable = myDocumentList[i].NoteText.Modifiable;
                ReturnValue[i].NoteText.FieldLabel = myDocumentList[i].NoteText.FieldLabel;
                ReturnValue[i].NoteText.FieldName = myDocumentList[i].NoteText.FieldName;
                ReturnValue[i].NoteText.Tag = myDocumentList[i].NoteText.Tag;
                ReturnValue[i].LongDescription.MustBeUserOrGroupKey = myDocumentList[i].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[i].LongDescription.MustBeUserKey = myDocumentList[i].LongDescription.MustBeUserKey;
                ReturnValue[i].LongDescription.MaximumCharacters = myDocumentList[i].LongDescription.MaximumCharacters;
                ReturnValue[i].LongDescription.MinimumCharacters = myDocumentList[i].LongDescription.MinimumCharacters;
                ReturnValue[i].LongDescription.Value = myDocumentList[i].LongDescription.Value;
                ReturnValue[i].LongDescription.Key = myDocumentList[i].LongDescription.Key;
                ReturnValue[i].LongDescription.OptionListDefined = myDocumentList[i].LongDescription.OptionListDefined;
                ReturnValue[i].LongDescription.OptionListExclusive = myDocumentList[i].LongDescription.OptionListExclusive;
                ReturnValue[i].LongDescription.Mandatory = myDocumentList[i].LongDescription.Mandatory;
                ReturnValue[i].LongDescription.OptionListId = myDocumentList[i].LongDescription.OptionListId;
                ReturnValue[i].LongDescription.ResourceId = myDocumentList[i].LongDescription.ResourceId;
                ReturnValue[i].LongDescription.Modifiable = myDocumentList[i].LongDescription.Modifiable;
                ReturnValue[i].LongDescription.FieldLabel = myDocumentList[i].LongDescription.FieldLabel;
                ReturnValue[i].LongDescription.FieldName = myDocumentList[i].LongDescription.FieldName;
                ReturnValue[i].LongDescription.Tag = myDocumentList[i].LongDescription.Tag;
                // DocumentBytes is copied with the same property set as RecordId; its Value is
                // assigned as is, with no conversion.
                ReturnValue[i].DocumentBytes.Value = myDocumentList[i].DocumentBytes.Value;
                ReturnValue[i].DocumentBytes.MaximumValue = myDocumentList[i].DocumentBytes.MaximumValue;
                ReturnValue[i].DocumentBytes.MinimumValue = myDocumentList[i].DocumentBytes.MinimumValue;
                ReturnValue[i].DocumentBytes.Key = myDocumentList[i].DocumentBytes.Key;
                ReturnValue[i].DocumentBytes.OptionListDefined = myDocumentList[i].DocumentBytes.OptionListDefined;
                ReturnValue[i].DocumentBytes.OptionListExclusive = myDocumentList[i].DocumentBytes.OptionListExclusive;
                ReturnValue[i].DocumentBytes.Mandatory = myDocumentList[i].DocumentBytes.Mandatory;
                ReturnValue[i].DocumentBytes.OptionListId = myDocumentList[i].DocumentBytes.OptionListId;
                ReturnValue[i].DocumentBytes.ResourceId = myDocumentList[i].DocumentBytes.ResourceId;
                ReturnValue[i].DocumentBytes.Modifiable = myDocumentList[i].DocumentBytes.Modifiable;
                ReturnValue[i].DocumentBytes.FieldLabel = myDocumentList[i].DocumentBytes.FieldLabel;
                ReturnValue[i].DocumentBytes.FieldName = myDocumentList[i].DocumentBytes.FieldName;
                ReturnValue[i].DocumentBytes.Tag = myDocumentList[i].DocumentBytes.Tag;
                // Category uses the character-limit set, including MustBeUserOrGroupKey and
                // MustBeUserKey.
                ReturnValue[i].Category.MustBeUserOrGroupKey = myDocumentList[i].Category.MustBeUserOrGroupKey;
                ReturnValue[i].Category.MustBeUserKey = myDocumentList[i].Category.MustBeUserKey;
                ReturnValue[i].Category.MaximumCharacters = myDocumentList[i].Category.MaximumCharacters;
                ReturnValue[i].Category.MinimumCharacters = myDocumentList[i].Category.MinimumCharacters;
                ReturnValue[i].Category.Value = myDocumentList[i].Category.Value;
                ReturnValue[i].Category.Key = myDocumentList[i].Category.Key;
                ReturnValue[i].Category.OptionListDefined = myDocumentList[i].Category.OptionListDefined;
                ReturnValue[i].Category.OptionListExclusive = myDocumentList[i].Category.OptionListExclusive;
                ReturnValue[i].Category.Mandatory = myDocumentList[i].Category.Mandatory;
                ReturnValue[i].Category.OptionListId = myDocumentList[i].Category.OptionListId;
                ReturnValue[i].Category.ResourceId = myDocumentList[i].Category.ResourceId;
                ReturnValue[i].Category.Modifiable = myDocumentList[i].Category.Modifiable;
                ReturnValue[i].Category.FieldLabel = myDocumentList[i].Category.FieldLabel;
                ReturnValue[i].Category.FieldName = myDocumentList[i].Category.FieldName;
                ReturnValue[i].Category.Tag = myDocumentList[i].Category.Tag;
                // Type is the last of the eleven field objects and uses the Value, MaximumValue
                // and MinimumValue set.
                ReturnValue[i].Type.Value = myDocumentList[i].Type.Value;
                ReturnValue[i].Type.MaximumValue = myDocumentList[i].Type.MaximumValue;
                ReturnValue[i].Type.MinimumValue = myDocumentList[i].Type.MinimumValue;
                ReturnValue[i].Type.Key = myDocumentList[i].Type.Key;
                ReturnValue[i].Type.OptionListDefined = myDocumentList[i].Type.OptionListDefined;
                ReturnValue[i].Type.OptionListExclusive = myDocumentList[i].Type.OptionListExclusive;
                ReturnValue[i].Type.Mandatory = myDocumentList[i].Type.Mandatory;
                ReturnValue[i].Type.OptionListId = myDocumentList[i].Type.OptionListId;
                ReturnValue[i].Type.ResourceId = myDocumentList[i].Type.ResourceId;
                ReturnValue[i].Type.Modifiable = myDocumentList[i].Type.Modifiable;
                ReturnValue[i].Type.FieldLabel = myDocumentList[i].Type.FieldLabel;
                ReturnValue[i].Type.FieldName = myDocumentList[i].Type.FieldName;
                ReturnValue[i].Type.Tag = myDocumentList[i].Type.Tag;
                // The document-level Key is a plain property of Document rather than a field
                // object, so it is assigned directly once all eleven field objects have been
                // filled.
                ReturnValue[i].Key = myDocumentList[i].Key;
            }
        }
        catch (MxException mxe)
        {
            // Only MxException is turned into an error result; the bool goes false so callers know
            // not to rely on ReturnValue.
            retVal = false;
            errMsg = new ErrorMessage();
            // ErrorDetail goes to Detail and ErrorMessage to Message, the mapping every method in
            // this file uses, so clients read failures the same way whichever operation failed.
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        // Callers should test this bool before reading ReturnValue, which on false may still hold
        // its incoming value.
        return retVal;
    }

    //OptionAccess
    //        /// <summary> Read the key of the corporate login's currency. </summary>
    [WebMethod]
    public bool OptionAccessReadCorporateCurrencyKey(string sLoginString,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same result convention as the other methods: true with errMsg null on success, false
        // with errMsg filled after an MxException.
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            // The factory binds the option access object to the caller's login string;
            // ReadCorporateCurrencyKey takes no argument, so the key it returns is determined by
            // that login.
            OptionAccess myOptionAccess = AbMaster.CreateOptionAccess(sLoginString);
            myOptionAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only when the read returns normally; after an MxException
            // the caller's incoming string is left as it was.
            ReturnValue = myOptionAccess.ReadCorporateCurrencyKey();
        }
        catch (MxException mxe)
        {
            // retVal and errMsg are set together, so a false result always comes with a non-null
            // ErrorMessage.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retVal;
    }

    //MxAbAccess
    //    /// <summary> Gets a list of the groups that the current logged in user is a member of </summary>
    [WebMethod]
    public bool MxAbAccessGetGroupListForLoggedInUser(string sLoginString, 
        ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        // retVal and errMsg follow the same convention as the rest of this file.
        bool retVal = true;
        errMsg = null;
        try
        {
            // This method does not use GetAddressBookMaster; it constructs MxAbAccess directly and
            // passes the login string to the read call instead of a factory.
            MxAbAccess tempAccess = null;
            tempAccess = new MxAbAccess();
            // Labels are switched off here as in the factory-based methods, and FieldLabel is
            // still copied below for every field.
            tempAccess.PopulateFieldLabels = false;
            // The login string is the only input, so the groups returned are those of the user
            // that string identifies.
            GroupList myGroupList = tempAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array Length equals the group count; a user in no groups gets an empty array,
            // not null.
            ReturnValue = new Group[myGroupList.Count];
            for (int i = 0; i < myGroupList.Count; i++)
            {
                // The new Group's InternalGroupId, Name and Id objects are dereferenced directly
                // below, and all three are copied with the character-limit set, including the
                // MustBeUser flags.
                ReturnValue[i] = new Group();
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = myGroupList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = myGroupList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = myGroupList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = myGroupList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = myGroupList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = myGroupList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = myGroupList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = myGroupList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = myGroupList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = myGroupList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = myGroupList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = myGroupList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = myGroupList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = myGroupList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = myGroupList[i].InternalGroupId.Tag;
                // Name is copied with the same fifteen properties as InternalGroupId, so any
                // constraint flags the data layer sets on it reach the client.
                ReturnValue[i].Name.MustBeUserOrGroupKey = myGroupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = myGroupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = myGroupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = myGroupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = myGroupList[i].Name.Value;
                ReturnValue[i].Name.Key = myGroupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = myGroupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = myGroupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = myGroupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = myGroupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = myGroupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = myGroupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = myGroupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = myGroupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = myGroupList[i].Name.Tag;
                // Id is a separate field object from InternalGroupId and from the group-level Key
                // assigned below; each one is copied on its own.
                ReturnValue[i].Id.MustBeUserOrGroupKey = myGroupList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = myGroupList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = myGroupList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = myGroupList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = myGroupList[i].Id.Value;
                ReturnValue[i].Id.Key = myGroupList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = myGroupList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = myGroupList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = myGroupList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = myGroupList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = myGroupList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = myGroupList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = myGroupList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = myGroupList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = myGroupList[i].Id.Tag;
                // The group-level Key is a plain property on Group and is assigned after its three
                // field objects.
                ReturnValue[i].Key = myGroupList[i].Key;
            } 
        }
        catch(MxException mxe)
        {
            // An MxException from the constructor, the read or the copy loop ends here with retVal
            // false.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retVal;
    }

    //UdfAccess
    //	/// <summary> Changes the description for the UDF setup item with the specified key </summary>
    [WebMethod]
    public bool UdfAccessSetUdfSetupTableItemDescription(string sLoginString, 
        string udfSetupTableItemKey, string description, out ErrorMessage errMsg)
    {
        // This method has no ReturnValue; the bool and errMsg are its only outputs.
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            // The UDF access object is created for the caller's login string, like the other
            // factory-based methods.
            UdfAccess myUdfAccess = AbMaster.CreateUdfAccess(sLoginString);
            myUdfAccess.PopulateFieldLabels = false;
            // The key and description are passed on unchanged, so any rule for empty or null
            // values, or for a key that matches no item, is left to UdfAccess; success here means
            // only that no MxException was raised.
            myUdfAccess.SetUdfSetupTableItemDescription(udfSetupTableItemKey, description);
        }
        catch (MxException mxe)
        {
            // On failure the description may or may not have been changed; this method reports
            // only that SetUdfSetupTableItemDescription raised an MxException.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retVal;
    }

    //ColumnSetupAccess
    //    /// <summary> Get the logged in user key </summary>
    [WebMethod]
    public bool ColumnSetupAccessGetLoggedInUserKey(string sLoginString,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same result convention as the other methods.
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            // The user key returned below comes from the access object created for this login
            // string, not from any other state in this service.
            ColumnSetupAccess myColumnSetupAccess = AbMaster.CreateColumnSetupAccess(sLoginString);
            myColumnSetupAccess.PopulateFieldLabels = false;
            // ReturnValue is assigned only if GetLoggedInUserKey returns normally; after an
            // MxException the caller's incoming string is kept.
            ReturnValue = myColumnSetupAccess.GetLoggedInUserKey();
        }
        catch (MxException mxe)
        {
            // Failures are reported through the same ErrorMessage mapping used by every method
            // here.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        return retVal;
    }

    //MECISyncScheduleAccess
    //	/// <summary> Get the currency prefix of the specified currency </summary>
    [WebMethod]
    public bool MECISyncScheduleAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey,
        ref string ReturnValue, out ErrorMessage errMsg)
    {
        // Same result convention as the other methods.
        bool retVal = true;
        errMsg = null;
        try
        {
            AddressBookMaster AbMaster = GetAddressBookMaster();
            // The access object is bound to the caller's login string, while the currency to look
            // up comes from the separate sCurrencyKey argument.
            MECISyncScheduleAccess myMECISyncScheduleAccess = AbMaster.CreateMECISyncScheduleAccess(sLoginString);
            myMECISyncScheduleAccess.PopulateFieldLabels = false;
            // sCurrencyKey is passed unchanged, so an empty, null or unknown key is handled by
            // ReadCurrencyPrefix; if it raises an MxException, ReturnValue keeps its incoming
            // value.
            ReturnValue = myMECISyncScheduleAccess.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException mxe)
        {
            // retVal goes false and errMsg is filled from the exception, the same as in every
            // other handler in this file.
            retVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = mxe.ErrorDetail;
            errMsg.Message = mxe.ErrorMessage;
        }
        // The bool is the only success signal; ReturnValue is meaningful only when it is true.
        return retVal;
    }
}
