// The control fields of SearchCommonFields (its designer file is not in the first commit): the controls its markup declares.
namespace Valraria.Employee.Dialogs.OpportunityRelated
{
	public partial class SearchCommonFields
	{
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden HiddenFieldPartner;
		protected global::System.Web.UI.WebControls.TextBox FieldPartner;
		protected global::System.Web.UI.WebControls.DropDownList FieldLeader;
		protected global::System.Web.UI.WebControls.TextBox FieldCloseDateFrom;
		protected global::System.Web.UI.WebControls.TextBox FieldCloseDateTo;
		protected global::System.Web.UI.WebControls.Button OkButton;
		protected global::System.Web.UI.WebControls.Button PartnerPicker;
		protected global::System.Web.UI.WebControls.Button CancelButton;
	}
}
