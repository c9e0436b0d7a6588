/*
 * Reads the default opportunity entry for one user key and returns it through a SOAP web method.
 * The call gets the address book master, creates an opportunity access object from the caller's
 * login string, turns off field label population, and reads the entry. It then copies each field
 * descriptor, member by member, plus two top-level keys into a newly built return object. The bool
 * result and an error message report the outcome: the message is null on success, and an
 * MxException raised anywhere in the sequence becomes an ErrorMessage and a false result instead
 * of propagating.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Configuration;
using System.Xml.Serialization;

using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Returns true when the read and the copy both finish, and false when an MxException is
    /// caught, so callers must check the flag before trusting ReturnValue. Under ASMX, the bool
    /// return, the ref ReturnValue and the out errMsg all travel back in the SOAP response. The
    /// value the caller passes in ReturnValue is never read. On success it is replaced by a new
    /// object, and if an MxException occurs before that replacement it goes back as it arrived.
    /// Exceptions of any other type are not caught here and leave the method.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadDefaultOpportunityEntry(string sLoginString, string sUserKey, ref DefaultOpportunityEntry ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as success. The catch block is the only place that sets it to false, so every
        // path that finishes the try block reports true.
        bool bReturnValue = true; 

        // An out parameter must be assigned on every path before return, so it is set here first.
        // It stays null on success, and only the failure path replaces it.
        errMsg = null;

        // The factory call, the read and the whole copy share one try block. An MxException from
        // any of them, including one thrown by a property setter partway through the copy, ends up
        // in the same handler.
        try
        {
            
            // Fetched through GetAddressBookMaster on every call. This method keeps no reference
            // to it after returning and uses it only as the factory for the access object on the
            // next line.
            AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            // The caller's login string is passed through unchanged and is the only credential
            // this method handles. An MxException here skips both the read and the copy, so
            // ReturnValue goes back exactly as the caller sent it.
            OpportunityAccess OpportunityAccess = AddressBookMaster.CreateOpportunityAccess(sLoginString);
            // Set before the read so that the read runs with label population off. The FieldLabel
            // members copied further down carry whatever the read supplies under this setting.
            OpportunityAccess.PopulateFieldLabels = false;

            // The user key is passed through unchanged. The returned object is used directly from
            // here on, with no null check. A null result would raise a NullReferenceException at
            // the first copy. That is not an MxException, so it would not be turned into an
            // ErrorMessage and would leave the method instead.
            Valraria.Data.DefaultOpportunityEntry LocalReturnValue = OpportunityAccess.ReadDefaultOpportunityEntry(sUserKey);
            
            // A fresh object is built and filled member by member, so the response carries only
            // what the assignments below copy. A member added to the entry type reaches the caller
            // only if a matching assignment is added here. Every nested descriptor is written
            // through ReturnValue, so the constructor must leave each one non-null. Otherwise the
            // first write to it raises a NullReferenceException, which the MxException handler
            // does not catch.
            ReturnValue = new DefaultOpportunityEntry();
            
            // ClientId uses the character-range shape: two key-restriction flags, a character
            // length range, then Value. After those come the ten members every descriptor in this
            // method shares: Key, OptionListDefined, OptionListExclusive, Mandatory, OptionListId,
            // ResourceId, Modifiable, FieldLabel, FieldName and Tag. Each member is copied as
            // read. Nothing here checks that MinimumCharacters is at most MaximumCharacters.
            ReturnValue.ClientId.MustBeUserOrGroupKey = LocalReturnValue.ClientId.MustBeUserOrGroupKey;
            ReturnValue.ClientId.MustBeUserKey = LocalReturnValue.ClientId.MustBeUserKey;
            ReturnValue.ClientId.MaximumCharacters = LocalReturnValue.ClientId.MaximumCharacters;
            ReturnValue.ClientId.MinimumCharacters = LocalReturnValue.ClientId.MinimumCharacters;
            // Value is copied after the two length limits and before Key, the same position it
            // takes in every character-range block. The copy does no trimming or truncation
            // against MaximumCharacters.
            ReturnValue.ClientId.Value = LocalReturnValue.ClientId.Value;
            ReturnValue.ClientId.Key = LocalReturnValue.ClientId.Key;
            ReturnValue.ClientId.OptionListDefined = LocalReturnValue.ClientId.OptionListDefined;
            ReturnValue.ClientId.OptionListExclusive = LocalReturnValue.ClientId.OptionListExclusive;
            ReturnValue.ClientId.Mandatory = LocalReturnValue.ClientId.Mandatory;
            ReturnValue.ClientId.OptionListId = LocalReturnValue.ClientId.OptionListId;
            ReturnValue.ClientId.ResourceId = LocalReturnValue.ClientId.ResourceId;
            ReturnValue.ClientId.Modifiable = LocalReturnValue.ClientId.Modifiable;
            // FieldLabel is copied like any other member even though label population was switched
            // off before the read. Whatever the read left in it is what the caller receives.
            ReturnValue.ClientId.FieldLabel = LocalReturnValue.ClientId.FieldLabel;
            ReturnValue.ClientId.FieldName = LocalReturnValue.ClientId.FieldName;
            ReturnValue.ClientId.Tag = LocalReturnValue.ClientId.Tag;
            
            // ContactNumber uses the value-range shape: Value first, then MaximumValue and
            // MinimumValue, with no character limits and no DecimalPlaces. The bounds are passed
            // on as read, and Value is not checked against them here. It is copied independently
            // of ContactKey and ContactName further down, and nothing in this method keeps the
            // three consistent.
            ReturnValue.ContactNumber.Value = LocalReturnValue.ContactNumber.Value;
            ReturnValue.ContactNumber.MaximumValue = LocalReturnValue.ContactNumber.MaximumValue;
            ReturnValue.ContactNumber.MinimumValue = LocalReturnValue.ContactNumber.MinimumValue;
            ReturnValue.ContactNumber.Key = LocalReturnValue.ContactNumber.Key;
            ReturnValue.ContactNumber.OptionListDefined = LocalReturnValue.ContactNumber.OptionListDefined;
            ReturnValue.ContactNumber.OptionListExclusive = LocalReturnValue.ContactNumber.OptionListExclusive;
            ReturnValue.ContactNumber.Mandatory = LocalReturnValue.ContactNumber.Mandatory;
            ReturnValue.ContactNumber.OptionListId = LocalReturnValue.ContactNumber.OptionListId;
            ReturnValue.ContactNumber.ResourceId = LocalReturnValue.ContactNumber.ResourceId;
            ReturnValue.ContactNumber.Modifiable = LocalReturnValue.ContactNumber.Modifiable;
            ReturnValue.ContactNumber.FieldLabel = LocalReturnValue.ContactNumber.FieldLabel;
            ReturnValue.ContactNumber.FieldName = LocalReturnValue.ContactNumber.FieldName;
            ReturnValue.ContactNumber.Tag = LocalReturnValue.ContactNumber.Tag;
            
            // OpportunityId is copied with the same fifteen character-range members as ClientId.
            // If one of these setters threw an MxException, the copy would stop partway.
            // ReturnValue, already replaced by the new object, would then go back partly filled,
            // alongside a false result.
            ReturnValue.OpportunityId.MustBeUserOrGroupKey = LocalReturnValue.OpportunityId.MustBeUserOrGroupKey;
            ReturnValue.OpportunityId.MustBeUserKey = LocalReturnValue.OpportunityId.MustBeUserKey;
            ReturnValue.OpportunityId.MaximumCharacters = LocalReturnValue.OpportunityId.MaximumCharacters;
            ReturnValue.OpportunityId.MinimumCharacters = LocalReturnValue.OpportunityId.MinimumCharacters;
            // Value is taken straight from the source descriptor. No default or placeholder is
            // substituted when the read leaves it empty.
            ReturnValue.OpportunityId.Value = LocalReturnValue.OpportunityId.Value;
            ReturnValue.OpportunityId.Key = LocalReturnValue.OpportunityId.Key;
            ReturnValue.OpportunityId.OptionListDefined = LocalReturnValue.OpportunityId.OptionListDefined;
            ReturnValue.OpportunityId.OptionListExclusive = LocalReturnValue.OpportunityId.OptionListExclusive;
            ReturnValue.OpportunityId.Mandatory = LocalReturnValue.OpportunityId.Mandatory;
            ReturnValue.OpportunityId.OptionListId = LocalReturnValue.OpportunityId.OptionListId;
            ReturnValue.OpportunityId.ResourceId = LocalReturnValue.OpportunityId.ResourceId;
            ReturnValue.OpportunityId.Modifiable = LocalReturnValue.OpportunityId.Modifiable;
            ReturnValue.OpportunityId.FieldLabel = LocalReturnValue.OpportunityId.FieldLabel;
            ReturnValue.OpportunityId.FieldName = LocalReturnValue.OpportunityId.FieldName;
            ReturnValue.OpportunityId.Tag = LocalReturnValue.OpportunityId.Tag;
            
            // ParentName is copied separately from ParentKey. ParentKey is assigned near the end
            // as a plain member of the entry rather than inside a descriptor, and the two are not
            // checked against each other.
            ReturnValue.ParentName.MustBeUserOrGroupKey = LocalReturnValue.ParentName.MustBeUserOrGroupKey;
            ReturnValue.ParentName.MustBeUserKey = LocalReturnValue.ParentName.MustBeUserKey;
            ReturnValue.ParentName.MaximumCharacters = LocalReturnValue.ParentName.MaximumCharacters;
            ReturnValue.ParentName.MinimumCharacters = LocalReturnValue.ParentName.MinimumCharacters;
            ReturnValue.ParentName.Value = LocalReturnValue.ParentName.Value;
            ReturnValue.ParentName.Key = LocalReturnValue.ParentName.Key;
            ReturnValue.ParentName.OptionListDefined = LocalReturnValue.ParentName.OptionListDefined;
            ReturnValue.ParentName.OptionListExclusive = LocalReturnValue.ParentName.OptionListExclusive;
            ReturnValue.ParentName.Mandatory = LocalReturnValue.ParentName.Mandatory;
            ReturnValue.ParentName.OptionListId = LocalReturnValue.ParentName.OptionListId;
            ReturnValue.ParentName.ResourceId = LocalReturnValue.ParentName.ResourceId;
            ReturnValue.ParentName.Modifiable = LocalReturnValue.ParentName.Modifiable;
            ReturnValue.ParentName.FieldLabel = LocalReturnValue.ParentName.FieldLabel;
            ReturnValue.ParentName.FieldName = LocalReturnValue.ParentName.FieldName;
            ReturnValue.ParentName.Tag = LocalReturnValue.ParentName.Tag;
            
            // StrategyName and Strategy, which comes later, are both character-range descriptors
            // copied independently. Neither is derived from the other, so each reaches the caller
            // as the read produced it.
            ReturnValue.StrategyName.MustBeUserOrGroupKey = LocalReturnValue.StrategyName.MustBeUserOrGroupKey;
            ReturnValue.StrategyName.MustBeUserKey = LocalReturnValue.StrategyName.MustBeUserKey;
            ReturnValue.StrategyName.MaximumCharacters = LocalReturnValue.StrategyName.MaximumCharacters;
            ReturnValue.StrategyName.MinimumCharacters = LocalReturnValue.StrategyName.MinimumCharacters;
            ReturnValue.StrategyName.Value = LocalReturnValue.StrategyName.Value;
            ReturnValue.StrategyName.Key = LocalReturnValue.StrategyName.Key;
            ReturnValue.StrategyName.OptionListDefined = LocalReturnValue.StrategyName.OptionListDefined;
            ReturnValue.StrategyName.OptionListExclusive = LocalReturnValue.StrategyName.OptionListExclusive;
            ReturnValue.StrategyName.Mandatory = LocalReturnValue.StrategyName.Mandatory;
            ReturnValue.StrategyName.OptionListId = LocalReturnValue.StrategyName.OptionListId;
            ReturnValue.StrategyName.ResourceId = LocalReturnValue.StrategyName.ResourceId;
            ReturnValue.StrategyName.Modifiable = LocalReturnValue.StrategyName.Modifiable;
            ReturnValue.StrategyName.FieldLabel = LocalReturnValue.StrategyName.FieldLabel;
            ReturnValue.StrategyName.FieldName = LocalReturnValue.StrategyName.FieldName;
            ReturnValue.StrategyName.Tag = LocalReturnValue.StrategyName.Tag;
            
            // TeamName, Team and TeamLeader each get their own full fifteen-member copy, and none
            // of the three is filled from another. Changing how one is copied does not affect the
            // others.
            ReturnValue.TeamName.MustBeUserOrGroupKey = LocalReturnValue.TeamName.MustBeUserOrGroupKey;
            ReturnValue.TeamName.MustBeUserKey = LocalReturnValue.TeamName.MustBeUserKey;
            ReturnValue.TeamName.MaximumCharacters = LocalReturnValue.TeamName.MaximumCharacters;
            ReturnValue.TeamName.MinimumCharacters = LocalReturnValue.TeamName.MinimumCharacters;
            ReturnValue.TeamName.Value = LocalReturnValue.TeamName.Value;
            ReturnValue.TeamName.Key = LocalReturnValue.TeamName.Key;
            ReturnValue.TeamName.OptionListDefined = LocalReturnValue.TeamName.OptionListDefined;
            ReturnValue.TeamName.OptionListExclusive = LocalReturnValue.TeamName.OptionListExclusive;
            ReturnValue.TeamName.Mandatory = LocalReturnValue.TeamName.Mandatory;
            ReturnValue.TeamName.OptionListId = LocalReturnValue.TeamName.OptionListId;
            ReturnValue.TeamName.ResourceId = LocalReturnValue.TeamName.ResourceId;
            ReturnValue.TeamName.Modifiable = LocalReturnValue.TeamName.Modifiable;
            ReturnValue.TeamName.FieldLabel = LocalReturnValue.TeamName.FieldLabel;
            ReturnValue.TeamName.FieldName = LocalReturnValue.TeamName.FieldName;
            ReturnValue.TeamName.Tag = LocalReturnValue.TeamName.Tag;
            
            // Objective follows the character-range pattern. Each of its fifteen assignments reads
            // LocalReturnValue.Objective again. If that source descriptor were null, the first
            // assignment would throw a NullReferenceException, and the same holds for every source
            // descriptor in this method.
            ReturnValue.Objective.MustBeUserOrGroupKey = LocalReturnValue.Objective.MustBeUserOrGroupKey;
            ReturnValue.Objective.MustBeUserKey = LocalReturnValue.Objective.MustBeUserKey;
            ReturnValue.Objective.MaximumCharacters = LocalReturnValue.Objective.MaximumCharacters;
            ReturnValue.Objective.MinimumCharacters = LocalReturnValue.Objective.MinimumCharacters;
            ReturnValue.Objective.Value = LocalReturnValue.Objective.Value;
            ReturnValue.Objective.Key = LocalReturnValue.Objective.Key;
            ReturnValue.Objective.OptionListDefined = LocalReturnValue.Objective.OptionListDefined;
            ReturnValue.Objective.OptionListExclusive = LocalReturnValue.Objective.OptionListExclusive;
            ReturnValue.Objective.Mandatory = LocalReturnValue.Objective.Mandatory;
            ReturnValue.Objective.OptionListId = LocalReturnValue.Objective.OptionListId;
            ReturnValue.Objective.ResourceId = LocalReturnValue.Objective.ResourceId;
            ReturnValue.Objective.Modifiable = LocalReturnValue.Objective.Modifiable;
            ReturnValue.Objective.FieldLabel = LocalReturnValue.Objective.FieldLabel;
            ReturnValue.Objective.FieldName = LocalReturnValue.Objective.FieldName;
            ReturnValue.Objective.Tag = LocalReturnValue.Objective.Tag;
            
            // Comment and the later CompletionComment are separate descriptors with their own
            // length limits, and copying one never touches the other. MinimumCharacters and
            // MaximumCharacters are forwarded as read, so a minimum larger than the maximum would
            // reach the caller unchanged.
            ReturnValue.Comment.MustBeUserOrGroupKey = LocalReturnValue.Comment.MustBeUserOrGroupKey;
            ReturnValue.Comment.MustBeUserKey = LocalReturnValue.Comment.MustBeUserKey;
            ReturnValue.Comment.MaximumCharacters = LocalReturnValue.Comment.MaximumCharacters;
            ReturnValue.Comment.MinimumCharacters = LocalReturnValue.Comment.MinimumCharacters;
            ReturnValue.Comment.Value = LocalReturnValue.Comment.Value;
            ReturnValue.Comment.Key = LocalReturnValue.Comment.Key;
            ReturnValue.Comment.OptionListDefined = LocalReturnValue.Comment.OptionListDefined;
            ReturnValue.Comment.OptionListExclusive = LocalReturnValue.Comment.OptionListExclusive;
            ReturnValue.Comment.Mandatory = LocalReturnValue.Comment.Mandatory;
            ReturnValue.Comment.OptionListId = LocalReturnValue.Comment.OptionListId;
            ReturnValue.Comment.ResourceId = LocalReturnValue.Comment.ResourceId;
            ReturnValue.Comment.Modifiable = LocalReturnValue.Comment.Modifiable;
            ReturnValue.Comment.FieldLabel = LocalReturnValue.Comment.FieldLabel;
            ReturnValue.Comment.FieldName = LocalReturnValue.Comment.FieldName;
            ReturnValue.Comment.Tag = LocalReturnValue.Comment.Tag;
            
            // Creator is copied as an ordinary character-range descriptor. The method writes no
            // value of its own into it, such as the calling login, so the caller sees whatever the
            // read returned.
            ReturnValue.Creator.MustBeUserOrGroupKey = LocalReturnValue.Creator.MustBeUserOrGroupKey;
            ReturnValue.Creator.MustBeUserKey = LocalReturnValue.Creator.MustBeUserKey;
            ReturnValue.Creator.MaximumCharacters = LocalReturnValue.Creator.MaximumCharacters;
            ReturnValue.Creator.MinimumCharacters = LocalReturnValue.Creator.MinimumCharacters;
            ReturnValue.Creator.Value = LocalReturnValue.Creator.Value;
            ReturnValue.Creator.Key = LocalReturnValue.Creator.Key;
            ReturnValue.Creator.OptionListDefined = LocalReturnValue.Creator.OptionListDefined;
            ReturnValue.Creator.OptionListExclusive = LocalReturnValue.Creator.OptionListExclusive;
            ReturnValue.Creator.Mandatory = LocalReturnValue.Creator.Mandatory;
            ReturnValue.Creator.OptionListId = LocalReturnValue.Creator.OptionListId;
            ReturnValue.Creator.ResourceId = LocalReturnValue.Creator.ResourceId;
            ReturnValue.Creator.Modifiable = LocalReturnValue.Creator.Modifiable;
            ReturnValue.Creator.FieldLabel = LocalReturnValue.Creator.FieldLabel;
            ReturnValue.Creator.FieldName = LocalReturnValue.Creator.FieldName;
            ReturnValue.Creator.Tag = LocalReturnValue.Creator.Tag;
            
            // ModifiedBy copies the same fifteen members. Modifiable in particular is forwarded
            // from the source rather than forced, so whether the field may be edited is decided
            // entirely by the read.
            ReturnValue.ModifiedBy.MustBeUserOrGroupKey = LocalReturnValue.ModifiedBy.MustBeUserOrGroupKey;
            ReturnValue.ModifiedBy.MustBeUserKey = LocalReturnValue.ModifiedBy.MustBeUserKey;
            ReturnValue.ModifiedBy.MaximumCharacters = LocalReturnValue.ModifiedBy.MaximumCharacters;
            ReturnValue.ModifiedBy.MinimumCharacters = LocalReturnValue.ModifiedBy.MinimumCharacters;
            ReturnValue.ModifiedBy.Value = LocalReturnValue.ModifiedBy.Value;
            ReturnValue.ModifiedBy.Key = LocalReturnValue.ModifiedBy.Key;
            ReturnValue.ModifiedBy.OptionListDefined = LocalReturnValue.ModifiedBy.OptionListDefined;
            ReturnValue.ModifiedBy.OptionListExclusive = LocalReturnValue.ModifiedBy.OptionListExclusive;
            ReturnValue.ModifiedBy.Mandatory = LocalReturnValue.ModifiedBy.Mandatory;
            ReturnValue.ModifiedBy.OptionListId = LocalReturnValue.ModifiedBy.OptionListId;
            ReturnValue.ModifiedBy.ResourceId = LocalReturnValue.ModifiedBy.ResourceId;
            ReturnValue.ModifiedBy.Modifiable = LocalReturnValue.ModifiedBy.Modifiable;
            ReturnValue.ModifiedBy.FieldLabel = LocalReturnValue.ModifiedBy.FieldLabel;
            ReturnValue.ModifiedBy.FieldName = LocalReturnValue.ModifiedBy.FieldName;
            ReturnValue.ModifiedBy.Tag = LocalReturnValue.ModifiedBy.Tag;
            
            // CompletionComment ends the run of character-range blocks that began with
            // OpportunityId. The next two blocks use the value-range shape, so the member list
            // changes there.
            ReturnValue.CompletionComment.MustBeUserOrGroupKey = LocalReturnValue.CompletionComment.MustBeUserOrGroupKey;
            ReturnValue.CompletionComment.MustBeUserKey = LocalReturnValue.CompletionComment.MustBeUserKey;
            ReturnValue.CompletionComment.MaximumCharacters = LocalReturnValue.CompletionComment.MaximumCharacters;
            ReturnValue.CompletionComment.MinimumCharacters = LocalReturnValue.CompletionComment.MinimumCharacters;
            ReturnValue.CompletionComment.Value = LocalReturnValue.CompletionComment.Value;
            ReturnValue.CompletionComment.Key = LocalReturnValue.CompletionComment.Key;
            ReturnValue.CompletionComment.OptionListDefined = LocalReturnValue.CompletionComment.OptionListDefined;
            ReturnValue.CompletionComment.OptionListExclusive = LocalReturnValue.CompletionComment.OptionListExclusive;
            ReturnValue.CompletionComment.Mandatory = LocalReturnValue.CompletionComment.Mandatory;
            ReturnValue.CompletionComment.OptionListId = LocalReturnValue.CompletionComment.OptionListId;
            ReturnValue.CompletionComment.ResourceId = LocalReturnValue.CompletionComment.ResourceId;
            ReturnValue.CompletionComment.Modifiable = LocalReturnValue.CompletionComment.Modifiable;
            ReturnValue.CompletionComment.FieldLabel = LocalReturnValue.CompletionComment.FieldLabel;
            ReturnValue.CompletionComment.FieldName = LocalReturnValue.CompletionComment.FieldName;
            ReturnValue.CompletionComment.Tag = LocalReturnValue.CompletionComment.Tag;
            
            // Status uses the value-range shape, like ContactNumber. StatusName, copied later as a
            // separate character-range descriptor, travels beside it, and this method enforces no
            // link between them.
            ReturnValue.Status.Value = LocalReturnValue.Status.Value;
            ReturnValue.Status.MaximumValue = LocalReturnValue.Status.MaximumValue;
            ReturnValue.Status.MinimumValue = LocalReturnValue.Status.MinimumValue;
            ReturnValue.Status.Key = LocalReturnValue.Status.Key;
            ReturnValue.Status.OptionListDefined = LocalReturnValue.Status.OptionListDefined;
            ReturnValue.Status.OptionListExclusive = LocalReturnValue.Status.OptionListExclusive;
            ReturnValue.Status.Mandatory = LocalReturnValue.Status.Mandatory;
            ReturnValue.Status.OptionListId = LocalReturnValue.Status.OptionListId;
            ReturnValue.Status.ResourceId = LocalReturnValue.Status.ResourceId;
            ReturnValue.Status.Modifiable = LocalReturnValue.Status.Modifiable;
            ReturnValue.Status.FieldLabel = LocalReturnValue.Status.FieldLabel;
            ReturnValue.Status.FieldName = LocalReturnValue.Status.FieldName;
            ReturnValue.Status.Tag = LocalReturnValue.Status.Tag;
            
            // Reason pairs with ReasonName the same way Status pairs with StatusName: both are
            // copied in full and independently. OptionListDefined, OptionListExclusive and
            // OptionListId are forwarded as two flags and an id. This method does not look up or
            // attach the list itself.
            ReturnValue.Reason.Value = LocalReturnValue.Reason.Value;
            ReturnValue.Reason.MaximumValue = LocalReturnValue.Reason.MaximumValue;
            ReturnValue.Reason.MinimumValue = LocalReturnValue.Reason.MinimumValue;
            ReturnValue.Reason.Key = LocalReturnValue.Reason.Key;
            ReturnValue.Reason.OptionListDefined = LocalReturnValue.Reason.OptionListDefined;
            ReturnValue.Reason.OptionListExclusive = LocalReturnValue.Reason.OptionListExclusive;
            ReturnValue.Reason.Mandatory = LocalReturnValue.Reason.Mandatory;
            ReturnValue.Reason.OptionListId = LocalReturnValue.Reason.OptionListId;
            ReturnValue.Reason.ResourceId = LocalReturnValue.Reason.ResourceId;
            ReturnValue.Reason.Modifiable = LocalReturnValue.Reason.Modifiable;
            ReturnValue.Reason.FieldLabel = LocalReturnValue.Reason.FieldLabel;
            ReturnValue.Reason.FieldName = LocalReturnValue.Reason.FieldName;
            ReturnValue.Reason.Tag = LocalReturnValue.Reason.Tag;
            
            // Cost uses the decimal shape: DecimalPlaces first, then MaximumValue, MinimumValue
            // and Value. The order differs from the value-range blocks, where Value comes first.
            // This method does not round Value to DecimalPlaces or clamp it to the range.
            ReturnValue.Cost.DecimalPlaces = LocalReturnValue.Cost.DecimalPlaces;
            ReturnValue.Cost.MaximumValue = LocalReturnValue.Cost.MaximumValue;
            ReturnValue.Cost.MinimumValue = LocalReturnValue.Cost.MinimumValue;
            ReturnValue.Cost.Value = LocalReturnValue.Cost.Value;
            ReturnValue.Cost.Key = LocalReturnValue.Cost.Key;
            ReturnValue.Cost.OptionListDefined = LocalReturnValue.Cost.OptionListDefined;
            ReturnValue.Cost.OptionListExclusive = LocalReturnValue.Cost.OptionListExclusive;
            ReturnValue.Cost.Mandatory = LocalReturnValue.Cost.Mandatory;
            ReturnValue.Cost.OptionListId = LocalReturnValue.Cost.OptionListId;
            ReturnValue.Cost.ResourceId = LocalReturnValue.Cost.ResourceId;
            ReturnValue.Cost.Modifiable = LocalReturnValue.Cost.Modifiable;
            ReturnValue.Cost.FieldLabel = LocalReturnValue.Cost.FieldLabel;
            ReturnValue.Cost.FieldName = LocalReturnValue.Cost.FieldName;
            ReturnValue.Cost.Tag = LocalReturnValue.Cost.Tag;
            
            // ActualRevenue repeats the decimal shape of Cost, member for member. It is copied
            // separately from CorporateActualRevenue further down. No conversion between them
            // happens here, and RevenueCurrencyKey plays no part in the copy.
            ReturnValue.ActualRevenue.DecimalPlaces = LocalReturnValue.ActualRevenue.DecimalPlaces;
            ReturnValue.ActualRevenue.MaximumValue = LocalReturnValue.ActualRevenue.MaximumValue;
            ReturnValue.ActualRevenue.MinimumValue = LocalReturnValue.ActualRevenue.MinimumValue;
            ReturnValue.ActualRevenue.Value = LocalReturnValue.ActualRevenue.Value;
            ReturnValue.ActualRevenue.Key = LocalReturnValue.ActualRevenue.Key;
            ReturnValue.ActualRevenue.OptionListDefined = LocalReturnValue.ActualRevenue.OptionListDefined;
            ReturnValue.ActualRevenue.OptionListExclusive = LocalReturnValue.ActualRevenue.OptionListExclusive;
            ReturnValue.ActualRevenue.Mandatory = LocalReturnValue.ActualRevenue.Mandatory;
            ReturnValue.ActualRevenue.OptionListId = LocalReturnValue.ActualRevenue.OptionListId;
            ReturnValue.ActualRevenue.ResourceId = LocalReturnValue.ActualRevenue.ResourceId;
            ReturnValue.ActualRevenue.Modifiable = LocalReturnValue.ActualRevenue.Modifiable;
            ReturnValue.ActualRevenue.FieldLabel = LocalReturnValue.ActualRevenue.FieldLabel;
            ReturnValue.ActualRevenue.FieldName = LocalReturnValue.ActualRevenue.FieldName;
            ReturnValue.ActualRevenue.Tag = LocalReturnValue.ActualRevenue.Tag;

            // ForecastRevenue is forwarded with no relation to ProbabilityClosing in the next
            // block. No weighted or derived figure is computed here; only the stored descriptor
            // members are passed on.
            ReturnValue.ForecastRevenue.DecimalPlaces = LocalReturnValue.ForecastRevenue.DecimalPlaces;
            ReturnValue.ForecastRevenue.MaximumValue = LocalReturnValue.ForecastRevenue.MaximumValue;
            ReturnValue.ForecastRevenue.MinimumValue = LocalReturnValue.ForecastRevenue.MinimumValue;
            ReturnValue.ForecastRevenue.Value = LocalReturnValue.ForecastRevenue.Value;
            ReturnValue.ForecastRevenue.Key = LocalReturnValue.ForecastRevenue.Key;
            ReturnValue.ForecastRevenue.OptionListDefined = LocalReturnValue.ForecastRevenue.OptionListDefined;
            ReturnValue.ForecastRevenue.OptionListExclusive = LocalReturnValue.ForecastRevenue.OptionListExclusive;
            ReturnValue.ForecastRevenue.Mandatory = LocalReturnValue.ForecastRevenue.Mandatory;
            ReturnValue.ForecastRevenue.OptionListId = LocalReturnValue.ForecastRevenue.OptionListId;
            ReturnValue.ForecastRevenue.ResourceId = LocalReturnValue.ForecastRevenue.ResourceId;
            ReturnValue.ForecastRevenue.Modifiable = LocalReturnValue.ForecastRevenue.Modifiable;
            ReturnValue.ForecastRevenue.FieldLabel = LocalReturnValue.ForecastRevenue.FieldLabel;
            ReturnValue.ForecastRevenue.FieldName = LocalReturnValue.ForecastRevenue.FieldName;
            ReturnValue.ForecastRevenue.Tag = LocalReturnValue.ForecastRevenue.Tag;
            
            // ProbabilityClosing uses the value-range shape with no DecimalPlaces, unlike the
            // revenue blocks around it. Its MinimumValue and MaximumValue come straight from the
            // read, so the range the caller sees is not a fixed bound set in this method.
            ReturnValue.ProbabilityClosing.Value = LocalReturnValue.ProbabilityClosing.Value;
            ReturnValue.ProbabilityClosing.MaximumValue = LocalReturnValue.ProbabilityClosing.MaximumValue;
            ReturnValue.ProbabilityClosing.MinimumValue = LocalReturnValue.ProbabilityClosing.MinimumValue;
            ReturnValue.ProbabilityClosing.Key = LocalReturnValue.ProbabilityClosing.Key;
            ReturnValue.ProbabilityClosing.OptionListDefined = LocalReturnValue.ProbabilityClosing.OptionListDefined;
            ReturnValue.ProbabilityClosing.OptionListExclusive = LocalReturnValue.ProbabilityClosing.OptionListExclusive;
            ReturnValue.ProbabilityClosing.Mandatory = LocalReturnValue.ProbabilityClosing.Mandatory;
            ReturnValue.ProbabilityClosing.OptionListId = LocalReturnValue.ProbabilityClosing.OptionListId;
            ReturnValue.ProbabilityClosing.ResourceId = LocalReturnValue.ProbabilityClosing.ResourceId;
            ReturnValue.ProbabilityClosing.Modifiable = LocalReturnValue.ProbabilityClosing.Modifiable;
            ReturnValue.ProbabilityClosing.FieldLabel = LocalReturnValue.ProbabilityClosing.FieldLabel;
            ReturnValue.ProbabilityClosing.FieldName = LocalReturnValue.ProbabilityClosing.FieldName;
            ReturnValue.ProbabilityClosing.Tag = LocalReturnValue.ProbabilityClosing.Tag;
            
            // StartDate opens the date shape. NullPossible, TimeValue, DateValue and Value come
            // from the source, then MxDateTimePattern is set, then the ten shared members follow.
            // NullPossible is forwarded as a flag only, and the method neither tests nor replaces
            // an empty date.
            ReturnValue.StartDate.NullPossible = LocalReturnValue.StartDate.NullPossible;
            ReturnValue.StartDate.TimeValue = LocalReturnValue.StartDate.TimeValue;
            ReturnValue.StartDate.DateValue = LocalReturnValue.StartDate.DateValue;
            ReturnValue.StartDate.Value = LocalReturnValue.StartDate.Value;
            // Unlike every other member copied in this method, MxDateTimePattern does not come
            // from the source descriptor. It comes from the static
            // Valraria.Data.MxDateTime.MxDateTimePattern, so each date descriptor in the response
            // gets the value that static holds during the call, whatever the source descriptor
            // carried.
            ReturnValue.StartDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.StartDate.Key = LocalReturnValue.StartDate.Key;
            ReturnValue.StartDate.OptionListDefined = LocalReturnValue.StartDate.OptionListDefined;
            ReturnValue.StartDate.OptionListExclusive = LocalReturnValue.StartDate.OptionListExclusive;
            ReturnValue.StartDate.Mandatory = LocalReturnValue.StartDate.Mandatory;
            ReturnValue.StartDate.OptionListId = LocalReturnValue.StartDate.OptionListId;
            ReturnValue.StartDate.ResourceId = LocalReturnValue.StartDate.ResourceId;
            ReturnValue.StartDate.Modifiable = LocalReturnValue.StartDate.Modifiable;
            ReturnValue.StartDate.FieldLabel = LocalReturnValue.StartDate.FieldLabel;
            ReturnValue.StartDate.FieldName = LocalReturnValue.StartDate.FieldName;
            ReturnValue.StartDate.Tag = LocalReturnValue.StartDate.Tag;
            
            // CloseDate copies the same date members as StartDate. TimeValue, DateValue and Value
            // are each assigned from their own source member, so the method does not combine the
            // date and time parts itself.
            ReturnValue.CloseDate.NullPossible = LocalReturnValue.CloseDate.NullPossible;
            ReturnValue.CloseDate.TimeValue = LocalReturnValue.CloseDate.TimeValue;
            ReturnValue.CloseDate.DateValue = LocalReturnValue.CloseDate.DateValue;
            ReturnValue.CloseDate.Value = LocalReturnValue.CloseDate.Value;
            // The pattern here is again the shared static value, not CloseDate's own.
            ReturnValue.CloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CloseDate.Key = LocalReturnValue.CloseDate.Key;
            ReturnValue.CloseDate.OptionListDefined = LocalReturnValue.CloseDate.OptionListDefined;
            ReturnValue.CloseDate.OptionListExclusive = LocalReturnValue.CloseDate.OptionListExclusive;
            ReturnValue.CloseDate.Mandatory = LocalReturnValue.CloseDate.Mandatory;
            ReturnValue.CloseDate.OptionListId = LocalReturnValue.CloseDate.OptionListId;
            ReturnValue.CloseDate.ResourceId = LocalReturnValue.CloseDate.ResourceId;
            ReturnValue.CloseDate.Modifiable = LocalReturnValue.CloseDate.Modifiable;
            ReturnValue.CloseDate.FieldLabel = LocalReturnValue.CloseDate.FieldLabel;
            ReturnValue.CloseDate.FieldName = LocalReturnValue.CloseDate.FieldName;
            ReturnValue.CloseDate.Tag = LocalReturnValue.CloseDate.Tag;
            
            // EstimatedCloseDate sits beside CloseDate and DisplayCloseDate. All three are copied
            // as separate date descriptors, and none is chosen or computed from the others in this
            // method.
            ReturnValue.EstimatedCloseDate.NullPossible = LocalReturnValue.EstimatedCloseDate.NullPossible;
            ReturnValue.EstimatedCloseDate.TimeValue = LocalReturnValue.EstimatedCloseDate.TimeValue;
            ReturnValue.EstimatedCloseDate.DateValue = LocalReturnValue.EstimatedCloseDate.DateValue;
            ReturnValue.EstimatedCloseDate.Value = LocalReturnValue.EstimatedCloseDate.Value;
            ReturnValue.EstimatedCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.EstimatedCloseDate.Key = LocalReturnValue.EstimatedCloseDate.Key;
            ReturnValue.EstimatedCloseDate.OptionListDefined = LocalReturnValue.EstimatedCloseDate.OptionListDefined;
            ReturnValue.EstimatedCloseDate.OptionListExclusive = LocalReturnValue.EstimatedCloseDate.OptionListExclusive;
            ReturnValue.EstimatedCloseDate.Mandatory = LocalReturnValue.EstimatedCloseDate.Mandatory;
            ReturnValue.EstimatedCloseDate.OptionListId = LocalReturnValue.EstimatedCloseDate.OptionListId;
            ReturnValue.EstimatedCloseDate.ResourceId = LocalReturnValue.EstimatedCloseDate.ResourceId;
            ReturnValue.EstimatedCloseDate.Modifiable = LocalReturnValue.EstimatedCloseDate.Modifiable;
            ReturnValue.EstimatedCloseDate.FieldLabel = LocalReturnValue.EstimatedCloseDate.FieldLabel;
            ReturnValue.EstimatedCloseDate.FieldName = LocalReturnValue.EstimatedCloseDate.FieldName;
            ReturnValue.EstimatedCloseDate.Tag = LocalReturnValue.EstimatedCloseDate.Tag;
            
            // DisplayCloseDate is forwarded like the other dates. This method applies no rule
            // about which close date it reflects; it only copies what the read put there.
            ReturnValue.DisplayCloseDate.NullPossible = LocalReturnValue.DisplayCloseDate.NullPossible;
            ReturnValue.DisplayCloseDate.TimeValue = LocalReturnValue.DisplayCloseDate.TimeValue;
            ReturnValue.DisplayCloseDate.DateValue = LocalReturnValue.DisplayCloseDate.DateValue;
            ReturnValue.DisplayCloseDate.Value = LocalReturnValue.DisplayCloseDate.Value;
            ReturnValue.DisplayCloseDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.DisplayCloseDate.Key = LocalReturnValue.DisplayCloseDate.Key;
            ReturnValue.DisplayCloseDate.OptionListDefined = LocalReturnValue.DisplayCloseDate.OptionListDefined;
            ReturnValue.DisplayCloseDate.OptionListExclusive = LocalReturnValue.DisplayCloseDate.OptionListExclusive;
            ReturnValue.DisplayCloseDate.Mandatory = LocalReturnValue.DisplayCloseDate.Mandatory;
            ReturnValue.DisplayCloseDate.OptionListId = LocalReturnValue.DisplayCloseDate.OptionListId;
            ReturnValue.DisplayCloseDate.ResourceId = LocalReturnValue.DisplayCloseDate.ResourceId;
            ReturnValue.DisplayCloseDate.Modifiable = LocalReturnValue.DisplayCloseDate.Modifiable;
            ReturnValue.DisplayCloseDate.FieldLabel = LocalReturnValue.DisplayCloseDate.FieldLabel;
            ReturnValue.DisplayCloseDate.FieldName = LocalReturnValue.DisplayCloseDate.FieldName;
            ReturnValue.DisplayCloseDate.Tag = LocalReturnValue.DisplayCloseDate.Tag;
            
            // CreationDate is copied from the read rather than stamped with the current time. Its
            // four date parts and its NullPossible flag reach the caller as the read supplied
            // them.
            ReturnValue.CreationDate.NullPossible = LocalReturnValue.CreationDate.NullPossible;
            ReturnValue.CreationDate.TimeValue = LocalReturnValue.CreationDate.TimeValue;
            ReturnValue.CreationDate.DateValue = LocalReturnValue.CreationDate.DateValue;
            ReturnValue.CreationDate.Value = LocalReturnValue.CreationDate.Value;
            ReturnValue.CreationDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.CreationDate.Key = LocalReturnValue.CreationDate.Key;
            ReturnValue.CreationDate.OptionListDefined = LocalReturnValue.CreationDate.OptionListDefined;
            ReturnValue.CreationDate.OptionListExclusive = LocalReturnValue.CreationDate.OptionListExclusive;
            ReturnValue.CreationDate.Mandatory = LocalReturnValue.CreationDate.Mandatory;
            ReturnValue.CreationDate.OptionListId = LocalReturnValue.CreationDate.OptionListId;
            ReturnValue.CreationDate.ResourceId = LocalReturnValue.CreationDate.ResourceId;
            ReturnValue.CreationDate.Modifiable = LocalReturnValue.CreationDate.Modifiable;
            ReturnValue.CreationDate.FieldLabel = LocalReturnValue.CreationDate.FieldLabel;
            ReturnValue.CreationDate.FieldName = LocalReturnValue.CreationDate.FieldName;
            ReturnValue.CreationDate.Tag = LocalReturnValue.CreationDate.Tag;
            
            // LastModifyDate is the sixth and last date block. The same fifteen-line pattern
            // applies, including setting the static pattern instead of copying it.
            ReturnValue.LastModifyDate.NullPossible = LocalReturnValue.LastModifyDate.NullPossible;
            ReturnValue.LastModifyDate.TimeValue = LocalReturnValue.LastModifyDate.TimeValue;
            ReturnValue.LastModifyDate.DateValue = LocalReturnValue.LastModifyDate.DateValue;
            ReturnValue.LastModifyDate.Value = LocalReturnValue.LastModifyDate.Value;
            ReturnValue.LastModifyDate.MxDateTimePattern = Valraria.Data.MxDateTime.MxDateTimePattern;
            ReturnValue.LastModifyDate.Key = LocalReturnValue.LastModifyDate.Key;
            ReturnValue.LastModifyDate.OptionListDefined = LocalReturnValue.LastModifyDate.OptionListDefined;
            ReturnValue.LastModifyDate.OptionListExclusive = LocalReturnValue.LastModifyDate.OptionListExclusive;
            ReturnValue.LastModifyDate.Mandatory = LocalReturnValue.LastModifyDate.Mandatory;
            ReturnValue.LastModifyDate.OptionListId = LocalReturnValue.LastModifyDate.OptionListId;
            ReturnValue.LastModifyDate.ResourceId = LocalReturnValue.LastModifyDate.ResourceId;
            ReturnValue.LastModifyDate.Modifiable = LocalReturnValue.LastModifyDate.Modifiable;
            ReturnValue.LastModifyDate.FieldLabel = LocalReturnValue.LastModifyDate.FieldLabel;
            ReturnValue.LastModifyDate.FieldName = LocalReturnValue.LastModifyDate.FieldName;
            ReturnValue.LastModifyDate.Tag = LocalReturnValue.LastModifyDate.Tag;
            
            // Rating is copied with the character-range members, including MinimumCharacters and
            // MaximumCharacters, not with the value-range members used for Status or Category.
            ReturnValue.Rating.MustBeUserOrGroupKey = LocalReturnValue.Rating.MustBeUserOrGroupKey;
            ReturnValue.Rating.MustBeUserKey = LocalReturnValue.Rating.MustBeUserKey;
            ReturnValue.Rating.MaximumCharacters = LocalReturnValue.Rating.MaximumCharacters;
            ReturnValue.Rating.MinimumCharacters = LocalReturnValue.Rating.MinimumCharacters;
            ReturnValue.Rating.Value = LocalReturnValue.Rating.Value;
            ReturnValue.Rating.Key = LocalReturnValue.Rating.Key;
            ReturnValue.Rating.OptionListDefined = LocalReturnValue.Rating.OptionListDefined;
            ReturnValue.Rating.OptionListExclusive = LocalReturnValue.Rating.OptionListExclusive;
            ReturnValue.Rating.Mandatory = LocalReturnValue.Rating.Mandatory;
            ReturnValue.Rating.OptionListId = LocalReturnValue.Rating.OptionListId;
            ReturnValue.Rating.ResourceId = LocalReturnValue.Rating.ResourceId;
            ReturnValue.Rating.Modifiable = LocalReturnValue.Rating.Modifiable;
            ReturnValue.Rating.FieldLabel = LocalReturnValue.Rating.FieldLabel;
            ReturnValue.Rating.FieldName = LocalReturnValue.Rating.FieldName;
            ReturnValue.Rating.Tag = LocalReturnValue.Rating.Tag;
            
            // TeamLeader carries MustBeUserOrGroupKey and MustBeUserKey like every character-range
            // block. Both flags reach the caller as read, and this method never tests Value
            // against them.
            ReturnValue.TeamLeader.MustBeUserOrGroupKey = LocalReturnValue.TeamLeader.MustBeUserOrGroupKey;
            ReturnValue.TeamLeader.MustBeUserKey = LocalReturnValue.TeamLeader.MustBeUserKey;
            ReturnValue.TeamLeader.MaximumCharacters = LocalReturnValue.TeamLeader.MaximumCharacters;
            ReturnValue.TeamLeader.MinimumCharacters = LocalReturnValue.TeamLeader.MinimumCharacters;
            ReturnValue.TeamLeader.Value = LocalReturnValue.TeamLeader.Value;
            ReturnValue.TeamLeader.Key = LocalReturnValue.TeamLeader.Key;
            ReturnValue.TeamLeader.OptionListDefined = LocalReturnValue.TeamLeader.OptionListDefined;
            ReturnValue.TeamLeader.OptionListExclusive = LocalReturnValue.TeamLeader.OptionListExclusive;
            ReturnValue.TeamLeader.Mandatory = LocalReturnValue.TeamLeader.Mandatory;
            ReturnValue.TeamLeader.OptionListId = LocalReturnValue.TeamLeader.OptionListId;
            ReturnValue.TeamLeader.ResourceId = LocalReturnValue.TeamLeader.ResourceId;
            ReturnValue.TeamLeader.Modifiable = LocalReturnValue.TeamLeader.Modifiable;
            ReturnValue.TeamLeader.FieldLabel = LocalReturnValue.TeamLeader.FieldLabel;
            ReturnValue.TeamLeader.FieldName = LocalReturnValue.TeamLeader.FieldName;
            ReturnValue.TeamLeader.Tag = LocalReturnValue.TeamLeader.Tag;
            
            // Every character-range block lists its fifteen members explicitly. A member added to
            // that shape therefore needs a new assignment in each of the twenty-six such blocks,
            // this one included.
            ReturnValue.Strategy.MustBeUserOrGroupKey = LocalReturnValue.Strategy.MustBeUserOrGroupKey;
            ReturnValue.Strategy.MustBeUserKey = LocalReturnValue.Strategy.MustBeUserKey;
            ReturnValue.Strategy.MaximumCharacters = LocalReturnValue.Strategy.MaximumCharacters;
            ReturnValue.Strategy.MinimumCharacters = LocalReturnValue.Strategy.MinimumCharacters;
            ReturnValue.Strategy.Value = LocalReturnValue.Strategy.Value;
            ReturnValue.Strategy.Key = LocalReturnValue.Strategy.Key;
            ReturnValue.Strategy.OptionListDefined = LocalReturnValue.Strategy.OptionListDefined;
            ReturnValue.Strategy.OptionListExclusive = LocalReturnValue.Strategy.OptionListExclusive;
            ReturnValue.Strategy.Mandatory = LocalReturnValue.Strategy.Mandatory;
            ReturnValue.Strategy.OptionListId = LocalReturnValue.Strategy.OptionListId;
            ReturnValue.Strategy.ResourceId = LocalReturnValue.Strategy.ResourceId;
            ReturnValue.Strategy.Modifiable = LocalReturnValue.Strategy.Modifiable;
            ReturnValue.Strategy.FieldLabel = LocalReturnValue.Strategy.FieldLabel;
            ReturnValue.Strategy.FieldName = LocalReturnValue.Strategy.FieldName;
            ReturnValue.Strategy.Tag = LocalReturnValue.Strategy.Tag;
            
            // StatusName is copied as its own descriptor and is not looked up from Status.Value.
            // If the two disagree in the source, they disagree in the response too.
            ReturnValue.StatusName.MustBeUserOrGroupKey = LocalReturnValue.StatusName.MustBeUserOrGroupKey;
            ReturnValue.StatusName.MustBeUserKey = LocalReturnValue.StatusName.MustBeUserKey;
            ReturnValue.StatusName.MaximumCharacters = LocalReturnValue.StatusName.MaximumCharacters;
            ReturnValue.StatusName.MinimumCharacters = LocalReturnValue.StatusName.MinimumCharacters;
            ReturnValue.StatusName.Value = LocalReturnValue.StatusName.Value;
            ReturnValue.StatusName.Key = LocalReturnValue.StatusName.Key;
            ReturnValue.StatusName.OptionListDefined = LocalReturnValue.StatusName.OptionListDefined;
            ReturnValue.StatusName.OptionListExclusive = LocalReturnValue.StatusName.OptionListExclusive;
            ReturnValue.StatusName.Mandatory = LocalReturnValue.StatusName.Mandatory;
            ReturnValue.StatusName.OptionListId = LocalReturnValue.StatusName.OptionListId;
            ReturnValue.StatusName.ResourceId = LocalReturnValue.StatusName.ResourceId;
            ReturnValue.StatusName.Modifiable = LocalReturnValue.StatusName.Modifiable;
            ReturnValue.StatusName.FieldLabel = LocalReturnValue.StatusName.FieldLabel;
            ReturnValue.StatusName.FieldName = LocalReturnValue.StatusName.FieldName;
            ReturnValue.StatusName.Tag = LocalReturnValue.StatusName.Tag;
            
            // ReasonName is likewise forwarded as read and not resolved from Reason, so the pair
            // is exactly as consistent as the read made it.
            ReturnValue.ReasonName.MustBeUserOrGroupKey = LocalReturnValue.ReasonName.MustBeUserOrGroupKey;
            ReturnValue.ReasonName.MustBeUserKey = LocalReturnValue.ReasonName.MustBeUserKey;
            ReturnValue.ReasonName.MaximumCharacters = LocalReturnValue.ReasonName.MaximumCharacters;
            ReturnValue.ReasonName.MinimumCharacters = LocalReturnValue.ReasonName.MinimumCharacters;
            ReturnValue.ReasonName.Value = LocalReturnValue.ReasonName.Value;
            ReturnValue.ReasonName.Key = LocalReturnValue.ReasonName.Key;
            ReturnValue.ReasonName.OptionListDefined = LocalReturnValue.ReasonName.OptionListDefined;
            ReturnValue.ReasonName.OptionListExclusive = LocalReturnValue.ReasonName.OptionListExclusive;
            ReturnValue.ReasonName.Mandatory = LocalReturnValue.ReasonName.Mandatory;
            ReturnValue.ReasonName.OptionListId = LocalReturnValue.ReasonName.OptionListId;
            ReturnValue.ReasonName.ResourceId = LocalReturnValue.ReasonName.ResourceId;
            ReturnValue.ReasonName.Modifiable = LocalReturnValue.ReasonName.Modifiable;
            ReturnValue.ReasonName.FieldLabel = LocalReturnValue.ReasonName.FieldLabel;
            ReturnValue.ReasonName.FieldName = LocalReturnValue.ReasonName.FieldName;
            ReturnValue.ReasonName.Tag = LocalReturnValue.ReasonName.Tag;
            
            // ContactKey, ContactName and ContactNumber are three independent copies. The method
            // does not look up a contact from ContactKey.Value or fill the name from it.
            ReturnValue.ContactKey.MustBeUserOrGroupKey = LocalReturnValue.ContactKey.MustBeUserOrGroupKey;
            ReturnValue.ContactKey.MustBeUserKey = LocalReturnValue.ContactKey.MustBeUserKey;
            ReturnValue.ContactKey.MaximumCharacters = LocalReturnValue.ContactKey.MaximumCharacters;
            ReturnValue.ContactKey.MinimumCharacters = LocalReturnValue.ContactKey.MinimumCharacters;
            ReturnValue.ContactKey.Value = LocalReturnValue.ContactKey.Value;
            ReturnValue.ContactKey.Key = LocalReturnValue.ContactKey.Key;
            ReturnValue.ContactKey.OptionListDefined = LocalReturnValue.ContactKey.OptionListDefined;
            ReturnValue.ContactKey.OptionListExclusive = LocalReturnValue.ContactKey.OptionListExclusive;
            ReturnValue.ContactKey.Mandatory = LocalReturnValue.ContactKey.Mandatory;
            ReturnValue.ContactKey.OptionListId = LocalReturnValue.ContactKey.OptionListId;
            ReturnValue.ContactKey.ResourceId = LocalReturnValue.ContactKey.ResourceId;
            ReturnValue.ContactKey.Modifiable = LocalReturnValue.ContactKey.Modifiable;
            ReturnValue.ContactKey.FieldLabel = LocalReturnValue.ContactKey.FieldLabel;
            ReturnValue.ContactKey.FieldName = LocalReturnValue.ContactKey.FieldName;
            ReturnValue.ContactKey.Tag = LocalReturnValue.ContactKey.Tag;
            
            // NextAction and EstimatedNextAction are separate character-range descriptors. Neither
            // is derived from any date descriptor, including EstimatedCloseDate.
            ReturnValue.NextAction.MustBeUserOrGroupKey = LocalReturnValue.NextAction.MustBeUserOrGroupKey;
            ReturnValue.NextAction.MustBeUserKey = LocalReturnValue.NextAction.MustBeUserKey;
            ReturnValue.NextAction.MaximumCharacters = LocalReturnValue.NextAction.MaximumCharacters;
            ReturnValue.NextAction.MinimumCharacters = LocalReturnValue.NextAction.MinimumCharacters;
            ReturnValue.NextAction.Value = LocalReturnValue.NextAction.Value;
            ReturnValue.NextAction.Key = LocalReturnValue.NextAction.Key;
            ReturnValue.NextAction.OptionListDefined = LocalReturnValue.NextAction.OptionListDefined;
            ReturnValue.NextAction.OptionListExclusive = LocalReturnValue.NextAction.OptionListExclusive;
            ReturnValue.NextAction.Mandatory = LocalReturnValue.NextAction.Mandatory;
            ReturnValue.NextAction.OptionListId = LocalReturnValue.NextAction.OptionListId;
            ReturnValue.NextAction.ResourceId = LocalReturnValue.NextAction.ResourceId;
            ReturnValue.NextAction.Modifiable = LocalReturnValue.NextAction.Modifiable;
            ReturnValue.NextAction.FieldLabel = LocalReturnValue.NextAction.FieldLabel;
            ReturnValue.NextAction.FieldName = LocalReturnValue.NextAction.FieldName;
            ReturnValue.NextAction.Tag = LocalReturnValue.NextAction.Tag;
            
            // Tag is copied last in this block, as in every block, and passed on without
            // inspection.
            ReturnValue.EstimatedNextAction.MustBeUserOrGroupKey = LocalReturnValue.EstimatedNextAction.MustBeUserOrGroupKey;
            ReturnValue.EstimatedNextAction.MustBeUserKey = LocalReturnValue.EstimatedNextAction.MustBeUserKey;
            ReturnValue.EstimatedNextAction.MaximumCharacters = LocalReturnValue.EstimatedNextAction.MaximumCharacters;
            ReturnValue.EstimatedNextAction.MinimumCharacters = LocalReturnValue.EstimatedNextAction.MinimumCharacters;
            ReturnValue.EstimatedNextAction.Value = LocalReturnValue.EstimatedNextAction.Value;
            ReturnValue.EstimatedNextAction.Key = LocalReturnValue.EstimatedNextAction.Key;
            ReturnValue.EstimatedNextAction.OptionListDefined = LocalReturnValue.EstimatedNextAction.OptionListDefined;
            ReturnValue.EstimatedNextAction.OptionListExclusive = LocalReturnValue.EstimatedNextAction.OptionListExclusive;
            ReturnValue.EstimatedNextAction.Mandatory = LocalReturnValue.EstimatedNextAction.Mandatory;
            ReturnValue.EstimatedNextAction.OptionListId = LocalReturnValue.EstimatedNextAction.OptionListId;
            ReturnValue.EstimatedNextAction.ResourceId = LocalReturnValue.EstimatedNextAction.ResourceId;
            ReturnValue.EstimatedNextAction.Modifiable = LocalReturnValue.EstimatedNextAction.Modifiable;
            ReturnValue.EstimatedNextAction.FieldLabel = LocalReturnValue.EstimatedNextAction.FieldLabel;
            ReturnValue.EstimatedNextAction.FieldName = LocalReturnValue.EstimatedNextAction.FieldName;
            ReturnValue.EstimatedNextAction.Tag = LocalReturnValue.EstimatedNextAction.Tag;
            
            // LostTo is forwarded with its Mandatory flag as read. The method does not make that
            // flag depend on Status, Reason or any other descriptor.
            ReturnValue.LostTo.MustBeUserOrGroupKey = LocalReturnValue.LostTo.MustBeUserOrGroupKey;
            ReturnValue.LostTo.MustBeUserKey = LocalReturnValue.LostTo.MustBeUserKey;
            ReturnValue.LostTo.MaximumCharacters = LocalReturnValue.LostTo.MaximumCharacters;
            ReturnValue.LostTo.MinimumCharacters = LocalReturnValue.LostTo.MinimumCharacters;
            ReturnValue.LostTo.Value = LocalReturnValue.LostTo.Value;
            ReturnValue.LostTo.Key = LocalReturnValue.LostTo.Key;
            ReturnValue.LostTo.OptionListDefined = LocalReturnValue.LostTo.OptionListDefined;
            ReturnValue.LostTo.OptionListExclusive = LocalReturnValue.LostTo.OptionListExclusive;
            ReturnValue.LostTo.Mandatory = LocalReturnValue.LostTo.Mandatory;
            ReturnValue.LostTo.OptionListId = LocalReturnValue.LostTo.OptionListId;
            ReturnValue.LostTo.ResourceId = LocalReturnValue.LostTo.ResourceId;
            ReturnValue.LostTo.Modifiable = LocalReturnValue.LostTo.Modifiable;
            ReturnValue.LostTo.FieldLabel = LocalReturnValue.LostTo.FieldLabel;
            ReturnValue.LostTo.FieldName = LocalReturnValue.LostTo.FieldName;
            ReturnValue.LostTo.Tag = LocalReturnValue.LostTo.Tag;
            
            // FieldName and FieldLabel are copied as two separate members, here as everywhere, and
            // neither is filled from the other when one of them is empty.
            ReturnValue.ContactName.MustBeUserOrGroupKey = LocalReturnValue.ContactName.MustBeUserOrGroupKey;
            ReturnValue.ContactName.MustBeUserKey = LocalReturnValue.ContactName.MustBeUserKey;
            ReturnValue.ContactName.MaximumCharacters = LocalReturnValue.ContactName.MaximumCharacters;
            ReturnValue.ContactName.MinimumCharacters = LocalReturnValue.ContactName.MinimumCharacters;
            ReturnValue.ContactName.Value = LocalReturnValue.ContactName.Value;
            ReturnValue.ContactName.Key = LocalReturnValue.ContactName.Key;
            ReturnValue.ContactName.OptionListDefined = LocalReturnValue.ContactName.OptionListDefined;
            ReturnValue.ContactName.OptionListExclusive = LocalReturnValue.ContactName.OptionListExclusive;
            ReturnValue.ContactName.Mandatory = LocalReturnValue.ContactName.Mandatory;
            ReturnValue.ContactName.OptionListId = LocalReturnValue.ContactName.OptionListId;
            ReturnValue.ContactName.ResourceId = LocalReturnValue.ContactName.ResourceId;
            ReturnValue.ContactName.Modifiable = LocalReturnValue.ContactName.Modifiable;
            ReturnValue.ContactName.FieldLabel = LocalReturnValue.ContactName.FieldLabel;
            ReturnValue.ContactName.FieldName = LocalReturnValue.ContactName.FieldName;
            ReturnValue.ContactName.Tag = LocalReturnValue.ContactName.Tag;
            
            // Team and TeamName both reach the caller. Team's ResourceId and OptionListId are
            // forwarded as identifiers only and are not resolved to text in this method.
            ReturnValue.Team.MustBeUserOrGroupKey = LocalReturnValue.Team.MustBeUserOrGroupKey;
            ReturnValue.Team.MustBeUserKey = LocalReturnValue.Team.MustBeUserKey;
            ReturnValue.Team.MaximumCharacters = LocalReturnValue.Team.MaximumCharacters;
            ReturnValue.Team.MinimumCharacters = LocalReturnValue.Team.MinimumCharacters;
            ReturnValue.Team.Value = LocalReturnValue.Team.Value;
            ReturnValue.Team.Key = LocalReturnValue.Team.Key;
            ReturnValue.Team.OptionListDefined = LocalReturnValue.Team.OptionListDefined;
            ReturnValue.Team.OptionListExclusive = LocalReturnValue.Team.OptionListExclusive;
            ReturnValue.Team.Mandatory = LocalReturnValue.Team.Mandatory;
            ReturnValue.Team.OptionListId = LocalReturnValue.Team.OptionListId;
            ReturnValue.Team.ResourceId = LocalReturnValue.Team.ResourceId;
            ReturnValue.Team.Modifiable = LocalReturnValue.Team.Modifiable;
            ReturnValue.Team.FieldLabel = LocalReturnValue.Team.FieldLabel;
            ReturnValue.Team.FieldName = LocalReturnValue.Team.FieldName;
            ReturnValue.Team.Tag = LocalReturnValue.Team.Tag;
            
            // RevenueCurrencyKey sits among the character-range blocks even though it lies next to
            // the revenue figures in the copy order. Copying it is the only handling it gets here.
            ReturnValue.RevenueCurrencyKey.MustBeUserOrGroupKey = LocalReturnValue.RevenueCurrencyKey.MustBeUserOrGroupKey;
            ReturnValue.RevenueCurrencyKey.MustBeUserKey = LocalReturnValue.RevenueCurrencyKey.MustBeUserKey;
            ReturnValue.RevenueCurrencyKey.MaximumCharacters = LocalReturnValue.RevenueCurrencyKey.MaximumCharacters;
            ReturnValue.RevenueCurrencyKey.MinimumCharacters = LocalReturnValue.RevenueCurrencyKey.MinimumCharacters;
            ReturnValue.RevenueCurrencyKey.Value = LocalReturnValue.RevenueCurrencyKey.Value;
            ReturnValue.RevenueCurrencyKey.Key = LocalReturnValue.RevenueCurrencyKey.Key;
            ReturnValue.RevenueCurrencyKey.OptionListDefined = LocalReturnValue.RevenueCurrencyKey.OptionListDefined;
            ReturnValue.RevenueCurrencyKey.OptionListExclusive = LocalReturnValue.RevenueCurrencyKey.OptionListExclusive;
            ReturnValue.RevenueCurrencyKey.Mandatory = LocalReturnValue.RevenueCurrencyKey.Mandatory;
            ReturnValue.RevenueCurrencyKey.OptionListId = LocalReturnValue.RevenueCurrencyKey.OptionListId;
            ReturnValue.RevenueCurrencyKey.ResourceId = LocalReturnValue.RevenueCurrencyKey.ResourceId;
            ReturnValue.RevenueCurrencyKey.Modifiable = LocalReturnValue.RevenueCurrencyKey.Modifiable;
            ReturnValue.RevenueCurrencyKey.FieldLabel = LocalReturnValue.RevenueCurrencyKey.FieldLabel;
            ReturnValue.RevenueCurrencyKey.FieldName = LocalReturnValue.RevenueCurrencyKey.FieldName;
            ReturnValue.RevenueCurrencyKey.Tag = LocalReturnValue.RevenueCurrencyKey.Tag;
            
            // CorporateActualRevenue repeats the decimal shape of Cost, with DecimalPlaces first.
            // Its DecimalPlaces is taken from its own source descriptor, so it can differ from
            // that of ActualRevenue.
            ReturnValue.CorporateActualRevenue.DecimalPlaces = LocalReturnValue.CorporateActualRevenue.DecimalPlaces;
            ReturnValue.CorporateActualRevenue.MaximumValue = LocalReturnValue.CorporateActualRevenue.MaximumValue;
            ReturnValue.CorporateActualRevenue.MinimumValue = LocalReturnValue.CorporateActualRevenue.MinimumValue;
            ReturnValue.CorporateActualRevenue.Value = LocalReturnValue.CorporateActualRevenue.Value;
            ReturnValue.CorporateActualRevenue.Key = LocalReturnValue.CorporateActualRevenue.Key;
            ReturnValue.CorporateActualRevenue.OptionListDefined = LocalReturnValue.CorporateActualRevenue.OptionListDefined;
            ReturnValue.CorporateActualRevenue.OptionListExclusive = LocalReturnValue.CorporateActualRevenue.OptionListExclusive;
            ReturnValue.CorporateActualRevenue.Mandatory = LocalReturnValue.CorporateActualRevenue.Mandatory;
            ReturnValue.CorporateActualRevenue.OptionListId = LocalReturnValue.CorporateActualRevenue.OptionListId;
            ReturnValue.CorporateActualRevenue.ResourceId = LocalReturnValue.CorporateActualRevenue.ResourceId;
            ReturnValue.CorporateActualRevenue.Modifiable = LocalReturnValue.CorporateActualRevenue.Modifiable;
            ReturnValue.CorporateActualRevenue.FieldLabel = LocalReturnValue.CorporateActualRevenue.FieldLabel;
            ReturnValue.CorporateActualRevenue.FieldName = LocalReturnValue.CorporateActualRevenue.FieldName;
            ReturnValue.CorporateActualRevenue.Tag = LocalReturnValue.CorporateActualRevenue.Tag;
            
            // CorporateForecastRevenue is the fifth and last decimal-shape block. Like the others,
            // it forwards MinimumValue and MaximumValue without checking that Value lies between
            // them.
            ReturnValue.CorporateForecastRevenue.DecimalPlaces = LocalReturnValue.CorporateForecastRevenue.DecimalPlaces;
            ReturnValue.CorporateForecastRevenue.MaximumValue = LocalReturnValue.CorporateForecastRevenue.MaximumValue;
            ReturnValue.CorporateForecastRevenue.MinimumValue = LocalReturnValue.CorporateForecastRevenue.MinimumValue;
            ReturnValue.CorporateForecastRevenue.Value = LocalReturnValue.CorporateForecastRevenue.Value;
            ReturnValue.CorporateForecastRevenue.Key = LocalReturnValue.CorporateForecastRevenue.Key;
            ReturnValue.CorporateForecastRevenue.OptionListDefined = LocalReturnValue.CorporateForecastRevenue.OptionListDefined;
            ReturnValue.CorporateForecastRevenue.OptionListExclusive = LocalReturnValue.CorporateForecastRevenue.OptionListExclusive;
            ReturnValue.CorporateForecastRevenue.Mandatory = LocalReturnValue.CorporateForecastRevenue.Mandatory;
            ReturnValue.CorporateForecastRevenue.OptionListId = LocalReturnValue.CorporateForecastRevenue.OptionListId;
            ReturnValue.CorporateForecastRevenue.ResourceId = LocalReturnValue.CorporateForecastRevenue.ResourceId;
            ReturnValue.CorporateForecastRevenue.Modifiable = LocalReturnValue.CorporateForecastRevenue.Modifiable;
            ReturnValue.CorporateForecastRevenue.FieldLabel = LocalReturnValue.CorporateForecastRevenue.FieldLabel;
            ReturnValue.CorporateForecastRevenue.FieldName = LocalReturnValue.CorporateForecastRevenue.FieldName;
            ReturnValue.CorporateForecastRevenue.Tag = LocalReturnValue.CorporateForecastRevenue.Tag;
            
            // CompetitorAssigned is copied in full as a character-range descriptor. The method
            // performs no lookup of any related record from its Value or Key.
            ReturnValue.CompetitorAssigned.MustBeUserOrGroupKey = LocalReturnValue.CompetitorAssigned.MustBeUserOrGroupKey;
            ReturnValue.CompetitorAssigned.MustBeUserKey = LocalReturnValue.CompetitorAssigned.MustBeUserKey;
            ReturnValue.CompetitorAssigned.MaximumCharacters = LocalReturnValue.CompetitorAssigned.MaximumCharacters;
            ReturnValue.CompetitorAssigned.MinimumCharacters = LocalReturnValue.CompetitorAssigned.MinimumCharacters;
            ReturnValue.CompetitorAssigned.Value = LocalReturnValue.CompetitorAssigned.Value;
            ReturnValue.CompetitorAssigned.Key = LocalReturnValue.CompetitorAssigned.Key;
            ReturnValue.CompetitorAssigned.OptionListDefined = LocalReturnValue.CompetitorAssigned.OptionListDefined;
            ReturnValue.CompetitorAssigned.OptionListExclusive = LocalReturnValue.CompetitorAssigned.OptionListExclusive;
            ReturnValue.CompetitorAssigned.Mandatory = LocalReturnValue.CompetitorAssigned.Mandatory;
            ReturnValue.CompetitorAssigned.OptionListId = LocalReturnValue.CompetitorAssigned.OptionListId;
            ReturnValue.CompetitorAssigned.ResourceId = LocalReturnValue.CompetitorAssigned.ResourceId;
            ReturnValue.CompetitorAssigned.Modifiable = LocalReturnValue.CompetitorAssigned.Modifiable;
            ReturnValue.CompetitorAssigned.FieldLabel = LocalReturnValue.CompetitorAssigned.FieldLabel;
            ReturnValue.CompetitorAssigned.FieldName = LocalReturnValue.CompetitorAssigned.FieldName;
            ReturnValue.CompetitorAssigned.Tag = LocalReturnValue.CompetitorAssigned.Tag;
            
            // PartnerAssigned forwards OptionListExclusive alongside OptionListDefined, but the
            // method never checks Value against any option list.
            ReturnValue.PartnerAssigned.MustBeUserOrGroupKey = LocalReturnValue.PartnerAssigned.MustBeUserOrGroupKey;
            ReturnValue.PartnerAssigned.MustBeUserKey = LocalReturnValue.PartnerAssigned.MustBeUserKey;
            ReturnValue.PartnerAssigned.MaximumCharacters = LocalReturnValue.PartnerAssigned.MaximumCharacters;
            ReturnValue.PartnerAssigned.MinimumCharacters = LocalReturnValue.PartnerAssigned.MinimumCharacters;
            ReturnValue.PartnerAssigned.Value = LocalReturnValue.PartnerAssigned.Value;
            ReturnValue.PartnerAssigned.Key = LocalReturnValue.PartnerAssigned.Key;
            ReturnValue.PartnerAssigned.OptionListDefined = LocalReturnValue.PartnerAssigned.OptionListDefined;
            ReturnValue.PartnerAssigned.OptionListExclusive = LocalReturnValue.PartnerAssigned.OptionListExclusive;
            ReturnValue.PartnerAssigned.Mandatory = LocalReturnValue.PartnerAssigned.Mandatory;
            ReturnValue.PartnerAssigned.OptionListId = LocalReturnValue.PartnerAssigned.OptionListId;
            ReturnValue.PartnerAssigned.ResourceId = LocalReturnValue.PartnerAssigned.ResourceId;
            ReturnValue.PartnerAssigned.Modifiable = LocalReturnValue.PartnerAssigned.Modifiable;
            ReturnValue.PartnerAssigned.FieldLabel = LocalReturnValue.PartnerAssigned.FieldLabel;
            ReturnValue.PartnerAssigned.FieldName = LocalReturnValue.PartnerAssigned.FieldName;
            ReturnValue.PartnerAssigned.Tag = LocalReturnValue.PartnerAssigned.Tag;

            // Category and Product use the value-range shape, while CategoryName and ProductName,
            // copied next, use the character-range shape. The two halves of each pair are copied
            // separately and not reconciled here.
            ReturnValue.Category.Value = LocalReturnValue.Category.Value;
            ReturnValue.Category.MaximumValue = LocalReturnValue.Category.MaximumValue;
            ReturnValue.Category.MinimumValue = LocalReturnValue.Category.MinimumValue;
            ReturnValue.Category.Key = LocalReturnValue.Category.Key;
            ReturnValue.Category.OptionListDefined = LocalReturnValue.Category.OptionListDefined;
            ReturnValue.Category.OptionListExclusive = LocalReturnValue.Category.OptionListExclusive;
            ReturnValue.Category.Mandatory = LocalReturnValue.Category.Mandatory;
            ReturnValue.Category.OptionListId = LocalReturnValue.Category.OptionListId;
            ReturnValue.Category.ResourceId = LocalReturnValue.Category.ResourceId;
            ReturnValue.Category.Modifiable = LocalReturnValue.Category.Modifiable;
            ReturnValue.Category.FieldLabel = LocalReturnValue.Category.FieldLabel;
            ReturnValue.Category.FieldName = LocalReturnValue.Category.FieldName;
            ReturnValue.Category.Tag = LocalReturnValue.Category.Tag;
            
            // Product follows the same thirteen-member value-range pattern as Category, with Value
            // copied before its two bounds.
            ReturnValue.Product.Value = LocalReturnValue.Product.Value;
            ReturnValue.Product.MaximumValue = LocalReturnValue.Product.MaximumValue;
            ReturnValue.Product.MinimumValue = LocalReturnValue.Product.MinimumValue;
            ReturnValue.Product.Key = LocalReturnValue.Product.Key;
            ReturnValue.Product.OptionListDefined = LocalReturnValue.Product.OptionListDefined;
            ReturnValue.Product.OptionListExclusive = LocalReturnValue.Product.OptionListExclusive;
            ReturnValue.Product.Mandatory = LocalReturnValue.Product.Mandatory;
            ReturnValue.Product.OptionListId = LocalReturnValue.Product.OptionListId;
            ReturnValue.Product.ResourceId = LocalReturnValue.Product.ResourceId;
            ReturnValue.Product.Modifiable = LocalReturnValue.Product.Modifiable;
            ReturnValue.Product.FieldLabel = LocalReturnValue.Product.FieldLabel;
            ReturnValue.Product.FieldName = LocalReturnValue.Product.FieldName;
            ReturnValue.Product.Tag = LocalReturnValue.Product.Tag;
            
            // ProductName and CategoryName are the last two descriptors. After them, only the two
            // top-level keys remain.
            ReturnValue.ProductName.MustBeUserOrGroupKey = LocalReturnValue.ProductName.MustBeUserOrGroupKey;
            ReturnValue.ProductName.MustBeUserKey = LocalReturnValue.ProductName.MustBeUserKey;
            ReturnValue.ProductName.MaximumCharacters = LocalReturnValue.ProductName.MaximumCharacters;
            ReturnValue.ProductName.MinimumCharacters = LocalReturnValue.ProductName.MinimumCharacters;
            ReturnValue.ProductName.Value = LocalReturnValue.ProductName.Value;
            ReturnValue.ProductName.Key = LocalReturnValue.ProductName.Key;
            ReturnValue.ProductName.OptionListDefined = LocalReturnValue.ProductName.OptionListDefined;
            ReturnValue.ProductName.OptionListExclusive = LocalReturnValue.ProductName.OptionListExclusive;
            ReturnValue.ProductName.Mandatory = LocalReturnValue.ProductName.Mandatory;
            ReturnValue.ProductName.OptionListId = LocalReturnValue.ProductName.OptionListId;
            ReturnValue.ProductName.ResourceId = LocalReturnValue.ProductName.ResourceId;
            ReturnValue.ProductName.Modifiable = LocalReturnValue.ProductName.Modifiable;
            ReturnValue.ProductName.FieldLabel = LocalReturnValue.ProductName.FieldLabel;
            ReturnValue.ProductName.FieldName = LocalReturnValue.ProductName.FieldName;
            ReturnValue.ProductName.Tag = LocalReturnValue.ProductName.Tag;
            
            ReturnValue.CategoryName.MustBeUserOrGroupKey = LocalReturnValue.CategoryName.MustBeUserOrGroupKey;
            ReturnValue.CategoryName.MustBeUserKey = LocalReturnValue.CategoryName.MustBeUserKey;
            ReturnValue.CategoryName.MaximumCharacters = LocalReturnValue.CategoryName.MaximumCharacters;
            ReturnValue.CategoryName.MinimumCharacters = LocalReturnValue.CategoryName.MinimumCharacters;
            ReturnValue.CategoryName.Value = LocalReturnValue.CategoryName.Value;
            ReturnValue.CategoryName.Key = LocalReturnValue.CategoryName.Key;
            ReturnValue.CategoryName.OptionListDefined = LocalReturnValue.CategoryName.OptionListDefined;
            ReturnValue.CategoryName.OptionListExclusive = LocalReturnValue.CategoryName.OptionListExclusive;
            ReturnValue.CategoryName.Mandatory = LocalReturnValue.CategoryName.Mandatory;
            ReturnValue.CategoryName.OptionListId = LocalReturnValue.CategoryName.OptionListId;
            ReturnValue.CategoryName.ResourceId = LocalReturnValue.CategoryName.ResourceId;
            ReturnValue.CategoryName.Modifiable = LocalReturnValue.CategoryName.Modifiable;
            ReturnValue.CategoryName.FieldLabel = LocalReturnValue.CategoryName.FieldLabel;
            ReturnValue.CategoryName.FieldName = LocalReturnValue.CategoryName.FieldName;
            ReturnValue.CategoryName.Tag = LocalReturnValue.CategoryName.Tag;
            
            // ParentKey and Key are plain members of the entry rather than descriptors, so each
            // takes a single assignment. Because they are copied last, an MxException in any
            // earlier setter leaves them at whatever the constructor set.
            ReturnValue.ParentKey = LocalReturnValue.ParentKey; 
            ReturnValue.Key = LocalReturnValue.Key;
            
        }
        catch (MxException e)
        {
            // Reached only for MxException; other exception types pass through without setting
            // errMsg. ReturnValue is left as it stood when the exception arose. That is the
            // caller's object if the failure came before the new entry was built, or a partly
            // filled new entry if it came during the copy.
            bReturnValue = false; 
            
            // A new ErrorMessage is created only on this path, so a non-null errMsg always comes
            // with a false result.
            errMsg = new ErrorMessage();

            // Detail and Message are taken from the exception's own ErrorDetail and ErrorMessage
            // members. Nothing else from the exception, such as a stack trace or an inner
            // exception, is passed on to the caller.
            errMsg.Detail = e.ErrorDetail;
            errMsg.Message = e.ErrorMessage;
        }        
        
        // This is the single exit point. By now errMsg has been assigned on every path that
        // reaches here, and ReturnValue holds either the caller's object or the entry built above.
        return bReturnValue;        
    }
}
