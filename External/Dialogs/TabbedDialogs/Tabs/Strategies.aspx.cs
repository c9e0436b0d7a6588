/*
 * Drives a strategy tab inside a tabbed dialog: it finds the opportunity named by the "key"
 * request value, fills a drop-down with strategies, enables the Details and Schedule buttons, and
 * emits client script that writes the selection back to the parent page and points a steps iframe
 * at it. State is shared through session entries for the cached opportunity and its key, the
 * current strategy object, the current strategy key and a schedule date kept by StrategySession.
 * Page_Load must run first to build the access objects and CurrentOpp. A first load runs
 * LoadCurrentStrategy and then AssignButtons, while postbacks go through the selector-change and
 * schedule-click handlers. In "view" mode the selector is read-only and shows only the
 * opportunity's own strategy.
 */
using System;
using System.Web.UI;
using Valraria.External;
using Valraria.Data;
using RenvaZa;
using System.Web.UI.WebControls;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	///		Summary description for Strategies.
	/// </summary>
	public class Strategies : System.Web.UI.Page
	{

		// The value shown if not using a strategy
		private const string NO_STRATEGY = "";
		/// <summary>
		/// Label of the placeholder item whose value is NO_STRATEGY; IsStrategySelected treats that
		/// empty value as no selection.
		/// </summary>
		private const string STR_NOT_USING_A_STRATEGY = "(not using a strategy)";

		/// <summary>
		/// Collection of strings loaded from string resource manager.
		/// </summary>
		protected string interfaceStringTitle = "";
		protected string interfaceStringTemplate = "";
		protected string interfaceStringTempDetails = "";
		/// <summary>
		/// Read from session in OnInit, so it is set before Page_Load calls SetInterfaceStrings.
		/// </summary>
		private StrResourceMgr m_StrResMgr;

		private string LoginString;
		private AddressBookMaster Master;
		private User CurrentUser;
		private string CurrentKey;
		private string CurrentMode;
		private Opportunity CurrentOpp;
		private OpportunityAccess oppAccess;
		private OptionAccess optAccess;
		/// <summary>
		/// Taken from the "currentstrategykey" request value, but LoadCurrentStrategy overwrites it
		/// when the opportunity already uses a strategy.
		/// </summary>
		private string SavedStrategyKey;
		private bool SavedIsScheduled;

		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label SelectorLabel;
		protected System.Web.UI.WebControls.DropDownList StratsSelector;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.WebControls.Button ScheduleButton;
		protected System.Web.UI.HtmlControls.HtmlForm StrategiesIFrameForm;

		protected System.Web.Profile.DefaultProfile Profile {
		  get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
		}

		protected ASP.global_asax ApplicationInstance {
		  get { return (ASP.global_asax)this.Context.ApplicationInstance; }
		}

		/// <summary>
		/// DataBind evaluates the page's binding expressions, so the interface string fields must
		/// be assigned before it runs.
		/// </summary>
		private void SetInterfaceStrings() {
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_STGY_TAB_TITLE");
			interfaceStringTemplate = m_StrResMgr.GetString(-1, "GEN_STGY_TEMP");
			interfaceStringTempDetails = m_StrResMgr.GetString(-1, "GEN_STGY_TEMP_DETAILS");
			DetailsButton.Text = m_StrResMgr.GetString(-1, "GEN_ACT_DETAILS");
			ScheduleButton.Text = m_StrResMgr.GetString(-1, "GEN_STGY_SCHE");
			this.DataBind();
		}

		/// <summary>
		/// Kept in session rather than in the page, so it survives postbacks; it is null until
		/// first assigned.
		/// </summary>
		protected string CurrentStrategyKey
		{
			get { return Session["vs_CurrentStrategyKey"] as string; }
			set { Session["vs_CurrentStrategyKey"] = value; }
		}

		private string CurrentStrategyKey_Encoded
		{
			get { return Server.UrlEncode(CurrentStrategyKey); }
		}

		private bool IsStrategySelected
		{
			// True only when the selected value is not the empty placeholder value.
			get { return StratsSelector.SelectedValue != NO_STRATEGY &&
					StratsSelector.SelectedValue != NO_STRATEGY; }
		}

		private bool IsStrategyScheduled
		{
			// Without an opportunity, only a schedule date in session counts as scheduled. With
			// one, the database flag wins, and if it is false the session date is checked. For
			// example, an opportunity not scheduled in the database but with a session date set
			// still reports true. A missing date shows up as NoStrategyScheduledException, which
			// is turned into false.
			get
			{
				// if we don't have an opp or one without a strategy key we check the session
				if (oppAccess == null || CurrentOpp == null)
				{
					try 
					{
						StrategySession.get_StrategyScheduleDate(this);
					}
					catch (NoStrategyScheduledException) 
					{
						return false;
					}
				}
				else
				{
					if (!oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key))
					{
						try
						{
							StrategySession.get_StrategyScheduleDate(this);
						}
						catch (NoStrategyScheduledException)
						{
							return false;
						}
					}
				}
				return true;
			}
		}


		/// <summary>
		/// The access objects are created before GetCurrentOpportunity because
		/// ReadOpportunityFromDB uses oppAccess. The selector and buttons are built only on the
		/// first request; postbacks rebuild them in the event handlers.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			LoginString = UserAccess.CheckLogin(this);
			Master = (AddressBookMaster) Session["maxAb"];
			CurrentUser = (User) Session["loggedInUser"];
			oppAccess = Master.CreateOpportunityAccess(LoginString);
			optAccess = Master.CreateOptionAccess(LoginString);
			CurrentKey = Request["key"];
			CurrentMode = Request["mode"];
			SavedStrategyKey = Request["currentstrategykey"];
			// Only the exact value "1" means scheduled; a missing or other value gives false.
			SavedIsScheduled = Request["isscheduled"] == "1";

			CurrentOpp = GetCurrentOpportunity();
			if (!IsPostBack)
			{
				LoadCurrentStrategy();
				AssignButtons();
			}
		}

		private void LoadCurrentStrategy()
		{
			OpportunityStrategy strategy;
			string strategyKey;
			string strategyDescription;

			// View mode discards any strategy chosen earlier in the session, so the tab reflects
			// only what is stored on the opportunity.
			if (CurrentMode == "view")
			{
				// remove bound strat
				CurrentStrategyKey = NO_STRATEGY;
				Session.Remove("___strat__CurrentOpportunity");
				Session.Remove("___strat__CurrentStrategy");
				StrategySession.clear_StrategyScheduleDate(this);

				StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, NO_STRATEGY));


				// A non-empty Strategy value means the opportunity is bound to a strategy.
				if (CurrentOpp != null && CurrentOpp.Strategy.Value != "")
				{
					// Get the scheduled strategy
					try {
						strategy = oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
					
						CurrentStrategyKey = strategy.Key;
		
						// Save the strategy in session.
						Session["___strat__CurrentStrategy"] = strategy;

						if (oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key))
						{
							StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
						}

						// Clearing drops the placeholder, leaving one item labelled with the
						// strategy name and the localized scheduled text.
						StratsSelector.Items.Clear();
						StratsSelector.Items.Insert(0, new ListItem(string.Format("{0} ({1})", 
							strategy.Name.Value, m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED")),
							strategy.Key));
					} catch (MxOpportunityUsingStrategyException) {
						// ignore, handled from IsStrategyScheduled
					}
						catch (Exception ex)
					{
						// Response.End stops the request here, so neither the iframe refresh nor
						// the button setup runs.
						Response.Write("Unable to read strategy. Probably the strategy this opportunity is using has been deleted. <!-- " + 
							ex.ToString() + ".\n\n  -->");
						Response.End();
						return;
					}
				}

				// Refresh iframe with strategy steps
				RefreshStratViewIFrame();
			}
			else
			{
				// The opportunity is cached in session only once; GetCurrentOpportunity later
				// serves it from there while the key still matches.
				if (CurrentOpp != null && Session["___strat__CurrentOpportunity"] == null)
				{
					Session.Add("___strat__CurrentOpportunity", CurrentOpp);
				}

				LoadSelectorWithAllAvailableStrategies();

				if (CurrentOpp != null && CurrentOpp.Strategy.Value != "")
				{
					strategyKey = "";
					strategyDescription = CurrentOpp.StrategyName.Value;

					// A scheduled opportunity has its own strategy copy, while an unscheduled one
					// is read from the library by the key stored on the opportunity.
					if (oppAccess.ReadIsOpportunityScheduled(CurrentOpp.Key))
					{
						strategy = oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
					
						CurrentStrategyKey = strategy.Key;
						SavedStrategyKey = CurrentStrategyKey;
		
						// An existing session strategy is kept, so only the first load in a
						// session stores this one and its start date.
						if (Session["___strat__CurrentStrategy"] == null)
						{
							// Save the strategy in session.
							Session["___strat__CurrentStrategy"] = strategy;
							StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
						}

						strategyKey = strategy.Key;
						strategyDescription = string.Format("{0} ({1})", 
							strategy.Name.Value, m_StrResMgr.GetString(-1, "GEN_TXT_SCHEDULED"));
					}
					else
					{
						strategy = oppAccess.ReadLibraryOpportunityStrategy(CurrentOpp.Strategy.Value);

						CurrentStrategyKey = strategy.Key;
						SavedStrategyKey = CurrentStrategyKey;
		
						if (Session["___strat__CurrentStrategy"] == null)
						{
							// Save the strategy in session.
							Session["___strat__CurrentStrategy"] = strategy;
						}

						strategyKey = CurrentOpp.Strategy.Value;
					}

					// A key missing from the available list, such as a scheduled copy's key, is
					// added at the top with its description instead.
					if (StratsSelector.Items.FindByValue(strategyKey) != null)
					{
						StratsSelector.Items.FindByValue(strategyKey).Selected = true;
					}
					else
					{
						StratsSelector.Items.Insert(0, new ListItem(strategyDescription, strategyKey));
					}
				}

				// SetSelectedValue with a key that is not in the list throws
				// ArgumentOutOfRangeException, so the earlier insert keeps the opportunity's own
				// key selectable. Clearing SelectedIndex first drops the previous selection.
				if (MaxData.IsNullOrIsEmpty(SavedStrategyKey))
				{
					CurrentStrategyKey = NO_STRATEGY;
					Session.Remove("___strat__CurrentStrategy");
				}
				else
				{
					CurrentStrategyKey = SavedStrategyKey;
					StratsSelector.SelectedIndex = -1;
					StratsSelector.SelectedValue = CurrentStrategyKey;
				}

				if (!SavedIsScheduled && IsPostBack)
				{
					StrategySession.clear_StrategyScheduleDate(this);
				}

				// Refresh iframe with strategy steps
				RefreshStratViewIFrame();
			}
		}

		/// <summary>
		/// The placeholder is inserted after binding, so index 0 is always the "not using a
		/// strategy" entry.
		/// </summary>
		private void LoadSelectorWithAllAvailableStrategies() {
			OptionList strategyList = ExternalSessionManagement.GetStrategyListForOpportunities(this);
			
			StratsSelector.Items.Clear();
			MaxData.BindOptionList(StratsSelector, strategyList);
			StratsSelector.Items.Insert(0, new ListItem(STR_NOT_USING_A_STRATEGY, NO_STRATEGY));
		}

		/// <summary>
		/// SaveCurrentState runs last, so it reports the selector value and scheduled flag after
		/// all other assignments.
		/// </summary>
		private void AssignButtons()
		{
			AssignDetailsButton();
			AssignScheduleButton();
			AssignSelector();
			SaveCurrentState();
		}

		private void AssignDetailsButton()
		{
			DetailsButton.Enabled = false;

			if (!IsStrategySelected) return;

			// The key is URL-encoded before it is placed inside the single-quoted script argument.
			string onStrategyDetails = "return showStrategyDetails('" + CurrentStrategyKey_Encoded + "');";
			DetailsButton.Attributes.Add("onclick", onStrategyDetails);
			DetailsButton.Enabled = true;
		}

		private void AssignScheduleButton()
		{
			ScheduleButton.Enabled = false;

			// Scheduling is offered only for a selected strategy that is not yet scheduled and
			// only outside view mode.
			if (!IsStrategySelected) return;
			if (IsStrategyScheduled) return;
			if (CurrentMode == "view") return;

			string onSchedule = "return ScheduleStrategy('" + CurrentStrategyKey_Encoded + "');";

			// A session strategy with no steps switches to the alternate client function; a null
			// session strategy keeps the default.
			OpportunityStrategy s = (OpportunityStrategy)Session["___strat__CurrentStrategy"];
			if (s != null && s.Steps.Count == 0) {
				onSchedule = "return ScheduleStrategyWithoutSteps('" + CurrentStrategyKey_Encoded + "');";
			}

			ScheduleButton.Attributes.Add("onclick", onSchedule);
			ScheduleButton.Enabled = true;
		}

		private void AssignSelector()
		{
			// The selector starts disabled and is opened only outside view mode when no strategy
			// is scheduled.
			StratsSelector.CssClass = "toolbar_entry_white_disabled";
			StratsSelector.Enabled = false;

			if (CurrentMode != "view" && !IsStrategyScheduled) {
				StratsSelector.CssClass = "toolbar_entry_white";
				StratsSelector.Enabled = true;
			}
		}

		private void SaveCurrentState()
		{
			// Writes the selected value and "1" or "0" into parent-page elements whose ids are
			// held in the parent variables CurrentStrategyKey and IsScheduled.
			string stateString = "parent.document.getElementById(parent.CurrentStrategyKey).value = \"{0}\";";
			stateString += "parent.document.getElementById(parent.IsScheduled).value = \"{1}\";";
			stateString = string.Format(stateString, StratsSelector.SelectedValue,
				IsStrategyScheduled ? "1" : "0");
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(stateString)));
		}

		/// <summary>
		/// The cached opportunity is reused only when both session entries exist and both match the
		/// request key. For example, a cached key "A" with a request key "B" rereads from the
		/// database.
		/// </summary>
		private Opportunity GetCurrentOpportunity()
		{
			if (Session["___strat__CurrentOpportunity"] == null) return ReadOpportunityFromDB();
			if (Session["___strat__CurrentOpportunityKey"] == null) return ReadOpportunityFromDB();
			if ((string)Session["___strat__CurrentOpportunityKey"] != CurrentKey) return ReadOpportunityFromDB();
			if (((Opportunity)Session["___strat__CurrentOpportunity"]).Key != CurrentKey) return ReadOpportunityFromDB();
			return (Opportunity)(Session["___strat__CurrentOpportunity"]);
		}

		private Opportunity ReadOpportunityFromDB()
		{
			// The key is recorded before the lookup, so it changes even when nothing is found.
			Session.Add("___strat__CurrentOpportunityKey", CurrentKey);

			OpportunityList oppList;
			Opportunity opp;

			oppList = oppAccess.ReadList(Search.KEY(CurrentKey));
			bool failed = false;
			failed = (oppList == null || oppList.Count == 0);
			if (failed)
			{
				return null;
			}

			// Only the first match is used; an empty or null list gives a null opportunity.
			opp = oppList.Item(0);

			return opp;
		}

		private OpportunityStrategy ReadStrategyFromDB()
		{
			// Returns null without an opportunity or with an empty key. On success it caches the
			// strategy and sets the schedule date to the opportunity start; on failure it shows an
			// alert and returns null.
			if  ( (CurrentOpp == null) || (CurrentOpp.Key == "") ) return null;

			try
			{
				OpportunityStrategy strategy = oppAccess.ReadOpportunityStrategy(CurrentOpp.Key);
				Session["___strat__CurrentStrategy"] = strategy;
				StrategySession.set_StrategyScheduleDate(this, CurrentOpp.StartDate);
				return strategy;
			}
			catch (Exception e)
			{
				SessionVars.Alert(this, "Strategies.aspx: " + "ReadStrategyFromDB (), key=" 
					+ CurrentOpp.Key + ", Exception: " + e.ToString() );
				return null;
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// The string manager must come from session before base.OnInit, because Page_Load uses it
		/// straight away.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.StratsSelector.SelectedIndexChanged += new System.EventHandler(this.StratsSelector_SelectedIndexChanged);
			this.ScheduleButton.Click += new System.EventHandler(this.ScheduleButton_Click);
		}
		#endregion

		/// <summary>
		/// A real selection loads the library strategy into session, and the placeholder removes
		/// it, so AssignScheduleButton sees the matching step count.
		/// </summary>
		private void StratsSelector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CurrentStrategyKey = StratsSelector.SelectedValue;

			// Load strategy details into session
			if (IsStrategySelected)
			{
				OpportunityStrategy strategy = oppAccess.ReadLibraryOpportunityStrategy(CurrentStrategyKey);
				Session.Add("___strat__CurrentStrategy", strategy);
			}
			else
			{
				Session.Remove("___strat__CurrentStrategy");
			}

			AssignButtons();
			RefreshStratViewIFrame();
		}

		/// <summary>
		/// Records the selected key and rebuilds the buttons and iframe; no strategy data is
		/// written on the server here.
		/// </summary>
		private void ScheduleButton_Click(object sender, System.EventArgs e)
		{
			// Save strategy details
			CurrentStrategyKey = StratsSelector.SelectedValue;

			AssignButtons();
			RefreshStratViewIFrame();
		}

		private void RefreshStratViewIFrame()
		{
			string MyMode = CurrentMode;
			bool isStrategyScheduled = IsStrategyScheduled;

			// An unscheduled strategy is always shown in "view" mode, while a scheduled one keeps
			// the request mode. For example, mode "edit" with no schedule becomes "view".
			if (!isStrategyScheduled && MyMode != "view") MyMode = "view";
			string script = "setStratViewSrc('" + System.Web.HttpUtility.JavaScriptStringEncode(MyMode) + "', '" + CurrentStrategyKey_Encoded + "');";
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}

	}
}
