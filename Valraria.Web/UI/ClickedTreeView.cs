using System;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
    /// <summary>
    /// A tree view that raises SelectedNodeChanged once, for the node the user clicked, as the framework does: Mono's
    /// TreeView raises it whenever code selects or deselects a node, and pages that deselect the chosen node in their
    /// handler ran it again with no node.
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
    }
}
