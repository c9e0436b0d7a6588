/*
 * Fills in the navigation links of the wireless pages: a back link, a home link and one icon link
 * per section, each found by a fixed control ID in a page or panel. Each Set overload finds the
 * controls and then runs setBackLinkUrl and setOtherLinksUrl in that order. Back-link targets live
 * in session state as a one-shot substitute URL, a URL stored under the caller's whichPage string,
 * and the last page name. ProcessURL rewrites the key parameter of a URL for some handheld
 * browsers. When session flags mark a Safari, Android or BB9500 client, a second set of icons is
 * used.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Mobile;
using System.Web.UI;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless
{
	public class BackLinkManagement
	{
		/// <summary>
		/// These are the control IDs the markup must use. FindControl returns null for an ID it
		/// cannot find, and that link is then skipped.
		/// </summary>
		private const string __BACK_LINK_CONTROL = "backLink";
		private const string __MAIN_LINK_CONTROL = "mainLink";
		/// <summary>
		/// Each spacer label is paired with a section link and is shown only when that link is
		/// filled in. A label must exist whenever its link does, because its Visible is set without
		/// a null check.
		/// </summary>
		private const string __AB_SPACE_LABEL = "lblABSpace";
		private const string __OPP_SPACE_LABEL = "lblOppSpace";
		private const string __CSCASES_SPACE_LABEL = "lblCSCasesSpace";
		private const string __CLIBRARY_SPACE_LABEL = "lblCLibrarySpace";
		private const string __DASHBOARDS_SPACE_LABEL = "lblDashboardsSpace";

		private const string __MAIN_AB_LINK_CONTROL = "mainABLink";
		private const string __MAIN_OPP_LINK_CONTROL = "mainOppLink";
		private const string __MAIN_CSCASES_LINK_CONTROL = "mainCSCasesLink";
		private const string __MAIN_CAL_LINK_CONTROL = "mainCalendarLink";
		private const string __MAIN_CLIBRARY_LINK_CONTROL = "mainCLibraryLink";
		private const string __MAIN_DASHBOARDS_LINK_CONTROL = "mainDashboardsLink";

		/// <summary>
		/// These are the session keys for the one-shot substitute back URL and for the name of the
		/// page that last set its back link.
		/// </summary>
		private const string __SUBSTITUTE_LINK = "substLink";
		private const string __LAST_PAGE_ID = "bl_LastPage";

		/// <summary>
		/// Searches the panel's content for every link, with the content cast to MobileControl for
		/// the back and home lookups.
		/// </summary>
		public static void Set(MobilePage mPage, Panel mPanel, string whichPage)
		{
			setBackLinkUrl(mPage,
				getBackLinkControl((MobileControl)mPanel.Content),
				getMainLinkControl((MobileControl)mPanel.Content),
				whichPage);

			setOtherLinksUrl(mPage, mPanel.Content);
		}

		public static void Set(MobilePage mPage, string whichPage)
		{
			setBackLinkUrl(mPage,
				getBackLinkControl(mPage),
				getMainLinkControl(mPage),
				whichPage);

			setOtherLinksUrl(mPage, mPage);
		}

		// Overload
		public static void Set(MobilePage mPage, Control Container, Image bLink, Image mLink, string whichPage)
		{
			setBackLinkUrl(mPage, bLink, mLink, whichPage);
			setOtherLinksUrl(mPage, Container);


		}

		/// <summary>
		/// Returns the raw referrer text that setBackLinkUrl stored for whichPage, or null when
		/// nothing is stored.
		/// </summary>
		public static string Get(MobilePage mPage, string whichPage)
		{
			return mPage.Session[whichPage] as string;
		}

		public static string GetLastPage(MobilePage mPage)
		{
			return mPage.Session[__LAST_PAGE_ID] as string;
		}

		/// <summary>
		/// Session.Add overwrites an existing entry, so only the latest page name is kept.
		/// </summary>
		public static void SetLastPage(MobilePage mPage, string Value)
		{
			mPage.Session.Add(__LAST_PAGE_ID, Value);
		}

		/// <summary>
		/// Runs only on a page's first request, so the referrer of a postback, which is the page
		/// itself, does not overwrite it. setBackLinkUrl uses this value ahead of any stored
		/// per-page URL.
		/// </summary>
		public static void SetSubst(MobilePage mPage)
		{
			if (mPage.Request != null && false == mPage.IsPostBack)
			{
				if (mPage.Request.UrlReferrer != null)
				{
					SessionManagement.SetSessionItem(mPage, __SUBSTITUTE_LINK, mPage.Request.UrlReferrer.PathAndQuery);
				}
			}
		}

		public static void ClearSubst(MobilePage mPage)
		{
			if (null != mPage.Session[__SUBSTITUTE_LINK])
			{
				mPage.Session.Remove(__SUBSTITUTE_LINK);
			}
		}

		public static string GetSubst(MobilePage mPage)
		{
			return SessionManagement.GetSessionString(mPage, __SUBSTITUTE_LINK);
		}


		/// <summary>
		/// Removes the URL stored for whichPage, so the next first request takes the back target
		/// from the referrer again.
		/// </summary>
		public static void Clear(MobilePage mPage, string whichPage)
		{
			if (null != mPage.Session[whichPage])
			{
				mPage.Session.Remove(whichPage);
			}
		}

        private static Image getBackLinkControl(MobileControl mControl)
		{
			return (Image)mControl.FindControl(__BACK_LINK_CONTROL);
		}

		private static Image getBackLinkControl(MobilePage mPage)
		{
			return (Image)mPage.FindControl(__BACK_LINK_CONTROL);
		}
		
		private static Image getMainLinkControl(MobileControl mControl)
		{
			return (Image)mControl.FindControl(__MAIN_LINK_CONTROL);
		}

		private static Image getMainLinkControl(MobilePage mPage)
		{
			return (Image)mPage.FindControl(__MAIN_LINK_CONTROL);
		}

		private static Image getLinkControl(System.Web.UI.Control mControl, string sControlID)
		{
			return (Image)mControl.FindControl(sControlID);
		}

		private static Label getLabelControl(System.Web.UI.Control mControl, string sControlID)
		{
			return (Label)mControl.FindControl(sControlID);
		}


		/// <summary>
		/// Returns the text after the first case-insensitive KEY=, up to the next '&amp;' or the
		/// end. For example, "/a.aspx?id=1&amp;key=Ab9&amp;x=2" gives "Ab9". Without KEY= it
		/// returns an empty string, and if anything throws, for instance on a null URL, it returns
		/// the input unchanged.
		/// </summary>
		private static string RetrieveKey(string sURL)
		{
			string sKey = "";

			try
			{
				int iStart;
				int iEnd;
				if ( sURL.ToUpper().Contains("KEY=") )
                {
					iStart = sURL.ToUpper().IndexOf("KEY=") + 4;
					// iEnd is the last character of the value, so an '&' straight after KEY= gives
					// length zero and an empty key.
					if ( sURL.IndexOf('&',iStart) > 0 )
						iEnd = sURL.IndexOf("&",iStart) - 1;
					else
						iEnd = sURL.Length - 1;
					sKey = sURL.Substring(iStart,iEnd-iStart+1);
				};
			}
			catch(System.Exception)
			{
				return sURL;
			}
			return sKey;
		}

		/// <summary>
		/// URLs are left unchanged for all other browsers, for URLs without KEY=, and for empty
		/// keys. Otherwise the first spelling of each key seen in the session is put back into
		/// later URLs.
		/// </summary>
		public static string ProcessURL(MobilePage mPage, string sURL)
		{

			MobileCapabilities caps = (MobileCapabilities)mPage.Request.Browser;

			if ( 
				!(caps.Id.ToUpper().Contains("PPC") ||
				caps.Browser.ToUpper().Contains("IE") ||
				caps.Browser.ToUpper().Contains("WINCE"))
				)
				return sURL;

			if (!(sURL.ToUpper().Contains ("KEY=")) || RetrieveKey(sURL) == "")
					return sURL;

			
			string sRetURL = sURL;
			// _htKeyList maps each upper-cased key to the first spelling seen. For example, after
			// "?key=Ab9" is processed, "?KEY=AB9" becomes "?KEY=Ab9". Replace changes every
			// occurrence of the key text in the URL.
			if ( mPage.Session["_htKeyList"] != null )
			{
				string sKey = RetrieveKey(sURL);
				Hashtable htKeyList = (Hashtable)mPage.Session["_htKeyList"];
				if ( htKeyList.Contains(sKey.ToUpper()) ) 
					sRetURL = sURL.Replace(sKey, (string)htKeyList[sKey.ToUpper()]);
				else if ( htKeyList.Contains(mPage.Server.UrlDecode(sKey).ToUpper()) )
					sRetURL = sURL.Replace(sKey, mPage.Server.UrlEncode((string)htKeyList[mPage.Server.UrlDecode(sKey).ToUpper()]));
				else
					htKeyList.Add(sKey.ToUpper(), sKey);
			}
			else
			{	
				string sKey = RetrieveKey(sURL);
				// The first key of the session creates the table, and that URL is returned
				// unchanged.
				mPage.Session["_htKeyList"] = new Hashtable();
				((Hashtable)mPage.Session["_htKeyList"]).Add(sKey.ToUpper(), sKey);
			}
			return sRetURL;
		}

        /// <summary>
        /// The back target is chosen only on a first request with a back link present. The
        /// substitute link comes first and is then removed so it applies once; next is the URL
        /// stored for whichPage; otherwise the referrer is used and also stored. On postbacks only
        /// the images and texts are set.
        /// </summary>
        private static void setBackLinkUrl(MobilePage mPage, Image bLink, Image mLink, string whichPage)
		{
            // Convert.ToBoolean(null) returns false, so flags that are missing select the standard
            // icons.
            bool bIsSafari = Convert.ToBoolean(mPage.Session["__IsSafari__"]);
            bool bIsAndroid = Convert.ToBoolean(mPage.Session["__IsAndroid__"]);
            bool bIsBB9500 = Convert.ToBoolean(mPage.Session["__IsBB9500__"]);
			if (false == mPage.IsPostBack && null != bLink)
			{
				string whichMPage = "";
				SetLastPage(mPage, whichPage);
				string url;
				whichMPage = whichPage;
				if (SessionManagement.GetSessionString(mPage, __SUBSTITUTE_LINK) != "")
				{
					bLink.NavigateUrl = SessionManagement.GetSessionString(mPage, __SUBSTITUTE_LINK);
					mPage.Session.Remove(__SUBSTITUTE_LINK);
				}
				else if (null == mPage.Session[whichMPage])
				{
					if (mPage.Request != null)
					{
						if (mPage.Request.UrlReferrer != null)
						{
							// The link gets the processed URL, but the session keeps the raw
							// referrer, and ProcessURL runs again whenever that stored value is
							// reused.
							url = ProcessURL(mPage,mPage.Request.UrlReferrer.PathAndQuery);
							bLink.NavigateUrl = url;
							mPage.Session.Add(whichMPage, mPage.Request.UrlReferrer.PathAndQuery);
						}
					}
				}
				else
				{
					bLink.NavigateUrl = ProcessURL(mPage,mPage.Session[whichMPage] as string);
				}
			}

			if (null != bLink)
			{
				bLink.BreakAfter = false;
				if (bIsSafari || bIsAndroid || bIsBB9500) 
				{
					bLink.ImageUrl = "../ABook/images/ico_arrow_ipho.gif";
				}
				else 
				{
					bLink.ImageUrl = "../ABook/images/ico_arrow.gif";
				}
				// The alt-text session entries must be set beforehand, because ToString on a
				// missing entry throws.
				bLink.AlternateText = mPage.Session["__customStringBackAltText"].ToString();
			}
			if (null != mLink)
			{
				// The home link is filled in on every request, postbacks included, whether or not
				// a back link exists.
				mLink.NavigateUrl = UrlManagement.NavigationPageUrl(mPage);
				mLink.AlternateText = mPage.Session["__customStringPortalHomeAltText"].ToString();
				mLink.BreakAfter = false;
				if (bIsSafari || bIsAndroid || bIsBB9500) 
				{
					mLink.ImageUrl = "../ABook/images/ico_Home_ipho.gif";
				}
				else 
				{
					mLink.ImageUrl = "../ABook/images/ico_Home.gif";
				}

            }
		}

        /// <summary>
        /// Each section link found gets its icon, alt text, target and BreakAfter false, which
        /// keeps the icons on one line, and its spacer label is shown. Address book, opportunities,
        /// cases and company library each also need the matching read right. The calendar needs no
        /// right and has no spacer.
        /// </summary>
        private static void setOtherLinksUrl(MobilePage mPage, System.Web.UI.Control control)
        {
            // The current user must be available, since its Rights are read for each section link
            // found.
            Valraria.Data.User currentUser = SessionManagement.CurrentUser(mPage);

            Label ABaddressSpace = getLabelControl(control, __AB_SPACE_LABEL);
            Image ABLink = getLinkControl(control, __MAIN_AB_LINK_CONTROL);

            bool bIsSafari = Convert.ToBoolean(mPage.Session["__IsSafari__"]);
            bool bIsAndroid = Convert.ToBoolean(mPage.Session["__IsAndroid__"]);
            bool bIsBB9500 = Convert.ToBoolean(mPage.Session["__IsBB9500__"]);

            if ((null != ABLink) && currentUser.Rights.AbEntryRead.Value)
            {
                ABaddressSpace.Visible = true;
                if (bIsSafari || bIsAndroid || bIsBB9500)
                {
                    ABLink.ImageUrl = "../ABook/images/ico_AB_ipho.gif";
                }
                else
                {
                    ABLink.ImageUrl = "../ABook/images/ico_AB.gif";
                }
                ABLink.AlternateText = mPage.Page.Session["__customStringABookAltText"].ToString();
                ABLink.NavigateUrl = "../ABook/Default.aspx";
                ABLink.BreakAfter = false;
            }

            Label OppSpace = getLabelControl(control, __OPP_SPACE_LABEL);
            Image OppLink = getLinkControl(control, __MAIN_OPP_LINK_CONTROL);
            if ((null != OppLink) && currentUser.Rights.OpportunityRead.Value)
            {
                OppSpace.Visible = true;
                if (bIsSafari || bIsAndroid || bIsBB9500)
                {
                    OppLink.ImageUrl = "../ABook/images/ico_Opp_ipho.gif";
                }
                else
                {
                    OppLink.ImageUrl = "../ABook/images/ico_Opp.gif";
                }
                OppLink.AlternateText = mPage.Page.Session["__customOppAltText"].ToString();
                OppLink.NavigateUrl = "../Opportunities/Default.aspx";
                OppLink.BreakAfter = false;
            }

            Label CSCasesSpace = getLabelControl(control, __CSCASES_SPACE_LABEL);
            Image CSCasesLink = getLinkControl(control, __MAIN_CSCASES_LINK_CONTROL);
            if ((null != CSCasesLink) && currentUser.Rights.CustomerServiceRead.Value)
            {
                CSCasesSpace.Visible = true;
                if (bIsSafari || bIsAndroid || bIsBB9500)
                {
                    CSCasesLink.ImageUrl = "../ABook/images/ico_Cscases_ipho.gif";
                }
                else
                {
                    CSCasesLink.ImageUrl = "../ABook/images/ico_Cscases.gif";
                }
                CSCasesLink.AlternateText = mPage.Page.Session["__customCSCasesAltText"].ToString();
                CSCasesLink.NavigateUrl = "../CSCases/Default.aspx";
                CSCasesLink.BreakAfter = false;
            }

            Image CalLink = getLinkControl(control, __MAIN_CAL_LINK_CONTROL);
            if (null != CalLink)
            {
                if (bIsSafari || bIsAndroid || bIsBB9500)
                {
                    CalLink.ImageUrl = "../ABook/images/ico_Calendar_ipho.gif";
                }
                else
                {
                    CalLink.ImageUrl = "../ABook/images/ico_Calendar.gif";
                }
                CalLink.AlternateText = mPage.Page.Session["__customStringCalAltText"].ToString();
                CalLink.NavigateUrl = "../Calendar/Default.aspx";
                CalLink.BreakAfter = false;
            }

            // Company Library
            Label CLibrarySpace = getLabelControl(control, __CLIBRARY_SPACE_LABEL);
            Image CLibraryLink = getLinkControl(control, __MAIN_CLIBRARY_LINK_CONTROL);
            if ((null != CLibraryLink) && currentUser.Rights.CompanyLibraryRead.Value)
            {
                CLibrarySpace.Visible = true;
                if (bIsSafari || bIsAndroid || bIsBB9500)
                {
                    CLibraryLink.ImageUrl = "../ABook/images/ico_CLibrary_ipho.gif";
                }
                else
                {
                    CLibraryLink.ImageUrl = "../ABook/images/ico_CLibrary.gif";
                }
                CLibraryLink.AlternateText = mPage.Page.Session["__customCLibraryAltText"].ToString();
                CLibraryLink.NavigateUrl = "../CompanyLibrary/Default.aspx";
                CLibraryLink.BreakAfter = false;
            }

            // Dashboards
            Label dashboardsSpace = getLabelControl(control, __DASHBOARDS_SPACE_LABEL);
            Image dashboardsLink = getLinkControl(control, __MAIN_DASHBOARDS_LINK_CONTROL);
            // Dashboards need the session-level check and, when a current database name is known,
            // a passing GlobalAccess.IsDashboardEnabled for that database too.
            bool bIsDashboardsAvailable = SessionManagement.IsDashboardsSectionAvailable(mPage);
            string sCurrentDbAlias = SessionManagement.ABMaster(mPage).GetCurrentSqlDatabaseName();
            if (sCurrentDbAlias != null && bIsDashboardsAvailable)
            {
                Valraria.Data.GlobalAccess GA = new Valraria.Data.GlobalAccess();
                bIsDashboardsAvailable = GA.IsDashboardEnabled(sCurrentDbAlias);
            }
            if ((null != dashboardsLink) && bIsDashboardsAvailable)
            {
                dashboardsSpace.Visible = true;
                if (bIsSafari || bIsAndroid || bIsBB9500)
                {
                    dashboardsLink.ImageUrl = "../ABook/images/ico_Dashboards_ipho.gif";
                }
                else
                {
                    dashboardsLink.ImageUrl = "../ABook/images/ico_Dashboards.gif";
                }
                dashboardsLink.AlternateText = mPage.Page.Session["__customDashboardsAltText"].ToString();
                dashboardsLink.NavigateUrl = "../Dashboards/Default.aspx";
                dashboardsLink.BreakAfter = false;
            }

        }

	}
}
