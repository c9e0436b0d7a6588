/*
 * Three web methods expose calls into the AddressBookMaster data layer through one shared pattern.
 * A success flag starts true and errMsg starts null, the work runs inside a try, and an
 * MxException becomes an ErrorMessage with success set to false; exceptions of any other type are
 * not caught and propagate to the caller. Two methods get an AddressBookMaster from
 * GetAddressBookMaster, create an access object from the login string, turn off field-label
 * population, then copy values property by property between data-layer objects and the service's
 * own types. Callers should check the returned bool before trusting any ref output.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Creates an address-book database through the static AddressBookMaster.CreateAddressBookDB,
    /// with no access object or login string involved, and hands back its string result through
    /// ReturnValue. Because ReturnValue is ref, a failing call leaves the caller's original string
    /// in place rather than clearing it.
    /// </summary>
    [WebMethod]
    public bool AddressBookMasterCreateAddressBookDB(string addressBookName, string dbName, string dbServer, string dbCollation, string dbUser, string password, ref string ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        // errMsg is an out parameter, so it must be assigned on every path; null here is what
        // tells the caller that no error occurred.
        errMsg = null;
        try
        {
            ReturnValue = AddressBookMaster.CreateAddressBookDB(addressBookName, dbName, dbServer, dbCollation, dbUser, password);
        }
        catch (MxException exception)
        {
            // Only MxException is turned into an error message, and its ErrorDetail and
            // ErrorMessage are carried across unchanged.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Updates one opportunity stage and writes the resulting state back into pStage, so the same
    /// object travels in as the request and out as the answer. Incoming values are applied only
    /// where the fresh data-layer stage reports a field as Modifiable, and the copy-back afterwards
    /// overwrites every property of pStage.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessUpdateOpportunityStage(string sLoginString, ref OpportunityStage pStage, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addrBookManager = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = addrBookManager.CreateOpportunityAccess(sLoginString);
            opportunityAccess.PopulateFieldLabels = false;
            // A new stage is built here rather than loaded, so its Modifiable flags come from the
            // data-layer object itself; whatever Modifiable values the caller sent in pStage have
            // no effect on which fields are applied.
            Valraria.Data.OpportunityStage stage = new Valraria.Data.OpportunityStage();
            // A null or empty key skips ResetKey, so a Key of "" is treated the same as no key at
            // all, and the stage keeps whatever key it was constructed with.
            if (pStage.Key != null && pStage.Key.Length > 0)
                stage.ResetKey(pStage.Key);
            if (stage.Name.Modifiable)
            {
                // A null incoming name leaves the stage's own name in place, while Tag is still
                // copied; the From, To, Order and IsSystemStage values below are copied even when
                // they hold their default values.
                if (pStage.Name.Value != null)
                    stage.Name.Value = pStage.Name.Value;
                stage.Name.Tag = pStage.Name.Tag;
            }
            if (stage.From.Modifiable)
            {
                stage.From.Value = pStage.From.Value;
                stage.From.Tag = pStage.From.Tag;
            }
            if (stage.To.Modifiable)
            {
                stage.To.Value = pStage.To.Value;
                stage.To.Tag = pStage.To.Tag;
            }
            if (stage.Order.Modifiable)
            {
                stage.Order.Value = pStage.Order.Value;
                stage.Order.Tag = pStage.Order.Tag;
            }
            if (stage.IsSystemStage.Modifiable)
            {
                stage.IsSystemStage.Value = pStage.IsSystemStage.Value;
                stage.IsSystemStage.Tag = pStage.IsSystemStage.Tag;
            }
            // All incoming values must be set before this call. If it throws an MxException, the
            // copy-back below never runs and pStage keeps exactly what the caller sent.
            opportunityAccess.UpdateOpportunityStage(stage);
            // From here on every field of pStage is overwritten, including metadata such as
            // Modifiable, Mandatory, option-list settings, labels and limits. This lets the caller
            // see the stage as it stands after the update, not as it was sent. Name carries
            // character limits, From, To and Order carry minimum and maximum values, and
            // IsSystemStage carries neither.
            pStage.Name.Modifiable = stage.Name.Modifiable;
            pStage.Name.MustBeUserOrGroupKey = stage.Name.MustBeUserOrGroupKey;
            pStage.Name.MustBeUserKey = stage.Name.MustBeUserKey;
            pStage.Name.MaximumCharacters = stage.Name.MaximumCharacters;
            pStage.Name.MinimumCharacters = stage.Name.MinimumCharacters;
            pStage.Name.Value = stage.Name.Value;
            pStage.Name.Key = stage.Name.Key;
            pStage.Name.OptionListDefined = stage.Name.OptionListDefined;
            pStage.Name.OptionListExclusive = stage.Name.OptionListExclusive;
            pStage.Name.Mandatory = stage.Name.Mandatory;
            pStage.Name.OptionListId = stage.Name.OptionListId;
            pStage.Name.ResourceId = stage.Name.ResourceId;
            pStage.Name.FieldLabel = stage.Name.FieldLabel;
            pStage.Name.FieldName = stage.Name.FieldName;
            pStage.Name.Tag = stage.Name.Tag;
            pStage.From.Modifiable = stage.From.Modifiable;
            pStage.From.Value = stage.From.Value;
            pStage.From.MaximumValue = stage.From.MaximumValue;
            pStage.From.MinimumValue = stage.From.MinimumValue;
            pStage.From.Key = stage.From.Key;
            pStage.From.OptionListDefined = stage.From.OptionListDefined;
            pStage.From.OptionListExclusive = stage.From.OptionListExclusive;
            pStage.From.Mandatory = stage.From.Mandatory;
            pStage.From.OptionListId = stage.From.OptionListId;
            pStage.From.ResourceId = stage.From.ResourceId;
            pStage.From.FieldLabel = stage.From.FieldLabel;
            pStage.From.FieldName = stage.From.FieldName;
            pStage.From.Tag = stage.From.Tag;
            pStage.To.Modifiable = stage.To.Modifiable;
            pStage.To.Value = stage.To.Value;
            pStage.To.MaximumValue = stage.To.MaximumValue;
            pStage.To.MinimumValue = stage.To.MinimumValue;
            pStage.To.Key = stage.To.Key;
            pStage.To.OptionListDefined = stage.To.OptionListDefined;
            pStage.To.OptionListExclusive = stage.To.OptionListExclusive;
            pStage.To.Mandatory = stage.To.Mandatory;
            pStage.To.OptionListId = stage.To.OptionListId;
            pStage.To.ResourceId = stage.To.ResourceId;
            pStage.To.FieldLabel = stage.To.FieldLabel;
            pStage.To.FieldName = stage.To.FieldName;
            pStage.To.Tag = stage.To.Tag;
            pStage.Order.Modifiable = stage.Order.Modifiable;
            pStage.Order.Value = stage.Order.Value;
            pStage.Order.MaximumValue = stage.Order.MaximumValue;
            pStage.Order.MinimumValue = stage.Order.MinimumValue;
            pStage.Order.Key = stage.Order.Key;
            pStage.Order.OptionListDefined = stage.Order.OptionListDefined;
            pStage.Order.OptionListExclusive = stage.Order.OptionListExclusive;
            pStage.Order.Mandatory = stage.Order.Mandatory;
            pStage.Order.OptionListId = stage.Order.OptionListId;
            pStage.Order.ResourceId = stage.Order.ResourceId;
            pStage.Order.FieldLabel = stage.Order.FieldLabel;
            pStage.Order.FieldName = stage.Order.FieldName;
            pStage.Order.Tag = stage.Order.Tag;
            pStage.IsSystemStage.Modifiable = stage.IsSystemStage.Modifiable;
            pStage.IsSystemStage.Value = stage.IsSystemStage.Value;
            pStage.IsSystemStage.Key = stage.IsSystemStage.Key;
            pStage.IsSystemStage.OptionListDefined = stage.IsSystemStage.OptionListDefined;
            pStage.IsSystemStage.OptionListExclusive = stage.IsSystemStage.OptionListExclusive;
            pStage.IsSystemStage.Mandatory = stage.IsSystemStage.Mandatory;
            pStage.IsSystemStage.OptionListId = stage.IsSystemStage.OptionListId;
            pStage.IsSystemStage.ResourceId = stage.IsSystemStage.ResourceId;
            pStage.IsSystemStage.FieldLabel = stage.IsSystemStage.FieldLabel;
            pStage.IsSystemStage.FieldName = stage.IsSystemStage.FieldName;
            pStage.IsSystemStage.Tag = stage.IsSystemStage.Tag;
            // IsOverlapping is only ever copied out to the caller; any value the caller sent for
            // it is ignored.
            pStage.IsOverlapping = stage.IsOverlapping;
            // Key is written last, so a stage that arrived without a key leaves holding whatever
            // key the stage object has after UpdateOpportunityStage.
            pStage.Key = stage.Key;
        }
        catch (MxException exception)
        {
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return success;
    }

    /// <summary>
    /// Returns the groups for the logged-in user as an array of service Group objects. The same
    /// login string is used twice: once to create the access object and once as the argument to
    /// GetGroupListForLoggedInUser.
    /// </summary>
    [WebMethod]
    public bool RightAccessGetGroupListForLoggedInUser(string sLoginString, ref Group[] ReturnValue, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster addrBookManager = GetAddressBookMaster();
            RightAccess rightAccess = addrBookManager.CreateRightAccess(sLoginString);
            rightAccess.PopulateFieldLabels = false;
            GroupList groupList = rightAccess.GetGroupListForLoggedInUser(sLoginString);
            // The array is sized from groupList.Count, so an empty list yields a zero-length array
            // rather than null. For example, a Count of 3 produces slots 0 to 2, each filled by
            // the loop below.
            ReturnValue = new Group[groupList.Count];
            for (int i = 0; i < groupList.Count; i++)
            {
                // Each element is a fresh Group. InternalGroupId, Name and Id are each copied
                // through the same fifteen properties, and a new field on these types has to be
                // added to all three blocks to reach callers.
                ReturnValue[i] = new Group();
                ReturnValue[i].InternalGroupId.MustBeUserOrGroupKey = groupList[i].InternalGroupId.MustBeUserOrGroupKey;
                ReturnValue[i].InternalGroupId.MustBeUserKey = groupList[i].InternalGroupId.MustBeUserKey;
                ReturnValue[i].InternalGroupId.MaximumCharacters = groupList[i].InternalGroupId.MaximumCharacters;
                ReturnValue[i].InternalGroupId.MinimumCharacters = groupList[i].InternalGroupId.MinimumCharacters;
                ReturnValue[i].InternalGroupId.Value = groupList[i].InternalGroupId.Value;
                ReturnValue[i].InternalGroupId.Key = groupList[i].InternalGroupId.Key;
                ReturnValue[i].InternalGroupId.OptionListDefined = groupList[i].InternalGroupId.OptionListDefined;
                ReturnValue[i].InternalGroupId.OptionListExclusive = groupList[i].InternalGroupId.OptionListExclusive;
                ReturnValue[i].InternalGroupId.Mandatory = groupList[i].InternalGroupId.Mandatory;
                ReturnValue[i].InternalGroupId.OptionListId = groupList[i].InternalGroupId.OptionListId;
                ReturnValue[i].InternalGroupId.ResourceId = groupList[i].InternalGroupId.ResourceId;
                ReturnValue[i].InternalGroupId.Modifiable = groupList[i].InternalGroupId.Modifiable;
                ReturnValue[i].InternalGroupId.FieldLabel = groupList[i].InternalGroupId.FieldLabel;
                ReturnValue[i].InternalGroupId.FieldName = groupList[i].InternalGroupId.FieldName;
                ReturnValue[i].InternalGroupId.Tag = groupList[i].InternalGroupId.Tag;
                ReturnValue[i].Name.MustBeUserOrGroupKey = groupList[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = groupList[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = groupList[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = groupList[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = groupList[i].Name.Value;
                ReturnValue[i].Name.Key = groupList[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = groupList[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = groupList[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = groupList[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = groupList[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = groupList[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = groupList[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = groupList[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = groupList[i].Name.FieldName;
                ReturnValue[i].Name.Tag = groupList[i].Name.Tag;
                ReturnValue[i].Id.MustBeUserOrGroupKey = groupList[i].Id.MustBeUserOrGroupKey;
                ReturnValue[i].Id.MustBeUserKey = groupList[i].Id.MustBeUserKey;
                ReturnValue[i].Id.MaximumCharacters = groupList[i].Id.MaximumCharacters;
                ReturnValue[i].Id.MinimumCharacters = groupList[i].Id.MinimumCharacters;
                ReturnValue[i].Id.Value = groupList[i].Id.Value;
                ReturnValue[i].Id.Key = groupList[i].Id.Key;
                ReturnValue[i].Id.OptionListDefined = groupList[i].Id.OptionListDefined;
                ReturnValue[i].Id.OptionListExclusive = groupList[i].Id.OptionListExclusive;
                ReturnValue[i].Id.Mandatory = groupList[i].Id.Mandatory;
                ReturnValue[i].Id.OptionListId = groupList[i].Id.OptionListId;
                ReturnValue[i].Id.ResourceId = groupList[i].Id.ResourceId;
                ReturnValue[i].Id.Modifiable = groupList[i].Id.Modifiable;
                ReturnValue[i].Id.FieldLabel = groupList[i].Id.FieldLabel;
                ReturnValue[i].Id.FieldName = groupList[i].Id.FieldName;
                ReturnValue[i].Id.Tag = groupList[i].Id.Tag;
                // The group's own Key is copied after its three fields, once per element.
                ReturnValue[i].Key = groupList[i].Key;
            }
        }
        catch (MxException exception)
        {
            // ReturnValue is replaced before the loop starts, so an MxException raised while
            // filling it leaves the caller holding the new array, whose slots not yet reached are
            // still null.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = exception.ErrorDetail;
            errMsg.Message = exception.ErrorMessage;
        }
        return success;
    }
}
