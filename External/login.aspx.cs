/*
 * Runs the sign-in page of an external portal, which has three panels: sign in, create an account,
 * and have forgotten credentials e-mailed. On every request Page_Load loads the interface strings,
 * reuses or builds the address-book object kept in Session["maxAb"] from app settings, and
 * attaches client scripts that write a mode word into the hidden sMode field. A postback with an
 * empty sMode is a sign-in. It calls the address book's external login and stores the login string
 * and visitor key in session. ReadConfigSettings then fills session flags, EnvironmentSetup loads
 * the user and picks a landing page, and the browser is sent to Logging.aspx. Other sMode words
 * switch panels, create an account or send credentials, and failures either show a message or
 * redirect to Admin/Error.aspx with the error stored in session.
 */
namespace Valraria.External
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;
	
	/// <summary>
	/// Implementing IRequiresSessionState gives the page read/write session access. Almost every
	/// step depends on it, because state passes between these methods, and on to later pages,
	/// through Session keys such as "maxAb", "loginString", "visitorKey" and
	/// "StringResourceManager".
	/// </summary>
	public class LoginForm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Source name handed to the event log by EventLog_WriteEntry; nothing is written unless
		/// IsEventLoggingOn is true.
		/// </summary>
		const string Log_Source = "ExternalPortal";

		private const string CookiesName = "EXTPBetCookies";

		/// <summary>
		/// Before posting back, the SetMode(...) scripts attached in Page_Load write a mode word
		/// here. Page_Load dispatches on that word, and an empty value means a sign-in submit.
		/// Handled branches reset it to "" so the next plain submit is treated as a sign-in again.
		/// </summary>
		protected HtmlInputHidden sMode;
		protected TextBox txtLastName;
		protected TextBox txtEmail;
		protected TextBox txtPIN;
		protected TextBox txtUID;
		protected TextBox txtPwd;
		protected TextBox txtConfirmPwd;
		protected Table Table2;
		protected ImageButton btnOK;
		protected ImageButton btnCancel;
		protected Table Table3;
		protected Table Table1;
		protected Panel panelCreateAcct;
		protected Table Table5;
		protected TextBox txtForgottenPwdLastName;
		protected TextBox txtForgottenPwdUserID;
		protected TextBox txtForgottenPwdEmail;
		protected Table Table8;
		protected Table Table6;
		protected ImageButton btnForgottenPwdOK;
		protected ImageButton btnForgottenPwdCancel;
		protected Table Table7;
		protected Table Table4;
		protected Panel panelForgottenPwd;
		protected System.Web.UI.WebControls.Image MainGraphic;
		protected TextBox LoginName;
		protected TextBox LoginPassword;
		protected CheckBox cbRememberMe;
		protected ImageButton ImageButton1;
		protected LinkButton btnForgottenPwd;
		protected LinkButton btnCreateAccount;
		protected Label lblMainErrorLine;
		protected Panel panelLogin;
		protected HtmlForm MxLogin;
		protected Button btnSubmit;

		/// <summary>
		/// Recomputed on every Page_Load from the "EventLogging" app setting. Convert.ToBoolean
		/// accepts only "true"/"false" in any case and throws on other text, which would fail the
		/// request.
		/// </summary>
		bool IsEventLoggingOn = false;

		/// <summary>
		/// Set in Page_Load from ExternalSessionManagement.GetPortalName on every request.
		/// </summary>
		public string PageCaption = "";
		/// <summary>
		/// Filled by GetLogoImage only on the paths that redisplay the form; the successful sign-in
		/// path leaves it empty because it redirects.
		/// </summary>
		public string LogoImage = "";

		/// <summary>
		/// Set by EnterThePortal and appended as the r parameter of the Logging.aspx redirect.
		/// </summary>
		string RedirectToUrl = "";		// where we will send the page after setup is complete

		/// <summary>
		/// Message text for the create-account and forgotten-password panels. On the create-account
		/// path a non-empty value gets "&lt;br&gt;&amp;nbsp;" appended, so it carries markup rather
		/// than plain text.
		/// </summary>
		public string ErrorLine = "";

		/// <summary>
		/// Filled through the ref parameter of GetKeyForConfiguredAddressBook. It selects
		/// ExternalLoginAuth instead of ExternalLogin during sign-in.
		/// </summary>
		private bool ntAuth = false;

		/// <summary>
		/// Result of the external login; copied to Session["loginString"] and passed to every
		/// Create*Access call that follows.
		/// </summary>
		private string _loginString;

		/// <summary>
		/// Set by EnvironmentSetup from ReadLoggedInUser and also stored in
		/// Session["loggedInUser"].
		/// </summary>
		public Valraria.Data.User oUser;

		private Valraria.Data.ConfigSettingAccess oCfgAcc;

		/// <summary>
		/// OnInit reads this from Session["StringResourceManager"], which only a successful sign-in
		/// stores. It is therefore null on a fresh session and is built in Page_Load before any
		/// string lookup.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrMgr;
		
		/// <summary>
		/// Typed view of Context.Profile; the cast fails if the configured profile is not a
		/// DefaultProfile.
		/// </summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get {
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		protected global::ASP.global_asax ApplicationInstance {
			get {
				return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}
		
		/// <summary>
		/// Copies localized texts into the protected interfaceString fields at the end of the class
		/// and sets the remember-me checkbox caption. It needs m_StrMgr to be non-null, which is
		/// why Page_Load builds the manager before calling this.
		/// </summary>
		void SetInterfaceStrings()
		{
			this.interfaceStringForgetCredentialTitle = m_StrMgr.GetString(-1, "GEN_LOGIN_FORGOTTEN_CREDENTIAL_TITLE");
			this.interfaceStringRegisterTitle = m_StrMgr.GetString(-1, "GEN_LOGIN_REGISTER_TITLE");
			this.interfaceStringRegisterNewUserIDPswd = m_StrMgr.GetString(-1, "GEN_LOGIN_REGISTER_NEW_USERID_PSWD");
			this.interfacestringRegisterLName = m_StrMgr.GetString(-1, "FLD_REGISTER_LNAME");
			this.interfaceStringRegisterEmail = m_StrMgr.GetString(-1, "FLD_REGISTER_EMAIL");
			this.interfaceStringRegisterPIN = m_StrMgr.GetString(-1, "FLD_REGISTER_PIN");
			this.interfaceStringRegisterUserID = m_StrMgr.GetString(-1, "FLD_REGISTER_USERID");
			this.interfaceStringRegisterPSWD = m_StrMgr.GetString(-1, "FLD_REGISTER_PASSWORD");
			this.interfaceStringRegisterCofirmPSWD = m_StrMgr.GetString(-1, "FLD_REGISTER_CONFIRM_PASSWORD");
			this.interfaceStringRegisterInfo = m_StrMgr.GetString(-1, "MSG_REGISTER_INFO");
			this.interfaceStringLoginUserID = m_StrMgr.GetString(-1, "FLD_LOGIN_USERID");
			this.interfaceStringLoginPSWD = m_StrMgr.GetString(-1, "FLD_LOGIN_PASSWORD");
			this.cbRememberMe.Text = m_StrMgr.GetString(-1, "FLD_LOGIN_REMEMBER_ME");
			this.interfaceStringLoginForgotCredential = m_StrMgr.GetString(-1, "GEN_LOGIN_FORGOT_CREDENTIAL");
			this.interfaceStringLoginRegisterNow = m_StrMgr.GetString(-1, "GEN_LOGIN_REGISTER_NOW");
			this.interfaceStringForgetLName = m_StrMgr.GetString(-1, "FLD_FORGET_LNAME");
			this.interfaceStringForgetUserID = m_StrMgr.GetString(-1, "FLD_FORGET_USERID");
			this.interfaceStringForgetEmail = m_StrMgr.GetString(-1, "FLD_FORGOT_EMAIL");
		}

		/// <summary>
		/// Returns the key of the address book whose name equals the "AddressBook" app setting,
		/// ignoring case, and sets ntAuth from that entry's RequiresWindowsAuthentication. It
		/// returns "" when the setting is missing, when Enabled is "FALSE", when
		/// CheckValrariaEnabled throws, or when no name matches. ntAuth is left untouched when
		/// nothing matches, so callers reset it to false before calling.
		/// </summary>
		string GetKeyForConfiguredAddressBook(ref bool ntAuth)
		{
			string sAddressBookKey = "";
			string sADN = "";
			bool bEnabled = false;

			try
			{
				// A missing key gives null from AppSettings, so ToUpper throws and the catch turns
				// it into "".
				sADN = System.Configuration.ConfigurationSettings.AppSettings["AddressBook"].ToUpper();
			}
			catch
			{
				sADN = "";
			}

			try
			{
				// Only the text "FALSE" (any case) disables. A value such as "no" counts as
				// enabled, and a missing key throws in ToUpper and disables.
				bEnabled = (0 == "FALSE".CompareTo(System.Configuration.ConfigurationSettings.AppSettings["Enabled"].ToUpper() )) ? false : true;
			}
			catch
			{
				bEnabled = false;
			}

			GlobalAccess oGlobalAcc = new GlobalAccess();
			try
			{
				// Any exception from this check disables the address book, whatever the Enabled
				// setting says.
				oGlobalAcc.CheckValrariaEnabled();
			}
			catch
			{
				bEnabled = false;
			}

			// Both conditions are required. For example, AddressBook="Sales" with Enabled="true"
			// continues to the lookup, while Enabled="False" or an empty name returns "" at once.
			if (!( 0 < sADN.Length && bEnabled)) return sAddressBookKey;
			try
			{
				AddressBookList oList = oGlobalAcc.ReadAddressBookList();

				AddressBook oCfg;
				foreach(System.Object item in oList)
				{
					oCfg = (AddressBook)item;
					// Both sides are upper-cased, so a stored name "sales" matches the setting
					// "Sales". The break keeps the first match when names repeat.
					if (0 == oCfg.Name.ToString().ToUpper().CompareTo(sADN))
					{
						// this is our Address Book
						ntAuth = oCfg.RequiresWindowsAuthentication;
						sAddressBookKey = oCfg.Key;
						break;
					}
				}
			}
			catch(Valraria.Data.MxException pe)
			{
				Session.Add("lastErrorException",pe);
				Session["errorLoginPage"] = "../Default.aspx";
				// Response.Redirect(url) ends the request by throwing ThreadAbortException, so the
				// return below is not reached on this path.
				Response.Redirect("Admin/Error.aspx");
			}

			return sAddressBookKey;
		}

		/// <summary>
		/// The order of steps matters here. The string manager must exist before
		/// SetInterfaceStrings, Session["maxAb"] must be present before any branch casts it, and
		/// the session keys are cleared before the mode dispatch.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Null on a fresh session, because OnInit found no Session["StringResourceManager"]; a
			// customer-type manager is used until sign-in picks the real type.
			if (null==m_StrMgr)
			{
				m_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.CustomerPublishingCenter, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
			}
			SetInterfaceStrings();

			IsEventLoggingOn = false;
			if (null != System.Configuration.ConfigurationSettings.AppSettings["EventLogging"])
			{
				IsEventLoggingOn = System.Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["EventLogging"].ToString());
			}

			if(IsPostBack==false)
			{
				// Runs only on the first GET, so the culture and the "LCID" cookie are set once
				// per visit, from the value GetCultureForSorting reports back.
				if (null != System.Configuration.ConfigurationSettings.AppSettings["LCID"])
				{
					ExternalSessionManagement.SetCultureForSorting(this, System.Configuration.ConfigurationSettings.AppSettings["LCID"]);
					int lcid = ExternalSessionManagement.GetCultureForSorting(this);
					Response.Cookies.Add(new HttpCookie("LCID", lcid.ToString()));
				}
			}

			PageCaption = ExternalSessionManagement.GetPortalName(this);

			lblMainErrorLine.Text = "";

			// Only an exact "MA_PARTNER" context picks the partner graphic; every other context,
			// "MA_CUSTOMER" included, gets the customer graphic.
			if (0 == ExternalSessionManagement.GetPortalContext(this).CompareTo(("MA_PARTNER")))
			{
				MainGraphic.ImageUrl="images/LoginPage/login_maingraphic_partner.gif";
			}
			else
			{
				MainGraphic.ImageUrl="images/LoginPage/login_maingraphic_customer.gif";
			}

			// set the virtual folder name - for internal portal this is the full path (which is empty in this case)
			// for external portal this is the actual visible path to the pages.
			String foldername = Request.Url.AbsolutePath.ToLower();
			// The request path must contain "default.aspx" in any case; for
			// "/Portal/Default.aspx" this gives "/Portal/". If it is absent, IndexOf returns -1
			// and Substring throws.
			foldername = Request.Url.AbsolutePath.Substring(0,foldername.IndexOf("default.aspx"));
			Images.SetPortalFolderName(foldername);


			// if the Address Book is not yet define in the session then check if it can be constructed
			bool needAb = true;
			// When Session["maxAb"] is absent, oAb is null and GetType throws
			// NullReferenceException, which is caught here. An object of any type other than
			// AddressBookMaster also leaves needAb true and is replaced.
			try
			{
				System.Object oAb = Session["maxAb"];
				if (0 == "Valraria.Data.AddressBookMaster".CompareTo(oAb.GetType().ToString()))
					needAb = false;
			}
			catch (System.NullReferenceException)
			{
				needAb = true;
			}
			// ntAuth is only set by GetKeyForConfiguredAddressBook, so it is also read when the
			// address book comes from the session.
			ntAuth = false;
			// On this path the returned key is discarded; the call only refreshes ntAuth.
			if (!needAb) GetKeyForConfiguredAddressBook(ref ntAuth);
			if (needAb)
			{
				string sAddressBookKey = GetKeyForConfiguredAddressBook(ref ntAuth);
				// With an empty key the redirect ends the request, so AddressBookMaster is never
				// built from "".
				if (0==sAddressBookKey.Length)
				{
					Session.Add("lastErrorException",m_StrMgr.GetString(-1,"MSG_LoginErrorPortalNotEnabled"));
					Session["errorLoginPage"] = "../Default.aspx";
					Response.Redirect("Admin/Error.aspx");
				}

				AddressBookMaster oAb = new Valraria.Data.AddressBookMaster(sAddressBookKey);
				// Kept in session so later requests of this page and the content pages reuse one
				// address-book object.
				Session["maxAb"] = oAb;

			}

			// Each script runs in the browser before the postback and names the action that
			// Page_Load should take for it.
			btnCreateAccount.Attributes.Add("onclick", "SetMode('new account');");
			btnOK.Attributes.Add("onclick", "SetMode('go');");
			btnCancel.Attributes.Add("onclick", "SetMode('back');");

			btnForgottenPwd.Attributes.Add("onclick","SetMode('forgotten pwd');");
			btnForgottenPwdOK.Attributes.Add("onclick", "SetMode('send credentials');");
			btnForgottenPwdCancel.Attributes.Add("onclick", "SetMode('back');");

			// sMode is used to stop calls being handled after Create Account or Login Request is Cancelled
			// the mode needs to reset after the call has been processed

			Session["loginString"] = "";
			// Cleared on every request before the dispatch, so any path other than a successful
			// sign-in leaves these values empty.
			Session["loginUserID"] = "";
			Session["showLoggedNotes"] = false;

			// Sign-in branch: a postback that carries no mode word, such as pressing Enter or an
			// ImageButton1 click.
			if( (IsPostBack) && (0 == sMode.Value.Length) )
			{
				ActivatePanel(1);
				bool loginSuccess = false;

				if (!loginSuccess)
				{
					_loginString = "";
					try
					{
						String visitorKey = "";
						String eContext = ExternalSessionManagement.GetPortalContext(this);
						String eSubContext = ExternalSessionManagement.GetPortalSubContext(this);
						// Both login calls take the portal context, sub-context, alternate
						// category and the typed credentials, and return the visitor's key through
						// the ref argument.
						if (ntAuth)
						{
							_loginString = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).ExternalLoginAuth(eContext, eSubContext, GetAlternateRequiredCategory(), LoginName.Text, LoginPassword.Text, ref visitorKey);
						}
						else
						{
							_loginString = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).ExternalLogin(eContext, eSubContext, GetAlternateRequiredCategory(), LoginName.Text, LoginPassword.Text, ref visitorKey);
						}

						// The manager is rebuilt for the signed-in portal type and loaded with the
						// address book's customized strings. It is then saved in session, where
						// OnInit on later requests and the fallbacks in ReadConfigSettings and
						// EnvironmentSetup find it.
						if (0==eContext.CompareTo("MA_PARTNER"))
							m_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.PartnerPublishingCenter, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
						else
							m_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.CustomerPublishingCenter, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);

						m_StrMgr.InitAddressBookCustomizedStrings((Valraria.Data.AddressBookMaster)Session["maxAb"], _loginString);
						Session["StringResourceManager"] = m_StrMgr;

						Session["visitorKey"] = visitorKey;	
						Session["_subcontext"] = eSubContext;
						// Strips "/default.aspx" from the path, ignoring case; for example
						// "/Portal/Default.aspx" becomes "/Portal".
						Session["PortalRootName"] = System.Text.RegularExpressions.Regex.Replace(Request.Url.AbsolutePath, "/default.aspx", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					}
					catch(Valraria.Data.MxCompatibleDbVersionException dbEx)
					{
						// ErrorDetail "NEW", "OLD" and "SQLONLY" each map to their own message,
						// and anything else maps to the incompatible message. Like the catches
						// below, this abandons the session and returns, so nothing from the failed
						// attempt is carried forward.
						ActivatePanel(1);
						if(0==dbEx.ErrorDetail.CompareTo("NEW"))
						{
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_UPGRADED");
						}
						else if(0==dbEx.ErrorDetail.CompareTo("OLD"))
						{
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_OLD");
						}
						else if(0==dbEx.ErrorDetail.CompareTo("SQLONLY") )
						{
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_NOT_FOUND");
						}
						else
						{
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_INCOMPATIBLE");
						}
						LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					}
					catch(Valraria.Data.MxException)
					{
						ActivatePanel(1);
						// Any address-book error not matched above is reported as a wrong user ID
						// or password.
						lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_LOGIN_FAIL_INCORRECT_USERID_PSWD");
						LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					}
					catch(Exception eUntrapped)
					{
						ActivatePanel(1);
						LogException("Page_Load", eUntrapped);
						// The message is HTML-encoded because it is placed straight into the
						// label's markup.
						lblMainErrorLine.Text = "Error: " + HttpUtility.HtmlEncode(eUntrapped.Message);
						LogoImage = GetLogoImage();
						Session.Abandon();
						return;
					}
				}

				// The order matters. WriteSessionForVisitorParentKey and ReadConfigSettings read
				// Session["loginString"] and Session["visitorKey"], and EnvironmentSetup relies on
				// the section flags that ReadConfigSettings writes.
				Session["loginString"] = _loginString;
				WriteSessionForVisitorParentKey();
				Session["loginUserID"] = LoginName.Text;
				
				Session["urlBase"] = System.Text.RegularExpressions.Regex.Replace(Request.Url.AbsolutePath, "/default.aspx", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				ReadConfigSettings();

				// Page sizes are stored as strings.
				Session.Add("currentPageSize", "20");
				Session.Add("currentNewsPageSize","10");
				Session.Add("currentEventsPageSize","10");

				// The Response.Cookies indexer creates the cookie when it is absent. With
				// remember-me checked, it keeps the user ID and the flag for six months from
				// today's midnight. Otherwise the expiry is set to yesterday, so the browser drops
				// any earlier cookie.
				HttpCookie loginCookie = Response.Cookies["MainLogin"];
				loginCookie.Path = ExternalSessionManagement.GetCookiePath(this);
				if (cbRememberMe.Checked)
				{
					loginCookie["loginUserID"] = LoginName.Text;
					loginCookie["loginRememberMe"] = "true";
					loginCookie.Expires = DateTime.Today.AddMonths(6);
				}
				else
				{
					loginCookie.Expires = System.DateTime.Now.AddDays(-1);
				}

				// Sets RedirectToUrl; on failure it redirects to the error page itself and ends
				// the request.
				EnvironmentSetup();

				EventLog_WriteEntry("Entering " + RedirectToUrl,System.Diagnostics.EventLogEntryType.Information);

				// Passing false lets the page finish without ThreadAbortException; for example the
				// browser is sent to "Logging.aspx?r=Content/Main.aspx".
				Response.Redirect("Logging.aspx?r=" + RedirectToUrl, false);
			}
			else
			{
				if( (IsPostBack) && (0 == sMode.Value.ToString().CompareTo("new account")) )
				{
					// Cleared so the next plain submit from this panel counts as a sign-in again.
					sMode.Value = "";
					
					ActivatePanel(2);
				}
				else if( (IsPostBack) && (0 == sMode.Value.ToString().CompareTo("forgotten pwd")) )
				{
					// The forgotten-password fields are emptied so the panel always opens blank.
					txtForgottenPwdLastName.Text = "";
					txtForgottenPwdUserID.Text = "";
					txtForgottenPwdEmail.Text = "";
					sMode.Value = "";

					ActivatePanel(3);
				}
				else if( (IsPostBack) && (0 == sMode.Value.ToString().CompareTo("send credentials")) )
				{
					// we need to send forgotten password based on Email, UserID and LastName together
					bool errorFound = true;

					// errorFound stays true only when EmailForgottenCredentials returns without
					// throwing; each catch sets it to false, and true leads to the success message
					// below.
					try
					{
						string eContext = ExternalSessionManagement.GetPortalContext(this);
						string eSubContext = ExternalSessionManagement.GetPortalSubContext(this);

						// The address-book key is looked up again and passed with the three typed
						// fields; the ntAuth value this produces is not used on this path.
						ntAuth = false;
						((Valraria.Data.AddressBookMaster) Session["maxAb"]).EmailForgottenCredentials(eContext, eSubContext, GetAlternateRequiredCategory(), GetKeyForConfiguredAddressBook(ref ntAuth), txtForgottenPwdLastName.Text, txtForgottenPwdUserID.Text, txtForgottenPwdEmail.Text);
					}
					catch(Valraria.Data.MxForgottenCredentialMandatoryConfigurationException)
					{
						// Each failure keeps the forgotten-password panel visible and puts the
						// matching message in ErrorLine; unlisted exceptions get the database
						// message.
						ActivatePanel(3);
						ErrorLine = m_StrMgr.GetString(-1, "MSG_ForgottenCredentialsErrorMandatoryConfiguration");

						errorFound = false;
					}
					catch(Valraria.Data.MxForgottenCredentialMandatoryFieldsException)
					{
						ActivatePanel(3);
						ErrorLine = m_StrMgr.GetString(-1, "MSG_ForgottenCredentialsErrorMandatoryFields");
						errorFound = false;
					}
					catch(Valraria.Data.MxExternalLoginRetrieveException)
					{
						ActivatePanel(3);
						ErrorLine = m_StrMgr.GetString(-1, "MSG_ForgottenCredentialsErrorRetrieve");
						errorFound = false;
					}
					catch (Exception)
					{
						ActivatePanel(3);
						ErrorLine = m_StrMgr.GetString(-1, "MSG_ForgottenCredentialsErrorDatabase");
						errorFound = false;
					}

					// Send feedback message - successful.
					if(true == errorFound)
					{
						// Success returns to the login panel and shows the confirmation in the
						// main error label.
						sMode.Value = "";
						ActivatePanel(1);
						lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ForgottenCredentialsSuccess");
						LogoImage = GetLogoImage();
					}
				}
				else if( (IsPostBack) && (0 == sMode.Value.ToString().CompareTo("go")) )
				{
					// The create-account submit posts the "go" mode word. ValidateCreateAccount
					// gates the call, and an empty ErrorLine at the end means success.
					sMode.Value = "";
					
					ErrorLine = "";
					if (ValidateCreateAccount())
					{
						try
						{
							string eContext = ExternalSessionManagement.GetPortalContext(this);
							string eSubContext = ExternalSessionManagement.GetPortalSubContext(this);

							((Valraria.Data.AddressBookMaster) Session["maxAb"]).ExternalLoginCreate(eContext, eSubContext, GetAlternateRequiredCategory(), txtLastName.Text, txtEmail.Text, txtPIN.Text, txtUID.Text.ToUpper(), txtPwd.Text.ToUpper() ); 
							// The user ID and password are upper-cased before creation, and the
							// login form is prefilled with the same values. For example,
							// "jsmith"/"pass1" is created and prefilled as "JSMITH"/"PASS1".
							ActivatePanel(1);
							LoginName.Text = txtUID.Text.ToUpper();
							LoginPassword.Attributes.Add("value", txtPwd.Text.ToUpper());
							LogoImage = GetLogoImage();
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_CreateLoginSuccess");
						}
						catch(Valraria.Data.MxLoginException)
						{
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxLoginException");
						}
						catch(Valraria.Data.MxLoginAddressBookDefinitionException)
						{
							// This custom exception serves to detail that there is no such address book, or is incorrectly defined.
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxLoginAddressBookDefinition");
						}
						catch(Valraria.Data.MxExternalLoginResolveAbEntryException)
						{
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxExternalLoginResolveAbEntry");
						}
						catch(Valraria.Data.MxExternalLoginCreateException)
						{
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxExternalLoginCreate");
						}
						catch(Valraria.Data.MxExternalLoginUniqueIdException)
						{
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxExternalLoginUniqueId");
						}
						catch(Valraria.Data.MxExternalLoginCategoryRequirementException)
						{
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxExternalLoginCategoryRequirement");
						}
						catch(Valraria.Data.MxMaConfigConnectionException)
						{
							ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMxMaConfigConnection");
						}
						catch(Exception gen)
						{
							// Exceptions not listed above show their raw message.
							ErrorLine = gen.Message;
						}
					}
					else
					{
						ErrorLine = m_StrMgr.GetString(-1, "MSG_CreateLoginErrorMandatoryFields");
					}


					// A non-empty ErrorLine keeps the create-account panel visible; success has
					// already switched to the login panel.
					if (0<ErrorLine.Length)
					{
						ErrorLine = ErrorLine + "<br>&nbsp;";
						ActivatePanel(2);
						
					}
				}
				else if( (IsPostBack) && (0 == sMode.Value.ToString().CompareTo("back")) )
				{
					sMode.Value = "";

					ActivatePanel(1);
					// The redirect ends the request and reloads the page as a fresh GET.
					Response.Redirect("default.aspx");
				}
				else
				{

					// First visit or an unrecognized mode word. Abandon ends the session when this
					// request finishes, so values stored above, Session["maxAb"] included, are
					// gone on the next request and are rebuilt then.
					Session.Abandon();

					if (null != Request.Cookies["MainLogin"])
					{
						// Prefills from the remember-me cookie; the box is ticked only when the
						// stored flag is exactly "true".
						LoginName.Text = Request.Cookies["MainLogin"]["loginUserID"];
						cbRememberMe.Checked = (Request.Cookies["MainLogin"]["loginRememberMe"]=="true") ? true : false ;
					}

					LogoImage = GetLogoImage();
				}
			}
			
		}
		

		/// <summary>
		/// Returns the "AlternateRequiredCategory" app setting, or "" when it is absent. The value
		/// is passed to every login, create and forgotten-credentials call and is used in
		/// LogNewLoginToNote.
		/// </summary>
		string GetAlternateRequiredCategory()
		{
			string sAlt = "";
			try
			{
				sAlt = System.Configuration.ConfigurationSettings.AppSettings["AlternateRequiredCategory"];
			}
			catch(Exception)
			{
				sAlt = "";
			}
			if (null==sAlt)
			{
				sAlt = "";
			}
			return sAlt;
		}

		/// <summary>
		/// Prefers CustomGraphics/LoginCorporate.gif, otherwise returns the default logo for the
		/// partner or customer context. Any other context gives "".
		/// </summary>
		string GetLogoImage()
		{
			string sLogo = "";
			bool customLogoExists = false;
			try
			{
				// A missing Application entry unboxes null and throws, leaving the flag false.
				customLogoExists = (bool)Application["customImageLoginLogo"];
			}
			catch(Exception)
			{
				
			}
			// Only a found file is cached in Application state, so the disk is checked again on
			// each call until the custom logo exists.
			if(!customLogoExists && System.IO.File.Exists(Request.PhysicalApplicationPath + @"CustomGraphics\LoginCorporate.gif"))
			{
				customLogoExists = true;
				Application["customImageLoginLogo"] = customLogoExists;
			}
			if (customLogoExists)
			{
				sLogo = @"CustomGraphics/LoginCorporate.gif";
			}
			else
			{
				string sSection = ExternalSessionManagement.GetPortalContext(this);
				if (0==sSection.CompareTo("MA_PARTNER"))
				{
					sLogo = "Images/LoginPage/login_logodefault_partner.gif";
				}
				else if (0==sSection.CompareTo("MA_CUSTOMER"))
				{
					sLogo = "Images/LoginPage/login_logodefault_customer.gif";
				}
			}
			return sLogo;
		}		

		/// <summary>
		/// Requires Session["maxAb"] and Session["loginString"]. It loads the signed-in user and
		/// portal settings into session, writes a date-format cookie, picks the landing page and
		/// emits the JavaScript strings. Any exception is logged and sent to the error page.
		/// </summary>
		void EnvironmentSetup()
		{
			try
			{
				Valraria.Data.UserAccess oAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
				oCfgAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
				oUser = oAccess.ReadLoggedInUser();
				Session.Add("loggedInUser", oUser);
				Session.Add("loggedInUserID", oUser.UserId);
				Session.Add("MyWorkDayCaption", oCfgAcc.GetMyWorkDayCaption());
				Session.Add("MWDShowAnnouncements", oCfgAcc.GetMyWorkDayShowAnnouncements(oUser.Key));
				Session.Add("DBDisplayName", ((Valraria.Data.AddressBookMaster) Session["maxAb"]).GetCurrentAddressBookName() );


				string clrDateFmt = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
				string df="";
				// The format is chosen from the first letter of the culture's short date pattern:
				// "M/d/yyyy" gives "mmddyy", "dd.MM.yyyy" gives "ddmmyy", and any other pattern,
				// such as "yyyy-MM-dd", gives "yymmdd".
				if (clrDateFmt.ToLower().StartsWith("m"))
					df = "mmddyy";
				else if (clrDateFmt.ToLower().StartsWith("d"))
					df = "ddmmyy";
				else
					df = "yymmdd";

				HttpCookie datefmtCookie = new HttpCookie("emppDateFmt",df);	
				Response.Cookies.Add(datefmtCookie);

				EnterThePortal();

				global::JSStringBuilder jssb = new global::JSStringBuilder(m_StrMgr);
				jssb.WriteJSStrings();
			}
			catch(Exception exp)
			{
				// This local variable hides the field. It falls back to a customer-type manager
				// when sign-in never stored one.
				RenvaZa.StrResourceMgr m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
				if (null==m_StrMgr)
					m_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.CustomerPublishingCenter, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
				LogException("EnvironmentSetup", exp);
				Session.Add("lastErrorException", m_StrMgr.GetString(-1,"MSG_LoginErrorNotConfigured"));
				Session["errorLoginPage"] = "../Default.aspx";
				Response.Redirect("Admin/Error.aspx");
			}
		}

		void EventLog_WriteEntry(string message, System.Diagnostics.EventLogEntryType type)
		{
			if (IsEventLoggingOn)
			{
				// Every entry uses event ID 100 under the ExternalPortal source.
				System.Diagnostics.EventLog.WriteEntry(Log_Source, message, type, 100 );
			}
		}

		void LogException(string Origin, System.Exception ex)
		{
			// Origin is joined directly to "Exception", so a call from Page_Load with an
			// ArgumentException produces "Page_LoadException (System.ArgumentException):" followed
			// by the message. Only one level of inner exception is added.
			string message = "\n\n"
				+ Origin
				+ "Exception ("
				+ ex.GetType().ToString()
				+ "):"
				+ ex.Message;
			
			if (null != ex.InnerException)
			{
				message +=
					"\n\nInnerException ("
					+ ex.InnerException.GetType().ToString()
					+ "):"
					+ ex.InnerException.Message;
			}
			
			EventLog_WriteEntry(message, System.Diagnostics.EventLogEntryType.Error );
		}

		/// <summary>
		/// Takes the first enabled section in a fixed priority: news or events, then opportunities,
		/// leads, customer service and knowledge base. The flags come from ReadConfigSettings. If
		/// none is set, the error page is used and RedirectToUrl stays empty.
		/// </summary>
		private void EnterThePortal()
		{
			if (ExternalSessionManagement.IsSessionVariableTrue(this, "newsVisible") || ExternalSessionManagement.IsSessionVariableTrue(this, "eventsVisible"))
			{
				RedirectToUrl = "Content/Main.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue(this, "oppsVisible"))
			{
				RedirectToUrl = "Content/Opportunities.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue(this, "leadsVisible"))
			{
				RedirectToUrl = "Content/AddressBook.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue(this, "customerSvcVisible"))
			{
				RedirectToUrl = "Content/CSCases.aspx";
			}
			else if (ExternalSessionManagement.IsSessionVariableTrue(this, "knowledgeBaseVisible"))
			{
				RedirectToUrl = "Content/KBase.aspx";
			}
			else
			{
				Session.Add("lastErrorException",new Exception(m_StrMgr.GetString(-1,"MSG_NO_SECTION_ENABLED")));
				Session["errorLoginPage"] = "../Default.aspx";
				Response.Redirect("Admin/Error.aspx");
			}
		}

		/// <summary>
		/// The password and its confirmation must match exactly, case included, before any
		/// upper-casing. User ID, last name, e-mail, password and PIN must all be non-empty;
		/// whitespace counts as content.
		/// </summary>
		bool ValidateCreateAccount()
		{
			if (0 != txtPwd.Text.CompareTo( txtConfirmPwd.Text) )
				return false; ;

			if (0==txtUID.Text.Length || 0==txtLastName.Text.Length || 0==txtEmail.Text.Length || 0==txtPwd.Text.Length || 0==txtPIN.Text.Length)
				return false; ;

			return true;
		}

		/// <summary>
		/// Reads every config setting whose ApplicationCode equals the extended portal context and
		/// dispatches on TaskCode and then KeyCode to fill session keys used by later pages.
		/// Switch-type values are true only for the exact text "On". Settings absent from the list
		/// leave their session keys unset.
		/// </summary>
		void ReadConfigSettings()
		{
			RenvaZa.StrResourceMgr s_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			if (null==s_StrMgr)
				s_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.CustomerPublishingCenter, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);
			
			// Read our whole set to start
			string eContext = ExternalSessionManagement.GetPortalExtendedContext(this);
			Valraria.Data.ConfigSettingAccess oAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateConfigSettingAccess(Session["loginString"].ToString());
			Valraria.Data.ConfigSettingList oList = oAccess.ReadList(@"EQ(ApplicationCode,""" + eContext + @""")", 0);
			bool IsPlSet = false; // to prevent logging to a note unless the User has set this info up in the Admin Section
			foreach(Valraria.Data.ConfigSetting oSetting in oList)
			{
				if (0 == oSetting.TaskCode.Value.CompareTo("Sections"))
				{
					string setName = "";
					// Key codes not listed here leave setName empty and are ignored.
					if (0 == oSetting.KeyCode.Value.CompareTo("News")) setName="newsVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("Opportunities")) setName="oppsVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("Leads")) setName="leadsVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("Links")) setName="linksVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("CustomerService")) setName="customerSvcVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("Events")) setName="eventsVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("QuickInfo")) setName="quickInfoVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("KnowledgeBase")) setName="knowledgeBaseVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("Help")) setName="helpVisible";
					else if (0 == oSetting.KeyCode.Value.CompareTo("Personalization")) setName="personalizationVisible";
					if (0<setName.Length)
					{
						Session[setName] = (0==oSetting.StringValue.Value.CompareTo("On"));
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("Events"))
				{
					// Looks up the user whose UserId equals the setting's text; the first match's
					// key is stored, and with no match nothing is stored.
					if (0 == oSetting.KeyCode.Value.CompareTo("CalendarUser") )
					{
						Valraria.Data.UserAccess oUAcc = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateUserAccess(Session["loginString"].ToString());
						Valraria.Data.UserList uList = oUAcc.ReadList(@"EQ(UserId,""" + oSetting.StringValue.Value.ToString() + @""")", 0);
						System.Collections.IEnumerator ie = uList.GetEnumerator();
						if(ie.MoveNext()) 
						{
							Session["eventsCalendarUser"] = ((Valraria.Data.User)ie.Current).Key;
						}
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("Opportunities"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("NoteCategory"))
					{
						Session["opportunityNoteCategory"] = oSetting.StringValue.Value.ToString();
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("DocumentCategory"))
					{
						Session["opportunityDocCategory"] = oSetting.StringValue.Value.ToString();
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("DefaultTeam"))
					{
						Session["opportunityDefaultTeam"] = oSetting.StringValue.Value.ToString();
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("DefaultTeamLeader"))
					{
						Session["opportunityDefaultTeamLeader"] = oSetting.StringValue.Value.ToString();
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("Leads"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("NoteCategory"))
					{
						Session["abentryNoteCategory"] = oSetting.StringValue.Value.ToString();
					} 
					else if (0 == oSetting.KeyCode.Value.CompareTo("DocumentCategory"))
					{
						Session["abentryDocCategory"] = oSetting.StringValue.Value.ToString();
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("News"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("InitialDaysOffset"))
					{
						// Defaults to "30" when the value does not parse. For example "45" gives
						// "45", "abc" gives "30", and " 7 " gives "7", since int.Parse allows
						// surrounding whitespace.
						string sDaysOffset = "30";
						try
						{
							int nTry = int.Parse(oSetting.StringValue.Value.ToString());
							sDaysOffset = nTry.ToString();
						}
						catch(Exception)
						{
						}
						Session["newsInitialDaysOffset"] = sDaysOffset;
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("IncludeStars"))
					{
						Session["okToIncludeImportanceStarsInPortal"] = (0==oSetting.StringValue.Value.CompareTo("On"));
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("Personalization"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("AllowAddressEdit"))
					{
						Session["personalizationEditPersInfoVisible"] = (0==oSetting.StringValue.Value.CompareTo("On"));
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("AllowDoNotSolicitByEdit"))
					{
						Session["personalizationAllowDoNotSolicitByEdit"] = (0==oSetting.StringValue.Value.CompareTo("On"));
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("Portal"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("UserClassName"))
					{
						Session["_portalUserClassName"] = oSetting.StringValue.Value.ToString();
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("PortalName"))
					{
						Session["_portalName"] = oSetting.StringValue.Value.ToString();
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("LogLoginsToNotes"))
					{
						if (0 == oSetting.StringValue.Value.CompareTo("On"))
						{
							// This only sets a flag; the note is written once after the loop, not
							// per setting.
							IsPlSet = true;
						}
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("DateUdfTimeStamp"))
					{
						// Runs inside the loop and reads Session["visitorKey"], so the sign-in
						// branch must store that key before this method is called.
						TimeStampSelectedUdf(oSetting.IntegerValue.Value);
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("CustomerService"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("AllowAdd"))
					{
						// The switch and initial-value keys are tested separately, so each setting
						// is checked against all of them; only a matching key writes.
						Session["customerServiceAllowAdd"] = (0==oSetting.StringValue.Value.CompareTo("On"));
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("AllowViewAll"))
					{
						Session["customerServiceAllowViewAll"] = (0==oSetting.StringValue.Value.CompareTo("On"));
					}

					if (0 == oSetting.KeyCode.Value.CompareTo("InitialQueue"))
					{
						Session["customerServiceInitialQueue"] = oSetting.StringValue.Value.ToString();
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("InitialOrigin"))
					{
						Session["customerServiceInitialOrigin"] = oSetting.StringValue.Value.ToString();
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("InitialAssignedTo"))
					{
						Session["customerServiceInitialAssignedTo"] = oSetting.StringValue.Value.ToString();
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("InitialOwner"))
					{
						Session["customerServiceInitialOwner"] = oSetting.StringValue.Value.ToString();
					}
					if (0 == oSetting.KeyCode.Value.CompareTo("InitialStatus"))
					{
						Session["customerServiceInitialStatus"] = oSetting.StringValue.Value.ToString();
					}

					if (0 == oSetting.KeyCode.Value.CompareTo("NoteCategory"))
					{
						Session["customerServiceNoteCategory"] = oSetting.StringValue.Value.ToString();
					}
					else if (0 == oSetting.KeyCode.Value.CompareTo("DocumentCategory"))
					{
						Session["customerServiceDocCategory"] = oSetting.StringValue.Value.ToString();
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("Help"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("AlternativeURL"))
					{
						Session["helpAlternativeUrl"] = oSetting.StringValue.Value.ToString();
					}
				}
				else if (0 == oSetting.TaskCode.Value.CompareTo("CaseUdfs"))
				{
					if (0 == oSetting.KeyCode.Value.CompareTo("Udf1"))
					{
						// Stores the integer value, or the string "0" when reading it throws, so
						// readers may find either an int or a string.
						try {Session["caseUdfTypeIDToDisplay1"] = oSetting.IntegerValue.Value;}
						catch {Session["caseUdfTypeIDToDisplay1"] = "0";}
					}
				}
			}

			if (IsPlSet)
			{
				// Runs after all settings are read, using the visitor and login string already in
				// session.
				LogNewLoginToNote();
			}

			// Always switch off for customer portal
			if (0==ExternalSessionManagement.GetPortalContext(this).ToUpper().CompareTo("MA_CUSTOMER"))
			{
				// Runs after the loop, so these flags end up false for the customer portal
				// whatever the settings say; the context is upper-cased, so "ma_customer" matches
				// too.
				Session["leadsVisible"] = false;
				Session["oppsVisible"] = false;
			}
	
		}

		/// <summary>
		/// Finds the visitor's ClientId, then takes the first Company or Individual entry with that
		/// ClientId and stores its key as the parent. Any exception on the way falls back to the
		/// visitor's own key.
		/// </summary>
		void WriteSessionForVisitorParentKey()
		{
			string visKey = Session["visitorKey"].ToString();

			try
			{
				Valraria.Data.AbEntryAccess oAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
				string sClientId = oAccess.ReadList("KEY(\""+ Session["visitorKey"].ToString() +"\")").Item(0).ClientId.Value;
				visKey = oAccess.ReadList(@"AND(OR(EQ(AbEntryType,Company), EQ(AbEntryType,Individual)), EQ(ClientId,""" + sClientId + @"""))").Item(0).Key;
			}
			catch (Exception)
			{
				visKey = Session["visitorKey"].ToString();
			}

			Session["visitorParentKey"] = visKey;
		}

		/// <summary>
		/// Writes a log-on note on the visitor's entry. When no alternate category is configured,
		/// "Partner" or "Customer" is used, chosen by context. Exceptions are swallowed, so a
		/// failure here never stops the sign-in.
		/// </summary>
		void LogNewLoginToNote()
		{
			try
			{
				string alt = GetAlternateRequiredCategory();
				if (0==alt.Length)
				{
					string context = ExternalSessionManagement.GetPortalContext(this);
					if (0==context.CompareTo("MA_PARTNER"))
					{
						alt = "Partner";
					}
					else if (0==context.CompareTo("MA_CUSTOMER"))
					{
						alt = "Customer";
					}
				}

				DateTime now = DateTime.Now;
				Valraria.Data.AbEntryAccess ax = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateAbEntryAccess(Session["loginString"].ToString());
				AbEntry visitor = ax.ReadList(Search.KEY(Session["visitorKey"].ToString())).Item(0);

				string sFullName = "";
				// Exact type comparison: only Contact and Individual objects get a name built from
				// first, middle and last names, and every other type, subclasses included, uses
				// FullName.
				if (typeof(Valraria.Data.Contact) == visitor.GetType())
				{
					Valraria.Data.Contact c = (Valraria.Data.Contact) visitor;
					sFullName = Valraria.Data.AbEntry.ConstructFullName(c.FirstName.ToString(), c.MiddleName.ToString(), c.LastName.ToString(), true);
				}
				else if (typeof(Valraria.Data.Individual) == visitor.GetType())
				{
					Valraria.Data.Individual i = (Valraria.Data.Individual) visitor;
					sFullName = Valraria.Data.AbEntry.ConstructFullName(i.FirstName.ToString(), i.MiddleName.ToString(), i.LastName.ToString(), true);
				}
				else
				{
					sFullName = visitor.FullName.ToString();
				}

				Valraria.Data.NoteAccess oAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateNoteAccess(Session["loginString"].ToString());
				Valraria.Data.Note oNote = new Valraria.Data.Note(Session["visitorKey"].ToString());
				oNote.Type.Value = (int)RenvaZa.NoteActivityPredefinedType.LogOn;
				oNote.Text.Value = 
					string.Format("{0} has logged into {1}.\r\n\r\nThe visitor is authenticated based on the provided external User ID and password as well as Category = \"{2}\".\r\n\r\nDate: {3}\r\nTime: {4}", 
					sFullName, 
					ExternalSessionManagement.GetPortalName(this), 
					alt, 
					now.ToShortDateString(), 
					now.ToShortTimeString());
				// Stored in 24-hour form with literal ".000" milliseconds; for example 2:05:09 PM
				// gives a time part of "14:05:09.000".
				oNote.DateTime.Value = now.ToString("yyyy-MM-dd HH:mm:ss.000");
				oAccess.Insert(oNote);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stamps the current local time into the visitor's first date UDF whose TypeId matches.
		/// The definition must have DataType 1 and must not be annually recurring. A missing value
		/// is inserted and an existing one is updated. A TypeId of 0 or less does nothing, and
		/// write failures are ignored.
		/// </summary>
		void TimeStampSelectedUdf(int iTypeId)
		{
			// Update the Date/Time UDF to reflect current TimeStamp
			if (0<iTypeId)
			{
				string visKey = Session["visitorKey"].ToString();
				Valraria.Data.UdfAccess oAccess = ((Valraria.Data.AddressBookMaster) Session["maxAb"]).CreateUdfAccess(Session["loginString"].ToString());
				Valraria.Data.UdfDefinitionList l = oAccess.ReadUdfDefinitionAndUdfList(visKey, true);
				foreach(Valraria.Data.UdfDefinition udf in l)
				{
					if (udf.TypeId == iTypeId && 1==udf.DataType && !udf.AnnuallyRecurringWithYear && !udf.AnnuallyRecurringNoYear)
					{
						bool isInsert = false;
						Valraria.Data.MxDateTime xField = null;
						if (null == udf.Field)
						{
							isInsert = true;
							xField = (Valraria.Data.MxDateTime) udf.NewEmptyField(false);
						}
						else
						{
							xField = (Valraria.Data.MxDateTime) udf.Field;
						}

						try
						{
							xField.Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.000");
							if (isInsert)
							{
								oAccess.Insert(xField, visKey);
							}
							else
							{
								oAccess.Update(xField, visKey);
							}
						}
						catch(Exception)
						{
						}

						// Only the first matching definition is stamped.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Numbers 1, 2 and 3 show the login, create-account and forgotten-password panels in turn,
		/// with exactly one visible; any other number hides all three.
		/// </summary>
		private void ActivatePanel(int iPanelNumber)
		{
			panelLogin.Visible = (1==iPanelNumber);
			panelCreateAcct.Visible = (2==iPanelNumber);
			panelForgottenPwd.Visible = (3==iPanelNumber);
		}

		/// <summary>
		/// Runs before Page_Load. The string manager read here is null until a sign-in stores it,
		/// which Page_Load checks for.
		/// </summary>
		protected override void OnInit (EventArgs e)
		{
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			InitializeComponent(); 
			base.OnInit (e);
		}

		private void InitializeComponent()
		{
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);

		}

		/// <summary>
		/// The button gets no SetMode script in Page_Load, so its postback is handled by the
		/// sign-in branch of Page_Load when sMode is empty; this handler adds nothing to that.
		/// </summary>
		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		
		}

		private void lbCreateAccount_Click(object sender, System.EventArgs e)
		{
		
		}

		// Interface strings
		protected string interfaceStringForgetCredentialTitle = "";
		/// <summary>
		/// These fields are filled on every load by SetInterfaceStrings from the string manager.
		/// </summary>
		protected string interfaceStringRegisterTitle = "";
		protected string interfaceStringRegisterNewUserIDPswd = "";
		protected string interfacestringRegisterLName = "";
		protected string interfaceStringRegisterEmail = "";
		protected string interfaceStringRegisterPIN = "";
		protected string interfaceStringRegisterUserID = "";
		protected string interfaceStringRegisterPSWD = "";
		protected string interfaceStringRegisterCofirmPSWD = "";
		protected string interfaceStringRegisterInfo = "";
		protected string interfaceStringLoginUserID = "";
		protected string interfaceStringLoginPSWD = "";
		protected string interfaceStringLoginRememberMe = "";
		protected string interfaceStringLoginForgotCredential = "";
		protected string interfaceStringLoginRegisterNow = "";
		protected string interfaceStringForgetLName = "";
		protected string interfaceStringForgetUserID = "";
		protected string interfaceStringForgetEmail = "";
	}
}
