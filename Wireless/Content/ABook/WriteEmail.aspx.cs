using System;
using System.Collections;
using System.IO;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Wireless.Content.ABook
{
	/// <summary>
	/// Mobile page that writes an e-mail and sends it through the configured mail server. Its links
	/// name what it is about: an entry or another record with an address ("key", "email"), a
	/// document of an entry, attached ("dockey", "parentkey"), or documents of the company library,
	/// attached (their keys in the session, the folder in "folderkey"). The message goes to the
	/// entry (recorded on it as the library does) or to the address, and to the addresses typed or
	/// picked (EntryPicker, which adds them to the session's To, Cc and Bcc).
	/// </summary>
	public class WriteEmail : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
	{
		protected string interfaceStringTo = "";
		protected string interfaceStringCc = "";
		protected string interfaceStringBcc = "";
		protected string interfaceStringPick = "";
		protected string interfaceStringSubject = "";
		protected string interfaceStringAttachment = "";
		protected string interfaceStringBody = "";
		protected string interfaceStringPriority = "";
		protected string interfaceStringTextForNote = "";
		protected string interfaceStringSend = "";
		protected string interfaceStringCancel = "";
		protected System.Web.UI.MobileControls.Panel writeEmailPanel;
		protected System.Web.UI.MobileControls.Form Form1;
		private const string PickingSession = "__email_picking";
		private Valraria.Wireless.PanelControls.ABook.WriteEmail.PanelControls pcs;
		private Encodable CurrentKey, DocKey, ParentKey, FolderKey;
		private string EntryKey;
		private string MainEmail;
		private ArrayList DocKeys = new ArrayList();
		private RenvaZa.StrResourceMgr m_StrMgr;
		private AddressBookMaster abMaster;
		private string LoginString;

		protected void Page_Load(object sender, EventArgs e)
		{
			SessionManagement.CheckAccess(this);
			m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
			interfaceStringTo = m_StrMgr.GetString(-1, "GEN_EMAIL_TO");
			interfaceStringCc = m_StrMgr.GetString(-1, "GEN_EMAIL_CC");
			interfaceStringBcc = m_StrMgr.GetString(-1, "GEN_EMAIL_BCC");
			interfaceStringPick = m_StrMgr.GetString(-1, "GEN_EMAIL_PICK_RECIPIENTS");
			interfaceStringSubject = m_StrMgr.GetString(-1, "GEN_EMAIL_SUBJECT");
			interfaceStringAttachment = m_StrMgr.GetString(-1, "GEN_EMAIL_ATTACHMENT");
			interfaceStringBody = m_StrMgr.GetString(-1, "GEN_EMAIL_BODY");
			interfaceStringPriority = m_StrMgr.GetString(-1, "GEN_EMAIL_PRIORITY");
			interfaceStringTextForNote = m_StrMgr.GetString(-1, "GEN_EMAIL_TEXT_FOR_NOTE");
			interfaceStringSend = m_StrMgr.GetString(-1, "GEN_EMAIL_SEND");
			interfaceStringCancel = m_StrMgr.GetString(-1, "GEN_TXT_CANCEL");
			this.DataBind();
			BackLinkManagement.Set(this, "blCLibraryEmailPage");
			abMaster = SessionManagement.ABMaster(this);
			LoginString = SessionManagement.LoginString(this);

			if (Request.QueryString["key"] != null)
				CurrentKey = new Encodable(this, "key");
			if (Request.QueryString["dockey"] != null)
				DocKey = new Encodable(this, "dockey");
			if (Request.QueryString["parentkey"] != null)
				ParentKey = new Encodable(this, "parentkey");
			if (Request.QueryString["folderkey"] != null)
				FolderKey = new Encodable(this, "folderkey");

			// The entry the message is to: the linked entry, or the entry of the linked document.
			if (CurrentKey != null && IsEntryKey(CurrentKey.Value))
				EntryKey = CurrentKey.Value;
			else if (DocKey != null && ParentKey != null && IsEntryKey(ParentKey.Value))
				EntryKey = ParentKey.Value;
			EmailAccess emailAccess = abMaster.CreateEmailAccess(LoginString);
			MainEmail = Request.QueryString["email"] ?? "";
			if (MainEmail == "" && EntryKey != null)
				MainEmail = emailAccess.GetBestEmailAddress(EntryKey, true, true);

			if (DocKey != null)
				DocKeys.Add(DocKey.Value);
			else if (FolderKey != null && Session["__clibrary_selected_doc_keys"] is ArrayList)
				DocKeys = (ArrayList)Session["__clibrary_selected_doc_keys"];

			pcs = new Valraria.Wireless.PanelControls.ABook.WriteEmail.PanelControls(writeEmailPanel, m_StrMgr);
			if (!IsPostBack)
				DisplayForm();
		}

		private static bool IsEntryKey(string key)
		{
			int type = ObjectType.GetObjectType(key);
			return type == ObjectType.AbEntry || type == ObjectType.Company || type == ObjectType.Contact || type == ObjectType.Individual;
		}

		private void DisplayForm()
		{
			pcs.PrefillLists();
			pcs.Body.Rows = 5;
			pcs.Body.Cols = 20;
			pcs.Header.Text = m_StrMgr.GetString(-1, "GEN_TITLE_WRITE_EMAIL");
			string name = "";
			if (EntryKey != null)
			{
				AbEntry entry = MaxData.getEntryByKey(abMaster.CreateAbEntryAccess(LoginString), EntryKey);
				if (entry != null)
					name = MaxData.getEntryName(entry);
			}
			pcs.MainToAddr.Text = MainEmail == "" ? name : name == "" ? MainEmail : name + " <" + MainEmail + ">";

			ArrayList names = new ArrayList();
			DocumentAccess docAccess = abMaster.CreateDocumentAccess(LoginString);
			foreach (string docKey in DocKeys)
				names.Add(MaxData.getDocumentByKey(docAccess, docKey).Description.Value);
			pcs.Attachment.Text = string.Join(", ", (string[])names.ToArray(typeof(string)));
			pcs.LabelAttachment.Visible = pcs.Attachment.Visible = names.Count > 0;
			pcs.TextForNote.Visible = pcs.IncludeBodyInNote.Visible = pcs.SaveDocument.Visible = EntryKey != null;

			// Back from picking recipients: the form as it was, with the picked addresses.
			if (Session[PickingSession] != null)
			{
				pcs.To.Text = (string)Session["To"];
				pcs.Cc.Text = (string)Session["Cc"];
				pcs.Bcc.Text = (string)Session["Bcc"];
				pcs.Subject.Text = (string)Session["__email_subject"];
				pcs.Body.TextValue = (string)Session["__email_body"];
				Session.Remove(PickingSession);
			}
		}

		protected void btnOk_OnClick(object sender, EventArgs e)
		{
			System.Web.UI.MobileControls.Label errorLabel = (System.Web.UI.MobileControls.Label)writeEmailPanel.Content.FindControl("errorLabel");
			string tempFolder = Path.Combine(Path.GetTempPath(), "valraria-email-" + Guid.NewGuid().ToString("N"));
			try
			{
				AttachmentList attachments = new AttachmentList();
				DocumentAccess docAccess = abMaster.CreateDocumentAccess(LoginString);
				foreach (string docKey in DocKeys)
				{
					string file = docAccess.Download(docKey, tempFolder);
					Attachment attachment = new Attachment();
					attachment.Filename.Value = Path.GetFileName(file);
					attachment.Data = new MemoryStream(File.ReadAllBytes(file));
					attachments.Add(attachment);
				}
				ArrayList to = Addresses(pcs.To.Text), cc = Addresses(pcs.Cc.Text), bcc = Addresses(pcs.Bcc.Text);
				int priority = int.Parse(pcs.Priority.Selection.Value);
				bool includeBody = pcs.IncludeBodyInNote.Items[0].Selected;
				bool saveDocument = pcs.SaveDocument.Items[0].Selected;
				EmailAccess emailAccess = abMaster.CreateEmailAccess(LoginString);
				if (EntryKey != null && MainEmail != "")
					emailAccess.SendTextEmail(EntryKey, MainEmail, to, cc, bcc, pcs.Subject.Text, pcs.Body.TextValue, attachments, priority, includeBody, pcs.TextForNote.Text, saveDocument,
						pcs.TextForNote.Text.Length > 0 || includeBody || emailAccess.IsEmailLoggingDefinedForLoggedInUser());
				else
				{
					if (MainEmail != "")
						to.Insert(0, MainEmail);
					emailAccess.SendTextEmail(to, cc, bcc, pcs.Subject.Text, pcs.Body.TextValue, attachments, priority, false, "", false);
				}
				GoBack();
			}
			catch (MxException ex)
			{
				errorLabel.Text = ex.ErrorMessage;
			}
			finally
			{
				if (Directory.Exists(tempFolder))
					Directory.Delete(tempFolder, true);
			}
		}

		/// <summary>The addresses of a recipients box, separated by semicolons (as EntryPicker adds them).</summary>
		private static ArrayList Addresses(string text)
		{
			ArrayList list = new ArrayList();
			foreach (string address in (text ?? "").Split(';'))
				if (address.Trim().Length > 0)
					list.Add(address.Trim());
			return list;
		}

		protected void btnCancel_OnClick(object sender, EventArgs e)
		{
			GoBack();
		}

		protected void btnPickTo_OnClick(object sender, EventArgs e) { Pick("to"); }
		protected void btnPickCc_OnClick(object sender, EventArgs e) { Pick("cc"); }
		protected void btnPickBcc_OnClick(object sender, EventArgs e) { Pick("bcc"); }

		/// <summary>Keeps the form in the session and lets EntryPicker add recipients to the field.</summary>
		private void Pick(string field)
		{
			Session["To"] = pcs.To.Text;
			Session["Cc"] = pcs.Cc.Text;
			Session["Bcc"] = pcs.Bcc.Text;
			Session["__email_subject"] = pcs.Subject.Text;
			Session["__email_body"] = pcs.Body.TextValue;
			Session[PickingSession] = true;
			if (DocKey != null)
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(DocKey, ParentKey, "email", field));
			else
				RedirectToMobilePage(UrlManagement.CLibraryPickRecipientUrl(FolderKey ?? CurrentKey, "email", field));
		}

		/// <summary>Back to the page the link came from: the document, the library, the entry or the record.</summary>
		private void GoBack()
		{
			if (DocKey != null)
				RedirectToMobilePage(UrlManagement.DocDetailsUrl(new Encodable(this, "key", true, DocKey.Value), ParentKey));
			else if (FolderKey != null)
				RedirectToMobilePage(Request.QueryString["fromsearchresults"] == "true"
					? UrlManagement.CLibraryListAllUrl(new Encodable(this, "key", true, FolderKey.Value))
					: UrlManagement.CLibraryListUrl(new Encodable(this, "key", true, FolderKey.Value)));
			else if (EntryKey != null)
				RedirectToMobilePage(UrlManagement.AbDetailsPageUrl(EntryKey));
			else if (ObjectType.GetObjectType(CurrentKey.Value) == ObjectType.CSCase)
				RedirectToMobilePage(UrlManagement.CSCaseDetailsUrl(CurrentKey));
			else
				RedirectToMobilePage(UrlManagement.AppointmentDetailsUrl(CurrentKey.Value));
		}
	}
}
