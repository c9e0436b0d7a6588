using System;
using System.Data;
using System.Web.UI.WebControls;
using Valraria.Wireless;

namespace Valraria.Employee.Dialogs.EmailDialog
{
    /// <summary>
    /// The logging details of an e-mail being written (EmailDialog/LoggingDetails.aspx?id=…, opened by the send e-mail
    /// dialog's ShowLoggingDetailsDialog with its temporary logging session): for each address-book entry among the
    /// recipients, whether the e-mail is logged as a note and saved in its documents. OK keeps the choices in that
    /// session and has the send e-mail dialog take them (its RefreshToField).
    /// </summary>
    public class LoggingDetails : Valraria.Web.MaxData
    {
        protected Table tblEntries;

        private LoggingDetailHelper helper;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            helper = new LoggingDetailHelper(Session, Request.QueryString["id"] ?? "");
            DataView view = helper.LoggingDetailView;
            RenvaZa.StrResourceMgr strings = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
            for (int i = 0; i < view.Count; i++)
            {
                TableRow row = new TableRow();
                row.Cells.Add(new TableCell { Text = Server.HtmlEncode(Convert.ToString(view[i]["DisplayName"])) + " &lt;" + Server.HtmlEncode(Convert.ToString(view[i]["Email"])) + "&gt;" });
                row.Cells.Add(new TableCell { Text = Box("note" + i, (bool)view[i]["IsLogNote"]) + " " + Server.HtmlEncode(strings.GetString(-1, "GEN_EMAIL_LOG_AS_NOTE")) });
                row.Cells.Add(new TableCell { Text = Box("doc" + i, (bool)view[i]["IsSaveDoc"]) + " " + Server.HtmlEncode(strings.GetString(-1, "GEN_EMAIL_SAVE_IN_DOCS")) });
                tblEntries.Rows.Add(row);
            }
        }

        private static string Box(string name, bool ticked)
        {
            return "<input type=\"checkbox\" name=\"" + name + "\"" + (ticked ? " checked" : "") + ">";
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            DataView view = helper.LoggingDetailView;
            string[] keys = new string[view.Count];
            for (int i = 0; i < view.Count; i++)
                keys[i] = Convert.ToString(view[i]["AbKey"]);
            for (int i = 0; i < keys.Length; i++)
                helper.UpdateLoggingAbEntry(keys[i], Request.Form["note" + i] != null, Request.Form["doc" + i] != null);
            helper.SaveLoggingDetailSession();
            ClientScript.RegisterStartupScript(GetType(), "close",
                "if (window.opener && !window.opener.closed && window.opener.refresh) window.opener.refresh('RefreshToField'); window.close();", true);
        }
    }
}
