/*
 * Edits one role of a strategy that is kept in session state. The role is either a new one (query
 * string mode equal to "add") or an existing one found through the key parameter. On the first
 * load the page copies the role's standings into a session working list, and the delete, new and
 * modify handlers redraw the list box from that list sorted by score. OK checks the name and
 * weight and copies the fields and the working list back onto the role. In add mode it then adds
 * the role to the strategy, reweights and recalculates, and emits script that passes the role key
 * to the opener and closes. If no strategy or role can be resolved, the page writes a script that
 * closes the window.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.External;
using Valraria;
using Valraria.Data;
using RenvaZa;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs.Strategy
{
	/// <summary>
	/// Dialog for adding or modifying a strategy role.
	/// </summary>
	public class StrategyRole : System.Web.UI.Page
	{
		#region FIELDS

		protected System.Web.UI.HtmlControls.HtmlGenericControl	Title;
		protected System.Web.UI.WebControls.TextBox				RoleName;
		protected System.Web.UI.WebControls.TextBox				RoleDescription;
		protected System.Web.UI.WebControls.TextBox				RoleWeight;
		protected System.Web.UI.WebControls.ListBox				StandingsList;
		protected System.Web.UI.WebControls.Button				NewButton;
		protected System.Web.UI.WebControls.Button				ModifyButton;
		protected System.Web.UI.WebControls.Button				DeleteButton;
		protected System.Web.UI.WebControls.TextBox				Comments;
		protected System.Web.UI.WebControls.Label				lblRequiredFld;
		protected System.Web.UI.WebControls.Button				OkButton;
		protected System.Web.UI.WebControls.Button				CloseButton;
		protected System.Web.UI.HtmlControls.HtmlForm			Form1;
		
		private RenvaZa.StrResourceMgr		m_StrMgr = null;

		/// <summary>
		/// Stores a Modes value cast to int. SetRole sets it again on every request: Modify by
		/// default, and Add only when mode is exactly "add".
		/// </summary>
		private int			CurrentMode;
		/// <summary>
		/// SetRole resolves this on every request, postbacks included. It is null when the session
		/// holds no strategy, the key is missing, or the key matches no role.
		/// </summary>
		private	OpportunityRole CurrentRole;
		private OpportunityStrategy	CurrentStrategy;

		private enum Modes
		{
			Add,
			Modify
		}
		#endregion
		#region	INTERFACE STRINGS
		
		protected string interfaceStringRoleDetails			= "";
		protected string interfaceStringName				= "";
		protected string interfaceStringDescription			= "";
		protected string interfaceStringWeight				= "";
		protected string interfaceStringStandingList		= "";
		protected string interfaceStringComments			= "";
		#endregion
		#region	SETINTERFACESTRING

		/// <summary>
		/// Uses m_StrMgr, so OnInit must already have loaded the string resource manager from
		/// session.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringRoleDetails					= m_StrMgr.GetString( -1, "GEN_STGY_ROLE_DIALOG_TITLE" );
			interfaceStringName							= "*" + m_StrMgr.GetString( -1, "GEN_STGY_NAME" ) + ":";
			interfaceStringDescription					= m_StrMgr.GetString( -1, "FLD_STGY_DESCRIPTION" )+ ":";
			interfaceStringWeight						= m_StrMgr.GetString( -1, "GEN_STGY_WEIGHT" );;
			interfaceStringStandingList 				= m_StrMgr.GetString( -1, "GEN_STGY_STANDING_LIST" );
			interfaceStringComments						= m_StrMgr.GetString( -1, "GEN_STGY_COMMENTS" );
			NewButton.Text 								= m_StrMgr.GetString( -1, "GEN_STGY_NEW" );
			ModifyButton.Text 							= m_StrMgr.GetString( -1, "GEN_STGY_MODIFY" ) + "...";
			DeleteButton.Text 							= m_StrMgr.GetString( -1, "GEN_STGY_DELETE" );
			lblRequiredFld.Text							= "*" + m_StrMgr.GetString( -1, "FLD_APPT_REQUIRED_FIELD" );
			OkButton.Text								= m_StrMgr.GetString( -1, "GEN_DIALOG_OK" );
			CloseButton.Text							= m_StrMgr.GetString( -1, "GEN_DIALOG_CLOSE" );
		}
		#endregion

		#region	PAGE_LOAD
		/// <summary>
		/// The values that are posted to the page in set as
		/// variables are loaded in the .aspx file.
		/// </summary>
		protected  void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();

			// Turns off caching so that reopening the dialog reflects the current session state
			// and not a cached page.
			Response.Cache.SetCacheability( HttpCacheability.NoCache );
			
			SetRole();

			if (CurrentRole == null)
			{
				Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
				return;
			}
			
			if (!IsPostBack)
			{
				// Clears any working list left by an earlier dialog before building a new one.
				Session.Remove("___strat__StandingsBeingEdited");
				
				OpportunityStandingList	Standings	= new OpportunityStandingList();
		
				//	Make a copy of standing collection being edited
				foreach (OpportunityStanding Standing in CurrentRole.Standings)
				{
					// The copy constructor keeps edits to the working list away from the role
					// itself until OK copies them back.
					Standings.Add(new OpportunityStanding(Standing));
				}
				
				Session["___strat__StandingsBeingEdited"] = Standings;

				PopulateForm();
			}

			// The role key is URL-encoded before it goes into the quoted script argument.
			NewButton.Attributes.Add("onclick", "return newStanding (\"" + Server.UrlEncode(CurrentRole.Key) + "\");"); 
			ModifyButton.Attributes.Add("onclick", "return modifyStanding (\"" + Server.UrlEncode(CurrentRole.Key) + "\");"); 
		}

		private void SetRole()
		{
			CurrentRole = null;
			
			if (Session["___strat__CurrentStrategy"] == null)
				return;
			else
				CurrentStrategy	= (OpportunityStrategy)Session["___strat__CurrentStrategy"];
			
			// Any mode value other than "add", including none at all, is treated as modify.
			CurrentMode = (int)Modes.Modify;

			if (Request.QueryString["mode"] == "add")
				CurrentMode = (int)Modes.Add;
			
			if (CurrentMode == (int)Modes.Modify)
			{
				Title.InnerText = m_StrMgr.GetString( -1,"GEN_STGY_MODIFY_ROLE" );

				string			RoleKey = Request.QueryString["key"];

				// A missing key leaves CurrentRole null, and Page_Load and OkButton_Click then
				// emit the close script.
				if (RoleKey == null)
				{
					return;
				}
				
				CurrentRole = StrategySession.GetRoleByKey(this, RoleKey);

				if (CurrentRole == null)
				{
					return;
				}
			}
			else
			{
				Title.InnerText = m_StrMgr.GetString( -1,"GEN_STGY_ADD_ROLE" );

				// In add mode a new role is built on every request, so until OK the values exist
				// only in the form controls and the session working list.
				CurrentRole = new OpportunityRole();
				CurrentRole.SetFieldLabels();
			}

			// Stores the resolved role in the strategy session in both modes, but only when a role
			// was found or created.
			StrategySession.SetCurrentRole(this, CurrentRole);
		}

		/// <summary>
		/// Populates the form with the values from the current role
		/// </summary>
		private void PopulateForm()
		{
			RoleName.Text			= CurrentRole.Name.Value;
			RoleName.MaxLength		= CurrentRole.Name.MaximumCharacters;
		
			RoleDescription.Text	= CurrentRole.Description.Value;
			RoleDescription.MaxLength	= CurrentRole.Description.MaximumCharacters;
	
			RoleWeight.Text			= CurrentRole.Weight.ToFriendlyString(MaxData.GetPortalCultureString(this));
			// The weight box is capped at three characters, so values such as 999 or -99 are the
			// widest that fit.
			RoleWeight.MaxLength	= 3;
			
			PopulateStandingsList();
		}

		private void PopulateStandingsList()
		{
			StandingsList.Items.Clear();

			OpportunityStandingList	Standings = (OpportunityStandingList)Session["___strat__StandingsBeingEdited"];

			//	Sort by scores descending
			ArrayList	Sorted	= new ArrayList();
			
			foreach (OpportunityStanding Standing in Standings)
			{
				Sorted.Add(Standing);
			}
			
			// Sorting a separate ArrayList leaves the session list's own order unchanged, and
			// DeleteSelectedStanding depends on that order for its index.
			Sorted.Sort(new Valraria.External.Comparers.StandingComparerDesc());
			
			for (int i = 0; i < Sorted.Count; i++)
			{
				OpportunityStanding	Standing = (OpportunityStanding)Sorted[i];
				// The item value is the URL-encoded standing key, which DeleteSelectedStanding
				// decodes back to compare with Standing.Key.
				StandingsList.Items.Add(new ListItem(StandingDisplayValue(Standing), Server.UrlEncode(Standing.Key)));	
			}
		}

		private string StandingDisplayValue(OpportunityStanding Standing)
		{
			// The name is trimmed to 80 characters and the score is appended in brackets in the
			// portal culture. For example, a standing named Alpha with score 5 shows as "Alpha
			// [5]".
			return MaxData.TrimLongString(Standing.Name.Value, 80) + " [" + Standing.Score.ToFriendlyString(MaxData.GetPortalCultureString(this)) + "]";
		}
		#endregion
		#region	 WEB FORM DESIGNER GENERATED CODE
		override protected void OnInit(System.EventArgs e)
		{
			// Instantiate the string resource manager
			m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];

			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
			this.ModifyButton.Click += new System.EventHandler(this.ModifyButton_Click);
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);

		}
		#endregion

		#region	NEW_BUTTON
		/// <summary>
		/// Add a event habler for the NEW button
		/// </summary>
		private void NewButton_Click(object sender, System.EventArgs e)
		{
			PopulateStandingsList();
		}
		#endregion
		#region	MODIFY_BUTTON
		/// <summary>
		/// Add a event habler for the MODIFY button
		/// </summary>
		private void ModifyButton_Click(object sender, System.EventArgs e)
		{
			PopulateStandingsList();
		}
		#endregion
		#region	DELETE_BUTTON
		/// <summary>
		/// Add a event habler for the DELETE button
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedStanding();
			PopulateStandingsList();
		}

		private void DeleteSelectedStanding()
		{
			string	SelectedKey = Server.UrlDecode(StandingsList.SelectedValue);
			
			OpportunityStandingList	Standings = (OpportunityStandingList)Session["___strat__StandingsBeingEdited"];			
			
			// Index counts positions in the unsorted session list, which is what Remove expects.
			// The loop breaks right after removing, so enumeration never continues over the
			// changed collection, and only the first matching key is removed.
			int		Index = 0;

			foreach (OpportunityStanding Standing in Standings)
			{
				if (Standing.Key == SelectedKey)
				{
					Standings.Remove(Index);
					break;
				}
			
				Index++;
			}
		}
		#endregion
		#region	CLOSE_BUTTON
		/// <summary>
		/// Add a event habler for the CLOSE button
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
		}
		#endregion
		#region	OK_BUTTON
		/// <summary>
		/// Add a event habler for the OK button
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			//Calling SetRole again if current role is null
			if (CurrentRole == null) SetRole();

			// A second null check covers the case where SetRole still finds no strategy or role.
			if (CurrentRole == null)
			{
				Controls.Add(new LiteralControl("<script language=javascript> window.close(); </script>"));
				return;
			}

			// The name is checked after trimming, but the untrimmed text is what gets stored.
			if (RoleName.Text.Trim() == "")
			{
				SessionVars.Alert(this, "Role Name cannot be blank.");
				return;
			}
			
			CurrentRole.Name.Value	= RoleName.Text;
			
			int		Weight			= 0;

			try {
					// int.Parse throws on empty, non-numeric or out-of-range text, and the catch
					// alerts and returns. The name has already been written to the role at this
					// point, while the description, weight and standings stay as they were.
					Weight = int.Parse(RoleWeight.Text);
				}
				catch {
					SessionVars.Alert(this, "Role Weight field value has invalid number.");
					return;
				}

			CurrentRole.Description.Value	= RoleDescription.Text;
			CurrentRole.Weight.Value	= Weight;

			// Replaces the role's standings with fresh copies of the working list, so the session
			// list and the role share no standing objects.
			CurrentRole.Standings.Clear();
			
			//	Make a copy of standing collection
			OpportunityStandingList	Standings	= (OpportunityStandingList)Session["___strat__StandingsBeingEdited"];
			
			foreach (OpportunityStanding Standing in Standings)
			{
				CurrentRole.Standings.Add(new OpportunityStanding(Standing));
			}

			// Only add mode appends the role. In modify mode the object came from GetRoleByKey and
			// is updated in place.
			if (CurrentMode == (int)Modes.Add)
				CurrentStrategy.Roles.Add(CurrentRole);

			// Roles are reweighted before the strategy-wide reweight and recalculation.
			OpportunityRole.Reweight(ref CurrentStrategy.Roles);
			CurrentStrategy.ReweightAndRecalculate();

			// {0} takes the role key. The script writes the key into the opener's CurrentFocusKey
			// field, sets the return value to '1' and closes the dialog.
			string JScript	= "window.dialogArguments.document.getElementById('CurrentFocusKey').value='{0}';window.returnValue = '1'; window.close();";

			JScript	= String.Format(JScript, CurrentRole.Key);

			Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(JScript)));	
		}
		#endregion
	}
}
