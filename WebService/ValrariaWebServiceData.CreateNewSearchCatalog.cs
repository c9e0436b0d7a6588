/*
 * Builds a new search catalog for a web service caller from defaults alone: it constructs a
 * Valraria.Data.SearchCatalog, then copies each member of its field groups onto a newly
 * constructed object of the unqualified SearchCatalog type. The copy is returned through an out
 * parameter. A bool return and an ErrorMessage out parameter report the outcome, and data-layer
 * failures that arrive as MxException become that error message. No input is taken, so every value
 * in the result is whatever the data object's constructors set up. The method uses only locals and
 * keeps no state between calls.
 */
using System.Xml.Serialization;
using System.Web.Services;
using Valraria.Data;
using System.ComponentModel;


public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// WebMethod exposes this as an ASMX service operation, so both out parameters travel back in
    /// the response alongside the bool. A caller must check the bool before trusting
    /// NewSearchCatalog, because a false result can still come with a non-null, partly filled
    /// catalog (see the catch block).
    /// </summary>
    [WebMethod]
    public bool CreateNewSearchCatalog(
        out SearchCatalog NewSearchCatalog, out ErrorMessage errMsg)
    {
        // Starts as success and is flipped only in the MxException handler. Any other exception
        // leaves the method without returning, so a true result means every copy below ran to the
        // end.
        bool result = true;

        // C# requires both out parameters to be definitely assigned on every exit, including the
        // catch path, so they are set before anything can throw.
        NewSearchCatalog = null;
        // errMsg is replaced only in the catch block, so on success the caller receives null here
        // and can use that to tell that no error was recorded.
        errMsg = null;

        // Only MxException is handled. Any other exception, from the data constructor or from a
        // property accessor, leaves this method without a return value and without errMsg being
        // filled in.
        try
        {
            // This data-layer object is the only source of values. It is constructed with no
            // arguments, so every copied field holds whatever its constructor and sub-object
            // constructors assign. If this line throws MxException, NewSearchCatalog is still null
            // when the catch runs.
            Valraria.Data.SearchCatalog dataNewSearchCatalog = new Valraria.Data.SearchCatalog();
        
    // Created before any copy so the writes below have a target. The code assigns members of
    // Owner, ReadAccess and the other groups directly without creating them, so it relies on this
    // constructor having created each sub-object. From here on, a failure leaves the caller a
    // non-null but partly populated catalog.
    NewSearchCatalog = new SearchCatalog();
    
            // Owner, ReadAccess and Name share a fifteen-field shape: the eleven common fields
            // plus MustBeUserOrGroupKey, MustBeUserKey and the Maximum/MinimumCharacters pair.
            // Each field is copied one to one with no conversion or validation. A field added to
            // the data type is not carried over until a matching line is added here.
            NewSearchCatalog.Owner.MustBeUserOrGroupKey = dataNewSearchCatalog.Owner.MustBeUserOrGroupKey;

NewSearchCatalog.Owner.MustBeUserKey = dataNewSearchCatalog.Owner.MustBeUserKey;

// The character limits are copied as they are and are not checked against each other or against
// Value. For example, a data default of MinimumCharacters 1 and MaximumCharacters 50 reaches the
// caller as exactly 1 and 50, whatever Value holds.
NewSearchCatalog.Owner.MaximumCharacters = dataNewSearchCatalog.Owner.MaximumCharacters;

NewSearchCatalog.Owner.MinimumCharacters = dataNewSearchCatalog.Owner.MinimumCharacters;

// Value is passed on untouched; it is not trimmed or measured against the character limits copied
// just above.
NewSearchCatalog.Owner.Value = dataNewSearchCatalog.Owner.Value;

// This Key belongs to the field group and is a separate property from the catalog-level Key
// assigned at the very end. Both must be carried over.
NewSearchCatalog.Owner.Key = dataNewSearchCatalog.Owner.Key;

// OptionListDefined, OptionListExclusive and OptionListId are copied as three separate values. No
// check is made here that an OptionListId is present when OptionListDefined is set, so the caller
// gets exactly the combination the data object holds.
NewSearchCatalog.Owner.OptionListDefined = dataNewSearchCatalog.Owner.OptionListDefined;

NewSearchCatalog.Owner.OptionListExclusive = dataNewSearchCatalog.Owner.OptionListExclusive;

// Mandatory and, a few lines below, Modifiable are copied as plain values; nothing in this method
// enforces them.
NewSearchCatalog.Owner.Mandatory = dataNewSearchCatalog.Owner.Mandatory;

NewSearchCatalog.Owner.OptionListId = dataNewSearchCatalog.Owner.OptionListId;

// ResourceId, FieldLabel and FieldName are passed through side by side. No lookup from ResourceId
// to a label happens here, so the label reaching the caller is the one already set on the data
// object.
NewSearchCatalog.Owner.ResourceId = dataNewSearchCatalog.Owner.ResourceId;

NewSearchCatalog.Owner.Modifiable = dataNewSearchCatalog.Owner.Modifiable;

NewSearchCatalog.Owner.FieldLabel = dataNewSearchCatalog.Owner.FieldLabel;

NewSearchCatalog.Owner.FieldName = dataNewSearchCatalog.Owner.FieldName;

// Tag is the last member copied in every field group in this method, which makes it a convenient
// marker when checking that a group was copied in full.
NewSearchCatalog.Owner.Tag = dataNewSearchCatalog.Owner.Tag;


            // ReadAccess repeats the Owner pattern field for field, including MustBeUserKey and
            // MustBeUserOrGroupKey. The two groups are copied independently, and nothing here
            // makes ReadAccess follow Owner.
            NewSearchCatalog.ReadAccess.MustBeUserOrGroupKey = dataNewSearchCatalog.ReadAccess.MustBeUserOrGroupKey;

NewSearchCatalog.ReadAccess.MustBeUserKey = dataNewSearchCatalog.ReadAccess.MustBeUserKey;

NewSearchCatalog.ReadAccess.MaximumCharacters = dataNewSearchCatalog.ReadAccess.MaximumCharacters;

NewSearchCatalog.ReadAccess.MinimumCharacters = dataNewSearchCatalog.ReadAccess.MinimumCharacters;

NewSearchCatalog.ReadAccess.Value = dataNewSearchCatalog.ReadAccess.Value;

NewSearchCatalog.ReadAccess.Key = dataNewSearchCatalog.ReadAccess.Key;

NewSearchCatalog.ReadAccess.OptionListDefined = dataNewSearchCatalog.ReadAccess.OptionListDefined;

NewSearchCatalog.ReadAccess.OptionListExclusive = dataNewSearchCatalog.ReadAccess.OptionListExclusive;

NewSearchCatalog.ReadAccess.Mandatory = dataNewSearchCatalog.ReadAccess.Mandatory;

NewSearchCatalog.ReadAccess.OptionListId = dataNewSearchCatalog.ReadAccess.OptionListId;

NewSearchCatalog.ReadAccess.ResourceId = dataNewSearchCatalog.ReadAccess.ResourceId;

NewSearchCatalog.ReadAccess.Modifiable = dataNewSearchCatalog.ReadAccess.Modifiable;

NewSearchCatalog.ReadAccess.FieldLabel = dataNewSearchCatalog.ReadAccess.FieldLabel;

NewSearchCatalog.ReadAccess.FieldName = dataNewSearchCatalog.ReadAccess.FieldName;

NewSearchCatalog.ReadAccess.Tag = dataNewSearchCatalog.ReadAccess.Tag;


            // Name uses the same fifteen-field shape as Owner and ReadAccess. Its limits are
            // copied without adjustment, and Name.Value is a separate property from the
            // DisplayName set near the end.
            NewSearchCatalog.Name.MustBeUserOrGroupKey = dataNewSearchCatalog.Name.MustBeUserOrGroupKey;

NewSearchCatalog.Name.MustBeUserKey = dataNewSearchCatalog.Name.MustBeUserKey;

NewSearchCatalog.Name.MaximumCharacters = dataNewSearchCatalog.Name.MaximumCharacters;

NewSearchCatalog.Name.MinimumCharacters = dataNewSearchCatalog.Name.MinimumCharacters;

NewSearchCatalog.Name.Value = dataNewSearchCatalog.Name.Value;

NewSearchCatalog.Name.Key = dataNewSearchCatalog.Name.Key;

NewSearchCatalog.Name.OptionListDefined = dataNewSearchCatalog.Name.OptionListDefined;

NewSearchCatalog.Name.OptionListExclusive = dataNewSearchCatalog.Name.OptionListExclusive;

NewSearchCatalog.Name.Mandatory = dataNewSearchCatalog.Name.Mandatory;

NewSearchCatalog.Name.OptionListId = dataNewSearchCatalog.Name.OptionListId;

NewSearchCatalog.Name.ResourceId = dataNewSearchCatalog.Name.ResourceId;

NewSearchCatalog.Name.Modifiable = dataNewSearchCatalog.Name.Modifiable;

NewSearchCatalog.Name.FieldLabel = dataNewSearchCatalog.Name.FieldLabel;

NewSearchCatalog.Name.FieldName = dataNewSearchCatalog.Name.FieldName;

NewSearchCatalog.Name.Tag = dataNewSearchCatalog.Name.Tag;


            // MaximumNumberOfRecords and ModifyCurrentListOption use a thirteen-field shape:
            // MaximumValue and MinimumValue take the place of the character limits, and the
            // user/group key flags are absent. Value is copied before its bounds and is not
            // clamped. For example, a data default Value of 500 with MinimumValue 1 and
            // MaximumValue 1000 arrives unchanged, and so would a Value outside that range.
            NewSearchCatalog.MaximumNumberOfRecords.Value = dataNewSearchCatalog.MaximumNumberOfRecords.Value;

NewSearchCatalog.MaximumNumberOfRecords.MaximumValue = dataNewSearchCatalog.MaximumNumberOfRecords.MaximumValue;

NewSearchCatalog.MaximumNumberOfRecords.MinimumValue = dataNewSearchCatalog.MaximumNumberOfRecords.MinimumValue;

NewSearchCatalog.MaximumNumberOfRecords.Key = dataNewSearchCatalog.MaximumNumberOfRecords.Key;

NewSearchCatalog.MaximumNumberOfRecords.OptionListDefined = dataNewSearchCatalog.MaximumNumberOfRecords.OptionListDefined;

NewSearchCatalog.MaximumNumberOfRecords.OptionListExclusive = dataNewSearchCatalog.MaximumNumberOfRecords.OptionListExclusive;

NewSearchCatalog.MaximumNumberOfRecords.Mandatory = dataNewSearchCatalog.MaximumNumberOfRecords.Mandatory;

NewSearchCatalog.MaximumNumberOfRecords.OptionListId = dataNewSearchCatalog.MaximumNumberOfRecords.OptionListId;

NewSearchCatalog.MaximumNumberOfRecords.ResourceId = dataNewSearchCatalog.MaximumNumberOfRecords.ResourceId;

NewSearchCatalog.MaximumNumberOfRecords.Modifiable = dataNewSearchCatalog.MaximumNumberOfRecords.Modifiable;

NewSearchCatalog.MaximumNumberOfRecords.FieldLabel = dataNewSearchCatalog.MaximumNumberOfRecords.FieldLabel;

NewSearchCatalog.MaximumNumberOfRecords.FieldName = dataNewSearchCatalog.MaximumNumberOfRecords.FieldName;

NewSearchCatalog.MaximumNumberOfRecords.Tag = dataNewSearchCatalog.MaximumNumberOfRecords.Tag;


            // ModifyCurrentListOption has the same thirteen-field shape as MaximumNumberOfRecords
            // but shares no values with it, so each group reaches the caller exactly as its own
            // data counterpart holds it.
            NewSearchCatalog.ModifyCurrentListOption.Value = dataNewSearchCatalog.ModifyCurrentListOption.Value;

NewSearchCatalog.ModifyCurrentListOption.MaximumValue = dataNewSearchCatalog.ModifyCurrentListOption.MaximumValue;

NewSearchCatalog.ModifyCurrentListOption.MinimumValue = dataNewSearchCatalog.ModifyCurrentListOption.MinimumValue;

NewSearchCatalog.ModifyCurrentListOption.Key = dataNewSearchCatalog.ModifyCurrentListOption.Key;

NewSearchCatalog.ModifyCurrentListOption.OptionListDefined = dataNewSearchCatalog.ModifyCurrentListOption.OptionListDefined;

NewSearchCatalog.ModifyCurrentListOption.OptionListExclusive = dataNewSearchCatalog.ModifyCurrentListOption.OptionListExclusive;

NewSearchCatalog.ModifyCurrentListOption.Mandatory = dataNewSearchCatalog.ModifyCurrentListOption.Mandatory;

NewSearchCatalog.ModifyCurrentListOption.OptionListId = dataNewSearchCatalog.ModifyCurrentListOption.OptionListId;

NewSearchCatalog.ModifyCurrentListOption.ResourceId = dataNewSearchCatalog.ModifyCurrentListOption.ResourceId;

NewSearchCatalog.ModifyCurrentListOption.Modifiable = dataNewSearchCatalog.ModifyCurrentListOption.Modifiable;

NewSearchCatalog.ModifyCurrentListOption.FieldLabel = dataNewSearchCatalog.ModifyCurrentListOption.FieldLabel;

NewSearchCatalog.ModifyCurrentListOption.FieldName = dataNewSearchCatalog.ModifyCurrentListOption.FieldName;

NewSearchCatalog.ModifyCurrentListOption.Tag = dataNewSearchCatalog.ModifyCurrentListOption.Tag;


            // From here on, each Property group has only the eleven common fields: no character
            // limits, no numeric bounds and no user or group key flags. Eighteen such groups
            // follow, each copied in the member order Value, Key, OptionListDefined,
            // OptionListExclusive, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel,
            // FieldName, Tag.
            NewSearchCatalog.PropertyAbEntryOr.Value = dataNewSearchCatalog.PropertyAbEntryOr.Value;

NewSearchCatalog.PropertyAbEntryOr.Key = dataNewSearchCatalog.PropertyAbEntryOr.Key;

NewSearchCatalog.PropertyAbEntryOr.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryOr.OptionListDefined;

NewSearchCatalog.PropertyAbEntryOr.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryOr.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryOr.Mandatory = dataNewSearchCatalog.PropertyAbEntryOr.Mandatory;

NewSearchCatalog.PropertyAbEntryOr.OptionListId = dataNewSearchCatalog.PropertyAbEntryOr.OptionListId;

NewSearchCatalog.PropertyAbEntryOr.ResourceId = dataNewSearchCatalog.PropertyAbEntryOr.ResourceId;

NewSearchCatalog.PropertyAbEntryOr.Modifiable = dataNewSearchCatalog.PropertyAbEntryOr.Modifiable;

NewSearchCatalog.PropertyAbEntryOr.FieldLabel = dataNewSearchCatalog.PropertyAbEntryOr.FieldLabel;

NewSearchCatalog.PropertyAbEntryOr.FieldName = dataNewSearchCatalog.PropertyAbEntryOr.FieldName;

NewSearchCatalog.PropertyAbEntryOr.Tag = dataNewSearchCatalog.PropertyAbEntryOr.Tag;


            // PropertyAbEntryPromptValues is copied independently of PropertyAbEntryOr. This
            // method sets no relationship between an Or group and its PromptValues group; it only
            // mirrors what the data object holds.
            NewSearchCatalog.PropertyAbEntryPromptValues.Value = dataNewSearchCatalog.PropertyAbEntryPromptValues.Value;

NewSearchCatalog.PropertyAbEntryPromptValues.Key = dataNewSearchCatalog.PropertyAbEntryPromptValues.Key;

NewSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryPromptValues.OptionListDefined;

NewSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryPromptValues.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryPromptValues.Mandatory = dataNewSearchCatalog.PropertyAbEntryPromptValues.Mandatory;

NewSearchCatalog.PropertyAbEntryPromptValues.OptionListId = dataNewSearchCatalog.PropertyAbEntryPromptValues.OptionListId;

NewSearchCatalog.PropertyAbEntryPromptValues.ResourceId = dataNewSearchCatalog.PropertyAbEntryPromptValues.ResourceId;

NewSearchCatalog.PropertyAbEntryPromptValues.Modifiable = dataNewSearchCatalog.PropertyAbEntryPromptValues.Modifiable;

NewSearchCatalog.PropertyAbEntryPromptValues.FieldLabel = dataNewSearchCatalog.PropertyAbEntryPromptValues.FieldLabel;

NewSearchCatalog.PropertyAbEntryPromptValues.FieldName = dataNewSearchCatalog.PropertyAbEntryPromptValues.FieldName;

NewSearchCatalog.PropertyAbEntryPromptValues.Tag = dataNewSearchCatalog.PropertyAbEntryPromptValues.Tag;


            // PropertyAbEntryContact, PropertyAbEntryIndividual and PropertyAbEntryCompany are
            // three separate groups, each with its own Value, so a caller can receive any
            // combination of them exactly as set on the data object.
            NewSearchCatalog.PropertyAbEntryContact.Value = dataNewSearchCatalog.PropertyAbEntryContact.Value;

NewSearchCatalog.PropertyAbEntryContact.Key = dataNewSearchCatalog.PropertyAbEntryContact.Key;

NewSearchCatalog.PropertyAbEntryContact.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryContact.OptionListDefined;

NewSearchCatalog.PropertyAbEntryContact.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryContact.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryContact.Mandatory = dataNewSearchCatalog.PropertyAbEntryContact.Mandatory;

NewSearchCatalog.PropertyAbEntryContact.OptionListId = dataNewSearchCatalog.PropertyAbEntryContact.OptionListId;

NewSearchCatalog.PropertyAbEntryContact.ResourceId = dataNewSearchCatalog.PropertyAbEntryContact.ResourceId;

NewSearchCatalog.PropertyAbEntryContact.Modifiable = dataNewSearchCatalog.PropertyAbEntryContact.Modifiable;

NewSearchCatalog.PropertyAbEntryContact.FieldLabel = dataNewSearchCatalog.PropertyAbEntryContact.FieldLabel;

NewSearchCatalog.PropertyAbEntryContact.FieldName = dataNewSearchCatalog.PropertyAbEntryContact.FieldName;

NewSearchCatalog.PropertyAbEntryContact.Tag = dataNewSearchCatalog.PropertyAbEntryContact.Tag;


            // If a line in this group were dropped, that member of PropertyAbEntryIndividual would
            // keep whatever the service-side constructor gave it rather than the data value, with
            // no error raised.
            NewSearchCatalog.PropertyAbEntryIndividual.Value = dataNewSearchCatalog.PropertyAbEntryIndividual.Value;

NewSearchCatalog.PropertyAbEntryIndividual.Key = dataNewSearchCatalog.PropertyAbEntryIndividual.Key;

NewSearchCatalog.PropertyAbEntryIndividual.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryIndividual.OptionListDefined;

NewSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryIndividual.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryIndividual.Mandatory = dataNewSearchCatalog.PropertyAbEntryIndividual.Mandatory;

NewSearchCatalog.PropertyAbEntryIndividual.OptionListId = dataNewSearchCatalog.PropertyAbEntryIndividual.OptionListId;

NewSearchCatalog.PropertyAbEntryIndividual.ResourceId = dataNewSearchCatalog.PropertyAbEntryIndividual.ResourceId;

NewSearchCatalog.PropertyAbEntryIndividual.Modifiable = dataNewSearchCatalog.PropertyAbEntryIndividual.Modifiable;

NewSearchCatalog.PropertyAbEntryIndividual.FieldLabel = dataNewSearchCatalog.PropertyAbEntryIndividual.FieldLabel;

NewSearchCatalog.PropertyAbEntryIndividual.FieldName = dataNewSearchCatalog.PropertyAbEntryIndividual.FieldName;

NewSearchCatalog.PropertyAbEntryIndividual.Tag = dataNewSearchCatalog.PropertyAbEntryIndividual.Tag;


            // Source and target use the same group name on each line. When editing, check that
            // both sides of an assignment name the same group, since pairing, say, Company with
            // Contact may still compile if the types match.
            NewSearchCatalog.PropertyAbEntryCompany.Value = dataNewSearchCatalog.PropertyAbEntryCompany.Value;

NewSearchCatalog.PropertyAbEntryCompany.Key = dataNewSearchCatalog.PropertyAbEntryCompany.Key;

NewSearchCatalog.PropertyAbEntryCompany.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryCompany.OptionListDefined;

NewSearchCatalog.PropertyAbEntryCompany.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryCompany.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryCompany.Mandatory = dataNewSearchCatalog.PropertyAbEntryCompany.Mandatory;

NewSearchCatalog.PropertyAbEntryCompany.OptionListId = dataNewSearchCatalog.PropertyAbEntryCompany.OptionListId;

NewSearchCatalog.PropertyAbEntryCompany.ResourceId = dataNewSearchCatalog.PropertyAbEntryCompany.ResourceId;

NewSearchCatalog.PropertyAbEntryCompany.Modifiable = dataNewSearchCatalog.PropertyAbEntryCompany.Modifiable;

NewSearchCatalog.PropertyAbEntryCompany.FieldLabel = dataNewSearchCatalog.PropertyAbEntryCompany.FieldLabel;

NewSearchCatalog.PropertyAbEntryCompany.FieldName = dataNewSearchCatalog.PropertyAbEntryCompany.FieldName;

NewSearchCatalog.PropertyAbEntryCompany.Tag = dataNewSearchCatalog.PropertyAbEntryCompany.Tag;


            // PropertyAbEntryNotLeadsOnly and PropertyAbEntryLeadsOnly are copied as two
            // independent groups. This method does not make their Values agree or exclude each
            // other.
            NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Value = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.Value;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Key = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.Key;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListDefined;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.Mandatory;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.OptionListId;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.ResourceId;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.Modifiable;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldLabel;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.FieldName;

NewSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag = dataNewSearchCatalog.PropertyAbEntryNotLeadsOnly.Tag;


            // The Mandatory and Modifiable flags of PropertyAbEntryLeadsOnly come straight from
            // the data object, not from any rule in this method.
            NewSearchCatalog.PropertyAbEntryLeadsOnly.Value = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.Value;

NewSearchCatalog.PropertyAbEntryLeadsOnly.Key = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.Key;

NewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListDefined;

NewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.Mandatory;

NewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.OptionListId;

NewSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.ResourceId;

NewSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.Modifiable;

NewSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.FieldLabel;

NewSearchCatalog.PropertyAbEntryLeadsOnly.FieldName = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.FieldName;

NewSearchCatalog.PropertyAbEntryLeadsOnly.Tag = dataNewSearchCatalog.PropertyAbEntryLeadsOnly.Tag;


            // PropertyAbEntryMyLeadsOnly is the last of the eight PropertyAbEntry groups. The copy
            // then moves to the PropertyOpportunity groups, which have the same eleven-field
            // shape.
            NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Value = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.Value;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Key = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.Key;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListDefined;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListExclusive;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.Mandatory;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.OptionListId;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.ResourceId;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.Modifiable;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldLabel;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.FieldName;

NewSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag = dataNewSearchCatalog.PropertyAbEntryMyLeadsOnly.Tag;


            // The eight PropertyOpportunity groups open with an Or group and a PromptValues group,
            // mirroring the start of the PropertyAbEntry set. Each is still a plain field-by-field
            // copy.
            NewSearchCatalog.PropertyOpportunityOr.Value = dataNewSearchCatalog.PropertyOpportunityOr.Value;

NewSearchCatalog.PropertyOpportunityOr.Key = dataNewSearchCatalog.PropertyOpportunityOr.Key;

NewSearchCatalog.PropertyOpportunityOr.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityOr.OptionListDefined;

NewSearchCatalog.PropertyOpportunityOr.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityOr.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityOr.Mandatory = dataNewSearchCatalog.PropertyOpportunityOr.Mandatory;

NewSearchCatalog.PropertyOpportunityOr.OptionListId = dataNewSearchCatalog.PropertyOpportunityOr.OptionListId;

NewSearchCatalog.PropertyOpportunityOr.ResourceId = dataNewSearchCatalog.PropertyOpportunityOr.ResourceId;

NewSearchCatalog.PropertyOpportunityOr.Modifiable = dataNewSearchCatalog.PropertyOpportunityOr.Modifiable;

NewSearchCatalog.PropertyOpportunityOr.FieldLabel = dataNewSearchCatalog.PropertyOpportunityOr.FieldLabel;

NewSearchCatalog.PropertyOpportunityOr.FieldName = dataNewSearchCatalog.PropertyOpportunityOr.FieldName;

NewSearchCatalog.PropertyOpportunityOr.Tag = dataNewSearchCatalog.PropertyOpportunityOr.Tag;


            NewSearchCatalog.PropertyOpportunityPromptValues.Value = dataNewSearchCatalog.PropertyOpportunityPromptValues.Value;

NewSearchCatalog.PropertyOpportunityPromptValues.Key = dataNewSearchCatalog.PropertyOpportunityPromptValues.Key;

NewSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityPromptValues.OptionListDefined;

NewSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityPromptValues.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityPromptValues.Mandatory = dataNewSearchCatalog.PropertyOpportunityPromptValues.Mandatory;

NewSearchCatalog.PropertyOpportunityPromptValues.OptionListId = dataNewSearchCatalog.PropertyOpportunityPromptValues.OptionListId;

NewSearchCatalog.PropertyOpportunityPromptValues.ResourceId = dataNewSearchCatalog.PropertyOpportunityPromptValues.ResourceId;

NewSearchCatalog.PropertyOpportunityPromptValues.Modifiable = dataNewSearchCatalog.PropertyOpportunityPromptValues.Modifiable;

NewSearchCatalog.PropertyOpportunityPromptValues.FieldLabel = dataNewSearchCatalog.PropertyOpportunityPromptValues.FieldLabel;

NewSearchCatalog.PropertyOpportunityPromptValues.FieldName = dataNewSearchCatalog.PropertyOpportunityPromptValues.FieldName;

NewSearchCatalog.PropertyOpportunityPromptValues.Tag = dataNewSearchCatalog.PropertyOpportunityPromptValues.Tag;


            // PropertyOpportunityNew through PropertyOpportunitySuspended are six groups of the
            // same shape, each copied on its own. Several of them can carry a set Value at once if
            // the data object has them that way.
            NewSearchCatalog.PropertyOpportunityNew.Value = dataNewSearchCatalog.PropertyOpportunityNew.Value;

NewSearchCatalog.PropertyOpportunityNew.Key = dataNewSearchCatalog.PropertyOpportunityNew.Key;

NewSearchCatalog.PropertyOpportunityNew.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityNew.OptionListDefined;

NewSearchCatalog.PropertyOpportunityNew.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityNew.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityNew.Mandatory = dataNewSearchCatalog.PropertyOpportunityNew.Mandatory;

NewSearchCatalog.PropertyOpportunityNew.OptionListId = dataNewSearchCatalog.PropertyOpportunityNew.OptionListId;

NewSearchCatalog.PropertyOpportunityNew.ResourceId = dataNewSearchCatalog.PropertyOpportunityNew.ResourceId;

NewSearchCatalog.PropertyOpportunityNew.Modifiable = dataNewSearchCatalog.PropertyOpportunityNew.Modifiable;

NewSearchCatalog.PropertyOpportunityNew.FieldLabel = dataNewSearchCatalog.PropertyOpportunityNew.FieldLabel;

NewSearchCatalog.PropertyOpportunityNew.FieldName = dataNewSearchCatalog.PropertyOpportunityNew.FieldName;

NewSearchCatalog.PropertyOpportunityNew.Tag = dataNewSearchCatalog.PropertyOpportunityNew.Tag;


            NewSearchCatalog.PropertyOpportunityInProgress.Value = dataNewSearchCatalog.PropertyOpportunityInProgress.Value;

NewSearchCatalog.PropertyOpportunityInProgress.Key = dataNewSearchCatalog.PropertyOpportunityInProgress.Key;

NewSearchCatalog.PropertyOpportunityInProgress.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityInProgress.OptionListDefined;

NewSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityInProgress.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityInProgress.Mandatory = dataNewSearchCatalog.PropertyOpportunityInProgress.Mandatory;

NewSearchCatalog.PropertyOpportunityInProgress.OptionListId = dataNewSearchCatalog.PropertyOpportunityInProgress.OptionListId;

NewSearchCatalog.PropertyOpportunityInProgress.ResourceId = dataNewSearchCatalog.PropertyOpportunityInProgress.ResourceId;

NewSearchCatalog.PropertyOpportunityInProgress.Modifiable = dataNewSearchCatalog.PropertyOpportunityInProgress.Modifiable;

NewSearchCatalog.PropertyOpportunityInProgress.FieldLabel = dataNewSearchCatalog.PropertyOpportunityInProgress.FieldLabel;

NewSearchCatalog.PropertyOpportunityInProgress.FieldName = dataNewSearchCatalog.PropertyOpportunityInProgress.FieldName;

NewSearchCatalog.PropertyOpportunityInProgress.Tag = dataNewSearchCatalog.PropertyOpportunityInProgress.Tag;


            // As with every group here, reading dataNewSearchCatalog.PropertyOpportunityWon needs
            // that sub-object to exist on the data side too; otherwise the read itself fails
            // before the assignment.
            NewSearchCatalog.PropertyOpportunityWon.Value = dataNewSearchCatalog.PropertyOpportunityWon.Value;

NewSearchCatalog.PropertyOpportunityWon.Key = dataNewSearchCatalog.PropertyOpportunityWon.Key;

NewSearchCatalog.PropertyOpportunityWon.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityWon.OptionListDefined;

NewSearchCatalog.PropertyOpportunityWon.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityWon.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityWon.Mandatory = dataNewSearchCatalog.PropertyOpportunityWon.Mandatory;

NewSearchCatalog.PropertyOpportunityWon.OptionListId = dataNewSearchCatalog.PropertyOpportunityWon.OptionListId;

NewSearchCatalog.PropertyOpportunityWon.ResourceId = dataNewSearchCatalog.PropertyOpportunityWon.ResourceId;

NewSearchCatalog.PropertyOpportunityWon.Modifiable = dataNewSearchCatalog.PropertyOpportunityWon.Modifiable;

NewSearchCatalog.PropertyOpportunityWon.FieldLabel = dataNewSearchCatalog.PropertyOpportunityWon.FieldLabel;

NewSearchCatalog.PropertyOpportunityWon.FieldName = dataNewSearchCatalog.PropertyOpportunityWon.FieldName;

NewSearchCatalog.PropertyOpportunityWon.Tag = dataNewSearchCatalog.PropertyOpportunityWon.Tag;


            NewSearchCatalog.PropertyOpportunityLost.Value = dataNewSearchCatalog.PropertyOpportunityLost.Value;

NewSearchCatalog.PropertyOpportunityLost.Key = dataNewSearchCatalog.PropertyOpportunityLost.Key;

NewSearchCatalog.PropertyOpportunityLost.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityLost.OptionListDefined;

NewSearchCatalog.PropertyOpportunityLost.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityLost.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityLost.Mandatory = dataNewSearchCatalog.PropertyOpportunityLost.Mandatory;

NewSearchCatalog.PropertyOpportunityLost.OptionListId = dataNewSearchCatalog.PropertyOpportunityLost.OptionListId;

NewSearchCatalog.PropertyOpportunityLost.ResourceId = dataNewSearchCatalog.PropertyOpportunityLost.ResourceId;

NewSearchCatalog.PropertyOpportunityLost.Modifiable = dataNewSearchCatalog.PropertyOpportunityLost.Modifiable;

NewSearchCatalog.PropertyOpportunityLost.FieldLabel = dataNewSearchCatalog.PropertyOpportunityLost.FieldLabel;

NewSearchCatalog.PropertyOpportunityLost.FieldName = dataNewSearchCatalog.PropertyOpportunityLost.FieldName;

NewSearchCatalog.PropertyOpportunityLost.Tag = dataNewSearchCatalog.PropertyOpportunityLost.Tag;


            NewSearchCatalog.PropertyOpportunityAbandoned.Value = dataNewSearchCatalog.PropertyOpportunityAbandoned.Value;

NewSearchCatalog.PropertyOpportunityAbandoned.Key = dataNewSearchCatalog.PropertyOpportunityAbandoned.Key;

NewSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined = dataNewSearchCatalog.PropertyOpportunityAbandoned.OptionListDefined;

NewSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunityAbandoned.OptionListExclusive;

NewSearchCatalog.PropertyOpportunityAbandoned.Mandatory = dataNewSearchCatalog.PropertyOpportunityAbandoned.Mandatory;

NewSearchCatalog.PropertyOpportunityAbandoned.OptionListId = dataNewSearchCatalog.PropertyOpportunityAbandoned.OptionListId;

NewSearchCatalog.PropertyOpportunityAbandoned.ResourceId = dataNewSearchCatalog.PropertyOpportunityAbandoned.ResourceId;

NewSearchCatalog.PropertyOpportunityAbandoned.Modifiable = dataNewSearchCatalog.PropertyOpportunityAbandoned.Modifiable;

NewSearchCatalog.PropertyOpportunityAbandoned.FieldLabel = dataNewSearchCatalog.PropertyOpportunityAbandoned.FieldLabel;

NewSearchCatalog.PropertyOpportunityAbandoned.FieldName = dataNewSearchCatalog.PropertyOpportunityAbandoned.FieldName;

NewSearchCatalog.PropertyOpportunityAbandoned.Tag = dataNewSearchCatalog.PropertyOpportunityAbandoned.Tag;


            NewSearchCatalog.PropertyOpportunitySuspended.Value = dataNewSearchCatalog.PropertyOpportunitySuspended.Value;

NewSearchCatalog.PropertyOpportunitySuspended.Key = dataNewSearchCatalog.PropertyOpportunitySuspended.Key;

NewSearchCatalog.PropertyOpportunitySuspended.OptionListDefined = dataNewSearchCatalog.PropertyOpportunitySuspended.OptionListDefined;

NewSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive = dataNewSearchCatalog.PropertyOpportunitySuspended.OptionListExclusive;

NewSearchCatalog.PropertyOpportunitySuspended.Mandatory = dataNewSearchCatalog.PropertyOpportunitySuspended.Mandatory;

NewSearchCatalog.PropertyOpportunitySuspended.OptionListId = dataNewSearchCatalog.PropertyOpportunitySuspended.OptionListId;

NewSearchCatalog.PropertyOpportunitySuspended.ResourceId = dataNewSearchCatalog.PropertyOpportunitySuspended.ResourceId;

NewSearchCatalog.PropertyOpportunitySuspended.Modifiable = dataNewSearchCatalog.PropertyOpportunitySuspended.Modifiable;

NewSearchCatalog.PropertyOpportunitySuspended.FieldLabel = dataNewSearchCatalog.PropertyOpportunitySuspended.FieldLabel;

NewSearchCatalog.PropertyOpportunitySuspended.FieldName = dataNewSearchCatalog.PropertyOpportunitySuspended.FieldName;

NewSearchCatalog.PropertyOpportunitySuspended.Tag = dataNewSearchCatalog.PropertyOpportunitySuspended.Tag;


            // PropertyCSCaseOr and PropertyCSCasePromptValues are the last two field groups. They
            // follow the same Or/PromptValues pairing seen twice before, and no other
            // PropertyCSCase group is copied in this method.
            NewSearchCatalog.PropertyCSCaseOr.Value = dataNewSearchCatalog.PropertyCSCaseOr.Value;

NewSearchCatalog.PropertyCSCaseOr.Key = dataNewSearchCatalog.PropertyCSCaseOr.Key;

NewSearchCatalog.PropertyCSCaseOr.OptionListDefined = dataNewSearchCatalog.PropertyCSCaseOr.OptionListDefined;

NewSearchCatalog.PropertyCSCaseOr.OptionListExclusive = dataNewSearchCatalog.PropertyCSCaseOr.OptionListExclusive;

NewSearchCatalog.PropertyCSCaseOr.Mandatory = dataNewSearchCatalog.PropertyCSCaseOr.Mandatory;

NewSearchCatalog.PropertyCSCaseOr.OptionListId = dataNewSearchCatalog.PropertyCSCaseOr.OptionListId;

NewSearchCatalog.PropertyCSCaseOr.ResourceId = dataNewSearchCatalog.PropertyCSCaseOr.ResourceId;

NewSearchCatalog.PropertyCSCaseOr.Modifiable = dataNewSearchCatalog.PropertyCSCaseOr.Modifiable;

NewSearchCatalog.PropertyCSCaseOr.FieldLabel = dataNewSearchCatalog.PropertyCSCaseOr.FieldLabel;

NewSearchCatalog.PropertyCSCaseOr.FieldName = dataNewSearchCatalog.PropertyCSCaseOr.FieldName;

NewSearchCatalog.PropertyCSCaseOr.Tag = dataNewSearchCatalog.PropertyCSCaseOr.Tag;


            NewSearchCatalog.PropertyCSCasePromptValues.Value = dataNewSearchCatalog.PropertyCSCasePromptValues.Value;

NewSearchCatalog.PropertyCSCasePromptValues.Key = dataNewSearchCatalog.PropertyCSCasePromptValues.Key;

NewSearchCatalog.PropertyCSCasePromptValues.OptionListDefined = dataNewSearchCatalog.PropertyCSCasePromptValues.OptionListDefined;

NewSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive = dataNewSearchCatalog.PropertyCSCasePromptValues.OptionListExclusive;

NewSearchCatalog.PropertyCSCasePromptValues.Mandatory = dataNewSearchCatalog.PropertyCSCasePromptValues.Mandatory;

NewSearchCatalog.PropertyCSCasePromptValues.OptionListId = dataNewSearchCatalog.PropertyCSCasePromptValues.OptionListId;

NewSearchCatalog.PropertyCSCasePromptValues.ResourceId = dataNewSearchCatalog.PropertyCSCasePromptValues.ResourceId;

NewSearchCatalog.PropertyCSCasePromptValues.Modifiable = dataNewSearchCatalog.PropertyCSCasePromptValues.Modifiable;

NewSearchCatalog.PropertyCSCasePromptValues.FieldLabel = dataNewSearchCatalog.PropertyCSCasePromptValues.FieldLabel;

NewSearchCatalog.PropertyCSCasePromptValues.FieldName = dataNewSearchCatalog.PropertyCSCasePromptValues.FieldName;

NewSearchCatalog.PropertyCSCasePromptValues.Tag = dataNewSearchCatalog.PropertyCSCasePromptValues.Tag;

// DisplayName and the catalog Key are plain top-level values rather than field groups, and they
// are copied last. Any exception in the groups above means they are never set on the returned
// object.
NewSearchCatalog.DisplayName = dataNewSearchCatalog.DisplayName;
  // This catalog-level Key is separate from the Key inside each field group. It comes straight
  // from the data object, so for a catalog built here it is whatever the data constructor assigns.
  NewSearchCatalog.Key = dataNewSearchCatalog.Key;
      }
      catch (MxException ex)
      {
          // Marks failure. NewSearchCatalog is not reset: it is null if the data constructor
          // threw, and otherwise holds the groups copied before the exception.
          result = false;
          // errMsg is the only way failure details reach the caller, because the MxException is
          // not rethrown.
          errMsg = new ErrorMessage();
          // Detail and Message come from the exception's own ErrorDetail and ErrorMessage
          // properties, not from Exception.Message, so the caller sees whatever text the data
          // layer placed in those two.
          errMsg.Detail = ex.ErrorDetail;
          errMsg.Message = ex.ErrorMessage;
      }

        // Success returns true with a filled catalog and a null errMsg, and an MxException returns
        // false with errMsg set. No path returns true with errMsg set.
        return result;
    }
}
