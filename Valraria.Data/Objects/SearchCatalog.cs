namespace Valraria.Data
{
    public class SearchCatalog : MxAbObject
    {
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxString Name = new MxString();
        public string DisplayName;
        public MxInteger MaximumNumberOfRecords = new MxInteger();
        public MxInteger ModifyCurrentListOption = new MxInteger();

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
        public MxBoolean PropertyOpportunityNew = new MxBoolean();
        public MxBoolean PropertyOpportunityInProgress = new MxBoolean();
        public MxBoolean PropertyOpportunityWon = new MxBoolean();
        public MxBoolean PropertyOpportunityLost = new MxBoolean();
        public MxBoolean PropertyOpportunityAbandoned = new MxBoolean();
        public MxBoolean PropertyOpportunitySuspended = new MxBoolean();

        public MxBoolean PropertyCSCaseOr = new MxBoolean();
        public MxBoolean PropertyCSCasePromptValues = new MxBoolean();

        public SearchCatalog()
        {
            Owner.MustBeUserKey = true;
            ReadAccess.MustBeUserOrGroupKey = true;
            Name.Mandatory = true;
        }

        /// <summary>
        /// A new catalog of the type that the key of a stored one names; there is one type of
        /// search catalog, so any key (or none) gives a plain one.
        /// </summary>
        public SearchCatalog(string sKeyToSpecifyType) : this()
        {
        }
    }
}
