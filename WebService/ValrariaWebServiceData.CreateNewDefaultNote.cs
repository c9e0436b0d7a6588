/*
 * Builds an empty note record for web-service clients by constructing the library's
 * Valraria.Data.DefaultNote and copying its defaults, member by member, into the DefaultNote that
 * the web method hands back. Each copied member (RecordId, Owner, ReadAccess, Type, TypeName,
 * DateTime, Creator, Category, Text and the note's own Key) carries its current value along with
 * metadata: limits, option-list settings, mandatory and modifiable flags, label, name and tag. A
 * library MxException becomes a false result plus an ErrorMessage. The method keeps no state
 * between calls and uses only locals and its out parameters.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {

    /// <summary>
    /// Returns true with NewDefaultNote filled from a freshly constructed
    /// Valraria.Data.DefaultNote. If an MxException is thrown, it returns false and errMsg carries
    /// the library's detail and message. Any other exception is not caught and leaves the method,
    /// so ASMX reports it to the caller as a SOAP fault.
    /// </summary>
    [WebMethod]
    public bool CreateNewDefaultNote(out DefaultNote NewDefaultNote, out ErrorMessage errMsg)
    {
        // Starts as success, and only the MxException handler below sets it to false.
        bool bRetValue = true;
        // Out parameters must be definitely assigned on every path, including through the catch
        // block, so both start as null before anything can throw.
        NewDefaultNote = null;
        // errMsg stays null on success, so a caller can tell the outcome from either the return
        // value or whether errMsg is set.
        errMsg = null;

        // Everything from building the library object to the last copy runs inside this block. An
        // MxException raised partway through leaves NewDefaultNote holding only the members copied
        // up to that point.
        try
        {
            // The library object is used only as a source of default values. It is never returned
            // or stored. If its constructor throws MxException, NewDefaultNote is still null when
            // the method returns false.
            Valraria.Data.DefaultNote valrariaDefaultNote = new Valraria.Data.DefaultNote();
            // The copies below write straight into members of this object such as RecordId and
            // Owner without creating them, so those members must be usable right after
            // construction. A null member would raise NullReferenceException, which the catch
            // below does not handle.
            NewDefaultNote = new DefaultNote();
            //The above snippet basically corresponds to the 'factory' object. The below code uses the class defined in this solution 

            //COPY START  - RecordId  - DefaultNote.RecordId  DO NOT DELETE 
            NewDefaultNote.RecordId.Value = valrariaDefaultNote.RecordId.Value;
            // The range bounds travel with the value, so RecordId reaches the caller with the same
            // minimum and maximum as the library default. Type repeats this numeric shape of
            // Value, MaximumValue and MinimumValue.
            NewDefaultNote.RecordId.MaximumValue = valrariaDefaultNote.RecordId.MaximumValue;
            NewDefaultNote.RecordId.MinimumValue = valrariaDefaultNote.RecordId.MinimumValue;
            // Key is copied for each field here and again for the whole note at the end of the try
            // block.
            NewDefaultNote.RecordId.Key = valrariaDefaultNote.RecordId.Key;
            // The option-list settings are copied as a set of three (the defined flag, the
            // exclusive flag and OptionListId), so the caller's copy matches the library's for
            // each field.
            NewDefaultNote.RecordId.OptionListDefined = valrariaDefaultNote.RecordId.OptionListDefined;
            NewDefaultNote.RecordId.OptionListExclusive = valrariaDefaultNote.RecordId.OptionListExclusive;
            // Mandatory and Modifiable are passed on unchanged from the library default.
            NewDefaultNote.RecordId.Mandatory = valrariaDefaultNote.RecordId.Mandatory;
            NewDefaultNote.RecordId.OptionListId = valrariaDefaultNote.RecordId.OptionListId;
            NewDefaultNote.RecordId.ResourceId = valrariaDefaultNote.RecordId.ResourceId;
            NewDefaultNote.RecordId.Modifiable = valrariaDefaultNote.RecordId.Modifiable;
            // Each assignment reads one library member and writes the matching one here. A member
            // added to the library type is not passed on until a line is added to the block for
            // it.
            NewDefaultNote.RecordId.FieldLabel = valrariaDefaultNote.RecordId.FieldLabel;
            NewDefaultNote.RecordId.FieldName = valrariaDefaultNote.RecordId.FieldName;
            NewDefaultNote.RecordId.Tag = valrariaDefaultNote.RecordId.Tag;
            //COPY END - RecordId - DefaultNote.RecordId  DO NOT DELETE 

            //COPY START  - Owner  - DefaultNote.Owner  DO NOT DELETE 
            NewDefaultNote.Owner.MustBeUserOrGroupKey = valrariaDefaultNote.Owner.MustBeUserOrGroupKey;
            // Text-style fields such as Owner carry character limits and the MustBeUserOrGroupKey
            // and MustBeUserKey flags in place of the numeric bounds used by RecordId. ReadAccess,
            // TypeName, Creator, Category and Text repeat these same fifteen assignments.
            NewDefaultNote.Owner.MustBeUserKey = valrariaDefaultNote.Owner.MustBeUserKey;
            // MaximumCharacters and MinimumCharacters go over as a pair. Copying only one would
            // let the caller's limits disagree with the library's.
            NewDefaultNote.Owner.MaximumCharacters = valrariaDefaultNote.Owner.MaximumCharacters;
            NewDefaultNote.Owner.MinimumCharacters = valrariaDefaultNote.Owner.MinimumCharacters;
            NewDefaultNote.Owner.Value = valrariaDefaultNote.Owner.Value;
            NewDefaultNote.Owner.Key = valrariaDefaultNote.Owner.Key;
            NewDefaultNote.Owner.OptionListDefined = valrariaDefaultNote.Owner.OptionListDefined;
            NewDefaultNote.Owner.OptionListExclusive = valrariaDefaultNote.Owner.OptionListExclusive;
            NewDefaultNote.Owner.Mandatory = valrariaDefaultNote.Owner.Mandatory;
            NewDefaultNote.Owner.OptionListId = valrariaDefaultNote.Owner.OptionListId;
            NewDefaultNote.Owner.ResourceId = valrariaDefaultNote.Owner.ResourceId;
            NewDefaultNote.Owner.Modifiable = valrariaDefaultNote.Owner.Modifiable;
            NewDefaultNote.Owner.FieldLabel = valrariaDefaultNote.Owner.FieldLabel;
            NewDefaultNote.Owner.FieldName = valrariaDefaultNote.Owner.FieldName;
            NewDefaultNote.Owner.Tag = valrariaDefaultNote.Owner.Tag;
            //COPY END - Owner - DefaultNote.Owner  DO NOT DELETE 

            //COPY START  - ReadAccess  - DefaultNote.ReadAccess  DO NOT DELETE 
            NewDefaultNote.ReadAccess.MustBeUserOrGroupKey = valrariaDefaultNote.ReadAccess.MustBeUserOrGroupKey;
            // ReadAccess uses the same members as Owner in the same order, so the blocks can be
            // compared line by line when one of them changes.
            NewDefaultNote.ReadAccess.MustBeUserKey = valrariaDefaultNote.ReadAccess.MustBeUserKey;
            NewDefaultNote.ReadAccess.MaximumCharacters = valrariaDefaultNote.ReadAccess.MaximumCharacters;
            NewDefaultNote.ReadAccess.MinimumCharacters = valrariaDefaultNote.ReadAccess.MinimumCharacters;
            NewDefaultNote.ReadAccess.Value = valrariaDefaultNote.ReadAccess.Value;
            NewDefaultNote.ReadAccess.Key = valrariaDefaultNote.ReadAccess.Key;
            NewDefaultNote.ReadAccess.OptionListDefined = valrariaDefaultNote.ReadAccess.OptionListDefined;
            NewDefaultNote.ReadAccess.OptionListExclusive = valrariaDefaultNote.ReadAccess.OptionListExclusive;
            NewDefaultNote.ReadAccess.Mandatory = valrariaDefaultNote.ReadAccess.Mandatory;
            NewDefaultNote.ReadAccess.OptionListId = valrariaDefaultNote.ReadAccess.OptionListId;
            NewDefaultNote.ReadAccess.ResourceId = valrariaDefaultNote.ReadAccess.ResourceId;
            NewDefaultNote.ReadAccess.Modifiable = valrariaDefaultNote.ReadAccess.Modifiable;
            NewDefaultNote.ReadAccess.FieldLabel = valrariaDefaultNote.ReadAccess.FieldLabel;
            NewDefaultNote.ReadAccess.FieldName = valrariaDefaultNote.ReadAccess.FieldName;
            NewDefaultNote.ReadAccess.Tag = valrariaDefaultNote.ReadAccess.Tag;
            //COPY END - ReadAccess - DefaultNote.ReadAccess  DO NOT DELETE 

            //COPY START  - Type  - DefaultNote.Type  DO NOT DELETE 
            NewDefaultNote.Type.Value = valrariaDefaultNote.Type.Value;
            // Type uses the numeric shape of RecordId: the value, then MaximumValue and
            // MinimumValue, then the common metadata.
            NewDefaultNote.Type.MaximumValue = valrariaDefaultNote.Type.MaximumValue;
            NewDefaultNote.Type.MinimumValue = valrariaDefaultNote.Type.MinimumValue;
            NewDefaultNote.Type.Key = valrariaDefaultNote.Type.Key;
            NewDefaultNote.Type.OptionListDefined = valrariaDefaultNote.Type.OptionListDefined;
            NewDefaultNote.Type.OptionListExclusive = valrariaDefaultNote.Type.OptionListExclusive;
            NewDefaultNote.Type.Mandatory = valrariaDefaultNote.Type.Mandatory;
            NewDefaultNote.Type.OptionListId = valrariaDefaultNote.Type.OptionListId;
            NewDefaultNote.Type.ResourceId = valrariaDefaultNote.Type.ResourceId;
            NewDefaultNote.Type.Modifiable = valrariaDefaultNote.Type.Modifiable;
            NewDefaultNote.Type.FieldLabel = valrariaDefaultNote.Type.FieldLabel;
            NewDefaultNote.Type.FieldName = valrariaDefaultNote.Type.FieldName;
            NewDefaultNote.Type.Tag = valrariaDefaultNote.Type.Tag;
            //COPY END - Type - DefaultNote.Type  DO NOT DELETE 

            //COPY START  - TypeName  - DefaultNote.TypeName  DO NOT DELETE 
            NewDefaultNote.TypeName.MustBeUserOrGroupKey = valrariaDefaultNote.TypeName.MustBeUserOrGroupKey;
            // TypeName follows the character-limit shape of Owner, not the numeric shape of the
            // Type block beside it.
            NewDefaultNote.TypeName.MustBeUserKey = valrariaDefaultNote.TypeName.MustBeUserKey;
            NewDefaultNote.TypeName.MaximumCharacters = valrariaDefaultNote.TypeName.MaximumCharacters;
            NewDefaultNote.TypeName.MinimumCharacters = valrariaDefaultNote.TypeName.MinimumCharacters;
            NewDefaultNote.TypeName.Value = valrariaDefaultNote.TypeName.Value;
            NewDefaultNote.TypeName.Key = valrariaDefaultNote.TypeName.Key;
            NewDefaultNote.TypeName.OptionListDefined = valrariaDefaultNote.TypeName.OptionListDefined;
            NewDefaultNote.TypeName.OptionListExclusive = valrariaDefaultNote.TypeName.OptionListExclusive;
            NewDefaultNote.TypeName.Mandatory = valrariaDefaultNote.TypeName.Mandatory;
            NewDefaultNote.TypeName.OptionListId = valrariaDefaultNote.TypeName.OptionListId;
            NewDefaultNote.TypeName.ResourceId = valrariaDefaultNote.TypeName.ResourceId;
            NewDefaultNote.TypeName.Modifiable = valrariaDefaultNote.TypeName.Modifiable;
            NewDefaultNote.TypeName.FieldLabel = valrariaDefaultNote.TypeName.FieldLabel;
            NewDefaultNote.TypeName.FieldName = valrariaDefaultNote.TypeName.FieldName;
            NewDefaultNote.TypeName.Tag = valrariaDefaultNote.TypeName.Tag;
            //COPY END - TypeName - DefaultNote.TypeName  DO NOT DELETE 

            //COPY START  - DateTime  - DefaultNote.DateTime  DO NOT DELETE 
            NewDefaultNote.DateTime.NullPossible = valrariaDefaultNote.DateTime.NullPossible;
            // DateTime has its own shape. NullPossible and the separate time and date parts come
            // first, then Value, then the pattern and the common metadata.
            NewDefaultNote.DateTime.TimeValue = valrariaDefaultNote.DateTime.TimeValue;
            NewDefaultNote.DateTime.DateValue = valrariaDefaultNote.DateTime.DateValue;
            NewDefaultNote.DateTime.Value = valrariaDefaultNote.DateTime.Value;
            // The pattern is read from the MxDateTime type itself rather than from the library
            // note's DateTime member, so every returned note gets the same type-level pattern.
            NewDefaultNote.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            NewDefaultNote.DateTime.Key = valrariaDefaultNote.DateTime.Key;
            NewDefaultNote.DateTime.OptionListDefined = valrariaDefaultNote.DateTime.OptionListDefined;
            NewDefaultNote.DateTime.OptionListExclusive = valrariaDefaultNote.DateTime.OptionListExclusive;
            NewDefaultNote.DateTime.Mandatory = valrariaDefaultNote.DateTime.Mandatory;
            NewDefaultNote.DateTime.OptionListId = valrariaDefaultNote.DateTime.OptionListId;
            NewDefaultNote.DateTime.ResourceId = valrariaDefaultNote.DateTime.ResourceId;
            NewDefaultNote.DateTime.Modifiable = valrariaDefaultNote.DateTime.Modifiable;
            NewDefaultNote.DateTime.FieldLabel = valrariaDefaultNote.DateTime.FieldLabel;
            NewDefaultNote.DateTime.FieldName = valrariaDefaultNote.DateTime.FieldName;
            NewDefaultNote.DateTime.Tag = valrariaDefaultNote.DateTime.Tag;
            //COPY END - DateTime - DefaultNote.DateTime  DO NOT DELETE 

            //COPY START  - Creator  - DefaultNote.Creator  DO NOT DELETE 
            NewDefaultNote.Creator.MustBeUserOrGroupKey = valrariaDefaultNote.Creator.MustBeUserOrGroupKey;
            // Creator copies the same fifteen members as Owner, including the user and group key
            // flags.
            NewDefaultNote.Creator.MustBeUserKey = valrariaDefaultNote.Creator.MustBeUserKey;
            NewDefaultNote.Creator.MaximumCharacters = valrariaDefaultNote.Creator.MaximumCharacters;
            NewDefaultNote.Creator.MinimumCharacters = valrariaDefaultNote.Creator.MinimumCharacters;
            NewDefaultNote.Creator.Value = valrariaDefaultNote.Creator.Value;
            NewDefaultNote.Creator.Key = valrariaDefaultNote.Creator.Key;
            NewDefaultNote.Creator.OptionListDefined = valrariaDefaultNote.Creator.OptionListDefined;
            NewDefaultNote.Creator.OptionListExclusive = valrariaDefaultNote.Creator.OptionListExclusive;
            NewDefaultNote.Creator.Mandatory = valrariaDefaultNote.Creator.Mandatory;
            NewDefaultNote.Creator.OptionListId = valrariaDefaultNote.Creator.OptionListId;
            NewDefaultNote.Creator.ResourceId = valrariaDefaultNote.Creator.ResourceId;
            NewDefaultNote.Creator.Modifiable = valrariaDefaultNote.Creator.Modifiable;
            NewDefaultNote.Creator.FieldLabel = valrariaDefaultNote.Creator.FieldLabel;
            NewDefaultNote.Creator.FieldName = valrariaDefaultNote.Creator.FieldName;
            NewDefaultNote.Creator.Tag = valrariaDefaultNote.Creator.Tag;
            //COPY END - Creator - DefaultNote.Creator  DO NOT DELETE 

            //COPY START  - Category  - DefaultNote.Category  DO NOT DELETE 
            NewDefaultNote.Category.MustBeUserOrGroupKey = valrariaDefaultNote.Category.MustBeUserOrGroupKey;
            // Category is copied with the full text-field set, so its option-list settings reach
            // the caller along with its value.
            NewDefaultNote.Category.MustBeUserKey = valrariaDefaultNote.Category.MustBeUserKey;
            NewDefaultNote.Category.MaximumCharacters = valrariaDefaultNote.Category.MaximumCharacters;
            NewDefaultNote.Category.MinimumCharacters = valrariaDefaultNote.Category.MinimumCharacters;
            NewDefaultNote.Category.Value = valrariaDefaultNote.Category.Value;
            NewDefaultNote.Category.Key = valrariaDefaultNote.Category.Key;
            NewDefaultNote.Category.OptionListDefined = valrariaDefaultNote.Category.OptionListDefined;
            NewDefaultNote.Category.OptionListExclusive = valrariaDefaultNote.Category.OptionListExclusive;
            NewDefaultNote.Category.Mandatory = valrariaDefaultNote.Category.Mandatory;
            NewDefaultNote.Category.OptionListId = valrariaDefaultNote.Category.OptionListId;
            NewDefaultNote.Category.ResourceId = valrariaDefaultNote.Category.ResourceId;
            NewDefaultNote.Category.Modifiable = valrariaDefaultNote.Category.Modifiable;
            NewDefaultNote.Category.FieldLabel = valrariaDefaultNote.Category.FieldLabel;
            NewDefaultNote.Category.FieldName = valrariaDefaultNote.Category.FieldName;
            NewDefaultNote.Category.Tag = valrariaDefaultNote.Category.Tag;
            //COPY END - Category - DefaultNote.Category  DO NOT DELETE 

            //COPY START  - Text  - DefaultNote.Text  DO NOT DELETE 
            NewDefaultNote.Text.MustBeUserOrGroupKey = valrariaDefaultNote.Text.MustBeUserOrGroupKey;
            // Text is the last text-style field. Its MaximumCharacters and MinimumCharacters give
            // the caller the library's length limits for this field.
            NewDefaultNote.Text.MustBeUserKey = valrariaDefaultNote.Text.MustBeUserKey;
            NewDefaultNote.Text.MaximumCharacters = valrariaDefaultNote.Text.MaximumCharacters;
            NewDefaultNote.Text.MinimumCharacters = valrariaDefaultNote.Text.MinimumCharacters;
            NewDefaultNote.Text.Value = valrariaDefaultNote.Text.Value;
            NewDefaultNote.Text.Key = valrariaDefaultNote.Text.Key;
            NewDefaultNote.Text.OptionListDefined = valrariaDefaultNote.Text.OptionListDefined;
            NewDefaultNote.Text.OptionListExclusive = valrariaDefaultNote.Text.OptionListExclusive;
            NewDefaultNote.Text.Mandatory = valrariaDefaultNote.Text.Mandatory;
            NewDefaultNote.Text.OptionListId = valrariaDefaultNote.Text.OptionListId;
            NewDefaultNote.Text.ResourceId = valrariaDefaultNote.Text.ResourceId;
            NewDefaultNote.Text.Modifiable = valrariaDefaultNote.Text.Modifiable;
            NewDefaultNote.Text.FieldLabel = valrariaDefaultNote.Text.FieldLabel;
            NewDefaultNote.Text.FieldName = valrariaDefaultNote.Text.FieldName;
            NewDefaultNote.Text.Tag = valrariaDefaultNote.Text.Tag;
            //COPY END - Text - DefaultNote.Text  DO NOT DELETE 

            //COPY START  - DefaultNote.Key  DO NOT DELETE 
            NewDefaultNote.Key = valrariaDefaultNote.Key;
            //COPY END - DefaultNote.Key  DO NOT DELETE 
        }
        catch (Valraria.Data.MxException ex)
        {
            // This handler runs only for MxException thrown in the try block. Whatever
            // NewDefaultNote already holds is left in place and goes back alongside false.
            bRetValue = false;
            // A new ErrorMessage is created only here, so errMsg is non-null exactly when the
            // method returns false.
            errMsg = new ErrorMessage();
            // Only the exception's ErrorDetail and ErrorMessage values are copied out, so clients
            // receive these two values rather than the exception object.
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;

        }
        // The result is true once every member has been copied without an MxException, and false
        // after one was caught.
        return bRetValue;
    }
}
