using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using Valraria.Data;
using RenvaZa;

namespace Valraria.Web.UI
{
    /// <summary>
    /// Base page of the portals' content pages (address book, cases, opportunities, …): the data
    /// page's session login, the header's top menus, the page's search string in the session, the
    /// key manager, the status line, and the post backs the menus, the personalize dialog and the
    /// side panels send.
    /// A menu command posts the hidden field __MAXMENUCMD (the script function maxMenuCommand(id)
    /// sets it and submits the form) and raises MenuPostBack(id); the id __PERSONALIZE raises
    /// PersonalizePostBack; a side panel's command posts the hidden field Command (with
    /// Parameter1…Parameter4) and raises PanelPostBack.
    /// </summary>
    public partial class MaxPage : Valraria.Web.MaxData
    {
        public delegate void MenuPostBackEventHandler(string menuId);
        public delegate void PersonalizePostBackEventHandler();
        public delegate void PanelPostBackEventHandler();

        public event MenuPostBackEventHandler MenuPostBack;
        public event PersonalizePostBackEventHandler PersonalizePostBack;
        public event PanelPostBackEventHandler PanelPostBack;

        public const string MenuCommandField = "__MAXMENUCMD";
        public const string PersonalizeCommand = "__PERSONALIZE";

        private ArrayList m_TopMenus = new ArrayList();
        private KeyManager m_KeyManager;
        private readonly ArrayList m_DisabledMenus = new ArrayList();
        private readonly ArrayList m_EnabledMenus = new ArrayList();
        private readonly ArrayList m_CustomMenuItems = new ArrayList();

        /// <summary>The text of the status line (the pages register it as the hidden field StatusLineText).</summary>
        public string StatusLine = "";

        /// <summary>A message shown to the user once the page has loaded.</summary>
        public string ErrorMessage = "";

        /// <summary>Script run once the page has loaded.</summary>
        public string LastJavascript = "";

        /// <summary>The name of the page's section, shown in the shortcuts.</summary>
        public string pageSectionName = "";

        /// <summary>How long the page's last database read took.</summary>
        public int DEBUG_DBReadTimeInMilliseconds;

        /// <summary>The data is read from the database, not from a cache, on this request.</summary>
        public bool ForceReadFlag;

        /// <summary>The list is cleared (GetSearchString gives the clearing search) on this request.</summary>
        public bool DoClearList;

        /// <summary>A list search is kept as the list of its keys after the read (see ResetSearchString).</summary>
        public bool DoResetSearchString;

        /// <summary>Menu commands to disable on this request.</summary>
        public ArrayList MenusToDisable;

        /// <summary>The menus of the page header, in order.</summary>
        public ArrayList TopMenus
        {
            get { return m_TopMenus; }
        }

        public void AddMenu(TopMenu menu)
        {
            m_TopMenus.Add(menu);
        }

        /// <summary>The name the page's grid preferences are kept under: the page's own class.</summary>
        public string PageID
        {
            get
            {
                Type type = GetType();
                while (type.BaseType != null && type.Namespace != null && type.Namespace.StartsWith("ASP"))
                    type = type.BaseType;
                return type.Name;
            }
        }

        /// <summary>The current record of each area of the portal.</summary>
        protected KeyManager KeyManager
        {
            get
            {
                if (m_KeyManager == null)
                    m_KeyManager = new MaxPageKeyManager(this);
                return m_KeyManager;
            }
        }

        /// <summary>
        /// The session name of this page's search string, where the search dialogs put the search
        /// for the page: _ab_searchstring (address book), _cs_searchstring (cases),
        /// _opp_searchstring (opportunities), _kb_searchstring (knowledge base), _hot_searchstring
        /// (hotlist: the page keeps its rows' keys in _hotlist_searchstring), else
        /// _&lt;page&gt;_searchstring.
        /// </summary>
        public string SearchStringSessionID
        {
            get
            {
                string page = PageID.ToLower();
                switch (page)
                {
                    case "addressbook": page = "ab"; break;
                    case "cscases": page = "cs"; break;
                    case "opportunities": page = "opp"; break;
                    case "kbase": page = "kb"; break;
                    case "hotlist": page = "hot"; break;
                }
                return "_" + page + "_searchstring";
            }
        }

        /// <summary>The search that gives an empty list; pages override it.</summary>
        protected virtual string ClearingSearchString()
        {
            return "";
        }

        /// <summary>The page's search string: the clearing search when the list is cleared, else the stored one.</summary>
        protected string GetSearchString()
        {
            if (DoClearList)
                return HandleClearView(Session[SearchStringSessionID] as string);
            return Session[SearchStringSessionID] as string ?? "";
        }

        /// <summary>When the list is to be cleared, stores and returns the clearing search; else returns the search given.</summary>
        protected string HandleClearView(string searchString)
        {
            if (!DoClearList)
                return searchString;
            string clearing = ClearingSearchString() ?? "";
            Session[SearchStringSessionID] = clearing;
            return clearing;
        }

