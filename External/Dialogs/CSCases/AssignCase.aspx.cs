/*
 * Reassigns one customer-service case, found by the "key" query-string value, from a pop-up
 * dialog. Page_Load first calls LoadSettings, which reads the login string, the session's
 * address-book master and the logged-in user, and stops the page unless that user holds the modify
 * right. On the first request it reads the case and fills the labels, the assignee list and the
 * status list, and presets the action checkboxes. On OK it rereads the case by the same key and
 * passes the chosen status, assignee, note and four checkbox flags to Assign, then runs a closing
 * script.
 */
namespace Valraria.External.Dialogs.CSCases {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Web.Security;
    using Valraria.External.StaticClasses;
    using Valraria.Data;
    using RenvaZa;

    public class AssignCase : System.Web.UI.Page, IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentUserKey;
        protected System.Web.UI.WebControls.Label caseNumberLabel;
        protected System.Web.UI.WebControls.Label caseNumberValueLabel;
        protected System.Web.UI.WebControls.Label clientLabel;
        protected System.Web.UI.WebControls.Label clientValueLabel;
        protected System.Web.UI.WebControls.Label contactNameLabel;
        protected System.Web.UI.WebControls.Label contactNameValueLabel;
        protected System.Web.UI.WebControls.Label curAssigneeLabel;
        protected System.Web.UI.WebControls.Label curAssigneeValueLabel;
        protected System.Web.UI.WebControls.Label assignToLabel;
        protected System.Web.UI.WebControls.DropDownList assignToList;
        protected System.Web.UI.WebControls.Label statusLabel;
        protected System.Web.UI.WebControls.DropDownList status;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox NoteText;
        protected System.Web.UI.WebControls.CheckBoxList actionsCbList;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;

        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Taken from session in LoadSettings; every access object on the page is created from it
        /// together with LoginString.
        /// </summary>
        private AddressBookMaster m_maxAb;
        private string LoginString ;
        private User CurrentUser;
        /// <summary>
        /// Set on every request, postbacks included, so OkButton_Click reads the same case that the
        /// first load displayed.
        /// </summary>
        private string key;

