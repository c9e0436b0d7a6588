using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.WebAdmin
{
    /// <summary>
    /// The tree view the administrator's pages get (Web.config maps asp:TreeView to it): Mono's
    /// TreeView raises SelectedNodeChanged whenever code selects or deselects a node, and the pages
    /// deselect the chosen node in their handler, which then ran again with no node. This one raises
    /// it once, for the node the user clicked, as the framework does. The expand and collapse images'
    /// alternate text names the node by the text it shows, though the pages give nodes markup as text.
    /// </summary>
    public class ClickedTreeView : TreeView
    {
        private bool clicked;

        protected override void RaisePostBackEvent(string eventArgument)
        {
            clicked = true;
            try
            {
                base.RaisePostBackEvent(eventArgument);
            }
            finally
            {
                clicked = false;
            }
        }

        protected override void OnSelectedNodeChanged(EventArgs e)
        {
            if (!clicked)
                return;
            clicked = false;
            base.OnSelectedNodeChanged(e);
        }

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
