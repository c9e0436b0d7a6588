/*
 * Dialog page for choosing a custom hotlist date range. OnInit loads the page's text from the
 * session string resource manager. Page_Load then fills the two text boxes from Storage on the
 * first request. On OK, both dates are parsed and checked for order, the text is saved back to
 * Storage, and a script sets window.returnValue to '1' and closes the window. Cancel sets '0'
 * instead. If loading fails, the dialog resubmits the opener's first form and closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Enterprise;
using Valraria.Express;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Hotlist
{
	/// <summary>
	/// Summary description for buildhotlist.
	/// </summary>
	public class BuildHotlist : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    /// <summary>
    /// New ASP2.0 ApplicationInstance properity to help work with new redevelopment in
    /// App_Code folder.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
		
		private void SetInterfaceStrings()
		{
			// The manager is kept in a field because btnOk_Click also uses it later, for its alert
			// messages.
			m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
		
			interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_HOTLIST_BUILD_PAGE_TITLE");
			interfaceStringStartDate = m_StrResMgr.GetString(-1, "FLD_HOTLIST_START_DATE");
			interfaceStringEndDate = m_StrResMgr.GetString(-1, "FLD_HOTLIST_END_DATE");

			btnOk.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			// DataBind evaluates the page's binding expressions, so the interfaceString fields
			// must be set before this call.
			DataBind();
		}
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidEndDate;
		
		protected System.Web.UI.WebControls.Label StartDateLabel;
		protected System.Web.UI.WebControls.TextBox StartDateTextBox;	
		protected System.Web.UI.WebControls.Label EndDateLabel;
		protected System.Web.UI.WebControls.TextBox EndDateTextbox;	
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;

		protected string interfaceStringPageTitle = "";
		protected string interfaceStringStartDate = "";
		protected string interfaceStringEndDate = "";
		
		private RenvaZa.StrResourceMgr	m_StrResMgr;
		private Storage storage;



		protected void Page_Load(object sender, System.EventArgs e)
		{
			storage = new Storage(this);

			try
			{
        // If the session value is missing, ToString throws and control goes to the catch below.
        Images.SetPortalFolderName(Session["PortalRootName"].ToString());

				// Stored values are loaded only on the first request, so text the user typed
				// survives postbacks.
				if( !IsPostBack )
				{
					StartDateTextBox.Text = storage.HotlistCustomRangeStart;
					EndDateTextbox.Text = storage.HotlistCustomRangeEnd;
				}
			}
			catch
			{
				// On any failure the dialog asks its caller (passed in as dialogArguments) to
				// resubmit its first form, then closes.
				string script = @"
					<script language=javascript>
						var calee=window.dialogArguments;
						calee.document.forms[0].submit();
						window.close();
					</script>
				";

				Page.RegisterStartupScript( "", script);

			}

			if(btnOk.Visible)
			{
				JavaScript.SetDefaultButton(this, btnOk.ID);
			}
		}

		protected override void OnInit(EventArgs e)
		{
			SetInterfaceStrings();
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			String script = @"
					<script language=javascript>
						window.returnValue = '0';
						window.close();
					</script>";

			Page.RegisterStartupScript( "", script);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				DateTime start = DateTime.Parse( StartDateTextBox.Text );
				DateTime end   = DateTime.Parse( EndDateTextbox.Text );
				// Equal dates pass this check. A start of 5 March with an end of 1 March shows the
				// order alert, and nothing is stored.
				if( start.Ticks > end.Ticks )
				{
					SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_DATE_ORDER"));
					return;
				}

				storage = new Storage(this);
				// The raw text is stored, not the parsed DateTime, so Page_Load shows exactly what
				// the user typed.
				storage.HotlistCustomRangeStart = StartDateTextBox.Text;
				storage.HotlistCustomRangeEnd = EndDateTextbox.Text;

				String script = @"
					<script language=javascript>
						window.returnValue = '1';
						window.close();
					</script>
				";

				Page.RegisterStartupScript( "", script);
			}
			catch
			{
				// This is reached when either Parse throws, for example on input like "abc".
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_INVALID_DATE"));
			}
		}



	}
}
