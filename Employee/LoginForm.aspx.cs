/*
 * Drives the employee portal's login page. On first display it applies the trial gate, fills the
 * address book and start-page lists from configuration, cookies and the address book list, and
 * abandons any existing session; on postback it authenticates and then builds the session the
 * portal needs. Three panels share the page (the normal login, a forced password change and an NT
 * credential prompt), and which one shows depends on tokens that LoginPortal's exception handlers
 * leave in Session. A successful login runs LoginPortal, then EnvironmentSetup (user, preferences,
 * cookies and the target page in RedirectToUrl), then LoadAllEmailSettings, then RedirectToPortal,
 * and each step reads state (abMaster, LoginString, oUser, oCfgAcc) that the earlier one set.
 * Localized text comes from the StrResourceMgr that OnInit takes from Session before Page_Load
 * runs.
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
using RenvaZa;
using Valraria.Data;
using Valraria.Employee.Comparers;
using System.Threading;
using System.Configuration;
using Valraria.License;

namespace Valraria.Employee
{
    /// <summary>
    /// Login control.
    /// </summary>
	public class LoginForm : System.Web.UI.Page
	{
        #region Member variables
		protected System.Web.UI.WebControls.Image logoImage;
		/// <summary>
		/// Each item's value is a one-letter prefix followed by the address book key: W when the
		/// address book uses NT authentication and S otherwise. LoginPortal strips the prefix
		/// before use.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList cmbAbList;
		/// <summary>
		/// Shown in place of the dropdown when a preset address book name matched, and holds that
		/// address book's display name.
		/// </summary>
		protected System.Web.UI.WebControls.Label txtAbHardcode;
        /// <summary>
        /// Holds only the W or S prefix of the matched preset address book's key.
        /// </summary>
        protected System.Web.UI.WebControls.Label ntAbHardCode;
		protected System.Web.UI.WebControls.TextBox LoginName;
		protected System.Web.UI.WebControls.TextBox LoginPassword;
		protected System.Web.UI.WebControls.CheckBox cbRememberMe;
		/// <summary>
		/// Item 0 is the last-visited entry with an empty value. EnterThePortal treats index 0 as
		/// "use the last visited page cookie" and any other index as a path under the application.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList GoToPage;

		/// <summary>
		/// Localized labels filled by SetInterfaceStrings during OnInit, so they are set before
		/// Page_Load runs.
		/// </summary>
		protected String interfaceStringTitle = "";
		protected String interfaceStringLogging = "";
		protected String interfaceStringLogIn = "";
		protected String interfaceStringUserID = "";
		protected String interfaceStringPswd = "";
		protected String interfaceStringPswdExpired = "";
		protected String interfaceStringCreateNewPswd = "";
		protected String interfaceStringNewPswd = "";
		protected String interfaceStringConfirmPswd = "";
		protected String interfaceStringRememberMe = "";

		/// <summary>
		/// Login button; DisplayLoginScreen may attach the subscription expiry alert to it,
		/// DisablePortal hides it, and forced address book mode disables it when no preset matched.
		/// </summary>
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label ErrorLabel;

		/// <summary>
		/// Stays "true" when the Enabled app setting is absent; CheckEnabled treats only "FALSE",
		/// in any letter case, as disabled.
		/// </summary>
		String						sEnabledValue = "true";
		StrResourceMgr				m_StrResMgr;
        /// <summary>
        /// Set by LoginPortal for the chosen address book, or replaced during the forced password
        /// change. EnvironmentSetup, LoadPreferences and RedirectToPortal read it afterward.
        /// </summary>
        Valraria.Data.AddressBookMaster abMaster = null;
        GlobalAccess				globAccess = null;
        /// <summary>
        /// The logged-in user, read by EnvironmentSetup. LoadPreferences, EnterThePortal,
        /// LoadAllEmailSettings and the knowledge base rights step all depend on it, so they run
        /// only after EnvironmentSetup has set it.
        /// </summary>
        User						oUser = null;
		/// <summary>
		/// Config setting access created in EnvironmentSetup; LoadAllEmailSettings and
		/// EnterThePortal read settings through it.
		/// </summary>
		ConfigSettingAccess			oCfgAcc = null;
        /// <summary>
        /// Returned by the address book's login call in LoginPortal. It is passed to every
        /// Create...Access call afterward and is also stored in Session as loginString.
        /// </summary>
        String                      LoginString;
        /// <summary>
        /// Set from the EventLogging app setting; when false, EventLog_WriteEntry and LogException
        /// write nothing.
        /// </summary>
        bool IsEventLoggingOn;
		/// <summary>
		/// Target page chosen by EnterThePortal at the end of EnvironmentSetup; RedirectToPortal
		/// reads it, so setup must succeed first.
		/// </summary>
		String						RedirectToUrl = "";
		protected System.Web.UI.WebControls.Panel panelMain;
		/// <summary>
		/// New password and its confirmation on the password panel; Page_Load compares them
		/// ignoring case before applying the change.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtPW1;
		protected System.Web.UI.WebControls.TextBox txtPW2;
		protected System.Web.UI.WebControls.ImageButton btnChangePW;
		protected System.Web.UI.WebControls.ImageButton btnCancel;
		protected System.Web.UI.WebControls.Label ErrorLabelPW;
		protected System.Web.UI.WebControls.Panel panelPW;
		protected System.Web.UI.WebControls.Label NtLoginLabel;
		/// <summary>
		/// NT user name and password typed on the NT panel; Page_Load clears the user name whenever
		/// the main panel is chosen.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox LoginUserNt;
		protected System.Web.UI.WebControls.TextBox LoginPasswordNt;
		protected System.Web.UI.WebControls.ImageButton BtnLoginNt;
		protected System.Web.UI.WebControls.ImageButton btnCancelNt;
		protected System.Web.UI.WebControls.Label ErrorLabelNTLogin;
		protected System.Web.UI.WebControls.Panel panelNT;
		/// <summary>
		/// Copied from Session on each load. A non-empty value means a password policy failure left
		/// a change token, and the password panel should show.
		/// </summary>
		String					sForcedPWChangeToken = "";
		/// <summary>
		/// Copied from Session on each load. It holds the prefixed dropdown value stored when NT
		/// credentials were required, and a non-empty value selects the NT panel.
		/// </summary>
		String					sNtAddressBook = "";
		/// <summary>
		/// Panel ids for SetPanel; they must stay distinct so that exactly one panel is visible at
		/// a time.
		/// </summary>
		int PANEL_MAIN = 0;
		int PANEL_PW = 1;
		int PANEL_NT = 2;
		/// <summary>
		/// Set when the remembered or preset address book uses NT authentication and remember-me is
		/// on. Page_Load then emits an autoLogin script flag on first display.
		/// </summary>
		bool bNtAutoLogin = false;
		/// <summary>
		/// True when the session being abandoned still held a logged-in user id; this suppresses
		/// the autoLogin script for that display.
		/// </summary>
		bool bLoggedOut = false;
		/// <summary>
		/// Stored in Session as _CookiesName. EnterThePortal also reads it as a cookie whose
		/// subkeys can hold the last visited page per user.
		/// </summary>
		private const String CookiesName = "EMPPBetCookies";
        private const String Log_Source = "EmployeePortal";

		protected System.Web.UI.HtmlControls.HtmlForm MxLogin;
        #endregion

		/// <summary>
		/// Loads the localized labels from m_StrResMgr, registers a client script block of
		/// browser-check messages built from the key pairs, and then data-binds the page. OnInit
		/// calls it, so m_StrResMgr must already have been taken from Session.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringTitle = Resources.Internal.GEN_PORTAL_TITLE;
#pragma warning disable 612, 618
			interfaceStringLogging = m_StrResMgr.GetString(-1, "GEN_PORTAL_LOGGING_IN");
			interfaceStringLogIn = m_StrResMgr.GetString(-1, "FLD_PORTAL_LOG_IN_TO");
			interfaceStringUserID = m_StrResMgr.GetString(-1, "FLD_PORTAL_USER_ID");
			interfaceStringPswd = m_StrResMgr.GetString(-1, "FLD_PORTAL_PSWD");
			interfaceStringPswdExpired = m_StrResMgr.GetString(-1, "MSG_PSWD_EXPIRED");
			interfaceStringCreateNewPswd = m_StrResMgr.GetString(-1, "MSG_CREATE_NEW_PSWD");
			interfaceStringNewPswd = m_StrResMgr.GetString(-1, "FLD_NEW_PSWD"); 
			interfaceStringConfirmPswd = m_StrResMgr.GetString(-1, "FLD_CONFIRM_PSWD");
			interfaceStringRememberMe = m_StrResMgr.GetString(-1, "GEN_REMEMBER_ME");
#pragma warning restore 612, 618

			// Each row pairs a script variable name with the resource key whose text
			// JSStringBuilder emits for that variable.
			String[,] pairs = { { "JSS_BrowserNotSupport", "GEN_BROWSER_NOT_SUPPORTED" },
								{ "JSS_MsgBrowserRequirement", "GEN_BROWSER_REQUIREMENT" } };
			global::JSStringBuilder jsStringBuilder = new global::JSStringBuilder(pairs);

            // Registered under a fixed type and key, so any further registration with the same
            // pair in this request is ignored by ClientScriptManager.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsStringBuilder.GetGeneratedString(m_StrResMgr, true));

			// Dataind must be called after all Resource strings are written to the variables
			DataBind();
		}

		/// <summary>
		/// Handles four cases in order: first display (trial gate, then login screen); a cancel
		/// from the NT or password panel, treated like a first display; a login postback from the
		/// main or NT panel; and a postback from the password panel, which validates and applies
		/// the new password and then logs in with it. One outer try makes the ThreadAbortException
		/// from Response.Redirect and a FileLoadException end the request quietly, and logs
		/// anything else.
		/// </summary>
		protected void Page_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
                // Check for if trial version is applicable and if we should display the page
                if (!IsPostBack) // Display 
                {
                    // Enforce trial limitation, since an expired trial cannot proceed, straight away redirect
                    TrialFullControl trialCtrl = new TrialFullControl(default(ProductType));
                    // The trial gate runs only on first display; postbacks skip it.
                    if (trialCtrl.IsTrialVersion())
                    {
                        // Redirects when the days passed exceed the trial length, or when
                        // __IsPassedTrialStatusPage__ is not yet in Session. For example, with 30
                        // trial days and 31 passed it always redirects, while with 10 passed it
                        // redirects only until the session flag is present.
                        if ((trialCtrl.GetTrialDays() < trialCtrl.GetDaysPassed()) || (Session["__IsPassedTrialStatusPage__"] == null))
                            // Enforce user to view page
                        {
                            // Response.Redirect without a second argument ends the request by
                            // throwing ThreadAbortException, which the last catch blocks of this
                            // method absorb.
                            Response.Redirect("TrialStatus.aspx");
                        }
                    }
                    // else, just let it proceeds.
                }
                
                // Code that runs on page load
				LoadWebConfigSettings();
                globAccess = new GlobalAccess();
				// Reset to "true" on every load; LoginPortal sets it to "false" when an ss search
				// string arrives in the query.
				Session["openAddressBookFirstTime"] = "true";
				bool bGoingBackToHere = false;
				// An ImageButton posts its click coordinates as name.x and name.y fields, so a
				// non-null .x field shows that this cancel button was pressed. Clearing the token
				// lets the main panel be chosen below.
				if (Request.Form[this.btnCancel.ClientID + ".x"] != null)
				{
					Session["forcedpwchangetoken"] = "";
					bGoingBackToHere = true;
				}
				// Cancelling the NT prompt clears the stored address book value, so the panel
				// choice below falls back to the main panel.
				if (Request.Form[this.btnCancelNt.ClientID + ".x"] != null)
				{
					this.Session["ntAddressBook"] = "";
					bGoingBackToHere = true;
				}
				try
				{
					// A missing Session entry throws on ToString, and the catch turns that into an
					// empty token.
					sForcedPWChangeToken = Session["forcedpwchangetoken"].ToString();
				}
				catch (Exception)
				{
					sForcedPWChangeToken = "";
				}
				try
				{
					sNtAddressBook = Session["ntAddressBook"].ToString();
				}
				catch (Exception)
				{
					sNtAddressBook = "";
				}
				// The NT prompt wins over the password panel when both tokens are present. With
				// neither, the main panel shows and all three error labels are cleared.
				if (sNtAddressBook.Length > 0)
				{
					SetPanel(PANEL_NT);
				}
				else if (sForcedPWChangeToken.Length > 0)
				{
					SetPanel(PANEL_PW);
				}
				else
				{
					SetPanel(PANEL_MAIN);
					ErrorLabel.Text = "";
					ErrorLabelPW.Text = "";
					ErrorLabelNTLogin.Text = "";
					// logging in again after login page or first time, 
					// clear username if NT login
					LoginUserNt.Text = "";
				}
				
				// CheckEnabled throws with a localized message when the portal is disabled. The
				// page then shows that message with the inputs locked and skips all further
				// handling.
				try
				{
					CheckEnabled();
				}
				catch (Exception ex)
				{
					DisablePortal(ex.Message);
					return;
				}
				
				// A cancel postback is handled like a first display so that the login screen,
				// lists and cookies are rebuilt.
				if ((!IsPostBack) || bGoingBackToHere) // Display 
				{
					// only run if displaying
					if (panelMain.Visible)
					{
						DisplayLoginScreen(); 
						// The autoLogin flag is emitted only on a real first display, not after a
						// cancel, and not when this display follows a logout.
						if (!IsPostBack && bNtAutoLogin && !bLoggedOut)
						{
							ClientScript.RegisterClientScriptBlock(this.GetType(), "authMarker", "<script>var autoLogin=true;</script>");
						}
					}
				}
				else if (panelMain.Visible || panelNT.Visible) // Log me in
				{
					if (panelMain.Visible)
					{
                        // The uppercased user name is parked in Session before login because a
                        // password policy failure moves to the password panel. After the new
                        // password is set, the password branch reads the name back from here.
                        Session["RRRLIN"] = LoginName.Text.ToUpper();
					}
					else // NT login panel
					{
                        Session["RRRLIN"] = LoginUserNt.Text.ToUpper();
					}
					// LoginPortal returns false after setting an error label or switching panels,
					// so nothing below runs on failure.
					if (LoginPortal())
					{
                        Session["RRRLIN"] = "";

						if (panelNT.Visible)
						{
							try 
							{
                                Session.Remove("ntAddressBook"); // No need to NT login once login is successful.
							}
							catch (Exception)
							{
							}
						}

                        // EnvironmentSetup returns false after logging any failure, which leaves
                        // the user on the login page with no redirect. The email settings need the
                        // oUser and oCfgAcc values it sets.
                        if (this.EnvironmentSetup())
                        {
                            LoadAllEmailSettings();
                            RedirectToPortal();
                        }
					}
				}
				else
				{
					// Reached only on a postback from the password panel. The two entries are
					// compared ignoring case because the password is passed on uppercased.
					if (txtPW1.Text.ToUpper().CompareTo(txtPW2.Text.ToUpper()) != 0)
					{
						ErrorLabelPW.Text = m_StrResMgr.GetString(-1, "MSG_UNMATCHED_PSWD");
					}
					else if (txtPW1.Text.IndexOfAny("~`!@%^&*()-+={}[]|\\:;\"'?/<>,.\t".ToCharArray()) != -1) 
					{
						// Any of the listed punctuation marks, or a tab, rejects the entry; for
						// example "ABC.1" stops here.
						ErrorLabelPW.Text = m_StrResMgr.GetString(-1, "MSG_PSWD_VALID_CHAR");
					}
					else if (txtPW1.Text.ToUpper().IndexOfAny("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()) != 0) 
					{
						// IndexOfAny gives the position of the first letter, so any result other
						// than 0 means the first character is not a letter. "1ABC" gives 1, and an
						// empty or letterless entry gives -1; both are rejected.
						ErrorLabelPW.Text = m_StrResMgr.GetString(-1, "MSG_PSWD_INVALID_FIRST_CHAR");
					}
					else 
					{
						// process here
						this.abMaster = new Valraria.Data.AddressBookMaster();
						try
						{
							// The token from the password policy failure identifies the pending
							// change; the new password is sent uppercased.
							abMaster.CompleteForcedPasswordChange(sForcedPWChangeToken, txtPW1.Text.ToUpper());
						}
						catch (MxValidPasswordPolicyTokenException ex)
						{
							// The token cannot be used again, so it is dropped along with the
							// saved user name, and the main panel shows the message.
							ErrorLabel.Text = ex.ErrorMessage;
							Session.Remove("forcedpwchangetoken");
							Session.Remove("RRRLIN");
							SetPanel(PANEL_MAIN);
							// better to display main login panel
							return;
						}
						catch (MxException ex)
						{
							// Other data errors keep the password panel open with the error text,
							// so the user can try again.
							ErrorLabelPW.Text = ex.ToString();
							return;
						}
						
						// remove changepassword token
						try 
						{
							Session.Remove("forcedpwchangetoken");
						}
						catch (Exception)
						{
						}
						
						// retrieve new login credentials
						String user = "";
						try 
						{
                            // Reads back the name saved before the first login attempt; if it is
                            // gone, the login is tried with an empty name.
                            user = Session["RRRLIN"].ToString();
						}
						catch (Exception)
						{
							user = "";
						}
						LoginName.Text = user;
						// The login is repeated with the new password through the main panel's
						// fields, so LoginPortal takes its normal user name and password path.
						LoginPassword.Text = txtPW1.Text.ToUpper();
						// proceed with login
						if (LoginPortal())
						{
                            Session["RRRLIN"] = "";
                            if (this.EnvironmentSetup())
                            {
							// check KB Rights, if KB not avaiable then delete KB Rights
							if (!Editions.isKnowledgeBaseAvailable(Session))
							{
								// When the edition has no knowledge base, every knowledge base
								// right on the logged-in user is turned off before the email
								// settings load.
								oUser.Rights.KnowledgeBaseApprover.Value = false;
								oUser.Rights.KnowledgeBaseDelete.Value = oUser.Rights.KnowledgeBaseInsert.Value = 
									oUser.Rights.KnowledgeBaseModify.Value = oUser.Rights.KnowledgeBaseRead.Value = false;
							}
                            
                                LoadAllEmailSettings();
                                RedirectToPortal();
                            }
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{ // when redirect is called, will throw this exception
			}
			catch (System.IO.FileLoadException)
			{ // When the assembly is replaced
			}
			catch (Exception ex) 
			{
				// Whether anything is recorded depends on IsEventLoggingOn; the user sees no
				// message for exceptions that reach this handler.
				LogException("Page_Load", ex);
			}
		}

        /// <summary>
        /// Reads the application's mail server settings with one filtered query and keeps the last
        /// value found for each key. Each value is copied into Session through a Load helper that
        /// supplies a default when the key was not found. Must run after EnvironmentSetup, since it
        /// uses oUser and oCfgAcc.
        /// </summary>
        private void LoadAllEmailSettings()
        {
            string userId = this.oUser.UserId.ToString();

            // Read application level settings
            string c0 = MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE");
            // USER level
            string c1 = MxSearchString.MakeAND(
                MxSearchString.MakeEQ("TaskCode", userId),
                MxSearchString.MakeOR(MxSearchString.MakeEQ("KeyCode", "DummyDummy")));
            // Application Level
            string c2 = MxSearchString.MakeEQ("TaskCode", "");
            // Application level keys
            string c3 = MxSearchString.MakeOR(new string[] {
                                                 MxSearchString.MakeEQ("KeyCode", "ImapServer"),
                                                 MxSearchString.MakeEQ("KeyCode", "SmtpServer"),
                                                 MxSearchString.MakeEQ("KeyCode", "AuthenticationRequired"),
                                                 MxSearchString.MakeEQ("KeyCode", "SmtpServerPort"),
                                                 MxSearchString.MakeEQ("KeyCode", "ImapServerPort"),
                                                 MxSearchString.MakeEQ("KeyCode", "SmtpEncryption"),
                                                 MxSearchString.MakeEQ("KeyCode", "ImapEncryption"),
                                                 MxSearchString.MakeEQ("KeyCode", "ImapSmtpCredentialsTheSame"),
		                                         MxSearchString.MakeEQ("KeyCode", "ValidateRecipientAddresses"),
                                                 MxSearchString.MakeEQ("KeyCode", "ImapSentItemsFolder"),
                                                 MxSearchString.MakeEQ("KeyCode", "ImapDeletedItemsFolder")});

            // The combined filter is ApplicationCode = MA_EMPLOYEE AND either user-level rows for
            // this user's id, or application-level rows with an empty TaskCode whose KeyCode is
            // one of the listed mail keys.
            string totalFilter = MxSearchString.MakeAND(
                        c0, MxSearchString.MakeOR(c1, MxSearchString.MakeAND(c2, c3)));

            string imapCredential = null;
            string smtpCredential = null;

            string imapServerName = null;
            string smtpServerName = null;

            string authenticationRequired = null;

            string sServerPortSMTP = null;
            string sServerPortIMAP = null;

            string sSentItemsFolderIMAP = null;
            string sDeletedItemsFolderIMAP = null;

            string sEncryptionSMTP = null;
            string sEncryptionIMAP = null;

            string sImapSmtpCredentialsTheSame = null;
            string sValidateRecipientAddresses = null;

            // Rows whose TaskCode equals the user's id, ignoring case, are skipped, so only
            // application-level rows set values. When a key appears in several rows, the last one
            // read wins.
            ConfigSettingList csList = oCfgAcc.ReadList(totalFilter);
            foreach (ConfigSetting configSetting in csList)
            {
                string currentTaskCode = configSetting.TaskCode.Value;
                string currentKeyCode = configSetting.KeyCode.Value;

                if (string.Compare(currentTaskCode, userId, true) != 0) // If logged in Employee, exclude reading their preferences from Application settings
                {
                    if (string.Compare(currentKeyCode, "ImapServer", true) == 0)
                    {
                        imapServerName = configSetting.StringValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "SmtpServer", true) == 0)
                    {
                        smtpServerName = configSetting.StringValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "AuthenticationRequired", true) == 0)
                    {
                        // Numeric settings are read from IntegerValue and text settings from
                        // StringValue; all are kept as strings for Session.
                        authenticationRequired = configSetting.IntegerValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "SmtpServerPort", true) == 0)
                    {
                        sServerPortSMTP = configSetting.IntegerValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "ImapServerPort", true) == 0)
                    {
                        sServerPortIMAP = configSetting.IntegerValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "ImapEncryption", true) == 0)
                    {
                        sEncryptionIMAP = configSetting.StringValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "SmtpEncryption", true) == 0)
                    {
                        sEncryptionSMTP = configSetting.StringValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "ImapSentItemsFolder", true) == 0)
                    {
                        sSentItemsFolderIMAP = configSetting.StringValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "ImapDeletedItemsFolder", true) == 0)
                    {
                        sDeletedItemsFolderIMAP = configSetting.StringValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "ImapSmtpCredentialsTheSame", true) == 0)
                    {
                        sImapSmtpCredentialsTheSame = configSetting.IntegerValue.ToString();
                    }
                    else if (string.Compare(currentKeyCode, "ValidateRecipientAddresses", true) == 0)
                    {
                        sValidateRecipientAddresses = configSetting.IntegerValue.ToString();
                    }
                }
            }

            // The server names reach Session before ImapUtility loads the credentials, and the
            // remaining helpers each fall back to their own default when given null.
            LoadEmailLogin(imapCredential, smtpCredential, imapServerName, smtpServerName);
            LoadAuthenticationRequired(authenticationRequired);
            LoadSMTPServerPort(sServerPortSMTP);
            LoadIMAPServerPort(sServerPortIMAP);
            LoadSMTPSecurityString(sEncryptionSMTP);
            LoadIMAPSecurityString(sEncryptionIMAP);
            LoadIMAPSentItemsFolder(sSentItemsFolderIMAP);
            LoadIMAPDeletedItemsFolder(sDeletedItemsFolderIMAP);
            LoadIMAPSMTPCredentialsTheSame(sImapSmtpCredentialsTheSame);
            LoadValidateRecipientAddresses(sValidateRecipientAddresses);
        }

        /// <summary>
        /// Writes the IMAP and SMTP server names to Session, turning a missing name into an empty
        /// string. ImapUtility then reads the mail credentials from the database into Session.
        /// </summary>
        private void LoadEmailLogin(string imapCredential, string smtpCredential, string imapServerName, string smtpServerName)
        {
            if (imapServerName == null)
                imapServerName = "";

            if (smtpServerName == null)
                smtpServerName = "";

			Session["ImapServer"] = imapServerName;
            Session["SmtpServer"] = smtpServerName;

            ImapUtility.ReadEmailCredentialsFromDatabaseToSession(this, true, true);
        }

        /// <summary>
        /// Stores AuthenticationRequired in Session, using "0" when no setting was found.
        /// </summary>
        private void LoadAuthenticationRequired(string sAuthenticationRequired)
        {
            const string sessionName = "AuthenticationRequired";

            string val = "0"; //hard coded default
            if (sAuthenticationRequired != null)
                val = sAuthenticationRequired;
            Session[sessionName] = val;
        }

        /// <summary>
        /// Stores ImapSmtpCredentialsTheSame in Session, using "1" when no setting was found.
        /// </summary>
        private void LoadIMAPSMTPCredentialsTheSame(string imapSmtpCredentialsTheSame)
        {
            const string sessionName = "ImapSmtpCredentialsTheSame";
            string val = "1"; //hard coded default
			if (imapSmtpCredentialsTheSame != null)
                val = imapSmtpCredentialsTheSame;
            
            Session[sessionName] = val;
        }

        /// <summary>
        /// Stores ValidateRecipientAddresses in Session, using "1" when no setting was found.
        /// </summary>
        private void LoadValidateRecipientAddresses(string validateRecipientAddresses)
        {
            const string sessionName = "ValidateRecipientAddresses";
            string val = "1"; //hard coded default
            if (validateRecipientAddresses != null)
                val = validateRecipientAddresses;

            Session[sessionName] = val;
        }

        /// <summary>
        /// Stores the SMTP port, using "25", the standard SMTP port, when no setting was found.
        /// </summary>
        private void LoadSMTPServerPort(string sServerPortSMTP)
        {
            const string sessionName = "SmtpServerPort";

            string val = "25"; //hard coded default
            if (sServerPortSMTP != null)
                val = sServerPortSMTP;
            Session[sessionName] = val;
        }
    
        /// <summary>
        /// Stores the IMAP port, using "143", the standard IMAP port, when no setting was found.
        /// </summary>
        private void LoadIMAPServerPort(string sServerPortIMAP)
        {
            const string sessionName = "ImapServerPort";

            string val = "143"; //hard coded default
            if (sServerPortIMAP != null)
                val = sServerPortIMAP;
            Session[sessionName] = val;
        }

        /// <summary>
        /// Stores the IMAP sent items folder name, using "Sent Items" when no setting was found.
        /// </summary>
        private void LoadIMAPSentItemsFolder(string sSentItemsFolderIMAP) 
        {
            const string sessionName = "ImapSentItemsFolder";

            string imapDataTransferTimeOut = "Sent Items"; //hard coded default
            if (sSentItemsFolderIMAP != null)
                imapDataTransferTimeOut = sSentItemsFolderIMAP;
            Session[sessionName] = imapDataTransferTimeOut;
        }

        /// <summary>
        /// Stores the IMAP deleted items folder name, using "Deleted Items" when no setting was
        /// found.
        /// </summary>
        private void LoadIMAPDeletedItemsFolder(string sDeletedItemsFolderIMAP)
        {
            const string sessionName = "ImapDeletedItemsFolder";

            string val = "Deleted Items"; //hard coded default
            if (sDeletedItemsFolderIMAP != null)
                val = sDeletedItemsFolderIMAP;
            Session[sessionName] = val;
        }

        /// <summary>
        /// Maps the stored encryption name to the session value: "SSL" becomes "IMPLICIT" and "TLS"
        /// becomes "EXPLICIT". A missing value or any other value, including another letter case
        /// such as "ssl", gives "NONE".
        /// </summary>
        private void LoadIMAPSecurityString(string encryption)
        {
            const string sessionName = "ImapSecurityString";

            string val = "NONE"; //hard coded default
            if (encryption != null)
            {
                if (encryption.CompareTo("SSL") == 0)
                {
                    val = "IMPLICIT";
                }
                else if (encryption.CompareTo("TLS") == 0)
                {
                    val = "EXPLICIT";
                }
            }
            Session[sessionName] = val;
        }

        /// <summary>
        /// Same mapping as LoadIMAPSecurityString, stored under SmtpSecurityString.
        /// </summary>
        private void LoadSMTPSecurityString(string encryption)
        {
            const string sessionName = "SmtpSecurityString";

            string val = "NONE"; //hard coded default
            if (encryption != null)
            {
                if (encryption.CompareTo("SSL") == 0)
                {
                    val = "IMPLICIT";
                }
                else if (encryption.CompareTo("TLS") == 0)
                {
                    val = "EXPLICIT";
                }
            }
            Session[sessionName] = val;
        }

        /// <summary>
        /// Turns RedirectToUrl into a path under Content and puts a fresh employee string resource
        /// manager, loaded with the address book's custom strings, into Session. It then writes the
        /// script and calendar strings and sends the browser to Logging.aspx with the target in the
        /// r parameter. Numbered event log entries mark each step when logging is on.
        /// </summary>
        private void RedirectToPortal()
        {
            EventLog_WriteEntry (System.String.Format("1/7 RedirectToPortal start"), System.Diagnostics.EventLogEntryType.Information);
            
            string sRedirectPageURL = RedirectToUrl;
            // When the target has no "content/" segment in any letter case, "/Content" is inserted
            // before the last slash, so "/portal/AmMyWorkDay.aspx" becomes
            // "/portal/Content/AmMyWorkDay.aspx". "Content/AddressBook.aspx" already has the
            // segment and is left as it is.
            if (sRedirectPageURL.ToLower().IndexOf("content/") == -1)
            {
                int pathIndex = sRedirectPageURL.LastIndexOf("/");
                sRedirectPageURL = sRedirectPageURL.Insert(pathIndex, "/Content");
            }

            if (sRedirectPageURL.ToUpper().IndexOf("/if") != -1)
            {
                sRedirectPageURL = sRedirectPageURL.Replace("/if", "/");
            }
           
            if (sRedirectPageURL.ToUpper().IndexOf("/iF") != -1)
            {
                sRedirectPageURL = sRedirectPageURL.Replace("/iF", "/");
            }

            if (sRedirectPageURL.ToUpper().IndexOf("/IF") != -1)
            {
                sRedirectPageURL = sRedirectPageURL.Replace("/IF", "/");
            }

            if (sRedirectPageURL.ToUpper().IndexOf("/If") != -1)
            {
                sRedirectPageURL = sRedirectPageURL.Replace("/If", "/");
            }
            
            /////////////////////////////////////////////////////////////
            // Maps to string between i.e. initializes string manager //
            /////////////////////////////////////////////////////////////
            StrResourceMgr strResMgr = new StrResourceMgr(
                CustomizationModuleType.Employee,
                Resources.PortalShared.ResourceManager, 
                Resources.Employee.ResourceManager, 
                Context);
            EventLog_WriteEntry (System.String.Format("2/7 StrResourceMgr constructed"), System.Diagnostics.EventLogEntryType.Information);

            /////////////////////////////////////////////////////////////
            // Loads custom resource strings
            /////////////////////////////////////////////////////////////
            strResMgr.InitAddressBookCustomizedStrings(abMaster, LoginString);
            EventLog_WriteEntry (System.String.Format("3/7 InitAddressBookCustomizedStrings performed."), System.Diagnostics.EventLogEntryType.Information);

            // Puts the resource manager carrying this address book's customized strings under the
            // same key that OnInit reads.
            Session.Add("StringResourceManager", strResMgr);

            ///////////////////////////////////////////////////////////
            // Loads strings to HTML JavaScript strings              //
            ///////////////////////////////////////////////////////////
            global::JSStringBuilder jBuilder = new global::JSStringBuilder(m_StrResMgr);
            EventLog_WriteEntry (System.String.Format("4/7 JSStringBuilder constructed"), System.Diagnostics.EventLogEntryType.Information);
                
            jBuilder.WriteJSStrings();
            EventLog_WriteEntry (System.String.Format("5/7 WriteJSStrings() performed"), System.Diagnostics.EventLogEntryType.Information);

            //Calls method to construct the calendar strings
            DoWriteCalendarStrings();
                
            EventLog_WriteEntry (System.String.Format("6/7 WriteCalendarStrings() performed"), System.Diagnostics.EventLogEntryType.Information);
                
            EventLog_WriteEntry (System.String.Format("7/7 Redirecting to " + sRedirectPageURL), System.Diagnostics.EventLogEntryType.Information);
            Response.Redirect(System.String.Format("Logging.aspx?r={0}", sRedirectPageURL), false); 
                //false prevents ThreadAbortException
        }

		/// <summary>
		/// Shows the panel whose id matches and hides the other two; an id matching none of the
		/// three hides them all.
		/// </summary>
		private void SetPanel(int iPanel)
		{
			this.panelMain.Visible = (this.PANEL_MAIN == iPanel);
			this.panelPW.Visible = (this.PANEL_PW == iPanel);
			this.panelNT.Visible = (this.PANEL_NT == iPanel);
		}

		#region Event Handlers
		
		/// <summary>
		/// Builds a calendar-module resource manager from the address book and login string that
		/// LoginPortal stored in Session, so it must run after a successful login. The calendar
		/// strings are written only once per session, guarded by the __STRING_FILE_WRITTEN flag.
		/// </summary>
		private void DoWriteCalendarStrings()
		{
			StrResourceMgr strResMgr = new StrResourceMgr(
                CustomizationModuleType.Calendar,
				Resources.PortalShared.ResourceManager, Resources.Employee.ResourceManager, Context);
			strResMgr.InitAddressBookCustomizedStrings((Valraria.Data.AddressBookMaster)Session["maxAb"], Session["loginString"].ToString());

			if (Session["__STRING_FILE_WRITTEN"] == null)
			{
				global::JSStringBuilder jBuilder = new global::JSStringBuilder(strResMgr);
				jBuilder.WriteCalendarStrings(Page);

				Session.Add("__STRING_FILE_WRITTEN", true);
			}
		}

		/// <summary>
		/// Prepares the first display. It fills the address book dropdown and start page list,
		/// attaches a subscription expiry alert to the login button when due, and notes whether a
		/// user was logged in. It then abandons the session and restores remembered values from
		/// cookies. Errors are logged, and the page still renders.
		/// </summary>
		private void DisplayLoginScreen()
		{
            try
            {
                EventLog_WriteEntry ("DisplayLoginScreen starts", System.Diagnostics.EventLogEntryType.Information);
                EventLog_WriteEntry ("Trying to ReadAddressBookList...", System.Diagnostics.EventLogEntryType.Information);
                // The global address book list drives both the dropdown contents and the preset
                // address book match.
                AddressBookList abList = globAccess.ReadAddressBookList();
                EventLog_WriteEntry("GlobalAccess.ReadAddressBookList() called successfully...", System.Diagnostics.EventLogEntryType.Information);
                ProcessAddressBookSelection(ref abList);
                ShowGoToPageList();

				// Add Valraria Expiry Message
				string s = "";
				try
				{
					// __expirynagdate was stored by CheckEnabled earlier in this same request; a
					// missing entry becomes an empty string and skips the alert.
					s = (Session["__expirynagdate"].ToString());
				}
				catch (Exception)
				{
					s = "";
				}
				if (s.Length > 0)
				{
					DateTime t = DateTime.Parse(s);
					// The alert is attached when the expiry date is less than 15 days ahead, which
					// includes a date already past.
					DateTime tdue = DateTime.Now.AddDays(15.0);
					if (t.Ticks < tdue.Ticks)
					{
						String sWarning = "";
						try
						{
							System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
							// The day-of-week part is stripped from the long date pattern. "dddd,
							// MMMM d, yyyy" becomes ", MMMM d, yyyy", and trimming commas and
							// spaces leaves "MMMM d, yyyy".
							string p = ci.DateTimeFormat.LongDatePattern;
							p = p.Replace("dddd", "").Replace("ddd", "").Trim(", ".ToCharArray());
							sWarning = t.ToString(p, ci);
						}
						catch (Exception)
						{
							sWarning = "";
						}
						if (sWarning.Length > 0)
						{
							String sMessage = "This version of Valraria Web Access is licensed by SUBSCRIPTION and expires on " + sWarning + ".";
							// The message shows in a client alert when the login button is
							// clicked; if formatting failed, no alert is added.
							ImageButton1.Attributes.Add("onclick", "alert('" + sMessage + "');");
						}
					}
				}
			
				// see if coming here to log out
				try
				{
					// A user id still in Session means this display follows a logout, which blocks
					// the autoLogin script in Page_Load.
					if (Session["loggedInUserID"].ToString().Length > 0)
					{
						bLoggedOut = true;
					}
				}
				catch (Exception)
				{
				}

                // Clear the cache
                Cache.Remove("lastSearchText");

                //Clear the session key list..which can bloat the session too
                SessionVars.ClearKeyList();

                //Then Abandon all the stuff in there!
                Session.Abandon();
                System.GC.Collect();
                //LoadCookie must be after session*.Abandon()
                LoadCookie();
                EventLog_WriteEntry ("DisplayLoginScreen ends", System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                LogException("DisplayLoginScreen", ex);
            }
		}

        /// <summary>
        /// Picks the address book from the NT token or the dropdown, then logs in by NT
        /// credentials, by Windows authentication or by user name and password. On success it
        /// stores the address book, login string, full-text search flags, user option cache and
        /// database names in Session. Each known failure sets a message on the active panel's error
        /// label, or switches to the password or NT panel, and returns false.
        /// </summary>
        private bool LoginPortal()
        {
            // Lowercased request path with "/default.aspx" removed, so "/Portal/Default.aspx"
            // gives "/portal".
            Session.Add("PortalRootName", Request.Url.AbsolutePath.ToLower().Replace("/default.aspx", ""));
            Session.Add("_CookiesName", CookiesName);

            bool isWindowsLogin = false; // false for normal login

			String sAbKey = "";

            bool bNtLogin = (0 < this.sNtAddressBook.Length);
			Label loginErrorLabel = this.ErrorLabel;
            try
            {
                // A non-empty ab query value is kept so that SaveCookie can store it as presetAB
                // after setup.
                if( Request.QueryString["ab"] != null && Request.QueryString["ab"] != String.Empty) // Using ab name in URL
                    Session.Add("presetAbQueryString", Request.QueryString["ab"] );
                // A non-empty ss search string is kept for the address book page, and
                // EnterThePortal then sends the user to Content/AddressBook.aspx.
                if (Request.QueryString["ss"] != null && Request.QueryString["ss"] != String.Empty)
                {
                    string searchString = Request.QueryString["ss"].ToString();
                    Session["_ab_searchstring"] = searchString;
                    Session["openAddressBookFirstTime"] = "false";
                }

				if (bNtLogin)
				{
					// The stored NT value still carries its W or S prefix, so the first character
					// is dropped. Errors go to the NT panel's label.
					sAbKey = sNtAddressBook.Substring(1);
					loginErrorLabel = this.ErrorLabelNTLogin;
				}
				else
				{
					sAbKey = this.cmbAbList.SelectedValue;
					// The first character marks NT authentication. "W123" gives a Windows login
					// with key "123", while "S123" gives key "123" with a user name and password
					// login.
					isWindowsLogin = sAbKey.Length>0 && sAbKey[0] == 'W'; // check first character to see if is windows login
					if (sAbKey.Length>0)
					{
						sAbKey = sAbKey.Substring(1);
					}
				}

                this.abMaster = new Valraria.Data.AddressBookMaster(sAbKey);
                EventLog_WriteEntry (System.String.Format("AddressBookMaster obtained.", sAbKey), System.Diagnostics.EventLogEntryType.Information);
                //Try to log it in...
                if(bNtLogin)
				{
					// The NT panel sends the typed NT user name and password through
					// LoginAuthSetup; a W-marked address book uses LoginAuth with no typed
					// credentials.
					this.LoginString = this.abMaster.LoginAuthSetup(LoginUserNt.Text, LoginPasswordNt.Text);
                }
                else if (isWindowsLogin)
                {
                    this.LoginString = this.abMaster.LoginAuth(); 
                }
                else
                {
                    this.LoginString = this.abMaster.Login(LoginName.Text, LoginPassword.Text);
                }
                EventLog_WriteEntry (System.String.Format("Login OK.", this.cmbAbList.SelectedValue), System.Diagnostics.EventLogEntryType.Information);
                // maxAb and loginString are read back by DoWriteCalendarStrings during the
                // redirect.
                Session.Add("maxAb", this.abMaster);
                Session.Add("loginString", LoginString);
                ///////////////////////////////////////////
                // Load Document access full-text search //
                ///////////////////////////////////////////
                Session.Add("CurrentAddressBookKey", sAbKey);
                DocumentAccess oDocAccess = abMaster.CreateDocumentAccess(LoginString);
                NoteAccess oNoteAccess = abMaster.CreateNoteAccess(LoginString);
                ArticleAccess oArticleAccess = abMaster.CreateArticleAccess(LoginString);

				// full-text searching
				Session.Add("isFullTextSearchingDocs", oDocAccess.IsFullTextSearchingSupported());
                Session.Add("isFullTextSearchingNotes", oNoteAccess.IsFullTextSearchingSupported());
                Session.Add("isFullTextSearchingArticles", oArticleAccess.IsFullTextSearchingSupported());

                // The sorted user list is kept in Session as a cache for drop-down lists later in
                // the session.
                OptionAccess oOptAccess = abMaster.CreateOptionAccess(LoginString);
                // Load user option list for cached DDLs
                Session["__optionAccessUserCache"] = oOptAccess.GetSortedUserList();
               
                Session["WorkspaceDSN"] = this.abMaster.GetCurrentSqlDatabaseName();
				// Prefers the address book's name from the global list and falls back to the
				// current SQL database name.
				Session["WorkspaceName"] = GetDatabaseName(sAbKey);
			}
			catch (Valraria.Data.MxDbServerRunningException ex)
            {
				loginErrorLabel.Text = m_StrResMgr.GetString(-1, "MSG_DB_UNAVAILABLE");
                EventLog_WriteEntry (System.String.Format("DbServerRunningException while trying to login. Details: " + ErrorLabel.Text), System.Diagnostics.EventLogEntryType.Error);
                Session.Add("lastException", ex);
                return false;
            }
            catch (Valraria.Data.MxDbPasswordPolicyException ex)
            {
				// A password policy failure yields a change token. The password panel then shows,
				// and Page_Load's password branch completes the change on the next postback.
				Session["forcedpwchangetoken"] = ex.ErrorDetail.ToString();
				SetPanel(this.PANEL_PW);
				return false;
			}
			catch (Valraria.Data.MxNtAuthenticationException ex)
			{
				// When NT credentials are needed, the dropdown value is kept with its prefix, so
				// later loads show the NT panel for that address book.
				Session["ntAddressBook"] = this.cmbAbList.SelectedValue;
				SetPanel(this.PANEL_NT);
				this.NtLoginLabel.Text = ex.ErrorMessage;
				return false;
			} 
			catch (Valraria.Data.MxLoginDisabledException ex)
            {
                EventLog_WriteEntry (System.String.Format("LoginDisabledException while trying to log in. Details: " + ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
                Session.Add("lastException", ex);
				loginErrorLabel.Text = m_StrResMgr.GetString(-1, "MSG_LOGIN_USER_DISABLED");
                return false;
            }
            
            catch (Valraria.Data.MxCompatibleDbVersionException ex)
            {
                // The detail code picks the message: NEW, OLD and SQLONLY have their own texts,
                // and any other value gets the generic incompatible message.
                if (ex.ErrorDetail.CompareTo("NEW") == 0)
                {
                    loginErrorLabel.Text = m_StrResMgr.GetString(-1, "MSG_ABOOK_UPGRADED");
                }
                else if (ex.ErrorDetail.CompareTo("OLD") == 0)
                {
                    loginErrorLabel.Text = m_StrResMgr.GetString(-1, "MSG_ABOOK_OLD");
                }
                else if (ex.ErrorDetail.CompareTo("SQLONLY") == 0) // SQL
                {
                    loginErrorLabel.Text = m_StrResMgr.GetString(-1, "MSG_ABOOK_NOT_FOUND");
                }
                else
                {
                    loginErrorLabel.Text = m_StrResMgr.GetString(-1, "MSG_ABOOK_INCOMPATIBLE");
                }

                EventLog_WriteEntry (System.String.Format("CompatibleDbVersionException while trying to login. Details: " + ErrorLabel.Text), System.Diagnostics.EventLogEntryType.Error);
                Session.Add("lastException", ex);
                return false;
            }
           
            catch (Valraria.Data.MxException ex)
            {
                // The specific data exceptions above are caught first; this handler covers the
                // rest and shows the exception's own message with a retry hint.
                EventLog_WriteEntry (System.String.Format("LoginException while trying to log in. Details: " + ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
                Session.Add("lastException", ex);
                loginErrorLabel.Text = ex.ErrorMessage + "<br>Please try again.";
                return (false);
            }
            
            catch (Exception ex)
            {
                EventLog_WriteEntry (m_StrResMgr.GetString(-1, "MSG_LOGIN_GENERAL_EXP") + ex, System.Diagnostics.EventLogEntryType.Error);
                loginErrorLabel.Text = "General exception: " + ex.Message;
                return (false);
            }
            
            return (true);
        }

        /// <summary>
        /// Writes to the event log under the EmployeePortal source with event id 100, and only when
        /// EventLogging is on.
        /// </summary>
        private void EventLog_WriteEntry (String message, System.Diagnostics.EventLogEntryType type)
        {
            if (IsEventLoggingOn)
                System.Diagnostics.EventLog.WriteEntry (Log_Source, message, type, 100);
        }

        /// <summary>
        /// Formats the origin, exception type and message, plus the first inner exception's type
        /// and message when present, and writes them as an error entry. Deeper inner exceptions are
        /// not included.
        /// </summary>
        private void LogException(string Origin, Exception ex)
        {
            string strMessage = "\n\n" + Origin + "Exception (" + ex.GetType().ToString() + "):" + ex.Message;

            if (ex.InnerException != null)
                strMessage += "\n\nInnerException (" + ex.InnerException.GetType().ToString() + "):" + ex.InnerException.Message;

            EventLog_WriteEntry (strMessage, System.Diagnostics.EventLogEntryType.Error);
        }

		/// <summary>
		/// Looks up the address book by key in the global list and returns its Name; when no key
		/// matches, it returns the current SQL database name.
		/// </summary>
		private string GetDatabaseName(string sAddressBookKey)
		{
			AddressBookList abList = globAccess.ReadAddressBookList();
			foreach (AddressBook ab in abList)
			{
				if (((MxObject)ab).Key == sAddressBookKey)
				{
					return ab.Name.Value;
				}
			}
			// in case something goes wrong
			return this.abMaster.GetCurrentSqlDatabaseName();
		}	

		/// <summary>
		/// Decides which address book the login screen offers and how. A preset name comes from
		/// application state, then the AddressBook app setting, then the ab query value; when
		/// ForceABParameterInURL is "true" and none was found, it comes from the lastForcedDB
		/// cookie. A matched preset fixes the address book and shows its name as text. Otherwise
		/// the dropdown shows, preselected with the DefaultAddressBook setting when that matches.
		/// </summary>
		private void ProcessAddressBookSelection(ref AddressBookList abList)
		{
			// Specify a default address book name
			string presetAb = "";
			string abDisplayName = "";


			// Check to see if the application has a preset address book
			presetAb = Application["_presetAb"] as String;

            if (presetAb == null || presetAb == String.Empty)
            {
                // Check to see how the AddressBook was entered. (Web.config, query string)
                presetAb = System.Configuration.ConfigurationManager.AppSettings["AddressBook"];
                if( presetAb == null || presetAb == String.Empty)
                {
                    presetAb = Request.QueryString["ab"];
                }
            }

			// Re-write the newly selected address book to cookie
			string forceABName = System.Configuration.ConfigurationManager.AppSettings["ForceABParameterInURL"];
			if(forceABName == "true" && presetAb == null)
			{
				// Load it from cookie
				presetAb = LoadACookie("lastForcedDB");
			}

            // Check to see if a new default AB is required
            String presetAbInWebConfig = System.Configuration.ConfigurationManager.AppSettings["DefaultAddressBook"];

            string isWindowsLogin = String.Empty;
            String defaultAbKey = String.Empty;

			String abkey = String.Empty;
			// Names match ignoring case, and only the first matching address book is used.
			if (presetAb != null && presetAb!= String.Empty)  // if not there, use the first address book shown
			{
				foreach(AddressBook ab in abList)
				{
					// Names are matched without regard to case. The W/S prefix here comes from the
					// USE_NT_AUTHENTICATION config value, as in the dropdown below.
					if (ab.Name.Value.ToUpperInvariant().CompareTo(presetAb.ToUpperInvariant())==0)
					{
						if(globAccess.GetMaConfigString("", ab.Name.Value, "USE_NT_AUTHENTICATION").ToUpperInvariant() == "YES")
							isWindowsLogin = "W";
						else
							isWindowsLogin = "S";
						
						abkey = isWindowsLogin + ((MxObject)ab).Key;
						abDisplayName = ab.DisplayName;
						break;
					}
				}
			}
            else if (presetAbInWebConfig != null && presetAbInWebConfig != String.Empty)
            {
                // Without a preset, the DefaultAddressBook setting only picks the initial dropdown
                // selection and leaves the dropdown visible.
                presetAb = "";

                foreach (AddressBook ab in abList)
                {
                    if (ab.Name.Value.ToUpperInvariant().CompareTo(presetAbInWebConfig.ToUpperInvariant()) == 0)
                    {
                        // Check Employess' own Attribute
                        if (globAccess.GetMaConfigString("", ab.Name.Value, "USE_NT_AUTHENTICATION").ToUpperInvariant() == "YES")
                        {
                            isWindowsLogin = "W";
                        }
                        else
                        {
                            isWindowsLogin = "S";
                        }
                        
                        defaultAbKey = isWindowsLogin + ((MxObject)ab).Key;
                        break;
                    }
                }

            }
            else
            {
                presetAb = "";
            }

			// sort options lists
			{
				// The dropdown is rebuilt in AddressBookComparer order, with each value prefixed
				// as described for cmbAbList.
				ArrayList list = new ArrayList(abList);
				list.Sort(new AddressBookComparer());
                // recreate list
                cmbAbList.Items.Clear();
                foreach (AddressBook ab in list)
                {
                    // Specify whether NT login required for particular AB
                    // Attach a "W" prefix to the AB key and store inside the value of the dropdown.
                    // Load the actual attribute from the ma_config table
                    if (globAccess.GetMaConfigString("", ab.Name.Value, "USE_NT_AUTHENTICATION").ToUpperInvariant() == "YES")
                    {
                        isWindowsLogin = "W";
                    }
					else
					{
						isWindowsLogin = "S";
					}

                    cmbAbList.Items.Add(new ListItem(ab.DisplayName, isWindowsLogin + ((MxObject)ab).Key)); 
				}
			}

			// show text, trap if ab name was incorrect
			if(0<abkey.Length)
			{
				// The dropdown is hidden but its value is still selected, because LoginPortal
				// reads cmbAbList.SelectedValue.
				cmbAbList.SelectedValue = abkey;
				txtAbHardcode.Text = abDisplayName;
                ntAbHardCode.Text = abkey.Substring(0, 1);
				txtAbHardcode.Visible = true;
				cmbAbList.Visible = false;
				// presetAb is never null in this branch, so with forcing on, the matched name is
				// always saved to lastForcedDB.
				if(forceABName == "true" && presetAb != null)
				{
					// Save it as cookie,but doesnt remember DB after logout
					SaveACookie("lastForcedDB", presetAb);
				}
				// With remember-me on, a preset address book that uses NT authentication turns on
				// auto login.
				if (LoadACookie("loginRememberMe") == "true")
				{
					if (abkey[0] == 'W')
						bNtAutoLogin = true;
				}
			}
			else // only when ab name does not exist in AddressBook.xml
			{
				txtAbHardcode.Visible = false;
				cmbAbList.Visible = true;
				// FindByValue needs the full prefixed value, which defaultAbKey carries; no match
				// leaves the dropdown's first item selected.
				if(defaultAbKey != String.Empty)
				{
					ListItem i = cmbAbList.Items.FindByValue(defaultAbKey);
					if (i != null)
						i.Selected = true;
				}
				// When forcing is on and no preset matched, the list is emptied and the login
				// button disabled, so no login can start from this screen.
				if(forceABName == "true") // force to use that AB only
				{
					cmbAbList.Items.Clear();
					ImageButton1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Rebuilds the start page dropdown: the empty-valued last-visited entry first, then one
		/// item per row of the shortcuts table, with its title as text and its url as value.
		/// </summary>
		private  void ShowGoToPageList()
		{
			GoToPage.Items.Clear();

			DataTable dt		= GetSections().Tables["shortcuts"];
			GoToPage.Items.Add( new ListItem("--Last visited page--", "") );
			ListItem li;

			foreach(DataRow dr in dt.Rows)
			{
				li = new ListItem(dr["title"] as String, dr["url"] as String);
				GoToPage.Items.Add( li );
			}
		}

		/// <summary>
		/// Reads config/sections.xml under the application's physical path into a DataSet the first
		/// time in a session, then returns the instance cached in Session.
		/// </summary>
		private DataSet GetSections()
		{
			String sectionXmlFile = Request.PhysicalApplicationPath + "/config/sections.xml";
			DataSet ds;

			if ( Session["shortcuts_ds"] == null )
			{
				ds = new DataSet("MenuStructureDataSet");
				ds.ReadXml(sectionXmlFile);

				Session.Add("shortcuts_ds", ds);
			}
			else
			{
				ds = (DataSet)Session["shortcuts_ds"];
			}

			return ds;
		}

		/// <summary>
		/// Returns the request cookie's value, or null when the browser did not send that cookie.
		/// </summary>
		private String LoadACookie(string cookieName)
		{
			if (Request.Cookies[cookieName] != null)
			{
				return Request.Cookies[cookieName].Value;
			}
			else 
			{
				return (null);
			}
		}

		/// <summary>
		/// Restores the remember-me state. The checkbox follows loginRememberMe; only when it is
		/// checked are the saved user id and, with no ab query value present, the last address book
		/// restored. A last address book marked W turns NT auto login on, while remember-me off
		/// turns it off even if ProcessAddressBookSelection had set it.
		/// </summary>
		private void LoadCookie()
		{
			cbRememberMe.Checked = false;
			
			if (LoadACookie("loginRememberMe") == "true")
			{
				cbRememberMe.Checked = true;
			}
			else
			{					
				bNtAutoLogin = false; // No need to auto login as the remember me is not checked
			}

			//Only load if remember me checkbox is checked
			if (LoadACookie("loginUserID") != null && cbRememberMe.Checked)
			{
				LoginName.Text = LoadACookie("loginUserID");
			}

			if (LoadACookie("lastDatabase") != null && cbRememberMe.Checked)
			{
				//if not visiting URL without the correct AB  
				if(Request.QueryString["ab"] == null | Request.QueryString["ab"] == String.Empty)
				{
					// lastDatabase holds the prefixed dropdown value, so it matches item values
					// directly; an address book no longer listed is ignored.
					ListItem li = cmbAbList.Items.FindByValue(LoadACookie("lastDatabase"));

					if(li!=null)
					{
						cmbAbList.SelectedIndex = cmbAbList.Items.IndexOf(li);
						if (cmbAbList.SelectedValue[0] == 'W')
						{
							bNtAutoLogin = true; // Only set to true if the remember me was checked and the last login was NT login
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets a cookie for the whole site path that expires ten years from today.
		/// </summary>
		private void SaveACookie(String cookieName, String cookieValue)
		{
			HttpCookie cookie = new HttpCookie(cookieName, cookieValue);

			cookie.Expires = DateTime.Today.AddYears(10);
			cookie.Path = "/";

			Response.Cookies.Add(cookie);
		}

		/// <summary>
		/// Called from EnvironmentSetup after a successful login. The last address book is always
		/// saved; the user id and remember-me flag are saved when the box is checked, and blanked
		/// or set to false when it is not.
		/// </summary>
		private void SaveCookie()
		{
			SaveACookie("lastDatabase", this.cmbAbList.SelectedValue);
			
			if (cbRememberMe.Checked == true)
			{
				SaveACookie("loginUserID", LoginName.Text);
				SaveACookie("loginRememberMe", "true" );
			} 
			else 
			{
				SaveACookie("loginUserID", "");				
				SaveACookie("loginRememberMe", "false");
			}
			//will grab the search string (and the upcoming "&" or "?")
			if (Session["presetAbQueryString"] != null)
				SaveACookie("presetAB", Session["presetAbQueryString"] as String);
			else //else wipe it clean so it wont redirect to presetAB after log out
				SaveACookie("presetAB", String.Empty);
			
			//Correction for 15055
			Request.Cookies.Remove("mwd_tabIdx");			
		}

		/// <summary>
		/// Reads the event logging switch, the Enabled flag, the custom login logo and, on
		/// postback, the LCID setting. Runs at the start of every Page_Load, before CheckEnabled
		/// reads sEnabledValue.
		/// </summary>
		private void LoadWebConfigSettings()
		{
            // Event-logging
            IsEventLoggingOn = false;

            if (System.Configuration.ConfigurationManager.AppSettings["EventLogging"] != null)
            {
                // A value that Convert.ToBoolean cannot parse throws out of this method to
                // Page_Load's general handler.
                IsEventLoggingOn = Convert.ToBoolean( System.Configuration.ConfigurationManager.AppSettings["EventLogging"].ToString() );
            }

			// Check enabled key from the configuration
			try
			{
				// Check to see if the portal is disabled from accessing or being used
				sEnabledValue = System.Configuration.ConfigurationManager.AppSettings["Enabled"].ToString().ToUpperInvariant();
			}
			catch (Exception) 
			{
				// If the key does not exist, assume that it is enabled.
			}
			
			// Load up custom logos & styles
			string sLogoPath = "";		
			// GetLogoImage returns an empty string when no custom logo exists, leaving the image's
			// own URL in place.
			if((sLogoPath = GetLogoImage()) != "")
			{
				logoImage.ImageUrl = sLogoPath;
			}
            // On postback, a numeric LCID setting is sent back as an LCID cookie; a non-numeric
            // value throws inside the try and is ignored.
            if (this.IsPostBack && System.Configuration.ConfigurationManager.AppSettings["LCID"] != null)
            {
                string sLCID = System.Configuration.ConfigurationManager.AppSettings["LCID"];
                int iLCID = Thread.CurrentThread.CurrentCulture.LCID;
                try
                {
                    iLCID = int.Parse(sLCID);
                    Response.Cookies.Add(new HttpCookie("LCID", iLCID.ToString()));
                }
                catch { }
            }
           
        }

		/// <summary>
		/// Locks the login form: the inputs, address book list and remember-me box are disabled,
		/// the login button is hidden, and the given message is shown.
		/// </summary>
		private void DisablePortal(string strDisabledMessage)
		{
			// Disable the username, password, and login button
			LoginName.Enabled = false;
			LoginPassword.Enabled = false;
			ImageButton1.Visible = false;
			cmbAbList.Enabled = false;
			cbRememberMe.Enabled = false;
			ErrorLabel.Text = strDisabledMessage;
		}

        /// <summary>
        /// Treats the portal as disabled when the Enabled setting is "FALSE" in any letter case, or
        /// when GlobalAccess.CheckValrariaEnabled throws. It then throws an exception carrying the
        /// localized unavailable message for Page_Load to show. When enabled, it stores the expiry
        /// string in Session for DisplayLoginScreen.
        /// </summary>
        private void CheckEnabled()
        {
            bool isEnabled = !(0 == sEnabledValue.ToUpperInvariant().CompareTo("FALSE"));

			GlobalAccess gAccess = new GlobalAccess();
			try
            {
                gAccess.CheckValrariaEnabled();                
            }
            catch
            {
                isEnabled = false;
            }
			if(!isEnabled)
			{
				// Default message whn CheckValrariaEnabled failed
				string strDisabledMessage = m_StrResMgr.GetString(-1, "MSG_PORTAL_UNAVAILABLE");
				throw new Exception(strDisabledMessage);
			}

			Session["__expirynagdate"] = gAccess.GetValrariaExpiryString();
		}
		#endregion Event Handlers

		// Loads specified personal settings
		private void LoadPreferences()
		{
			// Loads the user's preferences, fills missing defaults and saves them, then sets
			// session values for the work day caption and the user grouping preferences. Any
			// failure is logged and rethrown, so EnvironmentSetup stops and returns false.
			try
			{
				Preferences oPref = new Preferences(this);
				oPref.Load(abMaster, LoginString, oUser, true);

				// def records per page
				DataTable dt = GetSections().Tables["shortcuts"];
				String key;
				foreach(DataRow dr in dt.Rows)
				{
					// Each section row whose has_grid is "YES" in any letter case gets a key built
					// from its uppercased id, set to 20 when missing; an id of "contacts" gives
					// DefaultRecordsPerPage_CONTACTS.
					if((dr["has_grid"] as String) != null && (dr["has_grid"] as String).ToUpperInvariant().CompareTo("YES") == 0)
					{
						key = "DefaultRecordsPerPage_" + (dr["id"] as String).ToUpperInvariant();
						if(oPref.GetSetting(key) == null)
						{
							oPref.SetSetting(key, "20");
						}
					}
				}

				if (oPref.GetSetting("HIDE_ICONBAR_COMPONENT_TABS") == null)
				{
					oPref.SetSetting("HIDE_ICONBAR_COMPONENT_TABS", 1 );
				}

				if(oPref.GetSetting("DisplayBlankUDFs") == null)
				{
					oPref.SetSetting("DisplayBlankUDFs", "No");
				}

				if (oPref.GetSetting("SearchAllMulti") == null)
				{
					oPref.SetSetting("SearchAllMulti", "No");
				}

				// The blank UDF flag is true only for the exact value "Yes"; the default filled in
				// above makes the setting present here.
				MaxData.SetShowBlankUdfsFlag(this, oPref.GetSetting("DisplayBlankUDFs").StringValue.Value == "Yes" ? true : false);

				// Saving after the defaults are filled stores any settings added above.
				oPref.Save(abMaster, LoginString);
				
				ConfigSettingAccess cfgAccess = abMaster.CreateConfigSettingAccess(LoginString);

				// MyWorkDay display caption
				{
					string display = cfgAccess.GetMyWorkDayCaption();

					// Only a caption different from the default text is kept in Session.
					if (display != "My Work Day")
						Session["OverwriteMyWorkDayTitle"] = display;
				}

				// Load user's preferences regarding DisplayUsersBy
				{
					MultiUserControlPreferences musp = new MultiUserControlPreferences(this.Session);
					{
					    // Reads this user's AMGR settings whose key starts with DisplayUsersBy.
					    ConfigSettingList mcsList =
							cfgAccess.ReadList(MxSearchString.MakeAND(
								MxSearchString.MakeEQ("ApplicationCode", "AMGR"),
								MxSearchString.MakeEQ("TaskCode", oUser.UserId.ToString()),
								MxSearchString.MakeLIKE("KeyCode", "DisplayUsersBy%")));

						foreach (ConfigSetting mcs in mcsList)
						{
							// Each setting is offered to every grouping preference in turn.
							musp.DoGrouping.Load(mcs);
							musp.GroupByAllUsers.Load(mcs);
							musp.GroupByDepartments.Load(mcs);
							musp.GroupByDisabledUsers.Load(mcs);
							musp.GroupByDivisions.Load(mcs);
							musp.GroupBySecurityGroups.Load(mcs);
							musp.GroupByTeams.Load(mcs);
						}
						
						musp.Save(); // some settings may be created

					}
				}
			}
			catch(Exception ex)
			{
				LogException("LoadPreferences", ex);
				throw ex;
			}
		}

		/// <summary>
		/// Runs after LoginPortal succeeds. It reads the logged-in user, loads preferences, and
		/// stores group, option caching, work day, reporter and key indicator settings in Session.
		/// It then writes the date format, alarm and remember-me cookies, clears the timer cookies
		/// and picks the next page into RedirectToUrl. Any exception is logged and returns false,
		/// so no redirect follows.
		/// </summary>
		private bool EnvironmentSetup()
		{
			try
			{
				UserAccess uAccess = abMaster.CreateUserAccess(LoginString);
				oCfgAcc = abMaster.CreateConfigSettingAccess(LoginString);
				// oUser must be set here, before LoadPreferences, IsUserInKeyIndicatorsGroup and
				// EnterThePortal, which all read it.
				oUser = uAccess.ReadLoggedInUser();
				//set the current user
				Session.Add("loggedInUser", oUser);
				Session.Add("loggedInUserID", oUser.UserId.Value);
				
				// authenticated preferences
				LoadPreferences();

				//Determine if user is in the Management Tools group, and if so, make the Mgmt Tools tab visible.
                bool bIsInKeyIndicatorsGroup = IsUserInKeyIndicatorsGroup(uAccess);
                Session["userIsInKeyIndicators"] = (object)bIsInKeyIndicatorsGroup;

				//Read and Store Option Caching in Session
				ReadOptionListCaching();

				Session.Add("MyWorkDayCaption", oCfgAcc.GetMyWorkDayCaption());
				Session.Add("MWDShowAnnouncements", oCfgAcc.GetMyWorkDayShowAnnouncements(oUser.Key));
				Session.Add("MWDShowTasksAndAppointments", oCfgAcc.GetMyWorkDayShowTasksAndAppointments(oUser.Key));
				Session.Add("MWDShowDashboards", oCfgAcc.GetMyWorkDayShowDashboards(oUser.Key));
				Session.Add("DBDisplayName", abMaster.GetCurrentAddressBookName());
                string sDBName = abMaster.GetCurrentSqlDatabaseName();

				Valraria.Data.GlobalAccess gAccess = new Valraria.Data.GlobalAccess();
				Session["reporterUrl"] = gAccess.GetMaConfigString("", sDBName, "RPTR_URL");

				//Read Preferences from per Database
				if (bIsInKeyIndicatorsGroup)
				{
					//Read the KEY_SERVER_ASP value per database.
					string sKIndServer = gAccess.GetMaConfigString("", sDBName, "KIND_SERVER_ASP");
					//Modify the string sKIndServer to disregard anything after the first question mark
					if (sKIndServer.IndexOf("?") > -1) 
					{
						// Everything from the first question mark on is dropped, so "page.asp?a=1"
						// becomes "page.asp".
						sKIndServer = sKIndServer.Split('?')[0];
					}
					Session["keyIndicatorsURL"] = sKIndServer;
				}

                ///////////////////////////////////////////////////////////
                // Load current User's Encrypted password for AddressBook//
                // Needed for Scalable deployment installations          //
                ///////////////////////////////////////////////////////////
                try
                {
                    // A failure here is ignored and only leaves userEncPwd unset.
                    Session.Add("userEncPwd", abMaster.AnalyzeString(LoginString)); 
                }
                catch(Exception)
                {}
                 
                /////////////////////////////////////////////////////////////////////////
                //Store the Date Format as a Cookie to be accessed by all the xsl pages//
                /////////////////////////////////////////////////////////////////////////
                String globalDateFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                String UserDateFormat = "";

                // The day, month and year order comes from the culture's short date pattern.
                // "M/d/yyyy" gives mmddyy, "dd/MM/yyyy" gives ddmmyy, and anything else, such as
                // "yyyy-MM-dd", gives yymmdd.
                if(globalDateFormat.ToLower().StartsWith("m"))
                    UserDateFormat = "mmddyy";
                else if(globalDateFormat.ToLower().StartsWith("d"))
                    UserDateFormat = "ddmmyy";
                else
                    UserDateFormat = "yymmdd";

				HttpCookie dateFormatCookie = new HttpCookie("emppDateFmt", UserDateFormat);
				Response.Cookies.Add(dateFormatCookie);

				////////////////////////////////////////////////////////////////////////
				//Store the Alarm Period Check timespan as a Cookie to be accsed by all the xsl pages//
				////////////////////////////////////////////////////////////////////////
                String alarmCheckPeriod_Millisecond = System.Configuration.ConfigurationManager.AppSettings["AlarmCheckPeriod_Seconds"];

                // The AlarmCheckPeriod_Seconds value is copied to the AlarmPeriod cookie as is; a
                // missing or empty value gives "60".
                if ((!string.IsNullOrEmpty(alarmCheckPeriod_Millisecond)) )
                {
                    HttpCookie cookieAlarmPeriod = new HttpCookie("AlarmPeriod", alarmCheckPeriod_Millisecond);
                    Response.Cookies.Add(cookieAlarmPeriod);
                }
                else // use default value 60seconds
                {
                    HttpCookie cookieAlarmPeriod = new HttpCookie("AlarmPeriod", "60");
                    Response.Cookies.Add(cookieAlarmPeriod);
                }

                // The cookies are saved only once setup has succeeded this far. EnterThePortal
                // runs last because it needs oUser and oCfgAcc.
                this.SaveCookie();
				ClearTimerCookie();
                this.EnterThePortal();
            }
            catch(Exception ex)
            {
                LogException("EnvironmentSetup", ex);
                return false;
            }
            return true;
        }

		/// <summary>
		/// For each timer status cookie the browser sent, the response sets it to an empty value
		/// expiring one day from now.
		/// </summary>
		private void ClearTimerCookie()
		{
			if (Request.Cookies["__PHONETIMERSTATUS"] != null)
			{
				Response.Cookies["__PHONETIMERSTATUS"].Value = "";
				Response.Cookies["__PHONETIMERSTATUS"].Expires = System.DateTime.Now.AddDays(1);                
			}
			if (Request.Cookies["__TIMERSTATUS"] != null)
			{
				Response.Cookies["__TIMERSTATUS"].Value = "";
				Response.Cookies["__TIMERSTATUS"].Expires = System.DateTime.Now.AddDays(1);                
			}
		}

		/// <summary>
		/// Chooses the page to open after login and stores it in RedirectToUrl. The default is
		/// AmMyWorkDay.aspx. When the work day start page is forced, the MWDPageURL setting
		/// replaces it; otherwise the start page dropdown decides, and a pending address book
		/// search overrides all of these.
		/// </summary>
		private void EnterThePortal()
		{
			String sNextPage = String.Empty;

            sNextPage = "AmMyWorkDay.aspx";
            String myLastVisitedPageName = "lastVisitedPage_" + oUser.UserId.Value;
            if (!oCfgAcc.GetMyWorkDayForceStartup(oUser.Key))
            {
                // Index 0 is the last-visited entry. The page comes from the per-user cookie, or
                // from a subkey of the CookiesName cookie when that value is null, with any query
                // string removed.
                if (GoToPage.SelectedIndex == 0)
                {
                    try
                    {
                        // A missing cookie throws, as does a page that IsLocalPageUrl rejects, and
                        // the catch then uses the MainPageURL setting.
                        sNextPage = Request.Cookies[myLastVisitedPageName].Value;
                        if (sNextPage == null)
                        {
                            sNextPage = Request.Cookies[LoginForm.CookiesName][myLastVisitedPageName];
                        }
                        if (sNextPage.IndexOf("?") > -1)
                        {
                            sNextPage = sNextPage.Substring(0, sNextPage.IndexOf("?"));
                        }
                        if (!IsLocalPageUrl(sNextPage))
                        {
                            throw new UriFormatException(sNextPage);
                        }
                    }
                    catch
                    {
                        // No record of lastVisitedPage.
                        try
                        {
                            sNextPage = System.Configuration.ConfigurationManager.AppSettings["MainPageURL"].ToString();
                        }
                        catch { }
                    }
                }
                else
                {
                    // Other entries hold a path that is appended to the application path.
                    sNextPage = Request.ApplicationPath + GoToPage.SelectedValue;
                }
            }
            else
            {
                try
                {
                    sNextPage = System.Configuration.ConfigurationManager.AppSettings["MWDPageURL"].ToString();
                }
                catch { }
            }
			// An ss search string stored by LoginPortal sends the user to the address book page,
			// whatever start page was chosen.
			if (Session["_ab_searchstring"] != null)
			{
				sNextPage = "Content/AddressBook.aspx";
			}
            RedirectToUrl = sNextPage;
		}

		private static bool IsLocalPageUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return false;
			foreach (char c in url)
			{
				if (char.IsControl(c) || c == '\\')
					return false;
			}
			if (url.TrimStart().StartsWith("//") || url.IndexOf(':') > -1)
				return false;
			Uri uri;
			return Uri.TryCreate(url, UriKind.Relative, out uri);
		}

		/// <summary>
		/// Walks the user's groups and stops at the first whose internal id equals .KEYIND00
		/// exactly; it returns false when none does or the list is empty.
		/// </summary>
		private bool IsUserInKeyIndicatorsGroup(UserAccess uAccess)
		{
			GroupList groups = uAccess.ReadGroupList(oUser);
			IEnumerator enumer = groups.GetEnumerator();
			bool bFlag = false;
			while(enumer.MoveNext())
			{
				if(((Group)enumer.Current).InternalGroupId.ToString().CompareTo(".KEYIND00") == 0)
				{
					bFlag = true;
					break;
				}
			}
			return bFlag;
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Takes the string resource manager from Session and sets the interface strings before the
		/// designer setup and base initialization, so labels and bindings are ready before
		/// Page_Load.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			// Get the string resources from Session
			this.m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];
			this.SetInterfaceStrings();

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

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}

		/// <summary>
		/// Checks whether a file with a specific name exists in the CustomGraphics folder
		/// </summary>
		/// <returns>"" if no file exists, or the name of the original file.</returns>
		private string GetLogoImage()
		{
			// A found logo is remembered as true in application state, so later requests skip the
			// file check. When no file exists, nothing is stored and the check repeats on each
			// call.
			bool bFound = false;
			Object objFound = null;
			try
			{
				objFound = Application["customImageLoginLogo"];
				if(objFound != null)
				{
					bFound = (bool) objFound;
				}
			}
			catch(Exception)
			{}
			if(!bFound)
			{
				if(System.IO.File.Exists(this.Request.PhysicalApplicationPath + @"CustomGraphics\LoginCorporate.gif"))
				{
					bFound = true;
					Application["customImageLoginLogo"] = bFound; 
				}
			}
			if(bFound)
			{
				return "CustomGraphics/LoginCorporate.gif";
			}
			return "";
		}

		/// <summary>
		/// Stores EnableOptionListCaching in Session: true when the setting is missing or cannot be
		/// parsed as a boolean, otherwise its parsed value.
		/// </summary>
		private void ReadOptionListCaching()
		{
		   object objOptionCaching = ConfigurationManager.AppSettings["EnableOptionListCaching"];
		   bool bOptionCaching = true;
		   try
		   {
				if (objOptionCaching != null)
					bOptionCaching = Convert.ToBoolean(objOptionCaching);
		   }
		   catch { }
		   Session["EnableOptionListCaching"] = bOptionCaching;
		}
	}
}
