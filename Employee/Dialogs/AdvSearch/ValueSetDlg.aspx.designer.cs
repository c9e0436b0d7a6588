// The control fields of ValueSetDlg (its designer file is not in the first commit): the controls its markup declares.
namespace Valraria.Employee.Dialogs.AdvSearch
{
	public partial class ValueSetDlg
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected global::System.Web.UI.WebControls.Label FieldName;
		protected global::System.Web.UI.WebControls.Label LabelFrom;
		protected global::System.Web.UI.WebControls.TextBox TextValueFrom;
		protected global::System.Web.UI.WebControls.PlaceHolder phCalBtnFrom;
		protected global::System.Web.UI.WebControls.Label LabelTo;
		protected global::System.Web.UI.WebControls.TextBox TextValueTo;
		protected global::System.Web.UI.WebControls.PlaceHolder phCalBtnTo;
		protected global::System.Web.UI.WebControls.PlaceHolder EntryPickerButtonPlaceHolder;
		protected global::System.Web.UI.WebControls.Button EntryPickerButton;
		protected global::System.Web.UI.HtmlControls.HtmlInputHidden EntryPickerResult;
		protected global::System.Web.UI.WebControls.Button ActionAdd;
		protected global::System.Web.UI.WebControls.Button ActionChange;
		protected global::System.Web.UI.WebControls.Button ActionRemove;
		protected global::System.Web.UI.WebControls.ListBox ValuesList;
		protected global::System.Web.UI.WebControls.CheckBox ckSearchNoVal;
		protected global::System.Web.UI.WebControls.Panel Panel1;
		protected global::System.Web.UI.WebControls.RadioButtonList SearchConditions;
		protected global::System.Web.UI.WebControls.Button OkButton;
		protected global::System.Web.UI.WebControls.Button CancelButton;
	}
}
