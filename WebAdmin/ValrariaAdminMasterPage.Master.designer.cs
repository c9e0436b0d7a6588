public partial class ValrariaAdminMasterPage
{
    protected global::System.Web.UI.HtmlControls.HtmlTitle PageTitle;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAdmin;

    protected global::System.Web.UI.WebControls.Label DatabaseNameLabel;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblDate;

    protected global::System.Web.UI.WebControls.Label CurrentDateLabel;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblCurrUser;

    protected global::System.Web.UI.WebControls.Label CurrentUserLabel;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder MaxAdminLeftPanelMenu;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
