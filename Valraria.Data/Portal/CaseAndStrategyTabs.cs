using System;
using System.Collections.Generic;

// What the Employee portal's case basic-info tab and strategy dialogs call that the rest of
// the library doesn't have.
namespace Valraria.Data
{
    public partial class OpportunityActivity
    {
        /// <summary>
        /// The reminder, lead time and priority that the activity's task gets when its strategy is
        /// scheduled.
        /// </summary>
        public MxInteger Alarm = new MxInteger();
        public MxInteger LeadMinutes = new MxInteger();
        public MxString Priority = new MxString();
    }

    public partial class OpportunityAccess
    {
        /// <summary>
        /// Makes the strategy one with all its elements (steps with their activities and follow-up
        /// tasks, roles, success factors): a stored strategy that was not read through an access
        /// (so has none of them) is replaced by the stored one read complete; one that was read
        /// complete, or a new one, is kept with the changes made to it and is saved through this
        /// access.
        /// </summary>
        public void RetrieveCachedStrategyElements(ref OpportunityStrategy strategy)
        {
            if (strategy == null)
                throw new MxException("No strategy was given.", "RetrieveCachedStrategyElements needs a strategy.");
            if (strategy.access == null && !string.IsNullOrEmpty(strategy.Key))
                strategy = Complete(ReadStrategy(strategy.Key));
            strategy.access = this;
        }
    }

    public partial class CSCase
    {
        /// <summary>
        /// The longest text each text field of the case takes: the description 32000 characters,
        /// the others 255.
        /// </summary>
        private void SetTextLengths()
        {
            foreach (KeyValuePair<string, MxField> field in Fields())
                if (field.Value is MxString)
                    ((MxString)field.Value).MaximumCharacters = 255;
            Description.MaximumCharacters = 32000;
        }
    }

    public partial class CSCaseAccess
    {
        /// <summary>
        /// Saves a stored case as Update(oCase) does, with the names of its product and category:
        /// those given replace the case's; empty ones clear them only when bClearEmptyNames is set.
        /// </summary>
        public void Update(CSCase oCase, string sProductDesc, string sCategoryDesc, bool bClearEmptyNames)
        {
            if (oCase == null)
                throw new MxException("No case was given.", "Update needs a case.");
            if (!string.IsNullOrEmpty(sProductDesc) || bClearEmptyNames)
                oCase.ProductName.Value = sProductDesc ?? "";
            if (!string.IsNullOrEmpty(sCategoryDesc) || bClearEmptyNames)
                oCase.CategoryName.Value = sCategoryDesc ?? "";
            Update(oCase);
        }
    }
}