        /// <summary>
        /// Whether the search is the one this page read last; the search is remembered for the next
        /// comparison either way.
        /// </summary>
        protected bool CompareSearchString(string searchString)
        {
            string name = SearchStringSessionID + "_read";
            bool same = (Session[name] as string) == (searchString ?? "");
            Session[name] = searchString ?? "";
            return same;
        }

        /// <summary>
        /// After a read: a LIST(…) search stored for the page is kept as LIST(key,key,…), its keys
        /// unquoted, so later reads keep to those records and the list's readers
        /// (SessionVars.GetArrayListOfAddressBookKeys, …) get its keys.
        /// </summary>
        protected void ResetSearchString(DataTable table)
        {
            string search = Session[SearchStringSessionID] as string;
            if (!DoResetSearchString || search == null)
                return;
            int start = search.IndexOf("LIST(");
            if (start < 0 || (start > 0 && search[start - 1] == 'F')) // a favourite list (FLIST) stays as it is
                return;
            int open = search.IndexOf('(', start) + 1;
            int close = search.IndexOf(')', open);
            if (close < 0)
                return;
            string[] keys = search.Substring(open, close - open).Replace(" ", "").Replace("\"", "").Split(',');
            Session[SearchStringSessionID] = "LIST(" + string.Join(",", keys) + ")";
        }

        /// <summary>
        /// Makes current, in the grid, the record newly added (the session's newlyAddedEntryKey,
        /// used once) or else the area's current record, and keeps the area's key to the grid's.
        /// </summary>
        protected void HiliteEntry(DataTable table, MaxGridBase grid, int area)
        {
            string key = Session[SessionVars.NewlyAddedEntryKey] as string;
            if (!string.IsNullOrEmpty(key))
                Session.Remove(SessionVars.NewlyAddedEntryKey);
            else
                key = KeyManager.GetKey(area);
            if (string.IsNullOrEmpty(key))
                key = grid.CurrentKey;
            grid.HiliteGridEntry(table, key);
            KeyManager.Update(area, grid.CurrentKey);
        }

        /// <summary>Greys out a menu command (an element of the page's menu lists) and stops it from running.</summary>
        public void DisableMenuCommand(string commandId)
        {
            if (string.IsNullOrEmpty(commandId))
                return;
            m_EnabledMenus.Remove(commandId);
            if (!m_DisabledMenus.Contains(commandId))
                m_DisabledMenus.Add(commandId);
            Control control = FindControl(commandId);
            if (control is HtmlControl)
                ((HtmlControl)control).Attributes["disabled"] = "disabled";
            else if (control is WebControl)
                ((WebControl)control).Enabled = false;
        }

        public void EnableMenuCommand(string commandId)
        {
            if (string.IsNullOrEmpty(commandId))
                return;
            m_DisabledMenus.Remove(commandId);
            if (!m_EnabledMenus.Contains(commandId))
                m_EnabledMenus.Add(commandId);
            Control control = FindControl(commandId);
            if (control is HtmlControl)
                ((HtmlControl)control).Attributes.Remove("disabled");
            else if (control is WebControl)
                ((WebControl)control).Enabled = true;
        }

        /// <summary>
        /// Adds a command to a menu list of the page that opens a dialog (url, width, height); the
        /// last two arguments are the dialog's extra features and the script run when it closes.
        /// </summary>
        public void AddCustomMenuItem(string menuListId, string commandId, string text, string url, string width, string height, string features, string onClose)
        {
            m_CustomMenuItems.Add(new string[] { menuListId, commandId, text, url, width, height, features ?? "", onClose ?? "" });
        }

        /// <summary>
        /// Adds to a menu list the custom actions of the portal's config/CustomActions.xml
        /// (&lt;Action id text url width height/&gt; elements); without the file there are none.
        /// </summary>
        protected void LoadCustomActions(string menuListId)
        {
            foreach (string[] action in ReadCustomActions(this))
                AddCustomMenuItem(menuListId, action[0], action[1], action[2], action[3], action[4], "", "");
        }

        private static ArrayList ReadCustomActions(Page page)
        {
            ArrayList actions = new ArrayList();
            string path = Path.Combine(page.Request.PhysicalApplicationPath, "config/CustomActions.xml");
            if (!File.Exists(path))
                return actions;
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement action in doc.GetElementsByTagName("Action"))
                actions.Add(new string[] { "CUSTOM_" + action.GetAttribute("id"), action.GetAttribute("text"), action.GetAttribute("url"),
                    action.GetAttribute("width"), action.GetAttribute("height") });
            return actions;
        }

        /// <summary>The custom actions added to a menu list of a page that is no MaxPage (a dialog's action menu).</summary>
        internal static void LoadCustomActionsInto(Page page, string menuListId)
        {
            System.Text.StringBuilder script = new System.Text.StringBuilder();
            foreach (string[] action in ReadCustomActions(page))
                script.AppendFormat("(function() {{ var l = document.getElementById('{0}'); if (!l) return; var d = document.createElement('div'); d.id = '{1}'; d.className = 'ddmenucmd';"
                    + " d.appendChild(document.createTextNode('{2}')); d.onclick = function() {{ window.open('{3}', '{1}', 'width={4},height={5},resizable=yes'); }}; l.appendChild(d); }})();\n",
                    Js(menuListId), Js(action[0]), Js(action[1]), Js(action[2]), Js(action[3]), Js(action[4]));
            if (script.Length > 0)
                page.ClientScript.RegisterStartupScript(typeof(MaxPage), "CustomActions_" + menuListId, script.ToString(), true);
        }

