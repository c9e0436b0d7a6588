/*
 * Shows a pop-up dialog that reassigns one customer-service case, changes its status, adds a note
 * and chooses follow-up notifications. The case key comes from the query string on every request.
 * On the first request, Page_Load fills the labels, the assignee list, the status list and four
 * action checkboxes, and writes client script that marks which assignees have an email address.
 * When OK is clicked, the case is read again by the same key and handed to CSCaseAccess.Assign
 * together with the chosen values. The window is then closed through client script. OnInit must
 * run SetInterfaceStrings before LoadSettings, because LoadSettings reads the string resource
 * manager that SetInterfaceStrings loads from session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Data;
using Valraria.Web.UI;
using RenvaZa;

namespace Valraria.Employee.Dialogs.CSCases
{
	/// <summary>
	/// This page is displayed when the user clicks the Assign button for a Case in the Case
	/// form.  It allows the user to change the Assignee and the Status of a Case, and select
	/// follow-up actions.
	/// </summary>
	public class AssignCase : Page, IRequiresSessionState
	{
        /// <summary>
        /// Hidden fields carry server values to client script: the user and owner keys for
        /// onAssignChange, the deleted-owner flag, and hidJustOpened.
        /// </summary>
        protected HtmlInputHidden CurrentUserKey, CaseOwnerKey, hidOwnerDeleted, hidJustOpened;
        protected Label caseNumberLabel, caseNumberValueLabel, clientLabel, clientValueLabel, contactNameLabel, contactNameValueLabel,
            curAssigneeLabel, curAssigneeValueLabel, assignToLabel, statusLabel, Label1;
        protected DropDownList assignToList, status;
        protected TextBox NoteText;
        protected CheckBoxList actionsCbList;
        protected Button OkButton, CancelButton;
		protected HtmlForm Form1;
		
        //User Interface String variables
        protected string interfaceStringPageTitle = "";
        protected string interfaceStringAssignment = "";
        protected string interfaceStringNote = "";
        protected string interfaceStringActions = "";
        
		/// <summary>
		/// Loaded from session in SetInterfaceStrings during OnInit; every later message lookup
		/// depends on it.
		/// </summary>
		private StrResourceMgr m_StrResMgr;
		private AddressBookMaster m_maxAb;
		private string LoginString;
		private User CurrentUser;
		/// <summary>
		/// Case key from the query string. It is set in Page_Load, which runs before OkButton_Click
		/// on a postback.
		/// </summary>
		string key;

		/// <summary>
		/// Sets the Interface strings based on the locale set by the used
		/// </summary>
        private void SetInterfaceStrings()
        {
            // Throws if the session holds no resource manager, because the cast result is used at
            // once.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
            interfaceStringPageTitle = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_PAGE_TITLE");
            interfaceStringAssignment = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGNMENT");
            interfaceStringNote = m_StrResMgr.GetString(-1, "FLD_CS_NOTE");
            interfaceStringActions = m_StrResMgr.GetString(-1, "GEN_CS_ACTIONS");
            OkButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
            CancelButton.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
            // Runs after the strings and button texts are set, so binding expressions see the
            // localized values.
            DataBind();
        }
		
        protected void Page_Load(object sender, System.EventArgs e)
        {
			// Stops here if the login check or the session read failed; LoadSettings has already
			// registered the script that closes the window.
			if (!LoadSettings())
				return;
			
            key = Request.QueryString["key"];
            
            // Cancel closes the window on the client without a postback.
            CancelButton.Attributes.Add("onclick", "window.close();"); 
			
            if (!IsPostBack)
            {
                CSCaseAccess csAccess = m_maxAb.CreateCSCaseAccess(LoginString);
                // Sets the portal culture on the access object before any case data is read.
                csAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
                UserAccess userAccess = m_maxAb.CreateUserAccess(LoginString);
                CSCaseList caseList = null;
                try
                {
                    // Reads by key through a filter expression. Any failure shows the bad-key
                    // message with the key HTML-encoded and ends the load.
                    caseList = csAccess.ReadList("KEY(" + key + ")");
                }
                catch (Exception)
                {
                    this.Response.Write(m_StrResMgr.GetString(-1, "GEN_CS_BAD_KEY") + Server.HtmlEncode(key));
                    return;
                }

                CSCase csCase = caseList.Count > 0 ? caseList.Item(0) : null;
                if (csCase != null)
                {
                    caseNumberLabel.Text = csCase.CaseNumber.FieldLabel + ":";
                    caseNumberValueLabel.Text = csCase.CaseNumber.Value;
                    clientLabel.Text = csCase.ParentName.FieldLabel + ":";
                    clientValueLabel.Text = Server.HtmlEncode(csCase.ParentName.Value);
                    contactNameLabel.Text = csCase.ContactName.FieldLabel + ":";
                    contactNameValueLabel.Text = Server.HtmlEncode(csCase.ContactName.Value);
                    curAssigneeLabel.Text = m_StrResMgr.GetString(-1, "GEN_CS_CURRENTLY") + csCase.AssignedTo.FieldLabel + ":";

                    User assignee = null;
                    
                    // The action checkboxes are added only on the first request; on postback they
                    // come back from view state, which OkButton_Click relies on when it indexes
                    // Items[0] to Items[3].
                    SetListItems();
                    

                    try
                    {
                        // A missing or unreadable assignee is treated the same as no assignee,
                        // which leaves the current-assignee label empty.
                        assignee = MaxData.GetUserByKey(userAccess, csCase.AssignedTo.Value);
                    }
                    catch (Exception)
                    {
                        assignee = null;
                    }
                    
                    if (assignee != null)
                        curAssigneeValueLabel.Text = Server.HtmlEncode(assignee.DisplayName);
                    else
                        curAssigneeValueLabel.Text = "";
                    assignToLabel.Text = m_StrResMgr.GetString(-1, "GEN_CS_ASSIGN_TO");
                    
                    OptionList managersOptionList = MaxData.ReadCSManagersAndRepresentativesList(Page,csAccess);
                    assignToList.DataSource = managersOptionList;
                    assignToList.DataValueField = "FieldValue";
                    assignToList.DataTextField = "DisplayValue";
                    assignToList.DataBind();
                    // A blank first entry keeps the dropdown from defaulting to a real user and
                    // shifts every user down by one index.
                    assignToList.Items.Insert(0, new ListItem("", ""));
                    assignToList.Attributes.Add("onchange", "onAssignChange();");
                    string currentAssignTo = csCase.AssignedTo.Value;
                    // An empty assignee value is not searched for, since it would match the blank
                    // entry just inserted.
                    ListItem currentAssignee = (string.IsNullOrEmpty(currentAssignTo)) ? null : assignToList.Items.FindByValue(currentAssignTo);
                    // save these so we can access them in the JavaScript method onAssignChange
                    CurrentUserKey.Value = CurrentUser.Key;
                    CaseOwnerKey.Value = csCase.CaseOwner.Value;

                    if (currentAssignee != null)
                    {
                        // Removing the current assignee means the case can only be given to
                        // someone else.
                        assignToList.Items.Remove(currentAssignee);
                    }

                    if (assignToList.Items.Count < 1)
                    {
                        OkButton.Enabled = false;
                    }

                    // create a new <script> block with client code to populate the javascript array indicating
                    // whether the associated assigneeList item (with corresponding index) has an email address or not
                    this.Controls.Add(new LiteralControl("<script language=\"javascript\">\n var userEmailArray = new Array (); var c=0;"));
                    string isEmail;
                    string emailAddress;
                    // One array entry is written per dropdown item, blank entry included, so
                    // userEmailArray[i] matches dropdown index i on the client. For example, the
                    // blank entry at index 0 gets "0", and a user with an address at index 1 gets
                    // "1".
                    foreach (ListItem item in assignToList.Items)
                    {
                        isEmail = "0";
                        // Any failure while reading an address leaves isEmail as "0", so that user
                        // counts as having no email.
                        try
                        {                        
                         emailAddress = userAccess.GetUserEmailAddress(item.Value);
                         if (!string.IsNullOrEmpty(emailAddress))
                            isEmail = "1";
                        }
                        catch
                        {
                        }
                        this.Controls.Add(new LiteralControl(string.Format("userEmailArray[c++]=\"{0}\";\n", isEmail)));
                    }
                     this.Controls.Add(new LiteralControl("</script>"));

                    //if logged in user is an assignee do not allow him to check "create hotlist"
                       ListItem _listItem = assignToList.Items.FindByValue(CurrentUser.Key);
                    if (_listItem!=null)
                        this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_3').disabled = true;")));
                    statusLabel.Text = m_StrResMgr.GetString(-1, "GEN_CS_STATUS");
                    OptionList statusOptionList = csAccess.ReadStatusOptionListForAssign();
                    status.DataSource = statusOptionList;
                    status.DataValueField = "FieldValue";
                    status.DataTextField = "DisplayValue";
                    status.DataBind();
                    
                    // That value is preselected when the status list offers it; otherwise the
                    // first status is selected.
                    if (status.Items.FindByValue("57998") != null)
                    {
                        status.SelectedValue = "57998";
                    }
                    else
                        status.SelectedIndex = 0;

                    // A case with no owner, or the owner "Public", gets its notify-owner box
                    // (index 1) unchecked and disabled on the client.
                    if ((csCase.CaseOwner.Value == "") || (csCase.CaseOwner.Value == "Public"))
                    {
                        actionsCbList.Items[1].Selected = false;
                        this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true;document.getElementById('actionsCbList_1').checked=false;")));
                    }
                }
                if (csCase == null)
                    return;
                // need to check current assignee to see whether to check the 'Notify Current Assignee' box
                actionsCbList.Items[0].Selected = !(csCase.AssignedTo.Value == CurrentUser.Key);

                // need to read the case owner's username to see if it ends in "(Deleted)", if so, disable the owner's notify actions checkbox
                string caseOwnerUsername = MaxData.GetUserIDByKey(this, userAccess, csCase.CaseOwner.Value);
                // An owner whose user ID ends in "(Deleted)" cannot be notified. The hidden flag
                // also tells client script about it.
                if (caseOwnerUsername.EndsWith("(Deleted)"))
                {
                    hidOwnerDeleted.Value = "true";
                    actionsCbList.Items[1].Enabled = false;
                    actionsCbList.Items[1].Selected = false;
                }
                else
                    actionsCbList.Items[1].Selected = !(csCase.CaseOwner.Value == CurrentUser.Key);

                // check the Notify Customer's contact only if he has emailAddress.
                if (csAccess.IsCustomerNotificationTemplateDefinedForCSCaseAssign() && AbEntryHasEmail(csCase.ContactKey.Value, csCase.ParentKey))
                {
                     actionsCbList.Items[2].Selected = true;
                }
                else
                {
                    actionsCbList.Items[2].Enabled = false;
                    actionsCbList.Items[2].Selected = false;
                }

            }
		}

        /// <summary>
        /// Returns true if the parent entry has a best email address. Otherwise it returns whether
        /// the contact has one. For example, a parent with no address and a contact with one gives
        /// true, and an empty contact key with a parent lacking an address gives false.
        /// </summary>
        private bool AbEntryHasEmail(string contactKey, string parentKey)
        {      
            AbEntryAccess abAccess = m_maxAb.CreateAbEntryAccess(LoginString);
            UdfAccess udfAccess = m_maxAb.CreateUdfAccess(LoginString);

            bool parentHasEmail = false;
            bool contactHasEmail = false;

            
            if (udfAccess.GetBestEmailAddress(MaxData.getEntryByKey(abAccess, parentKey).Key, true, false).Length > 0)
                parentHasEmail = true;

            // The contact lookup is skipped when the contact key is empty. Its entry is read even
            // when the parent already has an address.
            if ( (contactKey != "") && (udfAccess.GetBestEmailAddress(MaxData.getEntryByKey(abAccess, contactKey).Key, true, false).Length > 0) )
                contactHasEmail = true;

            if (!parentHasEmail)
                return contactHasEmail;
            else
                return true;
        }

        // get the values for the option list
        private void SetListItems()
        {
			
            // The values "0" to "3" match the item indexes used by OkButton_Click and by the
            // client ids actionsCbList_0 to actionsCbList_3.
            actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_NOTIFY_USR_EMAIL"), "0"));
            actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_NOTIFY_CASE_OWNER_EMAIL"), "1"));
            actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_NOTIFY_ABOOK_ENTRY_EMAIL"), "2"));
            actionsCbList.Items.Add(new ListItem(m_StrResMgr.GetString(-1, "GEN_CREATE_HOTLIST_FOR_MYSELF"), "3"));
            actionsCbList.SelectedIndex = 0;
        }

        // load the instance variables; should be called by any event handler needing access to those instance variables
		private bool LoadSettings()
		{
			try 
			{
				// Any exception from the login check or the session cast is taken to mean an
				// expired session.
				LoginString = UserAccess.CheckLogin(this);
				m_maxAb = (AddressBookMaster)Session["maxAb"];
			}
			catch 
			{	
				// The opener reads the 'sessionexpired' return value after the window closes.
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return (false);
			}

			// CurrentUser is read after the try block, so a missing user in session surfaces as an
			// exception here.
			CurrentUser = (User) Session["loggedInUser"];
			
			//check rights
			if (!CurrentUser.Rights.CustomerServiceModify.Value)
				SessionVars.AlertAndClose(this, m_StrResMgr.GetString(-1, "MSG_EXP_CS_MODIFY_RIGHT"));

            // Sets the image folder from the portal root name kept in session.
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());
			return true;
		}

		/// <summary>
		/// This method assigns the current case to the record associated with the persisted case key
		/// var , and closes the dialog.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
    		// Guards against a session that expired between page load and the click.
    		if (Session["maxAb"]==null) 
			{
				this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
				return;
			}
            CSCaseAccess csAccess = m_maxAb.CreateCSCaseAccess(LoginString);
            csAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            CSCaseList caseList = null;
            try
            {
                // The case is read again instead of being kept from the first request, so Assign
                // works on current data.
                caseList = csAccess.ReadList("KEY(" + key + ")");
            }
            catch (Exception)
            {
				Response.Write(m_StrResMgr.GetString(-1, "GEN_CS_BAD_KEY") + Server.HtmlEncode(key));
				return;
            }
			
			// Item(0) is used without a count check, unlike Page_Load.
			CSCase csCase = caseList.Item(0);
			bool notifyUser; 
			bool notifyCaseOwner; 
			bool notifyCustomer,createHotlist;
			try
			{
                //Assign the case
				 notifyUser = actionsCbList.Items[0].Selected;
				 notifyCaseOwner = actionsCbList.Items[1].Selected;
				 notifyCustomer= actionsCbList.Items[2].Selected;
                 createHotlist = actionsCbList.Items[3].Selected;

                 // Int32.Parse throws if the status value is not numeric. That exception, like any
                 // other except MxFindObjectException, is shown through the general-error branch.
                 csAccess.Assign(csCase, false, Int32.Parse(status.SelectedValue), assignToList.SelectedValue,
                     NoteText.Text, notifyUser, notifyCaseOwner, notifyCustomer, createHotlist);
			}
			catch (MxFindObjectException)
			{
                // MxFindObjectException is shown as a missing-template alert and the dialog stays
                // open.
                SessionVars.Alert(this, m_StrResMgr.GetString(-1, "MSG_NoTemplateAssigned"));
				return;
			}
			catch (Exception ex)
			{
                Response.Write(m_StrResMgr.GetString(-1, "GEN_CS_GENERAL_EXP") + Server.HtmlEncode(ex.Message));
				return;
			}

            MaxPageKeyManager keyManager = new MaxPageKeyManager(this);
            // Stores the assigned case key in the page key manager under slot 2 before the window
            // closes.
            keyManager.Update(2, csCase.Key);
			
            // Runs only after a successful assignment; closeWindow is a client function of the
            // page.
            this.Page.RegisterStartupScript("",SessionVars.ScriptEnclose("closeWindow();"));
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// Order matters: SetInterfaceStrings must run before Page_Load calls LoadSettings, and the
		/// Click handler is attached here rather than in InitializeComponent.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//User Interface Strings
			SetInterfaceStrings();
			
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			
            // add event handler
            OkButton.Click += OkButton_Click;
            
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
