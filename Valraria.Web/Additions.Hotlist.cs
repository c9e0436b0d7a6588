using System.Web.UI.WebControls;

// What the Employee portal's appointment users dialog calls that the rest of the web layer doesn't have.
namespace Valraria.Web.UI.MultiUser
{
    public partial class MultiUserControl
    {
        /// <summary>The users picked together: the nodes checked in the tree (none unless it shows check boxes).</summary>
        public TreeNodeCollection SelectedNodes
        {
            get { return CheckedNodes; }
        }
    }
}
