// Control field of Controls_GroupTeamListCtrl (GroupTeamListCtrl.ascx), which its code-behind uses but does not declare.
using System.Web.UI.WebControls;

public partial class Controls_GroupTeamListCtrl
{
    protected GridView gdvGroupTeam;
}
