/*
 * Runs a dialog page that keeps uploaded files in an "Attachments" folder under a message folder
 * path taken from the query string. Page_Load sets the captions from the session's string resource
 * manager and shows the size limit. On first load, and after each attach or remove,
 * RefreshAttachList walks the folder tree, refills the list box and sends the opener's
 * hidAttachments field a comma-separated list of file names. Uploads pass CheckFileSize, which
 * throws to reject a file, and are then saved into a new "att"-prefixed subfolder. Every handler
 * uses the folder path that Page_Load sets, so Page_Load must run first.
 */
using System;
using System.Data;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Dialogs.Email
{
    public class Attachments : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlTitle pageTitle;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageFolderPath;
        protected System.Web.UI.WebControls.Label lblFileBrowseHeader;
        protected System.Web.UI.WebControls.FileUpload fileAttachment;
        protected System.Web.UI.WebControls.Label lblAddFileToList;
        protected System.Web.UI.WebControls.Button attach_file_btn;
        protected System.Web.UI.WebControls.Label lblCurrentAttachments;
        protected System.Web.UI.WebControls.ListBox atach_file_list;
        protected System.Web.UI.WebControls.Button remove_file_btn;
        protected System.Web.UI.WebControls.Button close_btn;
        protected System.Web.UI.WebControls.Label lblFileSize;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;

        /// <summary>
        /// Set again on each request in Page_Load, and it ends with a backslash so that subfolder
        /// and file names can be appended directly.
        /// </summary>
        private string m_sAttachmentDir;
        private RenvaZa.StrResourceMgr m_StrResMgr;
        /// <summary>
        /// Rebuilt by RefreshAttachList, and AddDirectoryFiles appends each name followed by ", "
        /// until the last separator is trimmed.
        /// </summary>
        private string attachmentFileNames;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Do not cache the page so that back button events are captured.
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

            // Create attachment directory to store the attachments
            m_sAttachmentDir = ImapUtility.CheckMessageFolderPath(Request.QueryString["messageFolderPath"].ToString(), this) + "Attachments\\";
            // CreateDirectory leaves an existing folder and its contents as they are, so calling
            // it on every request keeps the files already attached.
            System.IO.Directory.CreateDirectory(m_sAttachmentDir);

            // Get the string resource manager from the session
            m_StrResMgr = (RenvaZa.StrResourceMgr) Session["StringResourceManager"];
            pageTitle.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_ATTACHMENT");
            lblFileBrowseHeader.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_ATTACHMENT_CHOOSE_FILE");
            lblAddFileToList.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_ATTACHMENT_ADD_FILE");
            attach_file_btn.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_ATTACHMENT_ATTACH");
            lblCurrentAttachments.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_ATTACHMENT_CURRENT_LIST");
            remove_file_btn.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_REMOVE");
            close_btn.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CLOSE");

            // Reads the same setting that CheckFileSize uses, but a missing value, or one of zero
            // or below, falls back to 4096 for the displayed text only; a non-numeric value makes
            // Convert.ToInt32 throw.
            int limitMBSize = 4096;
            if (System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
            {
                limitMBSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
            }
            if (limitMBSize <= 0)
            {
                limitMBSize = 4096; // If not set, default file limit size is 4 MB
            }

            lblFileSize.Text = string.Format(m_StrResMgr.GetString(-1, "MSG_EMAIL_ATTACHMENT_FILE_SIZE"), limitMBSize);

            // Captions are set above this return so postbacks get them too, and on postback the
            // list is rebuilt by the click handlers after they change the files.
            if (IsPostBack)
            {
                return;
            }

            RefreshAttachList();
        }

        // This method loads the attached file list into a list box
        private void RefreshAttachList()
        {
            // Clear the attachment file name list
            attachmentFileNames = "";

            // Clear the list box 
            atach_file_list.Items.Clear();
            // Add files to list box
            AddDirectoryFiles(m_sAttachmentDir);

            // Remove the tailing ","
            if (attachmentFileNames.EndsWith(", "))
            {
                // For example "a.txt, b.pdf, " becomes "a.txt, b.pdf".
                attachmentFileNames = attachmentFileNames.Substring(0, attachmentFileNames.LastIndexOf(", "));
            }
            // Update file name hidden control
            string script = @"var callee = dialogArguments;
					                         callee.document.getElementById('hidAttachments').value = '" +
            attachmentFileNames.Replace("\\", "\\\\").Replace("'", "\\'") + "';";
            RegisterStartupScript("updateFileNames", SessionVars.ScriptEnclose(script));
        }

        // This method adds the file to the list box by using recursion
        private void AddDirectoryFiles(string sDirName)
        {
            // Lists a folder's own files before recursing into its subfolders, which is how files
            // saved in the att subfolders are found; each item shows the bare name and keeps the
            // full path as its value for deletion.
            string[] files = Directory.GetFiles(sDirName);
            foreach (string sFile in files)
            {
                FileInfo currentFile = new FileInfo(sFile);
                atach_file_list.Items.Add(new ListItem(currentFile.Name, sFile));
                attachmentFileNames += currentFile.Name + ", ";
            }
            string[] dirs = Directory.GetDirectories(sDirName);
            foreach (string sDir in dirs)
            {
                AddDirectoryFiles(sDir);
            }
        }

        protected void btnClose_Click(object sender, System.EventArgs e)
        {
            // Sets returnValue to '1' for the opener of the modal dialog before the window closes.
            ClientScript.RegisterStartupScript(this.GetType(), "CloseDialog", SessionVars.ScriptEnclose("window.returnValue='1'; window.close();"));
        }

        protected void btnRemoveFile_Click(object sender, System.EventArgs e)
        {
            // Each delete has its own try, so one file that can't be deleted doesn't stop the
            // others; the alert is registered under a single key, so at most one alert appears per
            // request.
            for (int i = 0; i < atach_file_list.Items.Count; i++)
            {
                if (atach_file_list.Items[i].Selected)
                {
                    try
                    {
                        File.Delete(atach_file_list.Items[i].Value);
                    }
                    catch
                    {
                        string script = "alert('" + m_StrResMgr.GetString(-1, "MSG_FILE_NOT_ACCESSIBLE") + "');";
                        ClientScript.RegisterStartupScript(this.GetType(), "FileNotAccessible", SessionVars.ScriptEnclose(script));
                    }
                }
            }
            RefreshAttachList();
        }

        protected void btnAttachFile_Click(object sender, System.EventArgs e)
        {
            // With no file chosen, the handler returns without touching the folder or the list.
            if (fileAttachment.FileName.Trim().Length == 0)
            {
                return;
            }

            try
            {
                CheckFileSize();
            }
            catch (System.Exception exp)
            {
                SessionVars.Alert(this, "Error: " + exp.Message + "");
                return;
            }

            // Create random directory name
            string dirName = "att" + (new Random((int)DateTime.Now.Ticks)).Next(10000000, 99999999).ToString() + "\\";

            System.IO.Directory.CreateDirectory(m_sAttachmentDir + dirName);
            fileAttachment.SaveAs(m_sAttachmentDir + dirName + fileAttachment.FileName);

            // Dispose the file attachment handle  
            fileAttachment.Dispose();

            RefreshAttachList();
        }

        private void CheckFileSize()
        {
            long nFileSize = fileAttachment.FileContent.Length;

            // Check the total file size against the Email Attachment limit
            int limitKBSize = 1024; //  Default File size is 1MB
            if (System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
            {
                limitKBSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
            }

            // A limit of 0 turns the check off. With a limit of 500, for example, the bound is
            // 512000 bytes, and a 600000-byte file is rejected and reported as 585 KB, because the
            // integer division truncates.
            if (limitKBSize != 0 && nFileSize > (limitKBSize * 1024))
            {
                throw new Exception(string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_ATTACHMENT_FILE_SIZE"), (Convert.ToInt32(nFileSize / 1024)), limitKBSize));
            }
        }
    }
}
