/*
 * Uses the caller's login string to add the members of one team to another through a TeamAccess
 * object, then copies the resulting member list into a TeamMember array for the SOAP response. An
 * MxException raised by the data layer does not propagate; it turns into a false return value with
 * details in an ErrorMessage.
 */
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

/// <summary>
/// Valraria WebService.
/// </summary>
public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region TeamAccess.AddMembersFromTeam
    /// <summary>
    /// Add members of one team to this team.
    /// </summary>
    [WebMethod]
    public bool TeamAccessAddMembersFromTeam(string sLoginString, string teamKey, string otherTeamKey, ref TeamMember[] ReturnValue, out ErrorMessage errMsg)
    {
        bool blnRetVal = true;
        // As an out parameter, errMsg must be assigned on every path, and null here means no error
        // occurred.
        errMsg = null;
        try
        {
            AddressBookMaster addBookMaster = GetAddressBookMaster();
            TeamAccess teamAccess = addBookMaster.CreateTeamAccess(sLoginString);
            teamAccess.PopulateFieldLabels = false;
            TeamMemberList teamMemberList = teamAccess.AddMembersFromTeam(teamKey, otherTeamKey);
            // ReturnValue is replaced only after AddMembersFromTeam returns, so on an MxException
            // from that call the caller's array stays as passed.
            ReturnValue = new TeamMember[teamMemberList.Count];
            for (int i = 0; i < teamMemberList.Count; i++)
            {
                // Six fields are copied one by one from each list entry into a new TeamMember.
                ReturnValue[i] = new TeamMember();
                ReturnValue[i].MemberRight = teamMemberList[i].MemberRight;
                ReturnValue[i].MemberRole = teamMemberList[i].MemberRole;
                ReturnValue[i].UserName = teamMemberList[i].UserName;
                ReturnValue[i].User = teamMemberList[i].User;
                ReturnValue[i].Team = teamMemberList[i].Team;
                ReturnValue[i].Key = teamMemberList[i].Key;
            }
        }
        catch (Valraria.Data.MxException ex)
        {
            // Only MxException is caught here, so any other exception type still reaches the web
            // service caller.
            blnRetVal = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return blnRetVal;
    }
    #endregion
}
