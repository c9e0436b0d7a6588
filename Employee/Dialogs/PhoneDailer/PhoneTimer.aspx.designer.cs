// The control fields of Dialogs_PhoneDailer_PhoneTimer (its designer file is not in the first commit): the controls its markup declares.
public partial class Dialogs_PhoneDailer_PhoneTimer
{
	protected global::System.Web.UI.WebControls.Literal pageTitle;
	protected global::System.Web.UI.WebControls.Panel panelExpiredSession;
	protected global::System.Web.UI.HtmlControls.HtmlTable mainTable;
	protected global::System.Web.UI.WebControls.Label lblName;
	protected global::System.Web.UI.WebControls.TextBox txtName;
	protected global::System.Web.UI.WebControls.Label lblSubject;
	protected global::System.Web.UI.WebControls.TextBox txtNote;
	protected global::System.Web.UI.WebControls.Label lblDoNotSolicit;
	protected global::System.Web.UI.WebControls.Button btnHangup;
	protected global::System.Web.UI.WebControls.Button btnPause;
	protected global::System.Web.UI.WebControls.Button btnReset;
	protected global::System.Web.UI.WebControls.Button btnTransfer;
	protected global::System.Web.UI.WebControls.Button btnResult;
	protected global::System.Web.UI.WebControls.Button btnSave;
	protected global::System.Web.UI.WebControls.Button btnCancel;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidTimer;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidDialogMode;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSessionExpired;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSaveResponse;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidShowResultButton;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidReceiveMode;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidContactSwitched;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentUserName;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentUserKey;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentEntryKey;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentAbEntryKey;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedPhoneNumber;
	protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedResult;
}
