/*
 * Exposes two SOAP web methods that forward the caller's login string to access objects built from
 * GetAddressBookMaster. One copies a client team member into a data-layer member, updates it, and
 * copies the resulting fields back into the ref parameter. The other reads a user's UTC time zone
 * into ReturnValue. Both return true on success; on an MxException they return false with its
 * message and detail in errMsg, while other exceptions are not caught here.
 */
using System.Web;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
    #region [TeamAccess]    
    [WebMethod]
    public bool TeamAccessUpdateTeamMember(
    string sLoginString, 
    ref TeamMember teamMember, 
    out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;    
            try
            {
                Valraria.Data.AddressBookMaster addrMast = GetAddressBookMaster();    
                Valraria.Data.TeamAccess teamAccess = addrMast.CreateTeamAccess(sLoginString);    
                teamAccess.PopulateFieldLabels = false;    
                Valraria.Data.TeamMember member = new Valraria.Data.TeamMember();    
                // A null or empty key is skipped, so member keeps whatever key its constructor
                // gave it.
                if(teamMember.Key != null && teamMember.Key.Length>0)
                {
                    member.ResetKey(teamMember.Key);    
                }
                member.MemberRight=teamMember.MemberRight;    
                member.MemberRole=teamMember.MemberRole;    
                // A null user name leaves member's own user name in place instead of overwriting
                // it with null.
                if(teamMember.UserName != null)
                {
                    member.UserName=teamMember.UserName;    
                }
                teamAccess.UpdateTeamMember(member);    
                // Copying back after the update lets the caller see the values the data layer
                // left, including User, Team and Key, through the ref parameter.
                teamMember.MemberRight = member.MemberRight;
                teamMember.MemberRole = member.MemberRole;
                teamMember.UserName = member.UserName;
                teamMember.User = member.User;
                teamMember.Team = member.Team;
                teamMember.Key = member.Key;
            }
            catch(Valraria.Data.MxException mxEx)
            {
                // Only MxException is turned into an ErrorMessage; on success errMsg stays null.
                ret = false;    
                errMsg = new ErrorMessage();
                errMsg.Detail = mxEx.ErrorDetail;
                errMsg.Message = mxEx.ErrorMessage;
            }
            
            return ret;    
        }
    #endregion
    
    #region [UserAccess]    
    [WebMethod]
    public bool UserAccessReadUtcTimeZone(
    string sLoginString, 
    string userKey, 
    ref string ReturnValue, 
    out ErrorMessage errMsg)
        {
            bool ret = true;
            errMsg = null;    
            try
            {
                Valraria.Data.AddressBookMaster addrMast = GetAddressBookMaster();    
                Valraria.Data.UserAccess userAccess = addrMast.CreateUserAccess(sLoginString);    
                userAccess.PopulateFieldLabels = false;    
                // ReturnValue is assigned only when the read succeeds; on failure the caller's
                // incoming value is returned unchanged.
                ReturnValue = userAccess.ReadUtcTimeZone(userKey);
            }
            catch(Valraria.Data.MxException mxEx)
            {
                ret = false;    
                errMsg = new ErrorMessage();
                errMsg.Detail = mxEx.ErrorDetail;
                errMsg.Message = mxEx.ErrorMessage;
            }
            
            return ret;    
        }
    #endregion
}
