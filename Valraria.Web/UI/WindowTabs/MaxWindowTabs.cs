using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Valraria.Web.UI.WindowTabs
{
    /// <summary>
    /// One tab of a tabbed dialog: its caption and the content control (an .ascx) it shows.
    /// </summary>
    public partial class MaxWindowTab : WebControl
    {
        public MaxWindowTab() : base(HtmlTextWriterTag.Span) { }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ID; }
            set { ViewState["Text"] = value; }
        }

        /// <summary>The content control the tab shows.</summary>
        public string ContentUrl
        {
            get { return (string)ViewState["ContentUrl"] ?? ""; }
            set { ViewState["ContentUrl"] = value; }
        }

        internal bool Selected;

        protected override void Render(HtmlTextWriter writer)
        {
            MaxWindowTabs tabs = Parent as MaxWindowTabs;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, Selected ? "mwintab_on" : "mwintab_off");
            if (!Selected && Enabled && tabs != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(tabs, ID) + "; return false;");
            }
            writer.RenderBeginTag(Selected || !Enabled ? HtmlTextWriterTag.Span : HtmlTextWriterTag.A);
            writer.WriteEncodedText(Text);
            writer.RenderEndTag();
        }
    }

    /// <summary>Whether the user may see the tabs of one group of the dialog tab file.</summary>
    public partial class MaxWindowTabAccessRight
    {
        public MaxWindowTabAccessRight(string group, bool allowed)
        {
            Group = group;
            Allowed = allowed;
        }

        public string Group { get; private set; }
        public bool Allowed { get; private set; }
    }

    /// <summary>
    /// The tab row of a tabbed dialog. LoadFromXML reads the dialog's tabs from the portal's
    /// config/DialogTabs.xml:
    /// &lt;DialogTabs&gt;&lt;Dialog id="ab"&gt;&lt;Tab id="basicinfo" src="BasicInfo.ascx" group="ab"/&gt;…&lt;/Dialog&gt;&lt;/DialogTabs&gt;
    /// (src relative to the tab folder given; a tab whose group the user has no right to is left
    /// out). A click on a tab posts back, selects it and raises TabClick with its content's url.
    /// </summary>
    public partial class MaxWindowTabs : WebControl, IPostBackEventHandler
    {
        public delegate void TabClickEventHandler(object sender, string NewContentUrl);

        public event TabClickEventHandler TabClick;

        public MaxWindowTabs() : base(HtmlTextWriterTag.Div)
        {
            ClassString = "mwintbs";
        }

        /// <summary>The CSS class of the tab row.</summary>
        public string ClassString { get; set; }

        public string SelectedTabID
        {
            get
            {
                string id = (string)ViewState["SelectedTabID"];
                if (id == null && Controls.Count > 0)
                    id = Controls[0].ID;
                return id ?? "";
            }
            set { ViewState["SelectedTabID"] = value; }
        }

        public MaxWindowTab SelectedTab
        {
            get
            {
                foreach (Control c in Controls)
                    if (c is MaxWindowTab && c.ID == SelectedTabID)
                        return (MaxWindowTab)c;
                return Controls.Count > 0 ? Controls[0] as MaxWindowTab : null;
            }
        }

        /// <summary>Adds the dialog's tabs from the tab file and returns the first one.</summary>
        public MaxWindowTab LoadFromXML(string dialogId, string xmlPath, string tabFolder, MaxWindowTabAccessRight[] accessRights)
        {
            Controls.Clear();
            MaxWindowTab first = null;
            if (!File.Exists(xmlPath))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            foreach (XmlElement dialog in doc.GetElementsByTagName("Dialog"))
            {
                if (dialog.GetAttribute("id") != dialogId)
                    continue;
                foreach (XmlElement tabElement in dialog.GetElementsByTagName("Tab"))
                {
                    string group = tabElement.GetAttribute("group");
                    if (!IsAllowed(group, accessRights))
                        continue;
                    MaxWindowTab tab = new MaxWindowTab();
                    tab.ID = tabElement.GetAttribute("id");
                    tab.ContentUrl = (tabFolder ?? "") + tabElement.GetAttribute("src");
                    if (tabElement.HasAttribute("text"))
                        tab.Text = tabElement.GetAttribute("text");
                    Controls.Add(tab);
                    if (first == null)
                        first = tab;
                }
            }
            return first;
        }

        private static bool IsAllowed(string group, MaxWindowTabAccessRight[] accessRights)
        {
            if (accessRights == null || string.IsNullOrEmpty(group))
                return true;
            foreach (MaxWindowTabAccessRight right in accessRights)
                if (right.Group == group)
                    return right.Allowed;
            return true;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, ClassString);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string selected = SelectedTabID;
            foreach (Control c in Controls)
            {
                MaxWindowTab tab = c as MaxWindowTab;
                if (tab == null || !tab.Visible)
                    continue;
                tab.Selected = tab.ID == selected;
                tab.RenderControl(writer);
                writer.Write(" ");
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            foreach (Control c in Controls)
            {
                MaxWindowTab tab = c as MaxWindowTab;
                if (tab != null && tab.ID == eventArgument)
                {
                    SelectedTabID = tab.ID;
                    if (TabClick != null)
                        TabClick(this, tab.ContentUrl);
                    return;
                }
            }
        }
    }
}
