/*
 * Lets a user whose database admin credentials are in session either create a new address book
 * database or employ an existing one, then initialize it. The Save path checks the requested name,
 * may detour through a Yes/No message view, and then calls CreateAddressBook. That method runs in
 * two phases: create or employ, then initialize. If initialization needs an address book login,
 * the login view's OK handler repeats the initialization with the entered credentials. The views
 * share state through the MultiView mtvDBMgr and the hidden fields hdfCmdArg01-04 and hdfDBMMsg*.
 * Every successful finish or cancel clears the session and redirects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RenvaZa
{
    public partial class DBMgrEx : System.Web.UI.Page
    {
        /// <summary>
        /// Loaded from the session entry StringResourceManager at the start of every request; holds
        /// null if that entry is missing.
        /// </summary>
        private StrResourceMgr m_StrResMgr;

        /// <summary>
        /// Typed accessor for the request's profile; the cast throws InvalidCastException if the
        /// context profile is of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Typed accessor exposing the running application instance as the site's global_asax
        /// class.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Applies texts to the labels and other output assets; for localization purpose and
        /// for better extendability (e.g. future functionalities; no need to modify the core
        /// html source since we automatically retrieve texts from string catalog).
        /// </summary>
        private void SetInterfaceStrings()
        {
            // The page title comes from the Internal resource set, while every other text below
            // comes from the RenvaZa set.
            pageTitle.Text = Resources.Internal.GEN_PORTAL_PAGE_TITLE;

            btnDBMNewSave.Text = Resources.RenvaZa.GEN_BTN_SAVE;
            btnDBMNewCancel.Text = Resources.RenvaZa.GEN_BTN_CANCEL;
            lblDBNewHeading.Text = Resources.RenvaZa.FLD_DBM_ADD_NEW_AB;
            Label4.Text = Resources.RenvaZa.FLD_DBM_AB_NAME;
            Label11.Text = Resources.RenvaZa.FLD_DBM_DB_NAME;
            Label12.Text = Resources.RenvaZa.FLD_DBM_DB_COLLATION;
            rdDBMNewCreate.Text = Resources.RenvaZa.FLD_DBM_CREATE_MAX_DB;
            rdDBMNewEmploy.Text = Resources.RenvaZa.FLD_DBM_EMPLOY_EXISTING_MAX_DB;
            btnDBMLoginABOK.Text = Resources.RenvaZa.GEN_BTN_OK;
            btnDBMLoginABCancel.Text = Resources.RenvaZa.GEN_BTN_CANCEL;
            Label1.Text = Resources.RenvaZa.GEN_DBM_LOGIN_AB;
            Label13.Text = Resources.RenvaZa.FLD_LOGIN_AB;
            Label14.Text = Resources.RenvaZa.FLD_LOGIN_USERID;
            Label15.Text = Resources.RenvaZa.FLD_LOGIN_PSWD;
            btnDBMMsgOK.Text = Resources.RenvaZa.GEN_BTN_OK;
            btnDBMMsgCancel.Text = Resources.RenvaZa.GEN_BTN_CANCEL;

            // Validator messages are set again on each request, postbacks included, so they follow
            // the current UI culture like the labels above.
            vrfDBMNewABName.ErrorMessage = Resources.RenvaZa.MSG_INVALID_AB_NAME;
            vrfDBMNewDbName.ErrorMessage = Resources.RenvaZa.MSG_INVALID_DB_NAME;
            revDBMNewDbName.ErrorMessage = Resources.RenvaZa.MSG_INVALID_DB_NAME;
            vrfDBMNewCol.ErrorMessage = Resources.RenvaZa.MSG_INVALID_AB_NAME;
            vrfLoginABId.ErrorMessage = Resources.RenvaZa.MSG_INVALID_USERID;
            vrfLoginABPwd.ErrorMessage = Resources.RenvaZa.MSG_INVALID_PSWD;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before the credential check below.
            m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

            // Apply text strings to the page
            SetInterfaceStrings();

            // If 'DBAdminUser' and 'DBAdminPwd' not found, cancel command
            if (Session["DBAdminUser"] == null || Session["DBAdminPwd"] == null) GeneralCancelCmd();

            // Lists are bound only on the first request; rebinding on a postback would replace the
            // posted drop-down selections before the click handlers read them.
            if (!IsPostBack)
            {
                InitPage_DBMLoginAB();
                InitPage_DBMMessage();
                InitPage_DBMNew();
            }
        }

        #region Create or Employ an Address Book

        /// <summary>
        /// Fills both drop-downs and sets the initial Create/Employ state. The existing-database
        /// list is built from the second collection returned by GetDBList, not the first.
        /// </summary>
        private void InitPage_DBMNew()
        {
            // List addressbook DBs
            System.Collections.Specialized.StringCollection scDbName = null,
                scDbClass = null;
            // Both collections are outputs via ref and start as null; if the call leaves scDbClass
            // null, the foreach below throws NullReferenceException.
            global::Valraria.Data.AddressBookMaster.GetDBList("", Session["DBAdminUser"].ToString(), Session["DBAdminPwd"].ToString(), ref scDbName, ref scDbClass);

            // The entries are copied into an ArrayList because StringCollection has no Sort
            // method; the default comparer orders "beta","Alpha" as "Alpha","beta".
            System.Collections.ArrayList alExistingComboList = new System.Collections.ArrayList();
            foreach (string s in scDbClass)
                    alExistingComboList.Add(s);
            alExistingComboList.Sort();

            // Initialize Address Book controls
            ddlDBMNewAddrBook.DataSource = alExistingComboList;
            ddlDBMNewAddrBook.DataBind();
            // CreateAddressBook later reads the selected collation's display text, not its value.
            ddlDBMNewDbCollations.DataSource = global::Valraria.Data.AddressBookMaster.GetSupportedDBCollations();
            ddlDBMNewDbCollations.DataBind();

            // Enable or disable the Employ AB controls
            rdDBMNewCreateEmploy_CheckedChanged(rdDBMNewCreate, EventArgs.Empty);

            // If Employee does not support multiple AB, force Create DB option
			if (global::Valraria.Employee.Editions.getEdition(Session) == global::Valraria.Employee.Editions.eEditions.BUSINESS)
				rdDBMNewEmploy.Visible = false;

            // Focus starts on the address book name box, the first field in both modes.
            this.SetFocus(txtDBMNewName);
        }

        /// <summary>
        /// Shared by both radio buttons; it ignores sender and reads only rdDBMNewCreate.Checked,
        /// which is why InitPage_DBMNew can call it directly. In Create mode the user types the
        /// database name; in Employ mode it comes from the drop-down.
        /// </summary>
        protected void rdDBMNewCreateEmploy_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdDBMNewCreate.Checked)
            {
                txtDBMNewDbName.Visible = true;
                ddlDBMNewAddrBook.Visible = false;
            }
            else
            {
                txtDBMNewDbName.Visible = false;
                ddlDBMNewAddrBook.Visible = true;
                // The chained assignment gives both boxes the selected database, e.g. "Sales"
                // fills both with "Sales"; with an empty list SelectedValue is "" and both boxes
                // clear.
                txtDBMNewName.Text = txtDBMNewDbName.Text = ddlDBMNewAddrBook.SelectedValue;
            }
        }

        /// <summary>
        /// Keeps both text boxes in step with the drop-down; SelectedIndex -1 means nothing is
        /// selected, so both are blanked.
        /// </summary>
        protected void ddlDBMNewAddrBook_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If the currently selected Address Book entry is indecent, empty the text fields
            if (ddlDBMNewAddrBook.SelectedIndex == -1)
                txtDBMNewName.Text = txtDBMNewDbName.Text = "";
            else
                txtDBMNewName.Text = txtDBMNewDbName.Text = ddlDBMNewAddrBook.SelectedValue;
        }

        /// <summary>
        /// Only Create mode gets the name checks; Employ mode goes straight to CreateAddressBook.
        /// Both checks compare names case-insensitively through StringCollectionContains.
        /// </summary>
        protected void btnDBMNewSave_Click(object sender, System.EventArgs e)
        {
            // No need to check for validation in this text since validation controls do so for us
            string adminUser = Session["DBAdminUser"].ToString(),
                adminPwd = Session["DBAdminPwd"].ToString();
            // Stays false both when the name is rejected and when the confirmation view is shown;
            // in the second case btnDBMMsgOK_Click runs CreateAddressBook later.
            bool passedTest = false;

            // If this is creating a new address book, first check for the following:
            // 1) Check if the new database name is same as the System's; if so, break
            // 2) Check if the new database name exists in the server; if so, await for user acknowledgement
            if (rdDBMNewCreate.Checked)
            {
                // List Address Book databases and dynamitc link libraries of Valraria administrator
                System.Collections.Specialized.StringCollection scDbNames = null,
                    scDynLinkLibNames = null;
                // A name found in the first collection is refused outright; a name found in the
                // second only asks for confirmation.
                global::Valraria.Data.AddressBookMaster.GetDBList(null, adminUser, adminPwd, ref scDbNames, ref scDynLinkLibNames);

                // 1)
                if (StringCollectionContains(scDbNames, txtDBMNewDbName.Text))
                {
                    // Marking the custom validator invalid makes the page invalid, so the message
                    // is shown on the form and nothing is created.
                    vcmDBMNewExtra.IsValid = false;
                    vcmDBMNewExtra.ErrorMessage = string.Format("The requested database name '{0}' is the system database.", HttpUtility.HtmlEncode(txtDBMNewDbName.Text));
                }
                // 2)
                else if (StringCollectionContains(scDynLinkLibNames, txtDBMNewDbName.Text))
                {
                    // The caller ID and task "CreateAddrBook" are stored in hidden fields, and
                    // btnDBMMsgOK_Click matches both strings to resume. The text is passed
                    // unencoded because ShowMessagePage encodes it.
                    ShowMessagePage(vueNewAB.ID, "CreateAddrBook", string.Format("The database '{0}' already exists. It may contain important data. A good backup is always recommended. Do you really want to replace this one with a new Valraria database?", txtDBMNewDbName.Text), MessagePageType.YesNo);
                }
                // 3) Otherwise
                else
                {
                    passedTest = true;
                }
            }
            else passedTest = true;

            // A confirmed overwrite reaches CreateAddressBook without repeating the checks above.
            if (passedTest) CreateAddressBook();
        }

        /// <summary>
        /// Phase one creates or employs the database and stores its arguments in hidden fields;
        /// phase two initializes it. Full success clears the session and redirects. A login failure
        /// in phase two shows the login view, which reuses those hidden fields.
        /// </summary>
        private void CreateAddressBook()
        {
            string adminUser = Session["DBAdminUser"].ToString(),
                adminPwd = Session["DBAdminPwd"].ToString(),
                dbCollation;
            // The session value must read exactly "True" (case-sensitive) to select the Auth
            // variants; "true" or "False" selects the variants that pass adminUser and adminPwd.
            bool authentication = Session["DBAdminAuth"].ToString() == bool.TrueString;

            dbCollation = (ddlDBMNewDbCollations.SelectedItem).Text;

            bool proceed = false;
            // Kept in a local for phase two and also copied to hdfCmdArg01, so the login view can
            // repeat initialization on a later postback.
            string settingsXml = "";
            try
            {
                if (rdDBMNewCreate.Checked)
                {
                    if (authentication)
                    {
                        System.Diagnostics.Debug.WriteLine("CreateAddressBookDBAuth starting...");
                        // The Auth variant takes no admin credentials; the third argument is null
                        // in every create and employ call here.
                        settingsXml = global::Valraria.Data.AddressBookMaster.CreateAddressBookDBAuth(txtDBMNewName.Text, txtDBMNewDbName.Text, null, dbCollation);
                        System.Diagnostics.Debug.WriteLine("CreateAddressBookDBAuth succeeded.");
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine("CreateAddressBookDB starting...");
                        settingsXml = global::Valraria.Data.AddressBookMaster.CreateAddressBookDB(txtDBMNewName.Text, txtDBMNewDbName.Text, null, dbCollation, adminUser, adminPwd);
                        System.Diagnostics.Debug.WriteLine(string.Format("CreateAddressBookDB ({0}) succeeded.", adminUser));
                    }

                    // Hidden field 01 holds the settings XML, 02 the database name, 03 "0" for
                    // create or "1" for employ, and 04 the address book name. The task ID
                    // overwrites any earlier "CreateAddrBook", so a later OK on the message view
                    // will not rerun creation.
                    hdfCmdArg01.Value = settingsXml;
                    hdfCmdArg02.Value = txtDBMNewDbName.Text;
                    hdfCmdArg03.Value = "0";
                    hdfCmdArg04.Value = txtDBMNewName.Text;
                    hdfDBMMsgTaskID.Value = "ResetAddrBook";
                    proceed = true;
                }
                else
                {
                    if (authentication)
                    {
                        settingsXml = global::Valraria.Data.AddressBookMaster.EmployAddressBookDBAuth(txtDBMNewName.Text, ddlDBMNewAddrBook.SelectedItem.Text, null);
                    }
                    else
                    {
                        settingsXml = global::Valraria.Data.AddressBookMaster.EmployAddressBookDB(txtDBMNewName.Text, ddlDBMNewAddrBook.SelectedItem.Text, null, adminUser, adminPwd);
                    }

                    hdfCmdArg01.Value = settingsXml;
                    hdfCmdArg02.Value = ddlDBMNewAddrBook.SelectedItem.Text;
                    // "1" here makes bIsUpgrade true in both initialization paths, e.g. Employ
                    // mode initializes with bIsUpgrade = true.
                    hdfCmdArg03.Value = "1";
                    hdfCmdArg04.Value = txtDBMNewName.Text;
                    hdfDBMMsgTaskID.Value = "ResetAddrBook";
                    proceed = true;
                }
            }
            catch (global::Valraria.Data.MxCheckLoginDbException ex1)
            {
                // Handlers run from most to least specific; each marks vcmDBMNewExtra invalid and
                // leaves proceed false, so phase two is skipped and the user stays on the form.
                vcmDBMNewExtra.IsValid = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("The existing database '{0}' is not a Valraria database, so this database cannot be employed.", ddlDBMNewAddrBook.SelectedItem.Text);
                System.Diagnostics.Debug.WriteLine(ex1.Source + " (MxCheckLoginDbException) : " + ex1.Message);
            }
            catch (global::Valraria.Data.MxEmployDbException exEmploy)
            {
                vcmDBMNewExtra.IsValid = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("Internal error, cannot employ '{0}' database.", ddlDBMNewAddrBook.SelectedItem.Text);
                System.Diagnostics.Debug.WriteLine(exEmploy.Source + " (MxEmployDbException) : " + exEmploy.Message);
            }
            catch (global::Valraria.Data.MxRemoveDbException exRemove)
            {
                vcmDBMNewExtra.IsValid = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("Cannot remove the existing database '{0}', check if the database is currently in use.", HttpUtility.HtmlEncode(txtDBMNewDbName.Text));
                System.Diagnostics.Debug.WriteLine(exRemove.Source + " (MxRemoveDbException) : " + exRemove.Message);
            }
            catch (global::Valraria.Data.MxCreateDbException exCreate)
            {
                vcmDBMNewExtra.IsValid = false;
                vcmDBMNewExtra.ErrorMessage = string.Format("Cannot create Valraria database '{0}'.", HttpUtility.HtmlEncode(txtDBMNewDbName.Text));
                System.Diagnostics.Debug.WriteLine(exCreate.Source + " (MxCreateDbException) : " + exCreate.Message);
            }
            catch (Exception ex2)
            {
                vcmDBMNewExtra.IsValid = false;
                // Any other error is shown with its own message, HTML-encoded.
                vcmDBMNewExtra.ErrorMessage = HttpUtility.HtmlEncode(ex2.Message);
                System.Diagnostics.Debug.WriteLine(ex2.Source + " (Exception) : " + ex2.Message);
            }

            // Phase two runs only if phase one returned without an exception.
            if (proceed)
            {
                // Reset proceed status
                proceed = false;

                try
                {
                    // Reads back the value written above in the same request.
                    bool bIsUpgrade = (hdfCmdArg03.Value == "1") ? true : false;

                    if (authentication)
                    {
                        System.Diagnostics.Debug.WriteLine("InitializeAddressBookAuth staring...");
                        // The argument order is settings XML, address book name (field 04), then
                        // database name (field 02).
                        global::Valraria.Data.AddressBookMaster.InitializeAddressBookAuth(settingsXml, hdfCmdArg04.Value, hdfCmdArg02.Value, null, null, null, bIsUpgrade);
                        System.Diagnostics.Debug.WriteLine("InitializeAddressBookAuth succeeded.");
                    }
                    else
                    {
                        System.Diagnostics.Debug.WriteLine("InitializeAddressBook starting...");
                        global::Valraria.Data.AddressBookMaster.InitializeAddressBook(settingsXml, hdfCmdArg04.Value, hdfCmdArg02.Value, null, adminUser, adminPwd, bIsUpgrade);
                        System.Diagnostics.Debug.WriteLine("InitializeAddressBook succeeded.");
                    }

                    proceed = true;
                }
                catch (global::Valraria.Data.MxCheckLoginDbException ex1)
                {
                    System.Diagnostics.Debug.WriteLine(ex1.Source + " (MxCheckLoginDbException) : " + ex1.Message);
                    // These two exceptions show no error. They switch to the login view with the
                    // name filled in, and proceed stays false, so the session and hidden fields
                    // survive for btnDBMLoginABOK_Click.
                    txtDBMLoginABName.Text = txtDBMNewName.Text;
                    mtvDBMgr.SetActiveView(vueLoginAB);
                }
                catch (global::Valraria.Data.MxLoginWithoutAdminException ex2)
                {
                    System.Diagnostics.Debug.WriteLine(ex2.Source + " (MxLoginWithoutAdminException) : " + ex2.Message);
                    txtDBMLoginABName.Text = txtDBMNewName.Text;
                    mtvDBMgr.SetActiveView(vueLoginAB);
                }
                catch (Exception ex3)
                {
                    // Other initialization errors keep the user on the form with the encoded
                    // message.
                    vcmDBMNewExtra.IsValid = false;
                    vcmDBMNewExtra.ErrorMessage = HttpUtility.HtmlEncode(ex3.Message);
                    System.Diagnostics.Debug.WriteLine(ex3.Source + " (Exception) : " + ex3.Message);
                }
            }
            // Only a run where both phases succeed reaches GeneralCancelCmd.
            if (proceed)
            {
                GeneralCancelCmd();
            }

        }

        /// <summary>
        /// Cancel discards everything by clearing the session and leaving the page.
        /// </summary>
        protected void btnDBMNewCancel_Click(object sender, System.EventArgs e)
        {
            GeneralCancelCmd();
        }

		#endregion

        #region AB Login

        /// <summary>
        /// Nothing to prepare; CreateAddressBook fills the login view's name before showing it.
        /// </summary>
        private void InitPage_DBMLoginAB()
        {
        }

        /// <summary>
        /// Resumes phase two of CreateAddressBook using the hidden fields it stored, always through
        /// the non-Auth InitializeAddressBook with the entered credentials.
        /// </summary>
        protected void btnDBMLoginABOK_Click(object sender, System.EventArgs e)
        {
            string settingsXml = hdfCmdArg01.Value,
                endUser = hdfCmdArg02.Value,
                Server4 = hdfCmdArg04.Value;
            bool bIsUpgrade = (hdfCmdArg03.Value == "1") ? true : false;

            try
            {
                // The password is upper-cased before it is passed, e.g. "secret" is sent as
                // "SECRET".
                global::Valraria.Data.AddressBookMaster.InitializeAddressBook(settingsXml, Server4, endUser, null, txtDBMLoginABUserID.Text, txtDBMLoginABPwd.Text.ToUpper(), bIsUpgrade);
                GeneralCancelCmd();
            }
            catch (global::Valraria.Data.MxLoginBySAException lbsaEx)
            {
                // The three known login failures keep the user on the login view with a message on
                // vcmDBMLoginABExtra.
                System.Diagnostics.Debug.WriteLine(lbsaEx.Source + ": " + lbsaEx.Message);
                vcmDBMLoginABExtra.IsValid = false;
                vcmDBMLoginABExtra.ErrorMessage = "SA can only logon as an/the Database Administrator.";
            }
            catch (global::Valraria.Data.MxCheckLoginDbException cldEx)
            {
                System.Diagnostics.Debug.WriteLine(cldEx.Source + ": " + cldEx.Message);
                vcmDBMLoginABExtra.IsValid = false;
                vcmDBMLoginABExtra.ErrorMessage = string.Format("Failed to logon to the Address Book due to an invalid User ID and/or password.");
            }
            catch (global::Valraria.Data.MxLoginWithoutAdminException lwaEx)
            {
                System.Diagnostics.Debug.WriteLine(lwaEx.Source + ": " + lwaEx.Message);
                vcmDBMLoginABExtra.IsValid = false;
                vcmDBMLoginABExtra.ErrorMessage = string.Format("{0} cannot logon as an/the Valraria Administrator.", HttpUtility.HtmlEncode(txtDBMLoginABUserID.Text));
            }
            catch (Exception ex)
            {
                // Any other failure returns to the new address book view and reports there.
                System.Diagnostics.Debug.WriteLine(ex.Source + ": " + ex.Message);
                mtvDBMgr.SetActiveView(vueNewAB);
                vcmDBMNewExtra.IsValid = false;
                vcmDBMNewExtra.ErrorMessage = HttpUtility.HtmlEncode(ex.Message);
            }
        }

        /// <summary>
        /// Cancelling the login abandons initialization and clears the session.
        /// </summary>
        protected void btnDBMLoginABCancel_Click(object sender, System.EventArgs e)
        {
            GeneralCancelCmd();
        }

		#endregion

        #region Message Page

        /// <summary>
        /// Nothing to prepare; ShowMessagePage sets every field the view uses.
        /// </summary>
        private void InitPage_DBMMessage()
        {
        }

        /// <summary>
        /// Show the Message Page according to the given message page type
        /// </summary>
        private void ShowMessagePage(string callerID, string taskID, string text, MessagePageType type)
        {
            // The text is encoded here, so callers pass plain text.
            lblDBMMsg.Text = HttpUtility.HtmlEncode(text);

            switch (type)
            {
                // These fixed English captions replace the resource texts for this response only;
                // SetInterfaceStrings restores them on the next request.
                case MessagePageType.Ok:
                    btnDBMMsgOK.Text = "OK";
                    btnDBMMsgOK.Visible = true;
                    btnDBMMsgCancel.Visible = false;
                    break;
                case MessagePageType.OkCancel:
                    btnDBMMsgOK.Text = "OK";
                    btnDBMMsgCancel.Text = "Cancel";
                    btnDBMMsgOK.Visible = true;
                    btnDBMMsgCancel.Visible = true;
                    break;
                case MessagePageType.YesNo:
                    btnDBMMsgOK.Text = "Yes";
                    btnDBMMsgCancel.Text = "No";
                    btnDBMMsgOK.Visible = true;
                    btnDBMMsgCancel.Visible = true;
                    break;
                // An unknown type leaves both buttons as they were.
                default:
                    break;
            }

            // Type, caller and task are saved in hidden fields so the OK and Cancel handlers on
            // the next postback know where to return and what to resume.
            hdfDBMMsgType.Value = type.ToString();
            hdfDBMMsgCallerID.Value = callerID;
            hdfDBMMsgTaskID.Value = taskID;

            mtvDBMgr.SetActiveView(vueMessage);
        }

        /// <summary>
        /// Acts only when the caller was the new address book view; it returns there and reruns
        /// CreateAddressBook only for task "CreateAddrBook".
        /// </summary>
        protected void btnDBMMsgOK_Click(object sender, System.EventArgs e)
        {
            if (vueNewAB.ID == hdfDBMMsgCallerID.Value)
            {
                mtvDBMgr.SetActiveView(vueNewAB);

                if (hdfDBMMsgTaskID.Value == "CreateAddrBook") CreateAddressBook();
            }
        }

        /// <summary>
        /// "No" returns to the form without creating anything.
        /// </summary>
        protected void btnDBMMsgCancel_Click(object sender, System.EventArgs e)
        {
            if (hdfDBMMsgCallerID.Value == vueNewAB.ID)
            {
                mtvDBMgr.SetActiveView(vueNewAB);
            }
        }

		#endregion

        #region Cancel Operation

        /// <summary>
        /// Clears all session data, including the admin credentials, then leaves the page; in
        /// Page_Load this stops the request when credentials are missing.
        /// </summary>
        private void GeneralCancelCmd()
        {
            Session.Clear();
            Response.Redirect("../Default.aspx");
        }

        /// <summary>
        /// Comparison is case-insensitive via ToUpper, e.g. "master" matches "MASTER"; an empty
        /// collection returns false.
        /// </summary>
        private bool StringCollectionContains(global::System.Collections.Specialized.StringCollection sc, string item)
        {
            foreach (string s in sc)
                if (s.ToUpper() == item.ToUpper()) return true;
            return false;
        }

		#endregion
    }
}
