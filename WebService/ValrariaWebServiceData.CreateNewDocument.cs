/*
 * Builds a blank document for a remote caller. A Valraria.Data.Document is constructed with its
 * defaults, and each of its fields is copied property by property onto the Document handed back
 * through an out parameter. Every field gets its value and ten shared metadata properties (Key,
 * option-list settings, Mandatory, ResourceId, Modifiable, FieldLabel, FieldName, Tag). Each field
 * also gets extra properties that depend on its shape: range bounds, character limits with user or
 * group key rules, or date and time parts. Only MxException is turned into a false return with an
 * ErrorMessage; any other exception propagates out of the method, so callers must check the bool
 * before using NewDocument.
 */
using System;
using System.Web;
using System.Web.Services;
using Valraria.Data;
using System.Xml.Serialization;
using System.Xml.Schema;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as a web service operation. Both out parameters travel back to the client with the
    /// bool result, so one call delivers the template document or the error text describing why it
    /// could not be built.
    /// </summary>
    [WebMethod]
    public bool CreateNewDocument(out Document NewDocument,
        out ErrorMessage errMsg)
    {
        // C# requires every out parameter to be assigned on every path, including the catch.
        // Seeding both with null here means a successful call always returns errMsg as null. It
        // also means a failure before NewDocument is constructed leaves NewDocument null.
        bool success = true; NewDocument = null; errMsg = null;

        try
        {
            // The data-layer document is the only source of the defaults copied below. A default
            // changed in its constructor therefore reaches web clients without any change to this
            // method.
            Valraria.Data.Document document = new Valraria.Data.Document();

            // Every following line dereferences a sub-object of NewDocument, such as RecordId or
            // Owner, so this relies on the Document constructor creating them. A missing
            // sub-object would raise NullReferenceException, which the MxException handler below
            // does not catch.
            NewDocument = new Document();

            // RecordId has the range shape: Value, MaximumValue and MinimumValue, then the ten
            // shared metadata properties from Key to Tag. IsANote, DocumentBytes and Type are
            // copied the same way, in the same order.
            NewDocument.RecordId.Value = document.RecordId.Value;
            NewDocument.RecordId.MaximumValue = document.RecordId.MaximumValue;
            NewDocument.RecordId.MinimumValue = document.RecordId.MinimumValue;
            NewDocument.RecordId.Key = document.RecordId.Key;
            NewDocument.RecordId.OptionListDefined =
                document.RecordId.OptionListDefined;
            NewDocument.RecordId.OptionListExclusive =
                document.RecordId.OptionListExclusive;
            NewDocument.RecordId.Mandatory = document.RecordId.Mandatory;
            NewDocument.RecordId.OptionListId = document.RecordId.OptionListId;
            NewDocument.RecordId.ResourceId = document.RecordId.ResourceId;
            NewDocument.RecordId.Modifiable = document.RecordId.Modifiable;
            NewDocument.RecordId.FieldLabel = document.RecordId.FieldLabel;
            NewDocument.RecordId.FieldName = document.RecordId.FieldName;
            NewDocument.RecordId.Tag = document.RecordId.Tag;

            // Owner has the text shape: MustBeUserOrGroupKey, MustBeUserKey and the
            // MaximumCharacters and MinimumCharacters limits, then Value and the shared metadata.
            // Description, Creator, NoteText, LongDescription and Category follow this same
            // pattern.
            NewDocument.Owner.MustBeUserOrGroupKey =
                document.Owner.MustBeUserOrGroupKey;
            NewDocument.Owner.MustBeUserKey = document.Owner.MustBeUserKey;
            NewDocument.Owner.MaximumCharacters = document.Owner.MaximumCharacters;
            NewDocument.Owner.MinimumCharacters = document.Owner.MinimumCharacters;
            NewDocument.Owner.Value = document.Owner.Value;
            NewDocument.Owner.Key = document.Owner.Key;
            NewDocument.Owner.OptionListDefined = document.Owner.OptionListDefined;
            NewDocument.Owner.OptionListExclusive =
                document.Owner.OptionListExclusive;
            NewDocument.Owner.Mandatory = document.Owner.Mandatory;
            NewDocument.Owner.OptionListId = document.Owner.OptionListId;
            NewDocument.Owner.ResourceId = document.Owner.ResourceId;
            NewDocument.Owner.Modifiable = document.Owner.Modifiable;
            NewDocument.Owner.FieldLabel = document.Owner.FieldLabel;
            NewDocument.Owner.FieldName = document.Owner.FieldName;
            NewDocument.Owner.Tag = document.Owner.Tag;

            // Description repeats the Owner copy exactly. A property added to this field's class
            // is carried over only if it is also added to each text-shaped group here.
            NewDocument.Description.MustBeUserOrGroupKey =
                document.Description.MustBeUserOrGroupKey;
            NewDocument.Description.MustBeUserKey =
                document.Description.MustBeUserKey;
            NewDocument.Description.MaximumCharacters =
                document.Description.MaximumCharacters;
            NewDocument.Description.MinimumCharacters =
                document.Description.MinimumCharacters;
            NewDocument.Description.Value = document.Description.Value;
            NewDocument.Description.Key = document.Description.Key;
            NewDocument.Description.OptionListDefined =
                document.Description.OptionListDefined;
            NewDocument.Description.OptionListExclusive =
                document.Description.OptionListExclusive;
            NewDocument.Description.Mandatory = document.Description.Mandatory;
            NewDocument.Description.OptionListId = document.Description.OptionListId;
            NewDocument.Description.ResourceId = document.Description.ResourceId;
            NewDocument.Description.Modifiable = document.Description.Modifiable;
            NewDocument.Description.FieldLabel = document.Description.FieldLabel;
            NewDocument.Description.FieldName = document.Description.FieldName;
            NewDocument.Description.Tag = document.Description.Tag;

            // DateTime has its own shape. NullPossible, TimeValue, DateValue and Value come from
            // the instance's DateTime field, followed by the shared metadata.
            NewDocument.DateTime.NullPossible = document.DateTime.NullPossible;
            NewDocument.DateTime.TimeValue = document.DateTime.TimeValue;
            NewDocument.DateTime.DateValue = document.DateTime.DateValue;
            NewDocument.DateTime.Value = document.DateTime.Value;
            // This is the only property here read from a static member rather than the new
            // document instance. The client receives the class-wide MxDateTime pattern, whatever
            // the instance's DateTime field might hold.
            NewDocument.DateTime.MxDateTimePattern = 
                Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDocument.DateTime.Key = document.DateTime.Key;
            NewDocument.DateTime.OptionListDefined =
                document.DateTime.OptionListDefined;
            NewDocument.DateTime.OptionListExclusive =
                document.DateTime.OptionListExclusive;
            NewDocument.DateTime.Mandatory = document.DateTime.Mandatory;
            NewDocument.DateTime.OptionListId = document.DateTime.OptionListId;
            NewDocument.DateTime.ResourceId = document.DateTime.ResourceId;
            NewDocument.DateTime.Modifiable = document.DateTime.Modifiable;
            NewDocument.DateTime.FieldLabel = document.DateTime.FieldLabel;
            NewDocument.DateTime.FieldName = document.DateTime.FieldName;
            NewDocument.DateTime.Tag = document.DateTime.Tag;
            
            // Creator is copied like Owner. Its Value is whatever the data-layer constructor set,
            // so any default it applies reaches the client unchanged.
            NewDocument.Creator.MustBeUserOrGroupKey =
                document.Creator.MustBeUserOrGroupKey;
            NewDocument.Creator.MustBeUserKey = document.Creator.MustBeUserKey;
            NewDocument.Creator.MaximumCharacters = document.Creator.MaximumCharacters;
            NewDocument.Creator.MinimumCharacters = document.Creator.MinimumCharacters;
            NewDocument.Creator.Value = document.Creator.Value;
            NewDocument.Creator.Key = document.Creator.Key;
            NewDocument.Creator.OptionListDefined = document.Creator.OptionListDefined;
            NewDocument.Creator.OptionListExclusive =
                document.Creator.OptionListExclusive;
            NewDocument.Creator.Mandatory = document.Creator.Mandatory;
            NewDocument.Creator.OptionListId = document.Creator.OptionListId;
            NewDocument.Creator.ResourceId = document.Creator.ResourceId;
            NewDocument.Creator.Modifiable = document.Creator.Modifiable;
            NewDocument.Creator.FieldLabel = document.Creator.FieldLabel;
            NewDocument.Creator.FieldName = document.Creator.FieldName;
            NewDocument.Creator.Tag = document.Creator.Tag;
            
            // IsANote uses the range shape, like RecordId: value and both bounds first, then
            // metadata.
            NewDocument.IsANote.Value = document.IsANote.Value;
            NewDocument.IsANote.MaximumValue = document.IsANote.MaximumValue;
            NewDocument.IsANote.MinimumValue = document.IsANote.MinimumValue;
            NewDocument.IsANote.Key = document.IsANote.Key;
            NewDocument.IsANote.OptionListDefined =
                document.IsANote.OptionListDefined;
            NewDocument.IsANote.OptionListExclusive =
                document.IsANote.OptionListExclusive;
            NewDocument.IsANote.Mandatory = document.IsANote.Mandatory;
            NewDocument.IsANote.OptionListId = document.IsANote.OptionListId;
            NewDocument.IsANote.ResourceId = document.IsANote.ResourceId;
            NewDocument.IsANote.Modifiable = document.IsANote.Modifiable;
            NewDocument.IsANote.FieldLabel = document.IsANote.FieldLabel;
            NewDocument.IsANote.FieldName = document.IsANote.FieldName;
            NewDocument.IsANote.Tag = document.IsANote.Tag;
            
            // NoteText uses the text shape, including both key rules and the character limits.
            NewDocument.NoteText.MustBeUserOrGroupKey =
                document.NoteText.MustBeUserOrGroupKey;
            NewDocument.NoteText.MustBeUserKey = document.NoteText.MustBeUserKey;
            NewDocument.NoteText.MaximumCharacters =
                document.NoteText.MaximumCharacters;
            NewDocument.NoteText.MinimumCharacters =
                document.NoteText.MinimumCharacters;
            NewDocument.NoteText.Value = document.NoteText.Value;
            NewDocument.NoteText.Key = document.NoteText.Key;
            NewDocument.NoteText.OptionListDefined =
                document.NoteText.OptionListDefined;
            NewDocument.NoteText.OptionListExclusive =
                document.NoteText.OptionListExclusive;
            NewDocument.NoteText.Mandatory = document.NoteText.Mandatory;
            NewDocument.NoteText.OptionListId = document.NoteText.OptionListId;
            NewDocument.NoteText.ResourceId = document.NoteText.ResourceId;
            NewDocument.NoteText.Modifiable = document.NoteText.Modifiable;
            NewDocument.NoteText.FieldLabel = document.NoteText.FieldLabel;
            NewDocument.NoteText.FieldName = document.NoteText.FieldName;
            NewDocument.NoteText.Tag = document.NoteText.Tag;

            // LongDescription repeats the text-shape copy. Only the line wrapping differs from the
            // shorter groups above.
            NewDocument.LongDescription.MustBeUserOrGroupKey =
                document.LongDescription.MustBeUserOrGroupKey;
            NewDocument.LongDescription.MustBeUserKey =
                document.LongDescription.MustBeUserKey;
            NewDocument.LongDescription.MaximumCharacters =
                document.LongDescription.MaximumCharacters;
            NewDocument.LongDescription.MinimumCharacters =
                document.LongDescription.MinimumCharacters;
            NewDocument.LongDescription.Value = document.LongDescription.Value;
            NewDocument.LongDescription.Key = document.LongDescription.Key;
            NewDocument.LongDescription.OptionListDefined =
                document.LongDescription.OptionListDefined;
            NewDocument.LongDescription.OptionListExclusive =
                document.LongDescription.OptionListExclusive;
            NewDocument.LongDescription.Mandatory = 
                document.LongDescription.Mandatory;
            NewDocument.LongDescription.OptionListId =
                document.LongDescription.OptionListId;
            NewDocument.LongDescription.ResourceId =
                document.LongDescription.ResourceId;
            NewDocument.LongDescription.Modifiable =
                document.LongDescription.Modifiable;
            NewDocument.LongDescription.FieldLabel =
                document.LongDescription.FieldLabel;
            NewDocument.LongDescription.FieldName =
                document.LongDescription.FieldName;
            NewDocument.LongDescription.Tag = document.LongDescription.Tag;

            // DocumentBytes uses the range shape. Value, MaximumValue and MinimumValue are copied
            // as the data layer initialised them.
            NewDocument.DocumentBytes.Value = document.DocumentBytes.Value;
            NewDocument.DocumentBytes.MaximumValue =
                document.DocumentBytes.MaximumValue;
            NewDocument.DocumentBytes.MinimumValue =
                document.DocumentBytes.MinimumValue;
            NewDocument.DocumentBytes.Key = document.DocumentBytes.Key;
            NewDocument.DocumentBytes.OptionListDefined =
                document.DocumentBytes.OptionListDefined;
            NewDocument.DocumentBytes.OptionListExclusive =
                document.DocumentBytes.OptionListExclusive;
            NewDocument.DocumentBytes.Mandatory = document.DocumentBytes.Mandatory;
            NewDocument.DocumentBytes.OptionListId = document.DocumentBytes.OptionListId;
            NewDocument.DocumentBytes.ResourceId = document.DocumentBytes.ResourceId;
            NewDocument.DocumentBytes.Modifiable = document.DocumentBytes.Modifiable;
            NewDocument.DocumentBytes.FieldLabel = document.DocumentBytes.FieldLabel;
            NewDocument.DocumentBytes.FieldName = document.DocumentBytes.FieldName;
            NewDocument.DocumentBytes.Tag = document.DocumentBytes.Tag;
            
            // Category is the last text-shaped group and follows the same order as Owner.
            NewDocument.Category.MustBeUserOrGroupKey =
                document.Category.MustBeUserOrGroupKey;
            NewDocument.Category.MustBeUserKey = document.Category.MustBeUserKey;
            NewDocument.Category.MaximumCharacters =
                document.Category.MaximumCharacters;
            NewDocument.Category.MinimumCharacters =
                document.Category.MinimumCharacters;
            NewDocument.Category.Value = document.Category.Value;
            NewDocument.Category.Key = document.Category.Key;
            NewDocument.Category.OptionListDefined =
                document.Category.OptionListDefined;
            NewDocument.Category.OptionListExclusive =
                document.Category.OptionListExclusive;
            NewDocument.Category.Mandatory = document.Category.Mandatory;
            NewDocument.Category.OptionListId = document.Category.OptionListId;
            NewDocument.Category.ResourceId = document.Category.ResourceId;
            NewDocument.Category.Modifiable = document.Category.Modifiable;
            NewDocument.Category.FieldLabel = document.Category.FieldLabel;
            NewDocument.Category.FieldName = document.Category.FieldName;
            NewDocument.Category.Tag = document.Category.Tag;
            
            // Type is the last field group and uses the range shape. Nothing here copies fields
            // generically, so a field added to the data-layer document stays invisible to clients
            // until its own block of assignments is written.
            NewDocument.Type.Value = document.Type.Value;
            NewDocument.Type.MaximumValue = document.Type.MaximumValue;
            NewDocument.Type.MinimumValue = document.Type.MinimumValue;
            NewDocument.Type.Key = document.Type.Key;
            NewDocument.Type.OptionListDefined =
                document.Type.OptionListDefined;
            NewDocument.Type.OptionListExclusive =
                document.Type.OptionListExclusive;
            NewDocument.Type.Mandatory = document.Type.Mandatory;
            NewDocument.Type.OptionListId = document.Type.OptionListId;
            NewDocument.Type.ResourceId = document.Type.ResourceId;
            NewDocument.Type.Modifiable = document.Type.Modifiable;
            NewDocument.Type.FieldLabel = document.Type.FieldLabel;
            NewDocument.Type.FieldName = document.Type.FieldName;
            NewDocument.Type.Tag = document.Type.Tag;
            
            // The document-level Key is copied last. It is separate from the per-field Key values
            // set in each group above.
            NewDocument.Key = document.Key;
        }
        catch (MxException e)
        { 
            // Only MxException reaches this point. If it is thrown after NewDocument was
            // constructed, the partly filled object is still returned through its out parameter
            // alongside false, so callers must not use NewDocument when the result is false.
            success = false; errMsg = new ErrorMessage();
            // The exception's ErrorDetail and ErrorMessage map to Detail and Message. These two
            // strings are the only error information the client receives.
            errMsg.Detail = e.ErrorDetail; errMsg.Message = e.ErrorMessage;
        }

        // True only when the try block ran to its end; false only when the MxException handler
        // ran.
        return success;
    }

}
