/*
 * Static helpers that pages use around the Valraria.Data access classes: key lookups for
 * address-book entries, cases, opportunities, campaigns, articles and users; entry type tests and
 * display names; status icons; conversions between Valraria date strings and display formats; and
 * option-list sorting and binding. Several lookups cache their results in the page's session
 * state, so a value read once is reused for the rest of that session. On a miss, some helpers
 * return null or "" while others throw a wrapped exception. UdfManager wraps UDF definitions in
 * MyUdf objects for labels and client-script calls. ObjectType maps a key string to a numeric
 * object code.
 */
using System;
using System.Web.UI.WebControls;
using Valraria.Data;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Globalization;

namespace Valraria.External
{
	public class MaxData
	{
        public MaxData()
        {
        }
        public const int entryTypeAddressBook = 0;
        public const int entryTypeOpportunity = 1;
        public const int entryTypeCSCase = 2;
        public const int entryTypeCampaign = 3;

        /// <summary>
        /// Prefix joined to the short names below to build the full type names that the type tests
        /// compare with entry.GetType().ToString().
        /// </summary>
        private const string MaxDataNS = "Valraria.Data.";
        /// <summary>
        /// Default cut length used by the one-argument TrimLongString.
        /// </summary>
        private const int LENGTH_TO_TRIM = 20;

        public const string tyContactShort = "Contact";
        public const string tyIndividualShort = "Individual";
        public const string tyCompanyShort = "Company";
        public const string tyDefaultEntryShort = "DefaultEntry";

        /// <summary>
        /// A runtime type matches only if its full name equals this string exactly, since the
        /// comparisons below use ordinal-style CompareTo on the whole name.
        /// </summary>
        public const string tyContact = MaxDataNS + tyContactShort;
        public const string tyIndividual = MaxDataNS + tyIndividualShort;
        public const string tyCompany = MaxDataNS + tyCompanyShort;
        public const string tyDefaultEntry = MaxDataNS + tyDefaultEntryShort;

        /// <summary>
        /// Status codes switched on by getOppImageTagByStatus; any other value gets no image.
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
        /// <summary>
        /// Campaign type codes switched on by getCampaignImageTagByType; they are not consecutive,
        /// and any other value gets no image.
        /// </summary>
        public const int CAMPAIGN_TYPE_AUTO = 10;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO = 15;
        public const int CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE = 20;
        public const int CAMPAIGN_TYPE_MANUAL = 30;

        public const string PopUp_CalledFrom_Grid = "GRID";
        public const string PopUp_CalledFrom_PopUp = "POPUP";

        public const string MASK_MONEY = "C";
        public const string MASK_EB_MONEY = "###,###,##0.00";

        /// <summary>
        /// In .NET date formats the ".000" is not a specifier, so it is copied literally and
        /// milliseconds always print as zeros, e.g. 14:05:09 becomes "14:05:09.000".
        /// </summary>
        public const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
        public const string MXDATE_FORMAT = "yyyy-MM-dd";

        /// <summary>
        /// Each value is a distinct bit, so combinations such as bfNew | bfModified = 3 can still
        /// be taken apart.
        /// </summary>
        public const int bfNew = 1;
        public const int bfModified = 2;
        public const int bfDeleted = 4;

        #region Parent info. (currently only for Contact)

        /// <summary>
        /// Throws a plain Exception if either argument is null, then returns the entry's ParentKey
        /// value.
        /// </summary>
        public static string findParentKeyOfContact(AbEntryAccess eAccess, Contact entry)
        {
            if (eAccess == null) throw new Exception("findParentKeyOfContact:: 'eAccess' parameter is null.");
            if (entry == null) throw new Exception("findParentKeyOfContact:: 'entry' parameter is null.");
			return entry.ParentKey.Value;
		}

		/// <summary>
		/// getEntryByKey returns null on a miss, so an unknown key reaches the overload above as
		/// null and raises its "'entry' parameter is null" exception; a key for a non-Contact entry
		/// throws InvalidCastException at the cast.
		/// </summary>
		public static string findParentKeyOfContact(AbEntryAccess eAccess, string contactKey)
		{
			return findParentKeyOfContact(eAccess,(Contact)getEntryByKey(eAccess,contactKey));
		}

		/// <summary>
		/// No null checks here, so a null entry gives a NullReferenceException.
		/// </summary>
		public static string findParentNameOfContact(AbEntryAccess eAccess, Contact entry)
		{
			return entry.Parent.Value;
		}

		#endregion

		#region Get entry by key

