// Stand-in for the Karamasoft UltimateEditor control (Karamasoft.WebControls.UltimateEditor), the rich
// text editor beside the spell checker, which no package registry serves; its caller is the Employee
// send e-mail dialog (sendemail). Only what it uses: the editor is a text area holding the message's
// HTML, posted back as EditorHtml, under toolbars read from the XML file EditorSource (beside the page:
// <Toolbars><Toolbar ID=".."><ToolbarItem ID=".." Text=".." /></Toolbar></Toolbars>); each item is a
// button running its OnAfterClick script, set by the page in ToolbarItemRender. The page's scripts
// reach the editor as UltimateEditors['<ID>'] (GetEditorText, GetCharacterCount). There is no file
// browser here, so the folders it would offer (…SubDirs) are only kept.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Karamasoft.WebControls.UltimateEditor
{
    public delegate void ToolbarItemRenderEventHandler(object sender, ToolbarItemRenderEventArgs e);

    public class ToolbarItemRenderEventArgs : EventArgs
    {
        public ToolbarItemRenderEventArgs(ToolbarItem item)
        {
            ToolbarItem = item;
        }

        public ToolbarItem ToolbarItem { get; private set; }
    }

    public class ToolbarItem
    {
        public string ID = "";
        public string Text = "";
        public bool Enabled = true;
        /// <summary>The script run when the item is clicked.</summary>
        public string OnAfterClick = "";
    }

    public class Toolbar
    {
        public string ID = "";
        public readonly List<ToolbarItem> Items = new List<ToolbarItem>();

        /// <summary>The item of that ID; null when the toolbar has none.</summary>
        public ToolbarItem this[string id]
        {
            get { return Items.Find(i => i.ID == id); }
        }
    }

    public class ToolbarCollection : List<Toolbar>
    {
        /// <summary>The toolbar of that ID; null when there is none.</summary>
        public Toolbar this[string id]
        {
            get { return Find(t => t.ID == id); }
        }
    }

    public class UltimateEditor : WebControl, IPostBackDataHandler
    {
        private readonly ToolbarCollection toolbars = new ToolbarCollection();
        private bool toolbarsLoaded;

        public event ToolbarItemRenderEventHandler ToolbarItemRender;

        /// <summary>The most characters the message may hold (0: no limit).</summary>
        public int MaxCharCount
        {
            get { return ViewState["MaxCharCount"] == null ? 0 : (int)ViewState["MaxCharCount"]; }
            set { ViewState["MaxCharCount"] = value; }
        }

        /// <summary>The toolbar file, relative to the page.</summary>
        public string EditorSource
        {
            get { return (string)ViewState["EditorSource"] ?? ""; }
            set
            {
                if (value != EditorSource)
                    toolbarsLoaded = false;
                ViewState["EditorSource"] = value;
            }
        }

        /// <summary>The message as HTML.</summary>
        public string EditorHtml
        {
            get { return (string)ViewState["EditorHtml"] ?? ""; }
            set { ViewState["EditorHtml"] = value ?? ""; }
        }

        /// <summary>The client ID of the text area that holds the message.</summary>
        public string TextBoxID
        {
            get { return ClientID + "_Editor"; }
        }

        public string CreateFolderSubDirs { get; set; }
        public string DeleteSubDirs { get; set; }
        public string FileOverwriteSubDirs { get; set; }
        public string UploadSubDirs { get; set; }
        public string ViewSubDirs { get; set; }

        public ToolbarCollection Toolbars
        {
            get { return toolbars; }
        }

        /// <summary>The message as plain text: its HTML without the tags.</summary>
        public string GetEditorText()
        {
            string text = Regex.Replace(EditorHtml, @"<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            return HttpUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
        }

        /// <summary>Reads the toolbars of EditorSource; items disabled before stay disabled.</summary>
        public void LoadToolbarsFromXml()
        {
            toolbars.Clear();
            toolbarsLoaded = true;
            if (EditorSource.Length == 0)
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(Page.MapPath(EditorSource));
            string disabled = "," + ((string)ViewState["DisabledItems"] ?? "") + ",";
            foreach (XmlElement bar in doc.SelectNodes("//Toolbar"))
            {
                Toolbar toolbar = new Toolbar { ID = bar.GetAttribute("ID") };
                foreach (XmlElement item in bar.SelectNodes("ToolbarItem"))
                {
                    string id = item.GetAttribute("ID");
                    toolbar.Items.Add(new ToolbarItem { ID = id, Text = item.GetAttribute("Text"), Enabled = !disabled.Contains("," + toolbar.ID + "." + id + ",") });
                }
                toolbars.Add(toolbar);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (!toolbarsLoaded)
                LoadToolbarsFromXml();
            List<string> disabled = new List<string>();
            foreach (Toolbar toolbar in toolbars)
                foreach (ToolbarItem item in toolbar.Items)
                    if (!item.Enabled)
                        disabled.Add(toolbar.ID + "." + item.ID);
            ViewState["DisabledItems"] = string.Join(",", disabled.ToArray());
            Page.RegisterRequiresPostBack(this);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"" + ClientID + "\">");
            foreach (Toolbar toolbar in toolbars)
            {
                writer.Write("<div>");
                foreach (ToolbarItem item in toolbar.Items)
                {
                    if (ToolbarItemRender != null)
                        ToolbarItemRender(this, new ToolbarItemRenderEventArgs(item));
                    writer.Write("<input type=\"button\" id=\"" + ClientID + "_" + HttpUtility.HtmlAttributeEncode(item.ID) + "\" value=\""
                        + HttpUtility.HtmlAttributeEncode(item.Text) + "\" onclick=\"" + HttpUtility.HtmlAttributeEncode(item.OnAfterClick) + "\""
                        + (item.Enabled && Enabled ? "" : " disabled=\"disabled\"") + " />");
                }
                writer.Write("</div>");
            }
            writer.Write("<textarea id=\"" + TextBoxID + "\" name=\"" + UniqueID + "\" rows=\"16\" style=\"width:100%\"");
            if (MaxCharCount > 0)
                writer.Write(" maxlength=\"" + MaxCharCount + "\"");
            if (TabIndex != 0)
                writer.Write(" tabindex=\"" + TabIndex + "\"");
            if (!Enabled)
                writer.Write(" disabled=\"disabled\"");
            writer.Write(">" + HttpUtility.HtmlEncode(EditorHtml) + "</textarea></div>");
            writer.Write("<script type=\"text/javascript\">window.UltimateEditors = window.UltimateEditors || {}; UltimateEditors['" + ID + "'] = {"
                + " GetEditorText: function() { var d = document.createElement('div'); d.innerHTML = document.getElementById('" + TextBoxID + "').value; return d.textContent || d.innerText || ''; },"
                + " GetCharacterCount: function() { return this.GetEditorText().length; } };</script>");
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == EditorHtml)
                return false;
            EditorHtml = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
