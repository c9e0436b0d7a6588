/*
 * Renders the opportunity strategy held in session state as three client-side panels (roles,
 * success factors, steps) by generating JavaScript text instead of server controls. Page_Load sets
 * the localized labels, then Initialize reads the master, user and access objects from session and
 * sets which controls are enabled. Form_Load runs only when the master exists: it binds the owner
 * filter and builds the output. DisplayStrategyDetails resets the shared jsGlobalCode buffer,
 * creates the panels and appends header, row and activity calls, while the in-place control
 * helpers add their own array script blocks along the way. SetScores runs last and emits a
 * separate deferred block that feeds every role and factor score to rescore.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria;
using Valraria.Data;
using RenvaZa;
using Valraria.External.Comparers;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	public class StrategyTreeView : System.Web.UI.Page 
	{
		//  Properties

		protected new DefaultProfile Profile
		{
			get { return (DefaultProfile)Context.Profile; }
		}

		// Wrapper for Global.asax
		protected ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax)Context.ApplicationInstance; }
		}


        // UI Elements

        protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;

        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentFocusKey;
        /// <summary>
        /// Holds the request's "mode" value; "view" makes the page read-only by disabling the More
        /// button and both checkboxes.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentMode;

        /// <summary>
        /// Owner filter whose first item, inserted with an empty value, means all users, so an
        /// empty SelectedValue skips the owner check in DisplayActivity.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList FilterUser;
        protected System.Web.UI.WebControls.CheckBox ShowFollowUps;
        protected System.Web.UI.WebControls.CheckBox ShowDone;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit MoreButton;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

		// User interface strings
		protected String interfaceStringTitle = "";
		protected String interfaceStringUser = "";
		protected String interfaceStringRecal = "";

		protected String interfaceStringAddRole = "";
		protected String interfaceStringModifyRole = "";
		protected String interfaceStringDelRole = "";

		protected String interfaceStringAddFactor = "";
		protected String interfaceStringModifyFactor = "";
		protected String interfaceStringDelFactor = "";

		protected String interfaceStringAddStep = "";
		protected String interfaceStringAddAct = "";
		protected String interfaceStringModifyStep = "";
		protected String interfaceStringDel = "";
		protected String interfaceStringModifyAct = "";


		// Internal accessory variables
		private StrResourceMgr m_StrMgr = null;
		        
        private string LoginString = null;
		private AddressBookMaster Master = null;
		private User CurrentUser = null;

		/// <summary>
		/// Shared buffer of generated script. DisplayStrategyDetails resets it, CreatePanels and
		/// the Display* methods append to it, and it is written out once as a single deferred
		/// block.
		/// </summary>
		private String jsGlobalCode = null;

		/// <summary>
		/// Loaded from session in Form_Load and read by DisplayStrategyDetails and SetScores; it
		/// stays null when the session holds no strategy.
		/// </summary>
		OpportunityStrategy CurrentStrategy = null;

		OpportunityAccess oppAccess = null;
		Valraria.Data.UserAccess userAccess = null;

		// internal methods

		private void SetInterfaceStrings()
		{
			// Title/Labels
			pageTitle.InnerText = m_StrMgr.GetString( -1, "GEN_STGY_TREE_VIEW_TITLE" );
			// Most labels go into protected fields that the page markup reads, not into controls.
			interfaceStringUser = m_StrMgr.GetString( -1, "GEN_STGY_USER" );
			interfaceStringRecal = m_StrMgr.GetString( -1, "GEN_STGY_RECALCULATING" );
			// Add and modify labels get a trailing "..." appended, while the delete labels are
			// used exactly as the resource returns them.
			interfaceStringAddRole = m_StrMgr.GetString( -1, "GEN_STGY_ADD_ROLE" ) + "...";
			interfaceStringModifyRole = m_StrMgr.GetString( -1, "GEN_STGY_MODIFY_ROLE" ) + "...";
			interfaceStringDelRole = m_StrMgr.GetString( -1, "GEN_STGY_DEL_ROLE" );
			interfaceStringAddFactor = m_StrMgr.GetString( -1, "GEN_STGY_ADD_FACTOR" ) + "...";
			interfaceStringModifyFactor = m_StrMgr.GetString( -1, "GEN_STGY_MODIFY_FACTOR" ) + "...";
			interfaceStringDelFactor = m_StrMgr.GetString( -1, "GEN_STGY_DEL_FACTOR" );
			interfaceStringAddStep = m_StrMgr.GetString( -1, "GEN_STGY_ADD_STEP" ) + "...";
			interfaceStringAddAct = m_StrMgr.GetString( -1, "GEN_STGY_ADD_ACT" ) + "...";
			interfaceStringModifyStep = m_StrMgr.GetString( -1, "GEN_STGY_MODIFY_STEP" ) + "...";
			interfaceStringDel = m_StrMgr.GetString( -1, "GEN_STGY_DEL" );
			interfaceStringModifyAct = m_StrMgr.GetString( -1, "GEN_STGY_MODIFY_ACT" ) + "...";
			ShowFollowUps.Text = m_StrMgr.GetString( -1, "GEN_STGY_SHOW_FOLLOWUP" );
			ShowDone.Text = m_StrMgr.GetString( -1, "GEN_STGY_SHOW_DONE" );
            MoreButton.Value = m_StrMgr.GetString( -1, "GEN_BTN_MORE" ) + " >>";

            // The builder is given a two-column table that pairs a client-side name with a
            // resource key. Its generated text comes from m_StrMgr.
            JSStringBuilder __JS_STRING__ = new JSStringBuilder(
                new String[,] {  {"JSS_MsgConfirmScheFollowup", "MSG_CONFIRM_SCHE_FOLLOWUP"}  } );
            // A fixed key is used, so the block is registered at most once per page, even if this
            // method ran again.
            this.Page.ClientScript.RegisterClientScriptBlock( this.GetType(), "__JSSTRING_SCRIPT__", 
                __JS_STRING__.GetGeneratedString( m_StrMgr, true ) );
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Needs m_StrMgr, which OnInit has already loaded because Init runs before Load.
			SetInterfaceStrings();

			// Emits a startup script that sets the global PP_PORTAL_TYPE to 1 before any other
			// client code on the page runs.
			RegisterStartupScript("","<script language=javascript>PP_PORTAL_TYPE = 1;</script>");

			Initialize();

		    Images.SetPortalFolderName( Session["PortalRootName"].ToString() );

			// Initialize leaves Master null when the session has no "maxAb" entry, so the page
			// then renders only its labels and no strategy content.
			if( Master == null )
				return;

			Form_Load();
		}

		private void Initialize()
		{
			if( Session["maxAb"] == null )
				return;
			else
			{
				// The login string returned here is passed to every access object created below,
				// so it must be obtained first.
				LoginString = UserAccess.CheckLogin( this );
                Master = (AddressBookMaster)Session["maxAb"];
                CurrentUser = (User)Session["loggedInUser"];
                CurrentMode.Value = Request["mode"];

                oppAccess = Master.CreateOpportunityAccess(LoginString);
				userAccess = Master.CreateUserAccess(LoginString);

                MoreButton.Attributes.Add( "onclick", "return onMoreButtonClick();" );
                // Only the exact value "view" turns read-only mode on; a missing or different mode
                // leaves the controls enabled.
                bool disableControls = CurrentMode.Value == "view";
                MoreButton.Disabled = disableControls;
                // The user filter is disabled in every mode, so users cannot change it on this
                // page.
                FilterUser.Enabled = false;
                ShowFollowUps.Enabled = !disableControls;
                ShowDone.Enabled = !disableControls;
            }
		}

		private void SetScores(OpportunityStrategy Strategy)
		{
			if(Strategy == null) return;

			// Builds a client array of [key, score] pairs, roles first and then factors. For
			// example, two roles and one factor produce score[0..2] before rescore(score) is
			// called.
			String sScript = "\nvar i=0; var score=new Array();\n";

			String sRowTemplate = "";

			foreach(OpportunityRole Role in Strategy.Roles)
			{
				sRowTemplate = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
                // The score is HTML-encoded and then its backslashes are doubled, so that it
                // survives inside the double-quoted JavaScript literal.
                sScript += String.Format(sRowTemplate, Role.Key, Server.HtmlEncode(Role.DisplayScore.ToFriendlyString( MaxData.GetPortalCultureString(this) )).Replace("\\","\\\\"));
			}

			foreach(OpportunitySuccessFactor Factor in Strategy.SuccessFactors)
			{
				sRowTemplate = "score[i++]=new Array (\"{0}\",\"{1}\");\n";
                sScript += String.Format(sRowTemplate, Factor.Key, Server.HtmlEncode(Factor.DisplayScore.ToFriendlyString(MaxData.GetPortalCultureString(this))).Replace("\\", "\\\\"));
			}

			sScript += "rescore(score);";

			// Added after DisplayStrategyDetails has added its own block, so this deferred script
			// comes later in the page output.
			Controls.Add( new LiteralControl( "<script defer language=javascript>" + sScript + "</script>" ) );
		}

		private void Form_Load()
		{
			CurrentStrategy = GetCurrentStrategy();

			// The filter list is bound only on the first request; on postbacks its items and
			// selection come back from view state and posted data.
			if(!IsPostBack)
			{
				OptionAccess OptionAccess = Master.CreateOptionAccess(LoginString);
				OptionList SharedHotlists = OptionAccess.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(true);
				MaxData.BindOptionList(FilterUser, SharedHotlists );

				FilterUser.Items.Insert(0,new ListItem(m_StrMgr.GetString(-1,"GEN_ACT_ALL_USERS"),""));
			}

			// Runs on every request, so the checkbox and filter values posted back are applied
			// each time the page rebuilds its output.
			DisplayStrategyDetails();

			SetScores(CurrentStrategy);
		}

		private OpportunityStrategy GetCurrentStrategy()
		{
			// The cast returns null when the session entry is missing, and the callers handle a
			// null strategy.
			return (OpportunityStrategy)Session[ "___strat__CurrentStrategy" ];
		}


		private void DisplayStrategyDetails()
		{
			int displayProbabilityOfClose = 0;

			if (CurrentStrategy != null)
			{
				// Recalculates the strategy first, so that the scores and probability read below
				// reflect its current weights.
				CurrentStrategy.ReweightAndRecalculate();

				// Resets the buffer, so output from an earlier step cannot leak into this render.
				jsGlobalCode = "";

				// The panels must exist on the client before the header and row calls that target
				// them by id.
				CreatePanels();

				OpportunityRoleList Roles = CurrentStrategy.Roles;

				DisplayHeaderRow( "__Roles" );
				foreach (OpportunityRole Role in Roles)
					DisplayRow( "__Roles", Role );
				
				OpportunitySuccessFactorList Factors = CurrentStrategy.SuccessFactors;

				DisplayHeaderRow( "__Factors" );
				foreach(OpportunitySuccessFactor Factor in Factors)
					DisplayRow( "__Factors", Factor );

				// Sorts a copy of the steps, so the step order of the session strategy is not
				// changed.
				OpportunityStepList Steps = SortListByOrder( CurrentStrategy.Steps );

				DisplayHeaderRow( "__Steps" );

				foreach(OpportunityStep Step in Steps)
				{
					DisplayRow( "__Steps", Step );

					if(Step.Activities.Count > 0)
					{
						foreach(OpportunityActivity Activity in Step.Activities)
							DisplayActivity( Activity, Step );

					}

					// Follow-up tasks appear only when ShowFollowUps is checked, whereas
					// activities are always considered.
					if( Step.FollowUpTasks.Count > 0 && ShowFollowUps.Checked == true)
					{
						foreach(Task followUp in Step.FollowUpTasks)
							DisplayActivity( followUp, Step );
					}
				}

                // Stays 0 when there is no strategy.
                displayProbabilityOfClose = CurrentStrategy.DisplayProbabilityOfClose.Value;
			}

            // Without a strategy jsGlobalCode is still null; C# concatenation treats null as
            // empty, so the block then holds only HideEmptyPanels(0).
            jsGlobalCode += "\nHideEmptyPanels( " + displayProbabilityOfClose + ");\n";
			Controls.Add( new LiteralControl( "<script language=javascript defer>" + jsGlobalCode + "</script>\n" ) );
		}

		private void DisplayHeaderRow( string RowType )
		{
			// Each column is itself an array of [label, width]. For example, roles produce
			// addHeadersToPanelTable("__Roles", new Array(new Array("<label>","200px"), ...)).
			String sRowTemplate = "addHeadersToPanelTable( \"{0}\", new Array({1},{2},{3},{4}));\n";
			String sColumn1 = "";
			String sColumn2 = "";
			String sColumn3 = "";
			String sColumn4 = "";

			switch( RowType )
			{
				// Column 1 is name
				// column 2 is standing
				// column 3 is score				
				// column 4 job/title
				case "__Roles":
					sColumn1 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_ROLES" ) + "\", \"200px\")";
					sColumn2 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_STANDING" ) + "\", \"200px\")";
					sColumn3 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_SCORE" ) + "\", \"70px\")";
					sColumn4 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_CONTACTS" ) + "\", \"200px\")";
					break;

				case "__Factors":
					sColumn1 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_SUCC_FACTORS" ) + "\", \"200px\")";
					sColumn2 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_STANDING" ) + "\", \"200px\")";
					sColumn3 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_SCORE" ) + "\", \"70px\")";
					sColumn4 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_WARNING" ) + "\", \"70px\")";
					sRowTemplate = String.Format( sRowTemplate, RowType, sColumn1, sColumn2, sColumn3, sColumn4 );
					break;

				// Column 1 is Name
				// column 2 is date/time
				// column 3 is assignedto
				// column 4 is completed
				case "__Steps":
					sColumn1 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_STEP_ACT" ) + "\", \"300px\")";
					sColumn2 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_DATETIME" ) + "\", \"80px\")";
					sColumn3 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_ASSIGNTO" ) + "\", \"150px\")";
					sColumn4 = "new Array(\"" + m_StrMgr.GetString( -1, "GEN_STGY_TV_STATUS" ) + "\", \"40px\")";
					sRowTemplate = String.Format( sRowTemplate, RowType, sColumn1, sColumn2, sColumn3, sColumn4 );
					break;
			}

			jsGlobalCode += String.Format( sRowTemplate, RowType, sColumn1, sColumn2, sColumn3, sColumn4 );
		}

		private void DisplayRow( string RowType, Object RowObject )
		{
			// The six slots are panel id, object key, display name and three column values, whose
			// meaning depends on the panel.
			String sRowTemplate = "addRowToPanel ( \"{0}\", new Array(\"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\"));\n";
			
			switch( RowType )
			{
				case "__Roles":
					// Roles
					OpportunityRole Role = (OpportunityRole)RowObject;
					
					string sStanding = "";
					string sScore = "";
					string sContact = "";

					// Both helpers return calls with escaped quotes, so they can sit inside the
					// double-quoted array elements of the row template.
					sStanding = InplaceControlForRoleStanding( Role );
					sContact = InplaceControlForContacts( Role );
					// The score column is filled only when some standing is selected; with no
					// selection the role shows an empty score.
					foreach(OpportunityStanding Standing in Role.Standings)
					{
						if(Standing.Selected.Value == true)
						{
                            sScore = Server.HtmlEncode(Role.DisplayScore.ToFriendlyString( MaxData.GetPortalCultureString(this) )).Replace("\\", "\\\\");
							break;
						}
					}

					sRowTemplate = String.Format( sRowTemplate, RowType, Role.Key, ScriptText( Role.Name.ToString() ), sStanding, sScore, sContact );
					break;

				case "__Factors":
					// Success Factors
					OpportunitySuccessFactor Factor = (OpportunitySuccessFactor)RowObject;
					string FactorStanding = "";
					string FactorScore = "";
					string FactorWarning = "";

                    bool bDisable = false;
                    // Compares the name in the portal culture. Only the two literal names "On
                    // Schedule" and "Political Alignment" leave bDisable false; every other factor
                    // passes true.
                    if (Factor.Name.ToFriendlyString(MaxData.GetPortalCultureString(this)) != "On Schedule" &&
                        Factor.Name.ToFriendlyString(MaxData.GetPortalCultureString(this)) != "Political Alignment")
                    {
                        bDisable = true;
                    }

                    FactorStanding = InplaceControlForFactor(Factor, bDisable);
					
					foreach(OpportunityStanding Standing in Factor.Standings)
					{
						if(Standing.Selected.Value == true)
						{
							FactorScore = Server.HtmlEncode(Factor.DisplayScore.ToFriendlyString( MaxData.GetPortalCultureString(this) )).Replace("\\","\\\\");
							FactorWarning = "";
							break;
						}
					}

					sRowTemplate = String.Format( sRowTemplate, RowType, Factor.Key, 
						ScriptText( Factor.Name.ToFriendlyString( MaxData.GetPortalCultureString(this) ) ), FactorStanding, FactorScore, FactorWarning );
					break;
                
				case "__Steps":
					OpportunityStep Step = (OpportunityStep)RowObject;
					string StepDate = "";
					string StepOwner = "";

					// A step row shows its name and formatted start date, and leaves the last two
					// columns empty.
					sRowTemplate = String.Format( sRowTemplate, RowType, Step.Key, ScriptText( Step.Name.ToFriendlyString( MaxData.GetPortalCultureString(this) ) ), MaxData.ParseMxDateToLongMDYDate(Step.StartDate), StepDate, StepOwner );
					break;

				case "__Activities":
					break;
			}

			jsGlobalCode += sRowTemplate;
		}

		private void DisplayActivity(OpportunityActivity activity, OpportunityStep parent)
		{
			string completed = "";

			// Completed tasks are skipped unless ShowDone is checked. Open tasks always pass this
			// test.
			if( activity.ActivityTask.Completed.Value != 1 || ShowDone.Checked == true )
			{
				if( FilterUser.SelectedValue != "" )
				{
					if( FilterUser.SelectedValue != activity.ActivityTask.Owner.Value )
						return;
				}

				// Status codes are "0" for open and "1" for done; the overdue check below raises
				// them to "2" and "3".
				completed = activity.ActivityTask.Completed.Value == 1 ? "1" : "0";

				try
				{
					// Any failure to convert or parse the date is swallowed by the empty catch,
					// which leaves the status at "0" or "1".
					DateTime dateToCheck = DateTime.Parse(
						MaxData.ParseMxDateToDate( activity.ActivityTask.DateTime ) );

					// check if scheduled date has past
					// if so, change image to indicate and warn
					if( dateToCheck.AddSeconds( activity.EffortSeconds.Value ).Ticks < DateTime.Now.Ticks )
					{
						if( completed == "0" )
							completed = "2";
						else if( completed == "1" )
							completed = "3";
					}
				}
				catch
				{
				}
			
				string sLineTemplate = "addActivityToStep(\"{0}\", \"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\");\n";
				// CR/LF pairs become spaces, so the label stays on one line. When the task text is
				// empty, the activity description is used instead.
				string sOutput = activity.ActivityTask.Text.Value.Replace( "\r\n", " " );
				if( sOutput == "" )
					sOutput = activity.Description.Value.Replace( "\r\n", " " );

				string iconUrl = Images.ImageUrlOfTaskIcon(activity.ActivityTask.IconType.Value);
				// Tasks with no icon type get a transparent image, so their rows still line up.
				if(activity.ActivityTask.IconType.Value == (int)TaskTypeIcon.None)
				{
					iconUrl = Images.ImageUrlTransparentIcon((int)TaskTypeIcon.None);
				}

				// The arguments are parent step key, own key, label (name plus text, trimmed to
				// 35), icon URL, date, owner display name, status code and the client handler
				// name.
				jsGlobalCode += String.Format( sLineTemplate,
					parent.Key,
					activity.Key,

					ScriptText( MaxData.TrimLongString( activity.Name.Value + ": " + sOutput, 35 ) ),
					iconUrl,

					MaxData.ParseMxDateToLongMDYDate( activity.ActivityTask.DateTime ),
					ScriptText( MaxData.GetUserDisplayNameByID( this, userAccess, activity.ActivityTask.Owner.Value ) ),
					completed,
					"modifyActivity" );
			}
		}

		private void DisplayActivity(Task followUp, OpportunityStep parent)
		{
			string completed = "";

			// Same visibility and owner rules as the activity overload. However, follow-ups get no
			// overdue check, so their status is only "0" or "1".
			if(followUp.Completed.Value != 1 || ShowDone.Checked == true)
			{
				if( FilterUser.SelectedValue != "" )
				{
					if( FilterUser.SelectedValue != followUp.Owner.Value )
						return;
				}

				completed = followUp.Completed.Value == 1 ? "1" : "0";

				string sLineTemplate = "addActivityToStep(\"{0}\", \"{1}\",\"{2}\",\"{3}\",\"{4}\",\"{5}\",\"{6}\",\"{7}\");\n";

				string iconUrl = Images.ImageUrlOfTaskIcon(followUp.IconType.Value);

				if(followUp.IconType.Value == (int)TaskTypeIcon.None)
				{
					iconUrl = Images.ImageUrlTransparentIcon( (int)TaskTypeIcon.None );
				}

				// Emits the same client call as activities, but names "modifyTask" as the handler
				// for follow-up rows.
				jsGlobalCode += String.Format( sLineTemplate,
					parent.Key,
					followUp.Key,

					ScriptText( MaxData.TrimLongString( followUp.Text.Value.Replace( "\r\n", " " ) + ": " + followUp.Text.Value.Replace( "\r\n", " " ), 35 ) ),
					iconUrl,

					MaxData.ParseMxDateToLongMDYDate( followUp.DateTime ),
					ScriptText( MaxData.GetUserDisplayNameByID( this, userAccess, followUp.Owner.Value ) ),
					completed,
					"modifyTask" );
			}
		}

		private void DisplayRowByKey( string RowType, string RowObjectKey )
		{
			jsGlobalCode = jsGlobalCode + "addRowToPanelByKey (\"" + RowType + "\",\"" + RowObjectKey + "\");\n";
		}

		private void CreatePanels()
		{
			String sPanelTemplate = "";

			// Panel ids match the RowType strings used by the header and row calls. Each panel
			// also carries the name of the client function that edits its rows.
			sPanelTemplate = sPanelTemplate + "Panels[0]=new Panel ('__Roles', '" + m_StrMgr.GetString( -1, "GEN_STGY_TV_ROLES" ) + "', 'modifyRole');Panels[0].Init();";
			sPanelTemplate = sPanelTemplate + "Panels[1]=new Panel ('__Factors', '" + m_StrMgr.GetString( -1, "GEN_STGY_TV_SUCC_FACTORS" ) + "', 'modifySuccessFactor');Panels[1].Init();";
			sPanelTemplate = sPanelTemplate + "Panels[2]=new Panel ('__Steps', '" + m_StrMgr.GetString( -1, "GEN_STGY_TV_STEPS" ) + "', 'modifyStep');Panels[2].Init();";

			jsGlobalCode = jsGlobalCode + sPanelTemplate;
		}

		protected override void OnInit( EventArgs e )
		{
			// Loaded in Init, because Page_Load uses it straight away in SetInterfaceStrings.
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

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
			this.FilterUser.SelectedIndexChanged += new System.EventHandler(this.FilterUser_SelectedIndexChanged);
			this.ShowDone.CheckedChanged += new System.EventHandler(this.ShowDone_CheckedChanged);
		}
		
		private string InplaceControlForFactor( OpportunitySuccessFactor Factor, bool modifiable )
		{
			// The id is derived from the key, so the array names karr<id> and varr<id> are unique
			// per factor and stable across requests.
			String sControlID = GetUniqueID( Factor.Key );
			string vars = String.Format( "karr{0}", sControlID );
			string vals = String.Format( "varr{0}", sControlID );
			string code = "var i=0;var {0}=new Array(); var {1}=new Array();";
			code = String.Format( code, vars, vals );

			string currentValue = "";
			string currentIndex = "";
			
			foreach( OpportunityStanding Standing in Factor.Standings )
			{
				// Fills parallel arrays of standing keys and display names in standing order.
				code += String.Format( "{0}[i]=\"{2}\";{1}[i++]=\"{3}\";", vars, vals, ScriptText(Standing.Key), ScriptText(Standing.Name.Value) );

				if( Standing.Selected.Value == true )
				{
					// If several standings are selected, the last one wins; with none selected,
					// both current values stay empty.
					currentIndex = Server.UrlEncode(Standing.Key);
					currentValue = ScriptText(Standing.Name.Value);
				}
			}
			
			// This array block is added to Controls before DisplayStrategyDetails adds its main
			// block, so the arrays appear earlier in the output than the script that uses them.
			this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( code ) ) );			

			// In C#, "\\\"" yields a backslash followed by a quote, so the returned call can be
			// placed inside a double-quoted JavaScript string. The bool argument is written as
			// "True" or "False".
			string script = "__makeInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\",\\\"{3}\\\",\\\"{4}\\\",\\\"{5}\\\" )";
			return String.Format(script,sControlID,vars,vals,currentIndex,currentValue,modifiable);
		}
		
		private string InplaceControlForRoleStanding( OpportunityRole Role )
		{
			String sControlID = GetUniqueID( Role.Key );
			string vars = String.Format( "karr{0}", sControlID );
			string vals = String.Format( "varr{0}", sControlID );
			string code = "var i=0;var {0}=new Array(); var {1}=new Array();";
			code = String.Format( code, vars, vals );

			string currentValue = "";
			string currentIndex = "";
			
			foreach( OpportunityStanding Standing in Role.Standings )
			{
				code += String.Format( "{0}[i]=\"{2}\";{1}[i++]=\"{3}\";", vars, vals, ScriptText(Standing.Key), ScriptText(Standing.Name.Value) );

				if( Standing.Selected.Value == true )
				{
					currentIndex = Server.UrlEncode(Standing.Key);
					currentValue = ScriptText(Standing.Name.Value);
				}
			}
			
			// Works like the factor version, but the returned call has no sixth, flag argument.
			this.Controls.Add( new LiteralControl( SessionVars.ScriptEnclose( code ) ) );

			string script = "__makeInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\",\\\"{3}\\\",\\\"{4}\\\")";
			return String.Format(script,sControlID,vars,vals,currentIndex,currentValue);
		}

		private string InplaceControlForContacts( OpportunityRole Role )
		{
			// The "_fc" suffix keeps the contacts control id distinct from the standing control
			// built from the same role key.
			String sControlID = GetUniqueID( Role.Key ) + "_fc";

			string script = "__makeContactsInplaceControl(\\\"{0}\\\",\\\"{1}\\\",\\\"{2}\\\")";
			String outName = ScriptText( Role.ContactName.ToString() );

			return String.Format(script,sControlID, outName, Server.UrlEncode(Role.Key));
		}

		// HTML-encodes text for use inside the double-quoted string literals of the generated script
		private string ScriptText( string value )
		{
			if( value == null )
				return "";
			// HtmlEncode turns quotes into &quot;, so they cannot end the literal. For example,
			// a"b\c becomes a&quot;b&#92;c.
			return Server.HtmlEncode( value ).Replace( "\\", "&#92;" ).Replace( "\r", "&#13;" ).Replace( "\n", "&#10;" );
		}

		private string GetUniqueID( string key )
		{
			// Percent signs from URL encoding are replaced so the id is usable as a script name.
			// For example, key "x/y" becomes "_idc_x_2fy".
			return "_idc_" + Server.UrlEncode( key ).Replace("%","_");
		}

		private void ShowDone_CheckedChanged(object sender, System.EventArgs e)
		{		
		}

		private void FilterUser_SelectedIndexChanged(object sender, System.EventArgs e)
		{		
		}

		/// <summary>
		/// Returns a new list ordered by OpportunityStepComparer and leaves the input list
		/// unchanged; a null input returns null.
		/// </summary>
		private OpportunityStepList SortListByOrder( OpportunityStepList List )
		{
			if( List == null )
				return null;

			ArrayList sortedList = new ArrayList();

			// Add all objects in the list to the array
			foreach( OpportunityStep Step in List )
			{
				// Copied into an ArrayList, because the sort with a custom comparer is done there.
				sortedList.Add( Step );
			}

			// Sort the list
			sortedList.Sort( new OpportunityStepComparer() );

			// Create a new list and reload it
			OpportunityStepList newList = new OpportunityStepList();

			for( int i = 0; i < sortedList.Count; i++ )
			{
				newList.Add( (OpportunityStep)sortedList[i] );
			}

			return newList;
		}
	}
}
