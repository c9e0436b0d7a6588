/*
 * An ASP.NET dialog page that escalates a customer service case to another manager. Every request
 * checks the login, takes the address book from session, rejects users without case-modify rights,
 * and reads the case named by the "key" query string. On first display it fills the labels, a
 * manager list without the current assignee, the action checkboxes and the status list. OK passes
 * the chosen status, manager, note and four checkbox flags to the case access object's Assign
 * call, then closes the window with return value "1". LoadSettings must run before LoadCase, which
 * uses the login string and address book it sets.
 */
namespace Valraria.External.Dialogs.CSCases
{
    using System;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    using Valraria.Data;
    using Valraria.External.StaticClasses;

    public partial class EscalateCase : System.Web.UI.Page
    {
        #region Control Declarations
        protected System.Web.UI.HtmlControls.HtmlInputHidden CurrentUserKey;
        protected System.Web.UI.WebControls.Label caseNumber;
        protected System.Web.UI.WebControls.Label clientName;
        protected System.Web.UI.WebControls.Label contactName;
        protected System.Web.UI.WebControls.Label assignedTo;
        protected System.Web.UI.WebControls.DropDownList escalateTo;
        protected System.Web.UI.WebControls.DropDownList status;
        protected System.Web.UI.WebControls.TextBox noteText;
        protected System.Web.UI.WebControls.CheckBoxList actionsCbList;
        protected System.Web.UI.WebControls.Button OkButton;
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        private User CurrentUser;
        private string LoginString;
        #region IndexKeys

        private string key;
        private AddressBookMaster abMaster;
        private CSCaseAccess cscAccess;
        protected new DefaultProfile Profile
        {
            get
            {
                return this.Context.Profile as DefaultProfile;
            }
        }
        private UserAccess uAccess;
        private CSCase currentCase;
        #endregion
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance as ASP.global_asax;
            }
        }
        #endregion Control Declarations

        #region Event Handlers
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // LoadCase and PopulateForm also run on postback, so cscAccess and currentCase are set
            // again before OkButton_Click uses them.
            if (LoadSettings())
            {
                this.LoadCase();
                this.PopulateForm();
            }

            // The default button is set even when settings failed to load.
            JavaScript.SetDefaultButton(this, OkButton.ID);
        }

        private bool LoadSettings()
        {
            // A failed login check or session cast is treated as an expired session: the opener
            // receives 'sessionexpired' and the window closes.
            try
            {
                LoginString = UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster)Session["maxAb"];
            }
            catch
            {
                this.Page.RegisterStartupScript("SessionExpired", SessionVars.ScriptEnclose("window.returnValue='sessionexpired'; window.close();"));
                return false;
            }
            CurrentUser = (User)Session["loggedInUser"];

            CancelButton.Attributes.Add("onclick", "window.close();");
            Images.SetPortalFolderName(Session["PortalRootName"].ToString());

            // Users without the modify right get an alert, the dialog closes, and no case is read.
            if (!CurrentUser.Rights.CustomerServiceModify.Value)
            {
                SessionVars.AlertAndClose(this, "You do not have rights to modify cases. Please contact administrator. The dialog will be closed now.");
                return false;
            }
            return true;
        }

        private void LoadCase()
        {
            key = Request.QueryString["key"];
            // A missing key throws rather than reading an unfiltered list.
            if (key == null)
                throw new Exception("CS Case key is missing");
            cscAccess = abMaster.CreateCSCaseAccess(LoginString);
            cscAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            uAccess = abMaster.CreateUserAccess(LoginString);

            // The filter is built from the raw key, e.g. key 42 gives "KEY(42)"; only the first
            // match is used.
            CSCaseList cList = cscAccess.ReadList(String.Format("KEY({0})", key));
            CurrentUserKey.Value = CurrentUser.Key;
            if (cList.Count > 0)
                currentCase = cList.Item(0);
            else
                throw new Exception(String.Format("Can't find a case by the given key: {0}", key));
        }

        private void PopulateForm()
        {
            // Initial values are set only on the first request, so selections made before a
            // postback are not overwritten.
            if (!IsPostBack)
            {
                caseNumber.Text = currentCase.CaseNumber.Value;
                clientName.Text = currentCase.ParentName.Value;
                contactName.Text = currentCase.ContactName.Value;
                assignedTo.Text = MaxData.GetUserDisplayNameByKey(this, uAccess, currentCase.AssignedTo.Value);

                OptionList escalationManagerList = cscAccess.ReadCSManagersList();
                escalateTo.DataSource = escalationManagerList;
                escalateTo.DataValueField = "FieldValue";
                escalateTo.DataTextField = "DisplayValue";
                escalateTo.DataBind();
                escalateTo.Attributes.Add("onchange", "onEscalateToChange();");

                // The manager the case is already assigned to is removed, so it cannot be picked
                // as the escalation target.
                ListItem myItem = escalateTo.Items.FindByValue(currentCase.AssignedTo.Value);
                if (myItem != null)
                {
                    escalateTo.Items.Remove(myItem);
                }

                // The first two checkboxes start checked when the assignee, or the owner, is
                // someone other than the current user. Their indexes must match the ones read in
                // OkButton_Click.
                actionsCbList.Items[0].Selected = (currentCase.AssignedTo.Value != this.CurrentUser.Key);
                actionsCbList.Items[1].Selected = (currentCase.CaseOwner.Value != this.CurrentUser.Key);

                OptionList statusOptionList = cscAccess.ReadStatusOptionListForEscalate();
                status.DataSource = statusOptionList;
                status.DataValueField = "FieldValue";
                status.DataTextField = "DisplayValue";
                status.DataBind();

                // If the case's current status is not among the escalation options, the first
                // option is selected instead.
                if (null != status.Items.FindByValue(currentCase.Status.ToString()))
                {
                    status.SelectedValue = currentCase.Status.ToString();
                }
                else
                {
                    status.SelectedIndex = 0;
                }
            }
            // This runs on every request, so when the owner is empty or "Public" the owner
            // checkbox stays cleared and disabled after postbacks too.
            if (currentCase.CaseOwner.Value == "" || currentCase.CaseOwner.Value == "Public")
            {
                actionsCbList.Items[1].Selected = false;
                // The script targets the rendered client id of the second checkbox item.
                this.Page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("document.getElementById('actionsCbList_1').disabled = true;")));
            }
        }
        #endregion Event Handlers

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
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

        protected void OkButton_Click(object sender, EventArgs e)
        {
            // These are null when LoadSettings failed, and then the click does nothing.
            if (cscAccess == null || currentCase == null)
                return;
            try
            {
                var sendEscInfoClient = actionsCbList.Items[0].Selected;
                var sendEscInfoOwner = actionsCbList.Items[1].Selected;
                var addSummary = actionsCbList.Items[2].Selected;
                var copyManager = actionsCbList.Items[3].Selected;
                // Int32.Parse throws on an empty or non-numeric value; the catch below handles it.
                int status = Int32.Parse(this.status.SelectedValue);
                cscAccess.Assign(currentCase, true, status, escalateTo.SelectedValue, noteText.Text, sendEscInfoClient, sendEscInfoOwner, addSummary, copyManager); ;
                // The opener can read "1" as the sign that the escalation was saved.
                this.RegisterStartupScript("closeWnd", SessionVars.ScriptEnclose("window.returnValue=\"1\"; window.close(); "));
            }
            catch (Exception ex)
            {
                // On failure the message is written into the response and the dialog stays open.
                Response.Write(String.Format("Exception: {0}", ex.Message));
            }
        }
    }
}
