/*
 * Handles a mobile entry request whose query string carries encrypted credentials and a target
 * section. It logs the user in, stores the login state in session, and redirects the device to the
 * requested area. Page_Load reads the query parameters and has GetAuthenticationComponents split
 * the decrypted 'au' value into address-book name, login id and password, resolving the name to an
 * address-book key. It then calls Login, which puts the address-book master, login string, current
 * user and string manager into session. Depending on 'MobileDashboard' and 'se', it seeds session
 * search or calendar values and redirects; any exception ends with its message shown in
 * ErrorMessageLine.
 */
namespace Valraria.Wireless
{
	using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Web;
	using System.Web.Mobile;
	using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
	using System.Web.UI.MobileControls;
	using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
	using Valraria.Data;
	
	/// <summary>
	///		Summary description for Intro.
	/// </summary>
	public class Intro : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.Label ErrorMessageLine;
		protected System.Web.UI.MobileControls.Form Form1;
		protected System.Web.UI.MobileControls.Command btnPWChange;
        
		/// <summary>
		/// Login string returned by the address-book master during Login;
		/// IsUserInKeyIndicatorsGroup passes it to CreateUserAccess.
		/// </summary>
		private string LoginString;
		/// <summary>
		/// Text shown in ErrorMessageLine at the end of Page_Load. It is set to the success message
		/// before login and replaced by the exception's message in Page_Load's outer catch.
		/// </summary>
		private string ErrorMessage;
        /// <summary>
        /// Created in Login after sign-in and also stored in session under "StringResourceMgr".
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Hides the base Profile with a strongly typed cast of the context's profile.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Hides the base ApplicationInstance with a strongly typed cast of the context's
        /// application instance.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
        
        /// <summary>
        /// This method sets the local string constants to the values contained within the strings table for 
        /// the current system language.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // The reset-required and reset-password fields are both loaded from the same resource
            // entry, MSG_LOGIN_RESET_PSWD.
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

