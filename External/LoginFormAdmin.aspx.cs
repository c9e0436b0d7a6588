/*
 * Runs the administrator login form for the portal. Each request first makes sure the session
 * holds an address book object under "maxAb", building one from the AddressBook and Enabled app
 * settings through GetKeyForConfiguredAddressBook when it is missing. A postback logs in against
 * that address book, stores the login string, user and string manager in session, checks admin
 * group membership and then redirects to AdminMain.aspx. Any failure shows a localized message in
 * lblMainErrorLine, sets the logo and abandons the session. A first arrival prefills the user name
 * from the AdminLogin cookie, or submits itself when the address book uses Windows authentication.
 */
namespace Valraria.External
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Data;

	/// <summary>
	/// Implementing IRequiresSessionState gives the page read and write access to session state,
	/// which every path here relies on.
	/// </summary>
	public class LoginFormAdmin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
        protected System.Web.UI.HtmlControls.HtmlInputHidden sMode;
        protected System.Web.UI.HtmlControls.HtmlImage imgViewPortal;
        protected System.Web.UI.WebControls.TextBox LoginName;
        protected System.Web.UI.WebControls.TextBox LoginPassword;
        protected System.Web.UI.WebControls.CheckBox cbRememberMe;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.Label lblMainErrorLine;
        protected System.Web.UI.WebControls.Panel panelLogin;
        protected System.Web.UI.HtmlControls.HtmlForm MxLogin;
        protected System.Web.UI.WebControls.TextBox txtUID;
        protected System.Web.UI.WebControls.TextBox txtPwd;
        protected System.Web.UI.WebControls.Button btnSubmit;
        /// <summary>
        /// Built anew on every Page_Load; it is stored in session as "StringResourceManager" only
        /// after a successful login.
        /// </summary>
        private RenvaZa.StrResourceMgr		m_StrMgr;
       
		/// <summary>
		/// Filled from the portal name; a value starting with PARTNER in any case selects the
		/// partner button image.
		/// </summary>
		public string PageCaption = "";
		/// <summary>
		/// Set only on failure paths and on first arrival; it stays empty unless the portal context
		/// is MA_PARTNER or MA_CUSTOMER.
		/// </summary>
		public string LogoImage = "";
		protected string interfaceStringUserID = "";
		protected string interfaceStringPassword = "";
        /// <summary>
        /// Holds the result of Login or LoginAuth; it feeds CreateUserAccess and the string
        /// manager, and is saved as session "loginString".
        /// </summary>
        private string _loginString;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        // <summary>
        //
        // Returns the key of the address book named in the configuration.
        // ntAuth is set to true when that address book requires Windows
        // authentication.
        //
        // </summary>

        private string GetKeyForConfiguredAddressBook(ref bool ntAuth)
        {
			// Stays empty when no address book name matches, which the caller treats as a disabled
			// portal.
			string strIDAbook = "";
				
            string strConfigValue = "";
            bool blConfigOK = false;
            ntAuth = false;

            try
            {
                // A missing setting gives null, so ToUpper throws and the catch falls back to an
                // empty name.
                strConfigValue = System.Configuration.ConfigurationSettings.AppSettings["AddressBook"].ToUpper();
            }
            catch
            {
                strConfigValue = "";
            }

            try
            {
                // Any value except FALSE, in any case, enables the lookup: "yes" enables it,
                // "false" disables it, and a missing setting disables it through the catch.
                blConfigOK = (0 != "FALSE".CompareTo(System.Configuration.ConfigurationSettings.AppSettings["Enabled"].ToUpper()));
            }
            catch
            {
                blConfigOK = false;
            }

			GlobalAccess glbAccess = new GlobalAccess();

            try
            {
                // Any exception here disables the lookup, so the method returns an empty key.
                glbAccess.CheckValrariaEnabled();
            }
            catch
            {
                // The site is not in the valid date range.
                blConfigOK = false;
            }

			if (0 < strConfigValue.Length   && blConfigOK)
			{
				try
				{
					AddressBookList lstAbooks = glbAccess.ReadAddressBookList();

					foreach (AddressBook abook in lstAbooks)
					{
						// Both sides are upper-cased, so the match ignores case; the first
						// matching book wins and also sets ntAuth.
						if (0 == abook.Name.ToString().ToUpper().CompareTo(strConfigValue))
						{
							strIDAbook = abook.Key;
							ntAuth = abook.RequiresWindowsAuthentication;
							break;
						}
					}
				}
	            catch (MxException exErr)
	            {
	                // Only MxException is caught here; the stored exception and return page are
	                // read by the error page.
	                Session.Add("lastErrorException", exErr);
	                Session["errorLoginPage"] = "../Default.aspx";
					Response.Redirect("Admin/Error.aspx");
	            }
			}

            return strIDAbook;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
			//  Initialize String Resource Manager
			m_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.portal_core, Resources.PortalShared.ResourceManager, Resources.External.ResourceManager, this.Context);

			PageCaption = ExternalSessionManagement.GetPortalName(this);
			if (PageCaption.ToUpper().StartsWith("PARTNER"))
			{
				imgViewPortal.Src = "images/btnViewPartnerSite.gif";
			}
			else
			{
				imgViewPortal.Src = "images/btnViewCustomerSite.gif";
			}

			// Drops the trailing separator of the physical path and keeps the last folder with its
			// leading separator; for "C:\web\portal\" this gives "\portal".
			string fPath=Request.PhysicalApplicationPath.Substring(0,Request.PhysicalApplicationPath.Length-1);
			string fName=fPath.Substring(fPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
			// With the example above, "\portal" is passed on as the folder name for image paths.
			Images.SetPortalFolderName(fName);
			bool blAddressBookSelectionNecessary = true;
            string strAbKey = "";
			
			try
			{
				// A missing entry makes GetType throw NullReferenceException, which marks
				// selection as needed; only an object whose full type name is
				// Valraria.Data.AddressBookMaster counts as already selected.
				object objType = Session["maxAb"];
				if ("Valraria.Data.AddressBookMaster" == objType.GetType().ToString())
				{			
					blAddressBookSelectionNecessary = false;
				}
			}
			catch (NullReferenceException)
			{
				blAddressBookSelectionNecessary = true;
			}

			if (blAddressBookSelectionNecessary)
			{
                // No address book is set yet: use the one configured in web.config.
                bool ntAuth = false;
                strAbKey = GetKeyForConfiguredAddressBook(ref ntAuth);
                if (0 == strAbKey.Length)
                {
                    // We were not able to obtain the key for the given address book name from the configuration setting.
                    Session.Add("lastErrorException", m_StrMgr.GetString(-1, "MSG_LoginErrorPortalNotEnabled"));
                    Session["errorLoginPage"] = "default.aspx";
					// Response.Redirect(string) ends the response, so an address book is never
					// built from the empty key.
					Response.Redirect("Error.aspx");
                }

                Valraria.Data.AddressBookMaster abook = new AddressBookMaster(strAbKey);
                // Stored before any credential check; later steps read it back from session and
                // cast it.
                Session["maxAb"] = abook;
                    
                // Disabled fields are the signal later used to choose LoginAuth instead of Login,
                // and to auto-submit on first arrival.
                if (ntAuth)
                {
                    LoginName.Enabled = false;
                    LoginPassword.Enabled = false;
                    cbRememberMe.Enabled = false;
                }
			}

            if(IsPostBack)
            {
                panelLogin.Visible = true;

                bool needsRedirect = false;

                if (!needsRedirect)
                {
                    _loginString = "";

                    try
                    {
                        //Portal Context
                        string cPortalContext = ExternalSessionManagement.GetPortalContext(this);

                        //Portal Sub-Context
                        string cPortalSubContext = ExternalSessionManagement.GetPortalSubContext(this);

                        if(LoginName.Enabled == false ) //In this case we have to rely on authentication from the login domain
                        {
                            _loginString = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).LoginAuth();
                        }
                        else
                        {
                            _loginString = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).Login(LoginName.Text, LoginPassword.Text);
                        }

                        // The login string is the only credential passed on; the user record and
                        // the customized strings are both derived from it.
                        Valraria.Data.UserAccess myUserAccess = ((Valraria.Data.AddressBookMaster)Session["maxAb"]).CreateUserAccess(_loginString);
                        Valraria.Data.User loggedInUser = myUserAccess.ReadLoggedInUser();
						m_StrMgr.InitAddressBookCustomizedStrings((Valraria.Data.AddressBookMaster)Session["maxAb"], _loginString);
						Session["StringResourceManager"] = m_StrMgr;
                        Session["currentUser"] = loggedInUser;
                        Session["visitorKey"] = "";
                        Session["blIsAdminMode"] = true;
                    }
                    catch (MxCompatibleDbVersionException exMxDbVer)
                    {
                        // The detail codes NEW, OLD and SQLONLY each map to their own message; any
                        // other code shows the generic incompatibility message.
                        if (0 == exMxDbVer.ErrorDetail.CompareTo("NEW"))
                        {
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_UPGRADED");
                        }
                        else if (0 == exMxDbVer.ErrorDetail.CompareTo("OLD"))
                        {
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_OLD");
                        }
                        else if (0 == exMxDbVer.ErrorDetail.CompareTo("SQLONLY"))
                        {
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_NOT_FOUND");
                        }
                        else
                        {
							lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_ABOOK_INCOMPATIBLE");
                        }

						LogoImage = GetLogoImage();
                        // Abandoning the session drops "maxAb", so the next request resolves the
                        // address book again.
                        Session.Abandon();
                        return;
                    }
                    catch (MxException)
                    {
						// Any other MxException gets the same generic admin login message as an
						// unexpected exception.
						lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_AdminLoginError");
						LogoImage = GetLogoImage();
						Session.Abandon();
                        return;
                    }
                    catch (Exception)
                    {
                        lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_AdminLoginError");
						LogoImage = GetLogoImage();
                        Session.Abandon();
                        return;
                    }
                }

                if (!needsRedirect)
                {
                    Session.Add("loginString", _loginString);
                    Session["loginUserID"] = LoginName.Text;
                    Session.Add("blIsAdminMode", true);

                    // Removes "/default.aspx" in any case from the request path; for example,
                    // "/portal/Default.aspx" becomes "/portal".
                    Session["urlBase"] = System.Text.RegularExpressions.Regex.Replace(Request.Url.AbsolutePath, "/default.aspx", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

					// A false result shows the error, keeps the user on this form and abandons the
					// session; nothing is redirected.
					if (false == ExternalSessionManagement.AssertAccessGroupMembership(this, true, true))
					{
						//  This user doesn't have permission to access the portal admin pages.
						lblMainErrorLine.Text = m_StrMgr.GetString(-1, "MSG_AdminLoginError");
						LogoImage = GetLogoImage();
						Session.Abandon();
					}
					else
					{
						//  Handle the 'Remember Me' stuff.
						HttpCookie ckkAdminLogin = Response.Cookies["AdminLogin"];
						// The path comes from the session helper, so the cookie is sent back only
						// under the portal's path.
						ckkAdminLogin.Path = ExternalSessionManagement.GetCookiePath(this);

						if (cbRememberMe.Checked)
						{
							ckkAdminLogin["loginUserID"] = LoginName.Text;
							ckkAdminLogin["loginRememberMe"] = "true";
							// The six months are counted from midnight today, not from the current
							// time.
							ckkAdminLogin.Expires = DateTime.Today.AddMonths(6);
						}
						else
						{
							// An expiry in the past makes the browser delete any stored AdminLogin
							// cookie.
							ckkAdminLogin.Expires = DateTime.Now.AddDays(-1.0);
						}

						// The date format cookie must be added before redirecting; the false
						// argument lets the page lifecycle finish instead of ending the response.
						EnvironmentSetup();
						Response.Redirect("AdminMain.aspx", false);
					}
				}
			}
			else
			{
                //Check if address book has been selected. If so, we do not need server-side postback.
                //Only when ntauth is set on the abook (the credential fields are disabled) and we are not processing a post-back is the form submitted at once.
                if (!IsPostBack && (0 < strAbKey.Length) && !LoginName.Enabled)
                {
                    panelLogin.Visible = false;
                    // Copies the hidden text box values into the credential fields and hides the
                    // panel. The startup script then posts the form, so the next request takes the
                    // postback path and uses LoginAuth.
                    LoginName.Text = txtUID.Text;
                    LoginPassword.Text = txtPwd.Text;
                    this.Page.RegisterStartupScript("", "<script language=javascript>document.forms[0].submit();</script>");
                }
                else
                {
					//  This is the initial arrival at the Admin login form.
                    Session.Abandon();

                    if (null != Request.Cookies["AdminLogin"])
                    {
                        // Only the user name is restored from the cookie; a password is never
                        // stored in it.
                        LoginName.Text = Request.Cookies["AdminLogin"]["loginUserID"];
                        cbRememberMe.Checked = (Request.Cookies["AdminLogin"]["loginRememberMe"] == "true");
                    }

                    LogoImage = GetLogoImage();
                }
            }
        }

		private void EnvironmentSetup() 
		{
			try
			{
				String sShortDateFmt = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
				String sDateFrmt="";
				// Uses the first letter of the culture's short date pattern: "M/d/yyyy" gives
				// mmddyy, "dd.MM.yyyy" gives ddmmyy, and "yyyy-MM-dd" falls through to yymmdd.
				if (sShortDateFmt.ToLower().StartsWith("m"))
					sDateFrmt ="mmddyy";
				else if (sShortDateFmt.ToLower().StartsWith("d"))
					sDateFrmt ="ddmmyy";
				else
					sDateFrmt = "yymmdd";

				// No Expires is set, so this is a session cookie that lasts until the browser
				// closes.
				HttpCookie formatCookie = new HttpCookie("emppDateFmt", sDateFrmt);
				Response.Cookies.Add(formatCookie);
			}
			catch(Exception)
			{
                Session.Add("lastErrorException", m_StrMgr.GetString(-1, "MSG_LoginErrorNotConfigured"));
                Session["errorLoginPage"] = "Default.aspx";
				// A failure sends the user to the error page, with Default.aspx as the page to
				// return to.
				Response.Redirect("Error.aspx");
			}
		}

		private string GetLogoImage()
		{
			string sImage = "";

			//Portal Context
			string cPortalContext = ExternalSessionManagement.GetPortalContext(this);

			// The comparison is exact and case-sensitive; any other context returns an empty path.
			if (0 == cPortalContext.CompareTo("MA_PARTNER"))
			{
				sImage = "Images/LoginPage/loginadmin_logodefault_partner.gif";
			}
			else if (0 == cPortalContext.CompareTo("MA_CUSTOMER"))
			{
				sImage = "Images/LoginPage/loginadmin_logodefault_customer.gif";
			}

			return sImage;

		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The click handler is attached before the base class runs its own initialization.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
		}

        /// <summary>
        /// Has an empty body; the login itself runs in Page_Load on postback.
        /// </summary>
        private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
        }

        private void lbCreateAccount_Click(object sender, System.EventArgs e)
        {
        }
	}
}
