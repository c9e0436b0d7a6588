using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.WebAdmin
{
    /// <summary>
    /// The menu the administrator's pages get (Web.config maps asp:Menu to it). Mono's ScriptManager adds the
    /// ASP.NET AJAX library once the page's controls are prerendered, after the scripts they registered; its
    /// MicrosoftAjax.js starts a new window.Sys. The menu's script, loaded before it, puts Sys.WebForms.Menu on a
    /// Sys of its own, so the library dropped the menu's class and the validators' script found a Sys without
    /// Sys.Application: the page's start-up script failed. On a page with a ScriptManager this menu registers its
    /// script and start-up after the ScriptManager has added the library.
    /// </summary>
    public class AjaxMenu : Menu
    {
        protected override void OnPreRender(EventArgs e)
        {
            if (ScriptManager.GetCurrent(Page) != null)
                Page.PreRenderComplete += (sender, args) => base.OnPreRender(e);
            else
                base.OnPreRender(e);
        }
    }
}
