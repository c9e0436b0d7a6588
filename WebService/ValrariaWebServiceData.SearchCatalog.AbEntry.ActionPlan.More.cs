/*
 * Exposes four web methods that each turn a login string into a data-layer access object through
 * the shared address book master, run one operation, and report the outcome as a bool plus an
 * ErrorMessage out parameter. Each method follows the same order: get the master, create the
 * access object for the login, switch off field label population, then call the operation. Only
 * MxException is caught; it becomes a false return with the exception's detail and message copied
 * into errMsg, while any other exception propagates to the caller. The stage insert copies the
 * caller's values into a fresh data-layer object, inserts that object, and then copies every
 * field's values and metadata back into the ref parameter.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// Converts dAmount in the given currency as of sEffectiveDateTime and hands the result back
    /// through ReturnValue; because it is ref and assigned only on success, a failed call leaves
    /// the caller's incoming value untouched.
    /// </summary>
    [WebMethod]
    public bool SearchCatalogAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        // Starts as true and is flipped only inside the catch, so a normal return means the
        // operation completed.
        bool bSuccess = true;
        // An out parameter must be assigned on every path; null here signals success to the
        // client.
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            Valraria.Data.SearchCatalogAccess SearchCatalogAccess = AddressBookMaster.CreateSearchCatalogAccess(sLoginString);
            // Set before the operation call so the setting is in effect while the operation runs.
            SearchCatalogAccess.PopulateFieldLabels = false;
            ReturnValue = SearchCatalogAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex)
        {
            // Maps the exception onto the ErrorMessage fields the client receives; the exception
            // itself is not rethrown.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        // The bool is the only success signal, since errMsg stays null on success.
        return bSuccess;
    }

    /// <summary>
    /// Passes both keys and the deleteSource flag straight to the data layer; nothing is returned
    /// except the success flag and errMsg.
    /// </summary>
    [WebMethod]
    public bool AbEntryAccessCopyOpportunities(string sLoginString, string sourceKey, string targetKey, bool deleteSource, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            Valraria.Data.AbEntryAccess AbEntryAccess = AddressBookMaster.CreateAbEntryAccess(sLoginString);
            AbEntryAccess.PopulateFieldLabels = false;
            AbEntryAccess.CopyOpportunities(sourceKey, targetKey, deleteSource);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }

    /// <summary>
    /// Same contract as the search catalog conversion, but routed through the action plan access
    /// object created for the login.
    /// </summary>
    [WebMethod]
    public bool ActionPlanAccessCalculateCorporateCurrencyEquivalent(string sLoginString, string sCurrencyKey, double dAmount, string sEffectiveDateTime, ref double ReturnValue, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            Valraria.Data.ActionPlanAccess ActionPlanAccess = AddressBookMaster.CreateActionPlanAccess(sLoginString);
            ActionPlanAccess.PopulateFieldLabels = false;
            ReturnValue = ActionPlanAccess.CalculateCorporateCurrencyEquivalent(sCurrencyKey, dAmount, sEffectiveDateTime);
        }
        catch (MxException ex)
        {
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }

    /// <summary>
    /// pStage is ref so that, after a successful insert, the caller gets back the state of the
    /// inserted object, including its key.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessInsertOpportunityStage(string sLoginString, ref OpportunityStage pStage, out ErrorMessage errMsg)
    {
        bool bSuccess = true;
        errMsg = null;
        try
        {
            Valraria.Data.AddressBookMaster AddressBookMaster = GetAddressBookMaster();
            Valraria.Data.OpportunityAccess OpportunityAccess = AddressBookMaster.CreateOpportunityAccess(sLoginString);
            OpportunityAccess.PopulateFieldLabels = false;
            
            // The caller's object is only read until the insert succeeds; a separate data-layer
            // object is filled and inserted.
            Valraria.Data.OpportunityStage pStage1 = new Valraria.Data.OpportunityStage();
            // A null or empty key leaves the new object's own key in place, while for example a
            // key of "12" is applied through ResetKey.
            if(pStage.Key != null && pStage.Key.Length > 0)
                pStage1.ResetKey(pStage.Key);
            // Each field is copied only when the new object marks it modifiable, so input for a
            // non-modifiable field is ignored and its default is kept.
            if(pStage1.Name.Modifiable == true) 
            {
                // A null name keeps the new object's default; the other fields below copy their
                // values without a null check.
                if(pStage.Name.Value != null)
                   pStage1.Name.Value = pStage.Name.Value;
                pStage1.Name.Tag = pStage.Name.Tag; 
            }
            if(pStage1.From.Modifiable == true) 
            {
                pStage1.From.Value = pStage.From.Value;
                pStage1.From.Tag = pStage.From.Tag; 
            }
            if(pStage1.To.Modifiable == true) 
            {
                pStage1.To.Value = pStage.To.Value;
                pStage1.To.Tag = pStage.To.Tag; 
            }
            if(pStage1.Order.Modifiable == true) 
            {
                pStage1.Order.Value = pStage.Order.Value;
                pStage1.Order.Tag = pStage.Order.Tag; 
            }
            if(pStage1.IsSystemStage.Modifiable == true) 
            {
                pStage1.IsSystemStage.Value = pStage.IsSystemStage.Value;
                pStage1.IsSystemStage.Tag = pStage.IsSystemStage.Tag; 
            }
            // If this throws MxException, none of the write-back below runs, so pStage reaches the
            // caller exactly as it was sent.
            OpportunityAccess.InsertOpportunityStage(pStage1);

            // Copies values, limits, option list settings and labels back for every field, so the
            // client sees whatever the insert left on the object, not what it sent.
            pStage.Name.MustBeUserOrGroupKey = pStage1.Name.MustBeUserOrGroupKey; 
            pStage.Name.MustBeUserKey = pStage1.Name.MustBeUserKey; 
            pStage.Name.MaximumCharacters = pStage1.Name.MaximumCharacters; 
            pStage.Name.MinimumCharacters = pStage1.Name.MinimumCharacters;
            pStage.Name.Value = pStage1.Name.Value; 
            pStage.Name.Key = pStage1.Name.Key; 
            pStage.Name.OptionListDefined = pStage1.Name.OptionListDefined; 
            pStage.Name.OptionListExclusive = pStage1.Name.OptionListExclusive;
            pStage.Name.Mandatory = pStage1.Name.Mandatory; 
            pStage.Name.OptionListId = pStage1.Name.OptionListId; 
            pStage.Name.ResourceId = pStage1.Name.ResourceId; 
            pStage.Name.Modifiable = pStage1.Name.Modifiable;
            pStage.Name.FieldLabel = pStage1.Name.FieldLabel; 
            pStage.Name.FieldName = pStage1.Name.FieldName; 
            pStage.Name.Tag = pStage1.Name.Tag; 
            // From, To and Order carry minimum and maximum values rather than the character limits
            // and user or group key flags that Name carries.
            pStage.From.Value = pStage1.From.Value; 
            pStage.From.MaximumValue = pStage1.From.MaximumValue; 
            pStage.From.MinimumValue = pStage1.From.MinimumValue; 
            pStage.From.Key = pStage1.From.Key;
            pStage.From.OptionListDefined = pStage1.From.OptionListDefined; 
            pStage.From.OptionListExclusive = pStage1.From.OptionListExclusive; 
            pStage.From.Mandatory = pStage1.From.Mandatory; 
            pStage.From.OptionListId = pStage1.From.OptionListId;
            pStage.From.ResourceId = pStage1.From.ResourceId; 
            pStage.From.Modifiable = pStage1.From.Modifiable; 
            pStage.From.FieldLabel = pStage1.From.FieldLabel; 
            pStage.From.FieldName = pStage1.From.FieldName;
            pStage.From.Tag = pStage1.From.Tag; 
            pStage.To.Value = pStage1.To.Value; 
            pStage.To.MaximumValue = pStage1.To.MaximumValue; 
            pStage.To.MinimumValue = pStage1.To.MinimumValue; 
            pStage.To.Key = pStage1.To.Key; 
            pStage.To.OptionListDefined = pStage1.To.OptionListDefined;
            pStage.To.OptionListExclusive = pStage1.To.OptionListExclusive; 
            pStage.To.Mandatory = pStage1.To.Mandatory; 
            pStage.To.OptionListId = pStage1.To.OptionListId; 
            pStage.To.ResourceId = pStage1.To.ResourceId; 
            pStage.To.Modifiable = pStage1.To.Modifiable; 
            pStage.To.FieldLabel = pStage1.To.FieldLabel; 
            pStage.To.FieldName = pStage1.To.FieldName; 
            pStage.To.Tag = pStage1.To.Tag; 
            pStage.Order.Value = pStage1.Order.Value; 
            pStage.Order.MaximumValue = pStage1.Order.MaximumValue; 
            pStage.Order.MinimumValue = pStage1.Order.MinimumValue; 
            pStage.Order.Key = pStage1.Order.Key; 
            pStage.Order.OptionListDefined = pStage1.Order.OptionListDefined; 
            pStage.Order.OptionListExclusive = pStage1.Order.OptionListExclusive;
            pStage.Order.Mandatory = pStage1.Order.Mandatory; 
            pStage.Order.OptionListId = pStage1.Order.OptionListId;
            pStage.Order.ResourceId = pStage1.Order.ResourceId; 
            pStage.Order.Modifiable = pStage1.Order.Modifiable;
            pStage.Order.FieldLabel = pStage1.Order.FieldLabel;
            pStage.Order.FieldName = pStage1.Order.FieldName;
            pStage.Order.Tag = pStage1.Order.Tag;
            // IsSystemStage has no range or length limits, so only its value and shared metadata
            // are copied back.
            pStage.IsSystemStage.Value = pStage1.IsSystemStage.Value;
            pStage.IsSystemStage.Key = pStage1.IsSystemStage.Key;
            pStage.IsSystemStage.OptionListDefined = pStage1.IsSystemStage.OptionListDefined;
            pStage.IsSystemStage.OptionListExclusive = pStage1.IsSystemStage.OptionListExclusive;
            pStage.IsSystemStage.Mandatory = pStage1.IsSystemStage.Mandatory;
            pStage.IsSystemStage.OptionListId = pStage1.IsSystemStage.OptionListId;
            pStage.IsSystemStage.ResourceId = pStage1.IsSystemStage.ResourceId;
            pStage.IsSystemStage.Modifiable = pStage1.IsSystemStage.Modifiable;
            pStage.IsSystemStage.FieldLabel = pStage1.IsSystemStage.FieldLabel;
            pStage.IsSystemStage.FieldName = pStage1.IsSystemStage.FieldName;
            pStage.IsSystemStage.Tag = pStage1.IsSystemStage.Tag;
            // IsOverlapping is only ever read from the inserted object; no input value for it is
            // used.
            pStage.IsOverlapping = pStage1.IsOverlapping;
            // Copied last so the caller holds the key of the inserted stage for later calls.
            pStage.Key = pStage1.Key; 
        }
        catch (MxException ex)
        {
            // Same error mapping as the other methods, so clients can treat all four alike.
            bSuccess = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bSuccess;
    }

}
