/*
 * Resolves a customer service case from a modal browser dialog. The case is loaded by the "key"
 * query string, and the page fills in its labels, billing fields, status list and two notification
 * checkbox lists. On OK it parses the fee, rate and time, passes everything to
 * CSCaseAccess.Resolve, and closes the window with return value "1". OnInit loads the localized
 * strings and builds the checkbox items. Page_Load then reloads settings and the case and
 * repopulates the form on every request, before any click handler runs. Many checkbox states are
 * set in the browser by script blocks appended through AddScript, so the order of those calls
 * decides the final state. The CurrentArticle field, set by SetArticleTitle or BrowseButton_Click,
 * drives which article buttons are enabled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RenvaZa;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.CSCases
{
	/// <summary>
	/// Implements IRequiresSessionState because nearly every step reads Session: "maxAb",
	/// "loggedInUser", "StringResourceManager", "PortalRootName" and "__foundKB".
	/// </summary>
	public class ResolveCase : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Posted hidden field. OkButton_Click treats a non-empty value as confirmation to go ahead
		/// with an article number that lookup could not find.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden		UserConfirmedToUseThisArticle;
		/// <summary>
		/// These protected strings are filled by SetInterfaceStrings, which then calls DataBind.
		/// </summary>
		protected string						interfaceStringPageTitle = "";
		protected string						interfaceStringInfo = "";
		protected string						interfaceStringCaseNum = "";
		protected string						interfaceStringCoInd = "";
		protected string						interfaceStringResolutionInfo = "";
		protected string						interfaceStringAssignedTo = "";
		protected string						interfaceStringResolvedBy = "";
		protected string						interfaceStringResolutionDate = "";
		protected string						interfaceStringStatus = "";
		protected string						interfaceStringBillingType = "";
		protected string						interfaceStringBillableTime = "";
		protected string						interfaceStringBillingRate = "";
		protected string						interfaceStringCaseFee = "";
		protected string						interfaceStringHowResolved = "";
		protected string						interfaceStringSolutionNote = "";
		protected string						interfaceStringMonitorNotification = "";
		protected string						interfaceStringABookEntryNotification = "";

		/// <summary>
		/// Taken from session in SetInterfaceStrings. Every later message lookup uses it, so
		/// SetInterfaceStrings must run, as it does in OnInit, before LoadSettings or any handler.
		/// </summary>
		private StrResourceMgr				m_StrResMgr;

		/// <summary>
		/// Login value returned by UserAccess.CheckLogin. It is passed to every access factory on
		/// abMaster.
		/// </summary>
		private string						LoginString;
		private string						key;
		private AddressBookMaster			abMaster;
		private CSCase						currentCase;
		private UserAccess					uAccess;
		private ArticleAccess				artAccess;
		/// <summary>
		/// Article that matches the current article number, or null if none matched.
		/// EnableArticleButtons uses it to decide whether DetailsButton is enabled.
		/// </summary>
		private Article						CurrentArticle;
		private User						currentUser;
		/// <summary>
		/// Read only in SetArticleTitle, where it must be false for a found article to switch the
		/// form to the "use existing article" option.
		/// </summary>
		private bool						doNotReverse = true;
		/// <summary>
		/// Set in OnInit from the edition. When false, the KB block is hidden and the
		/// include-article checkbox items are hidden by style.
		/// </summary>
		private bool						bKBAvailable = true;
		protected System.Web.UI.WebControls.Label       caseNumber;
		protected System.Web.UI.WebControls.Label       clientName;
		protected System.Web.UI.WebControls.Button OkButton;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Label       assignedTo;
		protected System.Web.UI.WebControls.Label       resolvedBy;
		protected System.Web.UI.WebControls.Label       resolutionDate;
		protected System.Web.UI.WebControls.DropDownList	statusList;
		protected System.Web.UI.WebControls.DropDownList billingType;
		protected System.Web.UI.WebControls.TextBox billableTime;
		protected System.Web.UI.WebControls.TextBox billingRate;
		protected System.Web.UI.WebControls.TextBox caseFee;
		protected System.Web.UI.WebControls.TextBox resolutionDetails;
		protected System.Web.UI.WebControls.CheckBox createDraftArticle;
		protected System.Web.UI.WebControls.CheckBox useArticle;
		protected System.Web.UI.WebControls.Label lblArticleNumer;
		protected System.Web.UI.WebControls.TextBox articleNumber;
		protected System.Web.UI.WebControls.Label lblArticleTitle;
		protected System.Web.UI.WebControls.TextBox articleTitle;
		protected System.Web.UI.WebControls.Button BrowseButton;
		protected System.Web.UI.WebControls.Button DetailsButton;
		protected System.Web.UI.HtmlControls.HtmlGenericControl KBRelatedFunctions;
		protected System.Web.UI.WebControls.CheckBoxList caseUsersNotification;
		protected System.Web.UI.WebControls.CheckBoxList abEntryNotification;
		protected HtmlForm					Form1;

		/// <summary>
		/// The -1 first argument is used for every lookup in this class. DataBind runs last so
		/// binding expressions pick up the freshly loaded strings.
		/// </summary>
		private void SetInterfaceStrings()
		{
			m_StrResMgr				= (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringPageTitle			= m_StrResMgr.GetString (-1, "GEN_CS_RESOLVE_PAGE_TITLE");
			interfaceStringInfo					= m_StrResMgr.GetString (-1, "GEN_CS_INFO");
			interfaceStringCaseNum				= m_StrResMgr.GetString (-1, "FLD_CS_NUM");
			interfaceStringCoInd				= m_StrResMgr.GetString (-1, "GEN_CS_CO_INDIVIDUAL");
			interfaceStringResolutionInfo		= m_StrResMgr.GetString (-1, "GEN_CS_RESOLVE_RESOLUTION_INFO");
			
			interfaceStringAssignedTo			= m_StrResMgr.GetString (-1, "FLD_CS_RESOLVE_ASSIGNED_TO");
			interfaceStringResolvedBy			= m_StrResMgr.GetString (-1, "FLD_CS_RESOLVED_BY");
			interfaceStringResolutionDate		= m_StrResMgr.GetString (-1, "FLD_CS_RESOLUTION_DATE");
			interfaceStringStatus				= m_StrResMgr.GetString (-1, "GEN_CS_STATUS");
			interfaceStringBillingType			= m_StrResMgr.GetString (-1, "FLD_CS_BILLING_TYPE");
			interfaceStringBillableTime			= m_StrResMgr.GetString (-1, "FLD_CS_BILABLE_TIME");
			interfaceStringBillingRate			= m_StrResMgr.GetString (-1, "GEN_CS_BILLING_RATE");
			interfaceStringCaseFee				= m_StrResMgr.GetString (-1, "FLD_CS_CASE_FEE");
			interfaceStringHowResolved			= m_StrResMgr.GetString (-1, "GEN_CS_HOW_RESOLVED");
			interfaceStringSolutionNote			= m_StrResMgr.GetString (-1, "FLD_CS_SOLUTION_NOTE");
			lblArticleNumer.Text				= m_StrResMgr.GetString (-1, "FLD_CS_ARTICLE_NUM");
			lblArticleTitle.Text				= m_StrResMgr.GetString (-1, "FLD_CS_TITLE");
			interfaceStringMonitorNotification	= m_StrResMgr.GetString (-1, "GEN_CS_MONITOR_NOTIFICATION");
			interfaceStringABookEntryNotification=m_StrResMgr.GetString (-1, "GEN_CS_ABOOK_ENTRY_NOTIFICATION");
			createDraftArticle.Text				= m_StrResMgr.GetString (-1, "GEN_CS_CREATE_KB");
			useArticle.Text						= m_StrResMgr.GetString (-1, "GEN_CS_SOLUTION_EXISTED");
			BrowseButton.Text					= m_StrResMgr.GetString (-1, "GEN_CS_BROWSE");
			DetailsButton.Text					= m_StrResMgr.GetString (-1, "GEN_CS_DETAIL");
			OkButton.Text						= m_StrResMgr.GetString (-1, "GEN_DIALOG_OK");
			CancelButton.Text					= m_StrResMgr.GetString (-1, "GEN_DIALOG_CANCEL");
			
			DataBind();
		}

		


		protected void Page_Load(object sender, System.EventArgs e)
		{
			// A missing "maxAb" entry means the session was lost. The script hands
			// 'sessionexpired' back to the opener and closes the dialog.
			if(Session["maxAb"] == null)
			{
				Page.RegisterStartupScript("SessionExpired",
					SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			// LoadSettings either returns true or throws. The case is re-read and the form
			// repopulated on postbacks too, so currentCase is current before click handlers run.
			if(LoadSettings())
			{
				LoadCase();
				PopulateForm();
			}
			// The first EnableActionCheckboxes call runs before EnableArticleData updates
			// DetailsButton. The second call sees that update, which
			// IsOkToEnableAbEntryNotificationAttachment depends on. Because AddScript appends, the
			// second call's scripts run last in the browser.
			if( IsPostBack )
			{
				EnableActionCheckboxes(true);
				EnableArticleData();
				EnableActionCheckboxes(true);
			}
			// in PE edition that does not have knowledgebase, these controls should be hidden.
			if  (!bKBAvailable)     
			{ 
				// With the KB block hidden, more rows are given to the solution textbox.
				KBRelatedFunctions.Visible  = false; 
				resolutionDetails.Rows      = 14; 
			} 
		}

		/// <summary>
		/// Item positions are relied on by index elsewhere. caseUsersNotification: 0 = assignee
		/// email, 1 = owner email, 2 = include article. abEntryNotification: 0 = address book
		/// email, 1 = include article. The items are built in OnInit, so posted selections are
		/// applied to them.
		/// </summary>
		private void SetListItems() 
		{
			caseUsersNotification.Items.AddRange(new ListItem[]{
                   new ListItem (m_StrResMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_USER_EMAIL"),"0"),
                   new ListItem (m_StrResMgr.GetString(-1, "GEN_RESOLVE_NOTIFY_OWNER_EMAIL"), "1"),
					           new ListItem (m_StrResMgr.GetString(-1, "GEN_RESOLVE_INCLUDE_ART"), "2")});
			abEntryNotification.Items.AddRange(new ListItem[]{
					   new ListItem (m_StrResMgr.GetString(-1, "GEN_RESOLVE_NOFITY_AB_EMAIL"), "0"),
					   new ListItem (m_StrResMgr.GetString(-1, "GEN_RESOLVE_INCLUDE_ART"), "1")});
       
        // The items are hidden by style rather than removed, so index-based access such as
        // Items[2] keeps working.
        if (!bKBAvailable)
        {
          caseUsersNotification.Items[2].Attributes.Add("style","DISPLAY: none;");
          abEntryNotification.Items[1].Attributes.Add("style","display: none;");
        }

		}


		private bool LoadSettings()
		{
			// Any failure to check the login or cast the session object is reported to the browser
			// as an expired session.
			try
			{
				LoginString		= UserAccess.CheckLogin(this);
				abMaster		= (AddressBookMaster) Session["maxAb"];
			}
			catch
			{
				Page.RegisterStartupScript("SessionExpired",
					SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return false;
			}

			uAccess	        = abMaster.CreateUserAccess(LoginString);
			artAccess       = abMaster.CreateArticleAccess(LoginString);
			Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			// Check rights
			currentUser		= (User)Session["loggedInUser"];
			if	(!currentUser.Rights.CustomerServiceModify.Value)
				SessionVars.AlertAndClose(this, m_StrResMgr.GetString (-1, "MSG_EXP_CS_MODIFY_RIGHT"));

			// The case key comes only from the query string. If it is absent, the method throws a
			// localized message.
			key = Request.QueryString["key"];
			if (key == null)
				throw new Exception(m_StrResMgr.GetString (-1, "GEN_CS_KEY_MISSING"));
			return true;
		}

		private void LoadCase()
		{
			// Reads with the portal culture and takes the first case matching the key. If none
			// matches, it throws with the key formatted into the message.
			CSCaseAccess access = abMaster.CreateCSCaseAccess(LoginString);
			access.SetObjectCulture(MaxData.GetPortalCultureString(this));
			CSCaseList caseList = access.ReadList(Search.KEY(key));
			if (caseList.Count > 0)
				currentCase = caseList[0];
			else
				throw new Exception(string.Format(m_StrResMgr.GetString (-1, "MSG_EXP_CS_CANNOT_FIND_CASE"), key));
		}

		private void PopulateForm()
		{

			// Cancel closes the dialog in the browser without a postback. The Browse handler
			// returns true so the button still posts back to BrowseButton_Click once the modal
			// dialog closes.
			CancelButton.Attributes.Add("onclick", "window.close();");
			BrowseButton.Attributes.Add("onclick", @"
					openModalWindow_Gen(""../KBase/CaseArticleBrowse.aspx"", 
										window, 
										""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:682px;dialogHeight:560px; "");return true;
					");

			caseNumber.Text = currentCase.CaseNumber.Value;
					
			clientName.Text = Server.HtmlEncode(currentCase.ParentName.Value);
			User au=null;
            // If the assignee lookup fails, the case is treated as having no assignee. au is
            // reused at the end to enable or disable notification item 0.
            try
            {
                au = MaxData.GetUserByKey(uAccess, currentCase.AssignedTo.Value);
            }
            catch (Exception)
            {
                au=null;
            }
			if(au!=null)
				assignedTo.Text = Server.HtmlEncode(au.DisplayName);
			else
				assignedTo.Text = "";

			// An empty ResolvedBy is shown as the current user, whose key is also the resolver
			// passed to Resolve in OkButton_Click.
			if (currentCase.ResolvedBy.Value.CompareTo(string.Empty) == 0)
				resolvedBy.Text = Server.HtmlEncode(currentUser.DisplayName);
			else
				resolvedBy.Text = Server.HtmlEncode(MaxData.GetUserDisplayNameByKey(this, uAccess, currentCase.ResolvedBy.Value));

            // An empty or unparseable ResolvedDate makes the label show the current date and time.
            try
			{
                resolutionDate.Text = DateTime.Parse(currentCase.ResolvedDate.Value).ToShortDateString() + " " + DateTime.Parse(currentCase.ResolvedDate.Value).ToShortTimeString();
			}
			catch(System.Exception)
			{
				resolutionDate.Text = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
			}

			// Lists and initial values are bound only on the first request. Postbacks keep the
			// user's posted values.
			if(!IsPostBack)
			{
				
				OptionList o = abMaster.CreateOptionAccess(LoginString).ReadList(currentCase.FeeType);
				billingType.DataSource = o;
				billingType.DataTextField = "DisplayValue";
				billingType.DataValueField = "FieldValue";
				billingType.DataBind();

				// SelectedValue throws when the fee type is not in the list, so the code falls
				// back to "0".
				try
				{
					billingType.SelectedValue = currentCase.FeeType.Value.ToString();
				}
				catch
				{
					billingType.SelectedValue = "0";
				}

				// For example, 1234.5 gives "1,234.50" and 0 gives "0.00", with the current
				// culture's separators.
				caseFee.Text = currentCase.Fee.Value.ToString("###,###,##0.00");
				billableTime.Text = currentCase.BillableTime.ToFriendlyString(MaxData.GetPortalCultureString(this));
				billingRate.Text = currentCase.BillingRate.ToFriendlyString(MaxData.GetPortalCultureString(this));
                
				CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(LoginString);
				caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				OptionList statusOptionList = caseAccess.ReadStatusOptionListForResolve();
				statusList.DataSource = statusOptionList;
				statusList.DataTextField = "DisplayValue";
				statusList.DataValueField = "FieldValue";
				statusList.DataBind();

				resolutionDetails.Text = caseAccess.GetSolutionNote(currentCase);

				// If the case's status is already one of the resolve statuses, the dialog alerts
				// and closes. The return skips the rest of the form setup.
				foreach(Option o2 in statusOptionList)
				{
					if(o2.FieldValue == currentCase.Status.Value.ToString())
					{
						SessionVars.AlertAndClose(this, m_StrResMgr.GetString (-1, "MSG_CS_RESOLVE_UNAVAILABLE"));
						return;
					}
				}

				// Selects the item with this value when the list has it, otherwise the first
				// status.
				ListItem closedListItem = statusList.Items.FindByValue("57993");
				if(closedListItem!=null)
					statusList.Items.FindByValue("57993").Selected = true;
				else
					statusList.SelectedIndex=0;
			}

			clientName.Attributes.Add("style", "overflow:hidden;nowrap");

			// Limits numeric fields on the client side. OkButton_Click still parses them and
			// reports bad values.
			MaxData.RestrictInputForDouble(billableTime);
			MaxData.RestrictInputForDouble(billingRate);
			MaxData.RestrictInputForDouble(caseFee);

			// Builds a client call with the rendered control IDs so the fee is recalculated when
			// time or rate loses focus.
			string calculatePrice = String.Format("calculateCaseFee(GBI('{0}'), GBI('{1}'), GBI('{2}'))",
				billableTime.ClientID,
				billingRate.ClientID,
				caseFee.ClientID);

			billableTime.Attributes.Add("onblur", calculatePrice);
			billingRate.Attributes.Add("onblur",  calculatePrice);

			// Sets up the initial article and notification states on first load. On postbacks
			// Page_Load does this instead.
			if(!this.IsPostBack)
			{
				EnableArticleData();
				EnableActionCheckboxes(true);
			}

			// Disable notification to the case owner if there's no valid email address available
			if (au!=null)
			{
				string e;
				e=uAccess.GetUserEmailAddress(au.Key);
				if (MaxData.IsEmpty(e))
				{
					caseUsersNotification.Items[0].Selected =false;
					EnableChkListItem(caseUsersNotification, 0, false);
				}
				else
				{
					EnableChkListItem(caseUsersNotification, 0, true);
				}
			}
			else
			{
				caseUsersNotification.Items[0].Selected =false;
				EnableChkListItem(caseUsersNotification, 0, false);
			}
		}

		/// <summary>
		/// Server-side enabling of the article buttons. Include-article (item 2) is enabled when
		/// either article option is checked. Without KB read rights both buttons stay disabled. For
		/// article status 0 or 2, Details is enabled only for an approver, the creator or the
		/// owner. For any other status, any reader gets it. For example, a reader who is neither,
		/// on status 2, gets Details disabled.
		/// </summary>
		private void EnableArticleButtons()
		{
			BrowseButton.Enabled = false;
			DetailsButton.Enabled = false;

			if (useArticle.Checked || createDraftArticle.Checked)
				EnableChkListItem(caseUsersNotification, 2, true);
			else
				EnableChkListItem(caseUsersNotification, 2, false);
			if (!currentUser.Rights.KnowledgeBaseRead.Value)
				return;
            BrowseButton.Enabled = useArticle.Checked;
            if (CurrentArticle==null)
                return;
			int publish=0, submitted=2;
            if (CurrentArticle.Status.Value == publish || CurrentArticle.Status.Value == submitted)
			{
				string userKey          = currentUser.Key;
                bool approver           = currentUser.Rights.KnowledgeBaseApprover.Value;
				bool isKBOwner          = userKey == CurrentArticle.Owner.Value;
                bool isKBCreator        = userKey == CurrentArticle.Creator.Value;
                DetailsButton.Enabled   = ((approver || isKBCreator) ? true : isKBOwner);
				
			}
			else
			{
				DetailsButton.Enabled = true;
			}			
		}

		/// <summary>
		/// Works out whether the case owner lacks an email address. A failed lookup or an empty
		/// address both count as none. Only true is passed in the calls shown. Client scripts then
		/// enable or disable owner notification (item 1). The last two lines recompute the address
		/// book items, and because their scripts come later they override the earlier enable of
		/// abEntryNotification_0.
		/// </summary>
		private void EnableActionCheckboxes(bool bEnable)
		{
			User au=null;
			try{
				au= MaxData.GetUserByKey(uAccess, currentCase.CaseOwner.Value);
			}
			catch (System.Exception)
			{
				au=null;
			}
			bool bOwnerNoEmail=false;
			string ownerEmail;
			if(au!=null)
			{
				ownerEmail=uAccess.GetUserEmailAddress(au.Key);
				if (MaxData.IsEmpty(ownerEmail))
				{
					bOwnerNoEmail=true;
				}
			}
			else
			{
				bOwnerNoEmail=true;
			}

			if (bEnable)
			{
				// Case user notification:
				// Disable the owner notifcation if the case owner is NULL or 
				// the case has no owner email or the assignee is the case owner
				string script = "";
				// Owner notification is pointless with no owner, no owner email, or when the owner
				// is also the assignee.
				if (currentCase.CaseOwner.Value == "" || bOwnerNoEmail || currentCase.AssignedTo.Value == currentCase.CaseOwner.Value)
					script = "chk = document.getElementById('caseUsersNotification_1'); chk.disabled = true;";
				else
					if (!bOwnerNoEmail)
					script = "chk = document.getElementById('caseUsersNotification_1'); chk.disabled = false;";
			
				AddScript(script);

				// Enable the address book entry notification
				script = "chk = document.getElementById('abEntryNotification_0'); chk.disabled = false;";
				AddScript(script);
			}
			else
			{
				EnableChkListItem(caseUsersNotification, 1, false);
				caseUsersNotification.Items[1].Selected = false;
			}

			if(bOwnerNoEmail)
			{
				EnableChkListItem(caseUsersNotification, 1, false);
			}

			// Set initial values
			if(!this.IsPostBack)
			{
				// The case owner is not notified of the recent action by assignee if the case owner and assignee are the same person.
				caseUsersNotification.Items[0].Selected = (currentCase.AssignedTo.Value == currentUser.Key ? false : true);
				EnableChkListItem(caseUsersNotification, 1, currentCase.AssignedTo.Value != currentCase.CaseOwner.Value);
				// Owner notification is preselected only when the owner has email, differs from
				// the assignee, and is not the current user.
				if (!bOwnerNoEmail && (currentCase.AssignedTo.Value != currentCase.CaseOwner.Value))
				{
					caseUsersNotification.Items[1].Selected = (currentCase.CaseOwner.Value != currentUser.Key);
				}
				else
				{
					caseUsersNotification.Items[1].Selected = false;
				}
			}
			// Address book notification requires both an email address on the entry and a defined
			// customer notification template for case resolve.
			bool abEntryHasEmail=AbEntryHasEmail(currentCase.ContactKey.Value, currentCase.ParentKey);
			bool customerNotificationWorksForCSCaseResolve =
				abMaster.CreateCSCaseAccess(LoginString).IsCustomerNotificationTemplateDefinedForCSCaseResolve();
			EnableChkListItem(abEntryNotification, 0, abEntryHasEmail && customerNotificationWorksForCSCaseResolve);
			EnableChkListItem(abEntryNotification, 1, IsOkToEnableAbEntryNotificationAttachment(abEntryHasEmail));
		}

		/// <summary>
		/// Returns true when the parent entry has a best email address. Otherwise it checks the
		/// contact, but only when contactKey is non-empty. The parent is always looked up.
		/// </summary>
		private bool AbEntryHasEmail(String contactKey, String parentKey)
		{
			AbEntryAccess abe=abMaster.CreateAbEntryAccess(LoginString);
			UdfAccess ua=abMaster.CreateUdfAccess(LoginString);
			bool bParentHasEmail=false;
			bool bContactHasEmail=false;
			if(ua.GetBestEmailAddress(MaxData.getEntryByKey(abe,parentKey).Key, true, false).Length>0)
			{
				bParentHasEmail=true;
			}
            if(contactKey!="" && ua.GetBestEmailAddress(MaxData.getEntryByKey(abe, contactKey).Key, true, false).Length>0)
			{
				bContactHasEmail=true;
			}
			if(!bParentHasEmail)
				return bContactHasEmail;
			else
				return true;
		}

		/// <summary>
		/// Attaching an article requires a usable email address, address book notification (item 0)
		/// selected, and an article: either a draft to be created, or DetailsButton enabled by
		/// EnableArticleButtons. So that method must run first.
		/// </summary>
		private bool IsOkToEnableAbEntryNotificationAttachment(bool bEmailAddressIsOk)
		{
			bool wantWhole = abEntryNotification.Items[0].Selected;
			// An article can be attached ragardless of "Enable KB action" 
			bool haveArticle=(createDraftArticle.Checked  || DetailsButton.Enabled);
			return bEmailAddressIsOk && wantWhole && haveArticle;
		}

		/// <summary>
		/// Calls page-side functions. The article buttons are enabled only for users with KB read
		/// rights.
		/// </summary>
		private void EnableArticleNumber(bool bEnable)
		{

			if(bEnable)
			{
				AddScript("enableArticleNumber();");
				if(currentUser.Rights.KnowledgeBaseRead.Value)
				{
					AddScript("articleButtonsDisable(false);");
				}
			}
			else
			{
				AddScript("disableArticleNumber();articleButtonsDisable(true);");
			}
		}

		/// <summary>
		/// Toggles the textbox and swaps its CSS class to match the enabled look.
		/// </summary>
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

		#region OnInit
		/// <summary>
		/// The edition flag must be set before SetListItems, which hides items based on it. Strings
		/// must be loaded before list items, because item texts come from the resource manager.
		/// </summary>
		protected override  void OnInit(EventArgs e)
		{
			this.bKBAvailable   = Editions.isKnowledgeBaseAvailable(Session);
			SetInterfaceStrings();
			SetListItems();		
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			this.OkButton.Click +=new EventHandler(OkButton_Click);
			this.useArticle.CheckedChanged +=new EventHandler(useArticle_CheckedChanged);
			this.createDraftArticle.CheckedChanged += new EventHandler(createDraftArticle_CheckedChanged);
			this.abEntryNotification.SelectedIndexChanged +=new EventHandler(actionsList_SelectedIndexChanged);
			this.BrowseButton.Click+=new EventHandler(BrowseButton_Click);
			this.DetailsButton.Click+=new EventHandler(DetailsButton_Click);
			
			
			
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

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// Repeated here because a click handler can run after the session has expired.
			if(Session["maxAb"] == null)
			{
				Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}

			string			paramName = "unknown";
			double f, r;
			double t;

            // If the KB article that we reference isn't found...
            if (SetArticleTitle()==string.Empty &&  this.articleNumber.Text.Trim() != "" && this.UserConfirmedToUseThisArticle.Value.Equals(string.Empty) ) 
            {
				string confirm = string.Format(m_StrResMgr.GetString (-1, "MSG_CS_RESOLVE_ARTICLE_NUM_NOT_FOUND"),
					                            articleNumber.Text );
				Page.RegisterStartupScript("confirmArticle", SessionVars.ScriptEnclose(@"confirmArticle(""" + HttpUtility.JavaScriptStringEncode(confirm) + @""")" ));
                return;
            }

			// paramName tracks the field being parsed, so the alert names it. For example, a rate
			// of "abc" makes the message name the billing rate. Parsing uses the current culture.
			try
			{
				paramName = m_StrResMgr.GetString (-1, "GEN_CS_RESOLVE_FEE");
				f = double.Parse(caseFee.Text);

				paramName = m_StrResMgr.GetString (-1, "GEN_CS_RESOLVE_BILLING_RATE");
				r = double.Parse(billingRate.Text);

				paramName = m_StrResMgr.GetString (-1, "GEN_CS_RESOLVE_BILLING_TIME");
				t = double.Parse(billableTime.Text);
			}
			catch(System.Exception)
			{
                SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_CS_RESOLVE_INVALID_VAL_ENTERED"), paramName));
				return;
			}

			// All is fine so far, proceed with the resolve
			try
			{
				CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(LoginString);
				caseAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
				
				// Without "use existing article", any typed number is cleared so Resolve receives
				// an empty article number.
				if(!useArticle.Checked)
					articleNumber.Text = "";

                // Arguments are positional. The notification flags are read from item indexes, and
                // a box disabled in the browser is not posted, so it reads unselected here.
                caseAccess.Resolve(currentCase,
                           int.Parse(statusList.SelectedValue),
                           currentUser.Key,
                           int.Parse(billingType.SelectedItem.Value),
                           f,
                           r,
                           t,
                           articleNumber.Text,
                           resolutionDetails.Text,
                           createDraftArticle.Checked,
                    // notify case users if they want and if there is an existing email contact
                           caseUsersNotification.Items[0].Selected,
                           caseUsersNotification.Items[1].Selected,
                    // notify AddressBook entries AFTER article reference has been updated
                           abEntryNotification.Items[0].Selected,
                    //notifying KB stuff only if it's used
                           caseUsersNotification.Items[2].Selected,
                           abEntryNotification.Items[1].Selected
                          );

				// Updates the page key for the case area. Return value "1" tells the opener the
				// case was resolved.
				MaxPageKeyManager pageKeyManager = new MaxPageKeyManager(this);
                pageKeyManager.Update(MaxPageArea.CASE, currentCase.Key);

				AddScript("window.returnValue=\"1\"; window.close(); " );
			}
			catch(MxException mex)
			{
				// MxException carries its own message and detail text, which are appended to the
				// localized prefix.
				SessionVars.Alert(this, m_StrResMgr.GetString (-1, "MSG_CS_RESOLVE_CANNOT_RESOLVE") + mex.ErrorMessage + mex.ErrorDetail);
			}
			catch(System.Exception ex)
			{
				SessionVars.Alert(this, m_StrResMgr.GetString (-1, "MSG_CS_RESOLVE_CANNOT_RESOLVE") + ex.Message);
			}
		}


		/// <summary>
		/// Appends a script block at the end of the page's controls. Blocks run in call order, so a
		/// later call overrides an earlier one for the same element.
		/// </summary>
		private void AddScript(string script)
		{
			this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(script)));
		}
		
		/// <summary>
		/// "Use existing article" and "create draft article" are mutually exclusive. Checking one
		/// disables and unchecks the other.
		/// </summary>
		private void useArticle_CheckedChanged(object sender, System.EventArgs e)
		{
			doNotReverse = true;
			EnableArticleNumber(useArticle.Checked);
			createDraftArticle.Enabled=!useArticle.Checked;
			if(!createDraftArticle.Enabled) createDraftArticle.Checked = false;
			EnableIncludeRelatedArticle(useArticle.Checked);
			
		}

		private void createDraftArticle_CheckedChanged(object sender, System.EventArgs e)
		{
			this.useArticle.Enabled = ! createDraftArticle.Checked;
			if(!useArticle.Enabled) useArticle.Checked = false;
			EnableIncludeRelatedArticle(createDraftArticle.Checked);
			EnableArticleNumber(useArticle.Checked);
			
		}

		/// <summary>
		/// With no assignee name shown, include-article stays disabled. The item's selection always
		/// follows its enabled state.
		/// </summary>
		private void EnableIncludeRelatedArticle(bool bEnable)
		{
			// Compatible with HTML6.5
			if (bEnable && this.assignedTo.Text == string.Empty)
				bEnable = false;
			EnableChkListItem( caseUsersNotification, 2, bEnable);
			caseUsersNotification.Items[2].Selected = bEnable;
		}

		/// <summary>
		/// Acts only in the browser, through the rendered item IDs "{ClientID}_{index}". For
		/// example, caseUsersNotification, 2, false emits
		/// "document.getElementById('caseUsersNotification_2').disabled = true;".
		/// </summary>
		private void EnableChkListItem( System.Web.UI.WebControls.CheckBoxList chkList, int index, bool doEnable)
		{
			String script = String.Format("document.getElementById('{0}_{1}').disabled = {2};",
				chkList.ClientID,
				index,
				(!doEnable).ToString().ToLower() );
			AddScript(script);
		}

		/// <summary>
		/// Refreshes CurrentArticle from the article number before EnableArticleButtons reads it,
		/// then matches the number and title fields to the "use existing article" option.
		/// </summary>
		private void EnableArticleData()
		{
			SetArticleTitle();
			useArticle.Enabled = !createDraftArticle.Checked;
			EnableArticleButtons();
			articleNumber.Enabled = useArticle.Checked;
			if (!useArticle.Checked)
				articleNumber.CssClass = "toolbar_entry_white_disabled";
			else
				articleNumber.CssClass = "toolbar_entry_white";
			articleTitle.Enabled = useArticle.Checked;
		}

		private void EnableAttachments()
		{
            // The attachment item is usable only while address book notification (item 0) is
            // selected.
            EnableChkListItem(abEntryNotification, 1, abEntryNotification.Items[0].Selected);
		}

		private void actionsList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableAttachments();
		}

		// Browse KB button
		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			// check if there is article selected from browse KB dialog
			if(Session["__foundKB"] != null )
			{
				String _keyArticles = Session["__foundKB"] as String;
				Session.Remove("__foundKB");
				CurrentArticle= null;
				ArticleList  kbArticleList  = null;
				try
				{kbArticleList     = artAccess.ReadList(Search.KEY(_keyArticles),  1);}
				catch
				{}

				if(kbArticleList!=null&&kbArticleList.Count > 0)
				{
					Article  kbArticle  = kbArticleList[0];
					this.CurrentArticle = kbArticle;
                    this.articleNumber.Text = kbArticle.ArticleNumber.Value;
					this.articleTitle.Text  = Server.HtmlEncode(kbArticle.Name.Value);
				}
				useArticle.Enabled = !createDraftArticle.Checked;
				EnableArticleButtons();
				articleNumber.Enabled = useArticle.Checked;
				if (!useArticle.Checked)
					articleNumber.CssClass = "toolbar_entry_white_disabled";
				else
					articleNumber.CssClass = "toolbar_entry_white";
				articleTitle.Enabled = useArticle.Checked;
			}
			else
				SetArticleTitle();
		}

		// Details button: Edit KB document or View KB document
		private void DetailsButton_Click(object sender, System.EventArgs e)
		{
			String _key = "";
            // Opens the article info dialog in edit mode with the URL-encoded key, but only when
            // the lookup finds an article. The article controls are then refreshed.
            if ((_key = SetArticleTitle()) != "")
				{
				this.Controls.Add(new LiteralControl(@"<script>
					openModalWindow_Gen(""../KBase/contentArticleInfo.aspx?mode=edit&_key="+ Server.UrlEncode(_key)+ @""", window, ""edge:raised;help:no;resizable:no;status:yes;scroll:no;dialogWidth:700px;dialogHeight:570px; "");
					</script>"));
                }
            
			EnableArticleData();
		}

		/// <summary>
		/// A non-empty article number stored on the case overwrites the typed number each time.
		/// Lookup takes the first exact match and swallows errors as "not found". It returns the
		/// article key, or "" when nothing matches, which OkButton_Click and DetailsButton_Click
		/// test.
		/// </summary>
		private string SetArticleTitle()
		{
			CurrentArticle = null;
			if(currentCase.ArticleNumber.Value!="")
			{
				this.articleNumber.Text=currentCase.ArticleNumber.Value;
			}
			ArticleList     kbArticleList = null;
			try
			{
              kbArticleList     = artAccess.ReadList(Search.EQ("ArticleNumber", articleNumber.Text.Trim()),  1);
			}
            catch
			{}
			if(kbArticleList!=null&&kbArticleList.Count > 0)
			{
				Article  kbArticle  = kbArticleList[0];
				this.CurrentArticle = kbArticle;
				this.articleTitle.Text  = Server.HtmlEncode(kbArticle.Name.Value);
				if(!useArticle.Checked && !doNotReverse)
				{
					useArticle.Checked=true;
					createDraftArticle.Checked=false;
					createDraftArticle.Enabled=false;
                    EnableArticleNumber(true);
				}
				return kbArticle.Key;
			}

			this.articleTitle.Text  = "";

			return "";
		}

		protected void caseUsersNotification_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}	
	}
}
