using System;
namespace Valraria.Employee {
public class Redirector : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Copies the "ss" query value into session and sends the browser on with a redirect, so the
    /// value carries across to the next request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e){
		String mdl = "";
		try {
			mdl = Request.QueryString ["mdl"];
		}
		catch {
		}
		String strSearch = "";
		try {
			strSearch = Request.QueryString ["ss"];
		}
		catch {
			// A missing "ss" key gives null rather than an exception, so the session value can
			// still be null.
			strSearch = "";
		}
		Session ["_opp_SearchString"] = strSearch;
		Session ["hidden_pageHref"] = "/Content/Opportunities.aspx";
		// Redirect ends the response here.
		Response.Redirect ("Content/Opportunities.aspx");
	}
}
}
