using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Web
{
    /// <summary>
    /// Base page of the data dialogs (properties, print views, UDF dialogs): it takes the address
    /// book master, the login string and the logged-in user from the session the login page filled.
    /// It also holds the portals' shared helpers over the data library (entry names, user names,
    /// date strings, option lists), used statically.
    /// </summary>
    public partial class MaxData : Page
    {
        private AddressBookMaster m_Master;
        private string m_LoginString;
        private Valraria.Data.User m_CurrentUser;

        /// <summary>The address book master of the session (it hides the master page, which these dialogs do not use).</summary>
        public new AddressBookMaster Master
        {
            get { if (m_Master == null) OpenDB(); return m_Master; }
            set { m_Master = value; }
        }

        public string LoginString
        {
            get { if (m_LoginString == null) OpenDB(); return m_LoginString; }
            set { m_LoginString = value; }
        }

        public Valraria.Data.User CurrentUser
        {
            get { if (m_CurrentUser == null && m_Master == null) OpenDB(); return m_CurrentUser; }
            set { m_CurrentUser = value; }
        }

        /// <summary>
        /// Takes the address book master, login string and user from the session; without a master
        /// or a login string the session has expired.
        /// </summary>
        public void OpenDB()
        {
            if (Session[SessionVars.Master] == null || Session[SessionVars.CurrentLoginString] == null
                || Session[SessionVars.CurrentLoginString].ToString().Length == 0)
                throw new SessionExpiredException();
            m_Master = (AddressBookMaster)Session[SessionVars.Master];
            m_LoginString = Session[SessionVars.CurrentLoginString].ToString();
            m_CurrentUser = Session[SessionVars.LoggedInUser] as Valraria.Data.User;
        }

        private static class Images
        {
            // The application's images, from a page at any depth (the recent entries list sits at its root).
            private static readonly string Folder = (HttpRuntime.AppDomainAppVirtualPath ?? "").TrimEnd('/') + "/images/AbGrid/";
            public static string Tag(string imageUrl) { return "<img src='" + imageUrl + "' border=0>"; }
            public static class ABGrid
            {
                public static readonly string Individual = Folder + "ico_individual.gif";
                public static readonly string Contact = Folder + "ico_contact.gif";
                public static readonly string Company = Folder + "ico_company.gif";
                public static readonly string IndividualLead = Folder + "lead_individual.gif";
                public static readonly string ContactLead = Folder + "lead_contact.gif";
                public static readonly string CompanyLead = Folder + "lead_company.gif";
            }
        }

        // The shared helpers below follow the External portal's MaxData (External/MaxData.cs).
        public const int entryTypeAddressBook = 0;
        public const int entryTypeOpportunity = 1;
        public const int entryTypeCSCase = 2;
        public const int entryTypeCampaign = 3;
        private const string MaxDataNS = "Valraria.Data.";
        private const int LENGTH_TO_TRIM = 20;
        public const string tyContactShort = "Contact";
        public const string tyIndividualShort = "Individual";
        public const string tyCompanyShort = "Company";
        public const string tyDefaultEntryShort = "DefaultEntry";
        public const string tyContact = MaxDataNS + tyContactShort;
        public const string tyIndividual = MaxDataNS + tyIndividualShort;
        public const string tyCompany = MaxDataNS + tyCompanyShort;
        public const string tyDefaultEntry = MaxDataNS + tyDefaultEntryShort;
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
        public const string PopUp_CalledFrom_Grid = "GRID";
        public const string PopUp_CalledFrom_PopUp = "POPUP";
        public const string MASK_MONEY = "C";
        public const string MASK_EB_MONEY = "###,###,##0.00";
        public const string MXDATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss.000";
        public const string MXDATE_FORMAT = "yyyy-MM-dd";
        public const int bfNew = 1;
        public const int bfModified = 2;
        public const int bfDeleted = 4;

        public static string findParentKeyOfContact(AbEntryAccess eAccess, Contact entry)
        {
            if (eAccess == null) throw new Exception("findParentKeyOfContact:: 'eAccess' parameter is null.");
            if (entry == null) throw new Exception("findParentKeyOfContact:: 'entry' parameter is null.");
			return entry.ParentKey.Value;
		}

		public static string findParentKeyOfContact(AbEntryAccess eAccess, string contactKey)
		{
			return findParentKeyOfContact(eAccess,(Contact)getEntryByKey(eAccess,contactKey));
		}

		public static string findParentNameOfContact(AbEntryAccess eAccess, Contact entry)
		{
			return entry.Parent.Value;
		}

		public static AbEntry getEntryByKey(AbEntryAccess eAccess, string aKey)
		{
			try
			{
				AbEntryList list = eAccess.ReadList(MxSearchString.MakeKEY(aKey));
				if (list.Count>0) return list[0];
				throw new Exception("MaxData.getEntryByKey(): Unable to find an ABentry by " + aKey + " key!");
			}
			catch (Exception)
			{
				return null;
			}
		}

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

		public static string GetPortalCultureString(Page p)
		{
			return GetPortalCultureString();
		}

		public static string GetPortalCultureString()
		{
			return CultureInfo.CurrentCulture.ToString();
		}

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

		public static CSCase getCSCaseByKey(CSCaseAccess eAccess, string aKey)
		{
			try
			{
				CSCaseList list = eAccess.ReadList(MxSearchString.MakeKEY(aKey));
				if (list.Count>0) return list[0];
				throw new Exception("MaxData:getCSCaseByKey(): Unable to find a case by " + aKey + " key!");
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static string GetGroupDisplayNameByKey(GroupAccess groupAccess, string GroupKey)
		{
			GroupList gl = groupAccess.ReadList(MxSearchString.MakeKEY(GroupKey));
			if (gl.Count > 0)
			{
				return gl[0].Name.Value;
			}
			else
				return "";
		}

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
			ss.Add("DisplayBlankUDFs", ShowBlanks);
		}

		public static string GetUserDisplayNameByKey(Page p, Valraria.Data.UserAccess uAccess, string UserKey)
		{
			string uID = GetUserIDByKey(p, uAccess, UserKey);
			if (uID == Valraria.Data.User.ComposeDeletedUserDisplayName(UserKey))
				return uID;		// a deleted user is named once
			return GetUserDisplayNameByID(p, uAccess, uID);
		}

		public static string GetUserDisplayNameByID(Page p, Valraria.Data.UserAccess uAccess, string UserID)
		{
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
					userList = uAccess.ReadList(MxSearchString.MakeEQ("UserId", UserID));
					if (userList.Count > 0)
					{
						string result = userList[0].DisplayName;
						p.Session.Add(SessionName, result);
						return result;
					}
					else
					{
						string uKey = GetUserKeyByID(p, uAccess, UserID);
						string deletedResult;
						if (uKey != "")
						{
							deletedResult = Valraria.Data.User.ComposeDeletedUserDisplayName(uKey);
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
					p.Session.Add(SessionName, "");
					return "";
				}
			}
		}

		public static string GetUserKeyByID(Page p, Valraria.Data.UserAccess uAccess, string UserID)
		{
			string SessionName = "__SessionUserKey_" + UserID;
			if (p.Session[SessionName] != null)
				return (string)p.Session[SessionName];
			else
			{
				UserList userList = uAccess.ReadList(MxSearchString.MakeEQ("UserId", UserID));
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
			if (string.IsNullOrEmpty(UserKey) || UserKey == "0")
				return "";		// no user

			if (p.Session[SessionName] != null)
			{
				return (string)p.Session[SessionName];
			}
			else
			{
				try
				{
					UserList userList = uAccess.ReadList(MxSearchString.MakeKEY(UserKey));
					if (userList.Count > 0)
					{
						string result = userList[0].UserId.Value;
						p.Session.Add(SessionName, result);
						return result;
					}
					else
					{
						return Valraria.Data.User.ComposeDeletedUserDisplayName(UserKey);		
					}
				}
				catch
				{
					return "";
				}				
			}
		}

		public static Valraria.Data.User GetUserByID(Valraria.Data.UserAccess uAccess, string UserID)
		{
			UserList userList = uAccess.ReadList(Valraria.Data.MxSearchString.MakeEQ("UserId", UserID));
			if (userList.Count > 0)
			{
				return userList[0];
			}
			else
				return null;
		}

		public static string getEntryName(AbEntryAccess oAbEntryAccess, string sEntryKey)
		{
            return getEntryName(getEntryByKey(oAbEntryAccess, sEntryKey));
		}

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
            return (entry.LeadStatus.Value == 1);
		}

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

        private static string _comma_separated(string _a, string _b)
        {
            if (_a.Trim() == "" || _b.Trim() == "")
            {
                return _a.Trim() + _b.Trim();
            }
            return _a.Trim() + ", " + _b.Trim();
        }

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

        public static string ParseStringToMxDate(string userInput)
        {
            return DateTime.Parse(userInput).ToString(MXDATE_FORMAT);
        }

        public static string ParseDateTimeToMxDate(DateTime date)
        {
            return date.ToString(MXDATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string ParseStringToMxDateTime(string userInput)
        {
            return DateTime.Parse(userInput).ToString("yyyy-MM-dd HH:mm:00.000");
        }

        public static string ParseDateTimeToMxDateTime(DateTime datetime)
        {
            return datetime.ToString("yyyy-MM-dd HH:mm:00.000");
        }

        public static string TrimLongString(string s)
        {
            return TrimLongString(s, LENGTH_TO_TRIM);
        }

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

        public static void BindOptionList(ListControl listControl, OptionList optList)
        {
            if (optList != null && optList.Count > 0)
            {
                listControl.DataSource = optList;
                listControl.DataValueField = "FieldValue";
                listControl.DataTextField = "DisplayValue";
                listControl.DataBind();
            }
        }

        public static OptionList SortOptionList(OptionList optList)
        {
            OptionList sortedList = new OptionList();
            ArrayList list = new ArrayList(optList);
            list.Sort(new RenvaZa.Comparers.OptionsComparer());
            for (int i = 0; i < list.Count; i++)
            {
                sortedList.Add((Option)list[i]);
            }
            return sortedList;
        }

		/// <summary>Lets the text box take only a number with decimals (checked in the browser).</summary>
		public static void RestrictInputForDouble(TextBox textBox)
		{
			textBox.Attributes.Add("onkeypress", "return (event.keyCode >= 48 && event.keyCode <= 57) || event.keyCode == 46 || event.keyCode == 44 || event.keyCode == 45;");
		}

        public static void AllowDeleteOnly(TextBox textBox)
        {
            textBox.Attributes.Add("onkeydown", "return allowDeleteOnly(this)");
            // Since a control's onkeydown doesn't seem to get called for the virual key code 'Delete' (46) in IE,
            // then I used onkeypress to just keep Backspace and Tab.
            textBox.Attributes.Add("onkeypress", "return false;");
        }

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

		public static OptionList ReadCSManagersAndRepresentativesList(CSCaseAccess cscAccess)
		{
			OptionList csRepList = cscAccess.ReadCSRepresentativesList();
			OptionList csManList = cscAccess.ReadCSManagersList(); 
			OptionList csManAndRepList = csRepList;
			bool repeated;
			foreach (Option manItem in csManList)
			{
				repeated = true;
				foreach (Option manAndRepItem in csManAndRepList)
				{
					if (manAndRepItem.FieldValue == manItem.FieldValue)
					{
						repeated = false;
						break;
					}
				}
				if (repeated)
				{
					csManAndRepList.Add(manItem);
				}
			}
			return SortOptionList(csManAndRepList);
		}

		public static bool IsAResolvedCSCaseStatus(Page p, CSCaseAccess eCSCaseAccess, int iStatus)
		{
			bool ret=false;
			OptionList statusList=GetCSCaseResolveStatusList(p, eCSCaseAccess);
			if(statusList!=null)
			{
				foreach(Option item in statusList)
				{
					try
					{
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
        }    }
}
