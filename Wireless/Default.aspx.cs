/*
 * Runs the mobile login page: a first request checks the trial state, clears the session, records
 * browser flags and picks the address book, while postbacks either log in or finish a forced
 * password change. Page_Load chooses the path. ProcessAddressBookSelection resolves the address
 * book key and GetSelectedAbKey reads it back at login time. Login authenticates and fills the
 * session, or stores a password-change token under "pwt" that switches the page into
 * password-change mode. Pages share state through the Session keys "pwt", "RRRLIN" and "_presetAb"
 * and the Application keys "_presetAb" and "customImageLoginLogo".
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using RenvaZa;
using Valraria.Data;
using Valraria.License;
using System.Web.UI.MobileControls;
using System.Web.Mobile;

namespace Valraria.Wireless
{
    public partial class Default : System.Web.UI.MobileControls.MobilePage
    {
        #region page variables
        /// <summary>
        /// Protected so the page markup can read them; they stay empty until SetInterfaceStrings
        /// fills them from the Wireless resources.
        /// </summary>
        protected string interfaceStringPageCaption = "";
        protected string interfaceStringLoginTo = "";
        protected string interfaceStringUserID = "";
        protected string interfaceStringPswd = "";
        protected string interfaceStringEnter = "";
        protected string interfaceStringPswdResetRequired = "";
        protected string interfaceStringResetPswd = "";
        protected string interfaceStringNewPswd = "";
        protected string interfaceStringNewPswdConfirm = "";
        protected string interfaceStringPswdSave = "";
        protected string interfaceStringPswdCancel = "";
        protected string interfaceStringSiteNotEnabled = "";
        protected string interfaceStringBlackberryBrowser = "";
        protected string interfaceStringHowTo = "";

        /// <summary>
        /// Set by Login from LoginAuth or LoginWireless and used again by
        /// IsUserInKeyIndicatorsGroup; it starts empty on each request until Login runs.
        /// </summary>
        private string LoginString;
        /// <summary>
        /// Set before risky steps so the final catch in Page_Load can show the message that matches
        /// the step that failed; Login overwrites it on most failures before rethrowing.
        /// </summary>
        private string ErrorMessage;
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Copy of Session["pwt"], read on each load; a non-empty value selects the password-change
        /// panel and is later passed to CompleteForcedPasswordChange.
        /// </summary>
        private string sForcedPWChangeToken;

        #endregion

        #region methods
            private void SetInterfaceStrings()
            {
                interfaceStringPageCaption = Resources.Wireless.GEN_LOGIN_PAGE_CAPTION;
                interfaceStringLoginTo = Resources.Wireless.GEN_LOGIN_TO;
                interfaceStringUserID = Resources.Wireless.GEN_LOGIN_USER_ID;
                interfaceStringPswd = Resources.Wireless.GEN_LOGIN_PSWD;
                interfaceStringEnter = Resources.Wireless.GEN_LOGIN_ENTER;
                interfaceStringPswdResetRequired = Resources.Wireless.MSG_LOGIN_RESET_PSWD;
                interfaceStringResetPswd = Resources.Wireless.MSG_LOGIN_RESET_PSWD;
                interfaceStringNewPswd = Resources.Wireless.GEN_LOGIN_NEW_PSWD;
                interfaceStringNewPswdConfirm = Resources.Wireless.GEN_LOGIN_NEW_PSWD_CONFIRM;
                interfaceStringPswdSave = Resources.Wireless.GEN_LOGIN_NEW_PSWD_SAVE;
                interfaceStringPswdCancel = Resources.Wireless.GEN_LOGIN_NEW_PSWD_CANCEL;
                interfaceStringSiteNotEnabled = Resources.Wireless.MSG_SITE_NOT_ENABLED;
                interfaceStringBlackberryBrowser = Resources.Wireless.MSG_BLACKBERRY_WEB_BROWSER_DETECTED;
                interfaceStringHowTo = Resources.Wireless.MSG_HOW_TO_CHANGE_BLACKBERRY_BROWSER;

                // DataBind must come after the assignments so bound expressions see the filled
                // values; Page_Load swallows any exception raised here, so the page still renders
                // with empty captions.
                DataBind(); // <<-- use the information the the tags...
            }

            /// <summary>
            /// Panel1's visibility doubles as the mode flag: true means login mode, false means
            /// password-change mode.
            /// </summary>
            private bool IsMainPanelVisible()
            {
                return Panel1.Visible;
            }

            /// <summary>
            /// Because Panel1 has just been made visible, the ternary always picks Form1 here; both
            /// mode methods use the same expression so ActiveForm follows the panel state.
            /// </summary>
            private void ChangeModeMain()
            {
                Panel1.Visible = true;
                PanelPWChange.Visible = false;

                ActiveForm = Panel1.Visible ? Form1 : resultForm;
            }

            /// <summary>
            /// Panel1 has just been hidden, so resultForm becomes the active form.
            /// </summary>
            private void ChangeModePWChange()
            {
                Panel1.Visible = false;
                PanelPWChange.Visible = true;

                ActiveForm = Panel1.Visible ? Form1 : resultForm;
            }

            /// <summary>
            /// Called after the mode is decided and again after a forced switch, so the
            /// password-change image carries the current logo; it is skipped when the control is
            /// not found.
            /// </summary>
            private void LoadPWChangeContent()
            {
                System.Web.UI.MobileControls.Image img = (System.Web.UI.MobileControls.Image)PanelPWChange.Content.FindControl("imgPWChange");

                if (null != img)
                {
                    img.ImageUrl = GetLogoImage();
                    img.AlternateText = Resources.Wireless.FLD_LOGIN_PSWD_CHANGE_ALTERNATE_TEXT;
                    img.Alignment = Alignment.Left;
                }
            }
        #endregion

        #region events
        /// <summary>
        /// First requests and cancel postbacks rebuild the address book selection, main-panel
        /// postbacks log in, and the remaining postbacks handle the new-password form.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                SetInterfaceStrings();
            }
            catch (System.Exception)
            {
            }

            Label lb = (Label)Panel1.Content.FindControl("Label1");
            Label resultLabel = (Label)Panel2.Content.FindControl("resultLabel");

            // Check Trial Status.
            if (!IsPostBack)
            {
                // Redirects when the days used exceed the trial length (30 trial days with 31
                // passed redirects) or when the trial-status marker is missing; the marker is read
                // here before the session is cleared below.
                TrialFullControl trialControl = new TrialFullControl(ProductType.Sfa);
                if (trialControl.IsTrialVersion())
                {
                    if (trialControl.GetTrialDays() < trialControl.GetDaysPassed() ||
                        null == this.Session["__IsPassedTrialStatusPage__"])
                        RedirectToMobilePage("TrialStatus.aspx");
                }
            }

            if (!IsPostBack)
            {
                // A fresh request wipes every earlier session value, including "pwt", "_presetAb"
                // and earlier login objects, so each visit starts logged out.
                this.Session.RemoveAll();
                bool checkWebBrowser = false; // specifies if blackberry browser alert should be used

                try
                {
                    // A missing setting makes Parse throw on null and a non-boolean text throws a
                    // format error; both leave the check off.
                    checkWebBrowser = Boolean.Parse(ConfigurationSettings.AppSettings["CheckWebBrowser"]);
                }
                catch (System.Exception)
                {
                    checkWebBrowser = false;
                }

                string userAgentUpperCase = HttpContext.Current.Request.UserAgent.ToUpper();
                MobileCapabilities mobCaps = (MobileCapabilities)this.Request.Browser;
                // Safari on iPhone has weird User-Agent string --> "OZC, xxxx, Google Android" that hides the actual user agent string.
                // There is an easy way to detect Safari on Windows, Mac, and iPhone. The string “Version/” is always included in Safari’s User-Agent string.
                bool bIsSafari = userAgentUpperCase.Contains("SAFARI") && !userAgentUpperCase.Contains("CHROME") && !userAgentUpperCase.Contains("ANDROID");
                // Opera on Motorola Q activex controls box comes up as user agent "Unknown"
                bool bIsOpera = mobCaps.Browser.ToUpper().IndexOf("OPERA") >= 0;
                //facebook reports mobCaps.Id as "ASPIMODE/MOZILLA/4.0(COMPATIBLE;*MSIE6.0*;Windows*CE;PPC;501;MSFIE)"
                bool bIsPPCIE = mobCaps.Id.ToUpper().IndexOf("PPC") >= 0 && !(mobCaps.Browser.ToUpper().IndexOf("MSIE") < 0);
                bool bIsWinCEIE = mobCaps.Platform.ToUpper().IndexOf("WINCE") >= 0; // Windows CE mobile device
                // A browser name of "Unknown" also counts, so unrecognised browsers are treated
                // like this device family.
                bool bIsBB = mobCaps.Browser.ToUpper().Contains("UNKNOWN") || mobCaps.Browser.ToUpper().Contains("BLACKBERRY"); // Blackberry device with weird user agent strings.
                bool bIsBB9500 = userAgentUpperCase.ToUpper().Contains("BLACKBERRY9500");
                bool bIsAnd = userAgentUpperCase.Contains("ANDROID");
                bool bIsSymbian = userAgentUpperCase.Contains("SYMBIANOS");

                // Stored as the strings "True" or "False" for other pages; the session was cleared
                // just above, so these are the only values present.
                Session["__IsSafari__"] = bIsSafari.ToString();
                Session["__IsOpera__"] = bIsOpera.ToString();
                Session["__IsPPCIE__"] = bIsPPCIE.ToString();
                Session["__IsBB__"] = bIsBB.ToString();
                Session["__IsBB9500__"] = bIsBB9500.ToString();
                Session["__IsWinCEIE__"] = bIsWinCEIE.ToString();
                Session["__IsAndroid__"] = bIsAnd.ToString();
                Session["__IsSymbian__"] = bIsSymbian.ToString();

                if (checkWebBrowser) // this explicitly tells us that we need to check for the browser
                {
                    // The alert shows only when the setting is on, the browser name lacks "IE"
                    // (any name containing IE passes) and none of the four flags is set; the
                    // how-to link appears only when bIsBB is also true.
                    if (mobCaps.Browser.ToUpper().IndexOf("IE") < 0 && !bIsSafari && !bIsWinCEIE && !bIsAnd && !bIsSymbian) // if not ie or safari, and not ce
                    {
                        (Panel1.Content.FindControl("lbBlackberryWebBrowser") as Label).Visible = true; // show the "Blackberry User" label

                        if (bIsBB) // Blackberry detected
                        {
                            (Panel1.Content.FindControl("linkHowTo") as Link).Visible = true; // show the "How To" link
                        }
                    }
                }

                // The Enter command is aligned left for this platform because, as the inline note
                // says, it otherwise overlaps the Password Help link.
                if (bIsSymbian)
                { // move the Enter command box to the left (as it currently overlaps the Password Help link)
                    (Panel1.Content.FindControl("enterLink") as Command).Alignment = Alignment.Left;
                }

            } // End page initialization work

            // Marks a cancel postback so the later branch treats it like a new page and rebuilds
            // the login form.
            bool pwCancel = false;

            // Handle PW Change panel visibility
            if (this.Request.Form[((Command)this.PanelPWChange.Content.FindControl("btnPWChangeCancel")).ClientID.Replace("_btnPWChangeCancel", ":btnPWChangeCancel")] != null)
            {
                // Emptying the token makes the mode check below return to the login panel.
                this.Session["pwt"] = "";
                pwCancel = true;
            }

            // pwt set by TimeToChangePW.cs
            try
            {
                // A missing "pwt" entry makes ToString throw on null, which leaves the token empty
                // and the page in login mode.
                this.sForcedPWChangeToken = this.Session["pwt"].ToString();
            }
            catch
            {
                this.sForcedPWChangeToken = "";
            }

            if (0 < this.sForcedPWChangeToken.Length)
            {
                ChangeModePWChange();
            }
            else
            {
                ChangeModeMain();
            }


            // NOTE: in a Mobile Web Forms application, the Image control doesn't have a
            // valid ID unless it's associated with a Panel, so can only search for
            // imgMain's ID
            System.Web.UI.MobileControls.Image imgMain
                = (System.Web.UI.MobileControls.Image)Panel1.Content.FindControl("imgMain");

            // Skipped when the control is not found, so a changed layout does not throw here.
            if (null != imgMain)
            {
                imgMain.ImageUrl = GetLogoImage();
                imgMain.AlternateText = Resources.Wireless.FLD_LOGIN_MAIN_ALTERNATE_TEXT;
                imgMain.Alignment = Alignment.Left;
            }

            LoadPWChangeContent();

            try
            {
                // Any exception from here on reaches the final catch, which shows either the
                // site-not-enabled label or ErrorMessage.
                SessionManagement.CheckEnabled();

                // True on a first request or a cancel postback; the address book list is read
                // again and the login form rebuilt, and the method returns before any login code
                // runs.
                if (!(IsPostBack && !pwCancel))
                {
                    // New Page
                    Valraria.Data.GlobalAccess g = new Valraria.Data.GlobalAccess();
                    Valraria.Data.AddressBookList a = g.ReadAddressBookList();
                    // NOTE: That retrieve array list is now passed to ProcessAddressBookSelection to
                    // manage further operations.
                    ProcessAddressBookSelection(ref a);

                    return;
                }
                else if (IsMainPanelVisible())
                {
                    // This userID is used in the process for forced password change
                    this.Session["RRRLIN"] = ((System.Web.UI.MobileControls.TextBox)Panel1.Content.FindControl("userID")).Text.ToUpper();

                    ActiveForm = this.resultForm;
                    // Preset to the success text; Login replaces it on most failures before
                    // rethrowing, so the final catch shows the specific reason.
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_SUCCESS;
                    Login(); // maybe session is null at this time
                    string pwt;

                    try
                    {
                        pwt = this.Session["pwt"].ToString();
                    }
                    catch
                    {
                        pwt = "";
                    }

                    // An empty token means Login finished normally; a non-empty one means Login
                    // caught a password-policy exception and stored its token.
                    if (0 == pwt.Length)
                    {
                        RedirectToMobilePage(this.Request.ApplicationPath + "/PortalNav.aspx");
                    }
                    else
                    {
                        // Force password change
                        ChangeModePWChange();
                        LoadPWChangeContent();
                    } // End processing normal login

                    return;
                }

                // Forced change password flows come afterward ...
                string pw1 = ((System.Web.UI.MobileControls.TextBox)PanelPWChange.Content.FindControl("txtNewPassword1")).Text.ToUpper();
                string pw2 = ((System.Web.UI.MobileControls.TextBox)PanelPWChange.Content.FindControl("txtNewPassword2")).Text.ToUpper();

                // Validations
                // Compare...
                if (0 != pw1.CompareTo(pw2.ToUpper()))
                {
                    ActiveForm = this.resultForm;
                    resultLabel.Text = Resources.Wireless.MSG_LOGIN_PSWD_UNMATCHED;
                    return;
                }

                // Reject special characters
                if (0 <= pw1.IndexOfAny("~`!@%^&*()-+={}[]|\\:;\"'?/<>,.\t".ToCharArray()))
                {
                    ActiveForm = this.resultForm;
                    resultLabel.Text = Resources.Wireless.MSG_LOGIN_PSWD_RESTRICTION;
                    return;
                }

                // Begin with Capitalized Alphabet
                if (0 != pw1.IndexOfAny("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray()))
                {
                    ActiveForm = this.resultForm;
                    resultLabel.Text = Resources.Wireless.MSG_LOGIN_PSWD_FIRST_CHAR;
                    return;
                }


                try
                {
                    AddressBookMaster ab = new AddressBookMaster();
                    // The stored token ties the new password to the forced change that Login
                    // started.
                    ab.CompleteForcedPasswordChange(sForcedPWChangeToken, pw1);

                }
                catch (Valraria.Data.MxValidPasswordPolicyTokenException mx)
                {
                    this.ActiveForm = this.resultForm;
                    resultLabel.Text = mx.ErrorMessage;
                    this.Session.Remove("pwt");
                    this.Session.Remove("RRRLIN");
                    ChangeModeMain();
                    return;
                }
                catch (Valraria.Data.MxException mx)
                {
                    this.ActiveForm = this.resultForm;
                    resultLabel.Text = mx.ToString();
                    return;
                }
                try
                {
                    // Removing the token after success makes the next load start in login mode.
                    this.Session.Remove("pwt");
                }
                catch 
                { 
                    ;
                }
 
                // Transit USER ID to Login user ID
                string userID;

                try
                {
                    // A missing "RRRLIN" entry throws on ToString and leaves an empty user ID.
                    userID = this.Session["RRRLIN"].ToString();
                }
                catch
                {
                    userID = "";
                }

                ((System.Web.UI.MobileControls.TextBox)Panel1.Content.FindControl("userID")).Text = userID;
                ((System.Web.UI.MobileControls.TextBox)Panel1.Content.FindControl("passwordID")).Text = pw1;
                this.ActiveForm = this.resultForm;
                ErrorMessage = Resources.Wireless.MSG_LOGIN_SUCCESS;
                Login();

                RedirectToMobilePage(Request.ApplicationPath + "/PortalNav.aspx");

            }
            catch (System.Exception ex)
            {
                // The not-enabled case is recognised only by message text, which
                // ProcessAddressBookSelection throws; the label is shown instead of the result
                // form.
                if (ex.Message == Resources.Wireless.MSG_LOGIN_PORTAL_NOT_ENABLED)
                {
                    (Panel1.Content.FindControl("lblSiteNotEnabled") as Label).Visible = true;
                    return;
                }

                string msg = ex.ToString();
                this.ActiveForm = this.resultForm;
                // Shows whatever ErrorMessage holds last, which is the success text when a step
                // failed before Login could replace it.
                resultLabel.Text = ErrorMessage;         
            }
        }

        /// <summary>
        /// The Application flag caches whether a custom logo exists; a missing or non-bool value
        /// makes the cast throw and leaves it false, so the file check repeats on every call until
        /// the file is found, after which the flag stays true for the application.
        /// </summary>
        private string GetLogoImage()
        {
            string retval = "";
            bool haveImageOverride = false;

            try
            {
                haveImageOverride = (bool)Application["customImageLoginLogo"];
            }
            catch { ; }

            if (!haveImageOverride && System.IO.File.Exists(Request.PhysicalApplicationPath + "CustomGraphics\\LoginCorporate.gif")) // check to see if the file exists
            {
                haveImageOverride = true;
                Application["customImageLoginLogo"] = haveImageOverride;
            }

            if (haveImageOverride)
            {
                // Both return values are relative paths, not absolute URLs.
                retval = "CustomGraphics/LoginCorporate.gif";
            }
            else
            {
                retval = "Content/ABook/Images/login_logodefault.gif";
            }

            return retval;
        }

        /// <summary>
        /// Get the selected Address Book Key regardless of the fact that the information is retrieved from List or is retrieved from Webconfig file
        /// </summary>
        /// <returns></returns>
        private string GetSelectedAbKey()
        {
            string abKey = "";

            try
            {
                // A missing Application entry throws on ToString and leaves the key empty.
                abKey = this.Application["_presetAb"].ToString();
            }
            catch
            {
                ;
            }

            // An empty Application value, stored when nothing was configured, falls through to the
            // Session check.
            if (0 == abKey.Length && null != this.Session["_presetAb"])
            {
                abKey = this.Session["_presetAb"].ToString();
            }

            if (0 == abKey.Length)
            {
                // Reached only when neither store holds a key, which is when the list was shown to
                // the user.
                SelectionList dbList = (SelectionList)Panel1.Content.FindControl("dbList");
                abKey = dbList.Selection.Value;
            }

            return abKey;
        }

        /// <summary>
        /// Prepare to build up a SelectionList structure
        /// </summary>
        private void ProcessAddressBookSelection(ref Valraria.Data.AddressBookList abList)
        {
            string abName = "";
            string abKey = "";
            string abDisplayName = "";
            bool abPerSession = false;

            SelectionList dbList = (SelectionList)Panel1.Content.FindControl("dbList");
            System.Web.UI.MobileControls.Label lbStatic = (System.Web.UI.MobileControls.Label)Panel1.Content.FindControl("lbStatic");
            // <<-- Retrieve Configurations from Web.Config
            try
            {
                // A missing entry throws on ToString and is ignored, leaving the key empty.
                abKey = this.Application["_presetAb"].ToString();
            }
            catch
            {
                ;
            }

            if (0 >= abKey.Length && null != this.Session["_presetAb"])
            {
                abKey = this.Session["_presetAb"].ToString();
                // A preset found only in the session stays per session when it is stored again
                // below.
                abPerSession = 0 < abKey.Length;
            }

            if (0 >= abKey.Length)
            {
                try
                {
                    // A missing setting throws on ToUpper and is ignored.
                    abName = ConfigurationSettings.AppSettings["AddressBook"].ToUpper();
                }
                catch
                {
                    ;
                }
                if (0 >= abName.Length)
                {
                    try
                    {
                        // A missing query value is null, so ToString throws and the name stays
                        // empty; a non-empty value marks the choice as per session.
                        abName = this.Request.QueryString["ab"].ToString().ToUpper();
                        abPerSession = 0 < abName.Length;
                    }
                    catch
                    {
                        ;
                    }
                }
            }
            // --> Retrieve Configurations from Web.Config

            // Begin processing AB
            bool reqAuth = true;
            // look up address book
            foreach (Valraria.Data.AddressBook ab in abList)
            {
                // Matching is attempted only when a key or a name is known; otherwise only the
                // check after it runs for every book.
                if (!(0 >= abName.Length && !(0 < abKey.Length)))
                {
                    // A key match wins over a name match on the same book, and break skips the
                    // later check for the matched book.
                    if (0 == ab.Key.CompareTo(abKey))
                    {
                        abDisplayName = ab.DisplayName;
                        reqAuth = ab.RequiresWindowsAuthentication;
                        break;
                    }
                    // Both sides are upper-cased, so name matching ignores case.
                    if (0 == ab.Name.Value.ToUpper().CompareTo(abName))
                    {
                        abKey = ab.Key;
                        abDisplayName = ab.DisplayName;
                        reqAuth = ab.RequiresWindowsAuthentication;
                        break;
                    }
                }
                // Books scanned before a match can turn the flag off, but a match sets it again:
                // with [A no-auth, B auth] and target B, A sets false and B restores true. With no
                // target the flag stays true only when every book requires it, and also when the
                // list is empty.
                if (!ab.RequiresWindowsAuthentication) reqAuth = false;
            }

            // hide username and password box if windows authentication = true
            if (reqAuth)
            {
                // With Windows authentication the credential boxes and their labels are hidden,
                // and Login calls LoginAuth instead of reading them.
                TextBox txtUserId = (TextBox)Panel1.Content.FindControl("userID");
                TextBox txtPassword = (TextBox)Panel1.Content.FindControl("passwordID");
                Label lbUser = (Label)Panel1.Content.FindControl("lbUser");
                Label lbPassword = (Label)Panel1.Content.FindControl("lbPassword");
                txtUserId.Visible = false;
                txtPassword.Visible = false;
                lbUser.Visible = false;
                lbPassword.Visible = false;
            }

            // A configured name with no matching book throws the not-enabled message that
            // Page_Load's catch recognises.
            if (0 < abName.Length && 0 == abKey.Length)
            {
                ErrorMessage = Resources.Wireless.MSG_LOGIN_PORTAL_UNAVAILABLE;
                throw new System.Exception(Resources.Wireless.MSG_LOGIN_PORTAL_NOT_ENABLED);
            }

            dbList.DataSource = abList;
            dbList.DataTextField = "DisplayName";
            dbList.DataValueField = "Key";

            // A known key preselects the matching item and shows the static display name instead
            // of the list, so the user cannot pick another book.
            if (0 < abKey.Length)
            {
                // Configuration exists --> this command eliminates PostBackBehavior thing!!
                // Default Address book has been selected
                foreach (MobileListItem li in dbList.Items)
                {
                    li.Selected = false;
                    if (0 == li.Value.CompareTo(abKey))
                    {
                        li.Selected = true;
                    }
                }
                lbStatic.Text = abDisplayName;
                // Dynamically control visibility of lbl and dbList based on Configuration...
                lbStatic.Visible = true;
                dbList.Visible = false;
            }
            else
            {
                // No configuration...
                lbStatic.Visible = false;
                dbList.Visible = true;
            }

            // Processing Stores.
            if (abPerSession)
            {
                this.Session["_presetAb"] = abKey;
            }
            else
            {
                this.Application["_presetAb"] = abKey;
            }
            dbList.DataBind();
        }

        /// <summary>
        /// Stores the AddressBookMaster, login string, current user, string manager and alt texts
        /// in the session, which later pages read; a password-policy failure sets "pwt" and returns
        /// without throwing.
        /// </summary>
        private void Login()
        {
            System.Web.UI.MobileControls.Panel p = Panel1.Content;
            Valraria.Data.AddressBookMaster ab;

            // Create/save AddressBookMaster object (used to get a UserAccess object, validate login, etc)
            // Create/save user credentials (needed later for UserAccess.ReadLoggedInUser(), if other methods use it)
            try
            {
                // Built for the key GetSelectedAbKey resolves; a failure sets a dedicated message
                // before the exception reaches Page_Load.
                ab = new AddressBookMaster(GetSelectedAbKey());

                // reset login string here to clear data from previously logged in user
                this.LoginString = "";

                // Session.Add overwrites an existing "__abm" entry, so a repeated login replaces
                // the earlier master.
                this.Session.Add("__abm", ab);
            }
            catch (System.Exception e)
            {
                this.ErrorMessage = Resources.Wireless.MSG_LOGIN_CANT_GET_AB_MASTER;
                throw e;
            }

            try
            {
                // Books that need authentication use LoginAuth, which reads no typed credentials;
                // all others pass the typed user ID and password to LoginWireless.
                if (ab.GetCurrentRequiresAuthentication())
                {
                    //If the new security model is to be used, call LoginAuth instead of LoginWireless.
                    LoginString = ab.LoginAuth();
                }
                else
                {
                    string userID = ((TextBox)p.FindControl("userID")).Text;
                    string password = ((TextBox)p.FindControl("passwordID")).Text;

                    LoginString = ab.LoginWireless(userID, password);
                }
                
                // here we can determine whether we need to use the tokens passed to us
                this.Session.Add("__ls", LoginString);

                // The user is read through a UserAccess built from the new login string, so it
                // matches the login just made.
                this.Session.Add("__cu", ab.CreateUserAccess(LoginString).ReadLoggedInUser());

                // Create customized string resource managemer
                m_StrMgr = new StrResourceMgr(CustomizationModuleType.WIRELESS_EDITION,
                                              Resources.PortalShared.ResourceManager,
                                              Resources.Wireless.ResourceManager,
                                              this.Context
                                              );

                // Initialize customer address book API
                m_StrMgr.InitAddressBookCustomizedStrings(ab, LoginString);
                Session.Add("StringResourceMgr", m_StrMgr);

                // All the alt texts come from the customised string manager with id -1, so later
                // pages use the customised labels.
                this.Session.Add("__customStringBackAltText", m_StrMgr.GetString(-1, "GEN_TXT_BACK"));
                this.Session.Add("__customStringPortalHomeAltText", m_StrMgr.GetString(-1, "GEN_TXT_PORTAL_HOME"));
                this.Session.Add("__customStringABookAltText", m_StrMgr.GetString(-1, "GEN_TXT_ADDR_BOOK"));
                this.Session.Add("__customOppAltText", m_StrMgr.GetString(-1, "GEN_TXT_OPPS"));
                this.Session.Add("__customCSCasesAltText", m_StrMgr.GetString(-1, "GEN_TXT_CSCASES"));
                this.Session.Add("__customStringCalAltText", m_StrMgr.GetString(-1, "GEN_TXT_CALENDAR"));
                this.Session.Add("__customCLibraryAltText", m_StrMgr.GetString(-1, "GEN_TXT_CLIBRARY"));
                this.Session.Add("__customDashboardsAltText", m_StrMgr.GetString(-1, "GEN_TXT_DASHBOARDS"));

            }
            catch (Valraria.Data.MxDbServerRunningException mxe)
            {
                this.ErrorMessage = Resources.Wireless.MSG_LOGIN_DB_UNAVAILABLE;
                throw mxe;
            }
            catch (Valraria.Data.MxDbPasswordPolicyException ex)
            {
                // Initiate forcing to change password process. 
                this.Session["pwt"] = ex.ErrorDetail.ToString();
                ChangeModePWChange();
            }
            catch (Valraria.Data.MxCompatibleDbVersionException mxe)
            {
                // ErrorDetail selects the message: "NEW", "OLD" and "SQLONLY" each map to their
                // own text, and anything else gets the generic incompatible text.
                if (0 == mxe.ErrorDetail.CompareTo("NEW"))
                {
                    this.ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_UPGRADED;
                }
                else if (0 == mxe.ErrorDetail.CompareTo("OLD"))
                {
                    this.ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_OLD;
                }
                else if (0 == mxe.ErrorDetail.CompareTo("SQLONLY"))
                {
                    this.ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_MISSING;
                }
                else
                {
                    this.ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE;
                }
                throw mxe;
            }
            catch (Valraria.Data.MxException mxe)
            {
                this.ErrorMessage = mxe.ErrorMessage;
                throw mxe;
            }
            catch (System.Exception e)
            {
                this.ErrorMessage = e.Message;
                throw e;
            }

            // Reached after success or a caught password-policy exception; a missing or
            // non-numeric setting falls back to 5.
            int thresholdRecordsForFilter = 0;
            try
            {
                thresholdRecordsForFilter = int.Parse(ConfigurationSettings.AppSettings["ThresholdRecordsForFilter"]);
            }
            catch
            {
                thresholdRecordsForFilter = 5;
            }
            this.Session.Add("__config_thresholdrecordsforfilter", thresholdRecordsForFilter);
        }

        /// <summary>
        /// Builds a UserAccess from the session's master and this request's LoginString, then
        /// returns true when any of the current user's groups has the internal id ".KEYIND00",
        /// compared for equality with CompareTo.
        /// </summary>
        private bool IsUserInKeyIndicatorsGroup()
        {
            //Passed the login string to make sure the user has confirmed that their pw and username are correct...
            UserAccess userAccess = SessionManagement.ABMaster(this).CreateUserAccess(this.LoginString);
            User user = SessionManagement.CurrentUser(this);
            GroupList groups = userAccess.ReadGroupList(user);

            foreach (Valraria.Data.Group g in groups)
            {
                if (g.InternalGroupId.ToString().CompareTo(".KEYIND00") == 0)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit so its setup is in place before the base
        /// Init processing.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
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
