/*
 * Static helpers for mobile pages that look up records through the Valraria.Data access objects
 * and turn them into display names, image paths, option values and date strings. Key lookups
 * search with Search.KEY and take the first row of the result; some of them return null on a miss
 * or an error, and others throw a new exception that names the key. Address-book entries are told
 * apart by comparing their runtime type name with the full type-name constants, so the naming,
 * heading and icon helpers all depend on those strings. Session state caches display names, user
 * keys and IDs, option lists, the group list and the users-and-groups table after the first
 * lookup. Three of these caches return an empty result and store nothing when the "__abm" session
 * item is missing.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Wireless.Comparers;

namespace Valraria.Wireless
{
	/// <summary>
	/// All the behaviour is in static members and constants, and the empty constructor sets no
	/// state, so an instance has nothing of its own.
	/// </summary>
	public class MaxData
	{
		public const int entryTypeAddressBook = 0;
		public const int entryTypeOpportunity = 1;
		public const int entryTypeCSCase = 2;
		public const int entryTypeCampaign = 3;

		/// <summary>
		/// Returns the parent key stored on the contact itself, with no data read; a null contact
		/// throws NullReferenceException.
		/// </summary>
		public static string findParentKeyOfContact(AbEntryAccess eAccess, Contact entry)
		{
			return entry.ParentKey.Value;
		}

        public static string findParentNameOfContact(AbEntryAccess eAccess, Contact entry)
        {
            return entry.Parent.Value;
        }		

		public MaxData()
		{
		}

		private const string
			MaxDataNameSpace = "Valraria.Data.";

		/// <summary>
		/// The default character limit used by the one-argument TrimLongString.
		/// </summary>
		private const int
			LENGTH_TO_TRIM = 20;

		public const string tyContactShort = "Contact";
		public const string tyIndividualShort = "Individual";
		public const string tyCompanyShort = "Company";

		/// <summary>
		/// These must equal namespace plus class name exactly, because they are compared with
		/// GetType().ToString(); an object of any other runtime type, even a subclass, does not
		/// match and falls through to the later branches.
		/// </summary>
		public const string tyContact = "Valraria.Data.Contact";
        public const string tyIndividual = "Valraria.Data.Individual";
        public const string tyCompany = "Valraria.Data.Company";

        /// <summary>
        /// oppImageUrl maps statuses 0, 3, 4, 5 and 6 to their own icons, while 1, 2 and any
        /// unknown value share the "inprogress" icon.
        /// </summary>
        public const int OPPORTUNITY_NEW = 0;
        public const int OPPORTUNITY_UPDATED = 1;
        public const int OPPORTUNITY_IN_PROGRESS = 2;
        public const int OPPORTUNITY_WON = 3;
        public const int OPPORTUNITY_LOST = 4;
        public const int OPPORTUNITY_ABANDONED = 5;
        public const int OPPORTUNITY_SUSPENDED = 6;


        public const int CAMPAIGN_NEW = 0;
        public const int CAMPAIGN_UPDATED = 1;
        public const int CAMPAIGN_IN_PROGRESS = 2;
        public const int CAMPAIGN_COMPLETE = 3;
        public const int CAMPAIGN_LOST = 4;
        public const int CAMPAIGN_ABANDONED = 5;
        public const int CAMPAIGN_SUSPENDED = 6;

        public const int CAMPAIGN_TYPE_AUTO = 10;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO = 15;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE = 20;
        public const int CAMPAIGN_TYPE_MANUAL = 30;

        public const String PopUp_CalledFrom_Grid = "GRID";
        public const String PopUp_CalledFrom_PopUp = "POPUP";

        /// <summary>
        /// Both overloads return the name of the current thread's culture, such as "en-US"; the
        /// page overload just calls the parameterless one.
        /// </summary>
        public static string GetPortalCultureString(System.Web.UI.MobileControls.MobilePage p) { return GetPortalCultureString(); }
        public static string GetPortalCultureString() { return System.Globalization.CultureInfo.CurrentCulture.ToString(); }

		/// <summary>
		/// Each space in the key is replaced by '+' before the search, so "ab cd" is searched as
		/// "ab+cd". The first row of the result is returned; a miss, or any exception from building
		/// the key or reading, gives null, so callers must check for null.
		/// </summary>
		public static AbEntry getEntryByKey(AbEntryAccess eAccess, string aKey)
		{
			try
			{
				if (aKey.IndexOf(" ") > -1)
				{
					aKey = aKey.Replace(" ", "+");
				}
				MxKey keyToUse = new MxKey(aKey);
				AbEntryList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count > 0)
				{
					return list[0];
				}
				else
				{
					throw new Exception("Cannot find an entry by " + aKey + " key!");
				}
			}
			catch (Exception ex)
			{				
				return null;
			}
		}

		/// <summary>
		/// Same pattern as the address-book overload: spaces become '+', the first match is
		/// returned, and null is returned on a miss or an error.
		/// </summary>
		public static CSCase getEntryByKey(CSCaseAccess eAccess, string aKey)
		{
			try
			{
				if (aKey.IndexOf(" ") > -1)
				{
					aKey = aKey.Replace(" ", "+");
				}
				MxKey keyToUse = new MxKey(aKey);
				CSCaseList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count > 0)
				{
					return list[0];
				}
				else
				{
					throw new Exception("Cannot find an entry by " + aKey + " key!");
				}
			}
			catch (Exception ex)
			{				
				return null;
			}
		}
        
        /// <summary>
        /// Same pattern for opportunities; unlike getOppEntryByKey, it returns null rather than
        /// throwing.
        /// </summary>
        public static Opportunity getEntryByKey(OpportunityAccess eAccess, string aKey)
		{
			try
			{
				if (aKey.IndexOf(" ") > -1)
				{
					aKey = aKey.Replace(" ", "+");
				}
				MxKey keyToUse = new MxKey(aKey);
				OpportunityList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count > 0)
				{
					return list[0];
				}
				else
				{
					throw new Exception("Cannot find an entry by " + aKey + " key!");
				}
			}
			catch(Exception ex)
			{				
				return null;
			}
		}

		/// <summary>
		/// A company gives its company name. A contact gives "Last, First - Company", but only
		/// "Last, First" when the company name is empty and both parent name and parent key are
		/// set; a contact with an empty company name and no parent still gets the dash, as in "Doe,
		/// Jane - ". Any other entry is treated as an Individual, and the dash part is dropped when
		/// its company name is empty.
		/// </summary>
		public static string getEntryNameLastFirstDashCompany(AddressBookMaster Master, string LoginString, AbEntry entry)
		{
            if (null == entry)
                return null;
            else if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Company)entry).CompanyName.ToString();
            }
			else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
			{
				Contact contact = (Contact)entry; 
				if ((contact.CompanyName.Value == String.Empty) && (contact.Parent.Value != String.Empty) && (contact.ParentKey.Value != String.Empty))
				{
					return string.Format("{0}", getEntryName(entry));

				}
                return string.Format("{0} - {1}", getEntryName(entry), contact.CompanyName.ToString());
			}
            else
            {
                // Any entry that is neither a Company nor a Contact is cast here, so another
                // AbEntry subtype throws InvalidCastException.
                Individual ind = (Individual)entry;
                if (ind.CompanyName.Value == String.Empty)
                {
                    return string.Format("{0}", getEntryName(entry));
                }
                return string.Format("{0} - {1}", getEntryName(entry), ind.CompanyName.ToString());                
            }
		}		

		/// <summary>
		/// Same space-to-plus and first-match lookup for notes; null on a miss or an error.
		/// </summary>
		public static Note getNoteByKey(NoteAccess eAccess, string aKey)
		{
			try
			{
				if (aKey.IndexOf(" ") > -1)
				{
					aKey = aKey.Replace(" ", "+");
				}
				MxKey keyToUse = new MxKey(aKey);
				NoteList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count > 0)
				{
					return list[0];
				}
				else
				{
					throw new Exception("Cannot find an entry by " + aKey + " key!");
				}
			}
			catch (Exception ex)
			{				
				return null;
			}
		}

		/// <summary>
		/// Same lookup for documents; null on a miss or an error.
		/// </summary>
		public static Document getDocumentByKey(DocumentAccess eAccess, string aKey)
		{
			try
			{
				if (aKey.IndexOf(" ") > -1)
				{
					aKey = aKey.Replace(" ", "+");
				}
				MxKey keyToUse = new MxKey(aKey);
				DocumentList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count > 0)
				{
					return list[0];
				}
				else
				{
					throw new Exception("Cannot find an entry by " + aKey + " key!");
				}
			}
			catch (Exception ex)
			{				
				return null;
			}
		}
		
		public const int
			bfNew = 1,
			bfModified = 2;

        /// <summary>
        /// With .NET custom numeric formatting, 1234.5 becomes "$1,234.50" under MASK_MONEY and
        /// "1,234.50" under MASK_EB_MONEY. In MXDATETIME_FORMAT the trailing ".000" is literal
        /// text, so milliseconds are always written as zero.
        /// </summary>
        public const string MASK_MONEY = "$###,###,##0.00";
        public const string MASK_EB_MONEY = "###,###,##0.00";
        public const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
        public const string MXDATE_FORMAT = "yyyy-MM-dd";
        
        /// <summary>
        /// For example, status 3 gives "images/ico_status_won.gif", and status 2 gives
        /// "images/ico_status_inprogress.gif".
        /// </summary>
        public static string oppImageUrl(Opportunity opp)
        {
            string strStatus = "";
            switch (opp.Status.Value)
            {
                case Valraria.Wireless.MaxData.OPPORTUNITY_NEW: strStatus = "new"; break;
                case Valraria.Wireless.MaxData.OPPORTUNITY_WON: strStatus = "won"; break;
                case Valraria.Wireless.MaxData.OPPORTUNITY_LOST: strStatus = "lost"; break;
                case Valraria.Wireless.MaxData.OPPORTUNITY_ABANDONED: strStatus = "abandoned"; break;
                case Valraria.Wireless.MaxData.OPPORTUNITY_SUSPENDED: strStatus = "suspended"; break;
                default: strStatus = "inprogress"; break;
            }
            return "images/ico_status_"+strStatus.ToLower()+".gif";
        }

		/// <summary>
		/// A lead contact gives "images/lead_contact.gif" and a non-lead company gives
		/// "images/ico_company.gif"; anything that is neither Contact nor Company uses the
		/// "individual" name.
		/// </summary>
		public static string entryImageUrl(AbEntry abEntry)
		{
			return entryImageUrl(GetEntryTypeString(abEntry), isLead(abEntry));
		}

		public static string entryImageUrl(string type, bool bIsLead)
		{
			return "images/" + (bIsLead ? "lead_" : "ico_") + type.ToLower() + ".gif";
		}

        /// <summary>
        /// Returns the name of the first matching group, or "" when none matches; exceptions from
        /// ReadList are not caught here.
        /// </summary>
        public static string getGroupDisplayNameByKey(GroupAccess groupAccess, string GroupKey)
        {
            GroupList Group = groupAccess.ReadList(Search.KEY(GroupKey));
            if (Group.Count > 0)
            {
                return Group[0].Name.Value;
            }
            return "";
        }
        
        /// <summary>
        /// The key is first resolved to a user ID through the session-cached getUserIDByKey. A
        /// result ending in "(Deleted)" is returned as it is instead of being looked up again as an
        /// ID.
        /// </summary>
        public static string getUserDisplayNameByKey(System.Web.UI.MobileControls.MobilePage p, UserAccess uAccess, string UserKey)
        {
            string UserID = getUserIDByKey(p, uAccess, UserKey);

            if (UserID.EndsWith("(Deleted)"))
            {
                return UserID;
            }
            else
            {
                return getUserDisplayNameByID(p, uAccess, UserID);
            }
        }

        /// <summary>
        /// Results are cached per ID under "__SessionDisplayName_" plus the ID. A miss is cached as
        /// "", and since "" is not null, later calls for an unknown ID return "" without reading
        /// again.
        /// </summary>
        public static string getUserDisplayNameByID(System.Web.UI.MobileControls.MobilePage p, UserAccess uAccess, string UserID)
        {
            string name = "__SessionDisplayName_" + UserID;
            if (p.Session[name] != null)
            {
                return (string)p.Session[name];
            }
            else
            {
                UserList list = uAccess.ReadList(Search.EQ("UserId", UserID));
                if (list.Count > 0)
                {
                    string DisplayName = ((AppMember)list[0]).DisplayName;
                    p.Session.Add(name, DisplayName);
                    return DisplayName;
                }
                else
                {
                    p.Session.Add(name, "");
                    return "";                
                }
            }            
        }

        /// <summary>
        /// Returns the first user from ReadListLight for the key, or null when none matches; read
        /// exceptions propagate.
        /// </summary>
        public static User getUserByKey(UserAccess uAccess, string UserKey)
        {
            UserList list = uAccess.ReadListLight(Search.KEY(UserKey));
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// The key is cached per ID under "__SessionUserKey_" plus the ID. Unlike the display-name
        /// cache, a miss is not stored, so each call for an unknown ID queries again.
        /// </summary>
        public static string getUserKeyByID(System.Web.UI.MobileControls.MobilePage p, UserAccess uAccess, string UserID)
        {
            string name = "__SessionUserKey_" + UserID;
            if (p.Session[name] != null)
                return (string)p.Session[name];
            else
            {
                UserList list = uAccess.ReadList(Search.EQ("UserId", UserID));
                if (list.Count > 0)
                {
                    string UserKey = ((MxObject)list[0]).Key;
                    p.Session.Add(name, UserKey);
                    return UserKey;
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// A found ID is cached per key. When no user matches, the composed deleted-user name is
        /// returned without caching it. Any exception from the read gives "", which is also not
        /// cached.
        /// </summary>
        public static string getUserIDByKey(System.Web.UI.MobileControls.MobilePage p, UserAccess uAccess, string UserKey)
        {
            string name = "__SessionUserID_" + UserKey;
            if (p.Session[name] != null)
                return (string)p.Session[name];
            else
            {
                try
                {
                    UserList list = uAccess.ReadList(Search.KEY(UserKey));
                    if (list.Count > 0)
                    {
                        string UserId = list[0].UserId.Value;
                        p.Session.Add(name, UserId);
                        return UserId;
                    }
                    else
                    {
                        return User.ComposeDeletedUserDisplayName(UserKey);
                    }
                }
                catch
                {
                }
                return "";
            }
        }

        /// <summary>
        /// Looks up by the UserId field with no session caching; returns null when nothing matches.
        /// </summary>
        public static User getUserByID(UserAccess uAccess, string UserID)
        {
            UserList list = uAccess.ReadList(Search.EQ("UserId", UserID));
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;            
        }

        /// <summary>
        /// A key that getEntryByKey cannot resolve gives null, because it passes null on and
        /// getEntryName(null) returns null.
        /// </summary>
        public static string getEntryName(AbEntryAccess oAbEntryAccess, string sEntryKey)
        {
            return getEntryName(getEntryByKey(oAbEntryAccess, sEntryKey));
        }

		/// <summary>
		/// Companies give their company name. Contacts and every other type, which is cast to
		/// Individual, give "Last, First" through _comma_separated.
		/// </summary>
		public static string getEntryName(AbEntry entry)
		{
            if (null == entry)
                return null;
            else if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
            {
                return ((Company)entry).CompanyName.ToString();
            }
			else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
			{
				Contact contact = (Contact)entry; 
				return _comma_separated(contact.LastName.ToString(), contact.FirstName.ToString());
			}
			else
			{
				Individual ind = (Individual)entry;
				return _comma_separated(ind.LastName.ToString(), ind.FirstName.ToString());
			}
		}

		/// <summary>
		/// Only a LeadStatus of exactly 1 counts as a lead.
		/// </summary>
		public static bool isLead(AbEntry entry)
		{
			return (entry.LeadStatus.Value == 1);
		}

		/// <summary>
		/// Only the two full type names are recognised. Any other string, including the short names
		/// such as "Contact", gives "COMPANY".
		/// </summary>
		public static string getTypeHeadingByType(string type)
		{			
			if(type.CompareTo(tyContact)==0)
			{
				return "CONTACT";
			}
			else if(type.CompareTo(tyIndividual)==0)
			{
				return "INDIVIDUAL";
			}
			else
			{
				return "COMPANY";
			}
		}

		public static string getEntryType(AbEntry entry)
		{
			return entry.GetType().ToString();
		}

		/// <summary>
		/// Whatever is neither a Contact nor a Company is reported as "Individual", whatever its
		/// actual type.
		/// </summary>
		public static string GetEntryTypeString(AbEntry entry)
		{
			return IsContact(entry) ? tyContactShort : (IsCompany(entry) ? tyCompanyShort : tyIndividualShort);
		}

		public static bool IsContact(AbEntry entry)
		{
			return getEntryType(entry).CompareTo(tyContact) == 0;
		}

		public static bool IsCompany(AbEntry entry)
		{
			return getEntryType(entry).CompareTo(tyCompany) == 0;
		}

		public static bool IsIndividual(AbEntry entry)
		{
			return getEntryType(entry).CompareTo(tyIndividual) == 0;
		}

		/// <summary>
		/// Both parts are trimmed, and the comma is added only when both are non-blank: ("Doe",
		/// "Jane") gives "Doe, Jane", ("Doe", " ") gives "Doe", and ("", "Jane") gives "Jane".
		/// </summary>
		private static string _comma_separated(string _a, string _b)
		{
			return (( (_a.Trim() == "") || (_b.Trim() == "") ) ? (_a.Trim() + _b.Trim()) : (_a.Trim() + ", " + _b.Trim()));
		}

        /// <summary>
        /// Unlike getEntryByKey(CSCaseAccess, ...), the key is searched exactly as given, with no
        /// space-to-plus replacement; a miss or an error gives null.
        /// </summary>
        public static CSCase getCSCaseByKey(CSCaseAccess eAccess, string aKey)
		{
            try
			{
                CSCaseList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count > 0)
				{
					return list[0];
				}
				else
				{
					throw new Exception("MaxData:getCSCaseByKey(): Unable to find a case by " + aKey + " key!");
				}
			}
			catch(Exception ex)
			{				
				return null;
			}
		}

        /// <summary>
        /// Returns the first item the loop yields. A miss or any error throws a new exception, so
        /// the not-found message is wrapped as well, for example "Bad key [k] : Can't find an entry
        /// by k key!". Callers must catch the exception; they cannot check for null.
        /// </summary>
        public static Opportunity getOppEntryByKey(OpportunityAccess eAccess, string aKey)
        {
            try
            {
                MxKey keyToUse = new MxKey(aKey);
                OpportunityList list = eAccess.ReadList(Search.KEY(aKey));
                foreach (Opportunity entry in list)
                    return entry;
                throw new Exception("Can't find an entry by " + aKey + " key!");

            }
            catch (Exception ex)
            {
                throw new Exception("Bad key [" + aKey + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// Same throw-on-miss pattern as getOppEntryByKey, for cases.
        /// </summary>
        public static CSCase getCSCaseEntryByKey(CSCaseAccess eAccess, string aKey)
        {
            try
            {
                MxKey keyToUse = new MxKey(aKey);
                CSCaseList list = eAccess.ReadList(Search.KEY(aKey));
                foreach (CSCase entry in list)
                    return entry;
                throw new Exception("Can't find an entry by " + aKey + " key!");

            }
            catch (Exception ex)
            {
                throw new Exception("Bad key [" + aKey + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// Same throw-on-miss pattern as getOppEntryByKey, for campaigns.
        /// </summary>
        public static Campaign getCampaignEntryByKey(CampaignAccess eAccess, string aKey)
        {
            try
            {
                MxKey keyToUse = new MxKey(aKey);
                CampaignList list = eAccess.ReadList(Search.KEY(aKey));
                foreach (Campaign entry in list)
                    return entry;
                throw new Exception("Can't find an entry by " + aKey + " key!");

            }
            catch (Exception ex)
            {
                throw new Exception("Bad key [" + aKey + "] : " + ex.Message);
            }
        }

        /// <summary>
        /// An empty value gives "". Otherwise the date part is parsed and written as a short date
        /// in the current culture, and any parse failure also gives "".
        /// </summary>
        public static string ParseMxDateToShortDateString(MxDateTime dt)
        {
            string retDate = "";
            try
            {
                if (dt.Value != "")
                    retDate = DateTime.Parse(dt.DateValue.ToString()).ToShortDateString();                    
            }
            catch { }
            return retDate;
        }

        /// <summary>
        /// An empty value gives DateTime.Today and a parse failure gives DateTime.MinValue, so
        /// callers can tell a missing date from a bad one.
        /// </summary>
        public static DateTime ParseMxDateToDateOnly(MxDateTime dt)
        {
            DateTime retDate = DateTime.Today;
            try
            {
                if (dt.Value != "")
                    retDate = DateTime.Parse(dt.DateValue.ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
            return retDate;
        }  


        /// <summary>
        /// DateTime.Parse on a time-only string fills in today's date, so only the time of day is
        /// meaningful here. An empty value and a parse failure both give DateTime.MinValue.
        /// </summary>
        public static DateTime ParseMxDateToTimeOnly(MxDateTime dt)
        {
            DateTime retDate = DateTime.MinValue;
            try
            {
                if (dt.Value != "")
                    retDate = DateTime.Parse(dt.TimeValue.ToString());
            }
            catch
            {
                return DateTime.MinValue;
            }
            return retDate;
        }

        /// <summary>
        /// The ':' characters in the format are the current culture's time separator; if formatting
        /// throws, "" is returned.
        /// </summary>
        public static string ParseDateTimeToMxString(DateTime dt)
        {
            try
            {
                return dt.ToString(MXDATETIME_FORMAT);
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// Short date and short time are joined with a space, and a failure in either part makes
        /// the whole result "".
        /// </summary>
        public static string ParseMxDateToDateTime(MxDateTime dt)
        {
            string retDate = "";
            try
            {
                retDate = DateTime.Parse(dt.DateValue.ToString()).ToShortDateString() + " " + DateTime.Parse(dt.TimeValue.ToString()).ToShortTimeString();
            }
            catch { }
            return retDate;
        }
        
        /// <summary>
        /// Builds a digits-only key: 8 date digits (yyyyMMdd) followed by 9 time digits (HHmmss
        /// plus milliseconds), 17 in all, so equal-length strings sort in time order. The date and
        /// the time are parsed separately, so if one part fails, only the other part's digits are
        /// returned, and if both fail, "" is returned.
        /// </summary>
        public static string ParseMxDateToSortDateTime(MxDateTime dt)
		{
			string retDate = "";

		    DateTime dateTime = new DateTime();
		    try
		    {
		        DateTime mxDate = DateTime.Parse(dt.DateValue);
		        dateTime = mxDate;
                string year = dateTime.Year.ToString("0000");
                string month = dateTime.Month.ToString("00");
                string day = dateTime.Day.ToString("00");
                retDate = year + month + day;
		    }
		    catch
		    {
		    }

            try
            {
                DateTime mxTime = DateTime.Parse(dt.TimeValue);
                dateTime = mxTime;

                string hour = dateTime.Hour.ToString("00");
                string min = dateTime.Minute.ToString("00");
                string sec = dateTime.Second.ToString("00");
                string milli = dateTime.Millisecond.ToString("000");
                retDate = retDate + hour + min + sec + milli;
            }
            catch
            {
            }
            return retDate;
		}

        /// <summary>
        /// Returns the key of the first article whose ArticleNumber matches, or "" when there is
        /// none. Any exception from the read is replaced by one whose message names the article
        /// number.
        /// </summary>
        public static string getArticleKeyByNumber(ArticleAccess artAccess, string artNumber)
        {
            try
            {
                ArticleList list = artAccess.ReadList(Search.EQ("ArticleNumber", artNumber));
                foreach (Article entry in list)
                    return ((MxObject)entry).Key;
                return "";

            }
            catch
            {
                throw new Exception(string.Format("Can't get Article by this number: {0}", artNumber)); 
            }
        }

        /// <summary>
        /// Parses with the current culture and does not catch errors, so input that cannot be
        /// parsed throws FormatException and null throws ArgumentNullException.
        /// </summary>
        public static string ParseStringToMxDate(string userInput)
        {
            return DateTime.Parse(userInput).ToString(MXDATE_FORMAT);
        }

        /// <summary>
        /// The seconds are written as the literal "00.000", so an input time of 3:45:17 PM becomes
        /// 15:45:00.000.
        /// </summary>
        public static string ParseStringToMxDateTime(string userInput)
        {
            return DateTime.Parse(userInput).ToString("yyyy-MM-dd HH:mm:00.000");
        }

        public static string TrimLongString(string s)
        {
            return TrimLongString(s, LENGTH_TO_TRIM);
        }
        
        /// <summary>
        /// Whitespace is trimmed before the length is measured. A 25-character text with a limit of
        /// 20 becomes its first 20 characters, trimmed again, plus "...". Strings within the limit
        /// come back unchanged, surrounding whitespace included, and null throws.
        /// </summary>
        public static string TrimLongString(string s, int trimLength)
        {
            if (s.Trim().Length > trimLength)
            {
                return s.Trim().Substring(0, trimLength).Trim() + "...";
            }
            else
                return s;
        }

        /// <summary>
        /// The cache key joins the field key, field name and option list id with "!_". Null
        /// arguments, a missing "__abm" item or a read error each give an empty list that is not
        /// cached. The second "__abm" check means nothing is stored when the item is gone by the
        /// time the read finishes.
        /// </summary>
        public static OptionList ReadOptionList(System.Web.UI.MobileControls.MobilePage page, OptionAccess oOptionAccess, MxField oField)
        {
            if (page == null || oOptionAccess == null || oField == null)
                return new OptionList();
            if (SessionManagement.GetSessionItem(page, "__abm") == null) 
                return new OptionList();
            string cacheKey = oField.Key + "!_" + oField.FieldName + "!_" + oField.OptionListId;
            
            if (page.Session[cacheKey] != null)
                return (OptionList)page.Session[cacheKey];
            
            OptionList list = new OptionList();
            try
            {
                list = oOptionAccess.ReadList(oField);

            }
            catch
            {
                return new OptionList();
            }
            if (SessionManagement.GetSessionItem(page, "__abm") == null) 
                return new OptionList();
            page.Session[cacheKey] = list;            
            return list;
        }

        /// <summary>
        /// The cache key does not include LoginString, so the list read for the first login string
        /// in a session is returned for every later call in that session. Exceptions from the read
        /// are not caught here.
        /// </summary>
        public static GroupList GetGroupListForLoggedInUser(System.Web.UI.MobileControls.MobilePage page, OptionAccess oOptionAccess, string LoginString)
        {
            if (page == null || oOptionAccess == null)
                return new GroupList();

            if (SessionManagement.GetSessionItem(page, "__abm") == null) 
                return new GroupList();
            string keyVal = "Session!_GetGroupListForLoggedInUser";
            if (page.Session[keyVal] != null)
                return (GroupList)page.Session[keyVal];
            
            GroupList list = oOptionAccess.GetGroupListForLoggedInUser(LoginString);

            if (SessionManagement.GetSessionItem(page, "__abm") == null) 
                return new GroupList() ;

            page.Session[keyVal] = list;
            return list;
        }

        /// <summary>
        /// Combines the session-cached option read with the display-value lookup for an integer
        /// field.
        /// </summary>
        public static string GetOptionListDisplayValue(System.Web.UI.MobileControls.MobilePage page, OptionAccess optAccess, MxInteger field)
        {
            return GetOptionListDisplayValue(ReadOptionList(page, optAccess, field), field);
        }

        public static string GetOptionListDisplayValue(System.Web.UI.MobileControls.MobilePage page, OptionAccess optAccess, MxString field)
        {
            return GetOptionListDisplayValue(ReadOptionList(page, optAccess, field), field);
        }

        /// <summary>
        /// The integer is compared in its string form, so a field value of 5 matches an option
        /// whose FieldValue is "5". The first match's display value is returned, or "" when nothing
        /// matches.
        /// </summary>
        public static string GetOptionListDisplayValue(OptionList optList, MxInteger field)
        {
            string selectedValue = field.Value.ToString();
            foreach (Option opt in optList)
            {
                if (opt.FieldValue.CompareTo(selectedValue) == 0)
                {
                    return opt.DisplayValue;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the display value of the first option whose FieldValue equals the string field's
        /// value, or "" when none does.
        /// </summary>
        public static string GetOptionListDisplayValue(OptionList optList, MxString field)
        {

            foreach (Option opt in optList)
            {
                if (opt.FieldValue.CompareTo(field.Value) == 0)
                {
                    return opt.DisplayValue;
                }
            }
            return "";
        }

		/// <summary>
		/// The items are copied into an ArrayList and sorted there with OptionsComparer, so the
		/// order is whatever that comparer defines. A new list is returned, and udfDef.Items itself
		/// is not reordered.
		/// </summary>
		public static OptionList SortUdfTableItems(UdfDefinition udfDef)
		{
			OptionList Items = new OptionList();
            ArrayList ListToSort = new ArrayList(udfDef.Items);
			// sort
			ListToSort.Sort(new OptionsComparer());
			// add them to the actual collection
			for(int i = 0; i < ListToSort.Count; i++)
			{
				Items.Add((Option)ListToSort[i]);
			}
			return Items;
		}

        #region New EntryView
        /// <summary>
        /// For example, icon type 3 gives "images/icon3_off.gif"; the task and appointment
        /// overloads pass their IconType to the integer version.
        /// </summary>
        public static string getIconUrl(Appointment appt)
        {
            return getIconUrl(appt.IconType.Value);
        }

        public static string getIconUrl(Task task)
        {
            return getIconUrl(task.IconType.Value);
        }
        public static string getIconUrl(int iconType)
        {
            return "images/icon" + iconType.ToString() + "_off.gif";
        }
        #endregion

        /// <summary>
        /// Managers are added to the representatives list when no option with the same FieldValue
        /// is already there, so duplicates keep the representative entry. allOptions is the same
        /// object that ReadCSRepresentativesList returned, so that list itself grows. Only a
        /// non-empty merged list is sorted and cached; an empty one is returned uncached, so the
        /// next call reads both lists again.
        /// </summary>
        public static OptionList ReadCSManagersAndRepresentativesList(System.Web.UI.Page page, CSCaseAccess cscAccess)
        {
            System.Web.SessionState.HttpSessionState sess = page.Session;
            if (sess["CSManagersAndRepresentativesListSession"] == null)
            {
                OptionList csManagersOptions, csRepresentativesOptions, allOptions;
                bool isNewRep;
                csRepresentativesOptions = cscAccess.ReadCSRepresentativesList();
                csManagersOptions = cscAccess.ReadCSManagersList();
                allOptions = csRepresentativesOptions;
                foreach (Option mgr in csManagersOptions)
                {
                    isNewRep = true ;
                    foreach (Option rep1 in allOptions)
                    {
                        if (rep1.FieldValue == mgr.FieldValue) { isNewRep = false; break ; }
                    }
                    if (isNewRep) { allOptions.Add(mgr); }                    
                }
                if(allOptions.Count == 0) 
                { 
                    return allOptions; 
                }
                else
                {                  
                    sess["CSManagersAndRepresentativesListSession"] = SortOptionList(allOptions);                    
                }               
            }
            return (OptionList)sess["CSManagersAndRepresentativesListSession"];
        }

        /// <summary>
        /// Returns a new list sorted by OptionsComparer and leaves the list passed in unchanged.
        /// </summary>
        public static OptionList SortOptionList(OptionList optList)
        {
            OptionList AllOptions = new OptionList();

            ArrayList ListToSort = new ArrayList(optList);
            // sort
            ListToSort.Sort(new OptionsComparer());
            // add them to the actual collection
            for (int i = 0; i < ListToSort.Count; i++)
            {
                AllOptions.Add((Option)ListToSort[i]);
            }
            return AllOptions;
        }

        /// <summary>
        /// Traced cases: 600 gives "60"; 90 gives "1"; 2000 is at least 1440 but not a multiple of
        /// it, so it gives "60"; 20160 gives "10080"; 10081 gives "1440". Values below 60,
        /// including negatives, give "1", while empty or non-numeric input gives "".
        /// </summary>
        public static string GetUnitType(string units)
        {
            int val;
            if (units == "")
                return "";
            val = 0;
            try { val = Convert.ToInt32(units); }
            catch { return ""; }

            if (val >= 10080)
                return (((val % 10080) == 0) ? "10080" : "1440");
            if (val >= 1440)
                return (((val % 1440) == 0) ? "1440" : "60");
            if (val >= 60)
                return (((val % 60) == 0) ? "60" : "1");
            return "1";
        }

        /// <summary>
        /// The table is cached under "_hashUsersAndGroups", and a cached value of the wrong type is
        /// treated as a miss. A missing "__abm" item or an exception from GetUsersAndGroupsHash
        /// gives an empty table that is not cached.
        /// </summary>
        public static Hashtable GetUsersAndGroupsHashForGrids(System.Web.UI.MobileControls.MobilePage p, ColumnSetupAccess pColumnSetupAccess)
        {
            if (SessionManagement.GetSessionItem(p, "__abm") == null) 
                return new Hashtable();
            Hashtable hashUsersAndGroups = null;
            try
            {
                hashUsersAndGroups = (Hashtable)p.Session["_hashUsersAndGroups"];
            }
            catch (Exception)
            {
                hashUsersAndGroups = null;
            }
            if (null == hashUsersAndGroups)
            {
                try
                {
                    hashUsersAndGroups = pColumnSetupAccess.GetUsersAndGroupsHash();
                }
                catch
                {
                    return new Hashtable();
                }
                if (SessionManagement.GetSessionItem(p, "__abm") == null) 
                    return new Hashtable();
                p.Session["_hashUsersAndGroups"] = hashUsersAndGroups;
            }
            return hashUsersAndGroups;
        }

        /// <summary>
        /// Only !, #, $, &amp;, (, ), &lt;, &gt; and space are percent-encoded; every other
        /// character is copied as it is, so "a&amp;b c" becomes "a%26b%20c".
        /// </summary>
        public static string encodeChar(string s)
        {
            int numChars = s.Length;
            if (numChars == 0)
            {
                return "";
            }
            System.Text.StringBuilder encodedString = new System.Text.StringBuilder();
            for (int i = 0; i < numChars; i++)
            {
                int c = s[i];
                if (c == '!')
                    encodedString.Append("%21");
                else if (c == '#')
                    encodedString.Append("%23");
                else if (c == '$')
                    encodedString.Append("%24");
                else if (c == '&')
                    encodedString.Append("%26");
                else if (c == '(')
                    encodedString.Append("%28");
                else if (c == ')')
                    encodedString.Append("%29");
                else if (c == '<')
                    encodedString.Append("%3C");
                else if (c == '>')
                    encodedString.Append("%3E");
                else if (c == ' ')
                {
                    encodedString.Append("%20");
                }
                else
                    encodedString.Append((char)c);
            }
            return encodedString.ToString();
        }
                
        /// <summary>
        /// The method does nothing unless the device Id contains "PPC" or the browser name contains
        /// "IE" or "WINCE", compared in upper case. Keys are stored in a session Hashtable by their
        /// upper-cased form, with the original text as the value. If "abc" is added first and "ABC"
        /// later, "abc" is kept, and a null key is ignored.
        /// </summary>
        public static void AddKeyToSessionHashTable(System.Web.UI.MobileControls.MobilePage mPage, string sKey)
        {
            /// required only for these devices
            System.Web.Mobile.MobileCapabilities oMobileCapabs = (System.Web.Mobile.MobileCapabilities)mPage.Request.Browser;
            if (!(oMobileCapabs.Id.ToUpper().Contains("PPC") ||
                oMobileCapabs.Browser.ToUpper().Contains("IE") || 
                oMobileCapabs.Browser.ToUpper().Contains("WINCE")))
            {
                return;
            }
            /// 
            if (mPage.Session["_htKeyList"] != null && sKey != null)
            {
                Hashtable htKeyList = (Hashtable)mPage.Session["_htKeyList"];
                if (!htKeyList.Contains(sKey.ToUpper()))
                {
                    htKeyList.Add(sKey.ToUpper(), sKey);
                }
            }
            else
            {
                if (sKey != null)
                {
                    // When the table does not exist yet, it is created and placed in session
                    // state, and the first key is added to it.
                    mPage.Session["_htKeyList"] = new Hashtable();
                    ((Hashtable)mPage.Session["_htKeyList"]).Add(sKey.ToUpper(), sKey);
                }
            }
        }
	}
}
