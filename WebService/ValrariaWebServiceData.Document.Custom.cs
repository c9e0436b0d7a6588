/*
 * Exposes three SOAP web methods that wrap data-layer access objects for documents and culture
 * settings. Each method follows the same path: get the address book master, create an access
 * object from the caller's login string, switch off field-label population, run one data
 * operation, and turn any MxException into a false return plus a filled ErrorMessage. Exceptions
 * of other types are not caught and leave the method. DocumentAccessUpdate merges only the client
 * fields the server document marks as modifiable into a fresh server-side document and updates it.
 * It then copies every field's value and metadata back into the caller's ref Document, so the
 * reply reflects what the server holds.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Configuration;
using System.Net.Mail;
using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /*---------------------------------------- WebService: DocumentAccess ----------------------------------------*/

    #region Public objects

    [WebMethod()]
    public bool DocumentAccessReadCurrencyPrefix(string sLoginString, string sCurrencyKey, ref string ReturnValue, out ErrorMessage errMsg)
    {
        // The bool result is only a success flag; it starts true and only the catch block clears
        // it, while the currency prefix itself travels back through ReturnValue.
        bool bRetVal = true;
        // As an out parameter, errMsg must be assigned on every path, and null is what tells the
        // caller that no error occurred.
        errMsg = null;
    
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // The access object is created per call from the login string, and nothing from it is
            // kept in a field of this class between requests.
            DocumentAccess access = master.CreateDocumentAccess(sLoginString);
            // Each method in this file turns field-label population off before its data call.
            access.PopulateFieldLabels = false;
            // ReturnValue is passed by ref, so if ReadCurrencyPrefix throws, the caller gets back
            // whatever value it sent in.
            ReturnValue = access.ReadCurrencyPrefix(sCurrencyKey);
        }
        catch (MxException ex)
        {
            // Only MxException becomes a false result; any other exception type escapes to the web
            // service runtime as a fault instead of an ErrorMessage.
            bRetVal = false;
    
            // The exception object is not returned; only its ErrorDetail and ErrorMessage text are
            // copied into a serializable ErrorMessage for the client.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
    
        return bRetVal;
    }
    
    [WebMethod()]
    public bool DocumentAccessUpdate(string sLoginString, ref Document pDocument, out ErrorMessage errMsg)
    {
        // Same success-flag convention as the other methods: true unless an MxException is caught.
        bool bRetVal = true;
        errMsg = null;
    
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            DocumentAccess access = master.CreateDocumentAccess(sLoginString);
            access.PopulateFieldLabels = false;
    
            // The client's Document and Valraria.Data.Document are separate types, so the request
            // is copied field by field into a new server-side object rather than passed straight
            // to Update.
            Valraria.Data.Document document = new Valraria.Data.Document();
    
            // A key is applied only when it is non-null and non-empty. With a null key or "" the
            // fresh document keeps its own key, and Update works on it that way.
            if (pDocument.Key != null && pDocument.Key.Length > 0)
                document.ResetKey(pDocument.Key);
    
            // Every field below is copied only when the fresh document reports it Modifiable; for
            // a non-modifiable field, both the client's value and its Tag are ignored and the
            // default stays.
            if (document.RecordId.Modifiable)
            {
                // RecordId, IsANote, DocumentBytes and Type values are copied without a null
                // check, so the client's value replaces the default in every case. The text-style
                // fields skip a null Value instead.
                document.RecordId.Value = pDocument.RecordId.Value;
                document.RecordId.Tag = pDocument.RecordId.Tag;
            }
    
            if (document.Owner.Modifiable)
            {
                // A null Owner value from the client leaves the fresh document's default in place,
                // but Tag is copied even when it is null.
                if (pDocument.Owner.Value != null) document.Owner.Value = pDocument.Owner.Value;
                document.Owner.Tag = pDocument.Owner.Tag;
            }
    
            if (document.Description.Modifiable)
            {
                if (pDocument.Description.Value != null) document.Description.Value = pDocument.Description.Value;
                document.Description.Tag = pDocument.Description.Tag;
            }
    
            if (document.DateTime.Modifiable)
            {
                // The time part, the date part and then the combined Value are set in that order,
                // each only when the client sent it non-null, so a non-null Value is always
                // applied after the separate parts.
                if (pDocument.DateTime.TimeValue != null) document.DateTime.TimeValue = pDocument.DateTime.TimeValue;
                if (pDocument.DateTime.DateValue != null) document.DateTime.DateValue = pDocument.DateTime.DateValue;
                if (pDocument.DateTime.Value != null) document.DateTime.Value = pDocument.DateTime.Value;
                document.DateTime.Tag = pDocument.DateTime.Tag;
            }
    
            if (document.Creator.Modifiable)
            {
                if (pDocument.Creator.Value != null) document.Creator.Value = pDocument.Creator.Value;
                document.Creator.Tag = pDocument.Creator.Tag;
            }
    
            if (document.IsANote.Modifiable)
            {
                // IsANote follows the RecordId pattern: value and Tag copied as-is when
                // modifiable.
                document.IsANote.Value = pDocument.IsANote.Value;
                document.IsANote.Tag = pDocument.IsANote.Tag;
            }
    
            if (document.NoteText.Modifiable)
            {
                if (pDocument.NoteText.Value != null) document.NoteText.Value = pDocument.NoteText.Value;
                document.NoteText.Tag = pDocument.NoteText.Tag;
            }
    
            if (document.LongDescription.Modifiable)
            {
                if (pDocument.LongDescription.Value != null) document.LongDescription.Value = pDocument.LongDescription.Value;
                document.LongDescription.Tag = pDocument.LongDescription.Tag;
            }
    
            if (document.DocumentBytes.Modifiable)
            {
                // The document content is taken from the client as sent, with no null check,
                // whenever the field is modifiable.
                document.DocumentBytes.Value = pDocument.DocumentBytes.Value;
                document.DocumentBytes.Tag = pDocument.DocumentBytes.Tag;
            }
    
            if (document.Category.Modifiable)
            {
                if (pDocument.Category.Value != null) document.Category.Value = pDocument.Category.Value;
                document.Category.Tag = pDocument.Category.Tag;
            }
    
            if (document.Type.Modifiable)
            {
                document.Type.Value = pDocument.Type.Value;
                document.Type.Tag = pDocument.Type.Tag;
            }
    
            // If Update throws an MxException, the write-back below is skipped entirely and
            // pDocument reaches the caller exactly as it was sent.
            access.Update(document);
    
            // From here every field is copied back from the updated server document, including
            // values the client never set, such as a RecordId assigned during Update. Metadata is
            // copied too: limits, mandatory and modifiable flags, option list settings, resource
            // ids, labels, names and tags.
            pDocument.RecordId.Value = document.RecordId.Value;
            pDocument.RecordId.MaximumValue = document.RecordId.MaximumValue;
            pDocument.RecordId.MinimumValue = document.RecordId.MinimumValue;
            pDocument.RecordId.Key = document.RecordId.Key;
            pDocument.RecordId.OptionListDefined = document.RecordId.OptionListDefined;
            pDocument.RecordId.OptionListExclusive = document.RecordId.OptionListExclusive;
            pDocument.RecordId.Mandatory = document.RecordId.Mandatory;
            pDocument.RecordId.OptionListId = document.RecordId.OptionListId;
            pDocument.RecordId.ResourceId = document.RecordId.ResourceId;
            pDocument.RecordId.Modifiable = document.RecordId.Modifiable;
            pDocument.RecordId.FieldLabel = document.RecordId.FieldLabel;
            pDocument.RecordId.FieldName = document.RecordId.FieldName;
            pDocument.RecordId.Tag = document.RecordId.Tag;
            // Owner is a text-style field, so its write-back carries character limits and the user
            // or group key flags instead of Minimum and MaximumValue.
            pDocument.Owner.Modifiable = document.Owner.Modifiable;
            pDocument.Owner.MustBeUserOrGroupKey = document.Owner.MustBeUserOrGroupKey;
            pDocument.Owner.MustBeUserKey = document.Owner.MustBeUserKey;
            pDocument.Owner.MaximumCharacters = document.Owner.MaximumCharacters;
            pDocument.Owner.MinimumCharacters = document.Owner.MinimumCharacters;
            pDocument.Owner.Value = document.Owner.Value;
            pDocument.Owner.Key = document.Owner.Key;
            pDocument.Owner.OptionListDefined = document.Owner.OptionListDefined;
            pDocument.Owner.OptionListExclusive = document.Owner.OptionListExclusive;
            pDocument.Owner.Mandatory = document.Owner.Mandatory;
            pDocument.Owner.OptionListId = document.Owner.OptionListId;
            pDocument.Owner.ResourceId = document.Owner.ResourceId;
            pDocument.Owner.FieldLabel = document.Owner.FieldLabel;
            pDocument.Owner.FieldName = document.Owner.FieldName;
            pDocument.Owner.Tag = document.Owner.Tag;
            // Description uses the same text-style write-back as Owner, including the user and
            // group key flags.
            pDocument.Description.Modifiable = document.Description.Modifiable;
            pDocument.Description.MustBeUserOrGroupKey = document.Description.MustBeUserOrGroupKey;
            pDocument.Description.MustBeUserKey = document.Description.MustBeUserKey;
            pDocument.Description.MaximumCharacters = document.Description.MaximumCharacters;
            pDocument.Description.MinimumCharacters = document.Description.MinimumCharacters;
            pDocument.Description.Value = document.Description.Value;
            pDocument.Description.Key = document.Description.Key;
            pDocument.Description.OptionListDefined = document.Description.OptionListDefined;
            pDocument.Description.OptionListExclusive = document.Description.OptionListExclusive;
            pDocument.Description.Mandatory = document.Description.Mandatory;
            pDocument.Description.OptionListId = document.Description.OptionListId;
            pDocument.Description.ResourceId = document.Description.ResourceId;
            pDocument.Description.FieldLabel = document.Description.FieldLabel;
            pDocument.Description.FieldName = document.Description.FieldName;
            pDocument.Description.Tag = document.Description.Tag;
            // DateTime returns NullPossible and all three value parts, whichever of them the
            // server document holds after Update.
            pDocument.DateTime.Modifiable = document.DateTime.Modifiable;
            pDocument.DateTime.NullPossible = document.DateTime.NullPossible;
            pDocument.DateTime.TimeValue = document.DateTime.TimeValue;
            pDocument.DateTime.DateValue = document.DateTime.DateValue;
            pDocument.DateTime.Value = document.DateTime.Value;
            // The pattern comes from the static MxDateTime.MxDateTimePattern rather than from this
            // document's field, so every returned DateTime carries the same pattern.
            pDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            pDocument.DateTime.Key = document.DateTime.Key;
            pDocument.DateTime.OptionListDefined = document.DateTime.OptionListDefined;
            pDocument.DateTime.OptionListExclusive = document.DateTime.OptionListExclusive;
            pDocument.DateTime.Mandatory = document.DateTime.Mandatory;
            pDocument.DateTime.OptionListId = document.DateTime.OptionListId;
            pDocument.DateTime.ResourceId = document.DateTime.ResourceId;
            pDocument.DateTime.FieldLabel = document.DateTime.FieldLabel;
            pDocument.DateTime.FieldName = document.DateTime.FieldName;
            pDocument.DateTime.Tag = document.DateTime.Tag;
            // Creator is written back after Update, so the client sees the value the server
            // document holds, even if its own value was skipped because the field was not
            // modifiable.
            pDocument.Creator.Modifiable = document.Creator.Modifiable;
            pDocument.Creator.MustBeUserOrGroupKey = document.Creator.MustBeUserOrGroupKey;
            pDocument.Creator.MustBeUserKey = document.Creator.MustBeUserKey;
            pDocument.Creator.MaximumCharacters = document.Creator.MaximumCharacters;
            pDocument.Creator.MinimumCharacters = document.Creator.MinimumCharacters;
            pDocument.Creator.Value = document.Creator.Value;
            pDocument.Creator.Key = document.Creator.Key;
            pDocument.Creator.OptionListDefined = document.Creator.OptionListDefined;
            pDocument.Creator.OptionListExclusive = document.Creator.OptionListExclusive;
            pDocument.Creator.Mandatory = document.Creator.Mandatory;
            pDocument.Creator.OptionListId = document.Creator.OptionListId;
            pDocument.Creator.ResourceId = document.Creator.ResourceId;
            pDocument.Creator.FieldLabel = document.Creator.FieldLabel;
            pDocument.Creator.FieldName = document.Creator.FieldName;
            pDocument.Creator.Tag = document.Creator.Tag;
            // IsANote uses the numeric-style write-back, like RecordId, with MinimumValue and
            // MaximumValue instead of character limits.
            pDocument.IsANote.Value = document.IsANote.Value;
            pDocument.IsANote.MaximumValue = document.IsANote.MaximumValue;
            pDocument.IsANote.MinimumValue = document.IsANote.MinimumValue;
            pDocument.IsANote.Key = document.IsANote.Key;
            pDocument.IsANote.OptionListDefined = document.IsANote.OptionListDefined;
            pDocument.IsANote.OptionListExclusive = document.IsANote.OptionListExclusive;
            pDocument.IsANote.Mandatory = document.IsANote.Mandatory;
            pDocument.IsANote.OptionListId = document.IsANote.OptionListId;
            pDocument.IsANote.ResourceId = document.IsANote.ResourceId;
            pDocument.IsANote.Modifiable = document.IsANote.Modifiable;
            pDocument.IsANote.FieldLabel = document.IsANote.FieldLabel;
            pDocument.IsANote.FieldName = document.IsANote.FieldName;
            pDocument.IsANote.Tag = document.IsANote.Tag;
            // NoteText and LongDescription both use the text-style write-back.
            pDocument.NoteText.Modifiable = document.NoteText.Modifiable;
            pDocument.NoteText.MustBeUserOrGroupKey = document.NoteText.MustBeUserOrGroupKey;
            pDocument.NoteText.MustBeUserKey = document.NoteText.MustBeUserKey;
            pDocument.NoteText.MaximumCharacters = document.NoteText.MaximumCharacters;
            pDocument.NoteText.MinimumCharacters = document.NoteText.MinimumCharacters;
            pDocument.NoteText.Value = document.NoteText.Value;
            pDocument.NoteText.Key = document.NoteText.Key;
            pDocument.NoteText.OptionListDefined = document.NoteText.OptionListDefined;
            pDocument.NoteText.OptionListExclusive = document.NoteText.OptionListExclusive;
            pDocument.NoteText.Mandatory = document.NoteText.Mandatory;
            pDocument.NoteText.OptionListId = document.NoteText.OptionListId;
            pDocument.NoteText.ResourceId = document.NoteText.ResourceId;
            pDocument.NoteText.FieldLabel = document.NoteText.FieldLabel;
            pDocument.NoteText.FieldName = document.NoteText.FieldName;
            pDocument.NoteText.Tag = document.NoteText.Tag;
            pDocument.LongDescription.Modifiable = document.LongDescription.Modifiable;
            pDocument.LongDescription.MustBeUserOrGroupKey = document.LongDescription.MustBeUserOrGroupKey;
            pDocument.LongDescription.MustBeUserKey = document.LongDescription.MustBeUserKey;
            pDocument.LongDescription.MaximumCharacters = document.LongDescription.MaximumCharacters;
            pDocument.LongDescription.MinimumCharacters = document.LongDescription.MinimumCharacters;
            pDocument.LongDescription.Value = document.LongDescription.Value;
            pDocument.LongDescription.Key = document.LongDescription.Key;
            pDocument.LongDescription.OptionListDefined = document.LongDescription.OptionListDefined;
            pDocument.LongDescription.OptionListExclusive = document.LongDescription.OptionListExclusive;
            pDocument.LongDescription.Mandatory = document.LongDescription.Mandatory;
            pDocument.LongDescription.OptionListId = document.LongDescription.OptionListId;
            pDocument.LongDescription.ResourceId = document.LongDescription.ResourceId;
            pDocument.LongDescription.FieldLabel = document.LongDescription.FieldLabel;
            pDocument.LongDescription.FieldName = document.LongDescription.FieldName;
            pDocument.LongDescription.Tag = document.LongDescription.Tag;
            // The document content is sent back in the response along with its metadata.
            pDocument.DocumentBytes.Value = document.DocumentBytes.Value;
            pDocument.DocumentBytes.MaximumValue = document.DocumentBytes.MaximumValue;
            pDocument.DocumentBytes.MinimumValue = document.DocumentBytes.MinimumValue;
            pDocument.DocumentBytes.Key = document.DocumentBytes.Key;
            pDocument.DocumentBytes.OptionListDefined = document.DocumentBytes.OptionListDefined;
            pDocument.DocumentBytes.OptionListExclusive = document.DocumentBytes.OptionListExclusive;
            pDocument.DocumentBytes.Mandatory = document.DocumentBytes.Mandatory;
            pDocument.DocumentBytes.OptionListId = document.DocumentBytes.OptionListId;
            pDocument.DocumentBytes.ResourceId = document.DocumentBytes.ResourceId;
            pDocument.DocumentBytes.Modifiable = document.DocumentBytes.Modifiable;
            pDocument.DocumentBytes.FieldLabel = document.DocumentBytes.FieldLabel;
            pDocument.DocumentBytes.FieldName = document.DocumentBytes.FieldName;
            pDocument.DocumentBytes.Tag = document.DocumentBytes.Tag;
            // Category uses the text-style write-back, so a category the server kept or changed is
            // the one the client receives.
            pDocument.Category.Modifiable = document.Category.Modifiable;
            pDocument.Category.MustBeUserOrGroupKey = document.Category.MustBeUserOrGroupKey;
            pDocument.Category.MustBeUserKey = document.Category.MustBeUserKey;
            pDocument.Category.MaximumCharacters = document.Category.MaximumCharacters;
            pDocument.Category.MinimumCharacters = document.Category.MinimumCharacters;
            pDocument.Category.Value = document.Category.Value;
            pDocument.Category.Key = document.Category.Key;
            pDocument.Category.OptionListDefined = document.Category.OptionListDefined;
            pDocument.Category.OptionListExclusive = document.Category.OptionListExclusive;
            pDocument.Category.Mandatory = document.Category.Mandatory;
            pDocument.Category.OptionListId = document.Category.OptionListId;
            pDocument.Category.ResourceId = document.Category.ResourceId;
            pDocument.Category.FieldLabel = document.Category.FieldLabel;
            pDocument.Category.FieldName = document.Category.FieldName;
            pDocument.Category.Tag = document.Category.Tag;
            // Type uses the numeric-style write-back, the same as RecordId and IsANote.
            pDocument.Type.Value = document.Type.Value;
            pDocument.Type.MaximumValue = document.Type.MaximumValue;
            pDocument.Type.MinimumValue = document.Type.MinimumValue;
            pDocument.Type.Key = document.Type.Key;
            pDocument.Type.OptionListDefined = document.Type.OptionListDefined;
            pDocument.Type.OptionListExclusive = document.Type.OptionListExclusive;
            pDocument.Type.Mandatory = document.Type.Mandatory;
            pDocument.Type.OptionListId = document.Type.OptionListId;
            pDocument.Type.ResourceId = document.Type.ResourceId;
            pDocument.Type.Modifiable = document.Type.Modifiable;
            pDocument.Type.FieldLabel = document.Type.FieldLabel;
            pDocument.Type.FieldName = document.Type.FieldName;
            pDocument.Type.Tag = document.Type.Tag;
            // The key is copied last, so the client receives the key the document holds after
            // Update. A later call that sends it back has it applied through ResetKey.
            pDocument.Key = document.Key;
        }
        catch (MxException ex)
        {
            // Failure handling matches the read method: false return, and the exception text is
            // copied into errMsg.
            bRetVal = false;
    
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
    
        return bRetVal;
    }
    #endregion
    
    /*---------------------------------------- WebService: CustomAccess ----------------------------------------*/
    
    #region Public objects
    
    [WebMethod()]
    public bool CustomAccessSetObjectCulture(string sLoginString, string sCultureString, out ErrorMessage errMsg)
    {
        // Same convention: true unless an MxException is caught.
        bool bRetVal = true;
        errMsg = null;
    
        try
        {
            AddressBookMaster master = GetAddressBookMaster();
            // A CustomAccess is created from the same master and login string as the document
            // methods, once per call.
            CustomAccess access = master.CreateCustomAccess(sLoginString);
            access.PopulateFieldLabels = false;
            // Nothing is returned beyond the success flag; an MxException from SetObjectCulture is
            // reported through errMsg like the other methods.
            access.SetObjectCulture(sCultureString);
        }
        catch (MxException ex)
        {
            // Only MxException is caught here. Any other exception propagates, and errMsg stays
            // null.
            bRetVal = false;
    
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
    
        return bRetVal;
    }

    #endregion
}
