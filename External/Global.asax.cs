using System;
using System.Threading;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.IO;

namespace Valraria.External
{
	public class Global : System.Web.HttpApplication
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set at session end and read in Application_End to find the temp folder.
		/// </summary>
		private string sApplicationPath = "";		
		
		public Global()
		{
			InitializeComponent();
		}	
		
		protected void Application_Start(Object sender, EventArgs e)
		{

		}
		
		protected void Session_Start(Object sender, EventArgs e)
		{
			RenvaZa.StrResourceMgr strResCaptionMgr = null;
			strResCaptionMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.Customer,
				Resources.PortalShared.ResourceManager,Resources.External.ResourceManager,Context);

			Session["StringResourceManager"] = strResCaptionMgr;
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
			HttpCookie LCIDCookie = Request.Cookies["LCID"];
			string sLCID = string.Empty;

			if (LCIDCookie != null)
			{
				sLCID = LCIDCookie.Value;
			}
			
			// A bad or unknown LCID is ignored and the default culture stays.
			if (sLCID != null && sLCID != string.Empty)
			{
				try
				{
					Thread.CurrentThread.CurrentCulture=new System.Globalization.CultureInfo(int.Parse(sLCID));
				}
				catch
				{
				}
			}
		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			Exception objErr = Server.GetLastError();
			string strMessage = objErr.Message;

			// Only an expired session (RenvaZa.SessionExpiredException) redirects; other errors go on
			// as before.
			if (objErr.InnerException is RenvaZa.SessionExpiredException)
				// external portal
				Response.Redirect(Request.ApplicationPath + "/SessionExpired.aspx");
		}

		/// <summary>
		/// Deletes files in the session's temp folder and its direct subfolders; folders are kept
		/// and errors are swallowed.
		/// </summary>
		protected void Session_End(Object sender, EventArgs e)
		{
			string sPortalApplicationPath = "";
			string sTempDir = "";
			
			if (Session["applicationPath"] != null)
				sPortalApplicationPath = Session["applicationPath"].ToString();
			if (Session["TempFolder"] != null)
				sTempDir = Session["TempFolder"].ToString();

			if (sPortalApplicationPath != "" && sTempDir != "")
			{
				// remember where the application is
				sApplicationPath = sPortalApplicationPath;
				
				try
				{
					DirectoryInfo dir = new DirectoryInfo(sPortalApplicationPath + sTempDir);

					if (dir.Exists == true)
					{
						DirectoryInfo[] subDirs = dir.GetDirectories();
						
						foreach(DirectoryInfo dInfo in subDirs)
						{
							RemoveFiles(dInfo);
						}					

						RemoveFiles(dir);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		private void RemoveFiles(DirectoryInfo dInfo)
		{
			FileInfo[] info = dInfo.GetFiles();

			foreach(FileInfo fileInfo in info)
			{
				try
				{
					// Clears read-only and other attributes so Delete does not fail on them.
					File.SetAttributes(fileInfo.FullName, FileAttributes.Normal);
					fileInfo.Delete();
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Removes the subfolders of Temp\ under the last path seen in a session end, or under the
		/// application root before a session has ended.
		/// </summary>
		protected void Application_End(Object sender, EventArgs e)
		{
			DirectoryInfo dir;
			// delete the temp folders
			dir = new DirectoryInfo((sApplicationPath != "" ? sApplicationPath : HttpRuntime.AppDomainAppPath) + @"Temp\");
			DirectoryInfo[] dirs = dir.GetDirectories();
			
			foreach(DirectoryInfo dInfo in dirs)
			{
				try
				{
					RemoveFiles(dInfo);
					dInfo.Delete();
				}
				catch(Exception)
				{
				}
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
