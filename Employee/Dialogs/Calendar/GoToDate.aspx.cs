namespace Valraria.Employee.Dialogs.Calendar
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Employee.Controls;
	using RenvaZa;

	/// <summary>
	/// Dialog that lets the user pick a date to go to in the calendar.
	/// </summary>
	public class GoToDate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region protected variables
		protected System.Web.UI.WebControls.TextBox gotodate;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string interfaceStringPageTitle = "";
		protected string interfaceStringDate = "";
		#endregion

		#region private variables
		private StrResourceMgr m_StrResMgr;
		#endregion

		#region protected Properties
		protected System.Web.Profile.DefaultProfile Profile 
		{
			get{ return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}
		protected ASP.global_asax ApplicationInstance 
		{
			get {return (ASP.global_asax) this.Context.ApplicationInstance;}
		}
		#endregion
		
		#region private methods
		
		/// <summary>
		/// Set the interface specific strings using the current language
		/// chosen by the user
		/// </summary>
		private void SetInterfaceStrings()
		{
			// The string manager must already be in session before this dialog opens; there is no
			// null check, so a missing entry fails in OnInit.
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			interfaceStringPageTitle	= m_StrResMgr.GetString(-1, "GEN_GOTO_DATE_PAGE_TITLE");
			interfaceStringDate			= m_StrResMgr.GetString(-1, "FLD_GOTO_DATE");
			btnOk.Text					= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			btnCancel.Text				= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			DataBind();

		}
		#endregion

		#region protected methods

		/// <summary>
		/// Event which fires when the page is loaded.
		/// Sets the date to either today's date or the date stored in the session variable.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
                // Runs only on first load so a postback keeps the text the user typed instead of
                // resetting it.
                object session = Session["GOTODATE"];
				if(session != null)
				{
					// The stored value is the raw text accepted earlier, parsed again with the
					// current culture; a culture change between requests can make this throw.
					gotodate.Text = DateTime.Parse(session.ToString()).ToShortDateString();
				}
				else
				{
					gotodate.Text = DateTime.Today.ToShortDateString();
				}
			}

			btnCancel.Attributes.Add("onclick", " window.close(); ");
			StaticClasses.JavaScript.SetDefaultButton(this, btnOk.ID);
		}
		
		/// <summary>
		/// Initializes the Web Form components
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			// set all interface strings: titles, text, etc
			SetInterfaceStrings();

			// Strings are set before handlers are wired, so the button texts and bound fields are
			// ready on every request, postback included.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Wires up the event handlers
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
		}
		
		/// <summary>
		/// This method validates the entered date, stores it in the session and
		/// registers the script that submits the dialog.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The result is discarded; only the exception matters, and it skips storing and
				// submitting.
				DateTime.Parse(this.gotodate.Text);//try to parse, to assure it is in a valid format.
				
				// Stores the typed text, not the parsed DateTime, so it is re-parsed when the
				// dialog opens next.
				Session.Add("GOTODATE", gotodate.Text);

				//register script that submits the dialog
				this.Page.RegisterStartupScript("close", SessionVars.ScriptEnclose("DoSubmit();"));				
			}
			catch(Exception)
			{
				// Any exception, not just a format error, shows the invalid date warning.
				SessionVars.Alert(this, m_StrResMgr.GetString( -1, "GEN_EXP_GOTO_DATE_INVALID"));
			}
		}
		#endregion
	}
}
