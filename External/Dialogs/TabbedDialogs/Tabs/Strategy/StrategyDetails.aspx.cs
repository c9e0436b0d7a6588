using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;


namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// Summary description for strategydetails.
	/// </summary>
	public class StrategyDetails : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		
		protected System.Web.UI.WebControls.TextBox StrategyName;
		protected System.Web.UI.WebControls.TextBox StrategyDescription;
		protected System.Web.UI.WebControls.TextBox StrategyCost;
		protected System.Web.UI.WebControls.TextBox StrategyDuration;
		protected System.Web.UI.WebControls.TextBox StrategyDurationUnit;
		protected System.Web.UI.WebControls.Button CloseButton;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private RenvaZa.StrResourceMgr m_StrMgr;

		// The Page_Load function is called whenever the
		// the web server refreshes this page, such as when the 
		// user clicks on a button.
		protected void Page_Load(object sender, System.EventArgs e)
		{
			pageTitle.InnerText = m_StrMgr.GetString(-1,"GEN_STGY_DETAILS_DIALOG_TITLE");

			
			interfaceStringDetails = m_StrMgr.GetString(-1,"GEN_STGY_DETAILS_TITLE");
			// A colon is appended so each label reads as a field caption.
			interfaceStringName	= m_StrMgr.GetString(-1,"GEN_STGY_NAME") + ":";
			interfaceStringDescription	= m_StrMgr.GetString(-1,"FLD_STGY_DESCRIPTION") + ":";
			interfaceStringCost	= m_StrMgr.GetString(-1,"GEN_STGY_COST") + ":";
			interfaceStringDuration = m_StrMgr.GetString(-1,"FLD_STGY_DURATION") + ":";

			CloseButton.Text = m_StrMgr.GetString(-1,"GEN_DIALOG_CLOSE");

			// Ensure that the page will not be cached by default.
			// This forces the HTML returned to the client
			// to include cache-busting directives that will
			// force the back button to reload the page.
			Response.Cache.SetCacheability(HttpCacheability.NoCache);
			// Check to see if the user is logged in. 
			try
			{
				UserAccess.CheckLogin(this);
			}
			catch(System.UnauthorizedAccessException)
			{
				// The startup script closes the dialog with a return value of '0', but the rest of
				// Page_Load still runs for this request.
				Page.RegisterStartupScript("sessionexp", SessionVars.ScriptEnclose("window.returnValue='0';window.close()"));
			}
			if (!IsPostBack)//inital request of the page
			{
				// With no strategy in session, the text boxes stay empty.
				if (Session["___strat__CurrentStrategy"] != null)
				{
					OpportunityStrategy currentStrategy = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
					string objectKey = currentStrategy.Key;

					this.StrategyName.Text  = currentStrategy.Name.Value;
					this.StrategyDescription.Text = currentStrategy.Description.Value;
					//get stratgey cost

					this.StrategyCost.Text = currentStrategy.DisplayCost.Value.ToString("C");
					// The duration and its unit both come from the same DisplayDurationSeconds
					// value, so the number and the label always agree.
					this.StrategyDuration.Text = GetRealDuration(currentStrategy.DisplayDurationSeconds.Value).ToString("0.0#");
					this.StrategyDurationUnit.Text =  GetDurationUnitType(currentStrategy.DisplayDurationSeconds.Value.ToString());
			
		
				}
				
			}

			// The window is closed on the client, so clicking the button causes no postback.
			this.CloseButton.Attributes.Add("onclick","window.close()");
		}
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			m_StrMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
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

		protected string interfaceStringDialogTitle = "";
		protected string interfaceStringDetails		= "";
		protected string interfaceStringName		= "";
		protected string interfaceStringDescription	= "";
		protected string interfaceStringCost		= "";
		protected string interfaceStringDuration	= "";


		//strategy tab routines
		public double GetRealDuration(int units)  //convert the real duration into many different time units
		{
			// Converts seconds to the unit chosen by GetDurationUnitType, so both methods must
			// keep the same thresholds. Integer division truncates, so 5400 seconds gives 1 hour,
			// not 1.5, and the "0.0#" format always shows ".0". A month is counted as four weeks,
			// or 40320 minutes; 3 days is 259200 seconds, which gives 259200/60 = 4320 minutes,
			// then 4320/1440 = 3 days.
			if (units == 0)
				return 0;
			else
				if (units < (60*60*24))// less than a day(24 hrs)
				return (units/60)/60;//convert to hours
			else
				if (units < (60*60*24*7))// less than a week(7 days)
				return (units/60)/1440;//convert to days
			else
				if (units < (60*60*24*7*4))// less than a month
				return (units/60)/10080;//convert to weeks
			else
				return (units/60)/40320;
		}
		public  string GetDurationUnitType(string sunits)
		{

			int units;

			try
			{
				// The seconds arrive as a string and are parsed again here; text that does not
				// parse gives an empty unit.
				units = int.Parse(sunits);
			}
			catch
			{
				return "";
			}

			// Zero seconds shows no unit, matching the 0 duration returned by GetRealDuration.
			if (units == 0)
				return "";
			else
				if (units < (60*60*24))// less than a day(24 hrs)
				return "hour(s)";
			else
				if (units < (60*60*24*7))// less than a week(7 days)
				return string.Format("{0}","day(s)");
			else
				if (units < (60*60*24*7*4))// less than a month
				return string.Format("{0}","week(s)");
			else
				return string.Format("{0}","month(s)");
		}





	}
}
