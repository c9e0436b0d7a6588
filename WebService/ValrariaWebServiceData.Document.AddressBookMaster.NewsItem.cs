/*
 * Exposes three SOAP web methods on a partial web service class. Each method gets an
 * AddressBookMaster from GetAddressBookMaster, works with the caller's login string, and hands
 * results back through a ref parameter. All three share one contract: they return true with errMsg
 * left null on success. When an MxException is caught, they return false and fill errMsg from the
 * exception's ErrorDetail and ErrorMessage. Other exception types are not caught and leave the
 * method for the web service framework to handle. The document listing method rebuilds each record
 * as a new Document, copying every field's value and metadata property by property.
 */
using Valraria.Data;
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Lists documents for the given login by passing sSearchString and iMaxRecords unchanged to
    /// DocumentAccess.ReadList. The resulting list is converted into a Document array returned
    /// through ReturnValue. ReturnValue is only meaningful when the method returns true. If an
    /// MxException occurs after the array is allocated, it may hold the caller's original value or
    /// a partly filled array.
    /// </summary>
    [WebMethod]
    public bool DocumentAccessReadList(string sLoginString,string sSearchString,int iMaxRecords,ref Document[] ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true; only the MxException handler sets it to false, so any path that finishes
        // the try block reports success.
        bool success = true;
        // An out parameter must be assigned on every path before returning; null here tells the
        // caller that no error occurred.
        errMsg = null;
        try
        {
            // A fresh access object is created from the master for each call, bound to this
            // request's login string, so no access state carries over between calls.
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            DocumentAccess documentAccess = addressBookMaster.CreateDocumentAccess(sLoginString);
            // Label population is turned off on this access object before ReadList runs.
            // FieldLabel is still copied below, but it holds whatever the list items carry with
            // this setting.
            documentAccess.PopulateFieldLabels = false;
            // The search string and record limit are forwarded as given; this method neither
            // validates nor clamps them.
            DocumentList documentList = documentAccess.ReadList(sSearchString, iMaxRecords);
            // The array is sized to the list's Count, so a search with no matches returns a
            // zero-length array rather than null. For example, a Count of 3 gives slots 0 to 2,
            // each filled by one loop pass.
            ReturnValue = new Document[documentList.Count];
            for (int i = 0; i < documentList.Count; i++)
            {
                // The lines that follow set properties directly on RecordId, Owner, Description
                // and the other members of the new Document. They depend on those members already
                // existing once the constructor returns.
                ReturnValue[i] = new Document();
                // RecordId is copied with the numeric-style shape: Value plus MaximumValue and
                // MinimumValue bounds, followed by the common metadata (Key, option list flags and
                // id, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName, Tag).
                ReturnValue[i].RecordId.Value = documentList[i].RecordId.Value;
                ReturnValue[i].RecordId.MaximumValue = documentList[i].RecordId.MaximumValue;
                ReturnValue[i].RecordId.MinimumValue = documentList[i].RecordId.MinimumValue;
                ReturnValue[i].RecordId.Key = documentList[i].RecordId.Key;
                ReturnValue[i].RecordId.OptionListDefined = documentList[i].RecordId.OptionListDefined;
                ReturnValue[i].RecordId.OptionListExclusive = documentList[i].RecordId.OptionListExclusive;
                ReturnValue[i].RecordId.Mandatory = documentList[i].RecordId.Mandatory;
                ReturnValue[i].RecordId.OptionListId = documentList[i].RecordId.OptionListId;
                ReturnValue[i].RecordId.ResourceId = documentList[i].RecordId.ResourceId;
                ReturnValue[i].RecordId.Modifiable = documentList[i].RecordId.Modifiable;
                ReturnValue[i].RecordId.FieldLabel = documentList[i].RecordId.FieldLabel;
                ReturnValue[i].RecordId.FieldName = documentList[i].RecordId.FieldName;
                ReturnValue[i].RecordId.Tag = documentList[i].RecordId.Tag;
                // Owner is copied with the text-style shape: MustBeUserOrGroupKey and
                // MustBeUserKey flags and Minimum/MaximumCharacters limits, then Value and the
                // same common metadata as RecordId.
                ReturnValue[i].Owner.MustBeUserOrGroupKey = documentList[i].Owner.MustBeUserOrGroupKey;
                ReturnValue[i].Owner.MustBeUserKey = documentList[i].Owner.MustBeUserKey;
                ReturnValue[i].Owner.MaximumCharacters = documentList[i].Owner.MaximumCharacters;
                ReturnValue[i].Owner.MinimumCharacters = documentList[i].Owner.MinimumCharacters;
                ReturnValue[i].Owner.Value = documentList[i].Owner.Value;
                ReturnValue[i].Owner.Key = documentList[i].Owner.Key;
                ReturnValue[i].Owner.OptionListDefined = documentList[i].Owner.OptionListDefined;
                ReturnValue[i].Owner.OptionListExclusive = documentList[i].Owner.OptionListExclusive;
                ReturnValue[i].Owner.Mandatory = documentList[i].Owner.Mandatory;
                ReturnValue[i].Owner.OptionListId = documentList[i].Owner.OptionListId;
                ReturnValue[i].Owner.ResourceId = documentList[i].Owner.ResourceId;
                ReturnValue[i].Owner.Modifiable = documentList[i].Owner.Modifiable;
                ReturnValue[i].Owner.FieldLabel = documentList[i].Owner.FieldLabel;
                ReturnValue[i].Owner.FieldName = documentList[i].Owner.FieldName;
                ReturnValue[i].Owner.Tag = documentList[i].Owner.Tag;
                // Description follows the same text-style copy as Owner, property for property in
                // the same order.
                ReturnValue[i].Description.MustBeUserOrGroupKey = documentList[i].Description.MustBeUserOrGroupKey;
                ReturnValue[i].Description.MustBeUserKey = documentList[i].Description.MustBeUserKey;
                ReturnValue[i].Description.MaximumCharacters = documentList[i].Description.MaximumCharacters;
                ReturnValue[i].Description.MinimumCharacters = documentList[i].Description.MinimumCharacters;
                ReturnValue[i].Description.Value = documentList[i].Description.Value;
                ReturnValue[i].Description.Key = documentList[i].Description.Key;
                ReturnValue[i].Description.OptionListDefined = documentList[i].Description.OptionListDefined;
                ReturnValue[i].Description.OptionListExclusive = documentList[i].Description.OptionListExclusive;
                ReturnValue[i].Description.Mandatory = documentList[i].Description.Mandatory;
                ReturnValue[i].Description.OptionListId = documentList[i].Description.OptionListId;
                ReturnValue[i].Description.ResourceId = documentList[i].Description.ResourceId;
                ReturnValue[i].Description.Modifiable = documentList[i].Description.Modifiable;
                ReturnValue[i].Description.FieldLabel = documentList[i].Description.FieldLabel;
                ReturnValue[i].Description.FieldName = documentList[i].Description.FieldName;
                ReturnValue[i].Description.Tag = documentList[i].Description.Tag;
                // DateTime is copied with its own shape: NullPossible, separate TimeValue and
                // DateValue, and the combined Value, followed by the common metadata.
                ReturnValue[i].DateTime.NullPossible = documentList[i].DateTime.NullPossible;
                ReturnValue[i].DateTime.TimeValue = documentList[i].DateTime.TimeValue;
                ReturnValue[i].DateTime.DateValue = documentList[i].DateTime.DateValue;
                ReturnValue[i].DateTime.Value = documentList[i].DateTime.Value;
                // The pattern is read from the static Valraria.Data.MxDateTime.MxDateTimePattern
                // rather than from the list item. Every returned document therefore carries the
                // same pattern, whatever the source item holds.
                ReturnValue[i].DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
                ReturnValue[i].DateTime.Key = documentList[i].DateTime.Key;
                ReturnValue[i].DateTime.OptionListDefined = documentList[i].DateTime.OptionListDefined;
                ReturnValue[i].DateTime.OptionListExclusive = documentList[i].DateTime.OptionListExclusive;
                ReturnValue[i].DateTime.Mandatory = documentList[i].DateTime.Mandatory;
                ReturnValue[i].DateTime.OptionListId = documentList[i].DateTime.OptionListId;
                ReturnValue[i].DateTime.ResourceId = documentList[i].DateTime.ResourceId;
                ReturnValue[i].DateTime.Modifiable = documentList[i].DateTime.Modifiable;
                ReturnValue[i].DateTime.FieldLabel = documentList[i].DateTime.FieldLabel;
                ReturnValue[i].DateTime.FieldName = documentList[i].DateTime.FieldName;
                ReturnValue[i].DateTime.Tag = documentList[i].DateTime.Tag;
                // Creator uses the text-style copy, identical in layout to Owner and Description.
                ReturnValue[i].Creator.MustBeUserOrGroupKey = documentList[i].Creator.MustBeUserOrGroupKey;
                ReturnValue[i].Creator.MustBeUserKey = documentList[i].Creator.MustBeUserKey;
                ReturnValue[i].Creator.MaximumCharacters = documentList[i].Creator.MaximumCharacters;
                ReturnValue[i].Creator.MinimumCharacters = documentList[i].Creator.MinimumCharacters;
                ReturnValue[i].Creator.Value = documentList[i].Creator.Value;
                ReturnValue[i].Creator.Key = documentList[i].Creator.Key;
                ReturnValue[i].Creator.OptionListDefined = documentList[i].Creator.OptionListDefined;
                ReturnValue[i].Creator.OptionListExclusive = documentList[i].Creator.OptionListExclusive;
                ReturnValue[i].Creator.Mandatory = documentList[i].Creator.Mandatory;
                ReturnValue[i].Creator.OptionListId = documentList[i].Creator.OptionListId;
                ReturnValue[i].Creator.ResourceId = documentList[i].Creator.ResourceId;
                ReturnValue[i].Creator.Modifiable = documentList[i].Creator.Modifiable;
                ReturnValue[i].Creator.FieldLabel = documentList[i].Creator.FieldLabel;
                ReturnValue[i].Creator.FieldName = documentList[i].Creator.FieldName;
                ReturnValue[i].Creator.Tag = documentList[i].Creator.Tag;
                // IsANote uses the numeric-style copy (Value with Maximum/MinimumValue bounds),
                // the same layout as RecordId.
                ReturnValue[i].IsANote.Value = documentList[i].IsANote.Value;
                ReturnValue[i].IsANote.MaximumValue = documentList[i].IsANote.MaximumValue;
                ReturnValue[i].IsANote.MinimumValue = documentList[i].IsANote.MinimumValue;
                ReturnValue[i].IsANote.Key = documentList[i].IsANote.Key;
                ReturnValue[i].IsANote.OptionListDefined = documentList[i].IsANote.OptionListDefined;
                ReturnValue[i].IsANote.OptionListExclusive = documentList[i].IsANote.OptionListExclusive;
                ReturnValue[i].IsANote.Mandatory = documentList[i].IsANote.Mandatory;
                ReturnValue[i].IsANote.OptionListId = documentList[i].IsANote.OptionListId;
                ReturnValue[i].IsANote.ResourceId = documentList[i].IsANote.ResourceId;
                ReturnValue[i].IsANote.Modifiable = documentList[i].IsANote.Modifiable;
                ReturnValue[i].IsANote.FieldLabel = documentList[i].IsANote.FieldLabel;
                ReturnValue[i].IsANote.FieldName = documentList[i].IsANote.FieldName;
                ReturnValue[i].IsANote.Tag = documentList[i].IsANote.Tag;
                // NoteText and LongDescription, which follows, both use the text-style copy with
                // user/group key flags and character limits.
                ReturnValue[i].NoteText.MustBeUserOrGroupKey = documentList[i].NoteText.MustBeUserOrGroupKey;
                ReturnValue[i].NoteText.MustBeUserKey = documentList[i].NoteText.MustBeUserKey;
                ReturnValue[i].NoteText.MaximumCharacters = documentList[i].NoteText.MaximumCharacters;
                ReturnValue[i].NoteText.MinimumCharacters = documentList[i].NoteText.MinimumCharacters;
                ReturnValue[i].NoteText.Value = documentList[i].NoteText.Value;
                ReturnValue[i].NoteText.Key = documentList[i].NoteText.Key;
                ReturnValue[i].NoteText.OptionListDefined = documentList[i].NoteText.OptionListDefined;
                ReturnValue[i].NoteText.OptionListExclusive = documentList[i].NoteText.OptionListExclusive;
                ReturnValue[i].NoteText.Mandatory = documentList[i].NoteText.Mandatory;
                ReturnValue[i].NoteText.OptionListId = documentList[i].NoteText.OptionListId;
                ReturnValue[i].NoteText.ResourceId = documentList[i].NoteText.ResourceId;
                ReturnValue[i].NoteText.Modifiable = documentList[i].NoteText.Modifiable;
                ReturnValue[i].NoteText.FieldLabel = documentList[i].NoteText.FieldLabel;
                ReturnValue[i].NoteText.FieldName = documentList[i].NoteText.FieldName;
                ReturnValue[i].NoteText.Tag = documentList[i].NoteText.Tag;
                ReturnValue[i].LongDescription.MustBeUserOrGroupKey = documentList[i].LongDescription.MustBeUserOrGroupKey;
                ReturnValue[i].LongDescription.MustBeUserKey = documentList[i].LongDescription.MustBeUserKey;
                ReturnValue[i].LongDescription.MaximumCharacters = documentList[i].LongDescription.MaximumCharacters;
                ReturnValue[i].LongDescription.MinimumCharacters = documentList[i].LongDescription.MinimumCharacters;
                ReturnValue[i].LongDescription.Value = documentList[i].LongDescription.Value;
                ReturnValue[i].LongDescription.Key = documentList[i].LongDescription.Key;
                ReturnValue[i].LongDescription.OptionListDefined = documentList[i].LongDescription.OptionListDefined;
                ReturnValue[i].LongDescription.OptionListExclusive = documentList[i].LongDescription.OptionListExclusive;
                ReturnValue[i].LongDescription.Mandatory = documentList[i].LongDescription.Mandatory;
                ReturnValue[i].LongDescription.OptionListId = documentList[i].LongDescription.OptionListId;
                ReturnValue[i].LongDescription.ResourceId = documentList[i].LongDescription.ResourceId;
                ReturnValue[i].LongDescription.Modifiable = documentList[i].LongDescription.Modifiable;
                ReturnValue[i].LongDescription.FieldLabel = documentList[i].LongDescription.FieldLabel;
                ReturnValue[i].LongDescription.FieldName = documentList[i].LongDescription.FieldName;
                ReturnValue[i].LongDescription.Tag = documentList[i].LongDescription.Tag;
                // DocumentBytes uses the numeric-style copy. Its Value is transferred by plain
                // assignment, like every other property in this loop.
                ReturnValue[i].DocumentBytes.Value = documentList[i].DocumentBytes.Value;
                ReturnValue[i].DocumentBytes.MaximumValue = documentList[i].DocumentBytes.MaximumValue;
                ReturnValue[i].DocumentBytes.MinimumValue = documentList[i].DocumentBytes.MinimumValue;
                ReturnValue[i].DocumentBytes.Key = documentList[i].DocumentBytes.Key;
                ReturnValue[i].DocumentBytes.OptionListDefined = documentList[i].DocumentBytes.OptionListDefined;
                ReturnValue[i].DocumentBytes.OptionListExclusive = documentList[i].DocumentBytes.OptionListExclusive;
                ReturnValue[i].DocumentBytes.Mandatory = documentList[i].DocumentBytes.Mandatory;
                ReturnValue[i].DocumentBytes.OptionListId = documentList[i].DocumentBytes.OptionListId;
                ReturnValue[i].DocumentBytes.ResourceId = documentList[i].DocumentBytes.ResourceId;
                ReturnValue[i].DocumentBytes.Modifiable = documentList[i].DocumentBytes.Modifiable;
                ReturnValue[i].DocumentBytes.FieldLabel = documentList[i].DocumentBytes.FieldLabel;
                ReturnValue[i].DocumentBytes.FieldName = documentList[i].DocumentBytes.FieldName;
                ReturnValue[i].DocumentBytes.Tag = documentList[i].DocumentBytes.Tag;
                // Category uses the text-style copy, matching Owner, Description, Creator,
                // NoteText and LongDescription.
                ReturnValue[i].Category.MustBeUserOrGroupKey = documentList[i].Category.MustBeUserOrGroupKey;
                ReturnValue[i].Category.MustBeUserKey = documentList[i].Category.MustBeUserKey;
                ReturnValue[i].Category.MaximumCharacters = documentList[i].Category.MaximumCharacters;
                ReturnValue[i].Category.MinimumCharacters = documentList[i].Category.MinimumCharacters;
                ReturnValue[i].Category.Value = documentList[i].Category.Value;
                ReturnValue[i].Category.Key = documentList[i].Category.Key;
                ReturnValue[i].Category.OptionListDefined = documentList[i].Category.OptionListDefined;
                ReturnValue[i].Category.OptionListExclusive = documentList[i].Category.OptionListExclusive;
                ReturnValue[i].Category.Mandatory = documentList[i].Category.Mandatory;
                ReturnValue[i].Category.OptionListId = documentList[i].Category.OptionListId;
                ReturnValue[i].Category.ResourceId = documentList[i].Category.ResourceId;
                ReturnValue[i].Category.Modifiable = documentList[i].Category.Modifiable;
                ReturnValue[i].Category.FieldLabel = documentList[i].Category.FieldLabel;
                ReturnValue[i].Category.FieldName = documentList[i].Category.FieldName;
                ReturnValue[i].Category.Tag = documentList[i].Category.Tag;
                // Type uses the numeric-style copy, matching RecordId, IsANote and DocumentBytes.
                ReturnValue[i].Type.Value = documentList[i].Type.Value;
                ReturnValue[i].Type.MaximumValue = documentList[i].Type.MaximumValue;
                ReturnValue[i].Type.MinimumValue = documentList[i].Type.MinimumValue;
                ReturnValue[i].Type.Key = documentList[i].Type.Key;
                ReturnValue[i].Type.OptionListDefined = documentList[i].Type.OptionListDefined;
                ReturnValue[i].Type.OptionListExclusive = documentList[i].Type.OptionListExclusive;
                ReturnValue[i].Type.Mandatory = documentList[i].Type.Mandatory;
                ReturnValue[i].Type.OptionListId = documentList[i].Type.OptionListId;
                ReturnValue[i].Type.ResourceId = documentList[i].Type.ResourceId;
                ReturnValue[i].Type.Modifiable = documentList[i].Type.Modifiable;
                ReturnValue[i].Type.FieldLabel = documentList[i].Type.FieldLabel;
                ReturnValue[i].Type.FieldName = documentList[i].Type.FieldName;
                ReturnValue[i].Type.Tag = documentList[i].Type.Tag;
                // The document-level Key is copied last and is separate from the per-field Key
                // properties set above.
                ReturnValue[i].Key = documentList[i].Key;
            }
        }
        catch (MxException ex)
        {
            // Only MxException is translated into a false return; any other exception type leaves
            // the method through the framework instead.
            success = false;
            errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage are copied into a new ErrorMessage, so
            // the client receives both texts as plain fields.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // On the success path the loop has filled every slot from 0 to Count minus 1 before this
        // return.
        return success;
    }

    /// <summary>
    /// Reports the database type the AddressBookMaster gives for the supplied login string, using
    /// the same true/false and errMsg contract as the other methods.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterGetDatabaseType(string loginString, ref DatabaseType ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // The login string goes straight to the master here; unlike the other two methods, no
            // access object is created.
            Valraria.Data.DatabaseType dt = addressBookMaster.GetDatabaseType(loginString);
            ReturnValue = DatabaseType.MSSQL;
            // The value the caller receives is the one GetDatabaseType returned, assigned here as
            // the last write to ReturnValue.
            ReturnValue = dt;
        }
        catch (MxException ex)
        {
            // The error mapping matches the other methods: false is returned and errMsg carries
            // the exception's detail and message.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns, as a string in ReturnValue, the key of the user the news item access object
    /// identifies for the supplied login string.
    /// </summary>
    [WebMethod]
    public bool NewsItemAccessGetLoggedInUserKey(string sLoginString, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            // A news item access object is created from the master for this login string; it is
            // used only to read the logged-in user's key.
            NewsItemAccess newsItemAccess = addressBookMaster.CreateNewsItemAccess(sLoginString);
            // Label population is switched off before the call, matching the document access
            // setup, even though no field data is read here.
            newsItemAccess.PopulateFieldLabels = false;
            // Whatever string GetLoggedInUserKey returns is passed back unchanged; this method
            // does not check it for null or empty.
            ReturnValue = newsItemAccess.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            // An MxException from creating the access object or from reading the key ends up here.
            // ReturnValue then keeps the value the caller passed in.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // A true return means ReturnValue holds the key produced by GetLoggedInUserKey.
        return success;
    }
	
}