		/// <summary>
		/// The not-found exception is caught by this method's own catch, so both a miss and any
		/// failure in ReadList come back as null.
		/// </summary>
		public static AbEntry getEntryByKey(AbEntryAccess eAccess, string aKey)
		{
			try
			{
				AbEntryList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count>0) return list[0];
				throw new Exception("MaxData.getEntryByKey(): Unable to find an ABentry by " + aKey + " key!");
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion

		#region Get and cache the list of "users and groups" on session scope

		/// <summary>
		/// Builds the users-and-groups table once per session and keeps it under
		/// "_hashUsersAndGroups"; any exception while reading or casting the session value is
		/// treated as no cache, so the table is fetched again and stored.
		/// </summary>
		public static Hashtable GetUsersAndGroupsHashForGrids(Page p, ColumnSetupAccess pColumnSetupAccess)
		{
			Hashtable usersAndGroups=null;
			try
			{
				usersAndGroups=(Hashtable)p.Session["_hashUsersAndGroups"];
			}
			catch(Exception)
			{
				usersAndGroups=null;
			}
			if (null==usersAndGroups)
			{
				usersAndGroups = pColumnSetupAccess.GetUsersAndGroupsHash();
				p.Session["_hashUsersAndGroups"]=usersAndGroups;
			}
			return usersAndGroups;
		}
		#endregion

		#region Portal culture string

		/// <summary>
		/// The Page argument is ignored; both overloads return the current thread culture's name,
		/// such as "en-US".
		/// </summary>
		public static string GetPortalCultureString(Page p)
		{
			return GetPortalCultureString();
		}

		public static string GetPortalCultureString()
		{
			return CultureInfo.CurrentCulture.ToString();
		}

		#endregion

		/// <summary>
		/// Cached per session under "_CSCaseResolveStatusList". If the session read throws, the
		/// list is loaded inside the catch. If the entry is simply missing, the null check below
		/// loads it. With a missing cache and a null eCSCaseAccess, the result is null.
		/// </summary>
		public static OptionList GetCSCaseResolveStatusList(Page p, CSCaseAccess eCSCaseAccess)
		{
			OptionList ret=new OptionList();
			try
			{
				ret=(OptionList)p.Session["_CSCaseResolveStatusList"];
			}
			catch(Exception)
			{
				ret=eCSCaseAccess.ReadStatusOptionListForResolve();
				p.Session["_CSCaseResolveStatusList"]=ret;
			}
			if (ret == null && eCSCaseAccess != null)
			{
				ret=eCSCaseAccess.ReadStatusOptionListForResolve();
				p.Session["_CSCaseResolveStatusList"]=ret;
			}
			return ret;
		}
		/// <summary>
		/// As with getEntryByKey, a miss or any read failure returns null rather than throwing.
		/// </summary>
		public static CSCase getCSCaseByKey(CSCaseAccess eAccess, string aKey)
		{
			try
			{
				CSCaseList list = eAccess.ReadList(Search.KEY(aKey));
				if (list.Count>0) return list[0];
				throw new Exception("MaxData:getCSCaseByKey(): Unable to find a case by " + aKey + " key!");
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// No exception handling here: read failures propagate, and an unknown key yields "".
		/// </summary>
		public static string GetGroupDisplayNameByKey(GroupAccess groupAccess, string GroupKey)
		{
			GroupList gl = groupAccess.ReadList(Search.KEY(GroupKey));
			if (gl.Count > 0)
			{
				return gl[0].Name.Value;
			}
			else
				return "";
		}

		#region Blank UDF Fields session flag methods
		/// <summary>
		/// The first call in a session stores true, so blank UDFs are shown until
		/// SetShowBlankUdfsFlag stores another value.
		/// </summary>
		public static bool ShowBlankUdfsFlag(Page p)
		{
			System.Web.SessionState.HttpSessionState ss = p.Session;
			if(ss["DisplayBlankUDFs"] == null)
				ss.Add("DisplayBlankUDFs", true);
			return Convert.ToBoolean(ss["DisplayBlankUDFs"]);
		}


		public static void SetShowBlankUdfsFlag(Page p,bool ShowBlanks)
		{
			System.Web.SessionState.HttpSessionState ss = p.Session;
			// Writes the same session key that ShowBlankUdfsFlag reads.
			ss.Add("DisplayBlankUDFs", ShowBlanks);
		}
		#endregion
		
		#region Get user name & user key by user ID

		/// <summary>
		/// Two cached steps: key to user ID via GetUserIDByKey, then ID to display name. An empty
		/// key gives an empty ID, and that ID is looked up in turn.
		/// </summary>
		public static string GetUserDisplayNameByKey(Page p, Valraria.Data.UserAccess uAccess, string UserKey)
		{
			string uID = GetUserIDByKey(p, uAccess, UserKey);
			return GetUserDisplayNameByID(p, uAccess, uID);
		}
		public static string GetUserDisplayNameByID(Page p, Valraria.Data.UserAccess uAccess, string UserID)
		{
			// Each user ID has its own session entry, so a name is read from the store at most
			// once per session per ID.
			string SessionName = "__SessionDisplayName_" + UserID;
			if (p.Session[SessionName] != null)
			{
				return (string)p.Session[SessionName];
			}
			else
			{
				UserList userList = null;

				try
				{
					// The ID is placed unquoted inside the EQ search expression.
					userList = uAccess.ReadList("EQ(UserId, " + UserID + ")");
					if (userList.Count > 0)
					{
						string result = userList[0].DisplayName;
						p.Session.Add(SessionName, result);
						return result;
					}
					else
					{
						// When no user has this ID, a deleted-user name is composed. If a key can
						// be found for the ID, that key is used. Otherwise a non-empty ID gives,
						// for example, "ABC (deleted)", and a null or empty ID gives "".
						string uKey = GetUserKeyByID(p, uAccess, UserID);
						string deletedResult;
						if (uKey != "")
						{
							deletedResult = User.ComposeDeletedUserDisplayName(uKey);
						}
						else if ((UserID != null) && (UserID.Length != 0))
						{
							deletedResult = UserID + " (deleted)";
						}
						else
						{
							deletedResult = "";
						}
						p.Session.Add(SessionName, deletedResult);
						return deletedResult;
					}
				}
				catch
				{
					// Failures cache "", and a non-null cached value is returned at once, so later
					// calls in the same session return "" without querying again.
					p.Session.Add(SessionName, "");
					return "";
				}
			}
		}
			
		/// <summary>
		/// No exception handling: read failures propagate to the caller. A miss returns "" without
		/// caching it, so the next call queries again.
		/// </summary>
		public static string GetUserKeyByID(Page p, Valraria.Data.UserAccess uAccess, string UserID)
		{
			string SessionName = "__SessionUserKey_" + UserID;
			if (p.Session[SessionName] != null)
				return (string)p.Session[SessionName];
			else
			{
				UserList userList = uAccess.ReadList("EQ(UserId, " + UserID + ")");
				if (userList.Count > 0)
				{
					string result = userList[0].Key;
					p.Session.Add(SessionName, result);
					return result;
				}
				else
					return "";
			}
		}
		public static string GetUserIDByKey(Page p, Valraria.Data.UserAccess uAccess, string UserKey)
		{
			string SessionName = "__SessionUserID_" + UserKey;
			// Checked before the session lookup, so a null or empty key never touches the session
			// or the store.
			if (string.IsNullOrEmpty(UserKey))
				return "";		// no user

			if (p.Session[SessionName] != null)
			{
				return (string)p.Session[SessionName];
			}
			else
			{
				try
				{
					UserList userList = uAccess.ReadList(Search.KEY(UserKey));
					if (userList.Count > 0)
					{
						string result = userList[0].UserId.Value;
						p.Session.Add(SessionName, result);
						return result;
					}
					else
					{
						// A miss returns a composed deleted-user name instead of an ID and does
						// not cache it; GetUserDisplayNameByKey then uses that string as the ID
						// for its next lookup.
						return User.ComposeDeletedUserDisplayName(UserKey);		
					}
				}
				catch
				{
					return "";
				}				
			}
		}

		/// <summary>
		/// Uncached: each call queries the store, returning the first match or null.
		/// </summary>
		public static User GetUserByID(Valraria.Data.UserAccess uAccess, string UserID)
		{
			UserList userList = uAccess.ReadList("EQ(UserId, " + UserID + ")");
			if (userList.Count > 0)
			{
				return userList[0];
			}
			else
				return null;
		}
		#endregion

		#region Get AbEntry details

		// Entry name(s): 
		public static string getEntryName(AbEntryAccess oAbEntryAccess, string sEntryKey)
		{
            return getEntryName(getEntryByKey(oAbEntryAccess, sEntryKey));
		}

		/// <summary>
		/// Dispatches on the runtime type name. Company returns its company name, and Contact
		/// returns "Last, First" via _comma_separated. Any other type is cast to Individual, which
		/// throws InvalidCastException if the entry is not one.
		/// </summary>
		public static string getEntryName(AbEntry entry)
		{
			if (entry == null) 
			{
				return null;
			}
			else if (entry.GetType().ToString().CompareTo(tyCompany) == 0)
			{
				return ((Company)entry).CompanyName.ToString();
			}
			else if (entry.GetType().ToString().CompareTo(tyContact) == 0)
			{
				return _comma_separated(((Contact)entry).LastName.ToString(), ((Contact)entry).FirstName.ToString());
			}
			else
			{
				return _comma_separated(((Individual)entry).LastName.ToString(), ((Individual)entry).FirstName.ToString());
			}
		}

		public static bool isLead(AbEntry entry)
		{
            // An entry counts as a lead only when LeadStatus holds exactly 1.
            return (entry.LeadStatus.Value == 1);
		}

		public static string getImageTagByEntry(AbEntry entry)
		{
			return getImageTagByType(entry.GetType().ToString(), isLead(entry));
		}

		/// <summary>
		/// Any type name other than Contact or Individual, including DefaultEntry, gets the Company
		/// images.
		/// </summary>
		public static string getImageTagByType(string type, bool isLead)
		{
			if (type.CompareTo(tyContact) == 0)
			{
				return Images.Tag(isLead ? Images.ABGrid.ContactLead : Images.ABGrid.Contact);
			}
			else if (type.CompareTo(tyIndividual) == 0)
			{
				return Images.Tag(isLead ? Images.ABGrid.IndividualLead : Images.ABGrid.Individual);
			}
			else
				return Images.Tag(isLead ? Images.ABGrid.CompanyLead : Images.ABGrid.Company);
		}

		/// <summary>
		/// Any unmatched type name falls back to "COMPANY".
		/// </summary>
		public static string getTypeHeadingByType(string type)
		{
			if (type.CompareTo(tyContact) == 0)
			{
				return "CONTACT";
			}
			else if (type.CompareTo(tyIndividual) == 0)
			{
				return "INDIVIDUAL";
			}
            else if (type.CompareTo(tyDefaultEntry) == 0)
            {
                return "DEFAULTENTRY";
            }
            else
                return "COMPANY";
        }
        #endregion

        /// <summary>
        /// Each attempt reads FullName through the AbEntry type, so whichever cast succeeds, the
        /// same property is read. A failed cast or any other exception moves on to the next
        /// attempt. Only the last attempt lets its exception, such as NullReferenceException for a
        /// null entry, reach the caller.
        /// </summary>
        public static string GetRealFullName(AbEntry entry)
        {
            try
            {
                return ((AbEntry)(Contact)entry).FullName.Value;
            }
            catch
            {
                try
                {
                    return ((AbEntry)(Individual)entry).FullName.Value;
                }
                catch
                {
                    try
                    {
                        return ((AbEntry)(Company)entry).FullName.Value;
                    }
                    catch
                    {
                        return entry.FullName.Value;
                    }
                }
            }
        }

        public static string getEntryType(AbEntry entry)
        {
            return entry.GetType().ToString();
        }

        public static string GetEntryTypeString(AbEntry entry)
        {
            // Tested in order Contact, Company, DefaultEntry; every other type, known or not,
            // reports the Individual short name.
            return IsContact(entry) ? tyContactShort : IsCompany(entry) ? tyCompanyShort : IsDefaultEntry(entry) ? tyDefaultEntryShort : tyIndividualShort;
        }
		public static bool IsDefaultEntry(AbEntry entry)
		{
		    return (getEntryType(entry).CompareTo(tyDefaultEntry) == 0);		    
		}

	    public static bool IsContact(AbEntry entry)
		{
		    return (getEntryType(entry).CompareTo(tyContact) == 0);		    
		}

		public static bool IsCompany(AbEntry entry)
		{
		    return (getEntryType(entry).CompareTo(tyCompany) == 0);
		}

		public static bool IsIndividual(AbEntry entry)
		{
		    return (getEntryType(entry).CompareTo(tyIndividual) == 0);		
		}

        /// <summary>
        /// If either part is blank, the trimmed parts are concatenated, which yields just the
        /// non-blank one: ("  Lee ", "") gives "Lee" and ("A", "B") gives "A, B". A null part
        /// throws NullReferenceException.
        /// </summary>
        private static string _comma_separated(string _a, string _b)
        {
            if (_a.Trim() == "" || _b.Trim() == "")
            {
                return _a.Trim() + _b.Trim();
            }
            return _a.Trim() + ", " + _b.Trim();
        }

        #region oppGrid
        /// <summary>
        /// Statuses outside 0 to 6 return "" rather than an image tag.
        /// </summary>
        public static string getOppImageTagByStatus(MxInteger nStatus, string sAltText)
        {
            switch (nStatus.Value)
            {
                case OPPORTUNITY_NEW:
                    return Images.TagWithAlt(Images.OppGrid.New, sAltText);
                case OPPORTUNITY_UPDATED:
                    return Images.TagWithAlt(Images.OppGrid.Updated, sAltText);
                case OPPORTUNITY_IN_PROGRESS:
                    return Images.TagWithAlt(Images.OppGrid.InProgress, sAltText);
                case OPPORTUNITY_WON:
                    return Images.TagWithAlt(Images.OppGrid.Won, sAltText);
                case OPPORTUNITY_LOST:
                    return Images.TagWithAlt(Images.OppGrid.Lost, sAltText);
                case OPPORTUNITY_ABANDONED:
                    return Images.TagWithAlt(Images.OppGrid.Abandoned, sAltText);
                case OPPORTUNITY_SUSPENDED:
                    return Images.TagWithAlt(Images.OppGrid.Suspended, sAltText);
                default:
                    return "";
            }
        }
		/// <summary>
		/// Unlike getEntryByKey, this throws. Both a missing entry and any error, including one
		/// from the MxKey constructor or ReadList, are rethrown as "Bad key [key] : original
		/// message".
		/// </summary>
		public static Opportunity getOppEntryByKey(OpportunityAccess eAccess, string aKey)
		{
			try
			{
                Valraria.Data.MxKey mxKey = new Valraria.Data.MxKey(aKey);
				OpportunityList list = eAccess.ReadList("KEY(" + aKey + ")");
				System.Collections.IEnumerator pEm = list.GetEnumerator();
				if (pEm.MoveNext()) 
				{
					return (Opportunity) pEm.Current;
				}
				throw new Exception("Can't find an entry by "+aKey+" key!");
			}
			catch (Exception e)
			{
				throw new Exception("Bad key [" + aKey + "] : " + e.Message);
			}
		}
        #endregion oppGrid
        
        #region cscases
        /// <summary>
        /// Delegates to getCSCaseByKey, so a miss returns null here, unlike the opportunity and
        /// campaign lookups.
        /// </summary>
        public static CSCase getCSCaseEntryByKey(CSCaseAccess eAccess, string aKey)
        {
            return getCSCaseByKey(eAccess, aKey);
        }
        #endregion cscases


        #region campaigns
        public static Campaign getCampaignEntryByKey(CampaignAccess eAccess, string aKey)
        {
            try
            {
                Valraria.Data.MxKey mxKey = new Valraria.Data.MxKey(aKey);
                CampaignList list = eAccess.ReadList("KEY(" + aKey + ")");
                System.Collections.IEnumerator pEm = list.GetEnumerator();
                if (pEm.MoveNext())
                {
                    return (Campaign)pEm.Current;
                }
                throw new Exception("Can't find an entry by " + aKey + " key!");
            }
            catch (Exception e)
            {
                throw new Exception("Bad key [" + aKey + "] : " + e.Message);
            }
        }
        #endregion campaigns

        #region Parse a date in Valraria format to portal datetime format

		/// <summary>
		/// Parses the date with the current culture and formats it as a short date; any parse
		/// failure is swallowed, leaving "".
		/// </summary>
		public static string ParseMxDateToDate(MxDateTime dt)
		{
			string ret="";
			try{
				if(dt.Value!="") // empty string in a date search throws an exception
					ret= DateTime.Parse(dt.DateValue.ToString()).ToShortDateString();
			}	
			catch{}
			return ret;
		}
		/// <summary>
		/// Example for a long date pattern "dddd, MMMM d, yyyy": removing "dddd" leaves ", MMMM d,
		/// yyyy", and trimming commas and spaces gives "MMMM d, yyyy". Parsing here uses the
		/// invariant culture, unlike ParseMxDateToDate.
		/// </summary>
		public static string ParseMxDateToLongDate(MxDateTime dt)
		{
			string ret="";
			try{
				if(dt.Value!="")
				{
					// Always dispaly Long date without the "dddd, " at the front. "ddd, " doesn't need to be removed since the dddd has been removed.
					// Additionally, always remove the first occurance of the ", ", so only dates like "nd, 2003" are modified. (in case the dNamePattern is "dd, MMMM d, yyyy".
					// This logic really only concerns en-US, but is designed to be safer for other cultures incase they have a ", " without being tied to a dayname.
					string dFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd","").Trim(", ".ToCharArray());
					ret=DateTime.Parse(dt.DateValue.ToString(), CultureInfo.InvariantCulture).ToString(dFormat);
				}
			}	
			catch{}
			return ret;
		}
		/// <summary>
		/// Same format stripping and invariant-culture parse as ParseMxDateToLongDate, so both
		/// return the same text for the same input.
		/// </summary>
		public static string ParseMxDateToLongMDYDate(MxDateTime dt)
		{
			string ret="";
			try{
				if(dt.Value!="")
				{
					string dFormat = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern.Replace("dddd", "").Replace("ddd","").Trim(", ".ToCharArray());
					ret=DateTime.Parse(dt.DateValue.ToString(), CultureInfo.InvariantCulture).ToString(dFormat);
				}
			}	
			catch{}
			return ret;
		}

        /// <summary>
        /// Formats a date and time as a Valraria date-time string [yyyy-MM-dd HH:mm:ss.000]
        /// </summary>
        public static string ParseDateTimeToMxString(DateTime dt)
        {
            try
            {
                return dt.ToString(MaxData.MXDATETIME_FORMAT);
            }
            catch
            {
                return "";
            }
        }
		/// <summary>
		/// Date and time are built in one expression, so a failure in either part discards both and
		/// returns "".
		/// </summary>
		public static string ParseMxDateToDateTime(MxDateTime dt)
		{
			string ret="";
			try{
				ret= DateTime.Parse(dt.DateValue.ToString()).ToShortDateString()
					+ " " + DateTime.Parse(dt.TimeValue.ToString()).ToShortTimeString();
			}	
			catch{}
			return ret;
		}

        /// <summary>
        /// The date and time parts sit in separate try blocks. The result can therefore be an
        /// 8-digit yyyyMMdd block, a 9-digit HHmmssfff block (14:05:09 gives "140509000"), or both
        /// joined into 17 digits. The fixed widths make string order follow time order when both
        /// parts are present.
        /// </summary>
        public static string ParseMxDateToSortDateTime(MxDateTime dt)
        {
            string ret = "";
            DateTime dTime;
            try
            {
                dTime = DateTime.Parse(dt.DateValue);
                ret = dTime.Year.ToString("0000") + dTime.Month.ToString("00") + dTime.Day.ToString("00");
            }
            catch { }
            try
            {
                dTime = DateTime.Parse(dt.TimeValue);
                ret = ret + dTime.Hour.ToString("00")
                    + dTime.Minute.ToString("00")
                    + dTime.Second.ToString("00")
                    + dTime.Millisecond.ToString("000");
            }
            catch { }
            return ret;
        }
        #endregion

        #region campaigns

        /// <summary>
        /// Same pattern as the opportunity icons: statuses 0 to 6 map to campaign images, and
        /// anything else returns "".
        /// </summary>
        public static string getCampaignImageTagByStatus(MxInteger nStatus, string sAltText)
        {
            switch (nStatus.Value)
            {
                case CAMPAIGN_NEW:
                    return Images.TagWithAlt(Images.CampaignGrid.New, sAltText);
                case CAMPAIGN_UPDATED:
                    return Images.TagWithAlt(Images.CampaignGrid.Updated, sAltText);
                case CAMPAIGN_IN_PROGRESS:
                    return Images.TagWithAlt(Images.CampaignGrid.InProgress, sAltText);
                case CAMPAIGN_COMPLETE:
                    return Images.TagWithAlt(Images.CampaignGrid.Complete, sAltText);
                case CAMPAIGN_LOST:
                    return Images.TagWithAlt(Images.CampaignGrid.Lost, sAltText);
                case CAMPAIGN_ABANDONED:
                    return Images.TagWithAlt(Images.CampaignGrid.Abandoned, sAltText);
                case CAMPAIGN_SUSPENDED:
                    return Images.TagWithAlt(Images.CampaignGrid.Suspended, sAltText);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Only the four type codes 10, 15, 20 and 30 produce a tag; anything else falls through to
        /// "".
        /// </summary>
        public static string getCampaignImageTagByType(MxInteger nType)
        {
            switch (nType.Value)
            {
                case CAMPAIGN_TYPE_AUTO:
                    return Images.Tag(Images.CampaignGrid.Type_Auto);
                case CAMPAIGN_TYPE_RECURRING_AUTO:
                    return Images.Tag(Images.CampaignGrid.Type_Rec_Auto);
                case CAMPAIGN_TYPE_RECURRING_AUTO_WEB_EXPERENCE:
                    return Images.Tag(Images.CampaignGrid.Type_Web);
                case CAMPAIGN_TYPE_MANUAL:
                    return Images.Tag(Images.CampaignGrid.Type_Manual);
            }
            return "";
        }

        #endregion campaigns
		
		/// <summary>
		/// The article number is quoted in the EQ expression. The first match's key is returned, or
		/// "" if none matches. Any exception is replaced by one naming the number, so the original
		/// message is lost.
		/// </summary>
		public static string getArticleKeyByNumber(ArticleAccess artAccess, string artNumber)
		{
			try
			{
				ArticleList aList = artAccess.ReadList(String.Format("EQ(ArticleNumber, \"{0}\")", artNumber));

				foreach (Article art in aList)
				{
					return art.Key;		// should be only one, but break after the first one anyway
				}
				return "";
			}
			catch
			{
				throw new Exception(String.Format("Can't get Article by this number: {0}", artNumber));
			}
		}
        /// <summary>
        /// Parses with the current culture and drops the time part; DateTime.Parse throws
        /// FormatException on text it cannot read.
        /// </summary>
        public static string ParseStringToMxDate(string userInput)
        {
            return DateTime.Parse(userInput).ToString(MXDATE_FORMAT);
        }

        public static string ParseDateTimeToMxDate(DateTime date)
        {
            return date.ToString(MXDATE_FORMAT);
        }

        public static string ParseStringToMxDateTime(string userInput)
        {
            // Seconds and milliseconds are literal zeros, so 14:05:47 is stored as "14:05:00.000".
            return DateTime.Parse(userInput).ToString("yyyy-MM-dd HH:mm:00.000");
        }

        public static string ParseDateTimeToMxDateTime(DateTime datetime)
        {
            return datetime.ToString("yyyy-MM-dd HH:mm:00.000");
        }

        #region string functions

        /// <summary>
        /// Removes charNum characters from the end: ("abcdef", 2) gives "abcd". A count above the
        /// length is clamped, giving "". A negative count makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string CutStringFromRight(string s, int charNum)
        {
            if (charNum > s.Length) charNum = s.Length;
            return s.Substring(0, s.Length - charNum);
        }

        public static string TrimLongString(string s)
        {
            return TrimLongString(s, MaxData.LENGTH_TO_TRIM);
        }
        
        /// <summary>
        /// Strings no longer than trimLength, including untrimmed ones, return unchanged. A longer
        /// string is first whitespace-trimmed, and if it then fits it is returned without an
        /// ellipsis. Otherwise, with length 20, a 25-character text keeps its first 20 characters,
        /// trims them, and appends "...".
        /// </summary>
        public static string TrimLongString(string s, int trimLength)
        {
            if (s == null)
                return "";
            else if (s.Length > trimLength)
            {
                string trimmed = s.Trim();
                if (trimmed.Length <= trimLength)
                    return trimmed;
                return trimmed.Substring(0, trimLength).Trim() + "...";
            }
            else
                return s;
        }

        #endregion string functions

        #region fill dropdownlist

        public static void BindOptionList(ListControl listControl, OptionList optList)
        {
            // A null or empty list leaves the control untouched, so it keeps whatever data and
            // items it already had.
            if (optList != null && optList.Count > 0)
            {
                listControl.DataSource = optList;
                // Binding is by property name, so the list items must expose FieldValue and
                // DisplayValue properties.
                listControl.DataValueField = "FieldValue";
                listControl.DataTextField = "DisplayValue";
                listControl.DataBind();
            }
        }

        #endregion fill dropdownlist
        /// <summary>
        /// This method adds an onClick Java Script action to an image button. 
        /// It is often needed because some Java Scripts don't function properly if they are 
        /// included using the ImageButton's onClick="" syntax, but they will work if they are
        /// Raised by the Java Scripts .Attributes.Add("onclick", etc.) syntax.
        /// </summary>
        /// <param name="imageButton">The ImageButton control to add the Java Script to</param>
        /// <param name="Action">Java Script code. For example: "return confirm('Are you sure you want to delete this Category?');"</param>
        public static void AddOnClickAction(ImageButton imageButton, string Action)
        {
            imageButton.Attributes.Add("onclick", Action);
        }

        public static OptionList SortUdfTableItems(UdfDefinition udfDef)
        {
            // Copies the definition's items into an ArrayList, sorts them by sort index and copies
            // them into a new OptionList. Every item must be an Option, or the cast throws
            // InvalidCastException.
            if (udfDef == null)
                return null;
            OptionList optList = new OptionList();
            ArrayList list = new ArrayList(udfDef.Items);
            list.Sort(new Comparers.UDFItemComparerBySortIndex());
            for (int i = 0; i < list.Count; i++)
            {
                optList.Add((Option)list[i]);
            }
            return optList;
        }
        public static OptionList SortOptionList(OptionList optList)
        {
            // Sorts a copy, so the passed list's order is unchanged; a null list makes the
            // ArrayList constructor throw.
            OptionList optList2 = new OptionList();
            ArrayList list = new ArrayList(optList);
            list.Sort(new Comparers.OptionsComparer());
            for (int i = 0; i < list.Count; i++)
            {
                optList2.Add((Option)list[i]);
            }
            return optList2;
        }

		#region Restricting input to Money or double format
		public static void RestrictInputForDouble(TextBox textBox)
		{
		} // end RestrictInputForDouble
		#endregion
        #region Restricting DateTimePicker textbox
        public static void AllowDeleteOnly(TextBox textBox)
        {
            // The client function allowDeleteOnly decides which key-down events pass.
            textBox.Attributes.Add("onkeydown", "return allowDeleteOnly(this)");
            // Since a control's onkeydown doesn't seem to get called for the virual key code 'Delete' (46) in IE,
            // then I used onkeypress to just keep Backspace and Tab.
            textBox.Attributes.Add("onkeypress", "return false;");
        }
        /// <summary>
        /// Rounds the current time up to the next half hour, without zero padding. At 9:10 this
        /// gives the current date with "9:30:00". At 9:45 it gives "10:00:00". At 23:45, AddHours
        /// rolls over to the next day's "0:00:00".
        /// </summary>
        public static string Date2StringNextHour()
        {
            DateTime now = DateTime.Now;
            string expDate = "";
            expDate += now.Year + "-" + now.Month + "-" + now.Day;
            expDate += " ";
            if (now.Minute < 30)
            {
                expDate += now.Hour + ":30:00";
            }
            else
            {
                DateTime nextHour = now.AddHours(1);
                expDate = nextHour.Year + "-" + nextHour.Month + "-" + nextHour.Day + " " + nextHour.Hour + ":00:00";
            }
            return expDate;
        }

        #endregion

		public static OptionList ReadCSManagersAndRepresentativesList(CSCaseAccess cscAccess)
		{
			OptionList csRepList = cscAccess.ReadCSRepresentativesList();
			OptionList csManList = cscAccess.ReadCSManagersList(); 
			// This is the same object as csRepList, not a copy, so managers are appended to the
			// list that ReadCSRepresentativesList returned.
			OptionList csManAndRepList = csRepList;
			bool notListed;
			// A manager is added only if no entry already there has the same FieldValue. The check
			// runs against the growing list, so duplicate managers are added only once.
			foreach (Option manItem in csManList)
			{
				notListed = true;
				foreach (Option manAndRepItem in csManAndRepList)
				{
					if (manAndRepItem.FieldValue == manItem.FieldValue)
					{
						notListed = false;
						break;
					}
				}
				if (notListed)
				{
					csManAndRepList.Add(manItem);
				}
			}
			// Returns a sorted copy of the merged list.
			return SortOptionList(csManAndRepList);
		}

		public static bool IsAResolvedCSCaseStatus(Page p, CSCaseAccess eCSCaseAccess, int iStatus)
		{
			bool ret=false;
			// Uses the session-cached resolve-status list. A null list means no status counts as
			// resolved.
			OptionList statusList=GetCSCaseResolveStatusList(p, eCSCaseAccess);
			if(statusList!=null)
			{
				foreach(Option item in statusList)
				{
					try
					{
						// Entries whose FieldValue is not an integer throw in int.Parse and are
						// skipped by the empty catch.
						if(iStatus==int.Parse(item.FieldValue))
						{
							ret=true;
							break;
						}
					}
					catch(Exception){}
				}
			}
			return ret;
		}

        #region Comparison with String.Empty

        /// <summary>
        /// Whitespace-only strings count as neither null nor empty here.
        /// </summary>
        public static bool IsNullOrIsEmpty(string sString)
        {
            return IsNull(sString) || IsEmpty(sString);
        }

        public static bool IsNull(string sString)
        {
            return sString == null;
        }

        public static bool IsEmpty(string sString)
        {
            return sString == string.Empty;
        }

        #endregion Comparison with String.Empty
    }

    /// <summary>
    /// Lookups over UDF definition lists and factories that wrap the found definition in a MyUdf.
    /// </summary>
    public class UdfManager
	{
		#region UDF Definition Helper Methods
		/// <summary>
		/// Case-insensitive match on FieldName; the first match wins, and null means none.
		/// </summary>
		public static UdfDefinition GetUdfDefByName(UdfDefinitionList UdfDefList, string UdfFieldName)
		{
			foreach (UdfDefinition Def in UdfDefList)
			{
				if (String.Compare(Def.FieldName, UdfFieldName, true) == 0) 
				{
					return Def;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches on TypeId, not on Key; the first match wins, and null means none.
		/// </summary>
		public static UdfDefinition GetUdfDefByID(UdfDefinitionList UdfDefList, int ID)
		{
			foreach (UdfDefinition Def in UdfDefList)
			{
				if (Def.TypeId == ID) 
				{
					return Def;
				}
			}
			return null;
		}
		#endregion UDF Definition Helper Methods
		
		#region Returns the UDF type
        public static int GetUdfType(UdfDefinition udfDef)
		{
			// The returned value is meant to be compared with the UdfType constants.
			return udfDef.DataType;
			// -----------------------------------------
			// DataType = 0 if Table
			// DataType = 1 if Date
			// DataType = 2 if Alphanumeric
			// DataType = 3 if String
			// -----------------------------------------
		}
		#endregion 				

		#region The MyUDF type in subsequent use
        public static MyUdf GetMyUdf(UdfDefinition udfDef)
        {
            return new MyUdf(udfDef);
        }

        /// <summary>
        /// With no match, a null definition is wrapped, giving a MyUdf whose members keep their
        /// defaults.
        /// </summary>
        public static MyUdf GetMyUdfByName(UdfDefinitionList UdfDefList, string UdfFieldName)
        {
            return new MyUdf(GetUdfDefByName(UdfDefList, UdfFieldName));
        }

        public static MyUdf GetMyUdfByID(UdfDefinitionList UdfDefList, int ID)
        {
            return new MyUdf(GetUdfDefByID(UdfDefList, ID));
        }
		#endregion The MyUDF type in subsequent use
	}

	/// <summary>
	/// Flattens a UdfDefinition and its current Field into display-ready values.
	/// </summary>
	public class MyUdf
	{
        public UdfDefinition definition;
        public string DisplayValue;

		public string Name;
		public string Key;
		public string FieldKey;
		public int Type;

		public bool isEmpty;
		/// <summary>
		/// For a null definition the constructor returns early: Name, Key and FieldKey stay null,
		/// Type stays 0 (Table) and isEmpty stays false. A definition without a Field gets ""
		/// values and isEmpty true.
		/// </summary>
		public MyUdf(UdfDefinition udfDef) 
		{
            definition = udfDef;
            if (udfDef == null) return;

            Name = udfDef.FieldName;
            Type = udfDef.DataType;
			Key = udfDef.Key;
            
            if (udfDef.Field != null)
			{
				// The value is formatted with the current culture name from
				// GetPortalCultureString.
				DisplayValue = udfDef.Field.ToFriendlyString(MaxData.GetPortalCultureString());
				FieldKey = udfDef.Field.Key;
				isEmpty = false;
			}
			else
			{
				DisplayValue = "";
				FieldKey = "";
				isEmpty = true;
			}
		}
        /// <summary>
        /// Mandatory fields get a red superscript asterisk as raw HTML, so the label must be
        /// rendered without encoding.
        /// </summary>
        public string Label
        {
            get
            {
                if (definition == null)
                    return Name;
                string ret = Name;
                if (definition.Mandatory)
                    ret += "<sup><font color=red>*</font></sup>";
                return ret;
            }
        }
        /// <summary>
        /// Builds a client call such as ShowSimpleUDFValue("Sales_Region","&lt;url-encoded
        /// key&gt;", "EDIT");, with spaces in the field name replaced by underscores. Only
        /// multi-select Table UDFs use ShowTableUDFValue. A null definition makes this throw
        /// NullReferenceException.
        /// </summary>
        public string OnClickCode(Page page)
        {
            string encodeKey = page.Server.UrlEncode(Key);
            string showSimpleOrTableValueFn;
            if (Type == 0 && !(definition.SingleSelect))
            {
                showSimpleOrTableValueFn = "ShowTableUDFValue";
            }
            else
            {
                showSimpleOrTableValueFn = "ShowSimpleUDFValue";
            }

            return showSimpleOrTableValueFn + String.Format("(\"{0}\",\"{1}\", \"EDIT\");", definition.FieldName.Replace(" ", "_"), encodeKey);								  
        }
        /// <summary>
        /// will return the field as a string-able type if it is a string-able type 
        /// </summary>
        public MxString StringField
        {
            get
            {
                // Returns the field only when one exists and Type is UdfType.String; otherwise
                // null. The setter ignores assigned values.
                if (definition.Field != null)
                {
                    if (Type == UdfType.String)
                    {
                        return (MxString)definition.Field;
                    }
                    else return null;
                }
                else return null;
            }
            set { }
        }

    }

	/// <summary>
	/// The integer values returned by UdfDefinition.DataType, copied into MyUdf.Type.
	/// </summary>
	public class UdfType
	{
		public const int Table = 0;
		public const int Date = 1;
		public const int Alphanumeric = 2;
		public const int String = 3;
		// -----------------------------------------
		// Type = 0 if Table
		// Type = 1 if Date
		// Type = 2 if Alphanumeric
		// Type = 3 if String
		// -----------------------------------------
	}

    public class ObjectType
    {
        public const int Unknown = -1;
        public const int AbEntry = 1;       // ABEntry has no key prefix
        public const int Company = 10;      // We use 10- for non-standard tables
        public const int Contact = 11;
        public const int Individual = 12;
        public const int Article = 13;
        public const int OpportunitySuccessFactor = 14;
        public const int OpportunityRole = 15;
        public const int OpportunityStep = 16;
        public const int OpportunityActivity = 17;
        public const int CUSTOM = 18;       // a custom record (custom table row)

        public const int CsCase = 2;        // others correspond to the standard Valraria table IDs
        public const int Opportunity = 3;
        public const int Campaign = 4;
        public const int User = 5;
        public const int Group = 6;
        public const int Note = 7;
        public const int Appointment = 8;
        public const int Task = 9;



        /// <summary>
        /// A key the MxKey constructor rejects gives Unknown. Otherwise the IsForObject checks run
        /// in the order shown and the first true one decides the code; CustomChild and
        /// CustomIndependent both map to CUSTOM, and anything unmatched is Unknown.
        /// </summary>
        public static int GetObjectType(string key)
        {
            MxKey mxKey;
            try
            {
                mxKey = new MxKey(key);
            }
            catch (Exception)
            {
                return Unknown;
            }
            if (mxKey.IsForObject("AbEntry"))
                return AbEntry;
            if (mxKey.IsForObject("Company"))
                return Company;
            if (mxKey.IsForObject("Contact"))
                return Contact;
            if (mxKey.IsForObject("Individual"))
                return Individual;
            if (mxKey.IsForObject("CSCase"))
                return CsCase;
            if (mxKey.IsForObject("Opportunity"))
                return Opportunity;
            if (mxKey.IsForObject("Campaign"))
                return Campaign;
            if (mxKey.IsForObject("User"))
                return User;
            if (mxKey.IsForObject("Group"))
                return Group;
            if (mxKey.IsForObject("Note"))
                return Note;
            if (mxKey.IsForObject("Appointment"))
                return Appointment;
            if (mxKey.IsForObject("Task"))
                return Task;
            if (mxKey.IsForObject("Article"))
                return Article;
            if (mxKey.IsForObject("OpportunitySuccessFactor"))
                return OpportunitySuccessFactor;
            if (mxKey.IsForObject("OpportunityRole"))
                return OpportunityRole;
            if (mxKey.IsForObject("OpportunityStep"))
                return OpportunityStep;
            if (mxKey.IsForObject("OpportunityActivity"))
                return OpportunityActivity;
            if (mxKey.IsForObject("CustomChild") || mxKey.IsForObject("CustomIndependent"))
                return CUSTOM;
            return Unknown;
        }
    }

	public class SpecialUDFTypeID
	{
        public const int Category = 60025;
        public const int Product = 60028;
        public const int ConfidenceRating = 60045;
    }	
}
