using System;
using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs
{
    /// <summary>
    /// A new e-mail password for the preferences dialog (Preferences/EmailPassword.aspx?protocol=IMAP|SMTP, opened by its
    /// ChangePassword): kept in the session (CurrentIMAPPassword, CurrentSMTPPassword), where the preferences' save of
    /// the e-mail credentials takes it.
    /// </summary>
    public class EmailPassword : Valraria.Web.MaxData
    {
        protected TextBox txtPassword;
        protected TextBox txtConfirm;
        protected Label lblError;

        protected void btnOk_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text != txtConfirm.Text)
            {
                lblError.Text = ((RenvaZa.StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "MSG_EMAIL_PSWD_DIFFER");
                return;
            }
            Session[Request.QueryString["protocol"] == "SMTP" ? "CurrentSMTPPassword" : "CurrentIMAPPassword"] = txtPassword.Text;
            ClientScript.RegisterStartupScript(GetType(), "close", "window.returnValue = true; window.close();", true);
        }
    }
}
