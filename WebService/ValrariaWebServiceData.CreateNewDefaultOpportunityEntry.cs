/*
 * Answers a web service request for a default opportunity entry by constructing a
 * Valraria.Data.DefaultOpportunityEntry with no arguments and copying its settings, one member at
 * a time, into a new DefaultOpportunityEntry that leaves through an out parameter. The method
 * takes no input and shares no state with other calls, so each request works on its own fresh pair
 * of objects. Control runs straight through a single try block of 630 assignments covering 43
 * field objects plus two entry-level keys. A true return means the copy finished. An MxException
 * becomes a false return plus an ErrorMessage, and any other exception type is left uncaught.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	/// <summary>
	/// Creates a "blank" DefaultOpportunityEntry object inside Valraria.
	/// </summary>
	/// <param name="NewDefaultOpportunityEntry">The resulting out object.</param>
	/// <param name="errMsg">ErrorMessage which will be filled in if an error occured</param>
	/// <returns>Indicates if an error occurred.  True if successful.</returns>
	[WebMethod]
	public bool CreateNewDefaultOpportunityEntry(out DefaultOpportunityEntry NewDefaultOpportunityEntry, out ErrorMessage errMsg)
	{
		// Only the MxException handler sets result to false, so a run that reaches the end of the
		// try block returns true. A run that throws any other exception never reaches the return
		// statement, so no bool is produced at all.
		bool result = true;
		// C# requires every out parameter to be definitely assigned before the method returns, and
		// the catch path can be reached before the output object exists. The source constructor is
		// the first statement in the try block. If it throws an MxException there, this null is
		// what the caller receives together with a false result.
		NewDefaultOpportunityEntry = null;
		// errMsg is assigned only inside the catch block, so this null is what a successful call
		// returns. In the shown paths, errMsg is null exactly when the result is true, which lets
		// a caller test either one.
		errMsg = null;

		// The try block covers construction of both objects and all 630 assignments. An
		// MxException thrown by either constructor, or by any property getter or setter touched
		// during the copy, goes to the same handler. The handler cannot tell which step failed
		// except through the exception's own text.
		try 
		{
			// This parameterless construction is the source of every default copied below, with
			// one exception: the date pattern, which is read from a static member instead. The
			// object is local and is not handed to the caller, so only the values copied out of it
			// survive the call. To change what callers receive as defaults, change what this
			// constructor produces; this method only forwards those values.
			Valraria.Data.DefaultOpportunityEntry MxNewDefaultOpportunityEntry = new Valraria.Data.DefaultOpportunityEntry();
 
            // The output object goes into the out parameter before any copying starts. An
            // MxException partway through the copy therefore leaves the caller holding a non-null,
            // partly filled object alongside a false result, so callers should check the bool
            // rather than test the object for null. Apart from ParentKey and Key at the end, each
            // following line writes into a member object such as ClientId rather than replacing
            // it. Those member objects must already exist once this constructor returns; a null
            // one raises a NullReferenceException, which the MxException handler does not catch.
            NewDefaultOpportunityEntry = new DefaultOpportunityEntry();
			// ClientId is the first of 26 field objects that share one shape of 15 members, copied
			// in this fixed order: the two user-key flags, the character limits, Value, Key, the
			// option-list flags, Mandatory, OptionListId, ResourceId, Modifiable, FieldLabel,
			// FieldName and Tag. If a member is added to this shape, all 26 blocks need a matching
			// line. Any block that is missed keeps whatever the output type's own constructor put
			// there instead of the source's default.
			NewDefaultOpportunityEntry.ClientId.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ClientId.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ClientId.MustBeUserKey = MxNewDefaultOpportunityEntry.ClientId.MustBeUserKey;
			// The character limits are copied as plain numbers with no check or clamping. For
			// example, source limits of 0 and 50 arrive as 0 and 50, and Value is never compared
			// against them here. MaximumCharacters is written before MinimumCharacters, so a
			// setter that rejected a minimum above the current maximum would see the source's
			// maximum already in place.
			NewDefaultOpportunityEntry.ClientId.MaximumCharacters = MxNewDefaultOpportunityEntry.ClientId.MaximumCharacters;
			NewDefaultOpportunityEntry.ClientId.MinimumCharacters = MxNewDefaultOpportunityEntry.ClientId.MinimumCharacters;
			// Value is copied as-is, including a null if the source holds one, because a plain
			// assignment carries no null check. The Key on the next line belongs to this field
			// object. It is separate from the entry-level Key assigned as the very last step.
			NewDefaultOpportunityEntry.ClientId.Value = MxNewDefaultOpportunityEntry.ClientId.Value;
			NewDefaultOpportunityEntry.ClientId.Key = MxNewDefaultOpportunityEntry.ClientId.Key;
			// OptionListDefined, OptionListExclusive and OptionListId are three independent
			// copies. Nothing here checks that an OptionListId is set when a list is marked as
			// defined, so the output holds whatever combination the source held.
			NewDefaultOpportunityEntry.ClientId.OptionListDefined = MxNewDefaultOpportunityEntry.ClientId.OptionListDefined;
			NewDefaultOpportunityEntry.ClientId.OptionListExclusive = MxNewDefaultOpportunityEntry.ClientId.OptionListExclusive;
			// Mandatory and Modifiable are copied as flags only. This method neither enforces a
			// mandatory value nor blocks edits, so the returned object simply tells the caller
			// what the source declared.
			NewDefaultOpportunityEntry.ClientId.Mandatory = MxNewDefaultOpportunityEntry.ClientId.Mandatory;
			NewDefaultOpportunityEntry.ClientId.OptionListId = MxNewDefaultOpportunityEntry.ClientId.OptionListId;
			NewDefaultOpportunityEntry.ClientId.ResourceId = MxNewDefaultOpportunityEntry.ClientId.ResourceId;
			NewDefaultOpportunityEntry.ClientId.Modifiable = MxNewDefaultOpportunityEntry.ClientId.Modifiable;
			// FieldLabel, FieldName and Tag close out each field block. They are copied verbatim,
			// so the returned field shows the same label and name text as the source.
			NewDefaultOpportunityEntry.ClientId.FieldLabel = MxNewDefaultOpportunityEntry.ClientId.FieldLabel;
			NewDefaultOpportunityEntry.ClientId.FieldName = MxNewDefaultOpportunityEntry.ClientId.FieldName;
			NewDefaultOpportunityEntry.ClientId.Tag = MxNewDefaultOpportunityEntry.ClientId.Tag;
			// ContactNumber uses a second, 13-member shape. It has Value, MaximumValue and
			// MinimumValue followed by the ten members shared by every field object (Key through
			// Tag), and it has no character limits or user-key flags. Six fields use this shape:
			// ContactNumber, Status, Reason, ProbabilityClosing, Category and Product. In this
			// shape Value is copied before its bounds, and nothing compares the two, so a default
			// outside the range passes through unchanged.
			NewDefaultOpportunityEntry.ContactNumber.Value = MxNewDefaultOpportunityEntry.ContactNumber.Value;
			NewDefaultOpportunityEntry.ContactNumber.MaximumValue = MxNewDefaultOpportunityEntry.ContactNumber.MaximumValue;
			NewDefaultOpportunityEntry.ContactNumber.MinimumValue = MxNewDefaultOpportunityEntry.ContactNumber.MinimumValue;
			NewDefaultOpportunityEntry.ContactNumber.Key = MxNewDefaultOpportunityEntry.ContactNumber.Key;
			NewDefaultOpportunityEntry.ContactNumber.OptionListDefined = MxNewDefaultOpportunityEntry.ContactNumber.OptionListDefined;
			NewDefaultOpportunityEntry.ContactNumber.OptionListExclusive = MxNewDefaultOpportunityEntry.ContactNumber.OptionListExclusive;
			NewDefaultOpportunityEntry.ContactNumber.Mandatory = MxNewDefaultOpportunityEntry.ContactNumber.Mandatory;
			NewDefaultOpportunityEntry.ContactNumber.OptionListId = MxNewDefaultOpportunityEntry.ContactNumber.OptionListId;
			NewDefaultOpportunityEntry.ContactNumber.ResourceId = MxNewDefaultOpportunityEntry.ContactNumber.ResourceId;
			NewDefaultOpportunityEntry.ContactNumber.Modifiable = MxNewDefaultOpportunityEntry.ContactNumber.Modifiable;
			NewDefaultOpportunityEntry.ContactNumber.FieldLabel = MxNewDefaultOpportunityEntry.ContactNumber.FieldLabel;
			NewDefaultOpportunityEntry.ContactNumber.FieldName = MxNewDefaultOpportunityEntry.ContactNumber.FieldName;
			NewDefaultOpportunityEntry.ContactNumber.Tag = MxNewDefaultOpportunityEntry.ContactNumber.Tag;
			// OpportunityId is a full field object with character limits, not a bare key. The
			// returned entry therefore carries limits and flags for it like any text field, and
			// this method generates no identifier; it copies whatever Value the source constructor
			// left.
			NewDefaultOpportunityEntry.OpportunityId.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.OpportunityId.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.OpportunityId.MustBeUserKey = MxNewDefaultOpportunityEntry.OpportunityId.MustBeUserKey;
			NewDefaultOpportunityEntry.OpportunityId.MaximumCharacters = MxNewDefaultOpportunityEntry.OpportunityId.MaximumCharacters;
			NewDefaultOpportunityEntry.OpportunityId.MinimumCharacters = MxNewDefaultOpportunityEntry.OpportunityId.MinimumCharacters;
			NewDefaultOpportunityEntry.OpportunityId.Value = MxNewDefaultOpportunityEntry.OpportunityId.Value;
			NewDefaultOpportunityEntry.OpportunityId.Key = MxNewDefaultOpportunityEntry.OpportunityId.Key;
			NewDefaultOpportunityEntry.OpportunityId.OptionListDefined = MxNewDefaultOpportunityEntry.OpportunityId.OptionListDefined;
			NewDefaultOpportunityEntry.OpportunityId.OptionListExclusive = MxNewDefaultOpportunityEntry.OpportunityId.OptionListExclusive;
			NewDefaultOpportunityEntry.OpportunityId.Mandatory = MxNewDefaultOpportunityEntry.OpportunityId.Mandatory;
			NewDefaultOpportunityEntry.OpportunityId.OptionListId = MxNewDefaultOpportunityEntry.OpportunityId.OptionListId;
			NewDefaultOpportunityEntry.OpportunityId.ResourceId = MxNewDefaultOpportunityEntry.OpportunityId.ResourceId;
			NewDefaultOpportunityEntry.OpportunityId.Modifiable = MxNewDefaultOpportunityEntry.OpportunityId.Modifiable;
			NewDefaultOpportunityEntry.OpportunityId.FieldLabel = MxNewDefaultOpportunityEntry.OpportunityId.FieldLabel;
			NewDefaultOpportunityEntry.OpportunityId.FieldName = MxNewDefaultOpportunityEntry.OpportunityId.FieldName;
			NewDefaultOpportunityEntry.OpportunityId.Tag = MxNewDefaultOpportunityEntry.OpportunityId.Tag;
			// ParentName is copied as a complete field object. ParentKey, near the end, is a
			// single entry-level member assigned in one line. The two are handled independently,
			// and nothing here keeps them consistent with each other.
			NewDefaultOpportunityEntry.ParentName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ParentName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ParentName.MustBeUserKey = MxNewDefaultOpportunityEntry.ParentName.MustBeUserKey;
			NewDefaultOpportunityEntry.ParentName.MaximumCharacters = MxNewDefaultOpportunityEntry.ParentName.MaximumCharacters;
			NewDefaultOpportunityEntry.ParentName.MinimumCharacters = MxNewDefaultOpportunityEntry.ParentName.MinimumCharacters;
			NewDefaultOpportunityEntry.ParentName.Value = MxNewDefaultOpportunityEntry.ParentName.Value;
			NewDefaultOpportunityEntry.ParentName.Key = MxNewDefaultOpportunityEntry.ParentName.Key;
			NewDefaultOpportunityEntry.ParentName.OptionListDefined = MxNewDefaultOpportunityEntry.ParentName.OptionListDefined;
			NewDefaultOpportunityEntry.ParentName.OptionListExclusive = MxNewDefaultOpportunityEntry.ParentName.OptionListExclusive;
			NewDefaultOpportunityEntry.ParentName.Mandatory = MxNewDefaultOpportunityEntry.ParentName.Mandatory;
			NewDefaultOpportunityEntry.ParentName.OptionListId = MxNewDefaultOpportunityEntry.ParentName.OptionListId;
			NewDefaultOpportunityEntry.ParentName.ResourceId = MxNewDefaultOpportunityEntry.ParentName.ResourceId;
			NewDefaultOpportunityEntry.ParentName.Modifiable = MxNewDefaultOpportunityEntry.ParentName.Modifiable;
			NewDefaultOpportunityEntry.ParentName.FieldLabel = MxNewDefaultOpportunityEntry.ParentName.FieldLabel;
			NewDefaultOpportunityEntry.ParentName.FieldName = MxNewDefaultOpportunityEntry.ParentName.FieldName;
			NewDefaultOpportunityEntry.ParentName.Tag = MxNewDefaultOpportunityEntry.ParentName.Tag;
			// StrategyName and the later Strategy block are two separate text-shaped field
			// objects, each with its own limits and flags. Editing one block has no effect on the
			// other.
			NewDefaultOpportunityEntry.StrategyName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.StrategyName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.StrategyName.MustBeUserKey = MxNewDefaultOpportunityEntry.StrategyName.MustBeUserKey;
			NewDefaultOpportunityEntry.StrategyName.MaximumCharacters = MxNewDefaultOpportunityEntry.StrategyName.MaximumCharacters;
			NewDefaultOpportunityEntry.StrategyName.MinimumCharacters = MxNewDefaultOpportunityEntry.StrategyName.MinimumCharacters;
			NewDefaultOpportunityEntry.StrategyName.Value = MxNewDefaultOpportunityEntry.StrategyName.Value;
			NewDefaultOpportunityEntry.StrategyName.Key = MxNewDefaultOpportunityEntry.StrategyName.Key;
			NewDefaultOpportunityEntry.StrategyName.OptionListDefined = MxNewDefaultOpportunityEntry.StrategyName.OptionListDefined;
			NewDefaultOpportunityEntry.StrategyName.OptionListExclusive = MxNewDefaultOpportunityEntry.StrategyName.OptionListExclusive;
			NewDefaultOpportunityEntry.StrategyName.Mandatory = MxNewDefaultOpportunityEntry.StrategyName.Mandatory;
			NewDefaultOpportunityEntry.StrategyName.OptionListId = MxNewDefaultOpportunityEntry.StrategyName.OptionListId;
			NewDefaultOpportunityEntry.StrategyName.ResourceId = MxNewDefaultOpportunityEntry.StrategyName.ResourceId;
			NewDefaultOpportunityEntry.StrategyName.Modifiable = MxNewDefaultOpportunityEntry.StrategyName.Modifiable;
			NewDefaultOpportunityEntry.StrategyName.FieldLabel = MxNewDefaultOpportunityEntry.StrategyName.FieldLabel;
			NewDefaultOpportunityEntry.StrategyName.FieldName = MxNewDefaultOpportunityEntry.StrategyName.FieldName;
			NewDefaultOpportunityEntry.StrategyName.Tag = MxNewDefaultOpportunityEntry.StrategyName.Tag;
			// TeamName is one of three team-related text-shaped blocks, alongside Team and
			// TeamLeader further down. Each copies its own 15 members, and the method does not
			// relate them to each other.
			NewDefaultOpportunityEntry.TeamName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.TeamName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.TeamName.MustBeUserKey = MxNewDefaultOpportunityEntry.TeamName.MustBeUserKey;
			NewDefaultOpportunityEntry.TeamName.MaximumCharacters = MxNewDefaultOpportunityEntry.TeamName.MaximumCharacters;
			NewDefaultOpportunityEntry.TeamName.MinimumCharacters = MxNewDefaultOpportunityEntry.TeamName.MinimumCharacters;
			NewDefaultOpportunityEntry.TeamName.Value = MxNewDefaultOpportunityEntry.TeamName.Value;
			NewDefaultOpportunityEntry.TeamName.Key = MxNewDefaultOpportunityEntry.TeamName.Key;
			NewDefaultOpportunityEntry.TeamName.OptionListDefined = MxNewDefaultOpportunityEntry.TeamName.OptionListDefined;
			NewDefaultOpportunityEntry.TeamName.OptionListExclusive = MxNewDefaultOpportunityEntry.TeamName.OptionListExclusive;
			NewDefaultOpportunityEntry.TeamName.Mandatory = MxNewDefaultOpportunityEntry.TeamName.Mandatory;
			NewDefaultOpportunityEntry.TeamName.OptionListId = MxNewDefaultOpportunityEntry.TeamName.OptionListId;
			NewDefaultOpportunityEntry.TeamName.ResourceId = MxNewDefaultOpportunityEntry.TeamName.ResourceId;
			NewDefaultOpportunityEntry.TeamName.Modifiable = MxNewDefaultOpportunityEntry.TeamName.Modifiable;
			NewDefaultOpportunityEntry.TeamName.FieldLabel = MxNewDefaultOpportunityEntry.TeamName.FieldLabel;
			NewDefaultOpportunityEntry.TeamName.FieldName = MxNewDefaultOpportunityEntry.TeamName.FieldName;
			NewDefaultOpportunityEntry.TeamName.Tag = MxNewDefaultOpportunityEntry.TeamName.Tag;
			// Objective follows the same 15-member text shape. A default Value placed here by the
			// source constructor reaches the caller unchanged.
			NewDefaultOpportunityEntry.Objective.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.Objective.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Objective.MustBeUserKey = MxNewDefaultOpportunityEntry.Objective.MustBeUserKey;
			NewDefaultOpportunityEntry.Objective.MaximumCharacters = MxNewDefaultOpportunityEntry.Objective.MaximumCharacters;
			NewDefaultOpportunityEntry.Objective.MinimumCharacters = MxNewDefaultOpportunityEntry.Objective.MinimumCharacters;
			NewDefaultOpportunityEntry.Objective.Value = MxNewDefaultOpportunityEntry.Objective.Value;
			NewDefaultOpportunityEntry.Objective.Key = MxNewDefaultOpportunityEntry.Objective.Key;
			NewDefaultOpportunityEntry.Objective.OptionListDefined = MxNewDefaultOpportunityEntry.Objective.OptionListDefined;
			NewDefaultOpportunityEntry.Objective.OptionListExclusive = MxNewDefaultOpportunityEntry.Objective.OptionListExclusive;
			NewDefaultOpportunityEntry.Objective.Mandatory = MxNewDefaultOpportunityEntry.Objective.Mandatory;
			NewDefaultOpportunityEntry.Objective.OptionListId = MxNewDefaultOpportunityEntry.Objective.OptionListId;
			NewDefaultOpportunityEntry.Objective.ResourceId = MxNewDefaultOpportunityEntry.Objective.ResourceId;
			NewDefaultOpportunityEntry.Objective.Modifiable = MxNewDefaultOpportunityEntry.Objective.Modifiable;
			NewDefaultOpportunityEntry.Objective.FieldLabel = MxNewDefaultOpportunityEntry.Objective.FieldLabel;
			NewDefaultOpportunityEntry.Objective.FieldName = MxNewDefaultOpportunityEntry.Objective.FieldName;
			NewDefaultOpportunityEntry.Objective.Tag = MxNewDefaultOpportunityEntry.Objective.Tag;
			// Comment follows the text shape. Its MaximumCharacters value is whatever the source
			// set, with no separate length rule applied for free text in this method.
			NewDefaultOpportunityEntry.Comment.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.Comment.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Comment.MustBeUserKey = MxNewDefaultOpportunityEntry.Comment.MustBeUserKey;
			NewDefaultOpportunityEntry.Comment.MaximumCharacters = MxNewDefaultOpportunityEntry.Comment.MaximumCharacters;
			NewDefaultOpportunityEntry.Comment.MinimumCharacters = MxNewDefaultOpportunityEntry.Comment.MinimumCharacters;
			NewDefaultOpportunityEntry.Comment.Value = MxNewDefaultOpportunityEntry.Comment.Value;
			NewDefaultOpportunityEntry.Comment.Key = MxNewDefaultOpportunityEntry.Comment.Key;
			NewDefaultOpportunityEntry.Comment.OptionListDefined = MxNewDefaultOpportunityEntry.Comment.OptionListDefined;
			NewDefaultOpportunityEntry.Comment.OptionListExclusive = MxNewDefaultOpportunityEntry.Comment.OptionListExclusive;
			NewDefaultOpportunityEntry.Comment.Mandatory = MxNewDefaultOpportunityEntry.Comment.Mandatory;
			NewDefaultOpportunityEntry.Comment.OptionListId = MxNewDefaultOpportunityEntry.Comment.OptionListId;
			NewDefaultOpportunityEntry.Comment.ResourceId = MxNewDefaultOpportunityEntry.Comment.ResourceId;
			NewDefaultOpportunityEntry.Comment.Modifiable = MxNewDefaultOpportunityEntry.Comment.Modifiable;
			NewDefaultOpportunityEntry.Comment.FieldLabel = MxNewDefaultOpportunityEntry.Comment.FieldLabel;
			NewDefaultOpportunityEntry.Comment.FieldName = MxNewDefaultOpportunityEntry.Comment.FieldName;
			NewDefaultOpportunityEntry.Comment.Tag = MxNewDefaultOpportunityEntry.Comment.Tag;
			// Creator follows the text shape. MustBeUserOrGroupKey and MustBeUserKey are copied
			// exactly as the source set them, and this method does not look up or check any user.
			NewDefaultOpportunityEntry.Creator.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.Creator.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Creator.MustBeUserKey = MxNewDefaultOpportunityEntry.Creator.MustBeUserKey;
			NewDefaultOpportunityEntry.Creator.MaximumCharacters = MxNewDefaultOpportunityEntry.Creator.MaximumCharacters;
			NewDefaultOpportunityEntry.Creator.MinimumCharacters = MxNewDefaultOpportunityEntry.Creator.MinimumCharacters;
			NewDefaultOpportunityEntry.Creator.Value = MxNewDefaultOpportunityEntry.Creator.Value;
			NewDefaultOpportunityEntry.Creator.Key = MxNewDefaultOpportunityEntry.Creator.Key;
			NewDefaultOpportunityEntry.Creator.OptionListDefined = MxNewDefaultOpportunityEntry.Creator.OptionListDefined;
			NewDefaultOpportunityEntry.Creator.OptionListExclusive = MxNewDefaultOpportunityEntry.Creator.OptionListExclusive;
			NewDefaultOpportunityEntry.Creator.Mandatory = MxNewDefaultOpportunityEntry.Creator.Mandatory;
			NewDefaultOpportunityEntry.Creator.OptionListId = MxNewDefaultOpportunityEntry.Creator.OptionListId;
			NewDefaultOpportunityEntry.Creator.ResourceId = MxNewDefaultOpportunityEntry.Creator.ResourceId;
			NewDefaultOpportunityEntry.Creator.Modifiable = MxNewDefaultOpportunityEntry.Creator.Modifiable;
			NewDefaultOpportunityEntry.Creator.FieldLabel = MxNewDefaultOpportunityEntry.Creator.FieldLabel;
			NewDefaultOpportunityEntry.Creator.FieldName = MxNewDefaultOpportunityEntry.Creator.FieldName;
			NewDefaultOpportunityEntry.Creator.Tag = MxNewDefaultOpportunityEntry.Creator.Tag;
			// ModifiedBy follows the same text shape as Creator. The user-key flags are again
			// forwarded without interpretation, and no current user is filled in here.
			NewDefaultOpportunityEntry.ModifiedBy.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ModifiedBy.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ModifiedBy.MustBeUserKey = MxNewDefaultOpportunityEntry.ModifiedBy.MustBeUserKey;
			NewDefaultOpportunityEntry.ModifiedBy.MaximumCharacters = MxNewDefaultOpportunityEntry.ModifiedBy.MaximumCharacters;
			NewDefaultOpportunityEntry.ModifiedBy.MinimumCharacters = MxNewDefaultOpportunityEntry.ModifiedBy.MinimumCharacters;
			NewDefaultOpportunityEntry.ModifiedBy.Value = MxNewDefaultOpportunityEntry.ModifiedBy.Value;
			NewDefaultOpportunityEntry.ModifiedBy.Key = MxNewDefaultOpportunityEntry.ModifiedBy.Key;
			NewDefaultOpportunityEntry.ModifiedBy.OptionListDefined = MxNewDefaultOpportunityEntry.ModifiedBy.OptionListDefined;
			NewDefaultOpportunityEntry.ModifiedBy.OptionListExclusive = MxNewDefaultOpportunityEntry.ModifiedBy.OptionListExclusive;
			NewDefaultOpportunityEntry.ModifiedBy.Mandatory = MxNewDefaultOpportunityEntry.ModifiedBy.Mandatory;
			NewDefaultOpportunityEntry.ModifiedBy.OptionListId = MxNewDefaultOpportunityEntry.ModifiedBy.OptionListId;
			NewDefaultOpportunityEntry.ModifiedBy.ResourceId = MxNewDefaultOpportunityEntry.ModifiedBy.ResourceId;
			NewDefaultOpportunityEntry.ModifiedBy.Modifiable = MxNewDefaultOpportunityEntry.ModifiedBy.Modifiable;
			NewDefaultOpportunityEntry.ModifiedBy.FieldLabel = MxNewDefaultOpportunityEntry.ModifiedBy.FieldLabel;
			NewDefaultOpportunityEntry.ModifiedBy.FieldName = MxNewDefaultOpportunityEntry.ModifiedBy.FieldName;
			NewDefaultOpportunityEntry.ModifiedBy.Tag = MxNewDefaultOpportunityEntry.ModifiedBy.Tag;
			// CompletionComment is the last text-shaped block before the numeric and date groups.
			// It is copied in the same 15-member order as ClientId.
			NewDefaultOpportunityEntry.CompletionComment.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.CompletionComment.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.CompletionComment.MustBeUserKey = MxNewDefaultOpportunityEntry.CompletionComment.MustBeUserKey;
			NewDefaultOpportunityEntry.CompletionComment.MaximumCharacters = MxNewDefaultOpportunityEntry.CompletionComment.MaximumCharacters;
			NewDefaultOpportunityEntry.CompletionComment.MinimumCharacters = MxNewDefaultOpportunityEntry.CompletionComment.MinimumCharacters;
			NewDefaultOpportunityEntry.CompletionComment.Value = MxNewDefaultOpportunityEntry.CompletionComment.Value;
			NewDefaultOpportunityEntry.CompletionComment.Key = MxNewDefaultOpportunityEntry.CompletionComment.Key;
			NewDefaultOpportunityEntry.CompletionComment.OptionListDefined = MxNewDefaultOpportunityEntry.CompletionComment.OptionListDefined;
			NewDefaultOpportunityEntry.CompletionComment.OptionListExclusive = MxNewDefaultOpportunityEntry.CompletionComment.OptionListExclusive;
			NewDefaultOpportunityEntry.CompletionComment.Mandatory = MxNewDefaultOpportunityEntry.CompletionComment.Mandatory;
			NewDefaultOpportunityEntry.CompletionComment.OptionListId = MxNewDefaultOpportunityEntry.CompletionComment.OptionListId;
			NewDefaultOpportunityEntry.CompletionComment.ResourceId = MxNewDefaultOpportunityEntry.CompletionComment.ResourceId;
			NewDefaultOpportunityEntry.CompletionComment.Modifiable = MxNewDefaultOpportunityEntry.CompletionComment.Modifiable;
			NewDefaultOpportunityEntry.CompletionComment.FieldLabel = MxNewDefaultOpportunityEntry.CompletionComment.FieldLabel;
			NewDefaultOpportunityEntry.CompletionComment.FieldName = MxNewDefaultOpportunityEntry.CompletionComment.FieldName;
			NewDefaultOpportunityEntry.CompletionComment.Tag = MxNewDefaultOpportunityEntry.CompletionComment.Tag;
			// Status uses the 13-member numeric shape, and StatusName further down is a separate
			// text-shaped block. Nothing here derives one from the other, so changing a default in
			// either leaves the other as the source set it.
			NewDefaultOpportunityEntry.Status.Value = MxNewDefaultOpportunityEntry.Status.Value;
			NewDefaultOpportunityEntry.Status.MaximumValue = MxNewDefaultOpportunityEntry.Status.MaximumValue;
			NewDefaultOpportunityEntry.Status.MinimumValue = MxNewDefaultOpportunityEntry.Status.MinimumValue;
			NewDefaultOpportunityEntry.Status.Key = MxNewDefaultOpportunityEntry.Status.Key;
			NewDefaultOpportunityEntry.Status.OptionListDefined = MxNewDefaultOpportunityEntry.Status.OptionListDefined;
			NewDefaultOpportunityEntry.Status.OptionListExclusive = MxNewDefaultOpportunityEntry.Status.OptionListExclusive;
			NewDefaultOpportunityEntry.Status.Mandatory = MxNewDefaultOpportunityEntry.Status.Mandatory;
			NewDefaultOpportunityEntry.Status.OptionListId = MxNewDefaultOpportunityEntry.Status.OptionListId;
			NewDefaultOpportunityEntry.Status.ResourceId = MxNewDefaultOpportunityEntry.Status.ResourceId;
			NewDefaultOpportunityEntry.Status.Modifiable = MxNewDefaultOpportunityEntry.Status.Modifiable;
			NewDefaultOpportunityEntry.Status.FieldLabel = MxNewDefaultOpportunityEntry.Status.FieldLabel;
			NewDefaultOpportunityEntry.Status.FieldName = MxNewDefaultOpportunityEntry.Status.FieldName;
			NewDefaultOpportunityEntry.Status.Tag = MxNewDefaultOpportunityEntry.Status.Tag;
			// Reason uses the numeric shape and is paired in name only with the later ReasonName
			// text block. The two are copied independently.
			NewDefaultOpportunityEntry.Reason.Value = MxNewDefaultOpportunityEntry.Reason.Value;
			NewDefaultOpportunityEntry.Reason.MaximumValue = MxNewDefaultOpportunityEntry.Reason.MaximumValue;
			NewDefaultOpportunityEntry.Reason.MinimumValue = MxNewDefaultOpportunityEntry.Reason.MinimumValue;
			NewDefaultOpportunityEntry.Reason.Key = MxNewDefaultOpportunityEntry.Reason.Key;
			NewDefaultOpportunityEntry.Reason.OptionListDefined = MxNewDefaultOpportunityEntry.Reason.OptionListDefined;
			NewDefaultOpportunityEntry.Reason.OptionListExclusive = MxNewDefaultOpportunityEntry.Reason.OptionListExclusive;
			NewDefaultOpportunityEntry.Reason.Mandatory = MxNewDefaultOpportunityEntry.Reason.Mandatory;
			NewDefaultOpportunityEntry.Reason.OptionListId = MxNewDefaultOpportunityEntry.Reason.OptionListId;
			NewDefaultOpportunityEntry.Reason.ResourceId = MxNewDefaultOpportunityEntry.Reason.ResourceId;
			NewDefaultOpportunityEntry.Reason.Modifiable = MxNewDefaultOpportunityEntry.Reason.Modifiable;
			NewDefaultOpportunityEntry.Reason.FieldLabel = MxNewDefaultOpportunityEntry.Reason.FieldLabel;
			NewDefaultOpportunityEntry.Reason.FieldName = MxNewDefaultOpportunityEntry.Reason.FieldName;
			NewDefaultOpportunityEntry.Reason.Tag = MxNewDefaultOpportunityEntry.Reason.Tag;
			// Cost begins a third, 14-member shape: DecimalPlaces, MaximumValue, MinimumValue and
			// Value, then the ten shared members. Five fields use it: Cost, ActualRevenue,
			// ForecastRevenue, CorporateActualRevenue and CorporateForecastRevenue. In this shape
			// the bounds are copied before Value, the reverse of the numeric shape. DecimalPlaces
			// is copied as a number and is not applied to Value, so no rounding happens here.
			NewDefaultOpportunityEntry.Cost.DecimalPlaces = MxNewDefaultOpportunityEntry.Cost.DecimalPlaces;
			NewDefaultOpportunityEntry.Cost.MaximumValue = MxNewDefaultOpportunityEntry.Cost.MaximumValue;
			NewDefaultOpportunityEntry.Cost.MinimumValue = MxNewDefaultOpportunityEntry.Cost.MinimumValue;
			NewDefaultOpportunityEntry.Cost.Value = MxNewDefaultOpportunityEntry.Cost.Value;
			NewDefaultOpportunityEntry.Cost.Key = MxNewDefaultOpportunityEntry.Cost.Key;
			NewDefaultOpportunityEntry.Cost.OptionListDefined = MxNewDefaultOpportunityEntry.Cost.OptionListDefined;
			NewDefaultOpportunityEntry.Cost.OptionListExclusive = MxNewDefaultOpportunityEntry.Cost.OptionListExclusive;
			NewDefaultOpportunityEntry.Cost.Mandatory = MxNewDefaultOpportunityEntry.Cost.Mandatory;
			NewDefaultOpportunityEntry.Cost.OptionListId = MxNewDefaultOpportunityEntry.Cost.OptionListId;
			NewDefaultOpportunityEntry.Cost.ResourceId = MxNewDefaultOpportunityEntry.Cost.ResourceId;
			NewDefaultOpportunityEntry.Cost.Modifiable = MxNewDefaultOpportunityEntry.Cost.Modifiable;
			NewDefaultOpportunityEntry.Cost.FieldLabel = MxNewDefaultOpportunityEntry.Cost.FieldLabel;
			NewDefaultOpportunityEntry.Cost.FieldName = MxNewDefaultOpportunityEntry.Cost.FieldName;
			NewDefaultOpportunityEntry.Cost.Tag = MxNewDefaultOpportunityEntry.Cost.Tag;
			// ActualRevenue copies the same 14 members as Cost in the same order. Its bounds and
			// Value come straight from the source with no conversion.
			NewDefaultOpportunityEntry.ActualRevenue.DecimalPlaces = MxNewDefaultOpportunityEntry.ActualRevenue.DecimalPlaces;
			NewDefaultOpportunityEntry.ActualRevenue.MaximumValue = MxNewDefaultOpportunityEntry.ActualRevenue.MaximumValue;
			NewDefaultOpportunityEntry.ActualRevenue.MinimumValue = MxNewDefaultOpportunityEntry.ActualRevenue.MinimumValue;
			NewDefaultOpportunityEntry.ActualRevenue.Value = MxNewDefaultOpportunityEntry.ActualRevenue.Value;
			NewDefaultOpportunityEntry.ActualRevenue.Key = MxNewDefaultOpportunityEntry.ActualRevenue.Key;
			NewDefaultOpportunityEntry.ActualRevenue.OptionListDefined = MxNewDefaultOpportunityEntry.ActualRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.ActualRevenue.OptionListExclusive = MxNewDefaultOpportunityEntry.ActualRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.ActualRevenue.Mandatory = MxNewDefaultOpportunityEntry.ActualRevenue.Mandatory;
			NewDefaultOpportunityEntry.ActualRevenue.OptionListId = MxNewDefaultOpportunityEntry.ActualRevenue.OptionListId;
			NewDefaultOpportunityEntry.ActualRevenue.ResourceId = MxNewDefaultOpportunityEntry.ActualRevenue.ResourceId;
			NewDefaultOpportunityEntry.ActualRevenue.Modifiable = MxNewDefaultOpportunityEntry.ActualRevenue.Modifiable;
			NewDefaultOpportunityEntry.ActualRevenue.FieldLabel = MxNewDefaultOpportunityEntry.ActualRevenue.FieldLabel;
			NewDefaultOpportunityEntry.ActualRevenue.FieldName = MxNewDefaultOpportunityEntry.ActualRevenue.FieldName;
			NewDefaultOpportunityEntry.ActualRevenue.Tag = MxNewDefaultOpportunityEntry.ActualRevenue.Tag;
			// ForecastRevenue follows the decimal shape. Nothing here relates it to ActualRevenue
			// or to the corporate revenue fields copied later.
			NewDefaultOpportunityEntry.ForecastRevenue.DecimalPlaces = MxNewDefaultOpportunityEntry.ForecastRevenue.DecimalPlaces;
			NewDefaultOpportunityEntry.ForecastRevenue.MaximumValue = MxNewDefaultOpportunityEntry.ForecastRevenue.MaximumValue;
			NewDefaultOpportunityEntry.ForecastRevenue.MinimumValue = MxNewDefaultOpportunityEntry.ForecastRevenue.MinimumValue;
			NewDefaultOpportunityEntry.ForecastRevenue.Value = MxNewDefaultOpportunityEntry.ForecastRevenue.Value;
			NewDefaultOpportunityEntry.ForecastRevenue.Key = MxNewDefaultOpportunityEntry.ForecastRevenue.Key;
			NewDefaultOpportunityEntry.ForecastRevenue.OptionListDefined = MxNewDefaultOpportunityEntry.ForecastRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.ForecastRevenue.OptionListExclusive = MxNewDefaultOpportunityEntry.ForecastRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.ForecastRevenue.Mandatory = MxNewDefaultOpportunityEntry.ForecastRevenue.Mandatory;
			NewDefaultOpportunityEntry.ForecastRevenue.OptionListId = MxNewDefaultOpportunityEntry.ForecastRevenue.OptionListId;
			NewDefaultOpportunityEntry.ForecastRevenue.ResourceId = MxNewDefaultOpportunityEntry.ForecastRevenue.ResourceId;
			NewDefaultOpportunityEntry.ForecastRevenue.Modifiable = MxNewDefaultOpportunityEntry.ForecastRevenue.Modifiable;
			NewDefaultOpportunityEntry.ForecastRevenue.FieldLabel = MxNewDefaultOpportunityEntry.ForecastRevenue.FieldLabel;
			NewDefaultOpportunityEntry.ForecastRevenue.FieldName = MxNewDefaultOpportunityEntry.ForecastRevenue.FieldName;
			NewDefaultOpportunityEntry.ForecastRevenue.Tag = MxNewDefaultOpportunityEntry.ForecastRevenue.Tag;
			// ProbabilityClosing uses the 13-member numeric shape. Its MinimumValue and
			// MaximumValue are forwarded as they are, with no scaling or range rule added in this
			// method.
			NewDefaultOpportunityEntry.ProbabilityClosing.Value = MxNewDefaultOpportunityEntry.ProbabilityClosing.Value;
			NewDefaultOpportunityEntry.ProbabilityClosing.MaximumValue = MxNewDefaultOpportunityEntry.ProbabilityClosing.MaximumValue;
			NewDefaultOpportunityEntry.ProbabilityClosing.MinimumValue = MxNewDefaultOpportunityEntry.ProbabilityClosing.MinimumValue;
			NewDefaultOpportunityEntry.ProbabilityClosing.Key = MxNewDefaultOpportunityEntry.ProbabilityClosing.Key;
			NewDefaultOpportunityEntry.ProbabilityClosing.OptionListDefined = MxNewDefaultOpportunityEntry.ProbabilityClosing.OptionListDefined;
			NewDefaultOpportunityEntry.ProbabilityClosing.OptionListExclusive = MxNewDefaultOpportunityEntry.ProbabilityClosing.OptionListExclusive;
			NewDefaultOpportunityEntry.ProbabilityClosing.Mandatory = MxNewDefaultOpportunityEntry.ProbabilityClosing.Mandatory;
			NewDefaultOpportunityEntry.ProbabilityClosing.OptionListId = MxNewDefaultOpportunityEntry.ProbabilityClosing.OptionListId;
			NewDefaultOpportunityEntry.ProbabilityClosing.ResourceId = MxNewDefaultOpportunityEntry.ProbabilityClosing.ResourceId;
			NewDefaultOpportunityEntry.ProbabilityClosing.Modifiable = MxNewDefaultOpportunityEntry.ProbabilityClosing.Modifiable;
			NewDefaultOpportunityEntry.ProbabilityClosing.FieldLabel = MxNewDefaultOpportunityEntry.ProbabilityClosing.FieldLabel;
			NewDefaultOpportunityEntry.ProbabilityClosing.FieldName = MxNewDefaultOpportunityEntry.ProbabilityClosing.FieldName;
			NewDefaultOpportunityEntry.ProbabilityClosing.Tag = MxNewDefaultOpportunityEntry.ProbabilityClosing.Tag;
			// StartDate begins the date shape of 15 members: NullPossible, TimeValue, DateValue,
			// Value and MxDateTimePattern, then the ten shared members. Six fields use it, from
			// StartDate through LastModifyDate. NullPossible is copied as a flag; the method does
			// not check that Value is non-null when the flag is false.
			NewDefaultOpportunityEntry.StartDate.NullPossible = MxNewDefaultOpportunityEntry.StartDate.NullPossible;
			// TimeValue, DateValue and Value are copied separately, in that order, and nothing
			// here reconciles them. If the target's setters link these members, the last write
			// wins, and that write is Value.
			NewDefaultOpportunityEntry.StartDate.TimeValue = MxNewDefaultOpportunityEntry.StartDate.TimeValue;
			NewDefaultOpportunityEntry.StartDate.DateValue = MxNewDefaultOpportunityEntry.StartDate.DateValue;
			NewDefaultOpportunityEntry.StartDate.Value = MxNewDefaultOpportunityEntry.StartDate.Value;
			// This is one of six assignments in the method whose right side does not come from the
			// source object: each date field's MxDateTimePattern is read from the static
			// Valraria.Data.MxDateTime.MxDateTimePattern. As a result, all six date fields receive
			// the same pattern, and a change to that static member changes the pattern for all of
			// them at once.
			NewDefaultOpportunityEntry.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewDefaultOpportunityEntry.StartDate.Key = MxNewDefaultOpportunityEntry.StartDate.Key;
			NewDefaultOpportunityEntry.StartDate.OptionListDefined = MxNewDefaultOpportunityEntry.StartDate.OptionListDefined;
			NewDefaultOpportunityEntry.StartDate.OptionListExclusive = MxNewDefaultOpportunityEntry.StartDate.OptionListExclusive;
			NewDefaultOpportunityEntry.StartDate.Mandatory = MxNewDefaultOpportunityEntry.StartDate.Mandatory;
			NewDefaultOpportunityEntry.StartDate.OptionListId = MxNewDefaultOpportunityEntry.StartDate.OptionListId;
			NewDefaultOpportunityEntry.StartDate.ResourceId = MxNewDefaultOpportunityEntry.StartDate.ResourceId;
			NewDefaultOpportunityEntry.StartDate.Modifiable = MxNewDefaultOpportunityEntry.StartDate.Modifiable;
			NewDefaultOpportunityEntry.StartDate.FieldLabel = MxNewDefaultOpportunityEntry.StartDate.FieldLabel;
			NewDefaultOpportunityEntry.StartDate.FieldName = MxNewDefaultOpportunityEntry.StartDate.FieldName;
			NewDefaultOpportunityEntry.StartDate.Tag = MxNewDefaultOpportunityEntry.StartDate.Tag;
			// CloseDate repeats the date shape exactly, including taking its pattern from the
			// shared static member rather than from the source's CloseDate.
			NewDefaultOpportunityEntry.CloseDate.NullPossible = MxNewDefaultOpportunityEntry.CloseDate.NullPossible;
			NewDefaultOpportunityEntry.CloseDate.TimeValue = MxNewDefaultOpportunityEntry.CloseDate.TimeValue;
			NewDefaultOpportunityEntry.CloseDate.DateValue = MxNewDefaultOpportunityEntry.CloseDate.DateValue;
			NewDefaultOpportunityEntry.CloseDate.Value = MxNewDefaultOpportunityEntry.CloseDate.Value;
			NewDefaultOpportunityEntry.CloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewDefaultOpportunityEntry.CloseDate.Key = MxNewDefaultOpportunityEntry.CloseDate.Key;
			NewDefaultOpportunityEntry.CloseDate.OptionListDefined = MxNewDefaultOpportunityEntry.CloseDate.OptionListDefined;
			NewDefaultOpportunityEntry.CloseDate.OptionListExclusive = MxNewDefaultOpportunityEntry.CloseDate.OptionListExclusive;
			NewDefaultOpportunityEntry.CloseDate.Mandatory = MxNewDefaultOpportunityEntry.CloseDate.Mandatory;
			NewDefaultOpportunityEntry.CloseDate.OptionListId = MxNewDefaultOpportunityEntry.CloseDate.OptionListId;
			NewDefaultOpportunityEntry.CloseDate.ResourceId = MxNewDefaultOpportunityEntry.CloseDate.ResourceId;
			NewDefaultOpportunityEntry.CloseDate.Modifiable = MxNewDefaultOpportunityEntry.CloseDate.Modifiable;
			NewDefaultOpportunityEntry.CloseDate.FieldLabel = MxNewDefaultOpportunityEntry.CloseDate.FieldLabel;
			NewDefaultOpportunityEntry.CloseDate.FieldName = MxNewDefaultOpportunityEntry.CloseDate.FieldName;
			NewDefaultOpportunityEntry.CloseDate.Tag = MxNewDefaultOpportunityEntry.CloseDate.Tag;
			// EstimatedCloseDate follows the date shape. Its Value is copied independently of
			// CloseDate, and no ordering between the two dates is checked.
			NewDefaultOpportunityEntry.EstimatedCloseDate.NullPossible = MxNewDefaultOpportunityEntry.EstimatedCloseDate.NullPossible;
			NewDefaultOpportunityEntry.EstimatedCloseDate.TimeValue = MxNewDefaultOpportunityEntry.EstimatedCloseDate.TimeValue;
			NewDefaultOpportunityEntry.EstimatedCloseDate.DateValue = MxNewDefaultOpportunityEntry.EstimatedCloseDate.DateValue;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Value = MxNewDefaultOpportunityEntry.EstimatedCloseDate.Value;
			NewDefaultOpportunityEntry.EstimatedCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Key = MxNewDefaultOpportunityEntry.EstimatedCloseDate.Key;
			NewDefaultOpportunityEntry.EstimatedCloseDate.OptionListDefined = MxNewDefaultOpportunityEntry.EstimatedCloseDate.OptionListDefined;
			NewDefaultOpportunityEntry.EstimatedCloseDate.OptionListExclusive = MxNewDefaultOpportunityEntry.EstimatedCloseDate.OptionListExclusive;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Mandatory = MxNewDefaultOpportunityEntry.EstimatedCloseDate.Mandatory;
			NewDefaultOpportunityEntry.EstimatedCloseDate.OptionListId = MxNewDefaultOpportunityEntry.EstimatedCloseDate.OptionListId;
			NewDefaultOpportunityEntry.EstimatedCloseDate.ResourceId = MxNewDefaultOpportunityEntry.EstimatedCloseDate.ResourceId;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Modifiable = MxNewDefaultOpportunityEntry.EstimatedCloseDate.Modifiable;
			NewDefaultOpportunityEntry.EstimatedCloseDate.FieldLabel = MxNewDefaultOpportunityEntry.EstimatedCloseDate.FieldLabel;
			NewDefaultOpportunityEntry.EstimatedCloseDate.FieldName = MxNewDefaultOpportunityEntry.EstimatedCloseDate.FieldName;
			NewDefaultOpportunityEntry.EstimatedCloseDate.Tag = MxNewDefaultOpportunityEntry.EstimatedCloseDate.Tag;
			// DisplayCloseDate is another independent date block. The method does not derive its
			// value from CloseDate or EstimatedCloseDate; it copies whatever the source holds.
			NewDefaultOpportunityEntry.DisplayCloseDate.NullPossible = MxNewDefaultOpportunityEntry.DisplayCloseDate.NullPossible;
			NewDefaultOpportunityEntry.DisplayCloseDate.TimeValue = MxNewDefaultOpportunityEntry.DisplayCloseDate.TimeValue;
			NewDefaultOpportunityEntry.DisplayCloseDate.DateValue = MxNewDefaultOpportunityEntry.DisplayCloseDate.DateValue;
			NewDefaultOpportunityEntry.DisplayCloseDate.Value = MxNewDefaultOpportunityEntry.DisplayCloseDate.Value;
			NewDefaultOpportunityEntry.DisplayCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewDefaultOpportunityEntry.DisplayCloseDate.Key = MxNewDefaultOpportunityEntry.DisplayCloseDate.Key;
			NewDefaultOpportunityEntry.DisplayCloseDate.OptionListDefined = MxNewDefaultOpportunityEntry.DisplayCloseDate.OptionListDefined;
			NewDefaultOpportunityEntry.DisplayCloseDate.OptionListExclusive = MxNewDefaultOpportunityEntry.DisplayCloseDate.OptionListExclusive;
			NewDefaultOpportunityEntry.DisplayCloseDate.Mandatory = MxNewDefaultOpportunityEntry.DisplayCloseDate.Mandatory;
			NewDefaultOpportunityEntry.DisplayCloseDate.OptionListId = MxNewDefaultOpportunityEntry.DisplayCloseDate.OptionListId;
			NewDefaultOpportunityEntry.DisplayCloseDate.ResourceId = MxNewDefaultOpportunityEntry.DisplayCloseDate.ResourceId;
			NewDefaultOpportunityEntry.DisplayCloseDate.Modifiable = MxNewDefaultOpportunityEntry.DisplayCloseDate.Modifiable;
			NewDefaultOpportunityEntry.DisplayCloseDate.FieldLabel = MxNewDefaultOpportunityEntry.DisplayCloseDate.FieldLabel;
			NewDefaultOpportunityEntry.DisplayCloseDate.FieldName = MxNewDefaultOpportunityEntry.DisplayCloseDate.FieldName;
			NewDefaultOpportunityEntry.DisplayCloseDate.Tag = MxNewDefaultOpportunityEntry.DisplayCloseDate.Tag;
			// CreationDate follows the date shape. No timestamp is generated here, so the returned
			// Value is the source constructor's default, not the time of this request.
			NewDefaultOpportunityEntry.CreationDate.NullPossible = MxNewDefaultOpportunityEntry.CreationDate.NullPossible;
			NewDefaultOpportunityEntry.CreationDate.TimeValue = MxNewDefaultOpportunityEntry.CreationDate.TimeValue;
			NewDefaultOpportunityEntry.CreationDate.DateValue = MxNewDefaultOpportunityEntry.CreationDate.DateValue;
			NewDefaultOpportunityEntry.CreationDate.Value = MxNewDefaultOpportunityEntry.CreationDate.Value;
			NewDefaultOpportunityEntry.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewDefaultOpportunityEntry.CreationDate.Key = MxNewDefaultOpportunityEntry.CreationDate.Key;
			NewDefaultOpportunityEntry.CreationDate.OptionListDefined = MxNewDefaultOpportunityEntry.CreationDate.OptionListDefined;
			NewDefaultOpportunityEntry.CreationDate.OptionListExclusive = MxNewDefaultOpportunityEntry.CreationDate.OptionListExclusive;
			NewDefaultOpportunityEntry.CreationDate.Mandatory = MxNewDefaultOpportunityEntry.CreationDate.Mandatory;
			NewDefaultOpportunityEntry.CreationDate.OptionListId = MxNewDefaultOpportunityEntry.CreationDate.OptionListId;
			NewDefaultOpportunityEntry.CreationDate.ResourceId = MxNewDefaultOpportunityEntry.CreationDate.ResourceId;
			NewDefaultOpportunityEntry.CreationDate.Modifiable = MxNewDefaultOpportunityEntry.CreationDate.Modifiable;
			NewDefaultOpportunityEntry.CreationDate.FieldLabel = MxNewDefaultOpportunityEntry.CreationDate.FieldLabel;
			NewDefaultOpportunityEntry.CreationDate.FieldName = MxNewDefaultOpportunityEntry.CreationDate.FieldName;
			NewDefaultOpportunityEntry.CreationDate.Tag = MxNewDefaultOpportunityEntry.CreationDate.Tag;
			// LastModifyDate is the last of the six date blocks. Like CreationDate, its Value is
			// copied rather than set to the current time.
			NewDefaultOpportunityEntry.LastModifyDate.NullPossible = MxNewDefaultOpportunityEntry.LastModifyDate.NullPossible;
			NewDefaultOpportunityEntry.LastModifyDate.TimeValue = MxNewDefaultOpportunityEntry.LastModifyDate.TimeValue;
			NewDefaultOpportunityEntry.LastModifyDate.DateValue = MxNewDefaultOpportunityEntry.LastModifyDate.DateValue;
			NewDefaultOpportunityEntry.LastModifyDate.Value = MxNewDefaultOpportunityEntry.LastModifyDate.Value;
			NewDefaultOpportunityEntry.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
			NewDefaultOpportunityEntry.LastModifyDate.Key = MxNewDefaultOpportunityEntry.LastModifyDate.Key;
			NewDefaultOpportunityEntry.LastModifyDate.OptionListDefined = MxNewDefaultOpportunityEntry.LastModifyDate.OptionListDefined;
			NewDefaultOpportunityEntry.LastModifyDate.OptionListExclusive = MxNewDefaultOpportunityEntry.LastModifyDate.OptionListExclusive;
			NewDefaultOpportunityEntry.LastModifyDate.Mandatory = MxNewDefaultOpportunityEntry.LastModifyDate.Mandatory;
			NewDefaultOpportunityEntry.LastModifyDate.OptionListId = MxNewDefaultOpportunityEntry.LastModifyDate.OptionListId;
			NewDefaultOpportunityEntry.LastModifyDate.ResourceId = MxNewDefaultOpportunityEntry.LastModifyDate.ResourceId;
			NewDefaultOpportunityEntry.LastModifyDate.Modifiable = MxNewDefaultOpportunityEntry.LastModifyDate.Modifiable;
			NewDefaultOpportunityEntry.LastModifyDate.FieldLabel = MxNewDefaultOpportunityEntry.LastModifyDate.FieldLabel;
			NewDefaultOpportunityEntry.LastModifyDate.FieldName = MxNewDefaultOpportunityEntry.LastModifyDate.FieldName;
			NewDefaultOpportunityEntry.LastModifyDate.Tag = MxNewDefaultOpportunityEntry.LastModifyDate.Tag;
			// Rating uses the 15-member text shape with character limits, not the numeric min/max
			// shape. Callers therefore see character limits for it rather than value bounds.
			NewDefaultOpportunityEntry.Rating.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.Rating.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Rating.MustBeUserKey = MxNewDefaultOpportunityEntry.Rating.MustBeUserKey;
			NewDefaultOpportunityEntry.Rating.MaximumCharacters = MxNewDefaultOpportunityEntry.Rating.MaximumCharacters;
			NewDefaultOpportunityEntry.Rating.MinimumCharacters = MxNewDefaultOpportunityEntry.Rating.MinimumCharacters;
			NewDefaultOpportunityEntry.Rating.Value = MxNewDefaultOpportunityEntry.Rating.Value;
			NewDefaultOpportunityEntry.Rating.Key = MxNewDefaultOpportunityEntry.Rating.Key;
			NewDefaultOpportunityEntry.Rating.OptionListDefined = MxNewDefaultOpportunityEntry.Rating.OptionListDefined;
			NewDefaultOpportunityEntry.Rating.OptionListExclusive = MxNewDefaultOpportunityEntry.Rating.OptionListExclusive;
			NewDefaultOpportunityEntry.Rating.Mandatory = MxNewDefaultOpportunityEntry.Rating.Mandatory;
			NewDefaultOpportunityEntry.Rating.OptionListId = MxNewDefaultOpportunityEntry.Rating.OptionListId;
			NewDefaultOpportunityEntry.Rating.ResourceId = MxNewDefaultOpportunityEntry.Rating.ResourceId;
			NewDefaultOpportunityEntry.Rating.Modifiable = MxNewDefaultOpportunityEntry.Rating.Modifiable;
			NewDefaultOpportunityEntry.Rating.FieldLabel = MxNewDefaultOpportunityEntry.Rating.FieldLabel;
			NewDefaultOpportunityEntry.Rating.FieldName = MxNewDefaultOpportunityEntry.Rating.FieldName;
			NewDefaultOpportunityEntry.Rating.Tag = MxNewDefaultOpportunityEntry.Rating.Tag;
			// TeamLeader follows the text shape, including both user-key flags. These flags are
			// copied as the source set them, without any check against actual users or groups.
			NewDefaultOpportunityEntry.TeamLeader.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.TeamLeader.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.TeamLeader.MustBeUserKey = MxNewDefaultOpportunityEntry.TeamLeader.MustBeUserKey;
			NewDefaultOpportunityEntry.TeamLeader.MaximumCharacters = MxNewDefaultOpportunityEntry.TeamLeader.MaximumCharacters;
			NewDefaultOpportunityEntry.TeamLeader.MinimumCharacters = MxNewDefaultOpportunityEntry.TeamLeader.MinimumCharacters;
			NewDefaultOpportunityEntry.TeamLeader.Value = MxNewDefaultOpportunityEntry.TeamLeader.Value;
			NewDefaultOpportunityEntry.TeamLeader.Key = MxNewDefaultOpportunityEntry.TeamLeader.Key;
			NewDefaultOpportunityEntry.TeamLeader.OptionListDefined = MxNewDefaultOpportunityEntry.TeamLeader.OptionListDefined;
			NewDefaultOpportunityEntry.TeamLeader.OptionListExclusive = MxNewDefaultOpportunityEntry.TeamLeader.OptionListExclusive;
			NewDefaultOpportunityEntry.TeamLeader.Mandatory = MxNewDefaultOpportunityEntry.TeamLeader.Mandatory;
			NewDefaultOpportunityEntry.TeamLeader.OptionListId = MxNewDefaultOpportunityEntry.TeamLeader.OptionListId;
			NewDefaultOpportunityEntry.TeamLeader.ResourceId = MxNewDefaultOpportunityEntry.TeamLeader.ResourceId;
			NewDefaultOpportunityEntry.TeamLeader.Modifiable = MxNewDefaultOpportunityEntry.TeamLeader.Modifiable;
			NewDefaultOpportunityEntry.TeamLeader.FieldLabel = MxNewDefaultOpportunityEntry.TeamLeader.FieldLabel;
			NewDefaultOpportunityEntry.TeamLeader.FieldName = MxNewDefaultOpportunityEntry.TeamLeader.FieldName;
			NewDefaultOpportunityEntry.TeamLeader.Tag = MxNewDefaultOpportunityEntry.TeamLeader.Tag;
			// Strategy is a separate text-shaped block from StrategyName above. Both must be kept
			// in step by hand if the text shape changes.
			NewDefaultOpportunityEntry.Strategy.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.Strategy.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Strategy.MustBeUserKey = MxNewDefaultOpportunityEntry.Strategy.MustBeUserKey;
			NewDefaultOpportunityEntry.Strategy.MaximumCharacters = MxNewDefaultOpportunityEntry.Strategy.MaximumCharacters;
			NewDefaultOpportunityEntry.Strategy.MinimumCharacters = MxNewDefaultOpportunityEntry.Strategy.MinimumCharacters;
			NewDefaultOpportunityEntry.Strategy.Value = MxNewDefaultOpportunityEntry.Strategy.Value;
			NewDefaultOpportunityEntry.Strategy.Key = MxNewDefaultOpportunityEntry.Strategy.Key;
			NewDefaultOpportunityEntry.Strategy.OptionListDefined = MxNewDefaultOpportunityEntry.Strategy.OptionListDefined;
			NewDefaultOpportunityEntry.Strategy.OptionListExclusive = MxNewDefaultOpportunityEntry.Strategy.OptionListExclusive;
			NewDefaultOpportunityEntry.Strategy.Mandatory = MxNewDefaultOpportunityEntry.Strategy.Mandatory;
			NewDefaultOpportunityEntry.Strategy.OptionListId = MxNewDefaultOpportunityEntry.Strategy.OptionListId;
			NewDefaultOpportunityEntry.Strategy.ResourceId = MxNewDefaultOpportunityEntry.Strategy.ResourceId;
			NewDefaultOpportunityEntry.Strategy.Modifiable = MxNewDefaultOpportunityEntry.Strategy.Modifiable;
			NewDefaultOpportunityEntry.Strategy.FieldLabel = MxNewDefaultOpportunityEntry.Strategy.FieldLabel;
			NewDefaultOpportunityEntry.Strategy.FieldName = MxNewDefaultOpportunityEntry.Strategy.FieldName;
			NewDefaultOpportunityEntry.Strategy.Tag = MxNewDefaultOpportunityEntry.Strategy.Tag;
			// StatusName is the text-shaped counterpart to the numeric Status block. The two are
			// copied without any lookup between them.
			NewDefaultOpportunityEntry.StatusName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.StatusName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.StatusName.MustBeUserKey = MxNewDefaultOpportunityEntry.StatusName.MustBeUserKey;
			NewDefaultOpportunityEntry.StatusName.MaximumCharacters = MxNewDefaultOpportunityEntry.StatusName.MaximumCharacters;
			NewDefaultOpportunityEntry.StatusName.MinimumCharacters = MxNewDefaultOpportunityEntry.StatusName.MinimumCharacters;
			NewDefaultOpportunityEntry.StatusName.Value = MxNewDefaultOpportunityEntry.StatusName.Value;
			NewDefaultOpportunityEntry.StatusName.Key = MxNewDefaultOpportunityEntry.StatusName.Key;
			NewDefaultOpportunityEntry.StatusName.OptionListDefined = MxNewDefaultOpportunityEntry.StatusName.OptionListDefined;
			NewDefaultOpportunityEntry.StatusName.OptionListExclusive = MxNewDefaultOpportunityEntry.StatusName.OptionListExclusive;
			NewDefaultOpportunityEntry.StatusName.Mandatory = MxNewDefaultOpportunityEntry.StatusName.Mandatory;
			NewDefaultOpportunityEntry.StatusName.OptionListId = MxNewDefaultOpportunityEntry.StatusName.OptionListId;
			NewDefaultOpportunityEntry.StatusName.ResourceId = MxNewDefaultOpportunityEntry.StatusName.ResourceId;
			NewDefaultOpportunityEntry.StatusName.Modifiable = MxNewDefaultOpportunityEntry.StatusName.Modifiable;
			NewDefaultOpportunityEntry.StatusName.FieldLabel = MxNewDefaultOpportunityEntry.StatusName.FieldLabel;
			NewDefaultOpportunityEntry.StatusName.FieldName = MxNewDefaultOpportunityEntry.StatusName.FieldName;
			NewDefaultOpportunityEntry.StatusName.Tag = MxNewDefaultOpportunityEntry.StatusName.Tag;
			// ReasonName follows the text shape and, like StatusName, is copied with no link to
			// its numeric counterpart.
			NewDefaultOpportunityEntry.ReasonName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ReasonName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ReasonName.MustBeUserKey = MxNewDefaultOpportunityEntry.ReasonName.MustBeUserKey;
			NewDefaultOpportunityEntry.ReasonName.MaximumCharacters = MxNewDefaultOpportunityEntry.ReasonName.MaximumCharacters;
			NewDefaultOpportunityEntry.ReasonName.MinimumCharacters = MxNewDefaultOpportunityEntry.ReasonName.MinimumCharacters;
			NewDefaultOpportunityEntry.ReasonName.Value = MxNewDefaultOpportunityEntry.ReasonName.Value;
			NewDefaultOpportunityEntry.ReasonName.Key = MxNewDefaultOpportunityEntry.ReasonName.Key;
			NewDefaultOpportunityEntry.ReasonName.OptionListDefined = MxNewDefaultOpportunityEntry.ReasonName.OptionListDefined;
			NewDefaultOpportunityEntry.ReasonName.OptionListExclusive = MxNewDefaultOpportunityEntry.ReasonName.OptionListExclusive;
			NewDefaultOpportunityEntry.ReasonName.Mandatory = MxNewDefaultOpportunityEntry.ReasonName.Mandatory;
			NewDefaultOpportunityEntry.ReasonName.OptionListId = MxNewDefaultOpportunityEntry.ReasonName.OptionListId;
			NewDefaultOpportunityEntry.ReasonName.ResourceId = MxNewDefaultOpportunityEntry.ReasonName.ResourceId;
			NewDefaultOpportunityEntry.ReasonName.Modifiable = MxNewDefaultOpportunityEntry.ReasonName.Modifiable;
			NewDefaultOpportunityEntry.ReasonName.FieldLabel = MxNewDefaultOpportunityEntry.ReasonName.FieldLabel;
			NewDefaultOpportunityEntry.ReasonName.FieldName = MxNewDefaultOpportunityEntry.ReasonName.FieldName;
			NewDefaultOpportunityEntry.ReasonName.Tag = MxNewDefaultOpportunityEntry.ReasonName.Tag;
			// ContactKey is a text-shaped field object and is copied as such. It is unrelated in
			// this code to the entry-level Key or ParentKey, and unrelated to the numeric
			// ContactNumber block.
			NewDefaultOpportunityEntry.ContactKey.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ContactKey.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ContactKey.MustBeUserKey = MxNewDefaultOpportunityEntry.ContactKey.MustBeUserKey;
			NewDefaultOpportunityEntry.ContactKey.MaximumCharacters = MxNewDefaultOpportunityEntry.ContactKey.MaximumCharacters;
			NewDefaultOpportunityEntry.ContactKey.MinimumCharacters = MxNewDefaultOpportunityEntry.ContactKey.MinimumCharacters;
			NewDefaultOpportunityEntry.ContactKey.Value = MxNewDefaultOpportunityEntry.ContactKey.Value;
			NewDefaultOpportunityEntry.ContactKey.Key = MxNewDefaultOpportunityEntry.ContactKey.Key;
			NewDefaultOpportunityEntry.ContactKey.OptionListDefined = MxNewDefaultOpportunityEntry.ContactKey.OptionListDefined;
			NewDefaultOpportunityEntry.ContactKey.OptionListExclusive = MxNewDefaultOpportunityEntry.ContactKey.OptionListExclusive;
			NewDefaultOpportunityEntry.ContactKey.Mandatory = MxNewDefaultOpportunityEntry.ContactKey.Mandatory;
			NewDefaultOpportunityEntry.ContactKey.OptionListId = MxNewDefaultOpportunityEntry.ContactKey.OptionListId;
			NewDefaultOpportunityEntry.ContactKey.ResourceId = MxNewDefaultOpportunityEntry.ContactKey.ResourceId;
			NewDefaultOpportunityEntry.ContactKey.Modifiable = MxNewDefaultOpportunityEntry.ContactKey.Modifiable;
			NewDefaultOpportunityEntry.ContactKey.FieldLabel = MxNewDefaultOpportunityEntry.ContactKey.FieldLabel;
			NewDefaultOpportunityEntry.ContactKey.FieldName = MxNewDefaultOpportunityEntry.ContactKey.FieldName;
			NewDefaultOpportunityEntry.ContactKey.Tag = MxNewDefaultOpportunityEntry.ContactKey.Tag;
			// NextAction follows the same 15-member text shape, with limits and flags taken
			// straight from the source.
			NewDefaultOpportunityEntry.NextAction.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.NextAction.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.NextAction.MustBeUserKey = MxNewDefaultOpportunityEntry.NextAction.MustBeUserKey;
			NewDefaultOpportunityEntry.NextAction.MaximumCharacters = MxNewDefaultOpportunityEntry.NextAction.MaximumCharacters;
			NewDefaultOpportunityEntry.NextAction.MinimumCharacters = MxNewDefaultOpportunityEntry.NextAction.MinimumCharacters;
			NewDefaultOpportunityEntry.NextAction.Value = MxNewDefaultOpportunityEntry.NextAction.Value;
			NewDefaultOpportunityEntry.NextAction.Key = MxNewDefaultOpportunityEntry.NextAction.Key;
			NewDefaultOpportunityEntry.NextAction.OptionListDefined = MxNewDefaultOpportunityEntry.NextAction.OptionListDefined;
			NewDefaultOpportunityEntry.NextAction.OptionListExclusive = MxNewDefaultOpportunityEntry.NextAction.OptionListExclusive;
			NewDefaultOpportunityEntry.NextAction.Mandatory = MxNewDefaultOpportunityEntry.NextAction.Mandatory;
			NewDefaultOpportunityEntry.NextAction.OptionListId = MxNewDefaultOpportunityEntry.NextAction.OptionListId;
			NewDefaultOpportunityEntry.NextAction.ResourceId = MxNewDefaultOpportunityEntry.NextAction.ResourceId;
			NewDefaultOpportunityEntry.NextAction.Modifiable = MxNewDefaultOpportunityEntry.NextAction.Modifiable;
			NewDefaultOpportunityEntry.NextAction.FieldLabel = MxNewDefaultOpportunityEntry.NextAction.FieldLabel;
			NewDefaultOpportunityEntry.NextAction.FieldName = MxNewDefaultOpportunityEntry.NextAction.FieldName;
			NewDefaultOpportunityEntry.NextAction.Tag = MxNewDefaultOpportunityEntry.NextAction.Tag;
			// EstimatedNextAction is copied independently of NextAction. Nothing here compares
			// their values.
			NewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserKey = MxNewDefaultOpportunityEntry.EstimatedNextAction.MustBeUserKey;
			NewDefaultOpportunityEntry.EstimatedNextAction.MaximumCharacters = MxNewDefaultOpportunityEntry.EstimatedNextAction.MaximumCharacters;
			NewDefaultOpportunityEntry.EstimatedNextAction.MinimumCharacters = MxNewDefaultOpportunityEntry.EstimatedNextAction.MinimumCharacters;
			NewDefaultOpportunityEntry.EstimatedNextAction.Value = MxNewDefaultOpportunityEntry.EstimatedNextAction.Value;
			NewDefaultOpportunityEntry.EstimatedNextAction.Key = MxNewDefaultOpportunityEntry.EstimatedNextAction.Key;
			NewDefaultOpportunityEntry.EstimatedNextAction.OptionListDefined = MxNewDefaultOpportunityEntry.EstimatedNextAction.OptionListDefined;
			NewDefaultOpportunityEntry.EstimatedNextAction.OptionListExclusive = MxNewDefaultOpportunityEntry.EstimatedNextAction.OptionListExclusive;
			NewDefaultOpportunityEntry.EstimatedNextAction.Mandatory = MxNewDefaultOpportunityEntry.EstimatedNextAction.Mandatory;
			NewDefaultOpportunityEntry.EstimatedNextAction.OptionListId = MxNewDefaultOpportunityEntry.EstimatedNextAction.OptionListId;
			NewDefaultOpportunityEntry.EstimatedNextAction.ResourceId = MxNewDefaultOpportunityEntry.EstimatedNextAction.ResourceId;
			NewDefaultOpportunityEntry.EstimatedNextAction.Modifiable = MxNewDefaultOpportunityEntry.EstimatedNextAction.Modifiable;
			NewDefaultOpportunityEntry.EstimatedNextAction.FieldLabel = MxNewDefaultOpportunityEntry.EstimatedNextAction.FieldLabel;
			NewDefaultOpportunityEntry.EstimatedNextAction.FieldName = MxNewDefaultOpportunityEntry.EstimatedNextAction.FieldName;
			NewDefaultOpportunityEntry.EstimatedNextAction.Tag = MxNewDefaultOpportunityEntry.EstimatedNextAction.Tag;
			// LostTo follows the text shape, and its default Value is forwarded without change.
			NewDefaultOpportunityEntry.LostTo.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.LostTo.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.LostTo.MustBeUserKey = MxNewDefaultOpportunityEntry.LostTo.MustBeUserKey;
			NewDefaultOpportunityEntry.LostTo.MaximumCharacters = MxNewDefaultOpportunityEntry.LostTo.MaximumCharacters;
			NewDefaultOpportunityEntry.LostTo.MinimumCharacters = MxNewDefaultOpportunityEntry.LostTo.MinimumCharacters;
			NewDefaultOpportunityEntry.LostTo.Value = MxNewDefaultOpportunityEntry.LostTo.Value;
			NewDefaultOpportunityEntry.LostTo.Key = MxNewDefaultOpportunityEntry.LostTo.Key;
			NewDefaultOpportunityEntry.LostTo.OptionListDefined = MxNewDefaultOpportunityEntry.LostTo.OptionListDefined;
			NewDefaultOpportunityEntry.LostTo.OptionListExclusive = MxNewDefaultOpportunityEntry.LostTo.OptionListExclusive;
			NewDefaultOpportunityEntry.LostTo.Mandatory = MxNewDefaultOpportunityEntry.LostTo.Mandatory;
			NewDefaultOpportunityEntry.LostTo.OptionListId = MxNewDefaultOpportunityEntry.LostTo.OptionListId;
			NewDefaultOpportunityEntry.LostTo.ResourceId = MxNewDefaultOpportunityEntry.LostTo.ResourceId;
			NewDefaultOpportunityEntry.LostTo.Modifiable = MxNewDefaultOpportunityEntry.LostTo.Modifiable;
			NewDefaultOpportunityEntry.LostTo.FieldLabel = MxNewDefaultOpportunityEntry.LostTo.FieldLabel;
			NewDefaultOpportunityEntry.LostTo.FieldName = MxNewDefaultOpportunityEntry.LostTo.FieldName;
			NewDefaultOpportunityEntry.LostTo.Tag = MxNewDefaultOpportunityEntry.LostTo.Tag;
			// ContactName is a text-shaped block separate from ContactKey and ContactNumber. Each
			// of the three keeps the defaults its own source member holds.
			NewDefaultOpportunityEntry.ContactName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ContactName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ContactName.MustBeUserKey = MxNewDefaultOpportunityEntry.ContactName.MustBeUserKey;
			NewDefaultOpportunityEntry.ContactName.MaximumCharacters = MxNewDefaultOpportunityEntry.ContactName.MaximumCharacters;
			NewDefaultOpportunityEntry.ContactName.MinimumCharacters = MxNewDefaultOpportunityEntry.ContactName.MinimumCharacters;
			NewDefaultOpportunityEntry.ContactName.Value = MxNewDefaultOpportunityEntry.ContactName.Value;
			NewDefaultOpportunityEntry.ContactName.Key = MxNewDefaultOpportunityEntry.ContactName.Key;
			NewDefaultOpportunityEntry.ContactName.OptionListDefined = MxNewDefaultOpportunityEntry.ContactName.OptionListDefined;
			NewDefaultOpportunityEntry.ContactName.OptionListExclusive = MxNewDefaultOpportunityEntry.ContactName.OptionListExclusive;
			NewDefaultOpportunityEntry.ContactName.Mandatory = MxNewDefaultOpportunityEntry.ContactName.Mandatory;
			NewDefaultOpportunityEntry.ContactName.OptionListId = MxNewDefaultOpportunityEntry.ContactName.OptionListId;
			NewDefaultOpportunityEntry.ContactName.ResourceId = MxNewDefaultOpportunityEntry.ContactName.ResourceId;
			NewDefaultOpportunityEntry.ContactName.Modifiable = MxNewDefaultOpportunityEntry.ContactName.Modifiable;
			NewDefaultOpportunityEntry.ContactName.FieldLabel = MxNewDefaultOpportunityEntry.ContactName.FieldLabel;
			NewDefaultOpportunityEntry.ContactName.FieldName = MxNewDefaultOpportunityEntry.ContactName.FieldName;
			NewDefaultOpportunityEntry.ContactName.Tag = MxNewDefaultOpportunityEntry.ContactName.Tag;
			// Team is the third team-related text block, after TeamName and TeamLeader, and it
			// copies the same 15 members in the same order.
			NewDefaultOpportunityEntry.Team.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.Team.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.Team.MustBeUserKey = MxNewDefaultOpportunityEntry.Team.MustBeUserKey;
			NewDefaultOpportunityEntry.Team.MaximumCharacters = MxNewDefaultOpportunityEntry.Team.MaximumCharacters;
			NewDefaultOpportunityEntry.Team.MinimumCharacters = MxNewDefaultOpportunityEntry.Team.MinimumCharacters;
			NewDefaultOpportunityEntry.Team.Value = MxNewDefaultOpportunityEntry.Team.Value;
			NewDefaultOpportunityEntry.Team.Key = MxNewDefaultOpportunityEntry.Team.Key;
			NewDefaultOpportunityEntry.Team.OptionListDefined = MxNewDefaultOpportunityEntry.Team.OptionListDefined;
			NewDefaultOpportunityEntry.Team.OptionListExclusive = MxNewDefaultOpportunityEntry.Team.OptionListExclusive;
			NewDefaultOpportunityEntry.Team.Mandatory = MxNewDefaultOpportunityEntry.Team.Mandatory;
			NewDefaultOpportunityEntry.Team.OptionListId = MxNewDefaultOpportunityEntry.Team.OptionListId;
			NewDefaultOpportunityEntry.Team.ResourceId = MxNewDefaultOpportunityEntry.Team.ResourceId;
			NewDefaultOpportunityEntry.Team.Modifiable = MxNewDefaultOpportunityEntry.Team.Modifiable;
			NewDefaultOpportunityEntry.Team.FieldLabel = MxNewDefaultOpportunityEntry.Team.FieldLabel;
			NewDefaultOpportunityEntry.Team.FieldName = MxNewDefaultOpportunityEntry.Team.FieldName;
			NewDefaultOpportunityEntry.Team.Tag = MxNewDefaultOpportunityEntry.Team.Tag;
			// RevenueCurrencyKey is a text-shaped field object. No currency is applied to the
			// decimal revenue fields here; their values are copied without reference to this key.
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserKey = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.MustBeUserKey;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MaximumCharacters = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.MaximumCharacters;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.MinimumCharacters = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.MinimumCharacters;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Value = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.Value;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Key = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.Key;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListDefined = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListDefined;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListExclusive = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListExclusive;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Mandatory = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.Mandatory;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListId = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.OptionListId;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.ResourceId = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.ResourceId;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Modifiable = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.Modifiable;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.FieldLabel = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.FieldLabel;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.FieldName = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.FieldName;
			NewDefaultOpportunityEntry.RevenueCurrencyKey.Tag = MxNewDefaultOpportunityEntry.RevenueCurrencyKey.Tag;
			// CorporateActualRevenue returns to the 14-member decimal shape. Its DecimalPlaces and
			// bounds are copied on their own, separate from ActualRevenue's.
			NewDefaultOpportunityEntry.CorporateActualRevenue.DecimalPlaces = MxNewDefaultOpportunityEntry.CorporateActualRevenue.DecimalPlaces;
			NewDefaultOpportunityEntry.CorporateActualRevenue.MaximumValue = MxNewDefaultOpportunityEntry.CorporateActualRevenue.MaximumValue;
			NewDefaultOpportunityEntry.CorporateActualRevenue.MinimumValue = MxNewDefaultOpportunityEntry.CorporateActualRevenue.MinimumValue;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Value = MxNewDefaultOpportunityEntry.CorporateActualRevenue.Value;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Key = MxNewDefaultOpportunityEntry.CorporateActualRevenue.Key;
			NewDefaultOpportunityEntry.CorporateActualRevenue.OptionListDefined = MxNewDefaultOpportunityEntry.CorporateActualRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.CorporateActualRevenue.OptionListExclusive = MxNewDefaultOpportunityEntry.CorporateActualRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Mandatory = MxNewDefaultOpportunityEntry.CorporateActualRevenue.Mandatory;
			NewDefaultOpportunityEntry.CorporateActualRevenue.OptionListId = MxNewDefaultOpportunityEntry.CorporateActualRevenue.OptionListId;
			NewDefaultOpportunityEntry.CorporateActualRevenue.ResourceId = MxNewDefaultOpportunityEntry.CorporateActualRevenue.ResourceId;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Modifiable = MxNewDefaultOpportunityEntry.CorporateActualRevenue.Modifiable;
			NewDefaultOpportunityEntry.CorporateActualRevenue.FieldLabel = MxNewDefaultOpportunityEntry.CorporateActualRevenue.FieldLabel;
			NewDefaultOpportunityEntry.CorporateActualRevenue.FieldName = MxNewDefaultOpportunityEntry.CorporateActualRevenue.FieldName;
			NewDefaultOpportunityEntry.CorporateActualRevenue.Tag = MxNewDefaultOpportunityEntry.CorporateActualRevenue.Tag;
			// CorporateForecastRevenue is the last of the five decimal-shaped blocks, again
			// copying bounds before Value.
			NewDefaultOpportunityEntry.CorporateForecastRevenue.DecimalPlaces = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.DecimalPlaces;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.MaximumValue = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.MaximumValue;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.MinimumValue = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.MinimumValue;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Value = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.Value;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Key = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.Key;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListDefined = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListDefined;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListExclusive = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListExclusive;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Mandatory = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.Mandatory;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListId = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.OptionListId;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.ResourceId = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.ResourceId;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Modifiable = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.Modifiable;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.FieldLabel = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.FieldLabel;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.FieldName = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.FieldName;
			NewDefaultOpportunityEntry.CorporateForecastRevenue.Tag = MxNewDefaultOpportunityEntry.CorporateForecastRevenue.Tag;
			// CompetitorAssigned follows the text shape, with its user-key flags and limits taken
			// from the source.
			NewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserKey = MxNewDefaultOpportunityEntry.CompetitorAssigned.MustBeUserKey;
			NewDefaultOpportunityEntry.CompetitorAssigned.MaximumCharacters = MxNewDefaultOpportunityEntry.CompetitorAssigned.MaximumCharacters;
			NewDefaultOpportunityEntry.CompetitorAssigned.MinimumCharacters = MxNewDefaultOpportunityEntry.CompetitorAssigned.MinimumCharacters;
			NewDefaultOpportunityEntry.CompetitorAssigned.Value = MxNewDefaultOpportunityEntry.CompetitorAssigned.Value;
			NewDefaultOpportunityEntry.CompetitorAssigned.Key = MxNewDefaultOpportunityEntry.CompetitorAssigned.Key;
			NewDefaultOpportunityEntry.CompetitorAssigned.OptionListDefined = MxNewDefaultOpportunityEntry.CompetitorAssigned.OptionListDefined;
			NewDefaultOpportunityEntry.CompetitorAssigned.OptionListExclusive = MxNewDefaultOpportunityEntry.CompetitorAssigned.OptionListExclusive;
			NewDefaultOpportunityEntry.CompetitorAssigned.Mandatory = MxNewDefaultOpportunityEntry.CompetitorAssigned.Mandatory;
			NewDefaultOpportunityEntry.CompetitorAssigned.OptionListId = MxNewDefaultOpportunityEntry.CompetitorAssigned.OptionListId;
			NewDefaultOpportunityEntry.CompetitorAssigned.ResourceId = MxNewDefaultOpportunityEntry.CompetitorAssigned.ResourceId;
			NewDefaultOpportunityEntry.CompetitorAssigned.Modifiable = MxNewDefaultOpportunityEntry.CompetitorAssigned.Modifiable;
			NewDefaultOpportunityEntry.CompetitorAssigned.FieldLabel = MxNewDefaultOpportunityEntry.CompetitorAssigned.FieldLabel;
			NewDefaultOpportunityEntry.CompetitorAssigned.FieldName = MxNewDefaultOpportunityEntry.CompetitorAssigned.FieldName;
			NewDefaultOpportunityEntry.CompetitorAssigned.Tag = MxNewDefaultOpportunityEntry.CompetitorAssigned.Tag;
			// PartnerAssigned mirrors CompetitorAssigned member for member. The two blocks are
			// independent copies.
			NewDefaultOpportunityEntry.PartnerAssigned.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.PartnerAssigned.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.PartnerAssigned.MustBeUserKey = MxNewDefaultOpportunityEntry.PartnerAssigned.MustBeUserKey;
			NewDefaultOpportunityEntry.PartnerAssigned.MaximumCharacters = MxNewDefaultOpportunityEntry.PartnerAssigned.MaximumCharacters;
			NewDefaultOpportunityEntry.PartnerAssigned.MinimumCharacters = MxNewDefaultOpportunityEntry.PartnerAssigned.MinimumCharacters;
			NewDefaultOpportunityEntry.PartnerAssigned.Value = MxNewDefaultOpportunityEntry.PartnerAssigned.Value;
			NewDefaultOpportunityEntry.PartnerAssigned.Key = MxNewDefaultOpportunityEntry.PartnerAssigned.Key;
			NewDefaultOpportunityEntry.PartnerAssigned.OptionListDefined = MxNewDefaultOpportunityEntry.PartnerAssigned.OptionListDefined;
			NewDefaultOpportunityEntry.PartnerAssigned.OptionListExclusive = MxNewDefaultOpportunityEntry.PartnerAssigned.OptionListExclusive;
			NewDefaultOpportunityEntry.PartnerAssigned.Mandatory = MxNewDefaultOpportunityEntry.PartnerAssigned.Mandatory;
			NewDefaultOpportunityEntry.PartnerAssigned.OptionListId = MxNewDefaultOpportunityEntry.PartnerAssigned.OptionListId;
			NewDefaultOpportunityEntry.PartnerAssigned.ResourceId = MxNewDefaultOpportunityEntry.PartnerAssigned.ResourceId;
			NewDefaultOpportunityEntry.PartnerAssigned.Modifiable = MxNewDefaultOpportunityEntry.PartnerAssigned.Modifiable;
			NewDefaultOpportunityEntry.PartnerAssigned.FieldLabel = MxNewDefaultOpportunityEntry.PartnerAssigned.FieldLabel;
			NewDefaultOpportunityEntry.PartnerAssigned.FieldName = MxNewDefaultOpportunityEntry.PartnerAssigned.FieldName;
			NewDefaultOpportunityEntry.PartnerAssigned.Tag = MxNewDefaultOpportunityEntry.PartnerAssigned.Tag;
			// Category uses the 13-member numeric shape. CategoryName, the final field block, is
			// its separate text-shaped counterpart.
			NewDefaultOpportunityEntry.Category.Value = MxNewDefaultOpportunityEntry.Category.Value;
			NewDefaultOpportunityEntry.Category.MaximumValue = MxNewDefaultOpportunityEntry.Category.MaximumValue;
			NewDefaultOpportunityEntry.Category.MinimumValue = MxNewDefaultOpportunityEntry.Category.MinimumValue;
			NewDefaultOpportunityEntry.Category.Key = MxNewDefaultOpportunityEntry.Category.Key;
			NewDefaultOpportunityEntry.Category.OptionListDefined = MxNewDefaultOpportunityEntry.Category.OptionListDefined;
			NewDefaultOpportunityEntry.Category.OptionListExclusive = MxNewDefaultOpportunityEntry.Category.OptionListExclusive;
			NewDefaultOpportunityEntry.Category.Mandatory = MxNewDefaultOpportunityEntry.Category.Mandatory;
			NewDefaultOpportunityEntry.Category.OptionListId = MxNewDefaultOpportunityEntry.Category.OptionListId;
			NewDefaultOpportunityEntry.Category.ResourceId = MxNewDefaultOpportunityEntry.Category.ResourceId;
			NewDefaultOpportunityEntry.Category.Modifiable = MxNewDefaultOpportunityEntry.Category.Modifiable;
			NewDefaultOpportunityEntry.Category.FieldLabel = MxNewDefaultOpportunityEntry.Category.FieldLabel;
			NewDefaultOpportunityEntry.Category.FieldName = MxNewDefaultOpportunityEntry.Category.FieldName;
			NewDefaultOpportunityEntry.Category.Tag = MxNewDefaultOpportunityEntry.Category.Tag;
			// Product uses the numeric shape, and ProductName below is copied independently as a
			// text block.
			NewDefaultOpportunityEntry.Product.Value = MxNewDefaultOpportunityEntry.Product.Value;
			NewDefaultOpportunityEntry.Product.MaximumValue = MxNewDefaultOpportunityEntry.Product.MaximumValue;
			NewDefaultOpportunityEntry.Product.MinimumValue = MxNewDefaultOpportunityEntry.Product.MinimumValue;
			NewDefaultOpportunityEntry.Product.Key = MxNewDefaultOpportunityEntry.Product.Key;
			NewDefaultOpportunityEntry.Product.OptionListDefined = MxNewDefaultOpportunityEntry.Product.OptionListDefined;
			NewDefaultOpportunityEntry.Product.OptionListExclusive = MxNewDefaultOpportunityEntry.Product.OptionListExclusive;
			NewDefaultOpportunityEntry.Product.Mandatory = MxNewDefaultOpportunityEntry.Product.Mandatory;
			NewDefaultOpportunityEntry.Product.OptionListId = MxNewDefaultOpportunityEntry.Product.OptionListId;
			NewDefaultOpportunityEntry.Product.ResourceId = MxNewDefaultOpportunityEntry.Product.ResourceId;
			NewDefaultOpportunityEntry.Product.Modifiable = MxNewDefaultOpportunityEntry.Product.Modifiable;
			NewDefaultOpportunityEntry.Product.FieldLabel = MxNewDefaultOpportunityEntry.Product.FieldLabel;
			NewDefaultOpportunityEntry.Product.FieldName = MxNewDefaultOpportunityEntry.Product.FieldName;
			NewDefaultOpportunityEntry.Product.Tag = MxNewDefaultOpportunityEntry.Product.Tag;
			// ProductName follows the text shape. Its Value is not looked up from Product; the
			// method copies whatever the source set.
			NewDefaultOpportunityEntry.ProductName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.ProductName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.ProductName.MustBeUserKey = MxNewDefaultOpportunityEntry.ProductName.MustBeUserKey;
			NewDefaultOpportunityEntry.ProductName.MaximumCharacters = MxNewDefaultOpportunityEntry.ProductName.MaximumCharacters;
			NewDefaultOpportunityEntry.ProductName.MinimumCharacters = MxNewDefaultOpportunityEntry.ProductName.MinimumCharacters;
			NewDefaultOpportunityEntry.ProductName.Value = MxNewDefaultOpportunityEntry.ProductName.Value;
			NewDefaultOpportunityEntry.ProductName.Key = MxNewDefaultOpportunityEntry.ProductName.Key;
			NewDefaultOpportunityEntry.ProductName.OptionListDefined = MxNewDefaultOpportunityEntry.ProductName.OptionListDefined;
			NewDefaultOpportunityEntry.ProductName.OptionListExclusive = MxNewDefaultOpportunityEntry.ProductName.OptionListExclusive;
			NewDefaultOpportunityEntry.ProductName.Mandatory = MxNewDefaultOpportunityEntry.ProductName.Mandatory;
			NewDefaultOpportunityEntry.ProductName.OptionListId = MxNewDefaultOpportunityEntry.ProductName.OptionListId;
			NewDefaultOpportunityEntry.ProductName.ResourceId = MxNewDefaultOpportunityEntry.ProductName.ResourceId;
			NewDefaultOpportunityEntry.ProductName.Modifiable = MxNewDefaultOpportunityEntry.ProductName.Modifiable;
			NewDefaultOpportunityEntry.ProductName.FieldLabel = MxNewDefaultOpportunityEntry.ProductName.FieldLabel;
			NewDefaultOpportunityEntry.ProductName.FieldName = MxNewDefaultOpportunityEntry.ProductName.FieldName;
			NewDefaultOpportunityEntry.ProductName.Tag = MxNewDefaultOpportunityEntry.ProductName.Tag;
			// CategoryName is the last field object copied. After it, only the two entry-level
			// members remain.
			NewDefaultOpportunityEntry.CategoryName.MustBeUserOrGroupKey = MxNewDefaultOpportunityEntry.CategoryName.MustBeUserOrGroupKey;
			NewDefaultOpportunityEntry.CategoryName.MustBeUserKey = MxNewDefaultOpportunityEntry.CategoryName.MustBeUserKey;
			NewDefaultOpportunityEntry.CategoryName.MaximumCharacters = MxNewDefaultOpportunityEntry.CategoryName.MaximumCharacters;
			NewDefaultOpportunityEntry.CategoryName.MinimumCharacters = MxNewDefaultOpportunityEntry.CategoryName.MinimumCharacters;
			NewDefaultOpportunityEntry.CategoryName.Value = MxNewDefaultOpportunityEntry.CategoryName.Value;
			NewDefaultOpportunityEntry.CategoryName.Key = MxNewDefaultOpportunityEntry.CategoryName.Key;
			NewDefaultOpportunityEntry.CategoryName.OptionListDefined = MxNewDefaultOpportunityEntry.CategoryName.OptionListDefined;
			NewDefaultOpportunityEntry.CategoryName.OptionListExclusive = MxNewDefaultOpportunityEntry.CategoryName.OptionListExclusive;
			NewDefaultOpportunityEntry.CategoryName.Mandatory = MxNewDefaultOpportunityEntry.CategoryName.Mandatory;
			NewDefaultOpportunityEntry.CategoryName.OptionListId = MxNewDefaultOpportunityEntry.CategoryName.OptionListId;
			NewDefaultOpportunityEntry.CategoryName.ResourceId = MxNewDefaultOpportunityEntry.CategoryName.ResourceId;
			NewDefaultOpportunityEntry.CategoryName.Modifiable = MxNewDefaultOpportunityEntry.CategoryName.Modifiable;
			NewDefaultOpportunityEntry.CategoryName.FieldLabel = MxNewDefaultOpportunityEntry.CategoryName.FieldLabel;
			NewDefaultOpportunityEntry.CategoryName.FieldName = MxNewDefaultOpportunityEntry.CategoryName.FieldName;
			NewDefaultOpportunityEntry.CategoryName.Tag = MxNewDefaultOpportunityEntry.CategoryName.Tag;
			// ParentKey is assigned directly on the entry, not member by member, so the output
			// receives the source's ParentKey as one value of whatever type it has.
			NewDefaultOpportunityEntry.ParentKey = MxNewDefaultOpportunityEntry.ParentKey;
			// Key is the final statement in the try block. Reaching it without an MxException
			// means all 630 assignments ran, and the out object is complete when the method
			// returns true.
			NewDefaultOpportunityEntry.Key = MxNewDefaultOpportunityEntry.Key;
		}
		catch (MxException ex)
		{
			// This is the only place result changes. Whichever step threw, the caller sees false,
			// and the out entry may be null or partly filled depending on how far the copy got.
			result = false;
			// A new ErrorMessage is built for each failure, so no error state carries over between
			// calls.
			errMsg = new ErrorMessage();
			// The exception's ErrorDetail goes into Detail and its ErrorMessage goes into Message.
			// Keep this pairing if either type's members are renamed.
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		// This single return covers both handled outcomes. For example, a clean run returns true
		// with a filled entry and a null errMsg. An MxException from the source constructor
		// returns false with a null entry and a filled errMsg. An MxException midway through the
		// copy returns false with a non-null but partly copied entry.
		return result;
	}
}
