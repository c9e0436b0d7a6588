namespace Valraria.Employee.Dialogs
{
    public partial class Dialogs_Notification
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdfAlarmKey;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Parameter2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdfCommand;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdfCurrentUserKey;
        protected global::System.Web.UI.WebControls.Label lblResponseTitle;
        protected global::System.Web.UI.WebControls.Label lblResponseText;
        protected global::System.Web.UI.WebControls.Label lblSelectResp;
        protected global::System.Web.UI.WebControls.RadioButton rdoRespNone;
        protected global::System.Web.UI.WebControls.RadioButton rdoRespDecline;
        protected global::System.Web.UI.WebControls.RadioButton rdoRespAccept;
        protected global::System.Web.UI.WebControls.RadioButton rdoRespTentative;
        protected global::System.Web.UI.WebControls.Label lblDetailsTitle;
        protected global::System.Web.UI.WebControls.Label lblSubject;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.Label lblScheduledFromTitle;
        protected global::System.Web.UI.WebControls.Label lblScheduledOnTitle;
        protected global::System.Web.UI.WebControls.TextBox lblScheduledFromText;
        protected global::System.Web.UI.WebControls.TextBox lblScheduledOnText;
        protected global::System.Web.UI.WebControls.Label lblApptWithTitle;
        protected global::System.Web.UI.WebControls.TextBox lblConcerningText;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::System.Web.UI.WebControls.Button btnOpen;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlForm formMain;
    }
}
