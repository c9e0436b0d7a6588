// Stand-in for System.Web.Mobile (ASP.NET mobile controls): Panel and Form, the containers of a mobile page.
using System.Web;

namespace System.Web.UI.MobileControls
{
    /// <summary>A group of controls, shown or hidden together.</summary>
    public class Panel : MobileControl
    {
        /// <summary>The controls inside the panel: the panel itself (the stand-in has no device templates).</summary>
        public Panel Content
        {
            get { return this; }
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            writer.EnterLayout(Style);
            RenderChildren(writer);
            writer.ExitLayout(Style, false);
        }
    }

    /// <summary>
    /// One screen of a mobile page: an HTML form posting back to the page, with the page's view state and the name
    /// of the form in hidden fields.
    /// </summary>
    public class Form : Panel
    {
        public string Title
        {
            get { return (string)ViewState["Title"] ?? ""; }
            set { ViewState["Title"] = value; }
        }

        /// <summary>The controls of the form's header template: the form itself (the stand-in has no templates, so
        /// the markup writes them in the form).</summary>
        public Panel Header
        {
            get { return this; }
        }

        /// <summary>The controls of the form's footer template: the form itself, as for <see cref="Header"/>.</summary>
        public Panel Footer
        {
            get { return this; }
        }

        /// <summary>Whether the form would be split into pages on small devices; the stand-in shows every form on
        /// one page.</summary>
        public bool Paginate
        {
            get { return ViewState["Paginate"] is bool b && b; }
            set { ViewState["Paginate"] = value; }
        }

        protected internal override void RenderHtml(HtmlMobileTextWriter writer)
        {
            MobilePage page = MobilePage;
            writer.Write("<form id=\"" + ClientID + "\" name=\"" + ClientID + "\" method=\"post\" action=\"");
            writer.Write(HttpUtility.HtmlAttributeEncode(page.PostBackUrl));
            writer.WriteLine("\">");
            Hidden(writer, MobilePage.ActiveFormKey, UniqueID);
            Hidden(writer, "__EVENTTARGET", "");
            Hidden(writer, "__EVENTARGUMENT", "");
            Hidden(writer, "__VIEWSTATE", page.ClientViewState);
            writer.WriteLine("<script type=\"text/javascript\">function __doPostBack(t,a){var f=document.getElementById('"
                + ClientID + "');f.__EVENTTARGET.value=t;f.__EVENTARGUMENT.value=a;f.submit();}</script>");
            base.RenderHtml(writer);
            writer.WriteLine("</form>");
        }

        private static void Hidden(HtmlMobileTextWriter writer, string name, string value)
        {
            writer.WriteLine("<input type=\"hidden\" name=\"" + name + "\" id=\"" + name + "\" value=\""
                + HttpUtility.HtmlAttributeEncode(value) + "\" />");
        }
    }

    /// <summary>Device-specific templates: the stand-in serves every device alike, so it renders nothing.</summary>
    public class DeviceSpecific : Control
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }
}
