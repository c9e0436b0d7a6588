/*
 * Wraps ASP.NET session and application state for the mobile pages: the constants are the keys
 * under which values are stored, and the static methods read, write and lazily fill them.
 * CheckAccess guards pages by requiring the address book master in the session before anything
 * else is read; the typed accessors simply cast what was stored. Several settings are read once
 * from the database or web.config and then cached, per user in the session or per address book in
 * application state, so later calls skip the lookup. Reads that may find nothing fall back to
 * defaults by catching the exception instead of checking for null.
 */
using System;
using System.Configuration;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless
{
    public class SessionManagement
    {
        /// <summary>
        /// Key of the address book master; its presence in the session is what CheckAccess treats
        /// as a live session.
        /// </summary>
        public const string SI_ABMASTER             = "__abm";
        public const string SI_LOGINSTRING          = "__ls";
        public const string SI_CURRENTUSER          = "__cu";
        public const string SI_CURRENTDATE          = "__cd"; // returns DateTime instead of string  
        public const string CONFIG_CALENDARVIEW     = "__config_calendarview";
        /// <summary>
        /// Read by ShouldDisplayFilter, which parses its text form and falls back to 5.
        /// </summary>
        public const string CONFIG_THRESHOLDRECORDSFORFILTER  = "__config_thresholdrecordsforfilter";

        public const string AB_SEARCHSTRING         = "__ab_srchstr";
        /// <summary>
        /// The three column-setup keys are prefixes; GetColumnSetupKey appends "|" and the address
        /// book name and uses the result as an application-state key, not a session key.
        /// </summary>
        public const string AB_COLUMNSETUP          = "__ab_columnsetup";
        public const string AB_SEARCHSHOWPHONES     = "__ab_srchshph";
        public const string AB_CONTACTSSEARCHSTRING = "__ab_cntctssrchstr";
        public const string AB_CONTACTSEARCH        = "__ab_contactsearch";
        
        public const string CSCASE_SEARCHSTRING     = "__cscase_srchstr";
        public const string CSCASE_PARENT_NAME      = "__cscase_parentname";
        public const string CSCASE_COLUMNSETUP      = "__cscase_columnsetup";

        public const string NewCaseParentKey        = "__new_case_parent_key";
        public const string NewCaseContactKey       = "__new_case_contact_key";
        public const string NewCaseProduct          = "__new_case_product";
        public const string NewCaseCategory         = "__new_case_category";

        public const string CurrentCaseKey          = "__current_case_key";
        public const string CurrentABEntryKey       = "__current_abentry_key";

        public const string CSCaseAssignTo         = "__cscase_assign_to";
        public const string CSCaseStatus           = "__cscase_status";
        public const string CSCaseNote             = "__cscase_note";
        public const string CSCaseEscalateTo       = "__cscase_escalate_to";
        public const string CSCaseBillingType      = "__cscase_billing_type";
        public const string CSCaseBillableTime     = "__cscase_billable_time";
        public const string CSCaseBillingRate      = "__cscase_billing_rate";
        public const string CSCaseCaseFee          = "__cscase_case_fee";
        public const string CSCaseParentKey         = "__cscase_parent_key";
        public const string CSCaseContactKey        = "__cscase_contact_key";
        
        public const string OPP_SEARCHSTRING        = "__opp_srchstr";
        public const string OPP_PARENT_NAME         = "__opp_parentname";
        public const string OPP_COLUMNSETUP         = "__opp_columnsetup";

        public const string CLibrarySearchHash      = "__clibrary_serach_hash";
        public const string CLibrarySelectedDocKeys = "__clibrary_selected_doc_keys";
        public const string MessageFolder           = "__message_folder";

        public const string NOTE_SEARCHSTRING       = "__note_srchstr";
        public const string NOTE_PARENT_NAME        = "__note_parentname";

        public const string DOC_SEARCHSTRING        = "__doc_srchstr";
        public const string DOC_PARENT_NAME         = "__doc_parentname";
        public const string DOC_PARENT_KEY          = "__doc_parentkey";
         
        public const string NAVPAGE_ERRORMODE       = "__navpage_errormode";

        public const string EMAIL_TO                = "__email_to_field";
        public const string UDF_PARENT_KEY          = "__udf_parent_key";
        
        // StringResourceMgr stored in session for other pages to access
        public const string StringResourceMgr       = "StringResourceMgr";
        public const string CustomBackAltText       = "__customStringBackAltText";
        public const string CustomPortalHomeAltText = "__customStringPortalHomeAltText";
        public const string CustomABookAltText      = "__customStringABookAltText";
        public const string CustomOppAltText        = "__customOppAltText";
        public const string CustomCSCasesAltText    = "__customCSCasesAltText";
        public const string CustomCalAltText        = "__customStringCalAltText";
        public const string CustomCLibraryAltText   = "__customCLibraryAltText";
        public const string CustomDashboardsAltText = "__customDashboardsAltText";

        public const string IsPassedTrialStatusPage = "__IsPassedTrialStatusPage__";

        public const string IsSafari = "__IsSafari__";
        public const string IsOpera = "__IsOpera__";
        public const string IsPPCIE = "__IsPPCIE__";
        public const string IsBlackBerry = "__IsBB__";
        public const string IsBlackBerry9500 = "__IsBB9500__";
        public const string IsWinCEIE = "__IsWinCEIE__";
        public const string IsAndroid = "__IsAndroid__";
        public const string IsSymbian = "__IsSymbian__";

        /// <summary>
        /// Returns the address book master or, when the session has none, redirects to the timeout
        /// page and throws, so callers never continue with a null master.
        /// </summary>
        public static object CheckAccess(MobilePage mPage)
        {
            object abMaster;
            if( ( abMaster = SessionManagement.GetSessionItem(mPage, SessionManagement.SI_ABMASTER) ) == null )
            {
                mPage.RedirectToMobilePage( mPage.Request.ApplicationPath + "/SessionTimeout.aspx" );
                throw new Exception();
            }
     
            return abMaster;
        }

        /// <summary>
        /// The typed accessors return null when the key is absent and throw InvalidCastException if
        /// another type was stored under it.
        /// </summary>
        public static string LoginString(MobilePage mPage)
        {
            return (string) GetSessionItem(mPage, SI_LOGINSTRING);
        }

        public static User CurrentUser(MobilePage mPage)
        {
            return (User) GetSessionItem(mPage, SI_CURRENTUSER);            
        }

        public static AddressBookMaster ABMaster(MobilePage mPage)
        {
            return (AddressBookMaster) GetSessionItem(mPage, SI_ABMASTER);            
        }

        /// <summary>
        /// Stores defaultValue only when the key is missing or holds null, then rereads; an
        /// existing value is never replaced. A null default leaves the item unset, so the call
        /// returns null.
        /// </summary>
        public static object GetSessionItem(MobilePage mPage, string sessionID, object defaultValue )
        {
            if (mPage.Session[sessionID] == null)
            {
                object oDefaultValue = defaultValue;
				mPage.Session.Add( sessionID, oDefaultValue );
            }
            return GetSessionItem( mPage, sessionID );
        }

        public static object GetSessionItem(MobilePage mPage, string sessionID)
        {
            return mPage.Session[sessionID];
        }
        
        /// <summary>
        /// Never returns null: a missing item makes ToString throw, which is swallowed, leaving the
        /// empty string.
        /// </summary>
        public static string GetSessionString(MobilePage mPage, string sessionID) 
        {
            string sResult = "";
            try 
            {
                sResult = mPage.Session[sessionID].ToString();
            } 
            catch (Exception) 
            {
            }
            return sResult;
        }
        
        /// <summary>
        /// Same fallback as GetSessionString, but reads application state, which all sessions
        /// share.
        /// </summary>
        public static string GetApplicationString(MobilePage mPage, string sessionID) 
        {
            string sResult = "";
            try 
            {
                sResult = mPage.Application[sessionID].ToString();
            } 
            catch (Exception) 
            {
            }
            return sResult;
        }
        
        public static void SetSessionItem(MobilePage mPage, string sessionID, object theValue)
        {
			// HttpSessionState.Add overwrites an existing item with the same key, so this also
			// updates values.
			mPage.Session.Add( sessionID, theValue );
        }

        public static void SetCurrentDate(MobilePage mPage, DateTime CurrentDate)
        {
            mPage.Session.Add( SI_CURRENTDATE, CurrentDate );
        }

        public static DateTime GetCurrentDate(MobilePage mPage)
        {
            // Unboxing a missing item throws, so SetCurrentDate must have run earlier in the
            // session.
            return (DateTime) mPage.Session[SI_CURRENTDATE];
        }

        public static bool ShouldDisplayFilter(MobilePage mPage, int iTotalNumberOfRecords)
        {
            int iFilterThreshhold = 0;
            try 
            {
                // A missing or non-numeric value throws here and lands in the fallback.
                iFilterThreshhold = int.Parse(mPage.Session[SessionManagement.CONFIG_THRESHOLDRECORDSFORFILTER].ToString());
            }
            catch (Exception)
            {
                // this is the default value in ConfigSetting section, if session doesn't contain it
                iFilterThreshhold = 5;
            }
          
            // Shows the filter once the count reaches the threshold: with the default of 5, five
            // records show it and four do not; a threshold of 0 shows it for every count.
            return (iTotalNumberOfRecords >= iFilterThreshhold );
        }
        
        /// <summary>
        /// Throws with the localized not-enabled message unless both checks pass. The web.config
        /// Enabled setting disables access only when it reads "false" in any letter case; a missing
        /// key keeps the default "true", and any other text counts as enabled.
        /// </summary>
        public static void CheckEnabled()
        {
            string sEnabled = "true";
            try
            {
                sEnabled = ConfigurationSettings.AppSettings["Enabled"].ToString().ToUpper();
            }
            catch (Exception)
            {
            }

            bool bStatus = 0 != sEnabled.ToUpper().CompareTo("FALSE");
            
            try
            {
                // Any exception from the global check, whatever its cause, marks the portal as
                // disabled.
                GlobalAccess ga = new GlobalAccess();
                ga.CheckValrariaEnabled();
            }
            catch
            {
                bStatus = false;
            }
            
            if (!bStatus)
                throw new Exception(Resources.Wireless.MSG_LOGIN_PORTAL_NOT_ENABLED);
        }

        /// <summary>
        /// Checks the ViewActionsAsLinksSetting session variable, and if it's not set, gets the current state
        /// from the database, and also sets this session variable.
        /// </summary>
        /// <param name="mPage">Active MobilePage</param>
        /// <returns>The state of the ViewActionsAsLinksSetting setting.</returns>
        public static bool GetViewActionsAsLinksSetting(MobilePage mPage)
        {
            bool bViewActionsAsLinks = true;
            const string sViewActionsSessionVar = "ViewActionsAsLinksSetting";
            try
            {
                // A missing item or a value that is not "True" or "False" throws here, which sends
                // control to the database lookup below.
                bViewActionsAsLinks = Boolean.Parse( mPage.Session[ sViewActionsSessionVar ].ToString() );
            }
            catch( Exception )
            {
                string sLogin = LoginString( mPage );
                AddressBookMaster abMaster = ABMaster( mPage );
                ConfigSettingAccess ConfigAccess = abMaster.CreateConfigSettingAccess( sLogin );
                bool bDefault = true;
                // Looks up the user's own wireless setting, keyed by the user id in TaskCode; only
                // the first matching row is used.
                string condString = Search.AND(Search.EQ("ApplicationCode", "MA_WIRELESS"), Search.EQ("TaskCode", CurrentUser(mPage).UserId.Value), Search.EQ("KeyCode", "ViewActionsAsLinks"));
                ConfigSettingList ConfigSettings = ConfigAccess.ReadList(condString);
                if( 0 < ConfigSettings.Count )
                {
                    // The setting is on when the stored text is "On" in any letter case; no row
                    // leaves the default of true.
                    bDefault = 0 == String.Compare( ConfigSettings[ 0 ].StringValue.Value, "On", true );
                }

                // Cached as "True" or "False" so Boolean.Parse succeeds on the next call and the
                // database is not read again for this session.
                mPage.Session[ sViewActionsSessionVar ] = bDefault.ToString();
                bViewActionsAsLinks = bDefault;
            }

            return bViewActionsAsLinks;
        }

        /// <summary>
        /// Each wrapper supplies the object type, the cache-key prefix and the web.config key that
        /// GetColumnSetupKey needs.
        /// </summary>
        public static string GetAbEntryColumnSetupKey(MobilePage mPage)
        {
            return GetColumnSetupKey(mPage, "AbEntry", AB_COLUMNSETUP, "AddressBookColumnSetup");
        }

        public static string GetCSCaseColumnSetupKey(MobilePage mPage)
        {
            return GetColumnSetupKey(mPage, "CSCase", CSCASE_COLUMNSETUP, "CSCaseColumnSetup");
        }

        public static string GetOpportunityColumnSetupKey(MobilePage mPage)
        {
            return GetColumnSetupKey(mPage, "Opportunity", OPP_COLUMNSETUP, "OpportunityColumnSetup");
        }

        /// <summary>
        /// Returns 'TRUE' if the current user is a Valraria Administrator, 
        /// ie if the Valraria Administrators group is in the users group list
        /// </summary>
        /// <param name="mPage">The current mobile page</param>
        /// <returns>'TRUE' if the current user is a Valraria Administrator</returns>
        public static bool IsDashboardsSectionAvailable(MobilePage mPage)
        {
            bool result = false;
            try 
            {
                // The cached "YES" or "NO" answer avoids reading the group list on every request.
                if(mPage.Session["dashboardsAvailable"] != null)
                {
                    result = (mPage.Session["dashboardsAvailable"].ToString().CompareTo("YES") == 0);
                }
                else
                {
                    string locLogin = SessionManagement.LoginString(mPage);
                    AddressBookMaster abMaster = SessionManagement.ABMaster(mPage);
                    UserAccess ua = abMaster.CreateUserAccess(locLogin);
                    GroupList gl = ua.ReadGroupList(ua.GetLoggedInUser(locLogin));
                
                    foreach(Group gr in gl)
                    {
                        // Access is granted as soon as any group's internal id equals .KEYIND00;
                        // the loop stops at the first match.
                        if(gr.InternalGroupId.ToString().CompareTo(".KEYIND00") == 0)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            } 
            catch (Exception) 
            {
                // if reading group list fails, we don't show the
                // Dashboards section (it shouldn't be available
                // to users without permissions to manage groups)
                result = false;
            }
            // Written on every call, including when the cached value was used and when the lookup
            // failed, so a failure is remembered as NO for the rest of the session.
            mPage.Session["dashboardsAvailable"] = result?("YES"):("NO");
            return result;
        }
        /// <summary>
        /// Resolves the key of the column setup named in web.config, caching it per address book in
        /// application state. A non-empty cached key is returned at once; an empty result is cached
        /// too but, since the cache is only trusted when non-empty, the lookup repeats on the next
        /// call.
        /// </summary>
        private static string GetColumnSetupKey(MobilePage mPage, string sObjectName, string sSessionKey, string sAppSettingsKey)
        {
            string sColumnSetupKey = "";
            string sAddressBookName = "";
            string sLogin = LoginString( mPage );
            AddressBookMaster abMaster = ABMaster( mPage );
            sAddressBookName = abMaster.GetCurrentAddressBookName();
            // Suffixing the address book name keeps setups of different address books apart; the
            // key is shared by every session using that book.
            sSessionKey = sSessionKey + "|" + sAddressBookName;

            try
            {
                sColumnSetupKey = SessionManagement.GetApplicationString( mPage, sSessionKey );
            }
            catch
            {
                sColumnSetupKey = "";
            }

            if ( 0 == sColumnSetupKey.Length )
            {
                // Read AddressBook/Opp/Case column setup from web.config file
                string sColumnSetupToSearch = "";
                try 
                {
                    // The setting has the form OWNER/NAME, upper-cased so the comparison with
                    // upper-cased setup names below ignores case; a missing setting becomes empty.
                    sColumnSetupToSearch = ConfigurationSettings.AppSettings[sAppSettingsKey].ToUpper();
                } 
                catch (Exception) 
                {
                    sColumnSetupToSearch = "";
                }
                int iIndexPos = sColumnSetupToSearch.IndexOf( "/" );
                string sOwnerString = "";
                string sColumnSetupName = "";
                // Splits at the first slash: "GROUP/SALES VIEW" gives owner "GROUP" and name
                // "SALES VIEW". No slash, or a slash in first position, leaves both empty and
                // skips the lookup.
                if ( 0 < iIndexPos )
                {
                    // sOwnerString is either USER or GROUP
                    sOwnerString = sColumnSetupToSearch.Substring( 0, iIndexPos );
                    sColumnSetupName = sColumnSetupToSearch.Substring( iIndexPos + 1, sColumnSetupToSearch.Length - iIndexPos - 1 );
                }
                else
                {
                    sOwnerString       = "";
                    sColumnSetupName   = "";
                    sColumnSetupKey    = "";
                }
                
                sOwnerString = sOwnerString.ToUpper();

                if ( ( 0 < sOwnerString.Length ) && ( 0 < sColumnSetupName.Length ) )
                {
                    ColumnSetupAccess csAccess = abMaster.CreateColumnSetupAccess( sLogin );
                    ColumnSetupList csList = new ColumnSetupList();
                    // Company, Individual and Contact share the AbEntry setups; an unknown object
                    // name leaves the list empty, so the result stays empty.
                    if ( ( 0 == sObjectName.CompareTo( "AbEntry" ) ) || ( 0 == sObjectName.CompareTo( "Company" ) ) || ( 0 == sObjectName.CompareTo( "Individual" ) ) || ( 0 == sObjectName.CompareTo( "Contact" ) ) )
                    {
                        csList = csAccess.ReadList( "AND(EQ(ColumnSetupType,AbEntry),EQ(VisibilityCheck,false))", 0 );
                    }
                    else if ( 0 == sObjectName.CompareTo( "Opportunity" ) )
                    {
                        csList = csAccess.ReadList( "AND(EQ(ColumnSetupType,Opportunity),EQ(VisibilityCheck,false))", 0 );
                    }
                    else if ( 0 == sObjectName.CompareTo( "CSCase" ) )
                    {
                        csList = csAccess.ReadList( "AND(EQ(ColumnSetupType,CSCase),EQ(VisibilityCheck,false))", 0 );
                    }
                    
                    string sDefaultKey = "";

                    UserAccess ua = abMaster.CreateUserAccess( sLogin );
                    OptionAccess oa = abMaster.CreateOptionAccess( sLogin );

                    foreach( ColumnSetup cs in csList )
                    {
                        // A setup with the right name and no owner becomes the default and ends
                        // the loop at once, so a matching owned setup later in the list is never
                        // examined.
                        if ( ( 0 == cs.Name.Value.ToUpper().CompareTo( sColumnSetupName ) ) && ( 0 == cs.Owner.Value.Length ) )
                        {
                            sDefaultKey = cs.Key;
                            break;
                        }

                        if ( 0 == cs.Name.Value.ToUpper().CompareTo( sColumnSetupName ) )
                        {
                            // Owned setups with the right name win when their owner, converted
                            // from key to id, equals the owner part of the setting.
                            if ( 0 == OptionAccess.UserOrGroupKeyToId( cs.Owner.Value ).CompareTo( sOwnerString ) )
                            {
                                sColumnSetupKey = cs.Key;
                                break;
                            }
                        }
                    }
                    // Falls back to the unowned default, which may itself be empty.
                    if ( 0 == sColumnSetupKey.Length )
                    {
                        sColumnSetupKey = sDefaultKey;
                    }
                }
            }

            // Stored even when empty; see the cache rule above.
            mPage.Application[ sSessionKey ] = sColumnSetupKey;

            return sColumnSetupKey;
        }
    }
}
