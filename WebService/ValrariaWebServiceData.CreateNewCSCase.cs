/*
 * Builds a new CSCase for a web-service caller. It constructs a data-layer Valraria.Data.CSCase,
 * then copies every field object it exposes onto a freshly constructed CSCase, which goes back
 * through an out parameter. Each field's current Value travels with its metadata: limits,
 * option-list settings, Mandatory and Modifiable flags, label, name, resource id and tag. The
 * method takes no input, so the result reflects only what the two constructors produce, plus one
 * shared static date pattern. A bool return and an ErrorMessage out parameter report an
 * MxException raised while constructing or copying; other exceptions are not caught here.
 */
using System;
using System.Web;
using Valraria.Data;
using System.Web.Services;
using System.Xml.Serialization;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Exposed as a web method with no inputs. Both results travel back as out parameters, which
    /// are serialized into the SOAP response alongside the bool. A true return means the copy ran
    /// to the end and errMsg is null. False means an MxException stopped the work and errMsg holds
    /// its detail and message.
    /// </summary>
    [WebMethod]
    public bool CreateNewCSCase(out CSCase NewCSCase, out ErrorMessage errMsg)
    {
        // Starts as success. Only the MxException handler turns it to false, so any run that
        // reaches the end of the copy reports true.
        bool returnValue = true;
        // C# requires both out parameters to be assigned on every path, including the catch
        // branch. Setting them to null up front satisfies that, and it also means a failure before
        // the new case is created returns NewCSCase as null.
        NewCSCase = null;
        // errMsg stays null unless the handler below fills it, so on success the caller receives
        // no ErrorMessage object at all.
        errMsg = null;

        // The try covers both constructors and the entire copy. An MxException thrown by either
        // constructor, or by any property getter or setter below, lands in the same handler.
        try
        {
            // The data-layer object is the source of every copied value and is created first. If
            // its constructor throws, NewCSCase has not yet been replaced and is still null on
            // return. The object is neither returned nor stored, so it becomes unreachable when
            // the method ends.
            Valraria.Data.CSCase myCSCase = new Valraria.Data.CSCase();

            // Every assignment below writes through a sub-object of this instance, such as
            // NewCSCase.CaseNumber, without creating it, so the CSCase constructor must already
            // populate each one. A null sub-object would throw NullReferenceException, which the
            // MxException handler does not catch. Because NewCSCase is assigned here, before any
            // copying, a later MxException returns a partly filled case to the caller.
            NewCSCase = new CSCase();

		    // Fields with character limits are copied as fifteen properties. First come the two
		    // MustBeUser flags, MaximumCharacters, MinimumCharacters and Value. Then come the ten
		    // properties shared by every field shape, Key through Tag. The same order repeats for
		    // each such field below. Any property left out keeps whatever the web-service
		    // constructor set, and the caller cannot tell it apart from a copied one.
		    NewCSCase.CaseNumber.MustBeUserOrGroupKey = myCSCase.CaseNumber.MustBeUserOrGroupKey;
		    NewCSCase.CaseNumber.MustBeUserKey = myCSCase.CaseNumber.MustBeUserKey;
		    // MaximumCharacters and MinimumCharacters are copied one at a time. Nothing here
		    // checks that the minimum does not exceed the maximum, so the pair arrives exactly as
		    // the data layer reports it.
		    NewCSCase.CaseNumber.MaximumCharacters = myCSCase.CaseNumber.MaximumCharacters;
		    NewCSCase.CaseNumber.MinimumCharacters = myCSCase.CaseNumber.MinimumCharacters;
		    // Value is whatever the freshly built data-layer object holds, because nothing loads
		    // or assigns data between its construction and this copy.
		    NewCSCase.CaseNumber.Value = myCSCase.CaseNumber.Value;
		    NewCSCase.CaseNumber.Key = myCSCase.CaseNumber.Key;
		    // OptionListDefined and OptionListExclusive are copied together with OptionListId a
		    // few lines down, so the caller receives all three option-list settings for the field
		    // at once.
		    NewCSCase.CaseNumber.OptionListDefined = myCSCase.CaseNumber.OptionListDefined;
		    NewCSCase.CaseNumber.OptionListExclusive = myCSCase.CaseNumber.OptionListExclusive;
		    // Mandatory and Modifiable are passed on as flags only; this method enforces neither
		    // of them.
		    NewCSCase.CaseNumber.Mandatory = myCSCase.CaseNumber.Mandatory;
		    NewCSCase.CaseNumber.OptionListId = myCSCase.CaseNumber.OptionListId;
		    // ResourceId and FieldLabel are copied as separate properties. No label is resolved
		    // from the resource id here, so the caller receives both as they stand.
		    NewCSCase.CaseNumber.ResourceId = myCSCase.CaseNumber.ResourceId;
		    NewCSCase.CaseNumber.Modifiable = myCSCase.CaseNumber.Modifiable;
		    NewCSCase.CaseNumber.FieldLabel = myCSCase.CaseNumber.FieldLabel;
		    NewCSCase.CaseNumber.FieldName = myCSCase.CaseNumber.FieldName;
		    NewCSCase.CaseNumber.Tag = myCSCase.CaseNumber.Tag;

		    // Fields with a numeric range use a thirteen-property shape: Value, MaximumValue and
		    // MinimumValue, then the same ten shared properties. Value is copied before its
		    // bounds, and this method performs no comparison between them, so whatever the data
		    // layer holds for each is handed on unchanged.
		    NewCSCase.RecordId.Value = myCSCase.RecordId.Value;
		    NewCSCase.RecordId.MaximumValue = myCSCase.RecordId.MaximumValue;
		    NewCSCase.RecordId.MinimumValue = myCSCase.RecordId.MinimumValue;
		    NewCSCase.RecordId.Key = myCSCase.RecordId.Key;
		    NewCSCase.RecordId.OptionListDefined = myCSCase.RecordId.OptionListDefined;
		    NewCSCase.RecordId.OptionListExclusive = myCSCase.RecordId.OptionListExclusive;
		    NewCSCase.RecordId.Mandatory = myCSCase.RecordId.Mandatory;
		    NewCSCase.RecordId.OptionListId = myCSCase.RecordId.OptionListId;
		    NewCSCase.RecordId.ResourceId = myCSCase.RecordId.ResourceId;
		    NewCSCase.RecordId.Modifiable = myCSCase.RecordId.Modifiable;
		    NewCSCase.RecordId.FieldLabel = myCSCase.RecordId.FieldLabel;
		    NewCSCase.RecordId.FieldName = myCSCase.RecordId.FieldName;
		    NewCSCase.RecordId.Tag = myCSCase.RecordId.Tag;

		    // CaseId follows the character-limited shape used for CaseNumber. The two are copied
		    // independently, and no code here relates one to the other.
		    NewCSCase.CaseId.MustBeUserOrGroupKey = myCSCase.CaseId.MustBeUserOrGroupKey;
		    NewCSCase.CaseId.MustBeUserKey = myCSCase.CaseId.MustBeUserKey;
		    NewCSCase.CaseId.MaximumCharacters = myCSCase.CaseId.MaximumCharacters;
		    NewCSCase.CaseId.MinimumCharacters = myCSCase.CaseId.MinimumCharacters;
		    NewCSCase.CaseId.Value = myCSCase.CaseId.Value;
		    NewCSCase.CaseId.Key = myCSCase.CaseId.Key;
		    NewCSCase.CaseId.OptionListDefined = myCSCase.CaseId.OptionListDefined;
		    NewCSCase.CaseId.OptionListExclusive = myCSCase.CaseId.OptionListExclusive;
		    NewCSCase.CaseId.Mandatory = myCSCase.CaseId.Mandatory;
		    NewCSCase.CaseId.OptionListId = myCSCase.CaseId.OptionListId;
		    NewCSCase.CaseId.ResourceId = myCSCase.CaseId.ResourceId;
		    NewCSCase.CaseId.Modifiable = myCSCase.CaseId.Modifiable;
		    NewCSCase.CaseId.FieldLabel = myCSCase.CaseId.FieldLabel;
		    NewCSCase.CaseId.FieldName = myCSCase.CaseId.FieldName;
		    NewCSCase.CaseId.Tag = myCSCase.CaseId.Tag;

		    // ClientId and ClientNumber below use different shapes. ClientId carries character
		    // limits and the two MustBeUser flags, while ClientNumber carries MaximumValue and
		    // MinimumValue. Each is copied in its own shape, and neither is computed from the
		    // other.
		    NewCSCase.ClientId.MustBeUserOrGroupKey = myCSCase.ClientId.MustBeUserOrGroupKey;
		    NewCSCase.ClientId.MustBeUserKey = myCSCase.ClientId.MustBeUserKey;
		    NewCSCase.ClientId.MaximumCharacters = myCSCase.ClientId.MaximumCharacters;
		    NewCSCase.ClientId.MinimumCharacters = myCSCase.ClientId.MinimumCharacters;
		    NewCSCase.ClientId.Value = myCSCase.ClientId.Value;
		    NewCSCase.ClientId.Key = myCSCase.ClientId.Key;
		    NewCSCase.ClientId.OptionListDefined = myCSCase.ClientId.OptionListDefined;
		    NewCSCase.ClientId.OptionListExclusive = myCSCase.ClientId.OptionListExclusive;
		    NewCSCase.ClientId.Mandatory = myCSCase.ClientId.Mandatory;
		    NewCSCase.ClientId.OptionListId = myCSCase.ClientId.OptionListId;
		    NewCSCase.ClientId.ResourceId = myCSCase.ClientId.ResourceId;
		    NewCSCase.ClientId.Modifiable = myCSCase.ClientId.Modifiable;
		    NewCSCase.ClientId.FieldLabel = myCSCase.ClientId.FieldLabel;
		    NewCSCase.ClientId.FieldName = myCSCase.ClientId.FieldName;
		    NewCSCase.ClientId.Tag = myCSCase.ClientId.Tag;

		    // Numeric-range copy in the same thirteen-property order as RecordId. Keeping that
		    // order aligned across groups makes a missing assignment easy to spot when groups are
		    // compared side by side.
		    NewCSCase.ClientNumber.Value = myCSCase.ClientNumber.Value;
		    NewCSCase.ClientNumber.MaximumValue = myCSCase.ClientNumber.MaximumValue;
		    NewCSCase.ClientNumber.MinimumValue = myCSCase.ClientNumber.MinimumValue;
		    NewCSCase.ClientNumber.Key = myCSCase.ClientNumber.Key;
		    NewCSCase.ClientNumber.OptionListDefined = myCSCase.ClientNumber.OptionListDefined;
		    NewCSCase.ClientNumber.OptionListExclusive = myCSCase.ClientNumber.OptionListExclusive;
		    NewCSCase.ClientNumber.Mandatory = myCSCase.ClientNumber.Mandatory;
		    NewCSCase.ClientNumber.OptionListId = myCSCase.ClientNumber.OptionListId;
		    NewCSCase.ClientNumber.ResourceId = myCSCase.ClientNumber.ResourceId;
		    NewCSCase.ClientNumber.Modifiable = myCSCase.ClientNumber.Modifiable;
		    NewCSCase.ClientNumber.FieldLabel = myCSCase.ClientNumber.FieldLabel;
		    NewCSCase.ClientNumber.FieldName = myCSCase.ClientNumber.FieldName;
		    NewCSCase.ClientNumber.Tag = myCSCase.ClientNumber.Tag;

		    // ContactKey is copied with the character-limited shape. ContactName further down is a
		    // separate field of the same shape and gets its own copy, so if either field gains or
		    // loses a property, both groups must be edited by hand.
		    NewCSCase.ContactKey.MustBeUserOrGroupKey = myCSCase.ContactKey.MustBeUserOrGroupKey;
		    NewCSCase.ContactKey.MustBeUserKey = myCSCase.ContactKey.MustBeUserKey;
		    NewCSCase.ContactKey.MaximumCharacters = myCSCase.ContactKey.MaximumCharacters;
		    NewCSCase.ContactKey.MinimumCharacters = myCSCase.ContactKey.MinimumCharacters;
		    NewCSCase.ContactKey.Value = myCSCase.ContactKey.Value;
		    NewCSCase.ContactKey.Key = myCSCase.ContactKey.Key;
		    NewCSCase.ContactKey.OptionListDefined = myCSCase.ContactKey.OptionListDefined;
		    NewCSCase.ContactKey.OptionListExclusive = myCSCase.ContactKey.OptionListExclusive;
		    NewCSCase.ContactKey.Mandatory = myCSCase.ContactKey.Mandatory;
		    NewCSCase.ContactKey.OptionListId = myCSCase.ContactKey.OptionListId;
		    NewCSCase.ContactKey.ResourceId = myCSCase.ContactKey.ResourceId;
		    NewCSCase.ContactKey.Modifiable = myCSCase.ContactKey.Modifiable;
		    NewCSCase.ContactKey.FieldLabel = myCSCase.ContactKey.FieldLabel;
		    NewCSCase.ContactKey.FieldName = myCSCase.ContactKey.FieldName;
		    NewCSCase.ContactKey.Tag = myCSCase.ContactKey.Tag;

		    // Status is a numeric-range field, while StatusName near the end is character-limited.
		    // The method copies each as it stands and does not look up one from the other.
		    NewCSCase.Status.Value = myCSCase.Status.Value;
		    NewCSCase.Status.MaximumValue = myCSCase.Status.MaximumValue;
		    NewCSCase.Status.MinimumValue = myCSCase.Status.MinimumValue;
		    NewCSCase.Status.Key = myCSCase.Status.Key;
		    NewCSCase.Status.OptionListDefined = myCSCase.Status.OptionListDefined;
		    NewCSCase.Status.OptionListExclusive = myCSCase.Status.OptionListExclusive;
		    NewCSCase.Status.Mandatory = myCSCase.Status.Mandatory;
		    NewCSCase.Status.OptionListId = myCSCase.Status.OptionListId;
		    NewCSCase.Status.ResourceId = myCSCase.Status.ResourceId;
		    NewCSCase.Status.Modifiable = myCSCase.Status.Modifiable;
		    NewCSCase.Status.FieldLabel = myCSCase.Status.FieldLabel;
		    NewCSCase.Status.FieldName = myCSCase.Status.FieldName;
		    NewCSCase.Status.Tag = myCSCase.Status.Tag;

		    // Description uses the character-limited shape. Its MaximumCharacters and
		    // MinimumCharacters reach the caller as the data layer reports them, so a client that
		    // wants the length limits finds them on the returned field.
		    NewCSCase.Description.MustBeUserOrGroupKey = myCSCase.Description.MustBeUserOrGroupKey;
		    NewCSCase.Description.MustBeUserKey = myCSCase.Description.MustBeUserKey;
		    NewCSCase.Description.MaximumCharacters = myCSCase.Description.MaximumCharacters;
		    NewCSCase.Description.MinimumCharacters = myCSCase.Description.MinimumCharacters;
		    NewCSCase.Description.Value = myCSCase.Description.Value;
		    NewCSCase.Description.Key = myCSCase.Description.Key;
		    NewCSCase.Description.OptionListDefined = myCSCase.Description.OptionListDefined;
		    NewCSCase.Description.OptionListExclusive = myCSCase.Description.OptionListExclusive;
		    NewCSCase.Description.Mandatory = myCSCase.Description.Mandatory;
		    NewCSCase.Description.OptionListId = myCSCase.Description.OptionListId;
		    NewCSCase.Description.ResourceId = myCSCase.Description.ResourceId;
		    NewCSCase.Description.Modifiable = myCSCase.Description.Modifiable;
		    NewCSCase.Description.FieldLabel = myCSCase.Description.FieldLabel;
		    NewCSCase.Description.FieldName = myCSCase.Description.FieldName;
		    NewCSCase.Description.Tag = myCSCase.Description.Tag;

		    // Decimal fields have a fourteen-property shape: DecimalPlaces, MaximumValue,
		    // MinimumValue and Value, then the ten shared properties. Fee, BillingRate and
		    // BillableTime are the only fields copied with this shape. Unlike the numeric-range
		    // groups, the bounds come before Value here; this method does not compare the two.
		    NewCSCase.Fee.DecimalPlaces = myCSCase.Fee.DecimalPlaces;
		    NewCSCase.Fee.MaximumValue = myCSCase.Fee.MaximumValue;
		    NewCSCase.Fee.MinimumValue = myCSCase.Fee.MinimumValue;
		    // As with the other shapes, Value is the default the data-layer constructor produced,
		    // since no data is loaded in between.
		    NewCSCase.Fee.Value = myCSCase.Fee.Value;
		    NewCSCase.Fee.Key = myCSCase.Fee.Key;
		    NewCSCase.Fee.OptionListDefined = myCSCase.Fee.OptionListDefined;
		    NewCSCase.Fee.OptionListExclusive = myCSCase.Fee.OptionListExclusive;
		    NewCSCase.Fee.Mandatory = myCSCase.Fee.Mandatory;
		    NewCSCase.Fee.OptionListId = myCSCase.Fee.OptionListId;
		    NewCSCase.Fee.ResourceId = myCSCase.Fee.ResourceId;
		    NewCSCase.Fee.Modifiable = myCSCase.Fee.Modifiable;
		    NewCSCase.Fee.FieldLabel = myCSCase.Fee.FieldLabel;
		    NewCSCase.Fee.FieldName = myCSCase.Fee.FieldName;
		    NewCSCase.Fee.Tag = myCSCase.Fee.Tag;

		    // CaseOwner, Creator, ModifiedBy, AssignedTo and ResolvedBy form a run of
		    // character-limited fields. Their MustBeUserOrGroupKey and MustBeUserKey flags are
		    // copied like any other property; this method neither reads nor enforces them.
		    NewCSCase.CaseOwner.MustBeUserOrGroupKey = myCSCase.CaseOwner.MustBeUserOrGroupKey;
		    NewCSCase.CaseOwner.MustBeUserKey = myCSCase.CaseOwner.MustBeUserKey;
		    NewCSCase.CaseOwner.MaximumCharacters = myCSCase.CaseOwner.MaximumCharacters;
		    NewCSCase.CaseOwner.MinimumCharacters = myCSCase.CaseOwner.MinimumCharacters;
		    NewCSCase.CaseOwner.Value = myCSCase.CaseOwner.Value;
		    NewCSCase.CaseOwner.Key = myCSCase.CaseOwner.Key;
		    NewCSCase.CaseOwner.OptionListDefined = myCSCase.CaseOwner.OptionListDefined;
		    NewCSCase.CaseOwner.OptionListExclusive = myCSCase.CaseOwner.OptionListExclusive;
		    NewCSCase.CaseOwner.Mandatory = myCSCase.CaseOwner.Mandatory;
		    NewCSCase.CaseOwner.OptionListId = myCSCase.CaseOwner.OptionListId;
		    NewCSCase.CaseOwner.ResourceId = myCSCase.CaseOwner.ResourceId;
		    NewCSCase.CaseOwner.Modifiable = myCSCase.CaseOwner.Modifiable;
		    NewCSCase.CaseOwner.FieldLabel = myCSCase.CaseOwner.FieldLabel;
		    NewCSCase.CaseOwner.FieldName = myCSCase.CaseOwner.FieldName;
		    NewCSCase.CaseOwner.Tag = myCSCase.CaseOwner.Tag;

		    // Creator is copied in full, all fifteen properties. Its Value at this point is
		    // whatever the data-layer constructor placed there.
		    NewCSCase.Creator.MustBeUserOrGroupKey = myCSCase.Creator.MustBeUserOrGroupKey;
		    NewCSCase.Creator.MustBeUserKey = myCSCase.Creator.MustBeUserKey;
		    NewCSCase.Creator.MaximumCharacters = myCSCase.Creator.MaximumCharacters;
		    NewCSCase.Creator.MinimumCharacters = myCSCase.Creator.MinimumCharacters;
		    NewCSCase.Creator.Value = myCSCase.Creator.Value;
		    NewCSCase.Creator.Key = myCSCase.Creator.Key;
		    NewCSCase.Creator.OptionListDefined = myCSCase.Creator.OptionListDefined;
		    NewCSCase.Creator.OptionListExclusive = myCSCase.Creator.OptionListExclusive;
		    NewCSCase.Creator.Mandatory = myCSCase.Creator.Mandatory;
		    NewCSCase.Creator.OptionListId = myCSCase.Creator.OptionListId;
		    NewCSCase.Creator.ResourceId = myCSCase.Creator.ResourceId;
		    NewCSCase.Creator.Modifiable = myCSCase.Creator.Modifiable;
		    NewCSCase.Creator.FieldLabel = myCSCase.Creator.FieldLabel;
		    NewCSCase.Creator.FieldName = myCSCase.Creator.FieldName;
		    NewCSCase.Creator.Tag = myCSCase.Creator.Tag;

		    // ModifiedBy and LastModifyDate, further down, are copied separately, and nothing here
		    // sets either one from the other.
		    NewCSCase.ModifiedBy.MustBeUserOrGroupKey = myCSCase.ModifiedBy.MustBeUserOrGroupKey;
		    NewCSCase.ModifiedBy.MustBeUserKey = myCSCase.ModifiedBy.MustBeUserKey;
		    NewCSCase.ModifiedBy.MaximumCharacters = myCSCase.ModifiedBy.MaximumCharacters;
		    NewCSCase.ModifiedBy.MinimumCharacters = myCSCase.ModifiedBy.MinimumCharacters;
		    NewCSCase.ModifiedBy.Value = myCSCase.ModifiedBy.Value;
		    NewCSCase.ModifiedBy.Key = myCSCase.ModifiedBy.Key;
		    NewCSCase.ModifiedBy.OptionListDefined = myCSCase.ModifiedBy.OptionListDefined;
		    NewCSCase.ModifiedBy.OptionListExclusive = myCSCase.ModifiedBy.OptionListExclusive;
		    NewCSCase.ModifiedBy.Mandatory = myCSCase.ModifiedBy.Mandatory;
		    NewCSCase.ModifiedBy.OptionListId = myCSCase.ModifiedBy.OptionListId;
		    NewCSCase.ModifiedBy.ResourceId = myCSCase.ModifiedBy.ResourceId;
		    NewCSCase.ModifiedBy.Modifiable = myCSCase.ModifiedBy.Modifiable;
		    NewCSCase.ModifiedBy.FieldLabel = myCSCase.ModifiedBy.FieldLabel;
		    NewCSCase.ModifiedBy.FieldName = myCSCase.ModifiedBy.FieldName;
		    NewCSCase.ModifiedBy.Tag = myCSCase.ModifiedBy.Tag;

		    // AssignedTo keeps the same fifteen-property order. Adding a property to the
		    // character-limited field class means adding a line here and in every other group of
		    // this shape.
		    NewCSCase.AssignedTo.MustBeUserOrGroupKey = myCSCase.AssignedTo.MustBeUserOrGroupKey;
		    NewCSCase.AssignedTo.MustBeUserKey = myCSCase.AssignedTo.MustBeUserKey;
		    NewCSCase.AssignedTo.MaximumCharacters = myCSCase.AssignedTo.MaximumCharacters;
		    NewCSCase.AssignedTo.MinimumCharacters = myCSCase.AssignedTo.MinimumCharacters;
		    NewCSCase.AssignedTo.Value = myCSCase.AssignedTo.Value;
		    NewCSCase.AssignedTo.Key = myCSCase.AssignedTo.Key;
		    NewCSCase.AssignedTo.OptionListDefined = myCSCase.AssignedTo.OptionListDefined;
		    NewCSCase.AssignedTo.OptionListExclusive = myCSCase.AssignedTo.OptionListExclusive;
		    NewCSCase.AssignedTo.Mandatory = myCSCase.AssignedTo.Mandatory;
		    NewCSCase.AssignedTo.OptionListId = myCSCase.AssignedTo.OptionListId;
		    NewCSCase.AssignedTo.ResourceId = myCSCase.AssignedTo.ResourceId;
		    NewCSCase.AssignedTo.Modifiable = myCSCase.AssignedTo.Modifiable;
		    NewCSCase.AssignedTo.FieldLabel = myCSCase.AssignedTo.FieldLabel;
		    NewCSCase.AssignedTo.FieldName = myCSCase.AssignedTo.FieldName;
		    NewCSCase.AssignedTo.Tag = myCSCase.AssignedTo.Tag;

		    // ResolvedBy and ResolvedDate are separate field objects, each copied from its own
		    // data-layer counterpart.
		    NewCSCase.ResolvedBy.MustBeUserOrGroupKey = myCSCase.ResolvedBy.MustBeUserOrGroupKey;
		    NewCSCase.ResolvedBy.MustBeUserKey = myCSCase.ResolvedBy.MustBeUserKey;
		    NewCSCase.ResolvedBy.MaximumCharacters = myCSCase.ResolvedBy.MaximumCharacters;
		    NewCSCase.ResolvedBy.MinimumCharacters = myCSCase.ResolvedBy.MinimumCharacters;
		    NewCSCase.ResolvedBy.Value = myCSCase.ResolvedBy.Value;
		    NewCSCase.ResolvedBy.Key = myCSCase.ResolvedBy.Key;
		    NewCSCase.ResolvedBy.OptionListDefined = myCSCase.ResolvedBy.OptionListDefined;
		    NewCSCase.ResolvedBy.OptionListExclusive = myCSCase.ResolvedBy.OptionListExclusive;
		    NewCSCase.ResolvedBy.Mandatory = myCSCase.ResolvedBy.Mandatory;
		    NewCSCase.ResolvedBy.OptionListId = myCSCase.ResolvedBy.OptionListId;
		    NewCSCase.ResolvedBy.ResourceId = myCSCase.ResolvedBy.ResourceId;
		    NewCSCase.ResolvedBy.Modifiable = myCSCase.ResolvedBy.Modifiable;
		    NewCSCase.ResolvedBy.FieldLabel = myCSCase.ResolvedBy.FieldLabel;
		    NewCSCase.ResolvedBy.FieldName = myCSCase.ResolvedBy.FieldName;
		    NewCSCase.ResolvedBy.Tag = myCSCase.ResolvedBy.Tag;

		    // Date fields have their own shape: NullPossible, TimeValue, DateValue, Value and the
		    // pattern, then the ten shared properties. DeadlineDate, CreationDate, LastModifyDate
		    // and ResolvedDate are the only fields of this shape, and all four are copied the same
		    // way.
		    NewCSCase.DeadlineDate.NullPossible = myCSCase.DeadlineDate.NullPossible;
		    // TimeValue, DateValue and Value are copied as three separate assignments. The method
		    // does not rebuild Value from the date and time parts, so the caller receives all
		    // three exactly as the data-layer object exposes them.
		    NewCSCase.DeadlineDate.TimeValue = myCSCase.DeadlineDate.TimeValue;
		    NewCSCase.DeadlineDate.DateValue = myCSCase.DeadlineDate.DateValue;
		    NewCSCase.DeadlineDate.Value = myCSCase.DeadlineDate.Value;
		    // The pattern is not read from the data-layer field. It comes from the static
		    // Valraria.Data.MxDateTime.MxDateTimePattern, so all four date fields always get the
		    // same pattern and it cannot differ per field.
		    NewCSCase.DeadlineDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		    NewCSCase.DeadlineDate.Key = myCSCase.DeadlineDate.Key;
		    NewCSCase.DeadlineDate.OptionListDefined = myCSCase.DeadlineDate.OptionListDefined;
		    NewCSCase.DeadlineDate.OptionListExclusive = myCSCase.DeadlineDate.OptionListExclusive;
		    NewCSCase.DeadlineDate.Mandatory = myCSCase.DeadlineDate.Mandatory;
		    NewCSCase.DeadlineDate.OptionListId = myCSCase.DeadlineDate.OptionListId;
		    NewCSCase.DeadlineDate.ResourceId = myCSCase.DeadlineDate.ResourceId;
		    NewCSCase.DeadlineDate.Modifiable = myCSCase.DeadlineDate.Modifiable;
		    NewCSCase.DeadlineDate.FieldLabel = myCSCase.DeadlineDate.FieldLabel;
		    NewCSCase.DeadlineDate.FieldName = myCSCase.DeadlineDate.FieldName;
		    NewCSCase.DeadlineDate.Tag = myCSCase.DeadlineDate.Tag;

		    // CreationDate repeats the DeadlineDate sequence, including the pattern taken from the
		    // shared static property rather than from this field.
		    NewCSCase.CreationDate.NullPossible = myCSCase.CreationDate.NullPossible;
		    NewCSCase.CreationDate.TimeValue = myCSCase.CreationDate.TimeValue;
		    NewCSCase.CreationDate.DateValue = myCSCase.CreationDate.DateValue;
		    NewCSCase.CreationDate.Value = myCSCase.CreationDate.Value;
		    NewCSCase.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		    NewCSCase.CreationDate.Key = myCSCase.CreationDate.Key;
		    NewCSCase.CreationDate.OptionListDefined = myCSCase.CreationDate.OptionListDefined;
		    NewCSCase.CreationDate.OptionListExclusive = myCSCase.CreationDate.OptionListExclusive;
		    NewCSCase.CreationDate.Mandatory = myCSCase.CreationDate.Mandatory;
		    NewCSCase.CreationDate.OptionListId = myCSCase.CreationDate.OptionListId;
		    NewCSCase.CreationDate.ResourceId = myCSCase.CreationDate.ResourceId;
		    NewCSCase.CreationDate.Modifiable = myCSCase.CreationDate.Modifiable;
		    NewCSCase.CreationDate.FieldLabel = myCSCase.CreationDate.FieldLabel;
		    NewCSCase.CreationDate.FieldName = myCSCase.CreationDate.FieldName;
		    NewCSCase.CreationDate.Tag = myCSCase.CreationDate.Tag;

		    // LastModifyDate is copied in the same order. NullPossible comes first, so the caller
		    // gets that flag for this field together with its values.
		    NewCSCase.LastModifyDate.NullPossible = myCSCase.LastModifyDate.NullPossible;
		    NewCSCase.LastModifyDate.TimeValue = myCSCase.LastModifyDate.TimeValue;
		    NewCSCase.LastModifyDate.DateValue = myCSCase.LastModifyDate.DateValue;
		    NewCSCase.LastModifyDate.Value = myCSCase.LastModifyDate.Value;
		    NewCSCase.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		    NewCSCase.LastModifyDate.Key = myCSCase.LastModifyDate.Key;
		    NewCSCase.LastModifyDate.OptionListDefined = myCSCase.LastModifyDate.OptionListDefined;
		    NewCSCase.LastModifyDate.OptionListExclusive = myCSCase.LastModifyDate.OptionListExclusive;
		    NewCSCase.LastModifyDate.Mandatory = myCSCase.LastModifyDate.Mandatory;
		    NewCSCase.LastModifyDate.OptionListId = myCSCase.LastModifyDate.OptionListId;
		    NewCSCase.LastModifyDate.ResourceId = myCSCase.LastModifyDate.ResourceId;
		    NewCSCase.LastModifyDate.Modifiable = myCSCase.LastModifyDate.Modifiable;
		    NewCSCase.LastModifyDate.FieldLabel = myCSCase.LastModifyDate.FieldLabel;
		    NewCSCase.LastModifyDate.FieldName = myCSCase.LastModifyDate.FieldName;
		    NewCSCase.LastModifyDate.Tag = myCSCase.LastModifyDate.Tag;

		    // ResolvedDate is the last date-shaped field. After it, the copy returns to
		    // character-limited and numeric-range fields only.
		    NewCSCase.ResolvedDate.NullPossible = myCSCase.ResolvedDate.NullPossible;
		    NewCSCase.ResolvedDate.TimeValue = myCSCase.ResolvedDate.TimeValue;
		    NewCSCase.ResolvedDate.DateValue = myCSCase.ResolvedDate.DateValue;
		    NewCSCase.ResolvedDate.Value = myCSCase.ResolvedDate.Value;
		    NewCSCase.ResolvedDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
		    NewCSCase.ResolvedDate.Key = myCSCase.ResolvedDate.Key;
		    NewCSCase.ResolvedDate.OptionListDefined = myCSCase.ResolvedDate.OptionListDefined;
		    NewCSCase.ResolvedDate.OptionListExclusive = myCSCase.ResolvedDate.OptionListExclusive;
		    NewCSCase.ResolvedDate.Mandatory = myCSCase.ResolvedDate.Mandatory;
		    NewCSCase.ResolvedDate.OptionListId = myCSCase.ResolvedDate.OptionListId;
		    NewCSCase.ResolvedDate.ResourceId = myCSCase.ResolvedDate.ResourceId;
		    NewCSCase.ResolvedDate.Modifiable = myCSCase.ResolvedDate.Modifiable;
		    NewCSCase.ResolvedDate.FieldLabel = myCSCase.ResolvedDate.FieldLabel;
		    NewCSCase.ResolvedDate.FieldName = myCSCase.ResolvedDate.FieldName;
		    NewCSCase.ResolvedDate.Tag = myCSCase.ResolvedDate.Tag;

		    // SolutionId, SolutionNumber and SolutionName are three distinct fields with two
		    // different shapes. Each group below copies only its own field, so editing one group
		    // leaves the others untouched.
		    NewCSCase.SolutionId.MustBeUserOrGroupKey = myCSCase.SolutionId.MustBeUserOrGroupKey;
		    NewCSCase.SolutionId.MustBeUserKey = myCSCase.SolutionId.MustBeUserKey;
		    NewCSCase.SolutionId.MaximumCharacters = myCSCase.SolutionId.MaximumCharacters;
		    NewCSCase.SolutionId.MinimumCharacters = myCSCase.SolutionId.MinimumCharacters;
		    NewCSCase.SolutionId.Value = myCSCase.SolutionId.Value;
		    NewCSCase.SolutionId.Key = myCSCase.SolutionId.Key;
		    NewCSCase.SolutionId.OptionListDefined = myCSCase.SolutionId.OptionListDefined;
		    NewCSCase.SolutionId.OptionListExclusive = myCSCase.SolutionId.OptionListExclusive;
		    NewCSCase.SolutionId.Mandatory = myCSCase.SolutionId.Mandatory;
		    NewCSCase.SolutionId.OptionListId = myCSCase.SolutionId.OptionListId;
		    NewCSCase.SolutionId.ResourceId = myCSCase.SolutionId.ResourceId;
		    NewCSCase.SolutionId.Modifiable = myCSCase.SolutionId.Modifiable;
		    NewCSCase.SolutionId.FieldLabel = myCSCase.SolutionId.FieldLabel;
		    NewCSCase.SolutionId.FieldName = myCSCase.SolutionId.FieldName;
		    NewCSCase.SolutionId.Tag = myCSCase.SolutionId.Tag;

		    // Like ClientNumber, this is a numeric-range field copied next to a character-limited
		    // field with a related name. Value, MaximumValue and MinimumValue are taken as the
		    // data layer holds them.
		    NewCSCase.SolutionNumber.Value = myCSCase.SolutionNumber.Value;
		    NewCSCase.SolutionNumber.MaximumValue = myCSCase.SolutionNumber.MaximumValue;
		    NewCSCase.SolutionNumber.MinimumValue = myCSCase.SolutionNumber.MinimumValue;
		    NewCSCase.SolutionNumber.Key = myCSCase.SolutionNumber.Key;
		    NewCSCase.SolutionNumber.OptionListDefined = myCSCase.SolutionNumber.OptionListDefined;
		    NewCSCase.SolutionNumber.OptionListExclusive = myCSCase.SolutionNumber.OptionListExclusive;
		    NewCSCase.SolutionNumber.Mandatory = myCSCase.SolutionNumber.Mandatory;
		    NewCSCase.SolutionNumber.OptionListId = myCSCase.SolutionNumber.OptionListId;
		    NewCSCase.SolutionNumber.ResourceId = myCSCase.SolutionNumber.ResourceId;
		    NewCSCase.SolutionNumber.Modifiable = myCSCase.SolutionNumber.Modifiable;
		    NewCSCase.SolutionNumber.FieldLabel = myCSCase.SolutionNumber.FieldLabel;
		    NewCSCase.SolutionNumber.FieldName = myCSCase.SolutionNumber.FieldName;
		    NewCSCase.SolutionNumber.Tag = myCSCase.SolutionNumber.Tag;

		    // Subject is character-limited. Any MinimumCharacters it carries is only passed on,
		    // since the method validates nothing about Value.
		    NewCSCase.Subject.MustBeUserOrGroupKey = myCSCase.Subject.MustBeUserOrGroupKey;
		    NewCSCase.Subject.MustBeUserKey = myCSCase.Subject.MustBeUserKey;
		    NewCSCase.Subject.MaximumCharacters = myCSCase.Subject.MaximumCharacters;
		    NewCSCase.Subject.MinimumCharacters = myCSCase.Subject.MinimumCharacters;
		    NewCSCase.Subject.Value = myCSCase.Subject.Value;
		    NewCSCase.Subject.Key = myCSCase.Subject.Key;
		    NewCSCase.Subject.OptionListDefined = myCSCase.Subject.OptionListDefined;
		    NewCSCase.Subject.OptionListExclusive = myCSCase.Subject.OptionListExclusive;
		    NewCSCase.Subject.Mandatory = myCSCase.Subject.Mandatory;
		    NewCSCase.Subject.OptionListId = myCSCase.Subject.OptionListId;
		    NewCSCase.Subject.ResourceId = myCSCase.Subject.ResourceId;
		    NewCSCase.Subject.Modifiable = myCSCase.Subject.Modifiable;
		    NewCSCase.Subject.FieldLabel = myCSCase.Subject.FieldLabel;
		    NewCSCase.Subject.FieldName = myCSCase.Subject.FieldName;
		    NewCSCase.Subject.Tag = myCSCase.Subject.Tag;

		    // ArticleNumber is copied with the character-limited shape, using MaximumCharacters
		    // and MinimumCharacters rather than MaximumValue and MinimumValue, so the caller must
		    // read it that way.
		    NewCSCase.ArticleNumber.MustBeUserOrGroupKey = myCSCase.ArticleNumber.MustBeUserOrGroupKey;
		    NewCSCase.ArticleNumber.MustBeUserKey = myCSCase.ArticleNumber.MustBeUserKey;
		    NewCSCase.ArticleNumber.MaximumCharacters = myCSCase.ArticleNumber.MaximumCharacters;
		    NewCSCase.ArticleNumber.MinimumCharacters = myCSCase.ArticleNumber.MinimumCharacters;
		    NewCSCase.ArticleNumber.Value = myCSCase.ArticleNumber.Value;
		    NewCSCase.ArticleNumber.Key = myCSCase.ArticleNumber.Key;
		    NewCSCase.ArticleNumber.OptionListDefined = myCSCase.ArticleNumber.OptionListDefined;
		    NewCSCase.ArticleNumber.OptionListExclusive = myCSCase.ArticleNumber.OptionListExclusive;
		    NewCSCase.ArticleNumber.Mandatory = myCSCase.ArticleNumber.Mandatory;
		    NewCSCase.ArticleNumber.OptionListId = myCSCase.ArticleNumber.OptionListId;
		    NewCSCase.ArticleNumber.ResourceId = myCSCase.ArticleNumber.ResourceId;
		    NewCSCase.ArticleNumber.Modifiable = myCSCase.ArticleNumber.Modifiable;
		    NewCSCase.ArticleNumber.FieldLabel = myCSCase.ArticleNumber.FieldLabel;
		    NewCSCase.ArticleNumber.FieldName = myCSCase.ArticleNumber.FieldName;
		    NewCSCase.ArticleNumber.Tag = myCSCase.ArticleNumber.Tag;

		    // NotifyFlag uses the numeric-range shape, with MaximumValue and MinimumValue. No
		    // separate shape exists for it here, and its bounds are copied like those of any other
		    // ranged field.
		    NewCSCase.NotifyFlag.Value = myCSCase.NotifyFlag.Value;
		    NewCSCase.NotifyFlag.MaximumValue = myCSCase.NotifyFlag.MaximumValue;
		    NewCSCase.NotifyFlag.MinimumValue = myCSCase.NotifyFlag.MinimumValue;
		    NewCSCase.NotifyFlag.Key = myCSCase.NotifyFlag.Key;
		    NewCSCase.NotifyFlag.OptionListDefined = myCSCase.NotifyFlag.OptionListDefined;
		    NewCSCase.NotifyFlag.OptionListExclusive = myCSCase.NotifyFlag.OptionListExclusive;
		    NewCSCase.NotifyFlag.Mandatory = myCSCase.NotifyFlag.Mandatory;
		    NewCSCase.NotifyFlag.OptionListId = myCSCase.NotifyFlag.OptionListId;
		    NewCSCase.NotifyFlag.ResourceId = myCSCase.NotifyFlag.ResourceId;
		    NewCSCase.NotifyFlag.Modifiable = myCSCase.NotifyFlag.Modifiable;
		    NewCSCase.NotifyFlag.FieldLabel = myCSCase.NotifyFlag.FieldLabel;
		    NewCSCase.NotifyFlag.FieldName = myCSCase.NotifyFlag.FieldName;
		    NewCSCase.NotifyFlag.Tag = myCSCase.NotifyFlag.Tag;

		    // BillingRate repeats the decimal shape introduced with Fee, with DecimalPlaces first.
		    NewCSCase.BillingRate.DecimalPlaces = myCSCase.BillingRate.DecimalPlaces;
		    NewCSCase.BillingRate.MaximumValue = myCSCase.BillingRate.MaximumValue;
		    NewCSCase.BillingRate.MinimumValue = myCSCase.BillingRate.MinimumValue;
		    NewCSCase.BillingRate.Value = myCSCase.BillingRate.Value;
		    NewCSCase.BillingRate.Key = myCSCase.BillingRate.Key;
		    NewCSCase.BillingRate.OptionListDefined = myCSCase.BillingRate.OptionListDefined;
		    NewCSCase.BillingRate.OptionListExclusive = myCSCase.BillingRate.OptionListExclusive;
		    NewCSCase.BillingRate.Mandatory = myCSCase.BillingRate.Mandatory;
		    NewCSCase.BillingRate.OptionListId = myCSCase.BillingRate.OptionListId;
		    NewCSCase.BillingRate.ResourceId = myCSCase.BillingRate.ResourceId;
		    NewCSCase.BillingRate.Modifiable = myCSCase.BillingRate.Modifiable;
		    NewCSCase.BillingRate.FieldLabel = myCSCase.BillingRate.FieldLabel;
		    NewCSCase.BillingRate.FieldName = myCSCase.BillingRate.FieldName;
		    NewCSCase.BillingRate.Tag = myCSCase.BillingRate.Tag;

		    // BillableTime is the third and last decimal-shaped field. Its DecimalPlaces is
		    // copied, so a caller formatting the value has the precision the data layer reports.
		    NewCSCase.BillableTime.DecimalPlaces = myCSCase.BillableTime.DecimalPlaces;
		    NewCSCase.BillableTime.MaximumValue = myCSCase.BillableTime.MaximumValue;
		    NewCSCase.BillableTime.MinimumValue = myCSCase.BillableTime.MinimumValue;
		    NewCSCase.BillableTime.Value = myCSCase.BillableTime.Value;
		    NewCSCase.BillableTime.Key = myCSCase.BillableTime.Key;
		    NewCSCase.BillableTime.OptionListDefined = myCSCase.BillableTime.OptionListDefined;
		    NewCSCase.BillableTime.OptionListExclusive = myCSCase.BillableTime.OptionListExclusive;
		    NewCSCase.BillableTime.Mandatory = myCSCase.BillableTime.Mandatory;
		    NewCSCase.BillableTime.OptionListId = myCSCase.BillableTime.OptionListId;
		    NewCSCase.BillableTime.ResourceId = myCSCase.BillableTime.ResourceId;
		    NewCSCase.BillableTime.Modifiable = myCSCase.BillableTime.Modifiable;
		    NewCSCase.BillableTime.FieldLabel = myCSCase.BillableTime.FieldLabel;
		    NewCSCase.BillableTime.FieldName = myCSCase.BillableTime.FieldName;
		    NewCSCase.BillableTime.Tag = myCSCase.BillableTime.Tag;

		    // Priority begins a run of numeric-range fields: Priority, Severity, Type, Reason,
		    // Origin, Queue, Category, Product and FeeType. Their fields with matching names
		    // ending in Name appear later in character-limited shape. OptionListDefined,
		    // OptionListExclusive and OptionListId are copied for each, so the caller gets the
		    // list settings together with the number.
		    NewCSCase.Priority.Value = myCSCase.Priority.Value;
		    NewCSCase.Priority.MaximumValue = myCSCase.Priority.MaximumValue;
		    NewCSCase.Priority.MinimumValue = myCSCase.Priority.MinimumValue;
		    NewCSCase.Priority.Key = myCSCase.Priority.Key;
		    NewCSCase.Priority.OptionListDefined = myCSCase.Priority.OptionListDefined;
		    NewCSCase.Priority.OptionListExclusive = myCSCase.Priority.OptionListExclusive;
		    NewCSCase.Priority.Mandatory = myCSCase.Priority.Mandatory;
		    NewCSCase.Priority.OptionListId = myCSCase.Priority.OptionListId;
		    NewCSCase.Priority.ResourceId = myCSCase.Priority.ResourceId;
		    NewCSCase.Priority.Modifiable = myCSCase.Priority.Modifiable;
		    NewCSCase.Priority.FieldLabel = myCSCase.Priority.FieldLabel;
		    NewCSCase.Priority.FieldName = myCSCase.Priority.FieldName;
		    NewCSCase.Priority.Tag = myCSCase.Priority.Tag;

		    // Severity follows Priority exactly: Value, the two bounds, then the shared ten.
		    // SeverityName is copied much later and independently.
		    NewCSCase.Severity.Value = myCSCase.Severity.Value;
		    NewCSCase.Severity.MaximumValue = myCSCase.Severity.MaximumValue;
		    NewCSCase.Severity.MinimumValue = myCSCase.Severity.MinimumValue;
		    NewCSCase.Severity.Key = myCSCase.Severity.Key;
		    NewCSCase.Severity.OptionListDefined = myCSCase.Severity.OptionListDefined;
		    NewCSCase.Severity.OptionListExclusive = myCSCase.Severity.OptionListExclusive;
		    NewCSCase.Severity.Mandatory = myCSCase.Severity.Mandatory;
		    NewCSCase.Severity.OptionListId = myCSCase.Severity.OptionListId;
		    NewCSCase.Severity.ResourceId = myCSCase.Severity.ResourceId;
		    NewCSCase.Severity.Modifiable = myCSCase.Severity.Modifiable;
		    NewCSCase.Severity.FieldLabel = myCSCase.Severity.FieldLabel;
		    NewCSCase.Severity.FieldName = myCSCase.Severity.FieldName;
		    NewCSCase.Severity.Tag = myCSCase.Severity.Tag;

		    // Type is a numeric-range field. TypeName, copied later, is the character-limited
		    // field with the related name, and nothing here derives it from this Value.
		    NewCSCase.Type.Value = myCSCase.Type.Value;
		    NewCSCase.Type.MaximumValue = myCSCase.Type.MaximumValue;
		    NewCSCase.Type.MinimumValue = myCSCase.Type.MinimumValue;
		    NewCSCase.Type.Key = myCSCase.Type.Key;
		    NewCSCase.Type.OptionListDefined = myCSCase.Type.OptionListDefined;
		    NewCSCase.Type.OptionListExclusive = myCSCase.Type.OptionListExclusive;
		    NewCSCase.Type.Mandatory = myCSCase.Type.Mandatory;
		    NewCSCase.Type.OptionListId = myCSCase.Type.OptionListId;
		    NewCSCase.Type.ResourceId = myCSCase.Type.ResourceId;
		    NewCSCase.Type.Modifiable = myCSCase.Type.Modifiable;
		    NewCSCase.Type.FieldLabel = myCSCase.Type.FieldLabel;
		    NewCSCase.Type.FieldName = myCSCase.Type.FieldName;
		    NewCSCase.Type.Tag = myCSCase.Type.Tag;

		    // Reason is copied with the numeric-range shape. Its option-list properties come
		    // along, so a client can pair the Value with the list identified by OptionListId.
		    NewCSCase.Reason.Value = myCSCase.Reason.Value;
		    NewCSCase.Reason.MaximumValue = myCSCase.Reason.MaximumValue;
		    NewCSCase.Reason.MinimumValue = myCSCase.Reason.MinimumValue;
		    NewCSCase.Reason.Key = myCSCase.Reason.Key;
		    NewCSCase.Reason.OptionListDefined = myCSCase.Reason.OptionListDefined;
		    NewCSCase.Reason.OptionListExclusive = myCSCase.Reason.OptionListExclusive;
		    NewCSCase.Reason.Mandatory = myCSCase.Reason.Mandatory;
		    NewCSCase.Reason.OptionListId = myCSCase.Reason.OptionListId;
		    NewCSCase.Reason.ResourceId = myCSCase.Reason.ResourceId;
		    NewCSCase.Reason.Modifiable = myCSCase.Reason.Modifiable;
		    NewCSCase.Reason.FieldLabel = myCSCase.Reason.FieldLabel;
		    NewCSCase.Reason.FieldName = myCSCase.Reason.FieldName;
		    NewCSCase.Reason.Tag = myCSCase.Reason.Tag;

		    // Origin uses the same thirteen assignments as Reason. Only the source and target
		    // sub-object change from one group to the next.
		    NewCSCase.Origin.Value = myCSCase.Origin.Value;
		    NewCSCase.Origin.MaximumValue = myCSCase.Origin.MaximumValue;
		    NewCSCase.Origin.MinimumValue = myCSCase.Origin.MinimumValue;
		    NewCSCase.Origin.Key = myCSCase.Origin.Key;
		    NewCSCase.Origin.OptionListDefined = myCSCase.Origin.OptionListDefined;
		    NewCSCase.Origin.OptionListExclusive = myCSCase.Origin.OptionListExclusive;
		    NewCSCase.Origin.Mandatory = myCSCase.Origin.Mandatory;
		    NewCSCase.Origin.OptionListId = myCSCase.Origin.OptionListId;
		    NewCSCase.Origin.ResourceId = myCSCase.Origin.ResourceId;
		    NewCSCase.Origin.Modifiable = myCSCase.Origin.Modifiable;
		    NewCSCase.Origin.FieldLabel = myCSCase.Origin.FieldLabel;
		    NewCSCase.Origin.FieldName = myCSCase.Origin.FieldName;
		    NewCSCase.Origin.Tag = myCSCase.Origin.Tag;

		    // Queue is another numeric-range field. QueueName below is not refreshed when this
		    // Value is copied; each comes from its own data-layer field.
		    NewCSCase.Queue.Value = myCSCase.Queue.Value;
		    NewCSCase.Queue.MaximumValue = myCSCase.Queue.MaximumValue;
		    NewCSCase.Queue.MinimumValue = myCSCase.Queue.MinimumValue;
		    NewCSCase.Queue.Key = myCSCase.Queue.Key;
		    NewCSCase.Queue.OptionListDefined = myCSCase.Queue.OptionListDefined;
		    NewCSCase.Queue.OptionListExclusive = myCSCase.Queue.OptionListExclusive;
		    NewCSCase.Queue.Mandatory = myCSCase.Queue.Mandatory;
		    NewCSCase.Queue.OptionListId = myCSCase.Queue.OptionListId;
		    NewCSCase.Queue.ResourceId = myCSCase.Queue.ResourceId;
		    NewCSCase.Queue.Modifiable = myCSCase.Queue.Modifiable;
		    NewCSCase.Queue.FieldLabel = myCSCase.Queue.FieldLabel;
		    NewCSCase.Queue.FieldName = myCSCase.Queue.FieldName;
		    NewCSCase.Queue.Tag = myCSCase.Queue.Tag;

		    // Category is copied in the same order as the other ranged fields, bounds right after
		    // Value.
		    NewCSCase.Category.Value = myCSCase.Category.Value;
		    NewCSCase.Category.MaximumValue = myCSCase.Category.MaximumValue;
		    NewCSCase.Category.MinimumValue = myCSCase.Category.MinimumValue;
		    NewCSCase.Category.Key = myCSCase.Category.Key;
		    NewCSCase.Category.OptionListDefined = myCSCase.Category.OptionListDefined;
		    NewCSCase.Category.OptionListExclusive = myCSCase.Category.OptionListExclusive;
		    NewCSCase.Category.Mandatory = myCSCase.Category.Mandatory;
		    NewCSCase.Category.OptionListId = myCSCase.Category.OptionListId;
		    NewCSCase.Category.ResourceId = myCSCase.Category.ResourceId;
		    NewCSCase.Category.Modifiable = myCSCase.Category.Modifiable;
		    NewCSCase.Category.FieldLabel = myCSCase.Category.FieldLabel;
		    NewCSCase.Category.FieldName = myCSCase.Category.FieldName;
		    NewCSCase.Category.Tag = myCSCase.Category.Tag;

		    // Product is a numeric-range field. Its label, name, resource id and tag are copied
		    // exactly as they are for every other shape.
		    NewCSCase.Product.Value = myCSCase.Product.Value;
		    NewCSCase.Product.MaximumValue = myCSCase.Product.MaximumValue;
		    NewCSCase.Product.MinimumValue = myCSCase.Product.MinimumValue;
		    NewCSCase.Product.Key = myCSCase.Product.Key;
		    NewCSCase.Product.OptionListDefined = myCSCase.Product.OptionListDefined;
		    NewCSCase.Product.OptionListExclusive = myCSCase.Product.OptionListExclusive;
		    NewCSCase.Product.Mandatory = myCSCase.Product.Mandatory;
		    NewCSCase.Product.OptionListId = myCSCase.Product.OptionListId;
		    NewCSCase.Product.ResourceId = myCSCase.Product.ResourceId;
		    NewCSCase.Product.Modifiable = myCSCase.Product.Modifiable;
		    NewCSCase.Product.FieldLabel = myCSCase.Product.FieldLabel;
		    NewCSCase.Product.FieldName = myCSCase.Product.FieldName;
		    NewCSCase.Product.Tag = myCSCase.Product.Tag;

		    // FeeType is the last of the numeric run. It is a different field from the decimal Fee
		    // above, and each is copied from its own data-layer source.
		    NewCSCase.FeeType.Value = myCSCase.FeeType.Value;
		    NewCSCase.FeeType.MaximumValue = myCSCase.FeeType.MaximumValue;
		    NewCSCase.FeeType.MinimumValue = myCSCase.FeeType.MinimumValue;
		    NewCSCase.FeeType.Key = myCSCase.FeeType.Key;
		    NewCSCase.FeeType.OptionListDefined = myCSCase.FeeType.OptionListDefined;
		    NewCSCase.FeeType.OptionListExclusive = myCSCase.FeeType.OptionListExclusive;
		    NewCSCase.FeeType.Mandatory = myCSCase.FeeType.Mandatory;
		    NewCSCase.FeeType.OptionListId = myCSCase.FeeType.OptionListId;
		    NewCSCase.FeeType.ResourceId = myCSCase.FeeType.ResourceId;
		    NewCSCase.FeeType.Modifiable = myCSCase.FeeType.Modifiable;
		    NewCSCase.FeeType.FieldLabel = myCSCase.FeeType.FieldLabel;
		    NewCSCase.FeeType.FieldName = myCSCase.FeeType.FieldName;
		    NewCSCase.FeeType.Tag = myCSCase.FeeType.Tag;

		    // TypeName begins the run of character-limited fields whose names end in Name, from
		    // TypeName through SolutionName. Each Value is copied as the data layer holds it; no
		    // name is looked up from the matching numeric field in this method.
		    NewCSCase.TypeName.MustBeUserOrGroupKey = myCSCase.TypeName.MustBeUserOrGroupKey;
		    NewCSCase.TypeName.MustBeUserKey = myCSCase.TypeName.MustBeUserKey;
		    NewCSCase.TypeName.MaximumCharacters = myCSCase.TypeName.MaximumCharacters;
		    NewCSCase.TypeName.MinimumCharacters = myCSCase.TypeName.MinimumCharacters;
		    NewCSCase.TypeName.Value = myCSCase.TypeName.Value;
		    NewCSCase.TypeName.Key = myCSCase.TypeName.Key;
		    NewCSCase.TypeName.OptionListDefined = myCSCase.TypeName.OptionListDefined;
		    NewCSCase.TypeName.OptionListExclusive = myCSCase.TypeName.OptionListExclusive;
		    NewCSCase.TypeName.Mandatory = myCSCase.TypeName.Mandatory;
		    NewCSCase.TypeName.OptionListId = myCSCase.TypeName.OptionListId;
		    NewCSCase.TypeName.ResourceId = myCSCase.TypeName.ResourceId;
		    NewCSCase.TypeName.Modifiable = myCSCase.TypeName.Modifiable;
		    NewCSCase.TypeName.FieldLabel = myCSCase.TypeName.FieldLabel;
		    NewCSCase.TypeName.FieldName = myCSCase.TypeName.FieldName;
		    NewCSCase.TypeName.Tag = myCSCase.TypeName.Tag;

		    // ReasonName is copied with all fifteen character-limited properties, independently of
		    // the numeric Reason field.
		    NewCSCase.ReasonName.MustBeUserOrGroupKey = myCSCase.ReasonName.MustBeUserOrGroupKey;
		    NewCSCase.ReasonName.MustBeUserKey = myCSCase.ReasonName.MustBeUserKey;
		    NewCSCase.ReasonName.MaximumCharacters = myCSCase.ReasonName.MaximumCharacters;
		    NewCSCase.ReasonName.MinimumCharacters = myCSCase.ReasonName.MinimumCharacters;
		    NewCSCase.ReasonName.Value = myCSCase.ReasonName.Value;
		    NewCSCase.ReasonName.Key = myCSCase.ReasonName.Key;
		    NewCSCase.ReasonName.OptionListDefined = myCSCase.ReasonName.OptionListDefined;
		    NewCSCase.ReasonName.OptionListExclusive = myCSCase.ReasonName.OptionListExclusive;
		    NewCSCase.ReasonName.Mandatory = myCSCase.ReasonName.Mandatory;
		    NewCSCase.ReasonName.OptionListId = myCSCase.ReasonName.OptionListId;
		    NewCSCase.ReasonName.ResourceId = myCSCase.ReasonName.ResourceId;
		    NewCSCase.ReasonName.Modifiable = myCSCase.ReasonName.Modifiable;
		    NewCSCase.ReasonName.FieldLabel = myCSCase.ReasonName.FieldLabel;
		    NewCSCase.ReasonName.FieldName = myCSCase.ReasonName.FieldName;
		    NewCSCase.ReasonName.Tag = myCSCase.ReasonName.Tag;

		    // OriginName follows the same pattern. Its MaximumCharacters and MinimumCharacters are
		    // passed on without checking them against Value.
		    NewCSCase.OriginName.MustBeUserOrGroupKey = myCSCase.OriginName.MustBeUserOrGroupKey;
		    NewCSCase.OriginName.MustBeUserKey = myCSCase.OriginName.MustBeUserKey;
		    NewCSCase.OriginName.MaximumCharacters = myCSCase.OriginName.MaximumCharacters;
		    NewCSCase.OriginName.MinimumCharacters = myCSCase.OriginName.MinimumCharacters;
		    NewCSCase.OriginName.Value = myCSCase.OriginName.Value;
		    NewCSCase.OriginName.Key = myCSCase.OriginName.Key;
		    NewCSCase.OriginName.OptionListDefined = myCSCase.OriginName.OptionListDefined;
		    NewCSCase.OriginName.OptionListExclusive = myCSCase.OriginName.OptionListExclusive;
		    NewCSCase.OriginName.Mandatory = myCSCase.OriginName.Mandatory;
		    NewCSCase.OriginName.OptionListId = myCSCase.OriginName.OptionListId;
		    NewCSCase.OriginName.ResourceId = myCSCase.OriginName.ResourceId;
		    NewCSCase.OriginName.Modifiable = myCSCase.OriginName.Modifiable;
		    NewCSCase.OriginName.FieldLabel = myCSCase.OriginName.FieldLabel;
		    NewCSCase.OriginName.FieldName = myCSCase.OriginName.FieldName;
		    NewCSCase.OriginName.Tag = myCSCase.OriginName.Tag;

		    // QueueName is copied from its own data-layer field, not from Queue.
		    NewCSCase.QueueName.MustBeUserOrGroupKey = myCSCase.QueueName.MustBeUserOrGroupKey;
		    NewCSCase.QueueName.MustBeUserKey = myCSCase.QueueName.MustBeUserKey;
		    NewCSCase.QueueName.MaximumCharacters = myCSCase.QueueName.MaximumCharacters;
		    NewCSCase.QueueName.MinimumCharacters = myCSCase.QueueName.MinimumCharacters;
		    NewCSCase.QueueName.Value = myCSCase.QueueName.Value;
		    NewCSCase.QueueName.Key = myCSCase.QueueName.Key;
		    NewCSCase.QueueName.OptionListDefined = myCSCase.QueueName.OptionListDefined;
		    NewCSCase.QueueName.OptionListExclusive = myCSCase.QueueName.OptionListExclusive;
		    NewCSCase.QueueName.Mandatory = myCSCase.QueueName.Mandatory;
		    NewCSCase.QueueName.OptionListId = myCSCase.QueueName.OptionListId;
		    NewCSCase.QueueName.ResourceId = myCSCase.QueueName.ResourceId;
		    NewCSCase.QueueName.Modifiable = myCSCase.QueueName.Modifiable;
		    NewCSCase.QueueName.FieldLabel = myCSCase.QueueName.FieldLabel;
		    NewCSCase.QueueName.FieldName = myCSCase.QueueName.FieldName;
		    NewCSCase.QueueName.Tag = myCSCase.QueueName.Tag;

		    // ProductName is a character-limited copy; the two MustBeUser flags are included even
		    // though nothing here reads them.
		    NewCSCase.ProductName.MustBeUserOrGroupKey = myCSCase.ProductName.MustBeUserOrGroupKey;
		    NewCSCase.ProductName.MustBeUserKey = myCSCase.ProductName.MustBeUserKey;
		    NewCSCase.ProductName.MaximumCharacters = myCSCase.ProductName.MaximumCharacters;
		    NewCSCase.ProductName.MinimumCharacters = myCSCase.ProductName.MinimumCharacters;
		    NewCSCase.ProductName.Value = myCSCase.ProductName.Value;
		    NewCSCase.ProductName.Key = myCSCase.ProductName.Key;
		    NewCSCase.ProductName.OptionListDefined = myCSCase.ProductName.OptionListDefined;
		    NewCSCase.ProductName.OptionListExclusive = myCSCase.ProductName.OptionListExclusive;
		    NewCSCase.ProductName.Mandatory = myCSCase.ProductName.Mandatory;
		    NewCSCase.ProductName.OptionListId = myCSCase.ProductName.OptionListId;
		    NewCSCase.ProductName.ResourceId = myCSCase.ProductName.ResourceId;
		    NewCSCase.ProductName.Modifiable = myCSCase.ProductName.Modifiable;
		    NewCSCase.ProductName.FieldLabel = myCSCase.ProductName.FieldLabel;
		    NewCSCase.ProductName.FieldName = myCSCase.ProductName.FieldName;
		    NewCSCase.ProductName.Tag = myCSCase.ProductName.Tag;

		    // CategoryName repeats the fifteen-property sequence in the same order as every other
		    // character-limited group.
		    NewCSCase.CategoryName.MustBeUserOrGroupKey = myCSCase.CategoryName.MustBeUserOrGroupKey;
		    NewCSCase.CategoryName.MustBeUserKey = myCSCase.CategoryName.MustBeUserKey;
		    NewCSCase.CategoryName.MaximumCharacters = myCSCase.CategoryName.MaximumCharacters;
		    NewCSCase.CategoryName.MinimumCharacters = myCSCase.CategoryName.MinimumCharacters;
		    NewCSCase.CategoryName.Value = myCSCase.CategoryName.Value;
		    NewCSCase.CategoryName.Key = myCSCase.CategoryName.Key;
		    NewCSCase.CategoryName.OptionListDefined = myCSCase.CategoryName.OptionListDefined;
		    NewCSCase.CategoryName.OptionListExclusive = myCSCase.CategoryName.OptionListExclusive;
		    NewCSCase.CategoryName.Mandatory = myCSCase.CategoryName.Mandatory;
		    NewCSCase.CategoryName.OptionListId = myCSCase.CategoryName.OptionListId;
		    NewCSCase.CategoryName.ResourceId = myCSCase.CategoryName.ResourceId;
		    NewCSCase.CategoryName.Modifiable = myCSCase.CategoryName.Modifiable;
		    NewCSCase.CategoryName.FieldLabel = myCSCase.CategoryName.FieldLabel;
		    NewCSCase.CategoryName.FieldName = myCSCase.CategoryName.FieldName;
		    NewCSCase.CategoryName.Tag = myCSCase.CategoryName.Tag;

		    // FeeTypeName is character-limited; FeeType above is numeric-range. The copy keeps
		    // each in its own shape.
		    NewCSCase.FeeTypeName.MustBeUserOrGroupKey = myCSCase.FeeTypeName.MustBeUserOrGroupKey;
		    NewCSCase.FeeTypeName.MustBeUserKey = myCSCase.FeeTypeName.MustBeUserKey;
		    NewCSCase.FeeTypeName.MaximumCharacters = myCSCase.FeeTypeName.MaximumCharacters;
		    NewCSCase.FeeTypeName.MinimumCharacters = myCSCase.FeeTypeName.MinimumCharacters;
		    NewCSCase.FeeTypeName.Value = myCSCase.FeeTypeName.Value;
		    NewCSCase.FeeTypeName.Key = myCSCase.FeeTypeName.Key;
		    NewCSCase.FeeTypeName.OptionListDefined = myCSCase.FeeTypeName.OptionListDefined;
		    NewCSCase.FeeTypeName.OptionListExclusive = myCSCase.FeeTypeName.OptionListExclusive;
		    NewCSCase.FeeTypeName.Mandatory = myCSCase.FeeTypeName.Mandatory;
		    NewCSCase.FeeTypeName.OptionListId = myCSCase.FeeTypeName.OptionListId;
		    NewCSCase.FeeTypeName.ResourceId = myCSCase.FeeTypeName.ResourceId;
		    NewCSCase.FeeTypeName.Modifiable = myCSCase.FeeTypeName.Modifiable;
		    NewCSCase.FeeTypeName.FieldLabel = myCSCase.FeeTypeName.FieldLabel;
		    NewCSCase.FeeTypeName.FieldName = myCSCase.FeeTypeName.FieldName;
		    NewCSCase.FeeTypeName.Tag = myCSCase.FeeTypeName.Tag;

		    // ParentName is a field object with metadata. The record-level ParentKey copied at the
		    // end is a plain property of the case, and the two are assigned independently.
		    NewCSCase.ParentName.MustBeUserOrGroupKey = myCSCase.ParentName.MustBeUserOrGroupKey;
		    NewCSCase.ParentName.MustBeUserKey = myCSCase.ParentName.MustBeUserKey;
		    NewCSCase.ParentName.MaximumCharacters = myCSCase.ParentName.MaximumCharacters;
		    NewCSCase.ParentName.MinimumCharacters = myCSCase.ParentName.MinimumCharacters;
		    NewCSCase.ParentName.Value = myCSCase.ParentName.Value;
		    NewCSCase.ParentName.Key = myCSCase.ParentName.Key;
		    NewCSCase.ParentName.OptionListDefined = myCSCase.ParentName.OptionListDefined;
		    NewCSCase.ParentName.OptionListExclusive = myCSCase.ParentName.OptionListExclusive;
		    NewCSCase.ParentName.Mandatory = myCSCase.ParentName.Mandatory;
		    NewCSCase.ParentName.OptionListId = myCSCase.ParentName.OptionListId;
		    NewCSCase.ParentName.ResourceId = myCSCase.ParentName.ResourceId;
		    NewCSCase.ParentName.Modifiable = myCSCase.ParentName.Modifiable;
		    NewCSCase.ParentName.FieldLabel = myCSCase.ParentName.FieldLabel;
		    NewCSCase.ParentName.FieldName = myCSCase.ParentName.FieldName;
		    NewCSCase.ParentName.Tag = myCSCase.ParentName.Tag;

		    // ContactName is copied separately from ContactKey, so the two stay consistent only if
		    // the data layer supplies consistent values.
		    NewCSCase.ContactName.MustBeUserOrGroupKey = myCSCase.ContactName.MustBeUserOrGroupKey;
		    NewCSCase.ContactName.MustBeUserKey = myCSCase.ContactName.MustBeUserKey;
		    NewCSCase.ContactName.MaximumCharacters = myCSCase.ContactName.MaximumCharacters;
		    NewCSCase.ContactName.MinimumCharacters = myCSCase.ContactName.MinimumCharacters;
		    NewCSCase.ContactName.Value = myCSCase.ContactName.Value;
		    NewCSCase.ContactName.Key = myCSCase.ContactName.Key;
		    NewCSCase.ContactName.OptionListDefined = myCSCase.ContactName.OptionListDefined;
		    NewCSCase.ContactName.OptionListExclusive = myCSCase.ContactName.OptionListExclusive;
		    NewCSCase.ContactName.Mandatory = myCSCase.ContactName.Mandatory;
		    NewCSCase.ContactName.OptionListId = myCSCase.ContactName.OptionListId;
		    NewCSCase.ContactName.ResourceId = myCSCase.ContactName.ResourceId;
		    NewCSCase.ContactName.Modifiable = myCSCase.ContactName.Modifiable;
		    NewCSCase.ContactName.FieldLabel = myCSCase.ContactName.FieldLabel;
		    NewCSCase.ContactName.FieldName = myCSCase.ContactName.FieldName;
		    NewCSCase.ContactName.Tag = myCSCase.ContactName.Tag;

		    // SolutionName completes the three solution-related fields, all taken from their own
		    // data-layer counterparts.
		    NewCSCase.SolutionName.MustBeUserOrGroupKey = myCSCase.SolutionName.MustBeUserOrGroupKey;
		    NewCSCase.SolutionName.MustBeUserKey = myCSCase.SolutionName.MustBeUserKey;
		    NewCSCase.SolutionName.MaximumCharacters = myCSCase.SolutionName.MaximumCharacters;
		    NewCSCase.SolutionName.MinimumCharacters = myCSCase.SolutionName.MinimumCharacters;
		    NewCSCase.SolutionName.Value = myCSCase.SolutionName.Value;
		    NewCSCase.SolutionName.Key = myCSCase.SolutionName.Key;
		    NewCSCase.SolutionName.OptionListDefined = myCSCase.SolutionName.OptionListDefined;
		    NewCSCase.SolutionName.OptionListExclusive = myCSCase.SolutionName.OptionListExclusive;
		    NewCSCase.SolutionName.Mandatory = myCSCase.SolutionName.Mandatory;
		    NewCSCase.SolutionName.OptionListId = myCSCase.SolutionName.OptionListId;
		    NewCSCase.SolutionName.ResourceId = myCSCase.SolutionName.ResourceId;
		    NewCSCase.SolutionName.Modifiable = myCSCase.SolutionName.Modifiable;
		    NewCSCase.SolutionName.FieldLabel = myCSCase.SolutionName.FieldLabel;
		    NewCSCase.SolutionName.FieldName = myCSCase.SolutionName.FieldName;
		    NewCSCase.SolutionName.Tag = myCSCase.SolutionName.Tag;

		    // CaseAge uses the character-limited shape, while CaseAgeMinutes just below uses the
		    // numeric-range shape. Both values are copied as they stand; this method computes
		    // neither from the other or from CreationDate.
		    NewCSCase.CaseAge.MustBeUserOrGroupKey = myCSCase.CaseAge.MustBeUserOrGroupKey;
		    NewCSCase.CaseAge.MustBeUserKey = myCSCase.CaseAge.MustBeUserKey;
		    NewCSCase.CaseAge.MaximumCharacters = myCSCase.CaseAge.MaximumCharacters;
		    NewCSCase.CaseAge.MinimumCharacters = myCSCase.CaseAge.MinimumCharacters;
		    NewCSCase.CaseAge.Value = myCSCase.CaseAge.Value;
		    NewCSCase.CaseAge.Key = myCSCase.CaseAge.Key;
		    NewCSCase.CaseAge.OptionListDefined = myCSCase.CaseAge.OptionListDefined;
		    NewCSCase.CaseAge.OptionListExclusive = myCSCase.CaseAge.OptionListExclusive;
		    NewCSCase.CaseAge.Mandatory = myCSCase.CaseAge.Mandatory;
		    NewCSCase.CaseAge.OptionListId = myCSCase.CaseAge.OptionListId;
		    NewCSCase.CaseAge.ResourceId = myCSCase.CaseAge.ResourceId;
		    NewCSCase.CaseAge.Modifiable = myCSCase.CaseAge.Modifiable;
		    NewCSCase.CaseAge.FieldLabel = myCSCase.CaseAge.FieldLabel;
		    NewCSCase.CaseAge.FieldName = myCSCase.CaseAge.FieldName;
		    NewCSCase.CaseAge.Tag = myCSCase.CaseAge.Tag;

		    // CaseAgeMinutes is a numeric-range field. Its Value, MaximumValue and MinimumValue
		    // come straight from the data-layer object.
		    NewCSCase.CaseAgeMinutes.Value = myCSCase.CaseAgeMinutes.Value;
		    NewCSCase.CaseAgeMinutes.MaximumValue = myCSCase.CaseAgeMinutes.MaximumValue;
		    NewCSCase.CaseAgeMinutes.MinimumValue = myCSCase.CaseAgeMinutes.MinimumValue;
		    NewCSCase.CaseAgeMinutes.Key = myCSCase.CaseAgeMinutes.Key;
		    NewCSCase.CaseAgeMinutes.OptionListDefined = myCSCase.CaseAgeMinutes.OptionListDefined;
		    NewCSCase.CaseAgeMinutes.OptionListExclusive = myCSCase.CaseAgeMinutes.OptionListExclusive;
		    NewCSCase.CaseAgeMinutes.Mandatory = myCSCase.CaseAgeMinutes.Mandatory;
		    NewCSCase.CaseAgeMinutes.OptionListId = myCSCase.CaseAgeMinutes.OptionListId;
		    NewCSCase.CaseAgeMinutes.ResourceId = myCSCase.CaseAgeMinutes.ResourceId;
		    NewCSCase.CaseAgeMinutes.Modifiable = myCSCase.CaseAgeMinutes.Modifiable;
		    NewCSCase.CaseAgeMinutes.FieldLabel = myCSCase.CaseAgeMinutes.FieldLabel;
		    NewCSCase.CaseAgeMinutes.FieldName = myCSCase.CaseAgeMinutes.FieldName;
		    NewCSCase.CaseAgeMinutes.Tag = myCSCase.CaseAgeMinutes.Tag;

		    // ElapsedTime mirrors CaseAge: character-limited here, with a numeric-range
		    // counterpart, ElapsedMinutes, copied next.
		    NewCSCase.ElapsedTime.MustBeUserOrGroupKey = myCSCase.ElapsedTime.MustBeUserOrGroupKey;
		    NewCSCase.ElapsedTime.MustBeUserKey = myCSCase.ElapsedTime.MustBeUserKey;
		    NewCSCase.ElapsedTime.MaximumCharacters = myCSCase.ElapsedTime.MaximumCharacters;
		    NewCSCase.ElapsedTime.MinimumCharacters = myCSCase.ElapsedTime.MinimumCharacters;
		    NewCSCase.ElapsedTime.Value = myCSCase.ElapsedTime.Value;
		    NewCSCase.ElapsedTime.Key = myCSCase.ElapsedTime.Key;
		    NewCSCase.ElapsedTime.OptionListDefined = myCSCase.ElapsedTime.OptionListDefined;
		    NewCSCase.ElapsedTime.OptionListExclusive = myCSCase.ElapsedTime.OptionListExclusive;
		    NewCSCase.ElapsedTime.Mandatory = myCSCase.ElapsedTime.Mandatory;
		    NewCSCase.ElapsedTime.OptionListId = myCSCase.ElapsedTime.OptionListId;
		    NewCSCase.ElapsedTime.ResourceId = myCSCase.ElapsedTime.ResourceId;
		    NewCSCase.ElapsedTime.Modifiable = myCSCase.ElapsedTime.Modifiable;
		    NewCSCase.ElapsedTime.FieldLabel = myCSCase.ElapsedTime.FieldLabel;
		    NewCSCase.ElapsedTime.FieldName = myCSCase.ElapsedTime.FieldName;
		    NewCSCase.ElapsedTime.Tag = myCSCase.ElapsedTime.Tag;

		    // ElapsedMinutes is copied without reference to ElapsedTime; any link between the two
		    // values exists only in what the data layer provides.
		    NewCSCase.ElapsedMinutes.Value = myCSCase.ElapsedMinutes.Value;
		    NewCSCase.ElapsedMinutes.MaximumValue = myCSCase.ElapsedMinutes.MaximumValue;
		    NewCSCase.ElapsedMinutes.MinimumValue = myCSCase.ElapsedMinutes.MinimumValue;
		    NewCSCase.ElapsedMinutes.Key = myCSCase.ElapsedMinutes.Key;
		    NewCSCase.ElapsedMinutes.OptionListDefined = myCSCase.ElapsedMinutes.OptionListDefined;
		    NewCSCase.ElapsedMinutes.OptionListExclusive = myCSCase.ElapsedMinutes.OptionListExclusive;
		    NewCSCase.ElapsedMinutes.Mandatory = myCSCase.ElapsedMinutes.Mandatory;
		    NewCSCase.ElapsedMinutes.OptionListId = myCSCase.ElapsedMinutes.OptionListId;
		    NewCSCase.ElapsedMinutes.ResourceId = myCSCase.ElapsedMinutes.ResourceId;
		    NewCSCase.ElapsedMinutes.Modifiable = myCSCase.ElapsedMinutes.Modifiable;
		    NewCSCase.ElapsedMinutes.FieldLabel = myCSCase.ElapsedMinutes.FieldLabel;
		    NewCSCase.ElapsedMinutes.FieldName = myCSCase.ElapsedMinutes.FieldName;
		    NewCSCase.ElapsedMinutes.Tag = myCSCase.ElapsedMinutes.Tag;

		    // PriorityName, SeverityName and StatusName close the run of character-limited name
		    // fields, each copied from its own source rather than from Priority, Severity or
		    // Status.
		    NewCSCase.PriorityName.MustBeUserOrGroupKey = myCSCase.PriorityName.MustBeUserOrGroupKey;
		    NewCSCase.PriorityName.MustBeUserKey = myCSCase.PriorityName.MustBeUserKey;
		    NewCSCase.PriorityName.MaximumCharacters = myCSCase.PriorityName.MaximumCharacters;
		    NewCSCase.PriorityName.MinimumCharacters = myCSCase.PriorityName.MinimumCharacters;
		    NewCSCase.PriorityName.Value = myCSCase.PriorityName.Value;
		    NewCSCase.PriorityName.Key = myCSCase.PriorityName.Key;
		    NewCSCase.PriorityName.OptionListDefined = myCSCase.PriorityName.OptionListDefined;
		    NewCSCase.PriorityName.OptionListExclusive = myCSCase.PriorityName.OptionListExclusive;
		    NewCSCase.PriorityName.Mandatory = myCSCase.PriorityName.Mandatory;
		    NewCSCase.PriorityName.OptionListId = myCSCase.PriorityName.OptionListId;
		    NewCSCase.PriorityName.ResourceId = myCSCase.PriorityName.ResourceId;
		    NewCSCase.PriorityName.Modifiable = myCSCase.PriorityName.Modifiable;
		    NewCSCase.PriorityName.FieldLabel = myCSCase.PriorityName.FieldLabel;
		    NewCSCase.PriorityName.FieldName = myCSCase.PriorityName.FieldName;
		    NewCSCase.PriorityName.Tag = myCSCase.PriorityName.Tag;

		    // SeverityName uses the same fifteen assignments as PriorityName above.
		    NewCSCase.SeverityName.MustBeUserOrGroupKey = myCSCase.SeverityName.MustBeUserOrGroupKey;
		    NewCSCase.SeverityName.MustBeUserKey = myCSCase.SeverityName.MustBeUserKey;
		    NewCSCase.SeverityName.MaximumCharacters = myCSCase.SeverityName.MaximumCharacters;
		    NewCSCase.SeverityName.MinimumCharacters = myCSCase.SeverityName.MinimumCharacters;
		    NewCSCase.SeverityName.Value = myCSCase.SeverityName.Value;
		    NewCSCase.SeverityName.Key = myCSCase.SeverityName.Key;
		    NewCSCase.SeverityName.OptionListDefined = myCSCase.SeverityName.OptionListDefined;
		    NewCSCase.SeverityName.OptionListExclusive = myCSCase.SeverityName.OptionListExclusive;
		    NewCSCase.SeverityName.Mandatory = myCSCase.SeverityName.Mandatory;
		    NewCSCase.SeverityName.OptionListId = myCSCase.SeverityName.OptionListId;
		    NewCSCase.SeverityName.ResourceId = myCSCase.SeverityName.ResourceId;
		    NewCSCase.SeverityName.Modifiable = myCSCase.SeverityName.Modifiable;
		    NewCSCase.SeverityName.FieldLabel = myCSCase.SeverityName.FieldLabel;
		    NewCSCase.SeverityName.FieldName = myCSCase.SeverityName.FieldName;
		    NewCSCase.SeverityName.Tag = myCSCase.SeverityName.Tag;

		    // StatusName is the last field object copied. After it, only record-level properties
		    // of the case remain.
		    NewCSCase.StatusName.MustBeUserOrGroupKey = myCSCase.StatusName.MustBeUserOrGroupKey;
		    NewCSCase.StatusName.MustBeUserKey = myCSCase.StatusName.MustBeUserKey;
		    NewCSCase.StatusName.MaximumCharacters = myCSCase.StatusName.MaximumCharacters;
		    NewCSCase.StatusName.MinimumCharacters = myCSCase.StatusName.MinimumCharacters;
		    NewCSCase.StatusName.Value = myCSCase.StatusName.Value;
		    NewCSCase.StatusName.Key = myCSCase.StatusName.Key;
		    NewCSCase.StatusName.OptionListDefined = myCSCase.StatusName.OptionListDefined;
		    NewCSCase.StatusName.OptionListExclusive = myCSCase.StatusName.OptionListExclusive;
		    NewCSCase.StatusName.Mandatory = myCSCase.StatusName.Mandatory;
		    NewCSCase.StatusName.OptionListId = myCSCase.StatusName.OptionListId;
		    NewCSCase.StatusName.ResourceId = myCSCase.StatusName.ResourceId;
		    NewCSCase.StatusName.Modifiable = myCSCase.StatusName.Modifiable;
		    NewCSCase.StatusName.FieldLabel = myCSCase.StatusName.FieldLabel;
		    NewCSCase.StatusName.FieldName = myCSCase.StatusName.FieldName;
		    NewCSCase.StatusName.Tag = myCSCase.StatusName.Tag;

		    // The last three assignments copy plain properties of the case itself rather than
		    // field objects, so they carry no metadata. DataMachineName, ParentKey and Key reach
		    // the caller as the data-layer object holds them right after construction.
		    NewCSCase.DataMachineName = myCSCase.DataMachineName;
		    NewCSCase.ParentKey = myCSCase.ParentKey;
            // Key is copied last. Because NewCSCase was handed out before the copy began, a caller
            // that gets false may see a case whose Key, like any property after the failure point,
            // was never set from the data layer.
            NewCSCase.Key = myCSCase.Key;
        }
        catch (MxException ex)
        {
            // Only MxException is handled here; any other exception type leaves the method.
            // Example: an MxException raised while copying RecordId.MaximumValue leaves CaseNumber
            // fully copied and RecordId.Value set. Everything after that keeps the web-service
            // defaults, and the method returns false with errMsg filled.
            returnValue = false;
	        // A new ErrorMessage is made only on failure. It carries the exception's ErrorDetail
	        // into Detail and its ErrorMessage into Message for the response.
	        errMsg = new ErrorMessage();
	        errMsg.Detail = ex.ErrorDetail;
	        errMsg.Message = ex.ErrorMessage;
        }

        // True after a complete copy, false after an MxException. Callers should check it before
        // relying on NewCSCase, which may be null or partly filled when false comes back.
        return returnValue;
    }
}
