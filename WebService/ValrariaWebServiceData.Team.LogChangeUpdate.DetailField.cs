/*
 * Exposes three web methods with a shared pattern: each returns true on success, or false when an
 * MxException is caught, copying its message and detail into errMsg. Two build an access object
 * from the address book master with the caller's login string and turn off field label population
 * before querying. The third records a field change through LogChange without a login string.
 */
using System.Web;
using System.Web.Services;
using Valraria.Data;

public partial class ValrariaWebServiceData : System.Web.Services.WebService
{
	[WebMethod]
	public bool TeamAccessGetTeamMember(string sLoginString, string teamKey, string userKey, ref TeamMember ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster master = GetAddressBookMaster();
			TeamAccess access = master.CreateTeamAccess(sLoginString);
			access.PopulateFieldLabels = false;
			Valraria.Data.TeamMember teamMember = access.GetTeamMember(teamKey, userKey);
			// Copies each member field into a new web-facing TeamMember instead of returning the
			// data-layer object.
			ReturnValue = new TeamMember();
			ReturnValue.MemberRight = teamMember.MemberRight;
			ReturnValue.MemberRole = teamMember.MemberRole;
			ReturnValue.UserName = teamMember.UserName;
			ReturnValue.User = teamMember.User;
			ReturnValue.Team = teamMember.Team;
			ReturnValue.Key = teamMember.Key;
		}
		catch (MxException ex)
		{
			// Only MxException becomes a false result; any other exception escapes the method.
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool LogChangeUpdate(string sUserName, string sFieldName, string sOld, string sNew, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			LogChange logChange = null;
			logChange = new LogChange(sUserName, sFieldName, sOld, sNew);
			logChange.Update(sNew);
		}
		catch (MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}

	[WebMethod]
	public bool DetailFieldAccessIsAbEntryUdfSetupNameTakenInFolder(string sLoginString, string folderKey, string name, string ignoreKey, ref bool ReturnValue, out ErrorMessage errMsg)
	{
		bool success = true;
		errMsg = null;
		try
		{
			AddressBookMaster master = GetAddressBookMaster();
			DetailFieldAccess access = master.CreateDetailFieldAccess(sLoginString);
			access.PopulateFieldLabels = false;
			// ReturnValue is assigned only on success; on failure it keeps whatever value the
			// caller passed in.
			ReturnValue = access.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
		}
		catch (MxException ex)
		{
			success = false;
			errMsg = new ErrorMessage();
			errMsg.Detail = ex.ErrorDetail;
			errMsg.Message = ex.ErrorMessage;
		}
		return success;
	}
}
