/*
 * Schedules a library opportunity strategy and keeps the result in session for other strategy
 * pages. OnInit loads the interface strings first, so the resource manager is ready when Page_Load
 * and DoSchedule use it. Page_Load reads the strategy into session if it is not already there. A
 * strategy with no steps is scheduled straight away and the page shows its thank-you panel.
 * Otherwise the OK click runs DoSchedule and then registers the client apply() script. DoSchedule
 * lays each step end to end from the start date and fills in its activity tasks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using RenvaZa;
using Valraria.Data;
using Valraria.Employee;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// Schedule a strategy
	/// </summary>
	public class ScheduledStrategy : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		#region Interface string properties
		/// <summary>
		/// These are filled in by SetInterfaceStrings and reach the markup through the DataBind
		/// call at its end.
		/// </summary>
		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringName = "";
		protected string interfaceStringSpecStartDate = "";
		protected string interfaceStringStartDate = "";
		#endregion

		#region Profilevalue
		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
		}
		#endregion

		#region ApplicationInstance property
		protected ASP.global_asax ApplicationInstance
		{
			get { return ((ASP.global_asax)Context.ApplicationInstance); }
		}
		#endregion

		#region Form controls

		protected System.Web.UI.WebControls.Label StrategyName;
		protected System.Web.UI.WebControls.TextBox StrategyStartDate;
		protected System.Web.UI.WebControls.PlaceHolder CalendarButtonPlaceHolder;
		protected System.Web.UI.WebControls.Panel ScheduleForm;
		protected System.Web.UI.WebControls.Label ThankYouLabel;
		protected System.Web.UI.WebControls.Panel ThankYouPanel;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		#endregion

		#region String Resource
		private StrResourceMgr m_StrResMgr;
		private void SetInterfaceStrings()
		{
			// The resource manager comes from session, and this method runs in OnInit. So
			// m_StrResMgr is set before Page_Load or DoSchedule read messages from it.
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.interfaceStringDialogTitle = m_StrResMgr.GetString(
				-1,
				"GEN_STGY_DIALOG_TITLE");
			this.interfaceStringName = m_StrResMgr.GetString(
				-1,
				"FLD_STGY_NAME");
			this.interfaceStringSpecStartDate = m_StrResMgr.GetString(
				-1,
				"GEN_STGY_SPEC_START_DATE");
			this.interfaceStringStartDate = m_StrResMgr.GetString(
				-1,
				"FLD_STGY_START_DATE");
			this.OkButton.Text = m_StrResMgr.GetString(
				-1,
				"GEN_DIALOG_OK");
			this.CloseButton.Text = m_StrResMgr.GetString(
				-1,
				"GEN_DIALOG_CLOSE");
			this.DataBind();
		}
		#endregion

		private string LoginString;
		private AddressBookMaster Master;
		/// <summary>
		/// The page instance lives for one request, so this flag stops DoSchedule running twice in
		/// the same request. That happens when a step-less strategy is scheduled in Page_Load and
		/// the OK click handler then runs.
		/// </summary>
		private bool bAlreadyScheduled;


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Get (new or existing) strategy
			if (Session["___strat__CurrentStrategy"] == null)
			{
				// Without an address book in session, the method returns before JavaScript(), so
				// the close button gets no onclick handler.
				if (Session["maxAb"] == null)
				{
					return;
				}

				LoginString = UserAccess.CheckLogin(this);
				Master = (AddressBookMaster)Session["maxAb"];
				OpportunityAccess OppAccess = (OpportunityAccess)Master.CreateOpportunityAccess(LoginString);

				// The strategy is read by the "key" request value and cached in session, so later
				// postbacks reuse this object instead of reading it again.
				OpportunityStrategy strategy = OppAccess.ReadLibraryOpportunityStrategy(Request["key"]);
				Session.Add("___strat__CurrentStrategy", strategy);
			}

			// Process
			if (Session["___strat__CurrentStrategy"] != null)
			{
				OpportunityStrategy strategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
				this.StrategyName.Text = strategy.Name.Value;

				// With no steps there is no date to choose. Disabling the start date first makes
				// DoSchedule take its branch that clears the close date and schedules for today.
				if (strategy.Steps.Count == 0)	// No steps
				{
					this.DisableStartDate();
					this.DoSchedule();
					this.ThankYouPanel.Visible = true;
					this.ScheduleForm.Visible = false;
					this.ThankYouLabel.Text = m_StrResMgr.GetString(-1, "GEN_STGY_SCHEDULED");
					this.OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");
					this.CloseButton.Visible = false;
				}
				else
				{
					// The date defaults to today only on first load, so a postback keeps the date
					// the user typed.
					if (IsPostBack == false)
					{
						this.StrategyStartDate.Text = DateTime.Today.ToShortDateString();
					}
				}
			}

			this.JavaScript();
		}

		private void JavaScript()
		{
			this.CloseButton.Attributes.Add("onclick", "cancel()");
		}

		private void DisableStartDate()
		{
			this.StrategyStartDate.Enabled = false;
			this.StrategyStartDate.CssClass = "toolbar_entry_white_disabled";
			this.CalendarButtonPlaceHolder.Visible = false;
		}

		protected void OkButton_Click(object sender, System.EventArgs e)
		{
			this.DoSchedule();
			this.RegisterClientScriptBlock("x", SessionVars.ScriptEnclose("apply();"));
		}

		/// <summary>
		/// This method returns early with no effect when the address book is missing, when it
		/// already ran in this request, or when the date text does not parse.
		/// </summary>
		private void DoSchedule()
		{
			if (Session["maxAb"] == null)
			{
				return;
			}

			if (this.bAlreadyScheduled)
			{
				return;
			}
			this.bAlreadyScheduled = true;

			LoginString = UserAccess.CheckLogin(this);
			Master = (AddressBookMaster)Session["maxAb"];
			 
			OpportunityStrategy strategy;
			Opportunity opportunity = null;
			UserAccess User = Master.CreateUserAccess(LoginString);

			DateTime scheduledStrategyStartDate = DateTime.Today;

			if (Session["___strat__CurrentStrategy"] != null)
			{
                if (Session["___strat__CurrentOpportunity"] != null)
				{
                    opportunity = (Opportunity)Session["___strat__CurrentOpportunity"];
				}

                strategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];

				// Get the cached version of all of the strategy elements
				OpportunityAccess OppAccess = (OpportunityAccess)Master.CreateOpportunityAccess(LoginString);
				// The strategy is passed by ref because the call may replace it, which is why it
				// is written back to session afterwards.
				OppAccess.RetrieveCachedStrategyElements(ref strategy);

				// Write the strategy back to the session (as we might have written over it
				// in the RetrieveCachedStrategyElements call)
				Session["___strat__CurrentStrategy"] = strategy;

				#region Calculate start dates
				// An enabled box is the sign that a date applies; DisableStartDate turns it off
				// for step-less strategies.
				if (StrategyStartDate.Enabled)	// Start date has been set
				{
					try
					{
                        // A parse failure shows an alert and returns before the schedule date and
                        // session flags are set.
                        scheduledStrategyStartDate = DateTime.Parse(StrategyStartDate.Text);
					}
					catch
					{
						SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_STGY_INVALID_START_DATE"));
						return;
					}

                    // Each step starts where the previous one ended. For example, starting on day
                    // D with steps of 86400 and 172800 seconds, step one starts on D and step two
                    // on D+1. dtActivityStart ends on D+3, so the stored close date is D+2.
                    DateTime dtStepStart = scheduledStrategyStartDate;
                    DateTime dtActivityStart = scheduledStrategyStartDate;

					foreach (OpportunityStep step in strategy.Steps)
					{
                        DateTime dtEnd = dtStepStart.AddSeconds((double)step.DurationSeconds.Value);
                        dtActivityStart = dtActivityStart.AddSeconds((double)step.DurationSeconds.Value);
                        // The start is stored as a short date string and parsed back, so the time
                        // of day is dropped.
                        step.StartDate.Value = MaxData.ParseStringToMxDateTime(dtStepStart.ToShortDateString());
                        foreach (OpportunityActivity d in step.Activities)
                        {
                            // Every activity task takes its step's start date and copies the
                            // activity's fields. The owner is set to the team leader only when an
                            // opportunity is in session.
                            d.ActivityTask.DateTime.Value = step.StartDate.Value;
                            d.ActivityTask.Alarm.Value = d.Alarm.Value;
                            d.ActivityTask.Text.Value = d.Description.Value;
                            d.ActivityTask.IconType.Value = d.IconType.Value;
                            d.ActivityTask.LeadMinutes.Value = d.LeadMinutes.Value;
                            d.ActivityTask.Priority.Value = d.Priority.Value;
                            if (opportunity != null)
                            {
                                d.ActivityTask.Owner.Value = opportunity.TeamLeader.Value;
                            }
                        }
						dtStepStart = dtEnd;
					}
					Session["___strat__ScheduledStrategyCloseDate"] = dtActivityStart.AddDays(-1);
				}
				else
				{
					// When no date was entered, a close date left over from an earlier scheduling
					// is removed.
					Session.Remove("___strat__ScheduledStrategyCloseDate");
				}
				#endregion
			}

			// When the date box was disabled, this records today, the value set at declaration.
			StrategySession.set_StrategyScheduleDate(this, scheduledStrategyStartDate);

			// Both session values are markers for other pages. The command key is stored with its
			// own name as its value.
			Session["isCurrentOpportunityScheduled"] = Boolean.TrueString;
			Session["___strat__Cmd_SetDateByScheduledStrategy"] = "___strat__Cmd_SetDateByScheduledStrategy";
		}


		#region Code generated by WebForm Designer

        protected override void OnInit(System.EventArgs e)
        {
            this.SetInterfaceStrings();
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

        }
        #endregion


	}
}