            // Call DataBind() to update data-bound strings:
            this.DataBind();
        }
        
		protected void Page_Load(object sender, System.EventArgs e) 
		{
            try
            {
                SetInterfaceStrings();
                
                try
                {
                    // CheckEnabled reports a disabled state by throwing, and any exception from it
                    // leads to the redirect to Default.aspx.
                    SessionManagement.CheckEnabled();
                }
                catch
                {
                    RedirectToMobilePage("Default.aspx");
                }
				

                // Local variables ---------------------------------------
                string auQueryValue = "";
                string seQueryValue = "";
                string ssQueryValue = "";
				string idQueryValue = "";
				string daQueryValue	= "";
				string cvQueryValue = "";
				string didQueryValue = "";
				string mdQueryValue = "";

                // set local varibles to the URL string query parameters 
                try { auQueryValue = Encryptor.Decrypt(this.Request.QueryString["au"].ToString()); }
                catch { auQueryValue = ""; }
            
                // Each parameter is read in its own try. A missing key gives null from
                // QueryString, so ToString throws, and a failed decrypt of 'au' does the same;
                // either way only that value becomes empty. se, did and cv are lowercased so later
                // comparisons ignore case.
                try { seQueryValue = this.Request.QueryString["se"].ToString().ToLower(); }
                catch { seQueryValue = ""; }

				try { didQueryValue = this.Request.QueryString["did"].ToString().ToLower(); }
				catch { didQueryValue = ""; }

                try { daQueryValue = this.Request.QueryString["da"].ToString(); }
                catch { daQueryValue = ""; }

                try { cvQueryValue = this.Request.QueryString["cv"].ToString().ToLower(); }
                catch { cvQueryValue = ""; }

                try { ssQueryValue = this.Request.QueryString["ss"].ToString(); }
                catch { ssQueryValue = ""; }

				try { idQueryValue = this.Request.QueryString["id"].ToString(); }
				catch { idQueryValue = ""; }

                // MobileDashboard keeps its case, so only the exact text "yes" matches the
                // dashboard check below.
                try { mdQueryValue = this.Request.QueryString["MobileDashboard"].ToString(); }
                catch { mdQueryValue = ""; }
                
                string abKey      = "";
                string loginId    = "";
                string password   = "";

                // abKey stays empty when no address book name matches. loginId or password stay
                // empty when the decrypted value has fewer than three non-empty parts. Either case
                // throws MxLoginException, which the outer catch turns into the displayed message.
                GetAuthenticationComponents(auQueryValue, ref abKey, ref loginId, ref password);

                if (abKey.Length == 0 || loginId.Length == 0 || password.Length == 0)
                    throw new MxLoginException();

                // Proceed with login
                ErrorMessage = Resources.Wireless.MSG_LOGIN_SUCCESS;
				// ErrorMessage is set first, so if login succeeds and no section redirect happens,
				// the page shows the success text.
				Login(abKey, loginId, password);

				// determine device brand
				MobileCapabilities mc = 
					(MobileCapabilities)Request.Browser;

				// The browser check is case-insensitive, and a browser name containing "UNKNOWN"
				// is treated the same as BlackBerry.
				bool isBB = mc.Browser.ToUpper().Contains("UNKNOWN") || mc.Browser.ToUpper().Contains("BLACKBERRY");

                string useragent = System.Web.HttpContext.Current.Request.UserAgent.ToUpper();
                bool isBB9500 = useragent.Contains("BLACKBERRY9500");

				// Both flags are stored as the strings "True" or "False" (bool.ToString), so code
				// reading these session keys must compare strings.
				Session["__IsBB__"] = isBB.ToString();
                Session["__IsBB9500__"] = isBB9500.ToString();
				
                // This check is a separate if, not part of the else-if chain on se that follows.
                if (mdQueryValue.CompareTo("yes") == 0)
                {
                    RedirectToMobilePage(this.Request.ApplicationPath + "/Content/Dashboards/Default.aspx");
                }

				// se selects the target: nav, sync, cal, abe, abs, ops, cas, abk, opk or cak. Any
				// other value, or a branch whose inputs are incomplete, leaves this page showing
				// ErrorMessage.
				if (seQueryValue.CompareTo("nav") == 0)
				{
					RedirectToMobilePage(this.Request.ApplicationPath + "/PortalNav.aspx");
				}
				else if (seQueryValue.CompareTo("sync") == 0)
				{
					RedirectToMobilePage(this.Request.ApplicationPath + "/Content/MaxMobile/Default.aspx");
				}
				else if (seQueryValue.CompareTo("cal") == 0)
				{
					// The calendar redirect needs a non-empty cv; without it, da is ignored.
					if (cvQueryValue.Length != 0)
					{
						// Any cv other than "weekly" selects DailyView.
						string calView = (cvQueryValue == "weekly") ? "WeeklyView" : "DailyView";
						Session["__config_calendarview"] = calView;

						string dd = "";
						string mm = "";
						string yy = "";
						string carryForward = "false";
				
						// "carry" anywhere in da sets the carry-forward flag. It is removed before
						// parsing.
						if (-1 < daQueryValue.IndexOf("carry"))
						{
							carryForward = "true";
						}

						try
						{
							daQueryValue = daQueryValue.Replace("carry", "");
							// The first eight remaining characters are split 4-2-2 into year,
							// month and day joined by dashes. Day, Month and Year then print
							// without leading zeros, so a month of "03" becomes "3". Fewer than
							// eight characters or an impossible date throws and clears all three
							// parts.
							daQueryValue = daQueryValue.Substring(0,4) + "-" + daQueryValue.Substring(4,2) + "-" + daQueryValue.Substring(6,2);

							DateTime da_date = DateTime.Parse(daQueryValue);

							dd = da_date.Day.ToString();
							mm = da_date.Month.ToString();
							yy = da_date.Year.ToString();
						}
						catch(Exception)
						{
							dd = "";
							mm = "";
							yy = "";
						}
				
						// The redirect runs only when the date parsed. The URL is relative to the
						// current page and carries d, m, y and cf.
						if(dd.Length > 0 && mm.Length > 0 && yy.Length > 0 && carryForward.Length > 0)
						{
	                        string CalenderUrl = "Content/Calendar/Default.aspx?d={0}&m={1}&y={2}&cf={3}";
	                        RedirectToMobilePage(string.Format(CalenderUrl, dd, mm, yy, carryForward));
						}
					}
				}
				else if (seQueryValue.CompareTo("abe") == 0)
				{
					// This branch reads "__abm" and "__ls", which Login has just stored. id must
					// be "clientId|contactNumber"; any other number of '|' parts skips the lookup.
					AbEntryAccess ab_access = ((Valraria.Data.AddressBookMaster)Session["__abm"]).CreateAbEntryAccess(Session["__ls"].ToString());
					string[] keySplit = idQueryValue.Split("|".ToCharArray());
					if(keySplit.Length == 2)
					{
						string clientId = keySplit[0].ToString();
						string contactNumber = keySplit[1].ToString();

						
						// The list is searched with ClientId and ContactNumber both equal to the
						// given values. Only the first match is used, and its key is URL-encoded
						// before the details URL is built.
						AbEntryList ablist = ab_access.ReadList(
							MxSearchString.MakeAND(
								MxSearchString.MakeEQ("ClientId", clientId),
								MxSearchString.MakeEQ("ContactNumber", contactNumber)
							)
						);
                        if (ablist.Count > 0)
                        {
                            string RedirectTo = "Content/ABook/" + UrlManagement.AbDetailsPageUrl(this.Server.UrlEncode(ablist[0].Key));
                            RedirectToMobilePage(RedirectTo);
                        }
						
					}
				}
				else if (seQueryValue.CompareTo("abs") == 0)
				{
					// An empty ss leaves the page in place. Otherwise the search string is stored,
					// "__ab_srchshph" is set to false and any earlier "__ab_contactsearch" entry
					// is removed.
					if( ssQueryValue.Length != 0 )
					{
						Session["__ab_srchshph"] = false;
						Session["__ab_srchstr"] = ssQueryValue;
                        Session.Remove("__ab_contactsearch");
						RedirectToMobilePage("Content/ABook/SearchResults.aspx");
					}
				}
				else if (seQueryValue.CompareTo("ops") == 0)
				{
					if( ssQueryValue.Length != 0 )
					{
						Session["__opp_srchstr"] = ssQueryValue;
						RedirectToMobilePage("Content/Opportunities/SearchResults.aspx");
					}
				}
				else if (seQueryValue.CompareTo("cas") == 0)
				{
					if( ssQueryValue.Length != 0 )
					{
						Session["__cscase_srchstr"] = ssQueryValue;
						RedirectToMobilePage("Content/CSCases/SearchResults.aspx");
					}
				}
                else if (seQueryValue.CompareTo("abk") == 0)
				{
                    // ss holds comma-separated keys, and empty items are dropped, so "a,,b,"
                    // yields the two keys "a" and "b".
                    string[] arrAbKeylist = ssQueryValue.Split(",".ToCharArray());
                    ArrayList alAbKeysSrc = new ArrayList();
                    
                    foreach (string strClientKeySrc in arrAbKeylist)
                    {
                        if (0 < strClientKeySrc.Length)
                        {
                            alAbKeysSrc.Add(strClientKeySrc);
                        }
                    }

                    AbEntryAccess ab_access = ((Valraria.Data.AddressBookMaster)Session["__abm"]).CreateAbEntryAccess(Session["__ls"].ToString());

                    try
                    {
                        // did and the key list are turned into a search string. If that throws, a
                        // fixed equality search on ContactNumber is stored instead and the
                        // redirect still happens.
                        ssQueryValue = ab_access.GetSearchStringForMeciSyncIds(didQueryValue, alAbKeysSrc);
                    }
                    catch (Exception)
                    {
                        ssQueryValue = Search.EQ("ContactNumber", "-9992");
                    }

                    Session["__ab_srchshph"] = false;
                    Session["__ab_srchstr"] = ssQueryValue;
                    Session.Remove("__ab_contactsearch");
					RedirectToMobilePage("Content/ABook/SearchResults.aspx");
				}
                else if (seQueryValue.CompareTo("opk") == 0)
				{
                    // Same pattern as the abk branch, but for opportunity keys: blank items are
                    // dropped.
                    string[] arrOppKeylist = ssQueryValue.Split(",".ToCharArray());
                    ArrayList alOppKeysSrc = new ArrayList();
                    
                    foreach (string strOppKeySrc in arrOppKeylist)
                    {
                        if (0 < strOppKeySrc.Length)
                        {
                            alOppKeysSrc.Add(strOppKeySrc);
                        }
                    }

                    OpportunityAccess ob_access = ((Valraria.Data.AddressBookMaster)Session["__abm"]).CreateOpportunityAccess(Session["__ls"].ToString());

                    try
                    {
                        ssQueryValue = ob_access.GetSearchStringForMeciSyncIds(didQueryValue, alOppKeysSrc);
                    }
                    catch (Exception)
                    {
                        // If building the search string throws, a fixed equality search on Status
                        // is used and the redirect still runs.
                        ssQueryValue = Search.EQ("Status", "9992");
                    }

                    Session["__opp_srchstr"] = ssQueryValue;
                    RedirectToMobilePage("Content/Opportunities/SearchResults.aspx");
                }
                else if (seQueryValue.CompareTo("cak") == 0)
                {
                    // Same pattern as the abk branch, but for case keys.
                    string[] arrCaseKeylist = ssQueryValue.Split(",".ToCharArray());
                    ArrayList alCaseKeysSrc = new ArrayList();

                    foreach (string strCaseKeySrc in arrCaseKeylist)
                    {
                        if (0 < strCaseKeySrc.Length)
                        {
                            alCaseKeysSrc.Add(strCaseKeySrc);
                        }
                    }

                    CSCaseAccess ob_access = ((Valraria.Data.AddressBookMaster)Session["__abm"]).CreateCSCaseAccess(Session["__ls"].ToString());

                    try
                    {
                        ssQueryValue = ob_access.GetSearchStringForMeciSyncIds(didQueryValue, alCaseKeysSrc);
                    }
                    catch (Exception)
                    {
                        // Fallback search on Status, used when GetSearchStringForMeciSyncIds
                        // throws.
                        ssQueryValue = Search.EQ("Status", "9992");
                    }

                    Session["__cscase_srchstr"] = ssQueryValue;
                    RedirectToMobilePage("Content/CSCases/SearchResults.aspx");
                }
			}
            catch (Exception exp)
            {
                // other than expected errors
                ErrorMessage = exp.Message;
            }

            // This is reached when no redirect ended the request. A fixed English text replaces an
            // empty ErrorMessage.
            ErrorMessageLine.Text = ErrorMessage;
            if (ErrorMessageLine.Text.Length == 0)
            {
                ErrorMessageLine.Text = "Cannot process the request.";
            }
		}

        /// <summary>
        /// Splits s on '|' and takes the non-empty parts in order as address-book name, login id
        /// and password. The name and password are uppercased; the login id keeps its case. Every
        /// part after the third overwrites the password, so "ab|user|pw|x" yields password "X".
        /// abKey changes only when a match is found; otherwise it keeps the caller's value.
        /// </summary>
        private void GetAuthenticationComponents(string s, ref string abKey, ref string loginId, ref string password)
        {
            string[] keyvalueArray = s.Split("|".ToCharArray());
            string abName = "";
            string idLogin = "";
            string pwLogin = "";

            foreach (string keyValue in keyvalueArray)
            {
                if (0 < keyValue.Length)
                {
                    if (0 < abName.Length && 0 < idLogin.Length)
                    {
                        pwLogin = keyValue.ToUpper();
                    }
                    else if (0 < abName.Length)
                    {
                        idLogin = keyValue;
                    }
                    else
                    {
                        abName = keyValue.ToUpper();
                    }
                }
            }
            
            loginId = idLogin;
            password = pwLogin;

            // Get address book key
            //
            GlobalAccess    pQueryAccess = new GlobalAccess();
            // Reads every address book and stops at the first whose uppercased Name value equals
            // the uppercased name part.
            Valraria.Data.AddressBookList abList = pQueryAccess.ReadAddressBookList();

            foreach (Valraria.Data.AddressBook ab in abList)
            {
                if (0 == ab.Name.Value.ToUpper().CompareTo(abName))
                {
                    abKey = ab.Key;
                    break;
                }
            }
        }

        /// <summary>
        /// Creates the address-book master for abKey, signs in, and fills the session keys that
        /// later pages and the redirect targets above read. Each failure sets ErrorMessage to a
        /// specific text and rethrows to Page_Load.
        /// </summary>
        private void Login(string abKey, string loginId, string password)
        {
            Valraria.Data.AddressBookMaster abm;
            try
            {
                abm = new Valraria.Data.AddressBookMaster(abKey);
                LoginString = "";
                // HttpSessionState.Add overwrites an existing key, so a repeated entry replaces
                // the previous master.
                Session.Add("__abm", abm);
            }
            catch(Exception e)
            {
                ErrorMessage = Resources.Wireless.MSG_LOGIN_CANT_GET_AB_MASTER;
                throw e;
            }

            try
            {
                // Address books that require authentication use LoginAuthSetup and others use
                // LoginWireless. Both return the login string that the data access calls in
                // Page_Load pass on.
                if (abm.GetCurrentRequiresAuthentication())
                {
                    LoginString = abm.LoginAuthSetup(loginId, password);
                }
                else
                {
                    LoginString = abm.LoginWireless(loginId, password);
                }

                Session.Add("__ls", LoginString);
                // "__cu" holds the logged-in user, read with the new login string.
                Session.Add("__cu", abm.CreateUserAccess(LoginString).ReadLoggedInUser());
                // The string manager is built from the shared and wireless resource managers. It
                // then receives address-book-specific strings through
                // InitAddressBookCustomizedStrings; the lookups below run only after that call.
                m_StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.Wireless,
                                                                        Resources.PortalShared.ResourceManager,
                                                                        Resources.Wireless.ResourceManager,
                                                                        this.Context);
                m_StrMgr.InitAddressBookCustomizedStrings(abm, LoginString);

                Session.Add("StringResourceMgr", m_StrMgr);

                // Navigation alt texts are looked up once here and cached in session under their
                // own keys.
                Session.Add("__customStringBackAltText", m_StrMgr.GetString(-1, "GEN_TXT_BACK"));
                Session.Add("__customStringPortalHomeAltText", m_StrMgr.GetString(-1, "GEN_TXT_PORTAL_HOME"));
                Session.Add("__customStringABookAltText", m_StrMgr.GetString(-1, "GEN_TXT_ADDR_BOOK"));
                Session.Add("__customOppAltText", m_StrMgr.GetString(-1, "GEN_TXT_OPPS"));
                Session.Add("__customCSCasesAltText", m_StrMgr.GetString(-1, "GEN_TXT_CSCASES"));
                Session.Add("__customStringCalAltText", m_StrMgr.GetString(-1, "GEN_TXT_CALENDAR"));
                Session.Add("__customCLibraryAltText", m_StrMgr.GetString(-1, "GEN_TXT_CLIBRARY"));
                Session.Add("__customDashboardsAltText", m_StrMgr.GetString(-1, "GEN_TXT_DASHBOARDS"));
            }
            catch (MxDbServerRunningException e)
            {
                ErrorMessage = Resources.Wireless.MSG_LOGIN_DB_UNAVAILABLE;
                throw e;
            }
            catch (MxDbPasswordPolicyException e)
            {
                ErrorMessage = "The SQL password has expired.";
                throw e;
            }
            catch (MxCompatibleDbVersionException e)
            {
                // ErrorDetail values NEW, OLD and SQLONLY each map to their own message. Any other
                // detail gets the generic incompatibility message.
                if (0 == e.ErrorDetail.CompareTo("NEW"))
                {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_UPGRADED;
                }
                else if (0 == e.ErrorDetail.CompareTo("OLD"))
                {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_OLD;
                }
                else if (0 == e.ErrorDetail.CompareTo("SQLONLY"))
                {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_MISSING;
                }
                else
                {
                    ErrorMessage = Resources.Wireless.MSG_LOGIN_ADDR_BOOK_INCOMPATIBLE;
                }

                throw e;
            }
			catch( MxException e)
			{
				ErrorMessage = e.ErrorMessage;
				throw e;
			}
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                throw e;
            }

            // Store the threshold records if any
            //
            int threshold = 0;
            try
            {
                // A missing or non-numeric ThresholdRecordsForFilter setting makes Parse throw,
                // which falls back to 5. This runs only after a successful sign-in, since every
                // failure above rethrows.
                threshold = Int32.Parse(ConfigurationSettings.AppSettings["ThresholdRecordsForFilter"]);
            }
            catch(Exception)
            {
                threshold = 5;
            }
            Session.Add("__config_thresholdrecordsforfilter", threshold);         
        }

		/// <summary>
		/// Check whether the login user belongs to 'Key Indicators' group
		/// </summary>
		/// <returns></returns>
		private bool IsUserInKeyIndicatorsGroup()
		{
			// Uses the session entries Login stores plus LoginString, so it only works after Login
			// has run in this request.
			UserAccess UA = SessionManagement.ABMaster(this).CreateUserAccess(LoginString);
			User objUser = SessionManagement.CurrentUser(this);

			GroupList grouplist = UA.ReadGroupList(objUser);

			IEnumerator li = grouplist.GetEnumerator();

			bool isKeyInd = false;
			while(li.MoveNext())
			{
				// Returns true at the first group whose InternalGroupId text equals ".KEYIND00";
				// an empty group list gives false.
				if(((Group)li.Current).InternalGroupId.ToString().CompareTo(".KEYIND00") == 0)
				{
					isKeyInd = true;
					break;
				}
			}

			return isKeyInd;
		}

		#region Web Form Designer generated code

		/// <summary>
		/// Protected so the page's data-binding expressions can read them. They stay empty until
		/// SetInterfaceStrings assigns them and calls DataBind.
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

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, which raises the Init event.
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