        /// <summary>
        /// A content page needs the session's login: without the address book master or the login
        /// string the session has expired (SessionExpiredException), before the page reads anything.
        /// </summary>
        protected override void OnPreInit(EventArgs e)
        {
            OpenDB();
            base.OnPreInit(e);
        }

        protected override void OnLoadComplete(EventArgs e)
        {
            base.OnLoadComplete(e);
            if (!IsPostBack)
                return;
            string menu = Request.Form[MenuCommandField];
            if (!string.IsNullOrEmpty(menu))
            {
                if (menu == PersonalizeCommand)
                {
                    if (PersonalizePostBack != null)
                        PersonalizePostBack();
                }
                else if (MenuPostBack != null)
                    MenuPostBack(menu);
            }
            if (!string.IsNullOrEmpty(Request.Form["Command"]) && PanelPostBack != null)
                PanelPostBack();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScript.RegisterHiddenField(MenuCommandField, "");
            ClientScript.RegisterHiddenField("Command", "");
            for (int i = 1; i <= 4; i++)
                ClientScript.RegisterHiddenField("Parameter" + i, "");
            ClientScript.RegisterClientScriptBlock(typeof(MaxPage), "MaxPage",
                "function maxMenuCommand(id) { var f = document.forms[0]; f." + MenuCommandField + ".value = id; f.submit(); }\n" +
                "function maxPanelCommand(command, p1, p2, p3, p4) { var f = document.forms[0]; f.Command.value = command;" +
                " f.Parameter1.value = p1 || ''; f.Parameter2.value = p2 || ''; f.Parameter3.value = p3 || ''; f.Parameter4.value = p4 || ''; f.submit(); }\n" +
                "function maxSetMenuCommandState(id, enabled) { var e = document.getElementById(id); if (!e) return;" +
                " if (enabled) { e.removeAttribute('disabled'); e.className = e.className.replace(' ddmenucmd_disabled', ''); }" +
                " else { e.setAttribute('disabled', 'disabled'); if (e.className.indexOf('ddmenucmd_disabled') < 0) e.className += ' ddmenucmd_disabled'; } }\n" +
                "function maxAddMenuItem(listId, id, text, url, width, height) { var l = document.getElementById(listId); if (!l) return;" +
                " var d = document.createElement('div'); d.id = id; d.className = 'ddmenucmd'; d.appendChild(document.createTextNode(text));" +
                " d.onclick = function() { window.open(url, id, 'width=' + width + ',height=' + height + ',resizable=yes'); }; l.appendChild(d); }\n", true);

            System.Text.StringBuilder startup = new System.Text.StringBuilder();
            foreach (string[] item in m_CustomMenuItems)
                startup.AppendFormat("maxAddMenuItem('{0}', '{1}', '{2}', '{3}', '{4}', '{5}');\n", Js(item[0]), Js(item[1]), Js(item[2]), Js(CustomMenuItemUrl(item[3])), Js(item[4]), Js(item[5]));
            foreach (string id in m_DisabledMenus)
                startup.AppendFormat("maxSetMenuCommandState('{0}', false);\n", Js(id));
            foreach (string id in m_EnabledMenus)
                startup.AppendFormat("maxSetMenuCommandState('{0}', true);\n", Js(id));
            if (!string.IsNullOrEmpty(ErrorMessage))
                startup.AppendFormat("alert('{0}');\n", Js(ErrorMessage));
            if (!string.IsNullOrEmpty(LastJavascript))
                startup.Append(LastJavascript).Append("\n");
            if (startup.Length > 0)
                ClientScript.RegisterStartupScript(typeof(MaxPage), "MaxPageStartup", startup.ToString(), true);
        }

        /// <summary>The address a custom menu item opens, as the page's script reaches it.</summary>
        protected virtual string CustomMenuItemUrl(string url)
        {
            return url;
        }

        private static string Js(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
        }
    }

    /// <summary>Base page of the External portal's content pages; its string manager is m_StrMgr.</summary>
    public partial class MaxPageExternal : MaxPage
    {
        protected StrResourceMgr m_StrMgr;

        protected override void OnInit(EventArgs e)
        {
            m_StrMgr = Session[SessionVars.StringResourceMgr] as StrResourceMgr;
            base.OnInit(e);
        }

        /// <summary>The portal's custom menu items name their dialog from a folder of Dialogs/ ("../CSCases/CaseWizard.aspx").</summary>
        protected override string CustomMenuItemUrl(string url)
        {
            return url.StartsWith("../") ? "../Dialogs/" + url.Substring(3) : url;
        }
    }

    /// <summary>
    /// Base of the portal headers: a user control that tells whether one of its side panels
    /// handled this request's post back (PanelPostBackResult).
    /// </summary>
    public partial class MaxControl : UserControl
    {
        public bool PanelPostBackResult;
    }
}
