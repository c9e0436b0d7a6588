/*
 * Handles application and session events for the wireless site. Each session gets a string
 * resource manager when it starts. When a session ends, the files under its Temp folder are
 * deleted, and when the application ends, every Temp subfolder is removed. Unhandled errors
 * redirect to a no-rights, request-timeout or session-timeout page in the matching cases;
 * otherwise they are kept in the session and written to the Windows event log.
 */
using System;
using System.Web;

namespace Valraria.Wireless {
    public class Global : System.Web.HttpApplication {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Physical application root, set by Session_End and reused by Application_End on the same
        /// instance.
        /// </summary>
        private string sApplicationPath = "";

        public Global() {
            InitializeComponent();
        }

        protected void Application_Start(Object sender, EventArgs e) {
        }

        protected void Session_Start(Object sender, EventArgs e) {
            RenvaZa.StrResourceMgr StrMgr;
            // One manager per session, kept in session state under StringResourceMgr.
            StrMgr = new RenvaZa.StrResourceMgr(RenvaZa.CustomizationModuleType.Wireless, Resources.PortalShared.ResourceManager, Resources.Wireless.ResourceManager, this.Context);
            Session["StringResourceMgr"] = StrMgr;
        }

        protected void Application_BeginRequest(Object sender, EventArgs e) {
        }

        protected void Application_EndRequest(Object sender, EventArgs e) {
        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e) {
        }

        protected void Application_Error(Object sender, EventArgs e) {
            Exception exc = Server.GetLastError();

            if (exc.InnerException != null) {
                // The type is compared by its full name, so only that exact type matches and
                // subclasses do not. Its message is passed URL-encoded as txt.
                if (exc.InnerException.GetType().ToString() == "Valraria.Wireless.NoRightsException") {
                    NoRightsException rightsException = (NoRightsException)(exc.InnerException);
                    Response.Redirect(Request.ApplicationPath + "/Content/Common/NoRights.aspx?txt=" + Server.UrlEncode(rightsException.Message));
                    return;
                }
            }

            if (exc is HttpException) {
                if (((HttpException)exc).GetHttpCode() == 500) {
                    if (((HttpException)exc).ErrorCode == -2147467259) {

                        // Do nothing - this is Request Timeout Exception
                        // following redirect request
                    } else {
                        // Any other HTTP 500 error goes to the request timeout page.
                        Response.Redirect(Request.ApplicationPath + "/RequestTimeout.aspx");
                    }
                }
            }

            Session.Add("LAST_ERROR", exc);
            string eventSource = "ValrariaWireless";
            try {
                // Creating an event source can fail, for example without enough rights, and any
                // such failure is ignored.
                if (!System.Diagnostics.EventLog.SourceExists(eventSource)) {
                    System.Diagnostics.EventLog.CreateEventSource(eventSource, eventSource);
                }
            } catch {
                //Do nothing
            }

            if (exc.InnerException != null) {
                // An inner exception whose message ends with this text goes to the session timeout
                // page and is not logged.
                if (exc.InnerException.Message.EndsWith("Try increasing the history size or session expiry limit.")) {
                    Response.Redirect(Request.ApplicationPath + "/SessionTimeout.aspx");
                    return;
                }
            }
            System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
            myLog.Source = eventSource;
            // Exception.ToString includes the stack trace, so the full trace is logged as an Error
            // entry.
            myLog.WriteEntry(Server.GetLastError().ToString(), System.Diagnostics.EventLogEntryType.Error);
        }

        protected void Session_End(Object sender, EventArgs e) {
            try {
                string sPhysicalPath = HttpRuntime.AppDomainAppPath;
                // The session folder path is the app root, then Temp\, then the SessionID, joined
                // by plain concatenation.
                string sTempPath = @"Temp\" + Session.SessionID;

                this.sApplicationPath = sPhysicalPath;
                if (sPhysicalPath != "" && sTempPath != "") {
                    System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(sPhysicalPath + sTempPath);
                    // RemoveFile deletes only files, so the empty folder tree stays until
                    // Application_End.
                    if (dInfo.Exists) {
                        //following call will remove all files in this directory and all files in all subdirectories.
                        RemoveFile(dInfo);
                    }
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Works depth-first, deleting files, then subfolders, then the folder itself, since
        /// Delete() without arguments fails on a folder that is not empty. A failure at any step is
        /// swallowed and that part is left behind.
        /// </summary>
        private void RemoveDirectory(System.IO.DirectoryInfo dInfo) {

            // remove all files in this directory, without throwing exception if cannot delete
            try {
                this.RemoveFiles(dInfo);
            } catch {
            }
            // remove all subdirectories.
            System.IO.DirectoryInfo[] dInfoSubDirs = dInfo.GetDirectories();
            foreach (System.IO.DirectoryInfo dInfoSubDir in dInfoSubDirs) {
                try {
                    this.RemoveDirectory(dInfoSubDir);
                } catch {
                }
            }

            // delete directory itself
            try {
                dInfo.Delete();
            } catch {
            }
        }

        /// <summary>
        /// Follows the same recursion as RemoveDirectory but never deletes folders.
        /// </summary>
        private void RemoveFile(System.IO.DirectoryInfo dInfo) {
            // remove all files in this directory, if can.
            try {
                this.RemoveFiles(dInfo);
            } catch {
            }

            // remove all files in subdirectories.
            System.IO.DirectoryInfo[] dInfoSubDirs = dInfo.GetDirectories();
            foreach (System.IO.DirectoryInfo dInfoSubDir in dInfoSubDirs) {
                try // not able to remove file, pass exception
                {
                    this.RemoveFile(dInfoSubDir);
                } catch {
                }
            }
        }

        private void RemoveFiles(System.IO.DirectoryInfo dInfo) {
            // remove all files in this directory.
            System.IO.FileInfo[] fileInfs = dInfo.GetFiles();
            foreach (System.IO.FileInfo fInfo in fileInfs) {
                try {
                    // Resetting the attributes to Normal clears read-only so Delete can succeed,
                    // and a failure on one file does not stop the rest.
                    System.IO.File.SetAttributes(fInfo.FullName, System.IO.FileAttributes.Normal);
                    fInfo.Delete();
                } catch (Exception) {
                }
            }
        }

        protected void Application_End(Object sender, EventArgs e) {
            try {
                // sApplicationPath is set only after a Session_End on this instance. If it is
                // still empty, the application root path is used instead.
                string sRootPath = this.sApplicationPath != "" ? this.sApplicationPath : HttpRuntime.AppDomainAppPath;
                // Every subfolder of Temp is removed, whichever session created it.
                System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(sRootPath + @"Temp\");
                System.IO.DirectoryInfo[] dirs = dInfo.GetDirectories();
                foreach (System.IO.DirectoryInfo dir in dirs) {
                    RemoveDirectory(dir);
                }
            } catch (Exception) {
            }

        }

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
