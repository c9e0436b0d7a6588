/*
 * Shows a single step of an opportunity strategy in a dialog page. The strategy comes from
 * session, and the step is either an existing one found by the "key" query string or a new one,
 * depending on the "mode" query string. Page_Load sets the localized labels, turns off caching and
 * resolves the step through SetStep; on the first request it also fills the form and makes its
 * fields read-only. The OK click validates the name, start date and duration, stores the duration
 * in seconds, adds a new step to the strategy in add mode, and emits script that passes the step
 * key to the opener and closes the window. OnInit must load m_StrMgr from session before any of
 * this runs.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	// core .NET includes
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Resources;

	// web includes
	using System.Web;
	using System.Web.SessionState;

	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	// Valraria web includes
	using RenvaZa;

	/// <summary>
	/// IRequiresSessionState gives the page read/write session access, which SetStep and OnInit
	/// depend on.
	/// </summary>
	public class StrategyStep : System.Web.UI.Page, IRequiresSessionState
	{


		#region Protected fields set to the string resource values

		/// <summary>
		/// These are reset to empty on each request and then filled by SetInterfaceStrings during
		/// Page_Load.
		/// </summary>
		protected string interfaceStringDetails		 = "";
		protected string interfaceStringName		 = "";
		protected string interfaceStringGoal		 = "";
		protected string interfaceStartDateStatus    = "";
		protected string interfaceStringStartDate    = "";
		protected string interfaceStringStatus       = "";
		protected string interfaceStringCostEffortDuration = "";
		protected string interfaceStringCost         = "";
		protected string interfaceStringEffort       = "";
		protected string interfaceStringDuration     = "";
		protected string interfaceStringComments     = "";
		#endregion


		#region Protected controls from form



		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.TextBox StepName;
		protected System.Web.UI.WebControls.TextBox StepGoal;

		protected System.Web.UI.WebControls.TextBox StepStartDate;

		protected System.Web.UI.WebControls.TextBox StepStatus;
		protected System.Web.UI.WebControls.TextBox StepCost;
		protected System.Web.UI.WebControls.TextBox StepEffort;
		protected System.Web.UI.WebControls.DropDownList StepEffortUnit;

		protected System.Web.UI.WebControls.TextBox StepDuration;
		protected System.Web.UI.WebControls.DropDownList StepDurationUnit;

		protected System.Web.UI.WebControls.TextBox Comments;

		protected System.Web.UI.WebControls.Label lblRequiredFld;

		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CloseButton;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;


		#endregion

		#region private types/variables
		/// <summary>
		/// CurrentMode stores one of these values cast to int.
		/// </summary>
		private enum Modes
		{
			Add,
			Modify,
		}

		private RenvaZa.StrResourceMgr m_StrMgr;
		/// <summary>
		/// This is only set when a strategy exists in session; otherwise it keeps its default of 0,
		/// which equals (int)Modes.Add.
		/// </summary>
		private int CurrentMode;
		/// <summary>
		/// This stays null when there is no strategy in session, no key, or no step for the key;
		/// PopulateForm then leaves the form empty.
		/// </summary>
		private Valraria.Data.OpportunityStep CurrentStep;
		private Valraria.Data.OpportunityStrategy CurrentStrategy;
		#endregion

		#region Protected properties
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)this.Context.Profile;
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}
		#endregion

		#region Protected methods
		// Define protected methods that initialize static and translject text (eg labels) on the form
		private void SetInterfaceStrings()
		{
			// Interface text is read from the webmax (or webmax addtional) language files
			// Definitions for all webmax and webmax additional strings can be found in RenvaZa

			interfaceStringDetails       = m_StrMgr.GetString( -1,"GEN_STGY_STEP_DETAILS");
			// The leading asterisk marks the name as required and matches the lblRequiredFld text.
			interfaceStringName          = "*" + m_StrMgr.GetString( -1,"GEN_STGY_NAME");
			interfaceStringGoal          = m_StrMgr.GetString( -1,"GEN_STGY_GOAL");
			interfaceStartDateStatus     = m_StrMgr.GetString( -1,"GEN_STGY_START_DATE_STATUS");
			interfaceStringStartDate     = m_StrMgr.GetString( -1,"FLD_STGY_START_DATE");
			interfaceStringStatus        = m_StrMgr.GetString( -1,"GEN_STGY_STATUS");
			interfaceStringCostEffortDuration = m_StrMgr.GetString( -1,"GEN_STGY_COST_EFFORT_DURATION");
			interfaceStringCost          = m_StrMgr.GetString( -1,"GEN_STGY_COST");
			interfaceStringEffort        = m_StrMgr.GetString( -1,"GEN_STGY_EFFORT");
			interfaceStringDuration      = m_StrMgr.GetString( -1,"GEN_STGY_DURATION");
			interfaceStringComments      = m_StrMgr.GetString( -1,"GEN_STGY_COMMENTS");
			lblRequiredFld.Text          = "*" + m_StrMgr.GetString( -1, "FLD_APPT_REQUIRED_FIELD");
			OkButton.Text               = m_StrMgr.GetString( -1,"GEN_DIALOG_OK");
			CloseButton.Text               = m_StrMgr.GetString( -1,"GEN_DIALOG_CLOSE");
		}
		#endregion

		#region Page_Load event

		protected void Page_Load(System.Object sender, System.EventArgs e)
		{	
			// Set the static and translatable pieces of text on the form
			SetInterfaceStrings();
			// NoCache makes each opening of the dialog fetch the step state again rather than
			// reuse a cached page.
			Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

			// SetStep runs on every request, postbacks included, because the CurrentStep field is
			// not kept between requests; PopulateForm runs only on the first request so posted
			// values are not overwritten.
			SetStep();
			if(!IsPostBack) PopulateForm();
		}

		private void SetStep()
		{
			CurrentStep = null;

			//step 1: check if there is in session -- if current strategy in session
			if(Session[ "___strat__CurrentStrategy"]==null ) 
			{
				//can not retrieve current strategy in session
			}
			else
			{
				
				CurrentStrategy = (Valraria.Data.OpportunityStrategy)Session[ "___strat__CurrentStrategy"];
				
				
				//step 2:  check the mode of the form
				CurrentMode =(int) Modes.Modify; //assume modify;
				// Any mode other than exactly "add", including a missing one, is treated as
				// modify.
				if(Request.QueryString["mode"]=="add")
					CurrentMode =(int) Modes.Add;

				//then handle
				if(CurrentMode ==(int) Modes.Modify)
				{
					pageTitle.InnerText = m_StrMgr.GetString( -1,"GEN_STGY_MODIFY_STEP");
					string key = Request.QueryString["key"] ;	//get current step key
					// Returning here skips StrategySession.SetCurrentStep, so the session's
					// current step is left as it was.
					if( key == null )
					{
						//no step key - don't display anything
						return;
					}
					// Get the current step to view
					CurrentStep = StrategySession.GetStepByKey(this,key);
					if( CurrentStep == null )
					{
						//step dont exist in session -- dont display anything
						return;
					}
				}

				if(CurrentMode ==(int) Modes.Add)
				{
					pageTitle.InnerText = m_StrMgr.GetString( -1,"GEN_STGY_ADD_STEP");
					// A fresh step gets its field labels set before it is stored as the session's
					// current step.
					CurrentStep = new Valraria.Data.OpportunityStep();
					CurrentStep.SetFieldLabels();
				}

				//save back the current step
				StrategySession.SetCurrentStep(this,CurrentStep);

			}
		}

		private void PopulateForm()
		{
			if( CurrentStep == null ) return;
			StepName.Text = CurrentStep.Name.Value;
			StepName.MaxLength = CurrentStep.Name.MaximumCharacters;

			StepGoal.Text = CurrentStep.Description.Value;
			StepGoal.MaxLength = CurrentStep.Description.MaximumCharacters;

			StepStartDate.Text = Valraria.External.MaxData.ParseMxDateToDate(CurrentStep.StartDate);
			
			// The "C" format renders the cost as currency in the current culture.
			StepCost.Text =(CurrentStep.Cost.Value).ToString("C");
			// The raw seconds are written first so that GetEffortUnitType can read them back from
			// the text box to choose a unit.
			StepEffort.Text =(CurrentStep.EffortSeconds.Value).ToString();

			StepEffortUnit.Items.Clear();
			StepEffortUnit.Items.Add(new ListItem("",""));
			StepEffortUnit.Items.Add(new ListItem("hour(s)","3600"));
			StepEffortUnit.Items.Add(new ListItem("day(s)" ,"86400"));
			StepEffortUnit.Items.Add(new ListItem("week(s)","604800"));
			// Each item value is the number of seconds in one unit; a month counts as 28 days
			// (2419200 = 28 × 86400).
			StepEffortUnit.Items.Add(new ListItem("month(s)","2419200"));

			// Example: 172800 seconds maps to "86400", so day(s) is selected. For zero or
			// unparseable text the result is "1", which matches no item, so the text keeps the raw
			// seconds and the blank item stays selected.
			ListItem item = StepEffortUnit.Items.FindByValue(GetEffortUnitType(StepEffort.Text));
			if( item != null ) 
			{
				item.Selected = true;
				// StepEffort.Text still holds the raw seconds, so this gets the same unit as
				// above; for example, 5400 s with hours gives 1.5. "0.##" keeps at most two
				// decimals.
				StepEffort.Text =(CurrentStep.EffortSeconds.Value/Convert.ToDouble(GetEffortUnitType(StepEffort.Text))).ToString("0.##");
			}

			StepDuration.Text =(CurrentStep.DurationSeconds.Value).ToString();

			
			StepDurationUnit.Items.Clear();
			StepDurationUnit.Items.Add(new ListItem("",""));
			StepDurationUnit.Items.Add(new ListItem("hour(s)","3600"));
			StepDurationUnit.Items.Add(new ListItem("day(s)" ,"86400"));
			StepDurationUnit.Items.Add(new ListItem("week(s)","604800"));
			StepDurationUnit.Items.Add(new ListItem("month(s)","2419200"));

			// Duration uses the same seconds-to-unit conversion as effort.
			item = StepDurationUnit.Items.FindByValue(GetEffortUnitType(StepDuration.Text));
			if( item != null ) 
			{
				item.Selected = true;
				StepDuration.Text =(CurrentStep.DurationSeconds.Value/Convert.ToDouble(GetEffortUnitType(StepDuration.Text))).ToString("0.##");
			}


			//set the look and feel:the entire form is ready only -- step value must be modified as an object
			StepName.ReadOnly=true;
			StepGoal.ReadOnly=true;
			StepStartDate.ReadOnly=true;
			StepStatus.ReadOnly=true;
			StepCost.ReadOnly=true;
			StepEffort.ReadOnly=true;
			StepEffortUnit.Enabled=false;

			StepDuration.ReadOnly=true;
			StepDurationUnit.Enabled=false;
			Comments.ReadOnly=true;

			StepName.CssClass          = "toolbar_entry_white_disabled";	
			StepGoal.CssClass          = "toolbar_entry_white_disabled";	
			StepStartDate.CssClass     = "toolbar_entry_white_disabled";	
			StepStatus.CssClass        = "toolbar_entry_white_disabled";	
			StepCost.CssClass          = "toolbar_entry_white_disabled";	
			StepEffort.CssClass        = "toolbar_entry_white_disabled";	
			StepEffortUnit.CssClass    = "toolbar_entry_white_disabled";	

			StepDuration.CssClass      = "toolbar_entry_white_disabled";	
			StepDurationUnit.CssClass  = "toolbar_entry_white_disabled";	
			Comments.CssClass          = "toolbar_entry_white_disabled";	

			OkButton.Visible =false;
			OkButton.Enabled =false;
			CloseButton.Text= m_StrMgr.GetString( -1,"GEN_DIALOG_CLOSE");

			return;
		}
		#endregion


		#region Event handlers


		/// <summary>
		/// The string manager is loaded before InitializeComponent and base.OnInit so that it is
		/// ready before Page_Load calls SetInterfaceStrings.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// Retrieve the instance of the string manager object that was placed in the session
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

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
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
		}


		private void CloseButton_Click(object sender, System.EventArgs e)
		{

			// The page closes the browser window by writing client script into its own output.
			this.Controls.Add(new LiteralControl(@"<script language=javascript> window.close(); </script>") );

		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			if(CurrentStep ==null) SetStep();
			if(CurrentStep ==null)
				this.Controls.Add(new LiteralControl(@"<script language=javascript> window.close(); </script>") );
				
			// A whitespace-only name is rejected and returns before any step field is changed.
			if(StepName.Text.Trim() == "")
			{
				Valraria.External.SessionVars.Alert(this, "Step Name cannot be blank.");
				return;
			}

			//convert form -> step values
			//note exceptions MUST be handled here
			DateTime dt;
			try 
			{
				// DateTime.Parse uses the current culture; empty or unparseable text is caught
				// here and returns before the name or description is assigned.
				dt = DateTime.Parse(StepStartDate.Text);
				CurrentStep.StartDate.Value  = Valraria.External.MaxData.ParseDateTimeToMxDateTime(dt);
			}
			catch
			{
				Valraria.External.SessionVars.Alert(this, "Invalid Start date. ");
				return;
			}
			// Name and description are assigned before the duration is checked, so a later
			// duration error returns with these two already changed on the step object.
			CurrentStep.Name.Value = StepName.Text;
			CurrentStep.Description.Value = StepGoal.Text;

			// An empty duration is allowed through when the field is not mandatory and is saved as
			// zero.
			if(StepDuration.Text.Trim() ==string.Empty && CurrentStep.DurationSeconds.Mandatory)
			{
				Valraria.External.SessionVars.Alert(this, "Duration field is mandatory and cannot be empty.");
				return;
			}

			double dNum;
			int nUnits;
			try
			{
				// Example: "1.5" with hour(s) selected gives 1.5 × 3600 = 5400 seconds, and the
				// int cast drops any fraction. If the blank unit is selected, int.Parse("") throws
				// and the number alert is shown, even for an empty duration.
				dNum = StepDuration.Text.Trim() == string.Empty ? 0 : double.Parse(StepDuration.Text);
			    nUnits = int.Parse(StepDurationUnit.SelectedValue);
				CurrentStep.DurationSeconds.Value = (int)(dNum * nUnits);
			}
			catch
			{
				Valraria.External.SessionVars.Alert(this, "Duration field has to be a valid number.");
				return;
			}

			// Only add mode appends the step to the strategy's Steps; in modify mode the step is
			// not added again.
			if(CurrentMode == (int) Modes.Add)	CurrentStrategy.Steps.Add(CurrentStep);

			// The script writes the step key into the opener's CurrentFocusKey element, sets
			// returnValue to '1' and closes the dialog.
			string script = @"window.dialogArguments.document.getElementById('CurrentFocusKey').value='{0}';window.returnValue = '1'; window.close();";
			script = string.Format(script, CurrentStep.Key);
			this.Controls.Add(new LiteralControl(Valraria.External.SessionVars.ScriptEnclose(script)) );
			return;
		}

		/// <summary>
		/// Maps a seconds count to the seconds of a display unit: below 86400 gives hours, below
		/// 604800 days, below 2419200 weeks, and anything larger months. Example: 90000 gives
		/// "86400". Negative values fall into hours.
		/// </summary>
		public string GetEffortUnitType(string sunits)
		{
			int iunits=0;
			try
			{
				// Decimal, empty or out-of-range text fails to parse and returns "1", just as zero
				// does.
				iunits = int.Parse(sunits);
			}
			catch
			{
				return "1";
			}

			if( iunits == 0 )
			{
				return "1";
			}

			if( iunits < 86400 )
			{
				return string.Format("{0}",3600);
			}

			if( iunits < 604800 )
			{
				return string.Format("{0}", 86400);
			}

			if( iunits < 2419200 )
			{
				return string.Format("{0}", 604800);
			}

			return string.Format("{0}", 2419200);

		}
		#endregion
	}
}
