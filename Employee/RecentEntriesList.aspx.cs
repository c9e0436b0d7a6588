/*
 * Shows the user's recently used address-book entries and favorite lists as a table of links, and
 * turns a clicked link into a search string kept in session. On a first (non-postback) load,
 * Page_Load takes each list from a session cache or reads it fresh from the AddressBookMaster held
 * in session. It then stores both lists back with their refresh flags set to false and passes them
 * to DisplayList. Every link points back to this page with a selectedkey query value; on that
 * request Page_Load decodes the key, AddKeyToSearchString merges it into "_ab_searchstring", and a
 * retrieverecent() script call is emitted. Entries travel between the readers, the session cache
 * and DisplayList as three-item ArrayLists of type, name and key.
 */
namespace Valraria.Employee {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.Profile;
    using System.Collections;
    using System.Text;
    using Valraria.Data;

    /// <summary>
    /// Marked with IRequiresSessionState because every method here reads or writes session values.
    /// </summary>
    public class RecentEntriesList : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected System.Web.UI.WebControls.PlaceHolder phRecentEntriesList;
        protected System.Web.UI.HtmlControls.HtmlForm frmRecentEntries;
        /// <summary>
        /// The cast throws InvalidCastException if the request's profile is not a DefaultProfile.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Builds the new "_ab_searchstring" from the key. A favorite-list key replaces any
        /// previous string with FLIST("key"). Any other key is put at the front of an existing
        /// List(...) string, or starts a new List(key).
        /// </summary>
        public void AddKeyToSearchString(string sKey) {
            System.Text.StringBuilder oBuilder = new System.Text.StringBuilder();
            Valraria.Data.MxKey oKey = new Valraria.Data.MxKey(sKey);

            if (oKey.IsForObject("FavoriteList")) {
                oBuilder.Append("FLIST(\"");
                oBuilder.Append(sKey);
                oBuilder.Append("\")");
            }
            else {
                string searchString = "";
                if (Session["_ab_searchstring"] != null) {
                    searchString = Session["_ab_searchstring"].ToString();
                }
                // The prefix test ignores case, but rebuilt strings always start with "List(". A
                // string of 7 characters or fewer, such as "List(A)", counts as no list and is
                // replaced by List(key).
                if (searchString.ToUpper().StartsWith("LIST(") && (searchString.Length > 7)) {
					// is there already a list on the go for this search
                    if (0 > searchString.IndexOf(sKey)) {
                        oBuilder.Append("List(");
                        oBuilder.Append(sKey);
                        oBuilder.Append(",");
                        // Substring(5) drops only "List(" and keeps the old closing bracket. For
                        // example, "List(A,B)" plus key C gives "List(C," + "A,B)" =
                        // "List(C,A,B)".
                        oBuilder.Append(searchString.Substring(5));
                    }
                    else {
                        oBuilder.Append(searchString);
                    }
                }
                else {
                    oBuilder.Append("List(");
                    oBuilder.Append(sKey);
                    oBuilder.Append(")");
                }
            }
            // Every branch reaches these lines, so the added key is always recorded under both
            // entry names.
            Session["_ab_searchstring"] = oBuilder.ToString();
            Session["__RecentEntryAdded"] = sKey;
            Session["newlyAddedEntryKey"] = sKey;
		}

