/*
 * Shows the signed-in user's announcements one at a time, picked from a drop-down list or stepped
 * through with previous and next buttons. Page_Load checks the login, builds a search from the
 * portal context and the user's interests, then reads, sorts and binds the matching news items to
 * the list. DisplayAnnouncement picks the index and LoadAnnouncement renders that item into a
 * table cell. The show-all filter and the selected item's key are kept in session across requests.
 * OnInit must load the string manager before Page_Load uses it, and CanContinue, once cleared,
 * stops later handlers from rendering.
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
using Valraria.External;
using Valraria.Data;
using System.Configuration;

namespace Valraria.External.Content.MyWorkDay
{
	public class mwdAnnouncements : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		protected System.Web.UI.WebControls.Label lblNews;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.ImageButton PrevAnnouncement;
		protected System.Web.UI.WebControls.ImageButton NextAnnouncement;
		protected System.Web.UI.WebControls.DropDownList AnnouncementList;
		protected System.Web.UI.WebControls.CheckBox ckShowAll;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableCell annText;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Created in Page_Load after the login check and used again by LoadAnnouncement, so it is
		/// unset if that check failed.
		/// </summary>
		private Valraria.Data.NewsItemAccess newsAccess;
		private string LoginString;
		private RenvaZa.StrResourceMgr m_StrMgr;	// handles the string resources
		/// <summary>
		/// Cleared when the session check or the news query fails; DisplayAnnouncement then does
		/// nothing, so button and list handlers that run after Page_Load cannot render on a broken
		/// page.
		/// </summary>
		private bool CanContinue = true;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// set up the strings
			this.pageTitle.InnerText = Resources.Internal.GEN_MAX_EXTERNAL_PORTAL + ": " + m_StrMgr.GetString (-1, "GEN_TITLE_ANNO_PRINT");
			this.lblNews.Text = m_StrMgr.GetString(-1, "GEN_TITLE_NEWS");
			this.ckShowAll.Text = m_StrMgr.GetString(-1, "GEN_NEWS_SHOW_ALL");

			try
			{
				// Check login
				LoginString = UserAccess.CheckLogin(this);

				Valraria.Data.AddressBookMaster ourAbInfo  = (Valraria.Data.AddressBookMaster) Session["maxAb"];
				newsAccess = ourAbInfo.CreateNewsItemAccess(LoginString);
			}
			catch 
			{
				// Replaces the whole page with the session-expired message and a script that
				// closes a popup and reloads its opener, or else reloads the top window.
				this.Controls.Clear();
                this.Controls.Add(new LiteralControl("<center><br><span class=toolbar_text>" + 
                    ((RenvaZa.StrResourceMgr)Session["StringResourceManager"]).GetString (-1, "MSG_SessionExpired") + ". </span><br><br>" +
                    SessionVars.ScriptEnclose ("if ( typeof(window.opener)!='undefined' ) {window.close();window.opener.location.reload(true);} else top.window.location.reload(true);")));

                CanContinue = false;	// Stop further processing on this suspect page
                return;
			}

			// now, get the Show all filter status
			bool bShowAll = false;
			if (!IsPostBack)
			{
				try
				{
					// A missing or unparseable session value throws, which falls through to the
					// configured default.
					bShowAll = bool.Parse(Session["newsShowAllFilter"].ToString());
				}
				catch (Exception)
				{
					string strShowAllDefault = "";
					try
					{
						strShowAllDefault = ConfigurationSettings.AppSettings["NewsSectionShowAllDefault"].ToString();
					}
					catch (Exception)
					{
						strShowAllDefault = "FALSE";
					}
					// The match ignores case, so any casing of "true" turns the filter on; a
					// missing setting counts as false.
					bShowAll = (0 == strShowAllDefault.ToUpper().CompareTo("TRUE"));
					Session["newsShowAllFilter"] = bShowAll;
				}
				ckShowAll.Checked = bShowAll;
			}
			else
			{
				bShowAll = ckShowAll.Checked;
				Session["newsShowAllFilter"] = bShowAll;
				try
				{
					// Stores the key posted back from the list so the item can be reselected after
					// the list is rebuilt below.
					Session["newsCurrentItem"] = AnnouncementList.SelectedValue;
				}
				catch (Exception) {}
			}

			try
			{
				// For example, with show-all on and a context of X, the result is
				// AND(NEQ(Importance, 0),EQ(UserContext,"X")).
				string strQuery = "AND(NEQ(Importance, 0),EQ(UserContext,\"<xxxcontext>\")<xxxinterests>)";
				strQuery = strQuery.Replace("<xxxcontext>", ExternalSessionManagement.GetPortalExtendedContext(this));
				string strInterests = ExternalSessionManagement.GetInterestsValue(this);
				if (bShowAll)
				{
					strQuery = strQuery.Replace("<xxxinterests>", "");
				}
				else if (strInterests.Length > 0)
				{
					strQuery = strQuery.Replace("<xxxinterests>", ", EQ(KeyWords,\"" + strInterests + "\")");
				}
				else
				{
					// With no interests and show-all off, this clause replaces the keyword filter.
					strQuery = strQuery.Replace("<xxxinterests>", ", EQ(Importance,-7)");
				}
				NewsItemList objNewsItemList = newsAccess.ReadList(strQuery, 0);
				
				// sort them
				ArrayList sortedItems = new ArrayList(objNewsItemList);
				// The list is copied into an ArrayList so it can be sorted with the custom
				// comparer before binding.
				sortedItems.Sort(new AnnouncementsComparer());

				ArrayList listItems = new ArrayList();
				for (int i=0; i<sortedItems.Count; i += 1)
				{
					listItems.Add(new ListItem(((NewsItem) sortedItems[i]).Headline.Value, ((NewsItem) sortedItems[i]).Key));
				}

				AnnouncementList.DataTextField = "Text";
				AnnouncementList.DataValueField = "Value";
				AnnouncementList.DataSource = listItems;
				AnnouncementList.DataBind();

				// Determine our current item
				if (AnnouncementList.Items.Count > 0)
				{
					string strCurrentItem = "";
					try 
					{
						strCurrentItem = Session["newsCurrentItem"].ToString();
					}
					catch (Exception) {}

					// Now, search for the item that matches the current item
					for (int i=0; i<AnnouncementList.Items.Count; i += 1)
					{
						ListItem li = AnnouncementList.Items[i];

						// The loop has no break, so if several keys match, the last one is
						// selected; if none match, the selection is left as binding set it.
						if (0 == li.Value.CompareTo(strCurrentItem))
						{
							AnnouncementList.SelectedIndex = i;
						}
					}

					// Event handlers run after Page_Load, so Previous, Next and list changes step
					// from the item selected here.
					DisplayAnnouncement(0);
				}
				else 
				{
					annText.Controls.Add(new LiteralControl("<iframe width='100%' height='100%' frameborder=0 src=Noannouncements.html>"));
				}
			}
			catch
			{
				CanContinue = false;
			}
		}

		private void DisplayAnnouncement(int moveTo)
		{
			if (false == CanContinue)	// Stop further processing on this suspect page
			{
				return;
			}

			// move to the current index (or move back one or ahead one)
			int nextIndex = AnnouncementList.SelectedIndex;
			// Clamps the move to the list bounds: with 5 items and index 4, a move of +1 gives 5,
			// which is out of range, so the index stays at 4.
			if (nextIndex +moveTo<0 || nextIndex+moveTo >= AnnouncementList.Items.Count)
			{
				moveTo =0;
			}

			int current = nextIndex + moveTo;

			AnnouncementList.SelectedIndex = current;
			LoadAnnouncement(AnnouncementList.SelectedValue);
			
		}

		private void LoadAnnouncement (string AnnouncementKey)
		{
			NewsItem objNewsItem = null;

			try 
			{
				// Any failure in the lookup, or an empty result, leaves objNewsItem null and shows
				// the not-found text below.
				NewsItemList objNewsItemList = newsAccess.ReadList(Search.KEY(AnnouncementKey));
				objNewsItem = objNewsItemList.Item(0);
			}
			catch 
			{
			}

			if ( 0 == AnnouncementList.Items.Count )
			{
				annText.Controls.Add(new LiteralControl("<iframe width='100%' height='100%' frameborder=0 src=Noannouncements.html>"));
			}
			else if (null == objNewsItem)
			{
				annText.Text = "The news item was not found. It is possible that it was deleted or removed from the portal.";
			}
			else
			{
				// Builds the item as a bold headline, the release date in italics, the importance
				// stars, the abstract and a link that passes the URL-encoded key to the
				// client-side openNewsItem function.
				annText.Text = this.EncloseFont(objNewsItem.Headline.Value, 3, false, true) + "<br>" + 
							   this.EncloseFont(DateTime.Parse(objNewsItem.ReleaseDate.DateValue).ToLongDateString(), 2, true, false) + "<br>" + 
							   this.ShowStars(objNewsItem.Importance.Value) + "<br>" + 
							   this.EncloseFont(objNewsItem.Abstract.Value, 2, false, false) + "<br><br>"+
							   string.Format("<a href=# onclick='openNewsItem(\"{0}\");' target='_self'>{1}</a>", 
							        Server.UrlEncode(objNewsItem.Key), 
							        this.EncloseFont(m_StrMgr.GetString (-1, "GEN_ANNOUN_FULL_STORY"), 2, false, false));
			}
		}

		/// <summary>
		/// Show star images for importance.
		/// </summary>
		/// <param name="iRating"></param>
		/// <returns>star images stringized as HTML</returns>
		private string ShowStars (int iRating)
		{
			string StarsDisplayed = "";
			// When the portal allows stars, a rating of 3 gives three star images followed by a
			// <br>; a rating of zero or less gives just the <br>. Otherwise the result is empty.
			if (ExternalSessionManagement.OkToIncludeImportanceStarsInPortal (this))
			{
				for (int i=0; i<iRating; i += 1)
				{
					StarsDisplayed += "<img src=\"../../Images/MyWorkDay/Star.gif\" border=\"0\"></img>";
				}
				StarsDisplayed += "<br>";
			}
			return StarsDisplayed;
		}

		private string EncloseFont (string s, int iSize, bool bItalic, bool bBold)
		{
			string result = string.Format("<font face=arial color=black size={0}>", iSize);

			if (bItalic)
			{
				result += "<i>";
			}

			if (bBold)
			{
				result += "<b>";
			}

			// The text is HTML-encoded first, then its CRLF line breaks become <br>, so only those
			// tags survive as markup.
			result += Server.HtmlEncode (s).Replace("\r\n", "<br>");

			if (bItalic)
			{
				result += "</i>";
			}

			if (bBold)
			{
				result += "</b>";
			}

			result += "</font>";
			return result;
		}

		private string ConvertIDToURL(string ID)
		{
			return ID;
		}

		protected override void OnInit(EventArgs e)
		{
			// Loaded here because Page_Load uses m_StrMgr to set the page strings before any other
			// step.
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The handlers are wired before base.OnInit so they are attached before postback
			// events are raised.
			this.PrevAnnouncement.Click += new System.Web.UI.ImageClickEventHandler(this.PrevAnnouncement_Click);
			this.NextAnnouncement.Click += new System.Web.UI.ImageClickEventHandler(this.NextAnnouncement_Click);
			this.AnnouncementList.SelectedIndexChanged += new System.EventHandler(this.AnnouncementList_SelectedIndexChanged);

			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}

		private void PrevAnnouncement_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.DisplayAnnouncement(-1);
		}

		private void NextAnnouncement_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.DisplayAnnouncement(1);		
		}

		private void AnnouncementList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.DisplayAnnouncement(0);
		}
	}
}
