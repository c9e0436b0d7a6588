/*
 * Exposes three web methods that share one pattern: get an AddressBookMaster, create an access
 * object from the caller's login string with PopulateFieldLabels turned off, then run one call.
 * The calls return the logged-in user's key, add a group's members to a team, or delete an address
 * by key. Each returns true unless an MxException is thrown; that case yields false and an
 * ErrorMessage holding the exception's detail and message. Other exception types are not caught
 * here.
 */
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : WebService
{
    [WebMethod]
    public bool CampaignAccountAccessGetLoggedInUserKey(
        string sLoginString, 
        ref string ReturnValue, 
        out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        // An out parameter must be assigned on every path, so it starts as null and stays null on
        // success.
        errMsg = null;

        try
        {
            AddressBookMaster oAddBkMaster = GetAddressBookMaster();
            CampaignAccountAccess campaignAccountAccess = 
                oAddBkMaster.CreateCampaignAccountAccess(sLoginString);
            campaignAccountAccess.PopulateFieldLabels = false;

            // ReturnValue is ref, so if an MxException is thrown first, the caller's value is left
            // unchanged.
            ReturnValue = campaignAccountAccess.GetLoggedInUserKey();
        }
        catch (MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return isSuccessful;
    }
    
    [WebMethod]
    public bool TeamAccessAddMembersFromGroup(
        string sLoginString, 
        string teamKey, 
        string groupKey, 
        ref TeamMember[] ReturnValue, 
        out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddBkMaster = GetAddressBookMaster();
            TeamAccess teamAccess = oAddBkMaster.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;

            TeamMemberList list = teamAccess.AddMembersFromGroup(teamKey, groupKey);

            // The array is sized from list.Count, so an empty list gives an empty array, not null.
            ReturnValue = new TeamMember[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Each list entry is copied field by field into a new TeamMember to build the
                // returned array.
                ReturnValue[i] = new TeamMember();
                ReturnValue[i].MemberRight = list[i].MemberRight;
                ReturnValue[i].MemberRole = list[i].MemberRole;
                ReturnValue[i].UserName = list[i].UserName;
                ReturnValue[i].User = list[i].User;
                ReturnValue[i].Team = list[i].Team;
                ReturnValue[i].Key = list[i].Key;
            }
        }
        catch (MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return isSuccessful;
    }

    [WebMethod]
    public bool AddressAccessDelete(
        string sLoginString, 
        string sKey, 
        out ErrorMessage errMsg)
    {
        bool isSuccessful = true;
        errMsg = null;

        try
        {
            AddressBookMaster oAddBkMaster = GetAddressBookMaster();
            AddressAccess addressAccess = oAddBkMaster.CreateAddressAccess(sLoginString);
            addressAccess.PopulateFieldLabels = false;
            // Nothing comes back from Delete, so success only means no MxException was thrown.
            addressAccess.Delete(sKey);
        }
        catch (MxException ex)
        {
            isSuccessful = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }

        return isSuccessful;
    }
}
