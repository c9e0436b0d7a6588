/*
 * Runs a dialog where the user picks a start date, an end date and search text for hotlist
 * activities. OnInit fills the labels from the session's string resource manager, and Page_Load
 * prefills the fields from Storage on the first request. OK checks the dates, saves them with the
 * search text to Storage, and closes the window with return value 1, or with 2 when both dates are
 * blank. Cancel closes it with 0.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;

namespace Valraria.Employee.Dialogs.Hotlist
{ 
	public class ActivitiesFilter : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidEndDate;
		protected System.Web.UI.WebControls.Label StartDateLabel;
		protected System.Web.UI.WebControls.TextBox StartDateTextBox;
		protected System.Web.UI.WebControls.Label EndDateLabel;
		protected System.Web.UI.WebControls.TextBox EndDateTextbox;
		protected System.Web.UI.WebControls.Label textSearchLabel;
		protected System.Web.UI.WebControls.TextBox textSearchText;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected string interfaceStringPageTitle = "";
		protected string interfaceStringOtherOptions = "";
		protected string interfaceStringDateRange = "";
	
		/// <summary>
		/// Assigned in SetInterfaceStrings during OnInit and reused by btnOk_Click for its alerts,
		/// so it is set before any click handler runs.
		/// </summary>
		RenvaZa.StrResourceMgr m_StrResMgr;

		protected  System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}
	
		private void SetInterfaceStrings()
		{
			// If the session has no resource manager, the cast yields null and the first GetString
			// call throws before any label is set.
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			pageTitle.InnerText = m_StrResMgr.GetString(-1,"GEN_HOTLIST_ACT_PAGE_TITLE"); 
			interfaceStringDateRange = m_StrResMgr.GetString(-1,"GEN_CO_LIB_DATE_RANGE");
			StartDateLabel.Text = m_StrResMgr.GetString(-1,"FLD_HOTLIST_START_DATE"); 
			EndDateLabel.Text = m_StrResMgr.GetString(-1,"FLD_HOTLIST_END_DATE");
			interfaceStringOtherOptions = m_StrResMgr.GetString(-1, "GEN_HOTLIST_OTHER_OPTIONS");
			textSearchLabel.Text = m_StrResMgr.GetString(-1,"FLD_HOTLIST_TEXT_SEARCH"); 
			btnOk.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_OK");
			btnCancel.Text = m_StrResMgr.GetString(-1,"GEN_DIALOG_CANCEL");
			DataBind();
		}
	
		private Storage storage;
		private Valraria.Data.User CurrentUser;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			storage = new Storage(this);
			try
			{
				Valraria.Employee.StaticClasses.Images.SetPortalFolderName(Session["PortalRootName"].ToString());
				// Retrieve User details
				CurrentUser = (Valraria.Data.User) Session["loggedInUser"];
				// Prefilling only on the first request keeps what the user typed across postbacks.
				if (! IsPostBack)
				{
					// Initialise Start Date, End Date and search text from stored settings
					StartDateTextBox.Text = storage.HotlistCustomRangeStart;
					EndDateTextbox.Text = storage.HotlistCustomRangeEnd;
					textSearchText.Text = storage.TextFilter;
				}
			}
			catch(Exception)
			{
				// Any failure above, such as a missing PortalRootName session entry, makes the
				// dialog submit the first form of the window passed as dialogArguments and then
				// close itself.
				string getFieldValueScript = @"
					<script language=javascript>
						var calee=window.dialogArguments;
						calee.document.forms[0].submit();
						window.close();
					</script>
				";
				this.Page.RegisterStartupScript("",getFieldValueScript);
		
			}
			if (btnOk.Visible)
			{
				Valraria.Employee.StaticClasses.JavaScript.SetDefaultButton(this, btnOk.ID);
			}
		}
	
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			SetInterfaceStrings();
			InitializeComponent();
			// The handlers are attached here because InitializeComponent is empty.
			btnCancel.Click += new EventHandler(btnCancel_Click);
			btnOk.Click +=new EventHandler (btnOk_Click);
			base.OnInit(e);
		}
        
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string getFieldValueScript = @"
					<script language=javascript>
						window.returnValue = '0';
						window.close();
					</script>";
			// Closes with 0 and leaves Storage unchanged.
			this.Page.RegisterStartupScript("",getFieldValueScript);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Store last selected option in the portal cookie
				storage = new Storage(this);
				string sRetValue = "2";
				
				// If either field has text, both are parsed, so one blank date throws and ends in
				// the catch below.
				if( StartDateTextBox.Text != "" || EndDateTextbox.Text != "")				
				{
					// Validate to ensure the End Date >= Start Date else alert the user
					DateTime startDate = DateTime.Parse(StartDateTextBox.Text);
					DateTime endDate = DateTime.Parse(EndDateTextbox.Text);
					long sd = startDate.Ticks;
					long ed = endDate.Ticks;					
					// Equal dates pass. A start of 5 March and an end of 4 March gives ed < sd, so
					// the alert shows and the method returns without storing anything or closing.
					if( ed < sd)
					{
						SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_DATE_ORDER"));
						return;
					}

					// store date range as cookie to restore Custom date settings				
					storage.HotlistCustomRangeStart = StartDateTextBox.Text;
					storage.HotlistCustomRangeEnd = EndDateTextbox.Text;
					// The search text is saved only inside this branch, so it is not stored when
					// both dates are blank.
					storage.TextFilter = textSearchText.Text;
					
					sRetValue	 = "1";
				}

				string getFieldValueScript = @"
					<script language=javascript>
						window.returnValue = '" + sRetValue + @"';
						window.close();
					</script>
				";
				this.Page.RegisterStartupScript("",getFieldValueScript);
			}
			catch 
			{
				// Parse failures end here, and the dialog stays open with the alert so the dates
				// can be corrected.
				SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_EXP_HOTLIST_INVALID_DATE"));
				return;
			}
		}

		public ActivitiesFilter()
		{
		}
	}
}
