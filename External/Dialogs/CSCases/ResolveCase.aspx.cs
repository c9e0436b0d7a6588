/*
 * Resolves a customer-service case from a dialog page. On every request the page reads the login
 * and address-book master from session, loads the case named by the "key" query value and fills
 * the form; lists and billing values are bound only on the first request. Postback handlers keep
 * the article controls in step and enable or clear the action and attachment checkboxes, mostly by
 * appending small client scripts through AddScript. The OK handler parses the three numeric
 * fields, passes them with the selected status, billing type, article and action choices to
 * Resolve and SetSolutionNote, then closes the window with return value "1". LoadSettings must run
 * before LoadCase and PopulateForm, since both use the session objects and key it sets.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Drawing.Imaging;
using Valraria.Data;

namespace Valraria.External.Dialogs.CSCases
{
	/// <summary>
	/// Implements IRequiresSessionState so that Session can be read and written during the request.
	/// </summary>
	public class ResolveCase : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.Label caseNumber;
		protected System.Web.UI.WebControls.Label clientName;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Label assignedTo;
		protected System.Web.UI.WebControls.Label resolvedBy;
		protected System.Web.UI.WebControls.Label resolutionDate;
		protected System.Web.UI.WebControls.DropDownList statusList;
		protected System.Web.UI.WebControls.DropDownList billingType;
		protected System.Web.UI.WebControls.TextBox billableTime;
		protected System.Web.UI.WebControls.TextBox billingRate;
		protected System.Web.UI.WebControls.TextBox caseFee;
		protected System.Web.UI.WebControls.TextBox resolutionDetails;
		protected System.Web.UI.WebControls.CheckBox createDraftArticle;
		protected System.Web.UI.WebControls.CheckBox useArticle;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox articleNumber;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox articleTitle;
		protected System.Web.UI.WebControls.Button BrowseButton;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.WebControls.CheckBoxList actionsList;
		protected System.Web.UI.WebControls.CheckBoxList attachmentsList;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		#region Private Data

		/// <summary>
		/// Login string from UserAccess.CheckLogin; every access object created from abMaster
		/// receives it.
		/// </summary>
		private String LoginString;
		string key;
		AddressBookMaster abMaster;
		/// <summary>
		/// Stays null until LoadCase finds the case; Page_Load checks it before re-adding the
		/// checkbox scripts.
		/// </summary>
		CSCase currentCase;
		Valraria.Data.UserAccess uAccess;
		ArticleAccess artAccess;
        private Valraria.Data.User CurrentUser;
        #endregion
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// LoadSettings returns false only when the login or session read throws; in that case
			// a 'sessionexpired' close script is registered and the case is not loaded.
			if(LoadSettings())
			{
				// Put user code to initialize the page here
				LoadCase();
				PopulateForm();
			}

			// On postback PopulateForm skips EnableActionCheckboxes, so its client scripts are
			// added again here; a script added through AddScript is emitted only in the response
			// that adds it.
			if(IsPostBack && currentCase != null) 
			{
				EnableActionCheckboxes(true); 
			} 

			Valraria.External.StaticClasses.JavaScript.SetDefaultButton(this, this.OkButton.ID);
		}
		private bool LoadSettings()
		{
			try 
			{
				// CheckLogin and the session cast share one try, so an exception from either is
				// handled as an expired session.
				LoginString = UserAccess.CheckLogin(this);
				this.abMaster = (AddressBookMaster)Session["maxAb"];
			}
			catch
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return false;
			}

			// Create user and article access. We need them to show the "other" users for the case,
			// as well as to determine whether we show "Create Article" checkbox
			uAccess = abMaster.CreateUserAccess(LoginString);
			artAccess = abMaster.CreateArticleAccess(LoginString);

			Images.SetPortalFolderName(Session["PortalRootName"].ToString()); // for Images support

			// getting the current user from session

			CurrentUser = (User)Session["loggedInUser"];
			// Without the CustomerServiceModify right, AlertAndClose is given the message below;
			// OkButton_Click checks the same right again before saving.
			if(!CurrentUser.Rights.CustomerServiceModify.Value)
			{
				SessionVars.AlertAndClose(this, "You do not have rights to modify cases. Please contact administrator. The dialog will be closed now.");
			}

			key = Request.QueryString["key"];
			// A missing key throws instead of returning false, so it is not handled as a session
			// expiry.
			if(key == null)
				throw new Exception("CS Case key is missing");

			return true;
		}
		private void LoadCase()
		{
			// Create the CSCase access 
			CSCaseAccess ca = abMaster.CreateCSCaseAccess(LoginString);
            // The access object gets the portal culture before ReadList; OkButton_Click does the
            // same before Resolve.
            ca.SetObjectCulture(MaxData.GetPortalCultureString(this));
			CSCaseList caList = ca.ReadList(Search.KEY(key));

			// Only the first case returned for the key is used, and an empty result throws.
			if(caList.Count > 0)
				currentCase = caList[0];
			else
				throw new Exception(String.Format("Can't find a case by the given key: {0}", key));
		}
		private void PopulateForm()
		{
            CancelButton.Attributes.Add("onclick", "window.close();");

            // Returning true from onclick lets the button post back after the browse window, and
            // BrowseButton_Click then reads Session["__foundKB"].
            BrowseButton.Attributes.Add("onclick", "\r\n\t\t\t\t\topenModalWindow_Gen(\"../KBase/CaseArticleBrowse.aspx\", \r\n\t\t\t\t\t\t\t\t\t\twindow, \r\n\t\t\t\t\t\t\t\t\t\t\"edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:632px;dialogHeight:560px; \");return true;\r\n\t\t\t\t\t");

			// Both buttons need the knowledge-base read or approver right; EnableArticleData
			// narrows this further on the first request and after Browse and Details clicks.
			BrowseButton.Enabled = CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value;
            DetailsButton.Enabled = CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value;

			//-------- Load or enable the fields ------------

			caseNumber.Text = currentCase.CaseNumber.Value;
			clientName.Text = currentCase.ParentName.Value;

			// Assigned to
                       
            assignedTo.Text = MaxData.GetUserDisplayNameByKey(this, uAccess, currentCase.AssignedTo.Value);
          
            // Resolved By
            if (0 == currentCase.ResolvedBy.Value.CompareTo(string.Empty))
            {
                // When ResolvedBy is empty, the current user's display name is shown. Otherwise
                // the stored value is looked up by ID, whereas AssignedTo above is looked up by
                // key.
                resolvedBy.Text = CurrentUser.DisplayName;
            }
            else
            {
                resolvedBy.Text = MaxData.GetUserDisplayNameByID(this, uAccess, currentCase.ResolvedBy.Value);
            }	

			// And now, resolution date

			try 
			{
				// An empty or unparseable ResolvedDate makes DateTime.Parse throw, and the catch
				// shows the current date and time instead.
				resolutionDate.Text = DateTime.Parse(currentCase.ResolvedDate.Value).ToShortDateString() + " " + DateTime.Parse(currentCase.ResolvedDate.Value).ToShortTimeString();
			}
			catch(Exception)
			{
				resolutionDate.Text = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			}

			// Lists and editable values are set only on the first request so that postbacks keep
			// the user's selections and typed values through view state.
			if(!IsPostBack)
			{
				OptionList billingTypeOptions = abMaster.CreateOptionAccess(LoginString).ReadList(currentCase.FeeType);
				billingType.DataSource = billingTypeOptions;
				billingType.DataTextField = "DisplayValue";
				billingType.DataValueField = "FieldValue";
				billingType.DataBind();
			
				// First, numbers and date (many of this stuff is already restricted by the OnClientBlur event)
                caseFee.Text = currentCase.Fee.Value.ToString("###,###,##0.00");
				// The fee format above writes 1234.5 as "1,234.50" under a comma-grouping culture
				// and 0 as "0.00"; time and rate use the field's own culture-aware friendly
				// string.
				billableTime.Text = currentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
				billingRate.Text = currentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));

				//-------- Load options -------------------------
				OptionList statusOptions = abMaster.CreateCSCaseAccess(LoginString). ReadStatusOptionListForResolve();
				statusList.DataSource = statusOptions;
				statusList.DataTextField = "DisplayValue";
				statusList.DataValueField = "FieldValue";
				statusList.DataBind();

				// The case status is matched by its string form against the option FieldValue; if
				// nothing matches, the first option is selected.
				ListItem item = statusList.Items.FindByValue(currentCase.Status.ToString());
				if(item != null)
				{
					statusList.Items.FindByValue(currentCase.Status.ToString()).Selected = true;
				}
				else 
				{  // If there's no such status option, select the first available (would it matter at all?)
					statusList.SelectedIndex = 0;
				}
			}

            clientName.Attributes.Add("style", "overflow:hidden;nowrap");

            MaxData.RestrictInputForDouble(billableTime);
            MaxData.RestrictInputForDouble(billingRate);
            MaxData.RestrictInputForDouble(caseFee);

            // Time and rate both call calculateCaseFee on blur, passing the time, rate and fee
            // elements in that order. On OK the server parses caseFee as it stands and does not
            // recompute it.
            string script = string.Format(
				"calculateCaseFee(GBI('{0}'), GBI('{1}'), GBI('{2}'))", 
				billableTime.ClientID,
				billingRate.ClientID,
				caseFee.ClientID);

			billableTime.Attributes.Add("onblur", script);
			billingRate.Attributes.Add("onblur", script);

			// There are three parts on the form that may or may not be enabled:
			// 1. Article (icons & fields)
			// 2. Action checkboxes
			// 3. Attachment checkboxes

			if(!IsPostBack)
			{
				EnableArticleData();
				EnableActionCheckboxes(true);
			}
		}
		private void EnableActionCheckboxes(bool bEnable)
		{
			if(bEnable)
			{
				// Action 1 is disabled on the client when the case has no owner, and action 2 is
				// enabled.
				if(currentCase.CaseOwner.Value == "")
					AddScript("chk = document.getElementById('actionsList_1'); chk.disabled = true;");
				else
					AddScript("chk = document.getElementById('actionsList_1'); chk.disabled = false;");

				// Because this checkbox is always enabled...
				AddScript("chk = document.getElementById('actionsList_2'); chk.disabled = false;");

			}
			else
			{
				EnableChkListItem(actionsList, 1, false);
				EnableChkListItem(actionsList, 2, false);

				actionsList.Items[1].Selected = false;
				actionsList.Items[2].Selected = false;
			}

			// These two aren't supposed to be re-evaluated on postback.
			if(!IsPostBack)
			{
				// On first load, action 0 is pre-checked when the case is assigned to someone
				// other than the current user, and action 1 when another user owns it. Both flags
				// are passed to Resolve.
				actionsList.Items[0].Selected = (currentCase.AssignedTo.Value != CurrentUser.Key); 
				actionsList.Items[1].Selected = (currentCase.CaseOwner.Value != CurrentUser.Key);
			}
		}
		private void EnableArticleNumber(bool bEnable)
		{
			if(bEnable)
			{
				AddScript("enableArticleNumber();");
                // The article buttons are enabled on the client only for users with the read or
                // approver right.
                if (CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value)
					AddScript("articleButtonsDisable(false);");
			}
			else
			{
				AddScript("disableArticleNumber();articleButtonsDisable(true);");				
			}
			
		}
		private void EnableResolutionDetails(bool bEnable)
		{
			if(bEnable)
			{
				resolutionDetails.Enabled = true;
				resolutionDetails.CssClass = "toolbar_entry_white";
			}
			else	
			{
				resolutionDetails.Enabled = false;
				resolutionDetails.CssClass = "toolbar_entry";
			}
		}
		private void EnableCreateArticleCheck(bool bEnable)
		{
			createDraftArticle.Enabled = bEnable;
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// These handlers run during postback event processing, which comes after Page_Load, so
			// the case and form are already loaded when they fire.
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
			useArticle.CheckedChanged += new System.EventHandler(this.useArticle_CheckedChanged);
			createDraftArticle.CheckedChanged += new System.EventHandler(this.createDraftArticle_CheckedChanged);
			actionsList.SelectedIndexChanged += new System.EventHandler(this.actionsList_SelectedIndexChanged);
			BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
			DetailsButton.Click += new System.EventHandler(this.DetailsButton_Click);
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
		
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// The right is checked again on postback. CurrentUser is null when LoadSettings failed
			// before reading it.
			if(CurrentUser == null || !CurrentUser.Rights.CustomerServiceModify.Value)
			{
				SessionVars.Alert(this, "You do not have rights to modify cases. Please contact administrator.");
				return;
			}

			double	fee,
					rate,
					time;

			// bad is set before each parse so that the catch can name the failing field. For
			// example, a rate of "abc" produces a message naming Billing rate. Double.Parse uses
			// the current thread culture.
			string bad = "unknown";

			try
			{
				bad = "Fee";
				fee = Double.Parse(caseFee.Text);
				bad = "Billing rate";
				rate = Double.Parse(billingRate.Text);
				bad = "Billable time";
				time = Double.Parse(billableTime.Text);
			}
			catch(Exception)
			{
				SessionVars.Alert(this, string.Format("Cannot recognize entered {0} value. Please enter a valid value.", bad));
				return;
			}

			try
			{
				// Create the write access for case
				CSCaseAccess ca = abMaster.CreateCSCaseAccess(LoginString);
                ca.SetObjectCulture(MaxData.GetPortalCultureString(this));
				// Status and billing type are parsed as integers from the list values, the
				// resolver is always the current user, and the last argument is always false here.
				ca.Resolve(currentCase, Int32.Parse(statusList.SelectedValue), CurrentUser.Key, Int32.Parse(billingType.SelectedItem.Value), fee, rate, time, 
							articleNumber.Text, resolutionDetails.Text, createDraftArticle.Checked, 
							actionsList.Items[0].Selected, actionsList.Items[1].Selected, 
							false);
                // The solution note is written after Resolve with the same text; if either call
                // throws, the window stays open and the exception message is shown.
                ca.SetSolutionNote(currentCase, resolutionDetails.Text);
				// Return value "1" marks success, as opposed to the 'sessionexpired' value set in
				// LoadSettings.
				AddScript("window.returnValue=\"1\"; window.close(); ");
			}
			catch(Exception ex)
			{
				SessionVars.Alert(this, "Cannot resolve/abandon the case: " + ex.Message);				
			}
		}
		void AddScript(string script)
		{
            // Each script is appended as a literal at the end of the page's control collection, so
            // it is rendered after the form elements it refers to.
            Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}
		private void useArticle_CheckedChanged(object sender, System.EventArgs e)
		{
			// Using an existing article and creating a draft exclude each other: checking
			// useArticle disables and clears createDraftArticle.
			EnableArticleNumber(useArticle.Checked);
			createDraftArticle.Enabled = !useArticle.Checked;
			if(!createDraftArticle.Enabled)
				createDraftArticle.Checked = false;
		}

		private void createDraftArticle_CheckedChanged(object sender, System.EventArgs e)
		{
			// This is the reverse rule; the article-number scripts then follow useArticle's new
			// state.
			useArticle.Enabled = !createDraftArticle.Checked;
			if(!useArticle.Enabled)
			{
				useArticle.Checked = false;
			}
			EnableArticleNumber(useArticle.Checked);
		}
		private void EnableChkListItem(CheckBoxList chkList, int index, bool doEnable)
		{
			// The element ID is built as ClientID_index. For example, index 2 of a list with
			// ClientID actionsList and doEnable false gives
			// document.getElementById('actionsList_2').disabled = true;
			string script =
				string.Format("document.getElementById('{0}_{1}').disabled = {2};",
				chkList.ClientID, index, (! doEnable).ToString().ToLower());

			AddScript(script);
		}

		private void EnableArticleData()
		{
			SetArticleTitle(); // Set the article title to the proper value and possibly redisplay the form

			useArticle.Enabled = !createDraftArticle.Checked; // exactly opposite

			// Browse needs useArticle plus a read or approver right. Details is always allowed to
			// approvers, and to readers only when an article number is entered.
			BrowseButton.Enabled = useArticle.Checked && (CurrentUser.Rights.KnowledgeBaseRead.Value || CurrentUser.Rights.KnowledgeBaseApprover.Value);
            DetailsButton.Enabled = (articleNumber.Text.Trim() != "" && CurrentUser.Rights.KnowledgeBaseRead.Value)
                 || CurrentUser.Rights.KnowledgeBaseApprover.Value;

			// When useArticle is unchecked, the CSS class gets the suffix "_disabled", giving
			// "toolbar_entry_white_disabled".
			articleNumber.Enabled = useArticle.Checked;
			// Change css class as well 
			articleNumber.CssClass = "toolbar_entry_white" + (!useArticle.Checked ? "_disabled" : "");

			articleTitle.Enabled = useArticle.Checked;
		}

		private void EnableAttachments()
		{
			// Attachment item i follows action item i: it is enabled when the action is selected
			// and unchecked when the action is not.
			for(int i = 0; i < actionsList.Items.Count; ++i)
			{
				EnableChkListItem(attachmentsList, i, actionsList.Items[i].Selected);
				if(!actionsList.Items[i].Selected) 
					attachmentsList.Items[i].Selected = false; // uncheck the corresponding attachment
			}
		}

		private void actionsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableAttachments();
		}

		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			// The chosen key is taken from session once and removed, so a later click does not
			// reuse it. A failed read leaves the number and title unchanged.
			if(Session["__foundKB"] != null)
			{
				string key = Session["__foundKB"] as string;
				Session.Remove("__foundKB");

				ArticleList art = null;
                try { art = artAccess.ReadList(Search.KEY(key), 1); }
				catch { }

				if(art != null && art.Count > 0)
				{
					Article a = art[0];
					articleNumber.Text = a.ArticleNumber.Value;
					articleTitle.Text = Server.HtmlEncode(a.Name.Value);
				}			
			}
			EnableArticleData();
		}

		private void DetailsButton_Click(object sender, System.EventArgs e)
		{
			string key = "";
			// SetArticleTitle re-reads the article by the current number, and the details window
			// is opened only when an article is found, with its key URL-encoded.
			if((key = SetArticleTitle()) != "")
			{
				Controls.Add(new LiteralControl("<script>\r\n\t\t\t\t\topenModalWindow_Gen(\"../KBase/contentArticleInfo.aspx?mode=edit&_key=" + Server.UrlEncode(key) + "\", window, \"edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:700px;dialogHeight:570px; \");\r\n\t\t\t\t\t</script>"));
			}
			EnableArticleData();
		}

		// Reads the article title from the database & (in some cases) displays the form
		private string SetArticleTitle()
		{
			// The article number is taken from the case only on the first request; on postbacks
			// the value currently in the text box is kept.
			if(!IsPostBack)
				articleNumber.Text = currentCase.ArticleNumber.Value;

			// The search uses the trimmed number and asks for at most one result; any read error
			// counts as not found and clears the title.
			ArticleList art = null;
			try { art = artAccess.ReadList(Search.EQ("ArticleNumber", articleNumber.Text.Trim()), 1); }
			catch { }

			if(art != null && art.Count > 0)
			{
				Article a = art[0];
				articleTitle.Text = Server.HtmlEncode(a.Name.Value);

				// A found article forces the use-article mode: the draft option is cleared and
				// disabled, and client scripts enable the number field.
				if(!useArticle.Checked)
				{
					useArticle.Checked = true;
					createDraftArticle.Checked = false;
					createDraftArticle.Enabled = false;
					EnableArticleNumber(true); // it isn't automatically called for some reason
				}
				// The method returns the article key, or an empty string when nothing matched;
				// DetailsButton_Click tests for that empty string.
				return a.Key;
			}
			else
			{
				articleTitle.Text = "";
				return "";
			}
		}
	}
}
