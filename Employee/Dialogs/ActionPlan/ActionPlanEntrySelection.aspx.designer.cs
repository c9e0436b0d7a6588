// The control fields of Dialogs_ActionPlan_ActionPlanEntrySelection (its designer file is not in the first commit): the controls its markup declares.
public partial class Dialogs_ActionPlan_ActionPlanEntrySelection
{
	protected global::System.Web.UI.WebControls.Literal pageTitle;
	protected global::System.Web.UI.WebControls.Button OKButton;
	protected global::System.Web.UI.WebControls.Button CancelButton;
	protected global::System.Web.UI.WebControls.Label TitleLabel;
	protected global::System.Web.UI.WebControls.Label ListLabel;
	protected global::System.Web.UI.WebControls.RadioButtonList EntrySelectionChoice;
}
