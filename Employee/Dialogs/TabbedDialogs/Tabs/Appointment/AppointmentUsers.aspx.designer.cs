// The control fields of Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers (its designer file is not in the first commit): the controls its markup declares.
public partial class Dialogs_TabbedDialogs_Tabs_Appointment_AppointmentUsers
{
	protected global::System.Web.UI.WebControls.Label AvailableUsersLabel;
	protected global::Valraria.Web.UI.MultiUser.MultiUserControl auL;
	protected global::System.Web.UI.WebControls.Button AssignButton;
	protected global::System.Web.UI.WebControls.Button UnassignButton;
	protected global::System.Web.UI.WebControls.Label SelectedUsersLabel;
	protected global::System.Web.UI.WebControls.GridView AttendeesUsersGrid;
}
