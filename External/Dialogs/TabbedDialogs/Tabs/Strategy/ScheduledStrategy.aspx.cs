/*
 * Schedules an opportunity strategy kept in session under "___strat__CurrentStrategy", loading it
 * from the library by the request's "key" the first time. Page_Load fills the localized labels. If
 * the strategy has no steps, it schedules at once and shows the thank-you panel; otherwise it
 * shows a start-date field that defaults to today. DoSchedule marks the strategy dirty, saves it
 * and passes the start date on through StrategySession. OnInit must load the string manager from
 * session before Page_Load runs.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI;
	using System.Web.SessionState;
	using Valraria.External;
	using Valraria.Data;
	using RenvaZa;
	using SessionVars = Valraria.External.SessionVars;

	public class ScheduledStrategy : Page, IRequiresSessionState
	{
		/// <summary>
		/// Guards DoSchedule within one request, so a Page_Load auto-schedule followed by an OK
		/// click in the same postback saves only once.
		/// </summary>
		private bool bAlreadyScheduled = false;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

		protected string interfaceStringDialogTitle = "";
		
		protected string interfaceStringName = "";
		protected string interfaceStringSpecStartDate = "";
		protected string interfaceStringStartDate = "";
		protected global::System.Web.UI.WebControls.Label StrategyName;
		protected global::System.Web.UI.WebControls.TextBox StrategyStartDate;
		protected global::System.Web.UI.WebControls.PlaceHolder CalendarButtonPlaceHolder;
		protected global::System.Web.UI.WebControls.Panel ScheduleForm;
		protected global::System.Web.UI.WebControls.Label ThankYouLabel;
		protected global::System.Web.UI.WebControls.Panel ThankYouPanel;
		protected global::System.Web.UI.WebControls.Button OkButton;
		protected global::System.Web.UI.WebControls.Button CloseButton;
		protected global::System.Web.UI.HtmlControls.HtmlForm Form1;


		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		private String LoginString;
		private AddressBookMaster Master;
		private StrResourceMgr m_StrMgr;
		
		private void SetInterfaceStrings()
		{
			pageTitle.InnerText = m_StrMgr.GetString(-1, "GEN_STGY_DIALOG_TITLE");
			interfaceStringName = m_StrMgr.GetString(-1, "GEN_STGY_NAME");
			interfaceStringSpecStartDate = m_StrMgr.GetString(-1, "GEN_STGY_SPEC_START_DATE");
			// The colon is appended here because this string is used as a field label.
			interfaceStringStartDate = m_StrMgr.GetString(-1, "FLD_STGY_START_DATE") + ":";
			OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_OK");
			CloseButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			// The strategy is read only once per session; later requests reuse the stored object.
			if(Session["___strat__CurrentStrategy"] == null)
			{
				// Without the address book master nothing can be loaded, so the page stops early
				// and the close button's client handler is not wired.
				if(Session["maxAb"] == null)
				{
					return;
				}

				LoginString = Valraria.External.UserAccess.CheckLogin(this);
				Master = (AddressBookMaster)Session["maxAb"];
				OpportunityAccess OppAccess = Master.CreateOpportunityAccess(LoginString);
				OpportunityStrategy Strategy = OppAccess.ReadLibraryOpportunityStrategy(Request["key"]);
				Session.Add("___strat__CurrentStrategy", Strategy);
			}

			if(Session["___strat__CurrentStrategy"] != null)
			{
				OpportunityStrategy Strategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
				StrategyName.Text = Strategy.Name.Value;

				// A strategy with no steps needs no start date, so it is scheduled straight away
				// and the form is replaced by the thank-you panel, with OK relabelled as Close.
				if(Strategy != null && Strategy.Steps.Count == 0)
				{
					DisableStartDate();
					DoSchedule();
					ThankYouPanel.Visible = true;
					ScheduleForm.Visible = false;
					ThankYouLabel.Text = m_StrMgr.GetString(-1, "MSG_STGY_SCHEDULED");
					OkButton.Text = m_StrMgr.GetString(-1, "GEN_DIALOG_CLOSE");
					CloseButton.Visible = false;
				}
				else
				{
					// Setting the default only on the first request keeps a date the user typed
					// across postbacks.
					if(!IsPostBack)
					{
						StrategyStartDate.Text = DateTime.Today.ToShortDateString();
					}
				}
			}

			JavaScript();
		}

		private void JavaScript()
		{
			// The close button runs the client-side cancel() function when clicked.
			CloseButton.Attributes.Add("onclick", "cancel()");
		}

		private void DisableStartDate()
		{
			StrategyStartDate.Enabled = false;
			StrategyStartDate.CssClass = "toolbar_entry_white_disabled";
			CalendarButtonPlaceHolder.Visible = false;			
		}

		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			DoSchedule();

			// The client script apply() is emitted only after the save has run.
			RegisterClientScriptBlock("x", (SessionVars.ScriptEnclose("apply();")));

		}

		private void DoSchedule()
		{
			if(!bAlreadyScheduled)
			{//do it but if this already happened just dont worry about it
				OpportunityStrategy Strategy;
				Opportunity Current = null;
				bAlreadyScheduled = true;

				if(Session["maxAb"] == null)
				{
					return;
				}

				LoginString = Valraria.External.UserAccess.CheckLogin(this);
				Master = (AddressBookMaster)Session["maxAb"];
            
				Valraria.Data.UserAccess UserAcc = Master.CreateUserAccess(LoginString);

				DateTime StartDate;
				// Empty or unparseable text, as in the disabled field on a stepless strategy,
				// falls back to today.
				if(!DateTime.TryParse(StrategyStartDate.Text, out StartDate))
				{
					StartDate = DateTime.Today;
				}
				// With no strategy in session nothing is saved, but the schedule date is still
				// set.
				if(Session["___strat__CurrentStrategy"] != null)
				{
					if(Session["___strat__CurrentOpportunity"] != null)
					{
						Current = (Opportunity)Session["___strat__CurrentOpportunity"];
					}
					Strategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
			
					//this saves the strategy that was set up and then schedules it to run
					Strategy.Dirty = true;
					Strategy.Save();
				}
				// The schedule date passed on is the entered date, or today if none was entered.
				StrategySession.set_StrategyScheduleDate(this, StartDate);
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// This has to run before Page_Load, because SetInterfaceStrings reads every label
			// through m_StrMgr.
			m_StrMgr = (StrResourceMgr)(Session["StringResourceManager"]);

			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
