namespace Valraria.Data
{
    public class SearchCatalog : MxAbObject
    {
        public MxString Owner = new MxString();
        public MxString ReadAccess = new MxString();
        public MxString Name = new MxString();
        public string DisplayName;
        public string RecordKind; // the kind of record it is kept for; none: every kind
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
        /// A new catalog for the kind of record that a new record's key tells (new AbEntry().Key,
        /// new CSCase().Key, …); with any other key (or none), for every kind.
        /// </summary>
        public SearchCatalog(string sKeyToSpecifyType) : this()
        {
            System.Type kind = MxKey.NewKindOf(sKeyToSpecifyType);
            RecordKind = kind == null ? null : kind.Name;
        }
    }
}
