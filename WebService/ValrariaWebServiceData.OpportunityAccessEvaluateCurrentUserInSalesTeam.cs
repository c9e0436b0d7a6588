/*
 * Exposes a web method that evaluates the logged-in user against a sales team and leader key,
 * returning results through a ref string and errors as an ErrorMessage.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// method to access the data layer
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    [WebMethod]
    public bool OpportunityAccessEvaluateCurrentUserInSalesTeam(string sLoginString, string sSalesTeamKey, string sOpportunitySalesTeamLeaderKey, ref string sProperties, out ErrorMessage errMsg)
    {
        bool success = true;
        errMsg = null;
        try
        {
            AddressBookMaster abm = this.GetAddressBookMaster();
            OpportunityAccess oaccess = abm.CreateOpportunityAccess(sLoginString);
            oaccess.PopulateFieldLabels = false;
            // The result comes back by overwriting sProperties, which the caller receives because
            // it is passed by ref.
            oaccess.EvaluateCurrentUserInSalesTeam(sSalesTeamKey, sOpportunitySalesTeamLeaderKey, ref sProperties);                                                                                                                  
        }
        catch (MxException MxExcept)
        {
            // Only MxException is caught here; any other exception propagates to the service
            // caller.
            success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = MxExcept.ErrorDetail;
            errMsg.Message = MxExcept.ErrorMessage;
        }
        return success;            
    }
}
