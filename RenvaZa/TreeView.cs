using System;
using System.Web.UI.WebControls;

namespace RenvaZa
{
    /// <summary>
    /// The node whose checkbox was clicked in a PBCBTreeView.
    /// </summary>
    public class CheckedNodeEventArgs : EventArgs
    {
        private TreeNode m_Node;

        public CheckedNodeEventArgs(TreeNode node)
        {
            m_Node = node;
        }

        public TreeNode Node
        {
            get { return m_Node; }
        }
    }

    /// <summary>
    /// A tree view whose checkboxes post the page back when clicked; the node whose checkbox
    /// changed is raised as CheckboxClick.
    /// </summary>
    public partial class PBCBTreeView
    {
        protected override void OnTreeNodeCheckChanged(TreeNodeEventArgs e)
        {
            base.OnTreeNodeCheckChanged(e);
            if (CheckboxClick != null)
                CheckboxClick(this, new CheckedNodeEventArgs(e.Node));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // A plain postback: the tree loads its checkboxes' states and raises TreeNodeCheckChanged.
            Page.ClientScript.GetPostBackEventReference(this, String.Empty);
            Attributes["onclick"] = "var t=(event||window.event);var s=t.target||t.srcElement;"
                + "if(s&&s.tagName=='INPUT'&&s.type=='checkbox'){__doPostBack('','');}";
        }
    }
}
