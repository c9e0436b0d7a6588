/*
 * Builds a new UdfSetupTableItem from the Valraria.Data library and returns it as a web service
 * result. The method creates a Valraria.Data.UdfSetupTableItem with its constructor and copies
 * each property of its nine field objects, then the item's own Key, onto the service's
 * UdfSetupTableItem one assignment at a time. An MxException raised while this runs turns into an
 * ErrorMessage and a false return. Any other exception is not caught.
 */
using Valraria.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// As a WebMethod, this is exposed as a SOAP operation. The bool return value and both out
	/// parameters are serialized into the response, so the client receives the item, the error and
	/// the success flag together.
	/// </summary>
	[WebMethod]
	public bool CreateNewUdfSetupTableItem(out UdfSetupTableItem NewUdfSetupTableItem, out ErrorMessage errMsg)
	{
		// The flag starts as true, and only the MxException catch below sets it to false. A caller
		// therefore gets true exactly when the try block finished without throwing.
		bool success = true;
		// C# requires every out parameter to be assigned before the method returns. Assigning null
		// here covers the catch path, which only sets errMsg and never touches the item.
		NewUdfSetupTableItem = null;
		// errMsg stays null on success. It is only replaced with an ErrorMessage in the catch
		// block, so a non-null errMsg always comes with a false return value.
		errMsg = null;

		// Both the construction and the whole copy run inside this try. If the Valraria.Data
		// constructor or any property read throws an MxException, control jumps straight to the
		// catch, and no further assignments run.
		try
		{
			// The values returned to the client are whatever this constructor sets. The method
			// passes in no arguments and changes nothing on this object before copying it.
			Valraria.Data.UdfSetupTableItem InternalUdfSetupTableItem = new Valraria.Data.UdfSetupTableItem();

			// The service returns its own UdfSetupTableItem, separate from the Valraria.Data
			// type, so each value is copied across by hand. An MxException raised after this line
			// leaves this partly filled object in the out parameter next to errMsg. Callers should
			// check the return value, not whether the item is null.
			NewUdfSetupTableItem = new UdfSetupTableItem();
			// The nested Name object is written without being assigned first. This line depends on
			// the service-side UdfSetupTableItem constructor having created Name. If Name were
			// null, a NullReferenceException would be thrown, and the MxException catch would not
			// handle it. The same applies to every nested field below.
			NewUdfSetupTableItem.Name.MustBeUserOrGroupKey = InternalUdfSetupTableItem.Name.MustBeUserOrGroupKey;
			NewUdfSetupTableItem.Name.MustBeUserKey = InternalUdfSetupTableItem.Name.MustBeUserKey;
			NewUdfSetupTableItem.Name.MaximumCharacters = InternalUdfSetupTableItem.Name.MaximumCharacters;
			NewUdfSetupTableItem.Name.MinimumCharacters = InternalUdfSetupTableItem.Name.MinimumCharacters;
			// Text-like fields such as Name copy fifteen properties: the four constraint values
			// (the two MustBe flags and the two character counts), Value, and ten properties
			// shared by every field. Those ten are Key, the two OptionList flags, Mandatory,
			// OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag.
			NewUdfSetupTableItem.Name.Value = InternalUdfSetupTableItem.Name.Value;
			NewUdfSetupTableItem.Name.Key = InternalUdfSetupTableItem.Name.Key;
			NewUdfSetupTableItem.Name.OptionListDefined = InternalUdfSetupTableItem.Name.OptionListDefined;
			NewUdfSetupTableItem.Name.OptionListExclusive = InternalUdfSetupTableItem.Name.OptionListExclusive;
			NewUdfSetupTableItem.Name.Mandatory = InternalUdfSetupTableItem.Name.Mandatory;
			NewUdfSetupTableItem.Name.OptionListId = InternalUdfSetupTableItem.Name.OptionListId;
			NewUdfSetupTableItem.Name.ResourceId = InternalUdfSetupTableItem.Name.ResourceId;
			NewUdfSetupTableItem.Name.Modifiable = InternalUdfSetupTableItem.Name.Modifiable;
			NewUdfSetupTableItem.Name.FieldLabel = InternalUdfSetupTableItem.Name.FieldLabel;
			NewUdfSetupTableItem.Name.FieldName = InternalUdfSetupTableItem.Name.FieldName;
			NewUdfSetupTableItem.Name.Tag = InternalUdfSetupTableItem.Name.Tag;
			// AlternateSortValue is copied with exactly the same fifteen properties, in the same
			// order, as Name.
			NewUdfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey = InternalUdfSetupTableItem.AlternateSortValue.MustBeUserOrGroupKey;
			NewUdfSetupTableItem.AlternateSortValue.MustBeUserKey = InternalUdfSetupTableItem.AlternateSortValue.MustBeUserKey;
			NewUdfSetupTableItem.AlternateSortValue.MaximumCharacters = InternalUdfSetupTableItem.AlternateSortValue.MaximumCharacters;
			NewUdfSetupTableItem.AlternateSortValue.MinimumCharacters = InternalUdfSetupTableItem.AlternateSortValue.MinimumCharacters;
			NewUdfSetupTableItem.AlternateSortValue.Value = InternalUdfSetupTableItem.AlternateSortValue.Value;
			NewUdfSetupTableItem.AlternateSortValue.Key = InternalUdfSetupTableItem.AlternateSortValue.Key;
			NewUdfSetupTableItem.AlternateSortValue.OptionListDefined = InternalUdfSetupTableItem.AlternateSortValue.OptionListDefined;
			NewUdfSetupTableItem.AlternateSortValue.OptionListExclusive = InternalUdfSetupTableItem.AlternateSortValue.OptionListExclusive;
			NewUdfSetupTableItem.AlternateSortValue.Mandatory = InternalUdfSetupTableItem.AlternateSortValue.Mandatory;
			NewUdfSetupTableItem.AlternateSortValue.OptionListId = InternalUdfSetupTableItem.AlternateSortValue.OptionListId;
			NewUdfSetupTableItem.AlternateSortValue.ResourceId = InternalUdfSetupTableItem.AlternateSortValue.ResourceId;
			NewUdfSetupTableItem.AlternateSortValue.Modifiable = InternalUdfSetupTableItem.AlternateSortValue.Modifiable;
			NewUdfSetupTableItem.AlternateSortValue.FieldLabel = InternalUdfSetupTableItem.AlternateSortValue.FieldLabel;
			NewUdfSetupTableItem.AlternateSortValue.FieldName = InternalUdfSetupTableItem.AlternateSortValue.FieldName;
			NewUdfSetupTableItem.AlternateSortValue.Tag = InternalUdfSetupTableItem.AlternateSortValue.Tag;
			// CreationDate has a different shape from the text fields. In place of the MustBe
			// flags and character limits, it carries NullPossible, TimeValue, DateValue and Value,
			// plus the ten shared properties.
			NewUdfSetupTableItem.CreationDate.NullPossible = InternalUdfSetupTableItem.CreationDate.NullPossible;
			NewUdfSetupTableItem.CreationDate.TimeValue = InternalUdfSetupTableItem.CreationDate.TimeValue;
			NewUdfSetupTableItem.CreationDate.DateValue = InternalUdfSetupTableItem.CreationDate.DateValue;
			NewUdfSetupTableItem.CreationDate.Value = InternalUdfSetupTableItem.CreationDate.Value;
			// This value is read from the MxDateTime type itself rather than from
			// InternalUdfSetupTableItem.CreationDate. So every item this method returns carries
			// the same pattern, whatever the internal field holds.
			NewUdfSetupTableItem.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewUdfSetupTableItem.CreationDate.Key = InternalUdfSetupTableItem.CreationDate.Key;
			NewUdfSetupTableItem.CreationDate.OptionListDefined = InternalUdfSetupTableItem.CreationDate.OptionListDefined;
			NewUdfSetupTableItem.CreationDate.OptionListExclusive = InternalUdfSetupTableItem.CreationDate.OptionListExclusive;
			NewUdfSetupTableItem.CreationDate.Mandatory = InternalUdfSetupTableItem.CreationDate.Mandatory;
			NewUdfSetupTableItem.CreationDate.OptionListId = InternalUdfSetupTableItem.CreationDate.OptionListId;
			NewUdfSetupTableItem.CreationDate.ResourceId = InternalUdfSetupTableItem.CreationDate.ResourceId;
			NewUdfSetupTableItem.CreationDate.Modifiable = InternalUdfSetupTableItem.CreationDate.Modifiable;
			NewUdfSetupTableItem.CreationDate.FieldLabel = InternalUdfSetupTableItem.CreationDate.FieldLabel;
			NewUdfSetupTableItem.CreationDate.FieldName = InternalUdfSetupTableItem.CreationDate.FieldName;
			NewUdfSetupTableItem.CreationDate.Tag = InternalUdfSetupTableItem.CreationDate.Tag;
			// Creator uses the same fifteen-property text layout as Name. Its character limits and
			// user-key flags are passed through unchanged, so the client can apply the same
			// constraints the library defines.
			NewUdfSetupTableItem.Creator.MustBeUserOrGroupKey = InternalUdfSetupTableItem.Creator.MustBeUserOrGroupKey;
			NewUdfSetupTableItem.Creator.MustBeUserKey = InternalUdfSetupTableItem.Creator.MustBeUserKey;
			NewUdfSetupTableItem.Creator.MaximumCharacters = InternalUdfSetupTableItem.Creator.MaximumCharacters;
			NewUdfSetupTableItem.Creator.MinimumCharacters = InternalUdfSetupTableItem.Creator.MinimumCharacters;
			NewUdfSetupTableItem.Creator.Value = InternalUdfSetupTableItem.Creator.Value;
			NewUdfSetupTableItem.Creator.Key = InternalUdfSetupTableItem.Creator.Key;
			NewUdfSetupTableItem.Creator.OptionListDefined = InternalUdfSetupTableItem.Creator.OptionListDefined;
			NewUdfSetupTableItem.Creator.OptionListExclusive = InternalUdfSetupTableItem.Creator.OptionListExclusive;
			NewUdfSetupTableItem.Creator.Mandatory = InternalUdfSetupTableItem.Creator.Mandatory;
			NewUdfSetupTableItem.Creator.OptionListId = InternalUdfSetupTableItem.Creator.OptionListId;
			NewUdfSetupTableItem.Creator.ResourceId = InternalUdfSetupTableItem.Creator.ResourceId;
			NewUdfSetupTableItem.Creator.Modifiable = InternalUdfSetupTableItem.Creator.Modifiable;
			NewUdfSetupTableItem.Creator.FieldLabel = InternalUdfSetupTableItem.Creator.FieldLabel;
			NewUdfSetupTableItem.Creator.FieldName = InternalUdfSetupTableItem.Creator.FieldName;
			NewUdfSetupTableItem.Creator.Tag = InternalUdfSetupTableItem.Creator.Tag;
			// RequestedBy is copied with the same text layout as Creator and Name.
			NewUdfSetupTableItem.RequestedBy.MustBeUserOrGroupKey = InternalUdfSetupTableItem.RequestedBy.MustBeUserOrGroupKey;
			NewUdfSetupTableItem.RequestedBy.MustBeUserKey = InternalUdfSetupTableItem.RequestedBy.MustBeUserKey;
			NewUdfSetupTableItem.RequestedBy.MaximumCharacters = InternalUdfSetupTableItem.RequestedBy.MaximumCharacters;
			NewUdfSetupTableItem.RequestedBy.MinimumCharacters = InternalUdfSetupTableItem.RequestedBy.MinimumCharacters;
			NewUdfSetupTableItem.RequestedBy.Value = InternalUdfSetupTableItem.RequestedBy.Value;
			NewUdfSetupTableItem.RequestedBy.Key = InternalUdfSetupTableItem.RequestedBy.Key;
			NewUdfSetupTableItem.RequestedBy.OptionListDefined = InternalUdfSetupTableItem.RequestedBy.OptionListDefined;
			NewUdfSetupTableItem.RequestedBy.OptionListExclusive = InternalUdfSetupTableItem.RequestedBy.OptionListExclusive;
			NewUdfSetupTableItem.RequestedBy.Mandatory = InternalUdfSetupTableItem.RequestedBy.Mandatory;
			NewUdfSetupTableItem.RequestedBy.OptionListId = InternalUdfSetupTableItem.RequestedBy.OptionListId;
			NewUdfSetupTableItem.RequestedBy.ResourceId = InternalUdfSetupTableItem.RequestedBy.ResourceId;
			NewUdfSetupTableItem.RequestedBy.Modifiable = InternalUdfSetupTableItem.RequestedBy.Modifiable;
			NewUdfSetupTableItem.RequestedBy.FieldLabel = InternalUdfSetupTableItem.RequestedBy.FieldLabel;
			NewUdfSetupTableItem.RequestedBy.FieldName = InternalUdfSetupTableItem.RequestedBy.FieldName;
			NewUdfSetupTableItem.RequestedBy.Tag = InternalUdfSetupTableItem.RequestedBy.Tag;
			// IsSystemField and IsInactive (just below) have no MustBe flags and no character
			// limits. For each of them only Value and the ten shared properties are copied, which
			// makes eleven assignments per field.
			NewUdfSetupTableItem.IsSystemField.Value = InternalUdfSetupTableItem.IsSystemField.Value;
			NewUdfSetupTableItem.IsSystemField.Key = InternalUdfSetupTableItem.IsSystemField.Key;
			NewUdfSetupTableItem.IsSystemField.OptionListDefined = InternalUdfSetupTableItem.IsSystemField.OptionListDefined;
			NewUdfSetupTableItem.IsSystemField.OptionListExclusive = InternalUdfSetupTableItem.IsSystemField.OptionListExclusive;
			NewUdfSetupTableItem.IsSystemField.Mandatory = InternalUdfSetupTableItem.IsSystemField.Mandatory;
			NewUdfSetupTableItem.IsSystemField.OptionListId = InternalUdfSetupTableItem.IsSystemField.OptionListId;
			NewUdfSetupTableItem.IsSystemField.ResourceId = InternalUdfSetupTableItem.IsSystemField.ResourceId;
			NewUdfSetupTableItem.IsSystemField.Modifiable = InternalUdfSetupTableItem.IsSystemField.Modifiable;
			NewUdfSetupTableItem.IsSystemField.FieldLabel = InternalUdfSetupTableItem.IsSystemField.FieldLabel;
			NewUdfSetupTableItem.IsSystemField.FieldName = InternalUdfSetupTableItem.IsSystemField.FieldName;
			NewUdfSetupTableItem.IsSystemField.Tag = InternalUdfSetupTableItem.IsSystemField.Tag;
			// IsInactive is copied with the same eleven properties as IsSystemField.
			NewUdfSetupTableItem.IsInactive.Value = InternalUdfSetupTableItem.IsInactive.Value;
			NewUdfSetupTableItem.IsInactive.Key = InternalUdfSetupTableItem.IsInactive.Key;
			NewUdfSetupTableItem.IsInactive.OptionListDefined = InternalUdfSetupTableItem.IsInactive.OptionListDefined;
			NewUdfSetupTableItem.IsInactive.OptionListExclusive = InternalUdfSetupTableItem.IsInactive.OptionListExclusive;
			NewUdfSetupTableItem.IsInactive.Mandatory = InternalUdfSetupTableItem.IsInactive.Mandatory;
			NewUdfSetupTableItem.IsInactive.OptionListId = InternalUdfSetupTableItem.IsInactive.OptionListId;
			NewUdfSetupTableItem.IsInactive.ResourceId = InternalUdfSetupTableItem.IsInactive.ResourceId;
			NewUdfSetupTableItem.IsInactive.Modifiable = InternalUdfSetupTableItem.IsInactive.Modifiable;
			NewUdfSetupTableItem.IsInactive.FieldLabel = InternalUdfSetupTableItem.IsInactive.FieldLabel;
			NewUdfSetupTableItem.IsInactive.FieldName = InternalUdfSetupTableItem.IsInactive.FieldName;
			NewUdfSetupTableItem.IsInactive.Tag = InternalUdfSetupTableItem.IsInactive.Tag;
			// Owner and ReadAccess return to the fifteen-property text layout. Their
			// MustBeUserOrGroupKey and MustBeUserKey flags are copied as-is, so whatever user or
			// group rule the library sets reaches the client unchanged.
			NewUdfSetupTableItem.Owner.MustBeUserOrGroupKey = InternalUdfSetupTableItem.Owner.MustBeUserOrGroupKey;
			NewUdfSetupTableItem.Owner.MustBeUserKey = InternalUdfSetupTableItem.Owner.MustBeUserKey;
			NewUdfSetupTableItem.Owner.MaximumCharacters = InternalUdfSetupTableItem.Owner.MaximumCharacters;
			NewUdfSetupTableItem.Owner.MinimumCharacters = InternalUdfSetupTableItem.Owner.MinimumCharacters;
			NewUdfSetupTableItem.Owner.Value = InternalUdfSetupTableItem.Owner.Value;
			NewUdfSetupTableItem.Owner.Key = InternalUdfSetupTableItem.Owner.Key;
			NewUdfSetupTableItem.Owner.OptionListDefined = InternalUdfSetupTableItem.Owner.OptionListDefined;
			NewUdfSetupTableItem.Owner.OptionListExclusive = InternalUdfSetupTableItem.Owner.OptionListExclusive;
			NewUdfSetupTableItem.Owner.Mandatory = InternalUdfSetupTableItem.Owner.Mandatory;
			NewUdfSetupTableItem.Owner.OptionListId = InternalUdfSetupTableItem.Owner.OptionListId;
			NewUdfSetupTableItem.Owner.ResourceId = InternalUdfSetupTableItem.Owner.ResourceId;
			NewUdfSetupTableItem.Owner.Modifiable = InternalUdfSetupTableItem.Owner.Modifiable;
			NewUdfSetupTableItem.Owner.FieldLabel = InternalUdfSetupTableItem.Owner.FieldLabel;
			NewUdfSetupTableItem.Owner.FieldName = InternalUdfSetupTableItem.Owner.FieldName;
			NewUdfSetupTableItem.Owner.Tag = InternalUdfSetupTableItem.Owner.Tag;
			// ReadAccess is copied with the same text layout as Owner.
			NewUdfSetupTableItem.ReadAccess.MustBeUserOrGroupKey = InternalUdfSetupTableItem.ReadAccess.MustBeUserOrGroupKey;
			NewUdfSetupTableItem.ReadAccess.MustBeUserKey = InternalUdfSetupTableItem.ReadAccess.MustBeUserKey;
			NewUdfSetupTableItem.ReadAccess.MaximumCharacters = InternalUdfSetupTableItem.ReadAccess.MaximumCharacters;
			NewUdfSetupTableItem.ReadAccess.MinimumCharacters = InternalUdfSetupTableItem.ReadAccess.MinimumCharacters;
			NewUdfSetupTableItem.ReadAccess.Value = InternalUdfSetupTableItem.ReadAccess.Value;
			NewUdfSetupTableItem.ReadAccess.Key = InternalUdfSetupTableItem.ReadAccess.Key;
			NewUdfSetupTableItem.ReadAccess.OptionListDefined = InternalUdfSetupTableItem.ReadAccess.OptionListDefined;
			NewUdfSetupTableItem.ReadAccess.OptionListExclusive = InternalUdfSetupTableItem.ReadAccess.OptionListExclusive;
			NewUdfSetupTableItem.ReadAccess.Mandatory = InternalUdfSetupTableItem.ReadAccess.Mandatory;
			NewUdfSetupTableItem.ReadAccess.OptionListId = InternalUdfSetupTableItem.ReadAccess.OptionListId;
			NewUdfSetupTableItem.ReadAccess.ResourceId = InternalUdfSetupTableItem.ReadAccess.ResourceId;
			NewUdfSetupTableItem.ReadAccess.Modifiable = InternalUdfSetupTableItem.ReadAccess.Modifiable;
			NewUdfSetupTableItem.ReadAccess.FieldLabel = InternalUdfSetupTableItem.ReadAccess.FieldLabel;
			NewUdfSetupTableItem.ReadAccess.FieldName = InternalUdfSetupTableItem.ReadAccess.FieldName;
			NewUdfSetupTableItem.ReadAccess.Tag = InternalUdfSetupTableItem.ReadAccess.Tag;

			// The item's own Key is copied after all nine nested fields. If the copy was
			// interrupted earlier, this top-level Key would keep the service type's default rather
			// than the internal value.
			NewUdfSetupTableItem.Key = InternalUdfSetupTableItem.Key;

		}
		catch (Valraria.Data.MxException ex)
		{
			// This is the only failure path the method handles. It marks the result as false so
			// that callers can tell success apart from an item that was only partly filled.
			success = false;
			// A fresh ErrorMessage is created here because errMsg was set to null at the start and
			// is not allocated anywhere else.
			errMsg = new ErrorMessage();
			// The exception's ErrorDetail maps to Detail, and its ErrorMessage maps to Message. No
			// other data from the exception, such as the stack trace, is copied into the response.
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}

		// The value returned is true unless the catch ran. Because errMsg and the item are out
		// parameters, they are sent alongside this value whether or not it is true.
		return success;
	}
}
