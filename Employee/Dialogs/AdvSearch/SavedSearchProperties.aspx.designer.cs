// The control fields of SavedSearchProperties (its designer file is not in the first commit): the controls its markup declares.
namespace Valraria.Employee.Dialogs.AdvSearch
{
	public partial class SavedSearchProperties
	{
		protected global::System.Web.UI.WebControls.TextBox NameTextbox;
		protected global::System.Web.UI.WebControls.TextBox DescriptionTextbox;
		protected global::System.Web.UI.WebControls.DropDownList FullAccessDropDownList;
		protected global::System.Web.UI.WebControls.DropDownList ReadAccessDropDownList;
		protected global::System.Web.UI.WebControls.Button OkButton;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected global::System.Web.UI.WebControls.Label DetailsGroupLabel;
		protected global::System.Web.UI.WebControls.Label NameLabel;
		protected global::System.Web.UI.WebControls.Label DescriptionLabel1;
		protected global::System.Web.UI.WebControls.Label FullAccessLabel1;
		protected global::System.Web.UI.WebControls.Label ReadAccessLabel1;
		protected global::System.Web.UI.WebControls.Button CancelButton;
	}
}
