using System;
using System.Web.UI.WebControls;

namespace Valraria.WebAdmin
{
    /// <summary>
    /// The tree view the administrator's pages get (Web.config maps asp:TreeView to it): Mono's
    /// TreeView raises SelectedNodeChanged whenever code selects or deselects a node, and the pages
    /// deselect the chosen node in their handler, which then ran again with no node. This one raises
    /// it once, for the node the user clicked, as the framework does.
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
