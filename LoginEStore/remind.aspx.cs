using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace LoginEStore
{
    /// <summary>
    /// The login reminder: mails the shopper whose user ID, last name and e-mail address match a new
    /// password, with the sender, subject and text of the RemindEmail settings.
    /// </summary>
    public class remind : Page
    {
        protected Label lblError;
        protected TextBox txtUserId;
        protected TextBox txtLastName;
        protected TextBox txtEmail;
        protected Button btnNext;

        protected void btnNext_Click(object sender, EventArgs e)
        {
            if (txtUserId.Text.Length == 0 || txtLastName.Text.Length == 0 || txtEmail.Text.Length == 0)
            {
                lblError.Text = LOCALIZE.ERR_REMIND_MANDATORY_FIELD;
                return;
            }
            AddressBookMaster abMaster = (AddressBookMaster)Session["AbMaster"];
            try
            {
                abMaster.EmailForgottenCredentials2("MA_CUSTOMER", "", "", (string)Session["Workspace"], txtLastName.Text, txtUserId.Text, txtEmail.Text,
                    Global.GetAppSetting("RemindEmailFrom"), Global.GetAppSetting("RemindEmailSubject"), Global.GetAppSetting("RemindEmailBody"));
            }
            catch (MxException)
            {
                lblError.Text = LOCALIZE.ERR_REMIND_BAD_ID_OR_SOMETHING;
                return;
            }
            lblError.Text = "A new password has been sent to your e-mail address.";
        }
    }
}
