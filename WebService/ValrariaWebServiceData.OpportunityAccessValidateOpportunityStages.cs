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
            bool bSuccess = true;
            errMsg = null;

            try
            {
                AddressBookMaster oMxMaster = GetAddressBookMaster();

                //  Create Opportunity access object
                OpportunityAccess opportunityAccess = oMxMaster.CreateOpportunityAccess(sLoginString);
                // Field labels are not loaded here, so FieldLabel on the returned fields holds
                // whatever the data layer sets without them.
                opportunityAccess.PopulateFieldLabels = false;

                //  Construct Opportunity Stage list
                OpportunityStageList xoList = new OpportunityStageList();
                // A null oList throws NullReferenceException, which the MxException handler below
                // does not catch, so it leaves the method instead of becoming an error message. An
                // empty array validates an empty list.
                foreach (OpportunityStage stage in oList)
                {
                    int nIndex = 0;
                    // Add returns the position of the new stage, and every assignment below goes
                    // through that index.
                    nIndex = xoList.Add(new Valraria.Data.OpportunityStage());
                    // A null or empty key leaves the new stage with the key it was created with
                    // rather than resetting it to an empty key.
                    if (stage.Key != null && stage.Key.Length > 0) xoList[nIndex].ResetKey(stage.Key);
                    // Only fields the data layer reports as modifiable are written, so a read-only
                    // field keeps its default value whatever the caller sent.
                    if (xoList[nIndex].Name.Modifiable)
                    {
                        // A null Name leaves the default name in place, while the Tag is copied
                        // even when null. From, To, Order and IsSystemStage values are copied
                        // without a null check.
                        if (stage.Name.Value != null) xoList[nIndex].Name.Value = stage.Name.Value;
                        xoList[nIndex].Name.Tag = stage.Name.Tag;
                    }
                    if (xoList[nIndex].From.Modifiable)
                    {
                        xoList[nIndex].From.Value = stage.From.Value;
                        xoList[nIndex].From.Tag = stage.From.Tag;
                    }
                    if (xoList[nIndex].To.Modifiable)
                    {
                        xoList[nIndex].To.Value = stage.To.Value;
                        xoList[nIndex].To.Tag = stage.To.Tag;
                    }
                    if (xoList[nIndex].Order.Modifiable)
                    {
                        xoList[nIndex].Order.Value = stage.Order.Value;
                        xoList[nIndex].Order.Tag = stage.Order.Tag;
                    }
                    if (xoList[nIndex].IsSystemStage.Modifiable)
                    {
                        xoList[nIndex].IsSystemStage.Value = stage.IsSystemStage.Value;
                        xoList[nIndex].IsSystemStage.Tag = stage.IsSystemStage.Tag;
                    }
                }

                //  Validate opportunity stage list
                opportunityAccess.ValidateOpportunityStages(xoList, ref bStagesTableIncomplete);

                // Index into oList in step with enumeration of xoList, so results line up with the
                // submitted order only while the data layer keeps the order in which stages were
                // added.
                int i = 0;
                foreach (Valraria.Data.OpportunityStage stage in xoList)
                {
                    // Each submitted element is replaced by a new OpportunityStage, so the caller
                    // gets back only what is copied below, not the fields it sent. The write by
                    // index assumes the validated list has no more entries than oList; an extra
                    // entry would overrun the array.
                    oList[i] = new OpportunityStage();
                    //  Transfer field values to simple field type array
                    oList[i].Name.Modifiable = stage.Name.Modifiable;
                    oList[i].Name.MustBeUserOrGroupKey = stage.Name.MustBeUserOrGroupKey;
                    oList[i].Name.MustBeUserKey = stage.Name.MustBeUserKey;
                    oList[i].Name.MaximumCharacters = stage.Name.MaximumCharacters;
                    oList[i].Name.MinimumCharacters = stage.Name.MinimumCharacters;
                    oList[i].Name.Value = stage.Name.Value;
                    oList[i].Name.Key = stage.Name.Key;
                    oList[i].Name.OptionListDefined = stage.Name.OptionListDefined;
                    oList[i].Name.OptionListExclusive = stage.Name.OptionListExclusive;
                    oList[i].Name.Mandatory = stage.Name.Mandatory;
                    oList[i].Name.OptionListId = stage.Name.OptionListId;
                    oList[i].Name.ResourceId = stage.Name.ResourceId;
                    oList[i].Name.FieldLabel = stage.Name.FieldLabel;
                    oList[i].Name.FieldName = stage.Name.FieldName;
                    oList[i].Name.Tag = stage.Name.Tag;
                    oList[i].From.Modifiable = stage.From.Modifiable;
                    oList[i].From.Value = stage.From.Value;
                    oList[i].From.MaximumValue = stage.From.MaximumValue;
                    oList[i].From.MinimumValue = stage.From.MinimumValue;
                    oList[i].From.Key = stage.From.Key;
                    oList[i].From.OptionListDefined = stage.From.OptionListDefined;
                    oList[i].From.OptionListExclusive = stage.From.OptionListExclusive;
                    oList[i].From.Mandatory = stage.From.Mandatory;
                    oList[i].From.OptionListId = stage.From.OptionListId;
                    oList[i].From.ResourceId = stage.From.ResourceId;
                    oList[i].From.FieldLabel = stage.From.FieldLabel;
                    oList[i].From.FieldName = stage.From.FieldName;
                    oList[i].From.Tag = stage.From.Tag;
                    oList[i].To.Modifiable = stage.To.Modifiable;
                    oList[i].To.Value = stage.To.Value;
                    oList[i].To.MaximumValue = stage.To.MaximumValue;
                    oList[i].To.MinimumValue = stage.To.MinimumValue;
                    oList[i].To.Key = stage.To.Key;
                    oList[i].To.OptionListDefined = stage.To.OptionListDefined;
                    oList[i].To.OptionListExclusive = stage.To.OptionListExclusive;
                    oList[i].To.Mandatory = stage.To.Mandatory;
                    oList[i].To.OptionListId = stage.To.OptionListId;
                    oList[i].To.ResourceId = stage.To.ResourceId;
                    oList[i].To.FieldLabel = stage.To.FieldLabel;
                    oList[i].To.FieldName = stage.To.FieldName;
                    oList[i].To.Tag = stage.To.Tag;
                    oList[i].Order.Modifiable = stage.Order.Modifiable;
                    oList[i].Order.Value = stage.Order.Value;
                    oList[i].Order.MaximumValue = stage.Order.MaximumValue;
                    oList[i].Order.MinimumValue = stage.Order.MinimumValue;
                    oList[i].Order.Key = stage.Order.Key;
                    oList[i].Order.OptionListDefined = stage.Order.OptionListDefined;
                    oList[i].Order.OptionListExclusive = stage.Order.OptionListExclusive;
                    oList[i].Order.Mandatory = stage.Order.Mandatory;
                    oList[i].Order.OptionListId = stage.Order.OptionListId;
                    oList[i].Order.ResourceId = stage.Order.ResourceId;
                    oList[i].Order.FieldLabel = stage.Order.FieldLabel;
                    oList[i].Order.FieldName = stage.Order.FieldName;
                    oList[i].Order.Tag = stage.Order.Tag;
                    // IsSystemStage has no minimum or maximum to copy, unlike From, To and Order.
                    oList[i].IsSystemStage.Value = stage.IsSystemStage.Value;
                    oList[i].IsSystemStage.Key = stage.IsSystemStage.Key;
                    oList[i].IsSystemStage.OptionListDefined = stage.IsSystemStage.OptionListDefined;
                    oList[i].IsSystemStage.OptionListExclusive = stage.IsSystemStage.OptionListExclusive;
                    oList[i].IsSystemStage.Mandatory = stage.IsSystemStage.Mandatory;
                    oList[i].IsSystemStage.OptionListId = stage.IsSystemStage.OptionListId;
                    oList[i].IsSystemStage.ResourceId = stage.IsSystemStage.ResourceId;
                    oList[i].IsSystemStage.Modifiable = stage.IsSystemStage.Modifiable;
                    oList[i].IsSystemStage.FieldLabel = stage.IsSystemStage.FieldLabel;
                    oList[i].IsSystemStage.FieldName = stage.IsSystemStage.FieldName;
                    oList[i].IsSystemStage.Tag = stage.IsSystemStage.Tag;
                    // IsOverlapping is set by validation and has no input counterpart, so it
                    // reaches the caller only through this copy.
                    oList[i].IsOverlapping = stage.IsOverlapping;
                    oList[i].Key = stage.Key;
                    ++i;
                }
            }
            catch (MxException x)
            {
                // Only MxException is turned into a false result with an error message. Any other
                // exception propagates to the web service runtime. Stages already rewritten in
                // oList before the failure stay as they are.
                bSuccess = false;
                errMsg = new ErrorMessage();
                errMsg.Detail = x.ErrorDetail;
                errMsg.Message = x.ErrorMessage;
            }

            // True means validation ran without an MxException. The per-field outcome and
            // bStagesTableIncomplete travel back through the ref parameters.
            return bSuccess;
        }
        #endregion
    }

