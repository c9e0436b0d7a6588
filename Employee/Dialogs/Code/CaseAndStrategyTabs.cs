using System;
using System.Web.UI;
using Valraria.Data;

// What the Employee portal's case basic-info tab and strategy dialogs call and the first
// commit lacks.
namespace Valraria.Employee
{
	/// <summary>
	/// A field that must be filled in was left empty; the message names the field.
	/// </summary>
	public class MandatoryFieldException : Exception
	{
		public MandatoryFieldException(string fieldLabel)
			: base("The " + fieldLabel + " must be filled in.")
		{
		}
	}
}

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	public partial class StrategySession
	{
		/// <summary>
		/// Whether the logged-in user may change the strategy of the dialogs: a user with the right
		/// to change opportunities who, for an opportunity's strategy, leads it (its team leader or
		/// a leader of its sales team) or is a member of its team with the right to edit; with no
		/// team and no leader the right suffices, as it does for a strategy of the library.
		/// </summary>
		public static bool DoesCurrentUserHaveFullRights(Page page)
		{
			User user = page.Session["loggedInUser"] as User;
			if (user == null || !(user.Rights.Administrator.Value || user.Rights.OpportunityModify.Value))
				return false;
			Opportunity opportunity = page.Session[CurrentOpportunity] as Opportunity;
			if (opportunity == null || user.Rights.Administrator.Value)
				return true;
			if (MaxData.IsEmpty(opportunity.Team.Value) && MaxData.IsEmpty(opportunity.TeamLeader.Value))
				return true;
			AddressBookMaster master = (AddressBookMaster)page.Session["maxAb"];
			OpportunityAccess access = master.CreateOpportunityAccess(UserAccess.CheckLogin(page));
			string properties = "";
			access.EvaluateCurrentUserInSalesTeam(opportunity.Team.Value, opportunity.TeamLeader.Value, ref properties);
			return properties.Contains("Leader=1") || (properties.Contains("Member=1") && properties.Contains("Right=" + TeamMemberRights.Edit));
		}
	}
}
