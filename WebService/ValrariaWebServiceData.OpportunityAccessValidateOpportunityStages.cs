/*
 * Validates a client's opportunity stages through the data layer and returns the result in the
 * same array. The caller's stages are copied into an OpportunityStageList, the opportunity access
 * object validates that list, and each validated stage is copied back over the caller's array slot
 * by slot. bStagesTableIncomplete goes by reference straight into the validation call, so the
 * caller gets back whatever value it ends with. An MxException becomes a false return plus an
 * ErrorMessage; any other exception reaches the caller.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Xml.XPath;
using Valraria.Data;

    public partial class ValrariaWebServiceData : System.Web.Services.WebService
    {
        #region Opportunity

        /// <summary>
        /// Validates the specified Opportunity Stages
        /// </summary>
        /// <param name="sLoginString">Valid login string for a MaxAccess object i.e. provided by server stub</param>
        /// <param name="oList">List of Opportunity Stage being validated</param>
        /// <param name="errMsg">Error message when function fails</param>
        [WebMethod]
        public bool OpportunityAccessValidateOpportunityStages(string sLoginString, ref OpportunityStage[] oList, ref bool bStagesTableIncomplete, out ErrorMessage errMsg)
        {
            // Only the MxException handler sets this to false, so any path that finishes the try
            // block reports success.
            bool bSuccess = true;
            // errMsg is an out parameter and must be assigned on every path; null means the call
            // succeeded.
            errMsg = null;

            try
            {
                // The access object is created from the caller's login string before any stage is
                // copied, so a failing login ends the call before oList is touched.
                AddressBookMaster oMxMaster = GetAddressBookMaster();

                //  Create Opportunity access object
                OpportunityAccess opportunityAccess = oMxMaster.CreateOpportunityAccess(sLoginString);
                opportunityAccess.PopulateFieldLabels = false;

                //  Construct Opportunity Stage list
                OpportunityStageList xoList = new OpportunityStageList();
                // A null oList throws here, outside what the MxException handler catches, so it
                // reaches the caller instead of becoming an ErrorMessage.
                foreach (OpportunityStage o in oList)
                {
                    int nIndex = 0;
                    // Add returns the position of the new stage, so xoList gets one data-layer
                    // stage per input stage, in input order.
                    nIndex = xoList.Add(new Valraria.Data.OpportunityStage());
                    // The key is only reset when it is non-empty; a null or empty key leaves the
                    // new stage with the key it was created with.
                    if (o.Key != null && o.Key.Length > 0) xoList[nIndex].ResetKey(o.Key);
                    // Each field is copied only if the new stage marks it Modifiable; otherwise
                    // the client's value and tag are ignored and the data-layer default stays.
                    if (xoList[nIndex].Name.Modifiable)
                    {
                        // A null name leaves the default name in place, but the tag is still
                        // copied.
                        if (o.Name.Value != null) xoList[nIndex].Name.Value = o.Name.Value;
                        xoList[nIndex].Name.Tag = o.Name.Tag;
                    }
                    if (xoList[nIndex].From.Modifiable)
                    {
                        xoList[nIndex].From.Value = o.From.Value;
                        xoList[nIndex].From.Tag = o.From.Tag;
                    }
                    if (xoList[nIndex].To.Modifiable)
                    {
                        xoList[nIndex].To.Value = o.To.Value;
                        xoList[nIndex].To.Tag = o.To.Tag;
                    }
                    if (xoList[nIndex].Order.Modifiable)
                    {
                        xoList[nIndex].Order.Value = o.Order.Value;
                        xoList[nIndex].Order.Tag = o.Order.Tag;
                    }
                    if (xoList[nIndex].IsSystemStage.Modifiable)
                    {
                        xoList[nIndex].IsSystemStage.Value = o.IsSystemStage.Value;
                        xoList[nIndex].IsSystemStage.Tag = o.IsSystemStage.Tag;
                    }
                }

                //  Validate opportunity stage list
                opportunityAccess.ValidateOpportunityStages(xoList, ref bStagesTableIncomplete);

                // The write-back walks xoList and fills oList at the same position, so it needs
                // xoList to hold no more stages than oList; a longer list would throw
                // IndexOutOfRangeException, which is not handled here.
                int i = 0;
                foreach (Valraria.Data.OpportunityStage o in xoList)
                {
                    // Each slot gets a new object, so the caller's original stage objects are
                    // replaced, and any member not copied below keeps the OpportunityStage
                    // default.
                    oList[i] = new OpportunityStage();
                    //  Transfer field values to simple field type array
                    oList[i].Name.Modifiable = o.Name.Modifiable;
                    oList[i].Name.MustBeUserOrGroupKey = o.Name.MustBeUserOrGroupKey;
                    oList[i].Name.MustBeUserKey = o.Name.MustBeUserKey;
                    oList[i].Name.MaximumCharacters = o.Name.MaximumCharacters;
                    oList[i].Name.MinimumCharacters = o.Name.MinimumCharacters;
                    oList[i].Name.Value = o.Name.Value;
                    oList[i].Name.Key = o.Name.Key;
                    oList[i].Name.OptionListDefined = o.Name.OptionListDefined;
                    oList[i].Name.OptionListExclusive = o.Name.OptionListExclusive;
                    oList[i].Name.Mandatory = o.Name.Mandatory;
                    oList[i].Name.OptionListId = o.Name.OptionListId;
                    oList[i].Name.ResourceId = o.Name.ResourceId;
                    oList[i].Name.FieldLabel = o.Name.FieldLabel;
                    oList[i].Name.FieldName = o.Name.FieldName;
                    oList[i].Name.Tag = o.Name.Tag;
                    // From, To and Order share one shape of copy with minimum and maximum values,
                    // where Name carries character limits and key-type flags instead.
                    oList[i].From.Modifiable = o.From.Modifiable;
                    oList[i].From.Value = o.From.Value;
                    oList[i].From.MaximumValue = o.From.MaximumValue;
                    oList[i].From.MinimumValue = o.From.MinimumValue;
                    oList[i].From.Key = o.From.Key;
                    oList[i].From.OptionListDefined = o.From.OptionListDefined;
                    oList[i].From.OptionListExclusive = o.From.OptionListExclusive;
                    oList[i].From.Mandatory = o.From.Mandatory;
                    oList[i].From.OptionListId = o.From.OptionListId;
                    oList[i].From.ResourceId = o.From.ResourceId;
                    oList[i].From.FieldLabel = o.From.FieldLabel;
                    oList[i].From.FieldName = o.From.FieldName;
                    oList[i].From.Tag = o.From.Tag;
                    oList[i].To.Modifiable = o.To.Modifiable;
                    oList[i].To.Value = o.To.Value;
                    oList[i].To.MaximumValue = o.To.MaximumValue;
                    oList[i].To.MinimumValue = o.To.MinimumValue;
                    oList[i].To.Key = o.To.Key;
                    oList[i].To.OptionListDefined = o.To.OptionListDefined;
                    oList[i].To.OptionListExclusive = o.To.OptionListExclusive;
                    oList[i].To.Mandatory = o.To.Mandatory;
                    oList[i].To.OptionListId = o.To.OptionListId;
                    oList[i].To.ResourceId = o.To.ResourceId;
                    oList[i].To.FieldLabel = o.To.FieldLabel;
                    oList[i].To.FieldName = o.To.FieldName;
                    oList[i].To.Tag = o.To.Tag;
                    oList[i].Order.Modifiable = o.Order.Modifiable;
                    oList[i].Order.Value = o.Order.Value;
                    oList[i].Order.MaximumValue = o.Order.MaximumValue;
                    oList[i].Order.MinimumValue = o.Order.MinimumValue;
                    oList[i].Order.Key = o.Order.Key;
                    oList[i].Order.OptionListDefined = o.Order.OptionListDefined;
                    oList[i].Order.OptionListExclusive = o.Order.OptionListExclusive;
                    oList[i].Order.Mandatory = o.Order.Mandatory;
                    oList[i].Order.OptionListId = o.Order.OptionListId;
                    oList[i].Order.ResourceId = o.Order.ResourceId;
                    oList[i].Order.FieldLabel = o.Order.FieldLabel;
                    oList[i].Order.FieldName = o.Order.FieldName;
                    oList[i].Order.Tag = o.Order.Tag;
                    // IsSystemStage gets no minimum or maximum value, and its Modifiable flag is
                    // copied partway down instead of first.
                    oList[i].IsSystemStage.Value = o.IsSystemStage.Value;
                    oList[i].IsSystemStage.Key = o.IsSystemStage.Key;
                    oList[i].IsSystemStage.OptionListDefined = o.IsSystemStage.OptionListDefined;
                    oList[i].IsSystemStage.OptionListExclusive = o.IsSystemStage.OptionListExclusive;
                    oList[i].IsSystemStage.Mandatory = o.IsSystemStage.Mandatory;
                    oList[i].IsSystemStage.OptionListId = o.IsSystemStage.OptionListId;
                    oList[i].IsSystemStage.ResourceId = o.IsSystemStage.ResourceId;
                    oList[i].IsSystemStage.Modifiable = o.IsSystemStage.Modifiable;
                    oList[i].IsSystemStage.FieldLabel = o.IsSystemStage.FieldLabel;
                    oList[i].IsSystemStage.FieldName = o.IsSystemStage.FieldName;
                    oList[i].IsSystemStage.Tag = o.IsSystemStage.Tag;
                    // IsOverlapping and Key belong to the stage itself rather than to one of its
                    // fields.
                    oList[i].IsOverlapping = o.IsOverlapping;
                    oList[i].Key = o.Key;
                    ++i;
                }
            }
            catch (MxException x)
            {
                // If the exception is thrown before the write-back loop, oList comes back exactly
                // as the caller sent it.
                bSuccess = false;
                errMsg = new ErrorMessage();
                // Both the detail and the message of the data-layer exception are passed to the
                // client unchanged.
                errMsg.Detail = x.ErrorDetail;
                errMsg.Message = x.ErrorMessage;
            }

            // False here always comes with a non-null errMsg, and true always comes with a null
            // one.
            return bSuccess;
        }
        #endregion
    }

