/*
 * Serves an indicator image as a JPEG for mobile dashboard requests. Page_Load reads the query
 * string. Only when DashboardType is exactly "mobile" and Workspace, UserID and RuntimeID are all
 * non-empty does it fetch the dashboard generator from application state, ask it for the image
 * bytes and write them directly to the response. Otherwise the response is left as it is.
 */
using System;
using System.Web;

public class Content_Dashboards_Image : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string strUrlGetIndicatorImg = "";
        string strDashboardType = "";
        string strDbGen = "";
        string strUserID = "";
        string strRuntimeID = "";

        try
        {
            //Get indicator's id
            strUrlGetIndicatorImg = Request.QueryString["GetIndicatorImg"];
        }
        catch { }

        try
        {
            // Get Parameter
            strDashboardType = Request.QueryString["DashboardType"];
        }
        catch { }

        try
        {
            //Get workspace's name
            strDbGen = Request.QueryString["Workspace"];
        }
        catch { }

        try
        {
            // Get user id
            strUserID = Request.QueryString["UserID"];
        }
        catch { }

        try
        {
            // Get runtime id
            strRuntimeID = Request.QueryString["RuntimeID"];
        }
        catch { }


        // The null checks come before the comparisons and Length reads so they never touch a
        // missing parameter; for example ?DashboardType=mobile&Workspace=W&UserID=u with no
        // RuntimeID produces no image.
        if (strDashboardType != null && strDashboardType == "mobile" && strUserID != null && strUserID.Length > 0 && strDbGen != null && strDbGen.Length > 0 && strRuntimeID != null && strRuntimeID.Length > 0)
        {
            BrileDor.MaxDashboards myDashboardGenerator = GetDashboardGenerator();
            byte[] aByteArray = myDashboardGenerator.GetIndicatorImgBytesStream(2, strDbGen, strUserID, strRuntimeID);

            // Clearing content and headers first keeps page markup and earlier headers out of the
            // binary reply, so Content-Length matches the bytes written.
            this.Response.ClearContent();
            this.Response.ClearHeaders();
            this.Response.AddHeader("Content-Length", aByteArray.Length.ToString());
            this.Response.ContentType = "image/jpeg";
            this.Response.OutputStream.Write(aByteArray, 0, aByteArray.Length);
            this.Response.Flush();
        }
    }

    private BrileDor.MaxDashboards GetDashboardGenerator()
    {

        BrileDor.MaxDashboards dg = null;

        // The generator is one object shared by every request through application state; when
        // nothing is stored under DashboardAssembly this returns null.
        if (Application["DashboardAssembly"] != null)
        {
            dg = (BrileDor.MaxDashboards)Application["DashboardAssembly"];
        }

        return dg;
    }
}
