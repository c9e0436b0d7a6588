/// <summary>
/// Saved search with owner, read access, name and display name, a record cap and current-list
/// option, and groups of boolean properties for address book entries, opportunities and CS cases,
/// all wrappers except DisplayName.
/// </summary>
public class SearchCatalog : MxAbObject
{
    public MxString Owner = new MxString();
    public MxString ReadAccess = new MxString();
    public MxString Name = new MxString();
    public string DisplayName;
    public MxInteger MaximumNumberOfRecords = new MxInteger();
    public MxInteger ModifyCurrentListOption = new MxInteger();

    /// <summary>
    /// Each group opens with the same Or and PromptValues pair, followed by the kind-specific
    /// flags.
    /// </summary>
    public MxBoolean PropertyAbEntryOr = new MxBoolean();
    public MxBoolean PropertyAbEntryPromptValues = new MxBoolean();
    public MxBoolean PropertyAbEntryContact = new MxBoolean();
    public MxBoolean PropertyAbEntryIndividual = new MxBoolean();
    public MxBoolean PropertyAbEntryCompany = new MxBoolean();
    public MxBoolean PropertyAbEntryNotLeadsOnly = new MxBoolean();
    public MxBoolean PropertyAbEntryLeadsOnly = new MxBoolean();
    public MxBoolean PropertyAbEntryMyLeadsOnly = new MxBoolean();

    public MxBoolean PropertyOpportunityOr = new MxBoolean();
    public MxBoolean PropertyOpportunityPromptValues = new MxBoolean();
    /// <summary>
    /// One MxBoolean per opportunity status: New, InProgress, Won, Lost, Abandoned and Suspended.
    /// </summary>
    public MxBoolean PropertyOpportunityNew = new MxBoolean();
    public MxBoolean PropertyOpportunityInProgress = new MxBoolean();
    public MxBoolean PropertyOpportunityWon = new MxBoolean();
    public MxBoolean PropertyOpportunityLost = new MxBoolean();
    public MxBoolean PropertyOpportunityAbandoned = new MxBoolean();
    public MxBoolean PropertyOpportunitySuspended = new MxBoolean();

    /// <summary>
    /// The CS case group has only the shared pair.
    /// </summary>
    public MxBoolean PropertyCSCaseOr = new MxBoolean();
    public MxBoolean PropertyCSCasePromptValues = new MxBoolean();
}
