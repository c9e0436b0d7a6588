using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.WebAdmin
{
    /// <summary>
    /// The tree view the administrator's pages get (Web.config maps asp:TreeView to it): it raises
    /// SelectedNodeChanged once, for the node the user clicked (the shared ClickedTreeView), and the
    /// expand and collapse images' alternate text names the node by the text it shows, though the
    /// pages give nodes markup as text.
    /// </summary>
    public class ClickedTreeView : Valraria.Web.UI.ClickedTreeView
    {
        protected override void Render(HtmlTextWriter writer)
        {
            StringWriter html = new StringWriter();
            base.Render(new HtmlTextWriter(html));
            writer.Write(Regex.Replace(html.ToString(), "alt=\"([^\"]*)\"", m => "alt=\"" + HttpUtility.HtmlAttributeEncode(ShownText(m.Groups[1].Value)) + "\""));
        }

        // The text an alternate text (node text that the tree encoded once more) shows: its markup dropped.
        private static string ShownText(string alt)
        {
            string text = Regex.Replace(HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(alt)), "<[^>]*>|&nbsp;?", " ");
            return Regex.Replace(HttpUtility.HtmlDecode(text), "\\s+", " ").Trim();
        }
    }
}
