using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.UI.WebControls;
using RenvaZa;

namespace Valraria.WebAdmin
{
    /// <summary>
    /// The check-box tree view the administrator's pages get (Web.config maps rz:PBCBTreeView to it):
    /// Mono's TreeView raises TreeNodeCheckChanged while it loads the posted check boxes, before the
    /// page has loaded its session; this one raises it after the page's load, with the other
    /// changes of posted data, as the framework does.
    /// </summary>
    public class CheckedTreeView : PBCBTreeView
    {
        private readonly List<TreeNodeEventArgs> changed = new List<TreeNodeEventArgs>();
        private bool loading;

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            loading = true;
            try
            {
                return base.LoadPostData(postDataKey, postCollection) | changed.Count > 0;
            }
            finally
            {
                loading = false;
            }
        }

        protected override void OnTreeNodeCheckChanged(TreeNodeEventArgs e)
        {
            if (loading)
                changed.Add(e);
            else
                base.OnTreeNodeCheckChanged(e);
        }

        protected override void RaisePostDataChangedEvent()
        {
            base.RaisePostDataChangedEvent();
            foreach (TreeNodeEventArgs e in changed)
                base.OnTreeNodeCheckChanged(e);
            changed.Clear();
        }
    }
}
