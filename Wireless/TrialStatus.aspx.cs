/*
 * Shows the phone client's trial status and controls entry to default.aspx. A full version
 * redirects there at once. Otherwise the first load shows the day reached out of the trial length,
 * or an expired message. Continue checks the same range again, then sets a session flag and
 * redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Valraria.Wireless
{
    public class TrialStatus : System.Web.UI.MobileControls.MobilePage
    {
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
        protected System.Web.UI.MobileControls.Label lblTrialInfo;
        protected System.Web.UI.MobileControls.Command btnContinue;
        protected System.Web.UI.MobileControls.Form Form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            Valraria.License.TrialFullControl trialFullControl = new Valraria.License.TrialFullControl(Valraria.License.ProductType.PHONE_CLIENT);

            if (!trialFullControl.IsTrialVersion())
            {
                RedirectToMobilePage("default.aspx");
            }
            else if (!IsPostBack)
            {
                long trialDays = trialFullControl.GetTrialDays();
                // Adds one so the first trial day shows as day 1; GetDaysPassed of 0 with 30 trial
                // days reads day 1 of 30.
                long trialDaysPassed = trialFullControl.GetDaysPassed() + 1;

                // A count below 0 or at 1000 and above gets the expired wording instead of the day
                // count.
                if (trialDaysPassed < 1000 && trialDaysPassed >= 0)
                    this.lblTrialInfo.Text = String.Format(Resources.PortalShared.MSG_TrialInfo, trialDays, trialDaysPassed);
                else
                    this.lblTrialInfo.Text = String.Format(Resources.PortalShared.MSG_TrialInfo_Over, trialDays);

                this.btnContinue.Text = Resources.PortalShared.GEN_Continue;

                // Continue stays visible only for days 1 through trialDays inclusive, so day 31 of
                // 30 hides it.
                if (!(trialDaysPassed <= trialDays && trialDaysPassed >= 0))
                    this.btnContinue.Visible = false;
            }
        }

        protected void btnContinue_Click(object sender, EventArgs e)
        {
            Valraria.License.TrialFullControl trialFullControl = new Valraria.License.TrialFullControl(Valraria.License.ProductType.PHONE_CLIENT);

            if (trialFullControl.IsTrialVersion())
            {
                long trialDays = trialFullControl.GetTrialDays();
                long trialDaysPassed = trialFullControl.GetDaysPassed() + 1;

                // Repeats the load-time range check, since the trial can run out between showing
                // the page and the click.
                if (!(trialDaysPassed <= trialDays && trialDaysPassed >= 0))
                {
                    this.btnContinue.Visible = false;
                    return;
                }
            }

            // Set only once the checks pass, or right away for a full version.
            Session["__IsPassedTrialStatusPage__"] = true;
            RedirectToMobilePage("default.aspx");
        }
    }
}
