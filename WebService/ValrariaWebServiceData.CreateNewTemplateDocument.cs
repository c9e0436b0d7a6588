/*
 * Hands a caller a blank template document through a web method. It builds a new
 * Valraria.Data.TemplateDocument, whose construction supplies the starting values, and copies the
 * settings of each of its field members onto a new TemplateDocument of the type this method
 * returns. Copying goes field by field, in three shapes: some fields carry Value with MinimumValue
 * and MaximumValue, others carry character limits and user or group key flags, and the DateTime
 * field carries date, time and null settings. An MxException is reported through the false return
 * value and the ErrorMessage out parameter, not thrown to the caller.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;
public partial class ValrariaWebServiceData : System.Web.Services.WebService 
{
	/// <summary>
	/// The return value and errMsg report success together: true with errMsg null, or false with
	/// errMsg filled. The caller needs both out values to tell the outcomes apart.
	/// </summary>
	[WebMethod]
	public bool CreateNewTemplateDocument(out TemplateDocument NewTemplateDocument, out ErrorMessage errMsg)
	{
		// Starts as success and is cleared only in the MxException handler, so any run that
		// reaches the end of the try block returns true.
		bool retval = true;
        // C# requires every out parameter to be assigned on every path out of the method.
        // Assigning both here, before the try, covers the catch path too; without these lines the
        // method would not compile.
        errMsg = null;
        // Stays null only if the failure comes before the assignment below. A failure after that
        // assignment leaves the caller a TemplateDocument that is only partly copied.
        NewTemplateDocument = null;
		try
		{
			// This object is only a source of starting values and is never returned. Its
			// constructor decides every default that the copy below passes on. An MxException
			// thrown here, or while reading its members, is handled by the catch at the end.
			Valraria.Data.TemplateDocument t = new Valraria.Data.TemplateDocument();
			// This is assigned before any copying starts. The copy lines below read sub-objects
			// such as RecordId straight off it, so they assume the constructor creates each one. A
			// null member would throw NullReferenceException, which the MxException handler does
			// not catch.
			NewTemplateDocument = new TemplateDocument();

			//first get all the fields
			NewTemplateDocument.RecordId.Value = t.RecordId.Value;
			// RecordId, IsANote and DocumentBytes follow the same pattern: Value and its
			// MinimumValue and MaximumValue bounds, then the common descriptor settings.
			NewTemplateDocument.RecordId.MaximumValue = t.RecordId.MaximumValue;
			NewTemplateDocument.RecordId.MinimumValue = t.RecordId.MinimumValue;
			NewTemplateDocument.RecordId.Key = t.RecordId.Key;
			NewTemplateDocument.RecordId.OptionListDefined = t.RecordId.OptionListDefined;
			NewTemplateDocument.RecordId.OptionListExclusive = t.RecordId.OptionListExclusive;
			NewTemplateDocument.RecordId.Mandatory = t.RecordId.Mandatory;
			NewTemplateDocument.RecordId.OptionListId = t.RecordId.OptionListId;
			NewTemplateDocument.RecordId.ResourceId = t.RecordId.ResourceId;
			NewTemplateDocument.RecordId.Modifiable = t.RecordId.Modifiable;
			NewTemplateDocument.RecordId.FieldLabel = t.RecordId.FieldLabel;
			NewTemplateDocument.RecordId.FieldName = t.RecordId.FieldName;
			NewTemplateDocument.RecordId.Tag = t.RecordId.Tag;
			// Owner is the first of the text-style fields. Each one copies the user or group key
			// flags and the character limits, then Value and the common settings. Description,
			// Creator, NoteText, LongDescription, Category, TemplateType and TemplateText repeat
			// the same sequence.
			NewTemplateDocument.Owner.MustBeUserOrGroupKey = t.Owner.MustBeUserOrGroupKey;
			NewTemplateDocument.Owner.MustBeUserKey = t.Owner.MustBeUserKey;
			NewTemplateDocument.Owner.MaximumCharacters = t.Owner.MaximumCharacters;
			NewTemplateDocument.Owner.MinimumCharacters = t.Owner.MinimumCharacters;
			NewTemplateDocument.Owner.Value = t.Owner.Value;
			NewTemplateDocument.Owner.Key = t.Owner.Key;
			NewTemplateDocument.Owner.OptionListDefined = t.Owner.OptionListDefined;
			NewTemplateDocument.Owner.OptionListExclusive = t.Owner.OptionListExclusive;
			NewTemplateDocument.Owner.Mandatory = t.Owner.Mandatory;
			NewTemplateDocument.Owner.OptionListId = t.Owner.OptionListId;
			NewTemplateDocument.Owner.ResourceId = t.Owner.ResourceId;
			NewTemplateDocument.Owner.Modifiable = t.Owner.Modifiable;
			NewTemplateDocument.Owner.FieldLabel = t.Owner.FieldLabel;
			NewTemplateDocument.Owner.FieldName = t.Owner.FieldName;
			NewTemplateDocument.Owner.Tag = t.Owner.Tag;
			NewTemplateDocument.Description.MustBeUserOrGroupKey = t.Description.MustBeUserOrGroupKey;
			NewTemplateDocument.Description.MustBeUserKey = t.Description.MustBeUserKey;
			NewTemplateDocument.Description.MaximumCharacters = t.Description.MaximumCharacters;
			NewTemplateDocument.Description.MinimumCharacters = t.Description.MinimumCharacters;
			NewTemplateDocument.Description.Value = t.Description.Value;
			NewTemplateDocument.Description.Key = t.Description.Key;
			NewTemplateDocument.Description.OptionListDefined = t.Description.OptionListDefined;
			NewTemplateDocument.Description.OptionListExclusive = t.Description.OptionListExclusive;
			NewTemplateDocument.Description.Mandatory = t.Description.Mandatory;
			NewTemplateDocument.Description.OptionListId = t.Description.OptionListId;
			NewTemplateDocument.Description.ResourceId = t.Description.ResourceId;
			NewTemplateDocument.Description.Modifiable = t.Description.Modifiable;
			NewTemplateDocument.Description.FieldLabel = t.Description.FieldLabel;
			NewTemplateDocument.Description.FieldName = t.Description.FieldName;
			NewTemplateDocument.Description.Tag = t.Description.Tag;
			// DateTime has its own shape. It carries NullPossible and separate date and time parts
			// alongside Value, and it has no character or value limits.
			NewTemplateDocument.DateTime.NullPossible = t.DateTime.NullPossible;
			NewTemplateDocument.DateTime.TimeValue = t.DateTime.TimeValue;
			NewTemplateDocument.DateTime.DateValue = t.DateTime.DateValue;
			NewTemplateDocument.DateTime.Value = t.DateTime.Value;
			// Unlike every other line here, this one reads a static member of MxDateTime rather
			// than a member of t. The pattern is therefore the same for every document this method
			// builds, whatever t holds.
			NewTemplateDocument.DateTime.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewTemplateDocument.DateTime.Key = t.DateTime.Key;
			NewTemplateDocument.DateTime.OptionListDefined = t.DateTime.OptionListDefined;
			NewTemplateDocument.DateTime.OptionListExclusive = t.DateTime.OptionListExclusive;
			NewTemplateDocument.DateTime.Mandatory = t.DateTime.Mandatory;
			NewTemplateDocument.DateTime.OptionListId = t.DateTime.OptionListId;
			NewTemplateDocument.DateTime.ResourceId = t.DateTime.ResourceId;
			NewTemplateDocument.DateTime.Modifiable = t.DateTime.Modifiable;
			NewTemplateDocument.DateTime.FieldLabel = t.DateTime.FieldLabel;
			NewTemplateDocument.DateTime.FieldName = t.DateTime.FieldName;
			NewTemplateDocument.DateTime.Tag = t.DateTime.Tag;
			NewTemplateDocument.Creator.MustBeUserOrGroupKey = t.Creator.MustBeUserOrGroupKey;
			NewTemplateDocument.Creator.MustBeUserKey = t.Creator.MustBeUserKey;
			NewTemplateDocument.Creator.MaximumCharacters = t.Creator.MaximumCharacters;
			NewTemplateDocument.Creator.MinimumCharacters = t.Creator.MinimumCharacters;
			NewTemplateDocument.Creator.Value = t.Creator.Value;
			NewTemplateDocument.Creator.Key = t.Creator.Key;
			NewTemplateDocument.Creator.OptionListDefined = t.Creator.OptionListDefined;
			NewTemplateDocument.Creator.OptionListExclusive = t.Creator.OptionListExclusive;
			NewTemplateDocument.Creator.Mandatory = t.Creator.Mandatory;
			NewTemplateDocument.Creator.OptionListId = t.Creator.OptionListId;
			NewTemplateDocument.Creator.ResourceId = t.Creator.ResourceId;
			NewTemplateDocument.Creator.Modifiable = t.Creator.Modifiable;
			NewTemplateDocument.Creator.FieldLabel = t.Creator.FieldLabel;
			NewTemplateDocument.Creator.FieldName = t.Creator.FieldName;
			NewTemplateDocument.Creator.Tag = t.Creator.Tag;
			// IsANote uses the Value, MinimumValue and MaximumValue shape, not the text shape. Any
			// change to its type has to change this block as well.
			NewTemplateDocument.IsANote.Value = t.IsANote.Value;
			NewTemplateDocument.IsANote.MaximumValue = t.IsANote.MaximumValue;
			NewTemplateDocument.IsANote.MinimumValue = t.IsANote.MinimumValue;
			NewTemplateDocument.IsANote.Key = t.IsANote.Key;
			NewTemplateDocument.IsANote.OptionListDefined = t.IsANote.OptionListDefined;
			NewTemplateDocument.IsANote.OptionListExclusive = t.IsANote.OptionListExclusive;
			NewTemplateDocument.IsANote.Mandatory = t.IsANote.Mandatory;
			NewTemplateDocument.IsANote.OptionListId = t.IsANote.OptionListId;
			NewTemplateDocument.IsANote.ResourceId = t.IsANote.ResourceId;
			NewTemplateDocument.IsANote.Modifiable = t.IsANote.Modifiable;
			NewTemplateDocument.IsANote.FieldLabel = t.IsANote.FieldLabel;
			NewTemplateDocument.IsANote.FieldName = t.IsANote.FieldName;
			NewTemplateDocument.IsANote.Tag = t.IsANote.Tag;
			// The text that NoteText holds takes its limits from the MinimumCharacters and
			// MaximumCharacters values copied here. A caller that checks length has to read them
			// from the returned object.
			NewTemplateDocument.NoteText.MustBeUserOrGroupKey = t.NoteText.MustBeUserOrGroupKey;
			NewTemplateDocument.NoteText.MustBeUserKey = t.NoteText.MustBeUserKey;
			NewTemplateDocument.NoteText.MaximumCharacters = t.NoteText.MaximumCharacters;
			NewTemplateDocument.NoteText.MinimumCharacters = t.NoteText.MinimumCharacters;
			NewTemplateDocument.NoteText.Value = t.NoteText.Value;
			NewTemplateDocument.NoteText.Key = t.NoteText.Key;
			NewTemplateDocument.NoteText.OptionListDefined = t.NoteText.OptionListDefined;
			NewTemplateDocument.NoteText.OptionListExclusive = t.NoteText.OptionListExclusive;
			NewTemplateDocument.NoteText.Mandatory = t.NoteText.Mandatory;
			NewTemplateDocument.NoteText.OptionListId = t.NoteText.OptionListId;
			NewTemplateDocument.NoteText.ResourceId = t.NoteText.ResourceId;
			NewTemplateDocument.NoteText.Modifiable = t.NoteText.Modifiable;
			NewTemplateDocument.NoteText.FieldLabel = t.NoteText.FieldLabel;
			NewTemplateDocument.NoteText.FieldName = t.NoteText.FieldName;
			NewTemplateDocument.NoteText.Tag = t.NoteText.Tag;
			NewTemplateDocument.LongDescription.MustBeUserOrGroupKey = t.LongDescription.MustBeUserOrGroupKey;
			NewTemplateDocument.LongDescription.MustBeUserKey = t.LongDescription.MustBeUserKey;
			NewTemplateDocument.LongDescription.MaximumCharacters = t.LongDescription.MaximumCharacters;
			NewTemplateDocument.LongDescription.MinimumCharacters = t.LongDescription.MinimumCharacters;
			NewTemplateDocument.LongDescription.Value = t.LongDescription.Value;
			NewTemplateDocument.LongDescription.Key = t.LongDescription.Key;
			NewTemplateDocument.LongDescription.OptionListDefined = t.LongDescription.OptionListDefined;
			NewTemplateDocument.LongDescription.OptionListExclusive = t.LongDescription.OptionListExclusive;
			NewTemplateDocument.LongDescription.Mandatory = t.LongDescription.Mandatory;
			NewTemplateDocument.LongDescription.OptionListId = t.LongDescription.OptionListId;
			NewTemplateDocument.LongDescription.ResourceId = t.LongDescription.ResourceId;
			NewTemplateDocument.LongDescription.Modifiable = t.LongDescription.Modifiable;
			NewTemplateDocument.LongDescription.FieldLabel = t.LongDescription.FieldLabel;
			NewTemplateDocument.LongDescription.FieldName = t.LongDescription.FieldName;
			NewTemplateDocument.LongDescription.Tag = t.LongDescription.Tag;
			// DocumentBytes copies Value by assignment. Whether the two documents then share the
			// same data depends on the type of Value, which is not visible here.
			NewTemplateDocument.DocumentBytes.Value = t.DocumentBytes.Value;
			NewTemplateDocument.DocumentBytes.MaximumValue = t.DocumentBytes.MaximumValue;
			NewTemplateDocument.DocumentBytes.MinimumValue = t.DocumentBytes.MinimumValue;
			NewTemplateDocument.DocumentBytes.Key = t.DocumentBytes.Key;
			NewTemplateDocument.DocumentBytes.OptionListDefined = t.DocumentBytes.OptionListDefined;
			NewTemplateDocument.DocumentBytes.OptionListExclusive = t.DocumentBytes.OptionListExclusive;
			NewTemplateDocument.DocumentBytes.Mandatory = t.DocumentBytes.Mandatory;
			NewTemplateDocument.DocumentBytes.OptionListId = t.DocumentBytes.OptionListId;
			NewTemplateDocument.DocumentBytes.ResourceId = t.DocumentBytes.ResourceId;
			NewTemplateDocument.DocumentBytes.Modifiable = t.DocumentBytes.Modifiable;
			NewTemplateDocument.DocumentBytes.FieldLabel = t.DocumentBytes.FieldLabel;
			NewTemplateDocument.DocumentBytes.FieldName = t.DocumentBytes.FieldName;
			NewTemplateDocument.DocumentBytes.Tag = t.DocumentBytes.Tag;
			// Category and TemplateType also copy OptionListId together with the OptionListDefined
			// and OptionListExclusive flags. A caller needs all three to know whether the value
			// must come from a list.
			NewTemplateDocument.Category.MustBeUserOrGroupKey = t.Category.MustBeUserOrGroupKey;
			NewTemplateDocument.Category.MustBeUserKey = t.Category.MustBeUserKey;
			NewTemplateDocument.Category.MaximumCharacters = t.Category.MaximumCharacters;
			NewTemplateDocument.Category.MinimumCharacters = t.Category.MinimumCharacters;
			NewTemplateDocument.Category.Value = t.Category.Value;
			NewTemplateDocument.Category.Key = t.Category.Key;
			NewTemplateDocument.Category.OptionListDefined = t.Category.OptionListDefined;
			NewTemplateDocument.Category.OptionListExclusive = t.Category.OptionListExclusive;
			NewTemplateDocument.Category.Mandatory = t.Category.Mandatory;
			NewTemplateDocument.Category.OptionListId = t.Category.OptionListId;
			NewTemplateDocument.Category.ResourceId = t.Category.ResourceId;
			NewTemplateDocument.Category.Modifiable = t.Category.Modifiable;
			NewTemplateDocument.Category.FieldLabel = t.Category.FieldLabel;
			NewTemplateDocument.Category.FieldName = t.Category.FieldName;
			NewTemplateDocument.Category.Tag = t.Category.Tag;
			NewTemplateDocument.TemplateType.MustBeUserOrGroupKey = t.TemplateType.MustBeUserOrGroupKey;
			NewTemplateDocument.TemplateType.MustBeUserKey = t.TemplateType.MustBeUserKey;
			NewTemplateDocument.TemplateType.MaximumCharacters = t.TemplateType.MaximumCharacters;
			NewTemplateDocument.TemplateType.MinimumCharacters = t.TemplateType.MinimumCharacters;
			NewTemplateDocument.TemplateType.Value = t.TemplateType.Value;
			NewTemplateDocument.TemplateType.Key = t.TemplateType.Key;
			NewTemplateDocument.TemplateType.OptionListDefined = t.TemplateType.OptionListDefined;
			NewTemplateDocument.TemplateType.OptionListExclusive = t.TemplateType.OptionListExclusive;
			NewTemplateDocument.TemplateType.Mandatory = t.TemplateType.Mandatory;
			NewTemplateDocument.TemplateType.OptionListId = t.TemplateType.OptionListId;
			NewTemplateDocument.TemplateType.ResourceId = t.TemplateType.ResourceId;
			NewTemplateDocument.TemplateType.Modifiable = t.TemplateType.Modifiable;
			NewTemplateDocument.TemplateType.FieldLabel = t.TemplateType.FieldLabel;
			NewTemplateDocument.TemplateType.FieldName = t.TemplateType.FieldName;
			NewTemplateDocument.TemplateType.Tag = t.TemplateType.Tag;
			// TemplateText is the last field copied. A field added to
			// Valraria.Data.TemplateDocument is not passed on unless a matching block is added
			// here.
			NewTemplateDocument.TemplateText.MustBeUserOrGroupKey = t.TemplateText.MustBeUserOrGroupKey;
			NewTemplateDocument.TemplateText.MustBeUserKey = t.TemplateText.MustBeUserKey;
			NewTemplateDocument.TemplateText.MaximumCharacters = t.TemplateText.MaximumCharacters;
			NewTemplateDocument.TemplateText.MinimumCharacters = t.TemplateText.MinimumCharacters;
			NewTemplateDocument.TemplateText.Value = t.TemplateText.Value;
			NewTemplateDocument.TemplateText.Key = t.TemplateText.Key;
			NewTemplateDocument.TemplateText.OptionListDefined = t.TemplateText.OptionListDefined;
			NewTemplateDocument.TemplateText.OptionListExclusive = t.TemplateText.OptionListExclusive;
			NewTemplateDocument.TemplateText.Mandatory = t.TemplateText.Mandatory;
			NewTemplateDocument.TemplateText.OptionListId = t.TemplateText.OptionListId;
			NewTemplateDocument.TemplateText.ResourceId = t.TemplateText.ResourceId;
			NewTemplateDocument.TemplateText.Modifiable = t.TemplateText.Modifiable;
			NewTemplateDocument.TemplateText.FieldLabel = t.TemplateText.FieldLabel;
			NewTemplateDocument.TemplateText.FieldName = t.TemplateText.FieldName;
			NewTemplateDocument.TemplateText.Tag = t.TemplateText.Tag;

			// After the field members, the document-level Text and Key are copied, so the returned
			// object matches t at the top level as well.
			NewTemplateDocument.Text = t.Text;
			NewTemplateDocument.Key = t.Key;
		}
		catch (Valraria.Data.MxException x)
		{
			// Execution reaches this handler only for Valraria.Data.MxException. Other exceptions
			// leave the method without setting errMsg or this flag.
			retval = false;
			// ErrorMessage is created only here, so a non-null errMsg always means retval is
			// false.
			errMsg = new ErrorMessage();
			errMsg.Detail = x.ErrorDetail;
			errMsg.Message = x.ErrorMessage;
		}
		// Returns true when every copy line finished and false when an MxException cut the copy
		// short. In the false case NewTemplateDocument may be null or only partly filled,
		// depending on where the exception was thrown.
		return retval;
	}	
}
