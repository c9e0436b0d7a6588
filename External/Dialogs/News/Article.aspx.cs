using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;

namespace Valraria.External.Dialogs.News
{
	/// <summary>
	/// Displays article that is displayed as a new article(for Summaries) or as the full article for Articles
	/// </summary>
	public class Article : System.Web.UI.Page, IRequiresSessionState
	{
		/*
			( 1) First it gets the key to the requested article
			( 2) it gets the master address book object 
			( 3) it gets the Article access object from the ab object 
			( 4) it downloads the article pages into the user's temporary folder

		 */
		protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden iType;

		protected System.Web.Profile.DefaultProfile Profile
		{
			get{return (System.Web.Profile.DefaultProfile) Context.Profile;}
		}
		protected new ASP.global_asax ApplicationInstance
		{
			get{return (ASP.global_asax) Context.ApplicationInstance;}
		}
		protected void Page_Load(object sender, System.EventArgs e)
		{
			string rv = ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");
			Images.SetPortalFolderName(ExternalSessionManagement.GetFullPageUrl(this, ""));
			try
			{
				//setup the session if need be since it seems to go away

				string articleKey = "";
				if(Request.QueryString["key"] != null)
				{
					// The caller encodes '+' as this marker so it survives the query string; it is
					// turned back into '+' after URL decoding.
					articleKey = Server.UrlDecode( Request.QueryString["key"].ToString()).Replace("SDpLuSs","+");
				}

				string appDir = Request.PhysicalApplicationPath;
				if(Session["applicationPath"]== null)
					Session["applicationPath"]=appDir;
				// The temp folder is created once per session and reused on later requests; it
				// lives under Temp in the application root.
				if(Session["_tempFolderName"] == null)
				{
					System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(appDir + "Temp");
					di.CreateSubdirectory(Session.SessionID);
					Session["_tempFolderName"] = "Temp\\" + Session.SessionID; 
				}
				//downlod the article
				AddressBookMaster ab = (AddressBookMaster) Session["maxAb"];
				// Throws if the session has lost "maxAb" or "loginString"; the catch closes the
				// popup.
				ArticleAccess aa = ab.CreateArticleAccess(Session["loginString"].ToString());
				
				string articlePath = aa.Download(articleKey,appDir + Session["_tempFolderName"]);
				// An empty path counts as failure; throwing sends control to the catch, which
				// still closes the popup.
				if(0 == articlePath.Length)
				{
					throw new Exception();
				}
				//
				// redirect to the main page
				// strip off the application directory info
				//
				int strip = appDir.Length + Session["_tempFolderName"].ToString().Length +1;//+1 for \
				int strLen = articlePath.Length;
				// Strips the physical prefix (application path, session temp folder and one
				// separator), leaving the path inside that folder. E.g. an 18-char appDir plus a
				// 29-char temp folder name gives strip 48. Download must return a path under that
				// folder, or Substring throws.
				articlePath = articlePath.Substring(strip,strLen-strip);
				//for use from different platforms
				articlePath = "../../Temp/" + Session.SessionID + "/" + articlePath;
				RegisterStartupScript("", SessionVars.ScriptEnclose("window.open('" + articlePath + "');"));
				
				RegisterStartupScript("close","<script language=javascript>window.close();</script>");
			}
			catch(Exception)
			{
				
				// The same "close" key as on success, so the popup always closes even when the
				// download fails.
				RegisterStartupScript("close","<script language=javascript>window.close();</script>");
			}
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
	}
}
