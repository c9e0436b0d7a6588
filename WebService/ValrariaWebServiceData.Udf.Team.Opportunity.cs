/*
 * Exposes three web methods that each pass the caller's login string to an access object created
 * by the address book master and report failure through a boolean result plus an error message.
 * Every method follows the same order: get the master, create the access object for that login,
 * set PopulateFieldLabels to false, then call one operation. Only MxException is caught; it turns
 * the result into false and fills errMsg from the exception's detail and message, while any other
 * exception propagates to the caller. Data goes back through ref parameters, and completion
 * reasons are copied field by field into new objects.
 */
using System.Web;
using System.Web.Services;

using Valraria.Data;

/// <summary>
/// WebService Data API - ValrariaWebServiceData
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    /// <summary>
    /// The bool result only says whether the call finished without an MxException; whether the name
    /// is taken is written to ReturnValue, which keeps the caller's value if the lookup throws.
    /// </summary>
    [WebMethod]
    public bool UdfAccessIsCampaignUdfSetupNameTakenInFolder( string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg )
    {
        bool bRes = true;
        // The out parameter must be assigned on every path, so it starts as null and stays null on
        // success; callers can treat a non-null errMsg as the failure case.
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            UdfAccess udfAccess = addressBookMaster.CreateUdfAccess( sLoginString );
            udfAccess.PopulateFieldLabels = false;
            ReturnValue = udfAccess.IsCampaignUdfSetupNameTakenInFolder( folderKey, name, ignoreKey );
        }
        catch ( MxException ex )
        {
            // Both the false result and the filled errMsg are set only here, so success and
            // failure are reported together.
            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRes;
    }

    /// <summary>
    /// Has no data to return; true means RemoveTeamMember returned without an MxException.
    /// </summary>
    [WebMethod]
    public bool TeamAccessRemoveTeamMember( string sLoginString, string teamKey, string userKey, out ErrorMessage errMsg )
    {
        bool bRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            TeamAccess teamAccess = addressBookMaster.CreateTeamAccess( sLoginString );
            teamAccess.PopulateFieldLabels = false;
            teamAccess.RemoveTeamMember( teamKey, userKey );
        }
        catch ( MxException ex )
        {
            bRes = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRes;
    }

    /// <summary>
    /// Returns the reasons for StatusId through the ref array; if reading the list throws an
    /// MxException, ReturnValue is left as the caller passed it.
    /// </summary>
    [WebMethod]
    public bool OpportunityAccessReadOpportunityCompletionReasonList( string sLoginString, int StatusId, ref OpportunityCompletionReason[] ReturnValue, out ErrorMessage errMsg )
    {
        bool bRes = true;
        errMsg = null;
        try
        {
            AddressBookMaster addressBookMaster = GetAddressBookMaster();
            OpportunityAccess opportunityAccess = addressBookMaster.CreateOpportunityAccess( sLoginString );
            opportunityAccess.PopulateFieldLabels = false;
            OpportunityCompletionReasonList List_OpportunityCompletionReason = opportunityAccess.ReadOpportunityCompletionReasonList( StatusId );
            // Sized from Count so each source reason maps to the same index; an empty list yields
            // a zero-length array, not null.
            ReturnValue = new OpportunityCompletionReason[List_OpportunityCompletionReason.Count];
            for ( int i = 0; i < List_OpportunityCompletionReason.Count; i++ )
            {
                // The copy below writes straight into Name and StatusId, so it depends on this
                // constructor creating both sub-objects; otherwise the next line throws a
                // NullReferenceException, which is not caught.
                ReturnValue[i] = new OpportunityCompletionReason();
                // CompletionReason.Name
                ReturnValue[i].Name.MustBeUserOrGroupKey = List_OpportunityCompletionReason[i].Name.MustBeUserOrGroupKey;
                ReturnValue[i].Name.MustBeUserKey = List_OpportunityCompletionReason[i].Name.MustBeUserKey;
                ReturnValue[i].Name.MaximumCharacters = List_OpportunityCompletionReason[i].Name.MaximumCharacters;
                ReturnValue[i].Name.MinimumCharacters = List_OpportunityCompletionReason[i].Name.MinimumCharacters;
                ReturnValue[i].Name.Value = List_OpportunityCompletionReason[i].Name.Value;
                ReturnValue[i].Name.Key = List_OpportunityCompletionReason[i].Name.Key;
                ReturnValue[i].Name.OptionListDefined = List_OpportunityCompletionReason[i].Name.OptionListDefined;
                ReturnValue[i].Name.OptionListExclusive = List_OpportunityCompletionReason[i].Name.OptionListExclusive;
                ReturnValue[i].Name.Mandatory = List_OpportunityCompletionReason[i].Name.Mandatory;
                ReturnValue[i].Name.OptionListId = List_OpportunityCompletionReason[i].Name.OptionListId;
                ReturnValue[i].Name.ResourceId = List_OpportunityCompletionReason[i].Name.ResourceId;
                ReturnValue[i].Name.Modifiable = List_OpportunityCompletionReason[i].Name.Modifiable;
                ReturnValue[i].Name.FieldLabel = List_OpportunityCompletionReason[i].Name.FieldLabel;
                ReturnValue[i].Name.FieldName = List_OpportunityCompletionReason[i].Name.FieldName;
                ReturnValue[i].Name.Tag = List_OpportunityCompletionReason[i].Name.Tag;
                // CompletionReason.StatusId
                ReturnValue[i].StatusId.Value = List_OpportunityCompletionReason[i].StatusId.Value;
                // StatusId carries numeric bounds (MaximumValue, MinimumValue) in place of the
                // character limits and user-key flags copied for Name.
                ReturnValue[i].StatusId.MaximumValue = List_OpportunityCompletionReason[i].StatusId.MaximumValue;
                ReturnValue[i].StatusId.MinimumValue = List_OpportunityCompletionReason[i].StatusId.MinimumValue;
                ReturnValue[i].StatusId.Key = List_OpportunityCompletionReason[i].StatusId.Key;
                ReturnValue[i].StatusId.OptionListDefined = List_OpportunityCompletionReason[i].StatusId.OptionListDefined;
                ReturnValue[i].StatusId.OptionListExclusive = List_OpportunityCompletionReason[i].StatusId.OptionListExclusive;
                ReturnValue[i].StatusId.Mandatory = List_OpportunityCompletionReason[i].StatusId.Mandatory;
                ReturnValue[i].StatusId.OptionListId = List_OpportunityCompletionReason[i].StatusId.OptionListId;
                ReturnValue[i].StatusId.ResourceId = List_OpportunityCompletionReason[i].StatusId.ResourceId;
                ReturnValue[i].StatusId.Modifiable = List_OpportunityCompletionReason[i].StatusId.Modifiable;
                ReturnValue[i].StatusId.FieldLabel = List_OpportunityCompletionReason[i].StatusId.FieldLabel;
                ReturnValue[i].StatusId.FieldName = List_OpportunityCompletionReason[i].StatusId.FieldName;
                ReturnValue[i].StatusId.Tag = List_OpportunityCompletionReason[i].StatusId.Tag;
                // The reason's own Key is copied last, apart from the keys held inside Name and
                // StatusId.
                ReturnValue[i].Key = List_OpportunityCompletionReason[i].Key;
            }
        }
        catch ( MxException ex )
        {
            bRes = false;
            // Only ErrorDetail and ErrorMessage are passed on; nothing else from the exception
            // reaches the client.
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return bRes;
    }
}