        protected void Page_Load(object sender, EventArgs e)
        {
            // When this returns false, a close script or an alert has already been queued, and
            // nothing below runs, not even the key read.
            if (!LoadSettings())
				return;
			key = Request.QueryString["key"];

			// Cancel closes the window on the client only, so no postback reaches the server.
			CancelButton.Attributes.Add("onclick","window.close();");

            if (!IsPostBack)
            {
                CSCaseAccess csAccess = m_maxAb.CreateCSCaseAccess(LoginString);
                csAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
                UserAccess userAccess = m_maxAb.CreateUserAccess(LoginString);

                CSCaseList cscl = null;
                try
                {
                    // The raw key is placed inside a "KEY(...)" filter string; any exception from
                    // reading is reported as a bad key, HTML-encoded before it is written.
                    cscl = csAccess.ReadList("KEY("+key+")");
                }
                catch(Exception)
                {
                    Response.Write("Bad key: " + HttpUtility.HtmlEncode(key));
                    return;
                }
                // Only the first match is used; with no match the labels stay blank and the method
                // returns before the checkbox defaults.
                CSCase cscase = cscl.Count > 0 ? cscl.Item(0) : null;
                if (cscase != null)
                {
                    caseNumberLabel.Text = cscase.CaseNumber.FieldLabel+":";
                    caseNumberValueLabel.Text = cscase.CaseNumber.Value;
                    clientLabel.Text = "Company/Individual:";
                    clientValueLabel.Text = cscase.ParentName.Value;
                    contactNameLabel.Text = "Contact Name:";
                    contactNameValueLabel.Text = cscase.ContactName.Value;
                    curAssigneeLabel.Text = "Currently "+cscase.AssignedTo.FieldLabel+":";
                    curAssigneeValueLabel.Text = MaxData.GetUserDisplayNameByKey(this, userAccess, cscase.AssignedTo.Value);

                    assignToLabel.Text = "Assign To:";
                    OptionList ol = csAccess.ReadCSRepresentativesList();
                    assignToList.DataSource = ol;
                    assignToList.DataValueField = "FieldValue";
                    assignToList.DataTextField = "DisplayValue";
                    assignToList.DataBind();
                    assignToList.Attributes.Add("onchange", "onAssignChange();");

                    string currAssignedCode = cscase.AssignedTo.Value;
                    // The current assignee is removed from the choices. If the current user is
                    // that assignee, the lookup below finds nothing and no item is preselected.
                    ListItem li = assignToList.Items.FindByValue(currAssignedCode);
                    CurrentUserKey.Value = CurrentUser.Key;
                    if(li != null)
                        assignToList.Items.Remove(li);
                    ListItem curUserItem = assignToList.Items.FindByValue(CurrentUser.Key);
                    if(curUserItem != null)
                    {
                        curUserItem.Selected = true;
                        // The element id follows ASP.NET's CheckBoxList naming, so index 3 is the
                        // self-follow-up box; browsers do not post a disabled box, so it reads as
                        // unselected on OK.
                        this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_3').disabled = true;")));
                    }

                    statusLabel.Text = "Status:";
                    OptionList sl = csAccess.ReadStatusOptionListForAssign();
                    status.DataSource = sl;
                    status.DataValueField = "FieldValue";
                    status.DataTextField = "DisplayValue";
                    status.DataBind();
                    // Falls back to the first option when the case's status is not among the
                    // statuses offered for assignment.
                    if(null != status.Items.FindByValue(cscase.Status.ToString()))
                    {
                        status.SelectedValue = cscase.Status.ToString();
                    }
                    else
                    {
                        status.SelectedIndex = 0;
                    }

                    // With no owner or a "Public" owner, the make-owner box is unchecked on the
                    // server and also disabled and unchecked by client script.
                    if(cscase.CaseOwner.Value == "" || cscase.CaseOwner.Value == "Public")
                    {
                        actionsCbList.Items[1].Selected = false;
                        this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true;document.getElementById('actionsCbList_1').checked=false;")));
                    }
                }

                if (cscase == null)
                    return;
                // Notification defaults to checked unless the current user is already the
                // assignee; make-owner defaults to checked unless they already own the case. The
                // second line can re-select item 1 for a public case, and the client script above
                // still unchecks it in the browser.
                actionsCbList.Items[0].Selected = (cscase.AssignedTo.Value == CurrentUser.Key ? false: true);
                actionsCbList.Items[1].Selected = (cscase.CaseOwner.Value == CurrentUser.Key ? false: true);
            }

            // Runs on every request, so Enter triggers OK after postbacks too.
            JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        private bool LoadSettings()
        {
            try
            {
                // Any exception from the login check or the session cast is treated as an expired
                // session; returnValue tells the opener why the dialog closed.
                this.LoginString = UserAccess.CheckLogin(this);
                this.m_maxAb = (AddressBookMaster) Session["maxAb"];
            }
            catch
            {
                Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
                return false;
            }

            this.CurrentUser = (User) Session["loggedInUser"];
            // Users without the customer-service modify right get an alert and the dialog closes.
            if(!this.CurrentUser.Rights.CustomerServiceModify.Value)
            {
                SessionVars.AlertAndClose(this,"You do not have rights to modify cases. Please contact administrator. The dialog will be closed now.");
                return false;
            }

            Images.SetPortalFolderName(Session["PortalRootName"].ToString());

			return true;
		}

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // Repeats the rights check, because the click handler runs after Page_Load and must
            // not act for a user without the right.
            if (this.CurrentUser == null || !this.CurrentUser.Rights.CustomerServiceModify.Value)
                return;
            CSCaseAccess csAccess = m_maxAb.CreateCSCaseAccess(LoginString);
            csAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            CSCaseList cscl = null;
            try
            {
                cscl = csAccess.ReadList("KEY("+key+")");
			}
			catch(Exception)
			{
                Response.Write("Bad key: " + HttpUtility.HtmlEncode(key));
				return;
			}
			// If the case no longer matches the key, the click does nothing and the dialog stays
			// open.
			if (cscl.Count == 0)
				return;
			CSCase cscase = cscl.Item(0);
			try
			{
                // Checkbox indexes are positional: 0 notify, 1 make owner, 2 related cases, 3 self
                // follow-up. Reordering the items in the markup changes what each flag means.
                bool sendEmailNot       = actionsCbList.Items[0].Selected;
                bool makeCaseOwner      = actionsCbList.Items[1].Selected;
                bool assignRelatedCases = actionsCbList.Items[2].Selected; 
                bool assignSelfForFollowup = actionsCbList.Items[3].Selected;

				// A non-numeric status value makes int.Parse throw, which the general handler
				// below reports.
				csAccess.Assign(cscase,false,int.Parse(status.SelectedValue),assignToList.SelectedValue,NoteText.Text,sendEmailNot,makeCaseOwner,assignRelatedCases,assignSelfForFollowup); 
			}
			catch (MxFindObjectException)
			{
				// A missing-object error is shown as the localized MSG_NoTemplateAssigned alert,
				// and the dialog stays open.
				SessionVars.Alert(this,((StrResourceMgr)Session[ "StringResourceManager" ]).GetString( -1, "MSG_NoTemplateAssigned" ));
				return;
			}
			catch (Exception ex)
			{
				Response.Write("Exception: " + ex.Message);
				return;
			}
            // Reached only when Assign succeeded; every failure path returned earlier.
            this.Page.RegisterStartupScript("",SessionVars.ScriptEnclose("closeWindow();"));
		}

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			// The handler is attached during Init, before postback events are raised, so a click
			// from the previous request is delivered to it.
			OkButton.Click += new System.EventHandler(this.OkButton_Click);
			base.OnInit(e);
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		} 
    }
}
