/*
 * Adds the members of one team to a group for the caller named by the login string, then copies
 * the group members the call returns into fresh GroupMember objects for the response. Only
 * MxException is turned into a false result with an ErrorMessage; any other exception leaves the
 * method uncaught.
 */
using System.Web;
using System.Web.Services;
using System.Text.RegularExpressions;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService {
    [WebMethod]
    public bool GroupAccessAddMembersFromTeam(string sLoginString, string groupKey, string teamKey, ref GroupMember[] ReturnValue, out ErrorMessage errMsg) {
        bool Success = true;
        errMsg = null;

        try {
            AddressBookMaster master = GetAddressBookMaster();
            GroupAccess groupAccess = master.CreateGroupAccess(sLoginString);
            groupAccess.PopulateFieldLabels = false;
            GroupMemberList returnValue = groupAccess.AddMembersFromTeam(groupKey, teamKey);
            // An empty list from the call gives an empty array, not null.
            ReturnValue = new GroupMember[returnValue.Count];
            for (int i = 0; i < returnValue.Count; i++) {
                ReturnValue[i] = new GroupMember();
                ReturnValue[i].GroupId = returnValue[i].GroupId;
                ReturnValue[i].UserName = returnValue[i].UserName;
                ReturnValue[i].User = returnValue[i].User;
                ReturnValue[i].Group = returnValue[i].Group;
            }
        }
        catch (MxException ex) {
            // If the call throws before this array is built, ReturnValue keeps whatever the caller
            // passed in.
            Success = false;
            errMsg = new ErrorMessage();
            errMsg.Detail = ex.ErrorDetail;
            errMsg.Message = ex.ErrorMessage;
        }
        return Success;
    }
}