        protected void Page_Load(object sender, EventArgs e) {
            try {
                // Without a portal root name, only the retrieverecent() script is emitted and no
                // table is built.
                if (Session["PortalRootName"] == null) {
                    this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("retrieverecent()")));
                    return;
                } 
                // give the parent page the selected key for recent entries
                if (Request.QueryString["selectedkey"] != null) {
                    // This reverses the encoding used in DisplayList. A literal '+' in a key is
                    // sent as "&plus;" so it survives URL decoding. Any '+' that still decodes to
                    // a space is turned back into '+'.
                    string selectedKey = Server.UrlDecode(Request.QueryString["selectedkey"].ToString()).Replace("&plus;", "+").Replace(" ", "+");
                    // No return follows, so on a first load the table below is still drawn after
                    // the key is added.
                    AddKeyToSearchString(selectedKey);
                    this.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("retrieverecent()")));
                }
                if (!IsPostBack) {
                    
                    Images.SetPortalFolderName(Session["PortalRootName"].ToString());

                    // retrieve recent list set to fresh data or old stored data
                    ArrayList recentAbEntries = null;
                    ArrayList recentFavoriteLists = null;
                    bool recentAbEntriesDataRefresh = true;
                    // The flags are stored as strings, and a missing flag defaults to true, which
                    // forces a fresh read. Text that bool.Parse cannot read throws
                    // FormatException, which the catch below logs.
                    object o1 = Session["recentAbEntriesRefresh"];
                    if (o1 != null) {
                        recentAbEntriesDataRefresh = bool.Parse(o1.ToString());
                    }
                    bool recentFavoriteListsDataRefresh = true;
                    object o2 = Session["recentFavoriteListsRefresh"];
                    if (o2 != null) {
                        recentFavoriteListsDataRefresh = bool.Parse(o2.ToString());
                    }

                    // Cached data is used only when the flag is false and the data is actually
                    // present.
                    if (! recentAbEntriesDataRefresh && Session["recentAbEntriesData"] != null) {
                        recentAbEntries = (ArrayList)Session["recentAbEntriesData"];
                    }
                    else {
                        recentAbEntries = ReadRecentEntries();
                    }
                    if (!recentFavoriteListsDataRefresh && Session["recentFavoriteListsData"] != null) {
                        recentFavoriteLists = (ArrayList)Session["recentFavoriteListsData"];
                    }
                    else {
                        recentFavoriteLists = ReadRecentFavoriteLists();
                    }
                    
                    // store as data, favoriteList data and flags as false
                    Session["recentAbEntriesRefresh"] = Boolean.FalseString;
                    Session["recentAbEntriesData"] = recentAbEntries;
                    Session["recentFavoriteListsRefresh"] = Boolean.FalseString;
                    Session["recentFavoriteListsData"] = recentFavoriteLists;
                    DisplayList(recentAbEntries, recentFavoriteLists);
                }
            }
            catch (System.Exception ex) {
                // Exceptions are logged and swallowed, so the page renders with whatever controls
                // were added before the failure.
                SessionVars.LogError("RecentEntriesList page_load failed",ex);
            }
        }

        /// <summary>
        /// Returns an empty list when no AddressBookMaster is in session. Each item holds the
        /// entry's runtime type name, its full name and its key. "Lead" is appended to the type
        /// name for leads, and DisplayList later strips it back out.
        /// </summary>
        private ArrayList ReadRecentEntries() {
            ArrayList recentAbEntries = new ArrayList();
            AddressBookMaster oAbMaster = Session["maxAb"] as AddressBookMaster;
            if (oAbMaster != null) {
                AbEntryAccess oAbReader = oAbMaster.CreateAbEntryAccess(Session["loginString"] as string);
                AbEntryList oAbList = oAbReader.ReadRecentEntryList();

                foreach (AbEntry oAb in oAbList) {
                    ArrayList thisAb = new ArrayList();
                    String typeString = oAb.GetType().ToString();
                    if (MaxData.isLead(oAb)) {
                        typeString += "Lead";
                    }
                    thisAb.Add(typeString);
                    thisAb.Add(oAb.FullName.Value.ToString());
                    thisAb.Add(oAb.Key.ToString());
                    recentAbEntries.Add(thisAb);
                }
            }
            return recentAbEntries;
        }

        /// <summary>
        /// Works like ReadRecentEntries, except that the type slot is the fixed text
        /// "FavoriteList", which DisplayList does not use for these rows.
        /// </summary>
        private ArrayList ReadRecentFavoriteLists() {
            ArrayList recentFavoriteLists = new ArrayList();
            AddressBookMaster oAbMaster = Session["maxAb"] as AddressBookMaster;
            if (oAbMaster != null) {
                FavoriteListAccess oFavoriteListReader = oAbMaster.CreateFavoriteListAccess(Session["loginString"] as string);
                FavoriteListList oFavoriteList = oFavoriteListReader.ReadRecentEntryList();

                foreach (FavoriteList oList in oFavoriteList) {
                    ArrayList thisList = new ArrayList();
                    thisList.Add("FavoriteList");
                    thisList.Add(oList.Name.Value.ToString());
                    thisList.Add(oList.Key.ToString());
                    recentFavoriteLists.Add(thisList);
                }
            }
            return recentFavoriteLists;
        }

        /// <summary>
        /// Clears the placeholder and writes one table row per item that yields a non-empty key:
        /// address-book entries first, then favorite lists.
        /// </summary>
        private void DisplayList(ArrayList oList, ArrayList oFavoriteListList) {
            phRecentEntriesList.Controls.Clear();
            phRecentEntriesList.Controls.Add(new LiteralControl("<table width=\"100%\">"));

            foreach (ArrayList oEntry in oList) {
                string recType = "";
                string recName = "";
                string recKey = "";
                // Each value fills the first slot that is still empty, so an empty value does not
                // use up a slot. For example, ["T", "", "K"] gives type "T", then name "" and then
                // name "K", so the key stays empty and the row is skipped.
                foreach (string sValue in oEntry) {
                    if (recType.Length == 0) {
                        recType = sValue;
                    }
                    else if (recName.Length == 0) {
                        recName = sValue;
                    }
                    else if (recKey.Length == 0) {
                        recKey = sValue;
                    }
                }
                if (0 < recKey.Length) {
                    // The icon lookup gets the type without "Lead", plus a flag that is true when
                    // "Lead" was present.
                    String entryIcon = "<td class=resEntry_icon>" + MaxData.getImageTagByType(recType.Replace("Lead", ""), -1 < recType.IndexOf("Lead")) + "</td>";
                    // A '+' in the key becomes "&plus;" before URL-encoding, and Page_Load
                    // reverses this. The name is HTML-encoded before it goes into the link text.
                    String entryLink = "<td class=resEntry_link><a href=RecentEntriesList.aspx?selectedkey=" + Server.UrlEncode(recKey.Replace("+", "&plus;")) + " class=recententrieslink>" + Server.HtmlEncode(recName) + "</a></td>";
                    Literal oLiteral = new Literal();
                    oLiteral.Text = "<tr>" + entryIcon + entryLink + "</tr>";
                    phRecentEntriesList.Controls.Add(oLiteral);
                }
            }
            foreach (ArrayList oEntry in oFavoriteListList) {
                string recType = "";
                string recName = "";
                string recKey = "";
                foreach (string sValue in oEntry) {
                    if (recType.Length == 0) {
                        recType = sValue;
                    }
                    else if (recName.Length == 0) {
                        recName = sValue;
                    }
                    else if (recKey.Length == 0) {
                        recKey = sValue;
                    }
                }
                if (0 < recKey.Length) {
                    // Favorite lists get a text label instead of an image.
                    String entryIcon = "<td class=resEntry_icon>List:</td>";
                    String entryLink = "<td class=resEntry_link><a href=RecentEntriesList.aspx?selectedkey=" + Server.UrlEncode(recKey.Replace("+", "&plus;")) + " class=recententrieslink>" + Server.HtmlEncode(recName) + "</a></td>";
                    Literal oLiteral = new Literal();
                    oLiteral.Text = "<tr>" + entryIcon + entryLink + "</tr>";
                    phRecentEntriesList.Controls.Add(oLiteral);
                }
            }

            // Closes the table opened at the start, after both loops.
            phRecentEntriesList.Controls.Add(new LiteralControl("</table>"));
        }

        /// <summary>
        /// InitializeComponent has an empty body, so this override in effect only calls
        /// base.OnInit.
        /// </summary>
        override protected void OnInit(EventArgs e) {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent() {
        }
        
    }

}
