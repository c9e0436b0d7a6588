using System;

namespace Valraria.Data
{
    // What the External portal's opportunity basic-info tab calls that the service did not.

    public partial class Opportunity
    {
        /// <summary>
        /// A new opportunity of the entry of the key, with no default values.
        /// </summary>
        public Opportunity(string sParentKey) : this(sParentKey, null)
        {
        }
    }

    public partial class OpportunityAccess
    {
        /// <summary>
        /// With a strategy that has steps, the steps schedule the opportunity: its start and
        /// close dates, its cost and its probability of closing follow the strategy and can't be
        /// changed by hand. Without steps (or without a strategy) they can.
        /// </summary>
        public void AdjustFieldModifiabilityForStepCount(ref Opportunity pOpportunity, OpportunityStrategy pStrategy)
        {
            SetStepFieldsModifiable(pOpportunity, pStrategy == null || pStrategy.Steps.Count == 0);
        }

        /// <summary>
        /// As above, for the stored strategy of the key (none when the key is empty).
        /// </summary>
        public void AdjustFieldModifiabilityForStepCount(ref Opportunity pOpportunity, string sStrategyKey)
        {
            SetStepFieldsModifiable(pOpportunity, string.IsNullOrEmpty(sStrategyKey) || ReadOpportunityStepCount(sStrategyKey) == 0);
        }

        /// <summary>
        /// As above, for the strategy the opportunity names.
        /// </summary>
        public void AdjustFieldModifiabilityForStepCount(ref Opportunity pOpportunity)
        {
            AdjustFieldModifiabilityForStepCount(ref pOpportunity, pOpportunity.Strategy.Value);
        }

        private static void SetStepFieldsModifiable(Opportunity opportunity, bool modifiable)
        {
            opportunity.StartDate.Modifiable = modifiable;
            opportunity.CloseDate.Modifiable = modifiable;
            opportunity.Cost.Modifiable = modifiable;
            opportunity.ProbabilityClosing.Modifiable = modifiable;
        }

        public void AddCompetitorLink(Opportunity pOpportunity, string sCompetitorKey, bool bReplace, string sDescription)
        {
            AddCompetitorLink(pOpportunity.Key, sCompetitorKey, bReplace, sDescription);
        }

        public void AddCompetitorLink(Opportunity pOpportunity, AbEntry pCompetitor, bool bReplace, string sDescription)
        {
            AddCompetitorLink(pOpportunity.Key, pCompetitor.Key, bReplace, sDescription);
        }

        public void AddPartnerLink(Opportunity pOpportunity, string sPartnerKey, bool bReplace, string sDescription)
        {
            AddPartnerLink(pOpportunity.Key, sPartnerKey, bReplace, sDescription);
        }

        public void DeleteCompetitorLink(Opportunity pOpportunity, string sCompetitorKey)
        {
            DeleteCompetitorLink(pOpportunity.Key, sCompetitorKey);
        }

        public void DeleteCompetitorLink(Opportunity pOpportunity, AbEntry pCompetitor)
        {
            DeleteCompetitorLink(pOpportunity.Key, pCompetitor.Key);
        }

        public void DeletePartnerLink(Opportunity pOpportunity, string sPartnerKey)
        {
            DeletePartnerLink(pOpportunity.Key, sPartnerKey);
        }
    }

    /// <summary>A record of the address book could not be stored (its detail tells why).</summary>
    public class MxMaAccessUpdateException : MxException
    {
        public MxMaAccessUpdateException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }
}
