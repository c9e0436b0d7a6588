/*
 * Produces a new opportunity for a web-service caller: it constructs a Valraria.Data.Opportunity
 * and transfers its state, property by property, into the caller-facing Opportunity returned
 * through the NewOpportunity out parameter. The method takes no input, so every returned value
 * comes from the data object right after construction, except the date patterns, which come from a
 * static on Valraria.Data.MxDateTime. Forty-three nested members are handled in four shapes,
 * followed by the top-level ParentKey and Key. An MxException anywhere in the try body becomes a
 * false return with a filled errMsg; a run that reaches the end returns true with errMsg still
 * null.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <summary>
/// The WebService class for Valraria Data service. This service specifies the WSDL and exposes the XML Web Service methods available for consumption. 
/// See <see cref="Valraria.Data" /> chapter in the SDK Reference Guide, for further information on the functionality of each method.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// <p>Create a new Opportunity.</p>
    /// <p>
    /// The exposed object has the same structure as an instance of <see cref="Valraria.Data.Opportunity" />.
    /// </p>
    /// </summary>
    /// <param name="NewOpportunity">The structure containing the requested object.(type <see cref="Valraria.Data.Opportunity" />)</param>
    /// <param name="errMsg">An object containing the ErrorMessage and ErrorDetail, this object is only populated if the method is not successful.</param>
    /// <returns> Returns true if successful. If it returns false, the errMsg object will contain additional information.</returns>
    [WebMethod]
    public bool CreateNewOpportunity(out Opportunity NewOpportunity, out ErrorMessage errMsg)
    {
        // The success flag starts true and only the catch block changes it. Nothing in the
        // transfer looks at a value to decide success, so a data object whose members all hold
        // defaults still yields true. The flag is false only when an MxException has been caught,
        // and in that case errMsg is also non-null. A maintainer adding validation has to set this
        // flag, and build errMsg, by hand, because no other path writes either of them.
        bool blnInvoke = true;
        // C# requires both out parameters to be assigned on every path. Setting them to null first
        // means the caller gets a null NewOpportunity if the Valraria.Data constructor throws,
        // and a null errMsg whenever the call succeeds.
        NewOpportunity = null;
        errMsg = null;
        // Only Valraria.Data.MxException is caught. Any other exception leaves the method without
        // a false return or an errMsg, and ASP.NET Web Services reports it to the caller as a SOAP
        // fault. That includes a NullReferenceException from one of the property chains below.
        try
        {
            // This instance is the only source of data for the whole method, and the method only
            // reads from it, so the caller receives whatever its properties return straight after
            // construction. Because construction sits inside the try block, an MxException raised
            // by the Valraria.Data constructor takes the errMsg path instead of leaving the
            // method. Swapping this for an instance loaded from somewhere else would change every
            // returned value without touching the transfer lines below.
            Valraria.Data.Opportunity NewOpportunityData = new Valraria.Data.Opportunity();

            // NewOpportunity is assigned here, before any transfer, and the catch block never
            // resets it. Example: if reading NewOpportunityData.Cost.Value throws an MxException,
            // the caller gets false together with an object in which ClientId through
            // ForecastRevenue are already filled, Cost has DecimalPlaces, MaximumValue and
            // MinimumValue set, and every later member still holds what the Opportunity
            // constructor gave it. A false return therefore does not mean NewOpportunity is null
            // once this line has run.
            NewOpportunity = new Opportunity();
            
			// Each line writes through NewOpportunity.X and reads through NewOpportunityData.X, so
			// it needs both constructors to have created that nested member. ClientId is the first
			// of twenty-six members with the fifteen-property shape that opens with
			// MustBeUserOrGroupKey and MustBeUserKey and carries MaximumCharacters and
			// MinimumCharacters. The other two-line flag pairs in this file appear only in that
			// shape.
			NewOpportunity.ClientId.MustBeUserOrGroupKey = NewOpportunityData.ClientId.MustBeUserOrGroupKey;
			NewOpportunity.ClientId.MustBeUserKey = NewOpportunityData.ClientId.MustBeUserKey;
			// MaximumCharacters and MinimumCharacters are passed across as a pair without being
			// compared to each other, so the caller sees both limits exactly as the data object
			// reports them.
			NewOpportunity.ClientId.MaximumCharacters = NewOpportunityData.ClientId.MaximumCharacters;
			NewOpportunity.ClientId.MinimumCharacters = NewOpportunityData.ClientId.MinimumCharacters;
			// In this shape Value comes after the four limit and flag properties. It is not
			// trimmed or checked here: a ten-character Value with a MaximumCharacters of 5 would
			// be returned as both numbers stand.
			NewOpportunity.ClientId.Value = NewOpportunityData.ClientId.Value;
			// From Key through Tag, ten assignments form a tail that each of the forty-three
			// blocks repeats in the same order: Key, OptionListDefined, OptionListExclusive,
			// Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel, FieldName and Tag. A
			// property added to this shared tail needs one new line in each of the forty-three
			// blocks, or the caller-facing member keeps whatever the Opportunity constructor gave
			// it.
			NewOpportunity.ClientId.Key = NewOpportunityData.ClientId.Key;
			// OptionListDefined, OptionListExclusive and OptionListId are three separate
			// assignments; nothing here makes one depend on another, so the caller gets each flag
			// and the id as the data object holds them.
			NewOpportunity.ClientId.OptionListDefined = NewOpportunityData.ClientId.OptionListDefined;
			NewOpportunity.ClientId.OptionListExclusive = NewOpportunityData.ClientId.OptionListExclusive;
			// Mandatory and Modifiable are reported to the caller but not enforced by this method,
			// which neither fills a mandatory Value nor skips a member whose Modifiable flag is
			// off.
			NewOpportunity.ClientId.Mandatory = NewOpportunityData.ClientId.Mandatory;
			NewOpportunity.ClientId.OptionListId = NewOpportunityData.ClientId.OptionListId;
			NewOpportunity.ClientId.ResourceId = NewOpportunityData.ClientId.ResourceId;
			NewOpportunity.ClientId.Modifiable = NewOpportunityData.ClientId.Modifiable;
			NewOpportunity.ClientId.FieldLabel = NewOpportunityData.ClientId.FieldLabel;
			NewOpportunity.ClientId.FieldName = NewOpportunityData.ClientId.FieldName;
			NewOpportunity.ClientId.Tag = NewOpportunityData.ClientId.Tag;
			// ContactNumber has the thirteen-property shape used by six members: Value,
			// MaximumValue and MinimumValue, then the common tail. Unlike the text shape, Value
			// comes first and there are no character limits or MustBeUser flags. The other members
			// of this shape are Status, Reason, ProbabilityClosing, Category and Product.
			NewOpportunity.ContactNumber.Value = NewOpportunityData.ContactNumber.Value;
			// MaximumValue and MinimumValue travel as a pair with no comparison against Value, so
			// a Value outside the range is returned unchanged alongside its limits.
			NewOpportunity.ContactNumber.MaximumValue = NewOpportunityData.ContactNumber.MaximumValue;
			NewOpportunity.ContactNumber.MinimumValue = NewOpportunityData.ContactNumber.MinimumValue;
			NewOpportunity.ContactNumber.Key = NewOpportunityData.ContactNumber.Key;
			NewOpportunity.ContactNumber.OptionListDefined = NewOpportunityData.ContactNumber.OptionListDefined;
			NewOpportunity.ContactNumber.OptionListExclusive = NewOpportunityData.ContactNumber.OptionListExclusive;
			NewOpportunity.ContactNumber.Mandatory = NewOpportunityData.ContactNumber.Mandatory;
			NewOpportunity.ContactNumber.OptionListId = NewOpportunityData.ContactNumber.OptionListId;
			NewOpportunity.ContactNumber.ResourceId = NewOpportunityData.ContactNumber.ResourceId;
			NewOpportunity.ContactNumber.Modifiable = NewOpportunityData.ContactNumber.Modifiable;
			NewOpportunity.ContactNumber.FieldLabel = NewOpportunityData.ContactNumber.FieldLabel;
			NewOpportunity.ContactNumber.FieldName = NewOpportunityData.ContactNumber.FieldName;
			NewOpportunity.ContactNumber.Tag = NewOpportunityData.ContactNumber.Tag;
			// OpportunityId goes back to the fifteen-property text shape. Its Value comes from the
			// freshly constructed data object like every other value here; this method does not
			// produce an id of its own, so what the caller sees is whatever the constructor
			// assigned.
			NewOpportunity.OpportunityId.MustBeUserOrGroupKey = NewOpportunityData.OpportunityId.MustBeUserOrGroupKey;
			NewOpportunity.OpportunityId.MustBeUserKey = NewOpportunityData.OpportunityId.MustBeUserKey;
			NewOpportunity.OpportunityId.MaximumCharacters = NewOpportunityData.OpportunityId.MaximumCharacters;
			NewOpportunity.OpportunityId.MinimumCharacters = NewOpportunityData.OpportunityId.MinimumCharacters;
			NewOpportunity.OpportunityId.Value = NewOpportunityData.OpportunityId.Value;
			NewOpportunity.OpportunityId.Key = NewOpportunityData.OpportunityId.Key;
			NewOpportunity.OpportunityId.OptionListDefined = NewOpportunityData.OpportunityId.OptionListDefined;
			NewOpportunity.OpportunityId.OptionListExclusive = NewOpportunityData.OpportunityId.OptionListExclusive;
			NewOpportunity.OpportunityId.Mandatory = NewOpportunityData.OpportunityId.Mandatory;
			NewOpportunity.OpportunityId.OptionListId = NewOpportunityData.OpportunityId.OptionListId;
			NewOpportunity.OpportunityId.ResourceId = NewOpportunityData.OpportunityId.ResourceId;
			NewOpportunity.OpportunityId.Modifiable = NewOpportunityData.OpportunityId.Modifiable;
			NewOpportunity.OpportunityId.FieldLabel = NewOpportunityData.OpportunityId.FieldLabel;
			NewOpportunity.OpportunityId.FieldName = NewOpportunityData.OpportunityId.FieldName;
			NewOpportunity.OpportunityId.Tag = NewOpportunityData.OpportunityId.Tag;
			// ParentName is a nested text-shaped member and is distinct from the top-level
			// ParentKey assigned near the end of the try block. The two are transferred
			// independently, and nothing here checks that they agree.
			NewOpportunity.ParentName.MustBeUserOrGroupKey = NewOpportunityData.ParentName.MustBeUserOrGroupKey;
			NewOpportunity.ParentName.MustBeUserKey = NewOpportunityData.ParentName.MustBeUserKey;
			NewOpportunity.ParentName.MaximumCharacters = NewOpportunityData.ParentName.MaximumCharacters;
			NewOpportunity.ParentName.MinimumCharacters = NewOpportunityData.ParentName.MinimumCharacters;
			NewOpportunity.ParentName.Value = NewOpportunityData.ParentName.Value;
			NewOpportunity.ParentName.Key = NewOpportunityData.ParentName.Key;
			NewOpportunity.ParentName.OptionListDefined = NewOpportunityData.ParentName.OptionListDefined;
			NewOpportunity.ParentName.OptionListExclusive = NewOpportunityData.ParentName.OptionListExclusive;
			NewOpportunity.ParentName.Mandatory = NewOpportunityData.ParentName.Mandatory;
			NewOpportunity.ParentName.OptionListId = NewOpportunityData.ParentName.OptionListId;
			NewOpportunity.ParentName.ResourceId = NewOpportunityData.ParentName.ResourceId;
			NewOpportunity.ParentName.Modifiable = NewOpportunityData.ParentName.Modifiable;
			NewOpportunity.ParentName.FieldLabel = NewOpportunityData.ParentName.FieldLabel;
			NewOpportunity.ParentName.FieldName = NewOpportunityData.ParentName.FieldName;
			NewOpportunity.ParentName.Tag = NewOpportunityData.ParentName.Tag;
			// StrategyName and the later Strategy block are both text-shaped and each is read from
			// its own counterpart on the data object; neither is derived from the other.
			NewOpportunity.StrategyName.MustBeUserOrGroupKey = NewOpportunityData.StrategyName.MustBeUserOrGroupKey;
			NewOpportunity.StrategyName.MustBeUserKey = NewOpportunityData.StrategyName.MustBeUserKey;
			NewOpportunity.StrategyName.MaximumCharacters = NewOpportunityData.StrategyName.MaximumCharacters;
			NewOpportunity.StrategyName.MinimumCharacters = NewOpportunityData.StrategyName.MinimumCharacters;
			NewOpportunity.StrategyName.Value = NewOpportunityData.StrategyName.Value;
			NewOpportunity.StrategyName.Key = NewOpportunityData.StrategyName.Key;
			NewOpportunity.StrategyName.OptionListDefined = NewOpportunityData.StrategyName.OptionListDefined;
			NewOpportunity.StrategyName.OptionListExclusive = NewOpportunityData.StrategyName.OptionListExclusive;
			NewOpportunity.StrategyName.Mandatory = NewOpportunityData.StrategyName.Mandatory;
			NewOpportunity.StrategyName.OptionListId = NewOpportunityData.StrategyName.OptionListId;
			NewOpportunity.StrategyName.ResourceId = NewOpportunityData.StrategyName.ResourceId;
			NewOpportunity.StrategyName.Modifiable = NewOpportunityData.StrategyName.Modifiable;
			NewOpportunity.StrategyName.FieldLabel = NewOpportunityData.StrategyName.FieldLabel;
			NewOpportunity.StrategyName.FieldName = NewOpportunityData.StrategyName.FieldName;
			NewOpportunity.StrategyName.Tag = NewOpportunityData.StrategyName.Tag;
			// TeamName sits apart from the Team and TeamLeader blocks further down. All three use
			// the text shape and are transferred one after another without any cross-reference.
			NewOpportunity.TeamName.MustBeUserOrGroupKey = NewOpportunityData.TeamName.MustBeUserOrGroupKey;
			NewOpportunity.TeamName.MustBeUserKey = NewOpportunityData.TeamName.MustBeUserKey;
			NewOpportunity.TeamName.MaximumCharacters = NewOpportunityData.TeamName.MaximumCharacters;
			NewOpportunity.TeamName.MinimumCharacters = NewOpportunityData.TeamName.MinimumCharacters;
			NewOpportunity.TeamName.Value = NewOpportunityData.TeamName.Value;
			NewOpportunity.TeamName.Key = NewOpportunityData.TeamName.Key;
			NewOpportunity.TeamName.OptionListDefined = NewOpportunityData.TeamName.OptionListDefined;
			NewOpportunity.TeamName.OptionListExclusive = NewOpportunityData.TeamName.OptionListExclusive;
			NewOpportunity.TeamName.Mandatory = NewOpportunityData.TeamName.Mandatory;
			NewOpportunity.TeamName.OptionListId = NewOpportunityData.TeamName.OptionListId;
			NewOpportunity.TeamName.ResourceId = NewOpportunityData.TeamName.ResourceId;
			NewOpportunity.TeamName.Modifiable = NewOpportunityData.TeamName.Modifiable;
			NewOpportunity.TeamName.FieldLabel = NewOpportunityData.TeamName.FieldLabel;
			NewOpportunity.TeamName.FieldName = NewOpportunityData.TeamName.FieldName;
			NewOpportunity.TeamName.Tag = NewOpportunityData.TeamName.Tag;
			// Objective uses the text shape; like the blocks around it, it passes every property
			// straight across, including its character limits and option-list flags.
			NewOpportunity.Objective.MustBeUserOrGroupKey = NewOpportunityData.Objective.MustBeUserOrGroupKey;
			NewOpportunity.Objective.MustBeUserKey = NewOpportunityData.Objective.MustBeUserKey;
			NewOpportunity.Objective.MaximumCharacters = NewOpportunityData.Objective.MaximumCharacters;
			NewOpportunity.Objective.MinimumCharacters = NewOpportunityData.Objective.MinimumCharacters;
			NewOpportunity.Objective.Value = NewOpportunityData.Objective.Value;
			NewOpportunity.Objective.Key = NewOpportunityData.Objective.Key;
			NewOpportunity.Objective.OptionListDefined = NewOpportunityData.Objective.OptionListDefined;
			NewOpportunity.Objective.OptionListExclusive = NewOpportunityData.Objective.OptionListExclusive;
			NewOpportunity.Objective.Mandatory = NewOpportunityData.Objective.Mandatory;
			NewOpportunity.Objective.OptionListId = NewOpportunityData.Objective.OptionListId;
			NewOpportunity.Objective.ResourceId = NewOpportunityData.Objective.ResourceId;
			NewOpportunity.Objective.Modifiable = NewOpportunityData.Objective.Modifiable;
			NewOpportunity.Objective.FieldLabel = NewOpportunityData.Objective.FieldLabel;
			NewOpportunity.Objective.FieldName = NewOpportunityData.Objective.FieldName;
			NewOpportunity.Objective.Tag = NewOpportunityData.Objective.Tag;
			// Comment is another text-shaped member. Long text is not truncated here: its Value is
			// assigned whole, whatever MaximumCharacters the data object reports.
			NewOpportunity.Comment.MustBeUserOrGroupKey = NewOpportunityData.Comment.MustBeUserOrGroupKey;
			NewOpportunity.Comment.MustBeUserKey = NewOpportunityData.Comment.MustBeUserKey;
			NewOpportunity.Comment.MaximumCharacters = NewOpportunityData.Comment.MaximumCharacters;
			NewOpportunity.Comment.MinimumCharacters = NewOpportunityData.Comment.MinimumCharacters;
			NewOpportunity.Comment.Value = NewOpportunityData.Comment.Value;
			NewOpportunity.Comment.Key = NewOpportunityData.Comment.Key;
			NewOpportunity.Comment.OptionListDefined = NewOpportunityData.Comment.OptionListDefined;
			NewOpportunity.Comment.OptionListExclusive = NewOpportunityData.Comment.OptionListExclusive;
			NewOpportunity.Comment.Mandatory = NewOpportunityData.Comment.Mandatory;
			NewOpportunity.Comment.OptionListId = NewOpportunityData.Comment.OptionListId;
			NewOpportunity.Comment.ResourceId = NewOpportunityData.Comment.ResourceId;
			NewOpportunity.Comment.Modifiable = NewOpportunityData.Comment.Modifiable;
			NewOpportunity.Comment.FieldLabel = NewOpportunityData.Comment.FieldLabel;
			NewOpportunity.Comment.FieldName = NewOpportunityData.Comment.FieldName;
			NewOpportunity.Comment.Tag = NewOpportunityData.Comment.Tag;
			// Creator and the following ModifiedBy block both carry MustBeUserOrGroupKey and
			// MustBeUserKey; the flags are reported to the caller only, and this method does not
			// look at Value to test them.
			NewOpportunity.Creator.MustBeUserOrGroupKey = NewOpportunityData.Creator.MustBeUserOrGroupKey;
			NewOpportunity.Creator.MustBeUserKey = NewOpportunityData.Creator.MustBeUserKey;
			NewOpportunity.Creator.MaximumCharacters = NewOpportunityData.Creator.MaximumCharacters;
			NewOpportunity.Creator.MinimumCharacters = NewOpportunityData.Creator.MinimumCharacters;
			NewOpportunity.Creator.Value = NewOpportunityData.Creator.Value;
			NewOpportunity.Creator.Key = NewOpportunityData.Creator.Key;
			NewOpportunity.Creator.OptionListDefined = NewOpportunityData.Creator.OptionListDefined;
			NewOpportunity.Creator.OptionListExclusive = NewOpportunityData.Creator.OptionListExclusive;
			NewOpportunity.Creator.Mandatory = NewOpportunityData.Creator.Mandatory;
			NewOpportunity.Creator.OptionListId = NewOpportunityData.Creator.OptionListId;
			NewOpportunity.Creator.ResourceId = NewOpportunityData.Creator.ResourceId;
			NewOpportunity.Creator.Modifiable = NewOpportunityData.Creator.Modifiable;
			NewOpportunity.Creator.FieldLabel = NewOpportunityData.Creator.FieldLabel;
			NewOpportunity.Creator.FieldName = NewOpportunityData.Creator.FieldName;
			NewOpportunity.Creator.Tag = NewOpportunityData.Creator.Tag;
			// ModifiedBy follows the same fifteen-line text shape as Creator, read from the data
			// object's own ModifiedBy member.
			NewOpportunity.ModifiedBy.MustBeUserOrGroupKey = NewOpportunityData.ModifiedBy.MustBeUserOrGroupKey;
			NewOpportunity.ModifiedBy.MustBeUserKey = NewOpportunityData.ModifiedBy.MustBeUserKey;
			NewOpportunity.ModifiedBy.MaximumCharacters = NewOpportunityData.ModifiedBy.MaximumCharacters;
			NewOpportunity.ModifiedBy.MinimumCharacters = NewOpportunityData.ModifiedBy.MinimumCharacters;
			NewOpportunity.ModifiedBy.Value = NewOpportunityData.ModifiedBy.Value;
			NewOpportunity.ModifiedBy.Key = NewOpportunityData.ModifiedBy.Key;
			NewOpportunity.ModifiedBy.OptionListDefined = NewOpportunityData.ModifiedBy.OptionListDefined;
			NewOpportunity.ModifiedBy.OptionListExclusive = NewOpportunityData.ModifiedBy.OptionListExclusive;
			NewOpportunity.ModifiedBy.Mandatory = NewOpportunityData.ModifiedBy.Mandatory;
			NewOpportunity.ModifiedBy.OptionListId = NewOpportunityData.ModifiedBy.OptionListId;
			NewOpportunity.ModifiedBy.ResourceId = NewOpportunityData.ModifiedBy.ResourceId;
			NewOpportunity.ModifiedBy.Modifiable = NewOpportunityData.ModifiedBy.Modifiable;
			NewOpportunity.ModifiedBy.FieldLabel = NewOpportunityData.ModifiedBy.FieldLabel;
			NewOpportunity.ModifiedBy.FieldName = NewOpportunityData.ModifiedBy.FieldName;
			NewOpportunity.ModifiedBy.Tag = NewOpportunityData.ModifiedBy.Tag;
			// CompletionComment is the last text-shaped member before the run of numeric and date
			// members that begins with Status.
			NewOpportunity.CompletionComment.MustBeUserOrGroupKey = NewOpportunityData.CompletionComment.MustBeUserOrGroupKey;
			NewOpportunity.CompletionComment.MustBeUserKey = NewOpportunityData.CompletionComment.MustBeUserKey;
			NewOpportunity.CompletionComment.MaximumCharacters = NewOpportunityData.CompletionComment.MaximumCharacters;
			NewOpportunity.CompletionComment.MinimumCharacters = NewOpportunityData.CompletionComment.MinimumCharacters;
			NewOpportunity.CompletionComment.Value = NewOpportunityData.CompletionComment.Value;
			NewOpportunity.CompletionComment.Key = NewOpportunityData.CompletionComment.Key;
			NewOpportunity.CompletionComment.OptionListDefined = NewOpportunityData.CompletionComment.OptionListDefined;
			NewOpportunity.CompletionComment.OptionListExclusive = NewOpportunityData.CompletionComment.OptionListExclusive;
			NewOpportunity.CompletionComment.Mandatory = NewOpportunityData.CompletionComment.Mandatory;
			NewOpportunity.CompletionComment.OptionListId = NewOpportunityData.CompletionComment.OptionListId;
			NewOpportunity.CompletionComment.ResourceId = NewOpportunityData.CompletionComment.ResourceId;
			NewOpportunity.CompletionComment.Modifiable = NewOpportunityData.CompletionComment.Modifiable;
			NewOpportunity.CompletionComment.FieldLabel = NewOpportunityData.CompletionComment.FieldLabel;
			NewOpportunity.CompletionComment.FieldName = NewOpportunityData.CompletionComment.FieldName;
			NewOpportunity.CompletionComment.Tag = NewOpportunityData.CompletionComment.Tag;
			// Status returns to the thirteen-property shape of ContactNumber. It is distinct from
			// the text-shaped StatusName further down; each is read from its own member, so a
			// change to one on the data side does not reach the other here.
			NewOpportunity.Status.Value = NewOpportunityData.Status.Value;
			NewOpportunity.Status.MaximumValue = NewOpportunityData.Status.MaximumValue;
			NewOpportunity.Status.MinimumValue = NewOpportunityData.Status.MinimumValue;
			NewOpportunity.Status.Key = NewOpportunityData.Status.Key;
			NewOpportunity.Status.OptionListDefined = NewOpportunityData.Status.OptionListDefined;
			NewOpportunity.Status.OptionListExclusive = NewOpportunityData.Status.OptionListExclusive;
			NewOpportunity.Status.Mandatory = NewOpportunityData.Status.Mandatory;
			NewOpportunity.Status.OptionListId = NewOpportunityData.Status.OptionListId;
			NewOpportunity.Status.ResourceId = NewOpportunityData.Status.ResourceId;
			NewOpportunity.Status.Modifiable = NewOpportunityData.Status.Modifiable;
			NewOpportunity.Status.FieldLabel = NewOpportunityData.Status.FieldLabel;
			NewOpportunity.Status.FieldName = NewOpportunityData.Status.FieldName;
			NewOpportunity.Status.Tag = NewOpportunityData.Status.Tag;
			// Reason mirrors Status: thirteen properties with Value first, kept separate from the
			// text-shaped ReasonName block later in the list.
			NewOpportunity.Reason.Value = NewOpportunityData.Reason.Value;
			NewOpportunity.Reason.MaximumValue = NewOpportunityData.Reason.MaximumValue;
			NewOpportunity.Reason.MinimumValue = NewOpportunityData.Reason.MinimumValue;
			NewOpportunity.Reason.Key = NewOpportunityData.Reason.Key;
			NewOpportunity.Reason.OptionListDefined = NewOpportunityData.Reason.OptionListDefined;
			NewOpportunity.Reason.OptionListExclusive = NewOpportunityData.Reason.OptionListExclusive;
			NewOpportunity.Reason.Mandatory = NewOpportunityData.Reason.Mandatory;
			NewOpportunity.Reason.OptionListId = NewOpportunityData.Reason.OptionListId;
			NewOpportunity.Reason.ResourceId = NewOpportunityData.Reason.ResourceId;
			NewOpportunity.Reason.Modifiable = NewOpportunityData.Reason.Modifiable;
			NewOpportunity.Reason.FieldLabel = NewOpportunityData.Reason.FieldLabel;
			NewOpportunity.Reason.FieldName = NewOpportunityData.Reason.FieldName;
			NewOpportunity.Reason.Tag = NewOpportunityData.Reason.Tag;
			// Cost is the first of five members with the fourteen-property shape that adds
			// DecimalPlaces. The order here is DecimalPlaces, MaximumValue, MinimumValue and then
			// Value, unlike the ContactNumber shape where Value leads. The other members of this
			// shape are ActualRevenue, ForecastRevenue, CorporateActualRevenue and
			// CorporateForecastRevenue.
			NewOpportunity.Cost.DecimalPlaces = NewOpportunityData.Cost.DecimalPlaces;
			NewOpportunity.Cost.MaximumValue = NewOpportunityData.Cost.MaximumValue;
			NewOpportunity.Cost.MinimumValue = NewOpportunityData.Cost.MinimumValue;
			// Value is not rounded here to DecimalPlaces: both are assigned as read, so the caller
			// receives the raw Value together with the DecimalPlaces that describes it.
			NewOpportunity.Cost.Value = NewOpportunityData.Cost.Value;
			NewOpportunity.Cost.Key = NewOpportunityData.Cost.Key;
			NewOpportunity.Cost.OptionListDefined = NewOpportunityData.Cost.OptionListDefined;
			NewOpportunity.Cost.OptionListExclusive = NewOpportunityData.Cost.OptionListExclusive;
			NewOpportunity.Cost.Mandatory = NewOpportunityData.Cost.Mandatory;
			NewOpportunity.Cost.OptionListId = NewOpportunityData.Cost.OptionListId;
			NewOpportunity.Cost.ResourceId = NewOpportunityData.Cost.ResourceId;
			NewOpportunity.Cost.Modifiable = NewOpportunityData.Cost.Modifiable;
			NewOpportunity.Cost.FieldLabel = NewOpportunityData.Cost.FieldLabel;
			NewOpportunity.Cost.FieldName = NewOpportunityData.Cost.FieldName;
			NewOpportunity.Cost.Tag = NewOpportunityData.Cost.Tag;
			// ActualRevenue uses the same fourteen-property decimal shape as Cost, in the same
			// order.
			NewOpportunity.ActualRevenue.DecimalPlaces = NewOpportunityData.ActualRevenue.DecimalPlaces;
			NewOpportunity.ActualRevenue.MaximumValue = NewOpportunityData.ActualRevenue.MaximumValue;
			NewOpportunity.ActualRevenue.MinimumValue = NewOpportunityData.ActualRevenue.MinimumValue;
			NewOpportunity.ActualRevenue.Value = NewOpportunityData.ActualRevenue.Value;
			NewOpportunity.ActualRevenue.Key = NewOpportunityData.ActualRevenue.Key;
			NewOpportunity.ActualRevenue.OptionListDefined = NewOpportunityData.ActualRevenue.OptionListDefined;
			NewOpportunity.ActualRevenue.OptionListExclusive = NewOpportunityData.ActualRevenue.OptionListExclusive;
			NewOpportunity.ActualRevenue.Mandatory = NewOpportunityData.ActualRevenue.Mandatory;
			NewOpportunity.ActualRevenue.OptionListId = NewOpportunityData.ActualRevenue.OptionListId;
			NewOpportunity.ActualRevenue.ResourceId = NewOpportunityData.ActualRevenue.ResourceId;
			NewOpportunity.ActualRevenue.Modifiable = NewOpportunityData.ActualRevenue.Modifiable;
			NewOpportunity.ActualRevenue.FieldLabel = NewOpportunityData.ActualRevenue.FieldLabel;
			NewOpportunity.ActualRevenue.FieldName = NewOpportunityData.ActualRevenue.FieldName;
			NewOpportunity.ActualRevenue.Tag = NewOpportunityData.ActualRevenue.Tag;
			// ForecastRevenue follows ActualRevenue with the same decimal shape; the two are read
			// independently and nothing here compares them.
			NewOpportunity.ForecastRevenue.DecimalPlaces = NewOpportunityData.ForecastRevenue.DecimalPlaces;
			NewOpportunity.ForecastRevenue.MaximumValue = NewOpportunityData.ForecastRevenue.MaximumValue;
			NewOpportunity.ForecastRevenue.MinimumValue = NewOpportunityData.ForecastRevenue.MinimumValue;
			NewOpportunity.ForecastRevenue.Value = NewOpportunityData.ForecastRevenue.Value;
			NewOpportunity.ForecastRevenue.Key = NewOpportunityData.ForecastRevenue.Key;
			NewOpportunity.ForecastRevenue.OptionListDefined = NewOpportunityData.ForecastRevenue.OptionListDefined;
			NewOpportunity.ForecastRevenue.OptionListExclusive = NewOpportunityData.ForecastRevenue.OptionListExclusive;
			NewOpportunity.ForecastRevenue.Mandatory = NewOpportunityData.ForecastRevenue.Mandatory;
			NewOpportunity.ForecastRevenue.OptionListId = NewOpportunityData.ForecastRevenue.OptionListId;
			NewOpportunity.ForecastRevenue.ResourceId = NewOpportunityData.ForecastRevenue.ResourceId;
			NewOpportunity.ForecastRevenue.Modifiable = NewOpportunityData.ForecastRevenue.Modifiable;
			NewOpportunity.ForecastRevenue.FieldLabel = NewOpportunityData.ForecastRevenue.FieldLabel;
			NewOpportunity.ForecastRevenue.FieldName = NewOpportunityData.ForecastRevenue.FieldName;
			NewOpportunity.ForecastRevenue.Tag = NewOpportunityData.ForecastRevenue.Tag;
			// ProbabilityClosing sits between the decimal members but uses the thirteen-property
			// shape of ContactNumber, with no DecimalPlaces line. Its MaximumValue and
			// MinimumValue are passed across as the data object holds them, without being checked
			// against its Value.
			NewOpportunity.ProbabilityClosing.Value = NewOpportunityData.ProbabilityClosing.Value;
			NewOpportunity.ProbabilityClosing.MaximumValue = NewOpportunityData.ProbabilityClosing.MaximumValue;
			NewOpportunity.ProbabilityClosing.MinimumValue = NewOpportunityData.ProbabilityClosing.MinimumValue;
			NewOpportunity.ProbabilityClosing.Key = NewOpportunityData.ProbabilityClosing.Key;
			NewOpportunity.ProbabilityClosing.OptionListDefined = NewOpportunityData.ProbabilityClosing.OptionListDefined;
			NewOpportunity.ProbabilityClosing.OptionListExclusive = NewOpportunityData.ProbabilityClosing.OptionListExclusive;
			NewOpportunity.ProbabilityClosing.Mandatory = NewOpportunityData.ProbabilityClosing.Mandatory;
			NewOpportunity.ProbabilityClosing.OptionListId = NewOpportunityData.ProbabilityClosing.OptionListId;
			NewOpportunity.ProbabilityClosing.ResourceId = NewOpportunityData.ProbabilityClosing.ResourceId;
			NewOpportunity.ProbabilityClosing.Modifiable = NewOpportunityData.ProbabilityClosing.Modifiable;
			NewOpportunity.ProbabilityClosing.FieldLabel = NewOpportunityData.ProbabilityClosing.FieldLabel;
			NewOpportunity.ProbabilityClosing.FieldName = NewOpportunityData.ProbabilityClosing.FieldName;
			NewOpportunity.ProbabilityClosing.Tag = NewOpportunityData.ProbabilityClosing.Tag;
			// StartDate is the first of six date members with a fifteen-property shape:
			// NullPossible, TimeValue, DateValue, Value and the pattern, then the common tail. The
			// others are CloseDate, EstimatedCloseDate, DisplayCloseDate, CreationDate and
			// LastModifyDate.
			NewOpportunity.StartDate.NullPossible = NewOpportunityData.StartDate.NullPossible;
			// TimeValue, DateValue and Value are three separate assignments; none is derived from
			// another here, so if the data object reports them out of step the caller receives
			// them out of step too.
			NewOpportunity.StartDate.TimeValue = NewOpportunityData.StartDate.TimeValue;
			NewOpportunity.StartDate.DateValue = NewOpportunityData.StartDate.DateValue;
			// Value is assigned before the pattern line, and the pattern does not come from the
			// source member, so this Value is never reformatted to match the pattern it travels
			// with.
			NewOpportunity.StartDate.Value = NewOpportunityData.StartDate.Value;
			// The pattern is read from the static Valraria.Data.MxDateTime.MxDateTimePattern, not
			// from the instance field. Every date field in the result therefore reports the same
			// pattern.
			NewOpportunity.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewOpportunity.StartDate.Key = NewOpportunityData.StartDate.Key;
			NewOpportunity.StartDate.OptionListDefined = NewOpportunityData.StartDate.OptionListDefined;
			NewOpportunity.StartDate.OptionListExclusive = NewOpportunityData.StartDate.OptionListExclusive;
			NewOpportunity.StartDate.Mandatory = NewOpportunityData.StartDate.Mandatory;
			NewOpportunity.StartDate.OptionListId = NewOpportunityData.StartDate.OptionListId;
			NewOpportunity.StartDate.ResourceId = NewOpportunityData.StartDate.ResourceId;
			NewOpportunity.StartDate.Modifiable = NewOpportunityData.StartDate.Modifiable;
			NewOpportunity.StartDate.FieldLabel = NewOpportunityData.StartDate.FieldLabel;
			NewOpportunity.StartDate.FieldName = NewOpportunityData.StartDate.FieldName;
			NewOpportunity.StartDate.Tag = NewOpportunityData.StartDate.Tag;
			// CloseDate repeats the StartDate layout line for line, including taking its pattern
			// from the same static on Valraria.Data.MxDateTime.
			NewOpportunity.CloseDate.NullPossible = NewOpportunityData.CloseDate.NullPossible;
			NewOpportunity.CloseDate.TimeValue = NewOpportunityData.CloseDate.TimeValue;
			NewOpportunity.CloseDate.DateValue = NewOpportunityData.CloseDate.DateValue;
			NewOpportunity.CloseDate.Value = NewOpportunityData.CloseDate.Value;
			NewOpportunity.CloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewOpportunity.CloseDate.Key = NewOpportunityData.CloseDate.Key;
			NewOpportunity.CloseDate.OptionListDefined = NewOpportunityData.CloseDate.OptionListDefined;
			NewOpportunity.CloseDate.OptionListExclusive = NewOpportunityData.CloseDate.OptionListExclusive;
			NewOpportunity.CloseDate.Mandatory = NewOpportunityData.CloseDate.Mandatory;
			NewOpportunity.CloseDate.OptionListId = NewOpportunityData.CloseDate.OptionListId;
			NewOpportunity.CloseDate.ResourceId = NewOpportunityData.CloseDate.ResourceId;
			NewOpportunity.CloseDate.Modifiable = NewOpportunityData.CloseDate.Modifiable;
			NewOpportunity.CloseDate.FieldLabel = NewOpportunityData.CloseDate.FieldLabel;
			NewOpportunity.CloseDate.FieldName = NewOpportunityData.CloseDate.FieldName;
			NewOpportunity.CloseDate.Tag = NewOpportunityData.CloseDate.Tag;
			// EstimatedCloseDate and CloseDate are separate members read from separate sources;
			// nothing here copies one into the other when one is empty.
			NewOpportunity.EstimatedCloseDate.NullPossible = NewOpportunityData.EstimatedCloseDate.NullPossible;
			NewOpportunity.EstimatedCloseDate.TimeValue = NewOpportunityData.EstimatedCloseDate.TimeValue;
			NewOpportunity.EstimatedCloseDate.DateValue = NewOpportunityData.EstimatedCloseDate.DateValue;
			NewOpportunity.EstimatedCloseDate.Value = NewOpportunityData.EstimatedCloseDate.Value;
			NewOpportunity.EstimatedCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewOpportunity.EstimatedCloseDate.Key = NewOpportunityData.EstimatedCloseDate.Key;
			NewOpportunity.EstimatedCloseDate.OptionListDefined = NewOpportunityData.EstimatedCloseDate.OptionListDefined;
			NewOpportunity.EstimatedCloseDate.OptionListExclusive = NewOpportunityData.EstimatedCloseDate.OptionListExclusive;
			NewOpportunity.EstimatedCloseDate.Mandatory = NewOpportunityData.EstimatedCloseDate.Mandatory;
			NewOpportunity.EstimatedCloseDate.OptionListId = NewOpportunityData.EstimatedCloseDate.OptionListId;
			NewOpportunity.EstimatedCloseDate.ResourceId = NewOpportunityData.EstimatedCloseDate.ResourceId;
			NewOpportunity.EstimatedCloseDate.Modifiable = NewOpportunityData.EstimatedCloseDate.Modifiable;
			NewOpportunity.EstimatedCloseDate.FieldLabel = NewOpportunityData.EstimatedCloseDate.FieldLabel;
			NewOpportunity.EstimatedCloseDate.FieldName = NewOpportunityData.EstimatedCloseDate.FieldName;
			NewOpportunity.EstimatedCloseDate.Tag = NewOpportunityData.EstimatedCloseDate.Tag;
			// DisplayCloseDate is transferred like the other date members and is not computed here
			// from CloseDate or EstimatedCloseDate; its values come straight from the data
			// object's own DisplayCloseDate.
			NewOpportunity.DisplayCloseDate.NullPossible = NewOpportunityData.DisplayCloseDate.NullPossible;
			NewOpportunity.DisplayCloseDate.TimeValue = NewOpportunityData.DisplayCloseDate.TimeValue;
			NewOpportunity.DisplayCloseDate.DateValue = NewOpportunityData.DisplayCloseDate.DateValue;
			NewOpportunity.DisplayCloseDate.Value = NewOpportunityData.DisplayCloseDate.Value;
			NewOpportunity.DisplayCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewOpportunity.DisplayCloseDate.Key = NewOpportunityData.DisplayCloseDate.Key;
			NewOpportunity.DisplayCloseDate.OptionListDefined = NewOpportunityData.DisplayCloseDate.OptionListDefined;
			NewOpportunity.DisplayCloseDate.OptionListExclusive = NewOpportunityData.DisplayCloseDate.OptionListExclusive;
			NewOpportunity.DisplayCloseDate.Mandatory = NewOpportunityData.DisplayCloseDate.Mandatory;
			NewOpportunity.DisplayCloseDate.OptionListId = NewOpportunityData.DisplayCloseDate.OptionListId;
			NewOpportunity.DisplayCloseDate.ResourceId = NewOpportunityData.DisplayCloseDate.ResourceId;
			NewOpportunity.DisplayCloseDate.Modifiable = NewOpportunityData.DisplayCloseDate.Modifiable;
			NewOpportunity.DisplayCloseDate.FieldLabel = NewOpportunityData.DisplayCloseDate.FieldLabel;
			NewOpportunity.DisplayCloseDate.FieldName = NewOpportunityData.DisplayCloseDate.FieldName;
			NewOpportunity.DisplayCloseDate.Tag = NewOpportunityData.DisplayCloseDate.Tag;
			// CreationDate carries whatever the data object reports after construction; this
			// method does not stamp it with the current time.
			NewOpportunity.CreationDate.NullPossible = NewOpportunityData.CreationDate.NullPossible;
			NewOpportunity.CreationDate.TimeValue = NewOpportunityData.CreationDate.TimeValue;
			NewOpportunity.CreationDate.DateValue = NewOpportunityData.CreationDate.DateValue;
			NewOpportunity.CreationDate.Value = NewOpportunityData.CreationDate.Value;
			NewOpportunity.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewOpportunity.CreationDate.Key = NewOpportunityData.CreationDate.Key;
			NewOpportunity.CreationDate.OptionListDefined = NewOpportunityData.CreationDate.OptionListDefined;
			NewOpportunity.CreationDate.OptionListExclusive = NewOpportunityData.CreationDate.OptionListExclusive;
			NewOpportunity.CreationDate.Mandatory = NewOpportunityData.CreationDate.Mandatory;
			NewOpportunity.CreationDate.OptionListId = NewOpportunityData.CreationDate.OptionListId;
			NewOpportunity.CreationDate.ResourceId = NewOpportunityData.CreationDate.ResourceId;
			NewOpportunity.CreationDate.Modifiable = NewOpportunityData.CreationDate.Modifiable;
			NewOpportunity.CreationDate.FieldLabel = NewOpportunityData.CreationDate.FieldLabel;
			NewOpportunity.CreationDate.FieldName = NewOpportunityData.CreationDate.FieldName;
			NewOpportunity.CreationDate.Tag = NewOpportunityData.CreationDate.Tag;
			// LastModifyDate is the last date block and follows the same layout, with NullPossible
			// first and the pattern read from the static.
			NewOpportunity.LastModifyDate.NullPossible = NewOpportunityData.LastModifyDate.NullPossible;
			NewOpportunity.LastModifyDate.TimeValue = NewOpportunityData.LastModifyDate.TimeValue;
			NewOpportunity.LastModifyDate.DateValue = NewOpportunityData.LastModifyDate.DateValue;
			NewOpportunity.LastModifyDate.Value = NewOpportunityData.LastModifyDate.Value;
			NewOpportunity.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewOpportunity.LastModifyDate.Key = NewOpportunityData.LastModifyDate.Key;
			NewOpportunity.LastModifyDate.OptionListDefined = NewOpportunityData.LastModifyDate.OptionListDefined;
			NewOpportunity.LastModifyDate.OptionListExclusive = NewOpportunityData.LastModifyDate.OptionListExclusive;
			NewOpportunity.LastModifyDate.Mandatory = NewOpportunityData.LastModifyDate.Mandatory;
			NewOpportunity.LastModifyDate.OptionListId = NewOpportunityData.LastModifyDate.OptionListId;
			NewOpportunity.LastModifyDate.ResourceId = NewOpportunityData.LastModifyDate.ResourceId;
			NewOpportunity.LastModifyDate.Modifiable = NewOpportunityData.LastModifyDate.Modifiable;
			NewOpportunity.LastModifyDate.FieldLabel = NewOpportunityData.LastModifyDate.FieldLabel;
			NewOpportunity.LastModifyDate.FieldName = NewOpportunityData.LastModifyDate.FieldName;
			NewOpportunity.LastModifyDate.Tag = NewOpportunityData.LastModifyDate.Tag;
			// Rating begins a long run of text-shaped members that continues, apart from two
			// decimal members, up to CategoryName. Each block in that run has the same fifteen
			// lines in the same order as ClientId.
			NewOpportunity.Rating.MustBeUserOrGroupKey = NewOpportunityData.Rating.MustBeUserOrGroupKey;
			NewOpportunity.Rating.MustBeUserKey = NewOpportunityData.Rating.MustBeUserKey;
			NewOpportunity.Rating.MaximumCharacters = NewOpportunityData.Rating.MaximumCharacters;
			NewOpportunity.Rating.MinimumCharacters = NewOpportunityData.Rating.MinimumCharacters;
			NewOpportunity.Rating.Value = NewOpportunityData.Rating.Value;
			NewOpportunity.Rating.Key = NewOpportunityData.Rating.Key;
			NewOpportunity.Rating.OptionListDefined = NewOpportunityData.Rating.OptionListDefined;
			NewOpportunity.Rating.OptionListExclusive = NewOpportunityData.Rating.OptionListExclusive;
			NewOpportunity.Rating.Mandatory = NewOpportunityData.Rating.Mandatory;
			NewOpportunity.Rating.OptionListId = NewOpportunityData.Rating.OptionListId;
			NewOpportunity.Rating.ResourceId = NewOpportunityData.Rating.ResourceId;
			NewOpportunity.Rating.Modifiable = NewOpportunityData.Rating.Modifiable;
			NewOpportunity.Rating.FieldLabel = NewOpportunityData.Rating.FieldLabel;
			NewOpportunity.Rating.FieldName = NewOpportunityData.Rating.FieldName;
			NewOpportunity.Rating.Tag = NewOpportunityData.Rating.Tag;
			// TeamLeader is text-shaped and carries the MustBeUserOrGroupKey and MustBeUserKey
			// flags like the other members of this shape; the flags are passed across and not
			// acted on here.
			NewOpportunity.TeamLeader.MustBeUserOrGroupKey = NewOpportunityData.TeamLeader.MustBeUserOrGroupKey;
			NewOpportunity.TeamLeader.MustBeUserKey = NewOpportunityData.TeamLeader.MustBeUserKey;
			NewOpportunity.TeamLeader.MaximumCharacters = NewOpportunityData.TeamLeader.MaximumCharacters;
			NewOpportunity.TeamLeader.MinimumCharacters = NewOpportunityData.TeamLeader.MinimumCharacters;
			NewOpportunity.TeamLeader.Value = NewOpportunityData.TeamLeader.Value;
			NewOpportunity.TeamLeader.Key = NewOpportunityData.TeamLeader.Key;
			NewOpportunity.TeamLeader.OptionListDefined = NewOpportunityData.TeamLeader.OptionListDefined;
			NewOpportunity.TeamLeader.OptionListExclusive = NewOpportunityData.TeamLeader.OptionListExclusive;
			NewOpportunity.TeamLeader.Mandatory = NewOpportunityData.TeamLeader.Mandatory;
			NewOpportunity.TeamLeader.OptionListId = NewOpportunityData.TeamLeader.OptionListId;
			NewOpportunity.TeamLeader.ResourceId = NewOpportunityData.TeamLeader.ResourceId;
			NewOpportunity.TeamLeader.Modifiable = NewOpportunityData.TeamLeader.Modifiable;
			NewOpportunity.TeamLeader.FieldLabel = NewOpportunityData.TeamLeader.FieldLabel;
			NewOpportunity.TeamLeader.FieldName = NewOpportunityData.TeamLeader.FieldName;
			NewOpportunity.TeamLeader.Tag = NewOpportunityData.TeamLeader.Tag;
			// Strategy is read from its own member, separately from StrategyName earlier in the
			// list.
			NewOpportunity.Strategy.MustBeUserOrGroupKey = NewOpportunityData.Strategy.MustBeUserOrGroupKey;
			NewOpportunity.Strategy.MustBeUserKey = NewOpportunityData.Strategy.MustBeUserKey;
			NewOpportunity.Strategy.MaximumCharacters = NewOpportunityData.Strategy.MaximumCharacters;
			NewOpportunity.Strategy.MinimumCharacters = NewOpportunityData.Strategy.MinimumCharacters;
			NewOpportunity.Strategy.Value = NewOpportunityData.Strategy.Value;
			NewOpportunity.Strategy.Key = NewOpportunityData.Strategy.Key;
			NewOpportunity.Strategy.OptionListDefined = NewOpportunityData.Strategy.OptionListDefined;
			NewOpportunity.Strategy.OptionListExclusive = NewOpportunityData.Strategy.OptionListExclusive;
			NewOpportunity.Strategy.Mandatory = NewOpportunityData.Strategy.Mandatory;
			NewOpportunity.Strategy.OptionListId = NewOpportunityData.Strategy.OptionListId;
			NewOpportunity.Strategy.ResourceId = NewOpportunityData.Strategy.ResourceId;
			NewOpportunity.Strategy.Modifiable = NewOpportunityData.Strategy.Modifiable;
			NewOpportunity.Strategy.FieldLabel = NewOpportunityData.Strategy.FieldLabel;
			NewOpportunity.Strategy.FieldName = NewOpportunityData.Strategy.FieldName;
			NewOpportunity.Strategy.Tag = NewOpportunityData.Strategy.Tag;
			// StatusName is the text-shaped companion of the numeric Status block; both are
			// transferred, and the caller has to read each one separately.
			NewOpportunity.StatusName.MustBeUserOrGroupKey = NewOpportunityData.StatusName.MustBeUserOrGroupKey;
			NewOpportunity.StatusName.MustBeUserKey = NewOpportunityData.StatusName.MustBeUserKey;
			NewOpportunity.StatusName.MaximumCharacters = NewOpportunityData.StatusName.MaximumCharacters;
			NewOpportunity.StatusName.MinimumCharacters = NewOpportunityData.StatusName.MinimumCharacters;
			NewOpportunity.StatusName.Value = NewOpportunityData.StatusName.Value;
			NewOpportunity.StatusName.Key = NewOpportunityData.StatusName.Key;
			NewOpportunity.StatusName.OptionListDefined = NewOpportunityData.StatusName.OptionListDefined;
			NewOpportunity.StatusName.OptionListExclusive = NewOpportunityData.StatusName.OptionListExclusive;
			NewOpportunity.StatusName.Mandatory = NewOpportunityData.StatusName.Mandatory;
			NewOpportunity.StatusName.OptionListId = NewOpportunityData.StatusName.OptionListId;
			NewOpportunity.StatusName.ResourceId = NewOpportunityData.StatusName.ResourceId;
			NewOpportunity.StatusName.Modifiable = NewOpportunityData.StatusName.Modifiable;
			NewOpportunity.StatusName.FieldLabel = NewOpportunityData.StatusName.FieldLabel;
			NewOpportunity.StatusName.FieldName = NewOpportunityData.StatusName.FieldName;
			NewOpportunity.StatusName.Tag = NewOpportunityData.StatusName.Tag;
			// ReasonName pairs with the numeric Reason block in the same way StatusName pairs with
			// Status: two unrelated transfers with no link made here.
			NewOpportunity.ReasonName.MustBeUserOrGroupKey = NewOpportunityData.ReasonName.MustBeUserOrGroupKey;
			NewOpportunity.ReasonName.MustBeUserKey = NewOpportunityData.ReasonName.MustBeUserKey;
			NewOpportunity.ReasonName.MaximumCharacters = NewOpportunityData.ReasonName.MaximumCharacters;
			NewOpportunity.ReasonName.MinimumCharacters = NewOpportunityData.ReasonName.MinimumCharacters;
			NewOpportunity.ReasonName.Value = NewOpportunityData.ReasonName.Value;
			NewOpportunity.ReasonName.Key = NewOpportunityData.ReasonName.Key;
			NewOpportunity.ReasonName.OptionListDefined = NewOpportunityData.ReasonName.OptionListDefined;
			NewOpportunity.ReasonName.OptionListExclusive = NewOpportunityData.ReasonName.OptionListExclusive;
			NewOpportunity.ReasonName.Mandatory = NewOpportunityData.ReasonName.Mandatory;
			NewOpportunity.ReasonName.OptionListId = NewOpportunityData.ReasonName.OptionListId;
			NewOpportunity.ReasonName.ResourceId = NewOpportunityData.ReasonName.ResourceId;
			NewOpportunity.ReasonName.Modifiable = NewOpportunityData.ReasonName.Modifiable;
			NewOpportunity.ReasonName.FieldLabel = NewOpportunityData.ReasonName.FieldLabel;
			NewOpportunity.ReasonName.FieldName = NewOpportunityData.ReasonName.FieldName;
			NewOpportunity.ReasonName.Tag = NewOpportunityData.ReasonName.Tag;
			// ContactKey is text-shaped and, like the other key-named members, is passed across
			// without any lookup or existence check against other data.
			NewOpportunity.ContactKey.MustBeUserOrGroupKey = NewOpportunityData.ContactKey.MustBeUserOrGroupKey;
			NewOpportunity.ContactKey.MustBeUserKey = NewOpportunityData.ContactKey.MustBeUserKey;
			NewOpportunity.ContactKey.MaximumCharacters = NewOpportunityData.ContactKey.MaximumCharacters;
			NewOpportunity.ContactKey.MinimumCharacters = NewOpportunityData.ContactKey.MinimumCharacters;
			NewOpportunity.ContactKey.Value = NewOpportunityData.ContactKey.Value;
			NewOpportunity.ContactKey.Key = NewOpportunityData.ContactKey.Key;
			NewOpportunity.ContactKey.OptionListDefined = NewOpportunityData.ContactKey.OptionListDefined;
			NewOpportunity.ContactKey.OptionListExclusive = NewOpportunityData.ContactKey.OptionListExclusive;
			NewOpportunity.ContactKey.Mandatory = NewOpportunityData.ContactKey.Mandatory;
			NewOpportunity.ContactKey.OptionListId = NewOpportunityData.ContactKey.OptionListId;
			NewOpportunity.ContactKey.ResourceId = NewOpportunityData.ContactKey.ResourceId;
			NewOpportunity.ContactKey.Modifiable = NewOpportunityData.ContactKey.Modifiable;
			NewOpportunity.ContactKey.FieldLabel = NewOpportunityData.ContactKey.FieldLabel;
			NewOpportunity.ContactKey.FieldName = NewOpportunityData.ContactKey.FieldName;
			NewOpportunity.ContactKey.Tag = NewOpportunityData.ContactKey.Tag;
			// NextAction and EstimatedNextAction are consecutive text-shaped blocks, each read
			// from its own source member.
			NewOpportunity.NextAction.MustBeUserOrGroupKey = NewOpportunityData.NextAction.MustBeUserOrGroupKey;
			NewOpportunity.NextAction.MustBeUserKey = NewOpportunityData.NextAction.MustBeUserKey;
			NewOpportunity.NextAction.MaximumCharacters = NewOpportunityData.NextAction.MaximumCharacters;
			NewOpportunity.NextAction.MinimumCharacters = NewOpportunityData.NextAction.MinimumCharacters;
			NewOpportunity.NextAction.Value = NewOpportunityData.NextAction.Value;
			NewOpportunity.NextAction.Key = NewOpportunityData.NextAction.Key;
			NewOpportunity.NextAction.OptionListDefined = NewOpportunityData.NextAction.OptionListDefined;
			NewOpportunity.NextAction.OptionListExclusive = NewOpportunityData.NextAction.OptionListExclusive;
			NewOpportunity.NextAction.Mandatory = NewOpportunityData.NextAction.Mandatory;
			NewOpportunity.NextAction.OptionListId = NewOpportunityData.NextAction.OptionListId;
			NewOpportunity.NextAction.ResourceId = NewOpportunityData.NextAction.ResourceId;
			NewOpportunity.NextAction.Modifiable = NewOpportunityData.NextAction.Modifiable;
			NewOpportunity.NextAction.FieldLabel = NewOpportunityData.NextAction.FieldLabel;
			NewOpportunity.NextAction.FieldName = NewOpportunityData.NextAction.FieldName;
			NewOpportunity.NextAction.Tag = NewOpportunityData.NextAction.Tag;
			// EstimatedNextAction follows the standard fifteen-line text layout.
			NewOpportunity.EstimatedNextAction.MustBeUserOrGroupKey = NewOpportunityData.EstimatedNextAction.MustBeUserOrGroupKey;
			NewOpportunity.EstimatedNextAction.MustBeUserKey = NewOpportunityData.EstimatedNextAction.MustBeUserKey;
			NewOpportunity.EstimatedNextAction.MaximumCharacters = NewOpportunityData.EstimatedNextAction.MaximumCharacters;
			NewOpportunity.EstimatedNextAction.MinimumCharacters = NewOpportunityData.EstimatedNextAction.MinimumCharacters;
			NewOpportunity.EstimatedNextAction.Value = NewOpportunityData.EstimatedNextAction.Value;
			NewOpportunity.EstimatedNextAction.Key = NewOpportunityData.EstimatedNextAction.Key;
			NewOpportunity.EstimatedNextAction.OptionListDefined = NewOpportunityData.EstimatedNextAction.OptionListDefined;
			NewOpportunity.EstimatedNextAction.OptionListExclusive = NewOpportunityData.EstimatedNextAction.OptionListExclusive;
			NewOpportunity.EstimatedNextAction.Mandatory = NewOpportunityData.EstimatedNextAction.Mandatory;
			NewOpportunity.EstimatedNextAction.OptionListId = NewOpportunityData.EstimatedNextAction.OptionListId;
			NewOpportunity.EstimatedNextAction.ResourceId = NewOpportunityData.EstimatedNextAction.ResourceId;
			NewOpportunity.EstimatedNextAction.Modifiable = NewOpportunityData.EstimatedNextAction.Modifiable;
			NewOpportunity.EstimatedNextAction.FieldLabel = NewOpportunityData.EstimatedNextAction.FieldLabel;
			NewOpportunity.EstimatedNextAction.FieldName = NewOpportunityData.EstimatedNextAction.FieldName;
			NewOpportunity.EstimatedNextAction.Tag = NewOpportunityData.EstimatedNextAction.Tag;
			// LostTo is text-shaped; its Value is assigned as read, with no check that it relates
			// to CompetitorAssigned further down.
			NewOpportunity.LostTo.MustBeUserOrGroupKey = NewOpportunityData.LostTo.MustBeUserOrGroupKey;
			NewOpportunity.LostTo.MustBeUserKey = NewOpportunityData.LostTo.MustBeUserKey;
			NewOpportunity.LostTo.MaximumCharacters = NewOpportunityData.LostTo.MaximumCharacters;
			NewOpportunity.LostTo.MinimumCharacters = NewOpportunityData.LostTo.MinimumCharacters;
			NewOpportunity.LostTo.Value = NewOpportunityData.LostTo.Value;
			NewOpportunity.LostTo.Key = NewOpportunityData.LostTo.Key;
			NewOpportunity.LostTo.OptionListDefined = NewOpportunityData.LostTo.OptionListDefined;
			NewOpportunity.LostTo.OptionListExclusive = NewOpportunityData.LostTo.OptionListExclusive;
			NewOpportunity.LostTo.Mandatory = NewOpportunityData.LostTo.Mandatory;
			NewOpportunity.LostTo.OptionListId = NewOpportunityData.LostTo.OptionListId;
			NewOpportunity.LostTo.ResourceId = NewOpportunityData.LostTo.ResourceId;
			NewOpportunity.LostTo.Modifiable = NewOpportunityData.LostTo.Modifiable;
			NewOpportunity.LostTo.FieldLabel = NewOpportunityData.LostTo.FieldLabel;
			NewOpportunity.LostTo.FieldName = NewOpportunityData.LostTo.FieldName;
			NewOpportunity.LostTo.Tag = NewOpportunityData.LostTo.Tag;
			// ContactName and the earlier ContactKey and ContactNumber are three independent
			// members; nothing here derives a name from a key.
			NewOpportunity.ContactName.MustBeUserOrGroupKey = NewOpportunityData.ContactName.MustBeUserOrGroupKey;
			NewOpportunity.ContactName.MustBeUserKey = NewOpportunityData.ContactName.MustBeUserKey;
			NewOpportunity.ContactName.MaximumCharacters = NewOpportunityData.ContactName.MaximumCharacters;
			NewOpportunity.ContactName.MinimumCharacters = NewOpportunityData.ContactName.MinimumCharacters;
			NewOpportunity.ContactName.Value = NewOpportunityData.ContactName.Value;
			NewOpportunity.ContactName.Key = NewOpportunityData.ContactName.Key;
			NewOpportunity.ContactName.OptionListDefined = NewOpportunityData.ContactName.OptionListDefined;
			NewOpportunity.ContactName.OptionListExclusive = NewOpportunityData.ContactName.OptionListExclusive;
			NewOpportunity.ContactName.Mandatory = NewOpportunityData.ContactName.Mandatory;
			NewOpportunity.ContactName.OptionListId = NewOpportunityData.ContactName.OptionListId;
			NewOpportunity.ContactName.ResourceId = NewOpportunityData.ContactName.ResourceId;
			NewOpportunity.ContactName.Modifiable = NewOpportunityData.ContactName.Modifiable;
			NewOpportunity.ContactName.FieldLabel = NewOpportunityData.ContactName.FieldLabel;
			NewOpportunity.ContactName.FieldName = NewOpportunityData.ContactName.FieldName;
			NewOpportunity.ContactName.Tag = NewOpportunityData.ContactName.Tag;
			// Team is the third team-related member after TeamName and TeamLeader, and is
			// transferred on its own like them.
			NewOpportunity.Team.MustBeUserOrGroupKey = NewOpportunityData.Team.MustBeUserOrGroupKey;
			NewOpportunity.Team.MustBeUserKey = NewOpportunityData.Team.MustBeUserKey;
			NewOpportunity.Team.MaximumCharacters = NewOpportunityData.Team.MaximumCharacters;
			NewOpportunity.Team.MinimumCharacters = NewOpportunityData.Team.MinimumCharacters;
			NewOpportunity.Team.Value = NewOpportunityData.Team.Value;
			NewOpportunity.Team.Key = NewOpportunityData.Team.Key;
			NewOpportunity.Team.OptionListDefined = NewOpportunityData.Team.OptionListDefined;
			NewOpportunity.Team.OptionListExclusive = NewOpportunityData.Team.OptionListExclusive;
			NewOpportunity.Team.Mandatory = NewOpportunityData.Team.Mandatory;
			NewOpportunity.Team.OptionListId = NewOpportunityData.Team.OptionListId;
			NewOpportunity.Team.ResourceId = NewOpportunityData.Team.ResourceId;
			NewOpportunity.Team.Modifiable = NewOpportunityData.Team.Modifiable;
			NewOpportunity.Team.FieldLabel = NewOpportunityData.Team.FieldLabel;
			NewOpportunity.Team.FieldName = NewOpportunityData.Team.FieldName;
			NewOpportunity.Team.Tag = NewOpportunityData.Team.Tag;
			// RevenueCurrencyKey is text-shaped and is transferred separately from the revenue
			// members; no revenue Value is converted here using it.
			NewOpportunity.RevenueCurrencyKey.MustBeUserOrGroupKey = NewOpportunityData.RevenueCurrencyKey.MustBeUserOrGroupKey;
			NewOpportunity.RevenueCurrencyKey.MustBeUserKey = NewOpportunityData.RevenueCurrencyKey.MustBeUserKey;
			NewOpportunity.RevenueCurrencyKey.MaximumCharacters = NewOpportunityData.RevenueCurrencyKey.MaximumCharacters;
			NewOpportunity.RevenueCurrencyKey.MinimumCharacters = NewOpportunityData.RevenueCurrencyKey.MinimumCharacters;
			NewOpportunity.RevenueCurrencyKey.Value = NewOpportunityData.RevenueCurrencyKey.Value;
			NewOpportunity.RevenueCurrencyKey.Key = NewOpportunityData.RevenueCurrencyKey.Key;
			NewOpportunity.RevenueCurrencyKey.OptionListDefined = NewOpportunityData.RevenueCurrencyKey.OptionListDefined;
			NewOpportunity.RevenueCurrencyKey.OptionListExclusive = NewOpportunityData.RevenueCurrencyKey.OptionListExclusive;
			NewOpportunity.RevenueCurrencyKey.Mandatory = NewOpportunityData.RevenueCurrencyKey.Mandatory;
			NewOpportunity.RevenueCurrencyKey.OptionListId = NewOpportunityData.RevenueCurrencyKey.OptionListId;
			NewOpportunity.RevenueCurrencyKey.ResourceId = NewOpportunityData.RevenueCurrencyKey.ResourceId;
			NewOpportunity.RevenueCurrencyKey.Modifiable = NewOpportunityData.RevenueCurrencyKey.Modifiable;
			NewOpportunity.RevenueCurrencyKey.FieldLabel = NewOpportunityData.RevenueCurrencyKey.FieldLabel;
			NewOpportunity.RevenueCurrencyKey.FieldName = NewOpportunityData.RevenueCurrencyKey.FieldName;
			NewOpportunity.RevenueCurrencyKey.Tag = NewOpportunityData.RevenueCurrencyKey.Tag;
			// CorporateActualRevenue returns to the fourteen-property decimal shape of Cost. It is
			// read from its own member and not calculated here from ActualRevenue or
			// RevenueCurrencyKey.
			NewOpportunity.CorporateActualRevenue.DecimalPlaces = NewOpportunityData.CorporateActualRevenue.DecimalPlaces;
			NewOpportunity.CorporateActualRevenue.MaximumValue = NewOpportunityData.CorporateActualRevenue.MaximumValue;
			NewOpportunity.CorporateActualRevenue.MinimumValue = NewOpportunityData.CorporateActualRevenue.MinimumValue;
			NewOpportunity.CorporateActualRevenue.Value = NewOpportunityData.CorporateActualRevenue.Value;
			NewOpportunity.CorporateActualRevenue.Key = NewOpportunityData.CorporateActualRevenue.Key;
			NewOpportunity.CorporateActualRevenue.OptionListDefined = NewOpportunityData.CorporateActualRevenue.OptionListDefined;
			NewOpportunity.CorporateActualRevenue.OptionListExclusive = NewOpportunityData.CorporateActualRevenue.OptionListExclusive;
			NewOpportunity.CorporateActualRevenue.Mandatory = NewOpportunityData.CorporateActualRevenue.Mandatory;
			NewOpportunity.CorporateActualRevenue.OptionListId = NewOpportunityData.CorporateActualRevenue.OptionListId;
			NewOpportunity.CorporateActualRevenue.ResourceId = NewOpportunityData.CorporateActualRevenue.ResourceId;
			NewOpportunity.CorporateActualRevenue.Modifiable = NewOpportunityData.CorporateActualRevenue.Modifiable;
			NewOpportunity.CorporateActualRevenue.FieldLabel = NewOpportunityData.CorporateActualRevenue.FieldLabel;
			NewOpportunity.CorporateActualRevenue.FieldName = NewOpportunityData.CorporateActualRevenue.FieldName;
			NewOpportunity.CorporateActualRevenue.Tag = NewOpportunityData.CorporateActualRevenue.Tag;
			// CorporateForecastRevenue is the fifth and last decimal-shaped member, read
			// independently of ForecastRevenue.
			NewOpportunity.CorporateForecastRevenue.DecimalPlaces = NewOpportunityData.CorporateForecastRevenue.DecimalPlaces;
			NewOpportunity.CorporateForecastRevenue.MaximumValue = NewOpportunityData.CorporateForecastRevenue.MaximumValue;
			NewOpportunity.CorporateForecastRevenue.MinimumValue = NewOpportunityData.CorporateForecastRevenue.MinimumValue;
			NewOpportunity.CorporateForecastRevenue.Value = NewOpportunityData.CorporateForecastRevenue.Value;
			NewOpportunity.CorporateForecastRevenue.Key = NewOpportunityData.CorporateForecastRevenue.Key;
			NewOpportunity.CorporateForecastRevenue.OptionListDefined = NewOpportunityData.CorporateForecastRevenue.OptionListDefined;
			NewOpportunity.CorporateForecastRevenue.OptionListExclusive = NewOpportunityData.CorporateForecastRevenue.OptionListExclusive;
			NewOpportunity.CorporateForecastRevenue.Mandatory = NewOpportunityData.CorporateForecastRevenue.Mandatory;
			NewOpportunity.CorporateForecastRevenue.OptionListId = NewOpportunityData.CorporateForecastRevenue.OptionListId;
			NewOpportunity.CorporateForecastRevenue.ResourceId = NewOpportunityData.CorporateForecastRevenue.ResourceId;
			NewOpportunity.CorporateForecastRevenue.Modifiable = NewOpportunityData.CorporateForecastRevenue.Modifiable;
			NewOpportunity.CorporateForecastRevenue.FieldLabel = NewOpportunityData.CorporateForecastRevenue.FieldLabel;
			NewOpportunity.CorporateForecastRevenue.FieldName = NewOpportunityData.CorporateForecastRevenue.FieldName;
			NewOpportunity.CorporateForecastRevenue.Tag = NewOpportunityData.CorporateForecastRevenue.Tag;
			// CompetitorAssigned and PartnerAssigned are consecutive text-shaped blocks following
			// the usual fifteen-line order.
			NewOpportunity.CompetitorAssigned.MustBeUserOrGroupKey = NewOpportunityData.CompetitorAssigned.MustBeUserOrGroupKey;
			NewOpportunity.CompetitorAssigned.MustBeUserKey = NewOpportunityData.CompetitorAssigned.MustBeUserKey;
			NewOpportunity.CompetitorAssigned.MaximumCharacters = NewOpportunityData.CompetitorAssigned.MaximumCharacters;
			NewOpportunity.CompetitorAssigned.MinimumCharacters = NewOpportunityData.CompetitorAssigned.MinimumCharacters;
			NewOpportunity.CompetitorAssigned.Value = NewOpportunityData.CompetitorAssigned.Value;
			NewOpportunity.CompetitorAssigned.Key = NewOpportunityData.CompetitorAssigned.Key;
			NewOpportunity.CompetitorAssigned.OptionListDefined = NewOpportunityData.CompetitorAssigned.OptionListDefined;
			NewOpportunity.CompetitorAssigned.OptionListExclusive = NewOpportunityData.CompetitorAssigned.OptionListExclusive;
			NewOpportunity.CompetitorAssigned.Mandatory = NewOpportunityData.CompetitorAssigned.Mandatory;
			NewOpportunity.CompetitorAssigned.OptionListId = NewOpportunityData.CompetitorAssigned.OptionListId;
			NewOpportunity.CompetitorAssigned.ResourceId = NewOpportunityData.CompetitorAssigned.ResourceId;
			NewOpportunity.CompetitorAssigned.Modifiable = NewOpportunityData.CompetitorAssigned.Modifiable;
			NewOpportunity.CompetitorAssigned.FieldLabel = NewOpportunityData.CompetitorAssigned.FieldLabel;
			NewOpportunity.CompetitorAssigned.FieldName = NewOpportunityData.CompetitorAssigned.FieldName;
			NewOpportunity.CompetitorAssigned.Tag = NewOpportunityData.CompetitorAssigned.Tag;
			// PartnerAssigned is transferred like CompetitorAssigned, read from its own source
			// member.
			NewOpportunity.PartnerAssigned.MustBeUserOrGroupKey = NewOpportunityData.PartnerAssigned.MustBeUserOrGroupKey;
			NewOpportunity.PartnerAssigned.MustBeUserKey = NewOpportunityData.PartnerAssigned.MustBeUserKey;
			NewOpportunity.PartnerAssigned.MaximumCharacters = NewOpportunityData.PartnerAssigned.MaximumCharacters;
			NewOpportunity.PartnerAssigned.MinimumCharacters = NewOpportunityData.PartnerAssigned.MinimumCharacters;
			NewOpportunity.PartnerAssigned.Value = NewOpportunityData.PartnerAssigned.Value;
			NewOpportunity.PartnerAssigned.Key = NewOpportunityData.PartnerAssigned.Key;
			NewOpportunity.PartnerAssigned.OptionListDefined = NewOpportunityData.PartnerAssigned.OptionListDefined;
			NewOpportunity.PartnerAssigned.OptionListExclusive = NewOpportunityData.PartnerAssigned.OptionListExclusive;
			NewOpportunity.PartnerAssigned.Mandatory = NewOpportunityData.PartnerAssigned.Mandatory;
			NewOpportunity.PartnerAssigned.OptionListId = NewOpportunityData.PartnerAssigned.OptionListId;
			NewOpportunity.PartnerAssigned.ResourceId = NewOpportunityData.PartnerAssigned.ResourceId;
			NewOpportunity.PartnerAssigned.Modifiable = NewOpportunityData.PartnerAssigned.Modifiable;
			NewOpportunity.PartnerAssigned.FieldLabel = NewOpportunityData.PartnerAssigned.FieldLabel;
			NewOpportunity.PartnerAssigned.FieldName = NewOpportunityData.PartnerAssigned.FieldName;
			NewOpportunity.PartnerAssigned.Tag = NewOpportunityData.PartnerAssigned.Tag;
			// Category and Product are the last two members with the thirteen-property shape of
			// ContactNumber, each separate from the text-shaped CategoryName and ProductName that
			// follow.
			NewOpportunity.Category.Value = NewOpportunityData.Category.Value;
			NewOpportunity.Category.MaximumValue = NewOpportunityData.Category.MaximumValue;
			NewOpportunity.Category.MinimumValue = NewOpportunityData.Category.MinimumValue;
			NewOpportunity.Category.Key = NewOpportunityData.Category.Key;
			NewOpportunity.Category.OptionListDefined = NewOpportunityData.Category.OptionListDefined;
			NewOpportunity.Category.OptionListExclusive = NewOpportunityData.Category.OptionListExclusive;
			NewOpportunity.Category.Mandatory = NewOpportunityData.Category.Mandatory;
			NewOpportunity.Category.OptionListId = NewOpportunityData.Category.OptionListId;
			NewOpportunity.Category.ResourceId = NewOpportunityData.Category.ResourceId;
			NewOpportunity.Category.Modifiable = NewOpportunityData.Category.Modifiable;
			NewOpportunity.Category.FieldLabel = NewOpportunityData.Category.FieldLabel;
			NewOpportunity.Category.FieldName = NewOpportunityData.Category.FieldName;
			NewOpportunity.Category.Tag = NewOpportunityData.Category.Tag;
			// Product uses the Value, MaximumValue and MinimumValue layout, with no character
			// limits, unlike ProductName in the next block.
			NewOpportunity.Product.Value = NewOpportunityData.Product.Value;
			NewOpportunity.Product.MaximumValue = NewOpportunityData.Product.MaximumValue;
			NewOpportunity.Product.MinimumValue = NewOpportunityData.Product.MinimumValue;
			NewOpportunity.Product.Key = NewOpportunityData.Product.Key;
			NewOpportunity.Product.OptionListDefined = NewOpportunityData.Product.OptionListDefined;
			NewOpportunity.Product.OptionListExclusive = NewOpportunityData.Product.OptionListExclusive;
			NewOpportunity.Product.Mandatory = NewOpportunityData.Product.Mandatory;
			NewOpportunity.Product.OptionListId = NewOpportunityData.Product.OptionListId;
			NewOpportunity.Product.ResourceId = NewOpportunityData.Product.ResourceId;
			NewOpportunity.Product.Modifiable = NewOpportunityData.Product.Modifiable;
			NewOpportunity.Product.FieldLabel = NewOpportunityData.Product.FieldLabel;
			NewOpportunity.Product.FieldName = NewOpportunityData.Product.FieldName;
			NewOpportunity.Product.Tag = NewOpportunityData.Product.Tag;
			// ProductName is text-shaped and is not derived here from the Product block above;
			// both come straight from the data object.
			NewOpportunity.ProductName.MustBeUserOrGroupKey = NewOpportunityData.ProductName.MustBeUserOrGroupKey;
			NewOpportunity.ProductName.MustBeUserKey = NewOpportunityData.ProductName.MustBeUserKey;
			NewOpportunity.ProductName.MaximumCharacters = NewOpportunityData.ProductName.MaximumCharacters;
			NewOpportunity.ProductName.MinimumCharacters = NewOpportunityData.ProductName.MinimumCharacters;
			NewOpportunity.ProductName.Value = NewOpportunityData.ProductName.Value;
			NewOpportunity.ProductName.Key = NewOpportunityData.ProductName.Key;
			NewOpportunity.ProductName.OptionListDefined = NewOpportunityData.ProductName.OptionListDefined;
			NewOpportunity.ProductName.OptionListExclusive = NewOpportunityData.ProductName.OptionListExclusive;
			NewOpportunity.ProductName.Mandatory = NewOpportunityData.ProductName.Mandatory;
			NewOpportunity.ProductName.OptionListId = NewOpportunityData.ProductName.OptionListId;
			NewOpportunity.ProductName.ResourceId = NewOpportunityData.ProductName.ResourceId;
			NewOpportunity.ProductName.Modifiable = NewOpportunityData.ProductName.Modifiable;
			NewOpportunity.ProductName.FieldLabel = NewOpportunityData.ProductName.FieldLabel;
			NewOpportunity.ProductName.FieldName = NewOpportunityData.ProductName.FieldName;
			NewOpportunity.ProductName.Tag = NewOpportunityData.ProductName.Tag;
			// CategoryName closes the nested members. After this block every one of the
			// forty-three nested members on NewOpportunity has been written, and only the two
			// top-level properties remain.
			NewOpportunity.CategoryName.MustBeUserOrGroupKey = NewOpportunityData.CategoryName.MustBeUserOrGroupKey;
			NewOpportunity.CategoryName.MustBeUserKey = NewOpportunityData.CategoryName.MustBeUserKey;
			NewOpportunity.CategoryName.MaximumCharacters = NewOpportunityData.CategoryName.MaximumCharacters;
			NewOpportunity.CategoryName.MinimumCharacters = NewOpportunityData.CategoryName.MinimumCharacters;
			NewOpportunity.CategoryName.Value = NewOpportunityData.CategoryName.Value;
			NewOpportunity.CategoryName.Key = NewOpportunityData.CategoryName.Key;
			NewOpportunity.CategoryName.OptionListDefined = NewOpportunityData.CategoryName.OptionListDefined;
			NewOpportunity.CategoryName.OptionListExclusive = NewOpportunityData.CategoryName.OptionListExclusive;
			NewOpportunity.CategoryName.Mandatory = NewOpportunityData.CategoryName.Mandatory;
			NewOpportunity.CategoryName.OptionListId = NewOpportunityData.CategoryName.OptionListId;
			NewOpportunity.CategoryName.ResourceId = NewOpportunityData.CategoryName.ResourceId;
			NewOpportunity.CategoryName.Modifiable = NewOpportunityData.CategoryName.Modifiable;
			NewOpportunity.CategoryName.FieldLabel = NewOpportunityData.CategoryName.FieldLabel;
			NewOpportunity.CategoryName.FieldName = NewOpportunityData.CategoryName.FieldName;
			NewOpportunity.CategoryName.Tag = NewOpportunityData.CategoryName.Tag;
  			// ParentKey and Key are top-level properties of Opportunity rather than nested
  			// members, so each takes a single assignment and does not depend on a nested member
  			// having been created.
  			NewOpportunity.ParentKey = NewOpportunityData.ParentKey;
            
            // Key is the last assignment in the try block. Reaching the return with the flag still
            // true means this line and every line above it have run in order.
            NewOpportunity.Key = NewOpportunityData.Key;
        }
        catch (Valraria.Data.MxException e)
        {
            // Only an MxException reaches this block. The flag is cleared so the caller can tell
            // failure from success without checking errMsg first, and NewOpportunity keeps
            // whatever had been written before the throw.
            blnInvoke = false;
            // errMsg is created only here, so a non-null errMsg always comes with a false return
            // and a null errMsg with true.
            errMsg = new ErrorMessage();
            // ErrorDetail goes to Detail and ErrorMessage goes to Message, each assigned as the
            // exception holds it, with no combining or reformatting; the exception object itself
            // is not returned to the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }
        // Returns true when the try body ran to the end and false when an MxException was caught;
        // the out parameters carry the object and any error text alongside this value.
        return blnInvoke;
    }
}
