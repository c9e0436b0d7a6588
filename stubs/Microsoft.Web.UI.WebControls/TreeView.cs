// Stand-in for the tree view of the Internet Explorer WebControls (Microsoft.Web.UI.WebControls),
// which no package registry serves. Only what the callers use (External/Dialogs/
// TabbedDialogs/Tabs/udfs.aspx.cs; mwdannouncements.aspx.cs imports the namespace only): a
// tree of nodes with HTML text and an image, rendered as nested lists, a collapsed node's
// children hidden; the styles are CSS properties on the nodes' items.
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
    /// <summary>CSS properties by name.</summary>
    public class CssCollection
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public void Add(string name, string value)
        {
            properties[name] = value;
        }

        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<string, string> p in properties)
                parts.Add(p.Key + ":" + p.Value);
            return string.Join(";", parts.ToArray());
        }
    }

    public class TreeNodeCollection : IEnumerable
    {
        private readonly List<TreeNode> nodes = new List<TreeNode>();

        public int Count { get { return nodes.Count; } }

        public TreeNode this[int index] { get { return nodes[index]; } }

        public void Add(TreeNode node)
        {
            nodes.Add(node);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class TreeNode
    {
        private readonly TreeNodeCollection nodes = new TreeNodeCollection();

        /// <summary>The node's markup.</summary>
        public string Text = "";
        public string ID = "";
        /// <summary>Data kept with the node for the page's scripts.</summary>
        public string NodeData = "";
        public string ImageUrl = "";
        public bool Expanded;

        public TreeNodeCollection Nodes { get { return nodes; } }
    }

    public class TreeView : WebControl
    {
        private readonly TreeNodeCollection nodes = new TreeNodeCollection();

        public CssCollection DefaultStyle = new CssCollection();
        public CssCollection HoverStyle = new CssCollection();
        public CssCollection SelectedStyle = new CssCollection();

        public TreeNodeCollection Nodes { get { return nodes; } }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            RenderNodes(writer, nodes, true);
        }

        private void RenderNodes(HtmlTextWriter writer, TreeNodeCollection list, bool visible)
        {
            if (list.Count == 0)
                return;
            writer.Write("<ul style=\"list-style:none;padding-left:16px;" + (visible ? "" : "display:none") + "\">");
            foreach (TreeNode node in list)
            {
                writer.Write("<li id=\"" + System.Web.HttpUtility.HtmlAttributeEncode(node.ID) + "\" style=\"" + DefaultStyle
                    + "\" data-node=\"" + System.Web.HttpUtility.HtmlAttributeEncode(node.NodeData) + "\">");
                if (!string.IsNullOrEmpty(node.ImageUrl))
                    writer.Write("<img src=\"" + System.Web.HttpUtility.HtmlAttributeEncode(node.ImageUrl) + "\" alt=\"\" /> ");
                writer.Write(node.Text);
                RenderNodes(writer, node.Nodes, node.Expanded);
                writer.Write("</li>");
            }
            writer.Write("</ul>");
        }
    }
}
