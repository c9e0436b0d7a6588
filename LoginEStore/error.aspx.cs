using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LoginEStore
{
    /// <summary>
    /// Shows a message to the shopper with a link to the page to go on with.
    /// </summary>
    public class error : Page
    {
        protected Label lblMessage;
        protected HyperLink lnkNext;

        /// <summary>
        /// Sends the shopper to the error page, which shows message and links to next.
        /// </summary>
        public static void Show(Page caller, string message, string next)
        {
            caller.Session["ErrorMessage"] = message;
            caller.Session["ErrorNext"] = next;
            caller.Response.Redirect("error.aspx");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            lblMessage.Text = Server.HtmlEncode(Convert.ToString(Session["ErrorMessage"]));
            lnkNext.NavigateUrl = Convert.ToString(Session["ErrorNext"]);
        }
    }
}
