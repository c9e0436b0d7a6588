/*
 * Shows the trial status for the status engine, or redirects to default.aspx when the license
 * check reports a full version. On first load it fills in the trial message, button text and a
 * hidden code from the total and elapsed trial days; the continue button sets a session flag and
 * returns to default.aspx.
 */
using System;
using Valraria.License;

public class TrialStatus : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.HiddenField hdfErrCode;
    protected System.Web.UI.WebControls.Label lblTrialInfo;
    protected System.Web.UI.WebControls.Button btnContinue;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        TrialFullControl trial = new TrialFullControl(ProductType.StatusEngine);
        bool bTrail = trial.IsTrialVersion();
        if (!bTrail)
        {
            Response.Redirect("default.aspx");
        }
        else
        {
            if(!IsPostBack)
            {
                long totalDays = trial.GetTrialDays();
                // Counts the current day, so a raw count of 3 shows as day 4.
                long daysPassed = trial.GetDaysPassed() + 1;

                this.Title = Resources.RenvaZa.GEN_TrialStatus_Title;

                // A count of 1000 or more, or a negative one, shows the expired message instead.
                if (daysPassed >= 1000 || daysPassed < 0)
                    this.lblTrialInfo.Text = string.Format(Resources.PortalShared.MSG_TrialInfo_Over, totalDays);
                else
                    this.lblTrialInfo.Text = string.Format(Resources.PortalShared.MSG_TrialInfo, totalDays, daysPassed);
                
                this.btnContinue.Text = Resources.PortalShared.GEN_Continue;

                // The button is hidden once the days exceed the total, such as day 31 of 30.
                if (daysPassed > totalDays || daysPassed < 0)
                    this.btnContinue.Visible = false;

                // Subtracting 1 stores the raw count from GetDaysPassed.
                this.hdfErrCode.Value = (daysPassed - 1).ToString();
            }
            
        }
    }

    protected void btnContinue_Click(object sender, EventArgs e)
    {
        // The flag is set before the redirect, which ends the response.
        Session["__IsPassedTrialStatusPage__"] = true;
        Response.Redirect("default.aspx");
    }
}
