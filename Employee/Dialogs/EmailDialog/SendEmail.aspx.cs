/*
 * Runs a server-side email compose dialog. It works out recipients from query, form and Session
 * values, lets the user edit the subject, body and attachments, and sends either one combined
 * message or one message per address-book entry, logging notes and documents as it goes. The first
 * GET only checks the login and the sender's own address, then emits a script that posts the form
 * back with fakePostback set; that second request fills the send-option list, resolves recipients
 * in DefineInput and prepares the form. Later round trips are steered by hidden fields:
 * hidRefreshCmd carries a command from client script, mid names a Session slot where the body is
 * cached between requests, and two GUIDs key the logging-detail data kept in Session. Recipient
 * state lives in fields that DefineInput re-creates, so every method that calls it starts those
 * lists afresh.
 */
#region using

using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.IO;

using Valraria.Data;
using Valraria.Employee;
using Valraria.Web.UI;
using Valraria.Employee.StaticClasses.Email;
using System.Collections.Generic;
using System.Collections.Specialized;

#endregion

namespace Valraria.Employee.Dialogs.EmailDialog
{
	/// <summary>
	/// Email Dialog
	/// </summary>
	public partial class SendEmail : System.Web.UI.Page
	{
		#region Protected controls

		#region Hidden fields
		protected System.Web.UI.HtmlControls.HtmlGenericControl pageTitle;
		/// <summary>
		/// Holds the id under which CacheMessage keeps the editor body in Session; it stays empty
		/// until the first CacheMessage call assigns one.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden mid;
		/// <summary>
		/// Two GUIDs made on the first request key the logging-detail data in Session: this one for
		/// the committed copy, the next for the working copy that the logging dialog edits.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLoggingDetailSessionId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLoggingDetailTempSessionId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLoggingDetails;
		/// <summary>
		/// Pipe-separated address-book keys of the selected entries, read by GetBunchOfKeys and
		/// GetAbEntriesFromToField.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		/// <summary>
		/// Pipe-separated, URL-encoded document keys to attach; LoadAttachmentsFromCompanyLibrary
		/// decodes and downloads each one.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedAttachmentKeys;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKey;
		/// <summary>
		/// Set to "postback" by the script emitted on the first request; IsFakePostBack tests it,
		/// and Page_Load clears it once the form is prepared.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden fakePostback;
		/// <summary>
		/// Command from client script, such as SwitchToSeparately or RemoveMergeFieldsAndSend, that
		/// Page_Load acts on and then clears.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRefreshCmd;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCaretPosition;
		/// <summary>
		/// Set to "yes" once the missing-address alert has had its chance, so DefineInput pops that
		/// alert at most once per dialog.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidNoEmailMessageShown;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContent;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidLoadEmailAddress;
		/// <summary>
		/// Working folder for the message; its Attachments\ subfolder holds the files that
		/// AddAttachments sends.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMessageFolderPath;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachments;
		/// <summary>
		/// Set to "true" after a library document has been downloaded, so later requests do not
		/// download the documents again.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCompanyLibraryAttachmentsLoaded;
		/// <summary>
		/// HIGH or LOW maps to priority 2 or 0 in DoSendEmail; any other value gives 1.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidPriority;
		/// <summary>
		/// Key passed to the merge-field dialog; the prepare postback sets it to ToKey, or to
		/// "SendEmail" when there is no key.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidToKey;
		#endregion

		#region Panels
		protected System.Web.UI.WebControls.Panel panelExpiredSession;
		#endregion

		#region Buttons
		protected System.Web.UI.WebControls.Button btnSend;
		protected System.Web.UI.WebControls.Button btnTo;
		protected System.Web.UI.WebControls.TextBox fieldTo;
		protected System.Web.UI.WebControls.Button btnCc;
		protected System.Web.UI.WebControls.TextBox fieldCc;
		protected System.Web.UI.WebControls.Button btnBcc;
		protected System.Web.UI.WebControls.TextBox fieldBcc;
		protected System.Web.UI.WebControls.TextBox fieldSubject;
		protected System.Web.UI.WebControls.Button btnAttachments;
		protected System.Web.UI.WebControls.TextBox txtAttachments;
		#endregion

		#region UltimateEditor

		protected Karamasoft.WebControls.UltimateEditor.UltimateEditor UltimateEditor1;
		protected Karamasoft.WebControls.UltimateSpell.UltimateSpell UltimateSpell;
		#endregion

		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.TextBox fieldNote;
		protected System.Web.UI.WebControls.CheckBox cbIncludeBody;
		protected System.Web.UI.WebControls.CheckBox cbSaveInDocs;
		protected System.Web.UI.WebControls.Button btnLoggingDetails;
		protected System.Web.UI.WebControls.DropDownList ddlSendOption;
		protected System.Web.UI.WebControls.DropDownList ddlFormat;
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl additionalControls;
		
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAbEntryChooserTo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddUserChooserTo;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAbEntryChooserCc;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddUserChooserCc;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddAbEntryChooserBcc;
		protected System.Web.UI.HtmlControls.HtmlGenericControl ddUserChooserBcc;

		
		protected System.Web.UI.WebControls.Panel SendEmailPanel;
		protected System.Web.UI.HtmlControls.HtmlForm SendEmailForm;
		#endregion Protected controls

		/// <summary>
		/// String lookup taken from Session in SetInterfaceStrings during OnInit. It is therefore
		/// set before Page_Load runs, and every handler uses it.
		/// </summary>
		private RenvaZa.StrResourceMgr m_StrResMgr;

		// to use as window/document title, and top header
		protected string interfaceStringPageTitle = "";
		protected string interfaceStringDialogTitle = "";

		// string in script, which use ScriptEnclose() to json encode them, some use the same string, but stored twice
		protected string interfaceStringSessionTimeout = "";
		protected string interfaceStringSessionExpired = "";
		protected string interfaceStringExpireReason = "";

		protected string interfaceStringTo = "";
		protected string interfaceStringCC = "";
		protected string interfaceStringBCC = "";
		protected string interfaceStringSubject = "";

		protected string interfaceStringLogging = "";
		protected string interfaceStringTextForNote = "";

		/// <summary>
		/// Fills captions and script strings from the session's string resources. The chooser menu
		/// labels reuse the same two resource keys for To, Cc and Bcc.
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Appended to the To, Cc and Bcc button captions; for example, a caption of To becomes
			// "To >>".
			string suffix = " >>";
			m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];
			pageTitle.InnerText = m_StrResMgr.GetString(-1, "GEN_EMAIL_PAGE_TITLE");

			interfaceStringSessionTimeout = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_TIME_OUT");
			interfaceStringSessionExpired = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED");
			interfaceStringExpireReason = m_StrResMgr.GetString(-1, "MSG_LINK_SESSION_EXPIRED_REASON");

			// to button
			btnTo.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_TO") + suffix;

			// cc button
			btnCc.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_CC") + suffix;

			// bcc button
			btnBcc.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_BCC") + suffix;

			// subject
			interfaceStringSubject = m_StrResMgr.GetString(-1, "FLD_EMAIL_SUBJECT");

			// attachment
			btnAttachments.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_ATTACHMENTS");

			// logging groupbox title
			interfaceStringLogging = m_StrResMgr.GetString(-1, "FLD_EMAIL_LOGGING");

			// text for notes
			interfaceStringTextForNote = m_StrResMgr.GetString(-1, "FLD_EMAIL_TEXT_FOR_NOTE");

			// includebody
			cbIncludeBody.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_INCLUDE_IN_NOTE");

			// savein docs
			cbSaveInDocs.Text = m_StrResMgr.GetString(-1, "FLD_EMAIL_SAVE_IN_DOC");

			// logging details
			btnLoggingDetails.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_LOGGING_DETAILS");

			// send button
			btnSend.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_SEND");
			ddAbEntryChooserTo.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_RECIPIENT_PICKER_ABENTRY");
			ddUserChooserTo.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_RECIPIENT_PICKER_USER");
			ddAbEntryChooserCc.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_RECIPIENT_PICKER_ABENTRY");
			ddUserChooserCc.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_RECIPIENT_PICKER_USER");
			ddAbEntryChooserBcc.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_RECIPIENT_PICKER_ABENTRY");
			ddUserChooserBcc.InnerText = m_StrResMgr.GetString(-1, "MNU_EMAIL_RECIPIENT_PICKER_USER");
		}
		#region Global variables

		/// <summary>
		/// Parameter names read through Request in DefineInput: e selects the parameter type, k
		/// carries an entry key, and the presence of cl marks a Company Library launch.
		/// </summary>
		private const string EMAIL_QUERY_STRING_PARAMETER_NAME = "e";
		private const string ENTRY_KEY_QUERY_STRING_PARAMETER_NAME = "k";
		private const string COMPANY_LIBRARY_QUERY_STRING_PARAMETER_NAME = "cl";
		/// <summary>
		/// Window mode passed to MaxPageKeyManager.GetKey and to the merge-field dialog script.
		/// </summary>
		private const int m_iWindowMode = 1;



		/// <summary>
		/// Recipient state that DefineInput rebuilds on every call. ToKey is a single entry key,
		/// ToKeys a list of keys, ToEmail an explicit address, and the three lists hold addresses
		/// parsed from the To, Cc and Bcc text.
		/// </summary>
		private string ToKey;
		private System.Collections.ArrayList ToKeys;
		private string ToEmail;
		private System.Collections.ArrayList ToExtraEmails;
		private System.Collections.ArrayList CcEmails;
		private System.Collections.ArrayList BccEmails;
		
		// own variables
		private string LoginString;
		private AddressBookMaster abMaster = null;
		private AbEntryAccess abAccess = null;
		private AttachmentList attachmentList = null;
		private EmailAccess emailAccess = null;
		private User currentUser = null;
		/// <summary>
		/// Records how the recipients were given. DefineInput sets it and ClearEmailParams reads
		/// it, so DefineInput must run first.
		/// </summary>
		private EmailParameterType paramType;
		private string currentEntryKey;

		#endregion

		#region Page Load

		/// <summary>
		/// Handles three kinds of request in order: the first GET, the self-submitted prepare
		/// postback, and later postbacks carrying a hidRefreshCmd value. ASP.NET runs it before the
		/// control-change and click handlers of the same request.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// The GUIDs are made once and then travel in hidden fields, so every later postback
			// addresses the same logging-detail Session entries.
			if (!IsPostBack)
			{
				hidLoggingDetailSessionId.Value = Guid.NewGuid().ToString();
				hidLoggingDetailTempSessionId.Value = Guid.NewGuid().ToString();
			}

			// Any failure here, including a missing or wrongly typed Session value, is treated as
			// an expired session: the dialog panel is hidden and nothing else runs.
			try
			{
				// The login string returned here is what every access object below is created
				// with.
				LoginString = UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster)Session["maxAb"];
				emailAccess = abMaster.CreateEmailAccess(LoginString);
				abAccess = abMaster.CreateAbEntryAccess(LoginString);
				currentUser = (User)Session["loggedInUser"];
				if (!IsPostBack)
				{
					Valraria.Data.UserAccess userAccess = abMaster.CreateUserAccess(LoginString);
					TimeZoneUtility.RefreshTimeZoneOffset(userAccess, currentUser.Key, this);
				}
			}
			catch
			{
				panelExpiredSession.Visible = true;
				SendEmailPanel.Visible = false;
				return;
			}

			fieldSubject.MaxLength = 255;
			btnAttachments.Attributes.Add("onclick", "AttachFileAfterClick(); return false;");

			// In HTML format, changing the format asks for confirmation first; savedFormat records
			// the value at load so that resetFormat can put the list back when the user cancels.
			// In TEXT format the change submits at once.
			if (ddlFormat.SelectedValue == "HTML" && !ClientScript.IsStartupScriptRegistered("FormatChange"))
			{
				string formatScript = "<script language=\"JavaScript\">var savedFormat=document.getElementById('" + ddlFormat.ClientID
					+ "').value;function resetFormat(){document.getElementById('" + ddlFormat.ClientID
					+ "').value=savedFormat;}</script>";
				ClientScript.RegisterStartupScript(this.GetType(), "FormatChange", formatScript, false);
				ddlFormat.Attributes["onchange"] = "if (!confirm('" + m_StrResMgr.GetString(-1, "MSG_EMAIL_FORMAT_CHANGE_WARNING") + "')) resetFormat(); else this.form.submit();";
			}
			else
			{
				ddlFormat.Attributes["onchange"] = "this.form.submit();";
			}

			// strings used by client script
			string[,] jsStrings = new string[,]
			{
				{ "JSS_MsgSwitchConfirmationOneToSep", "MSG_EMAIL_SWITCH_ONETOSEP" },
				{ "JSS_MsgSwitchConfirmationSepToOne", "MSG_EMAIL_SWITCH_SEPTOONE" },
				{ "JSS_MsgMergeFldConfirmation", "MSG_EMAIL_SENDWITH_MERGEFIELD" }
			};
			// The pairs map client variable names to resource keys, and the generated script block
			// gives client code the localized confirmation texts.
			global::JSStringBuilder jsBuilder = new global::JSStringBuilder(jsStrings);
			this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsBuilder.GetGeneratedString(m_StrResMgr, true));

			// these numbers correspond to the nth tab stop
			btnTo.TabIndex = 0;
			fieldTo.TabIndex = 1;
			btnCc.TabIndex = 2;
			fieldCc.TabIndex = 3;
			btnBcc.TabIndex = 4;
			fieldBcc.TabIndex = 5;
			fieldSubject.TabIndex = 6;
			btnAttachments.TabIndex = 7;
			txtAttachments.TabIndex = 8;
			ddlSendOption.TabIndex = 9;
			ddlFormat.TabIndex = 10;
			UltimateEditor1.TabIndex = 11;
			fieldNote.TabIndex = 12;
			cbIncludeBody.TabIndex = 13;
			cbSaveInDocs.TabIndex = 14;
			btnLoggingDetails.TabIndex = 15;
			btnSend.TabIndex = 16;

			UltimateEditor1.MaxCharCount = 51200;
			// The spell checker covers the subject box and the editor's text box, given as a
			// comma-separated list of client ids.
			UltimateSpell.ControlIdsToCheck = fieldSubject.ClientID + "," + UltimateEditor1.TextBoxID;

			// Runs on every request, before any IsPostBack branch, so selected library documents
			// are downloaded into the attachment folder as soon as their keys arrive; the loaded
			// flag prevents a repeat.
			LoadAttachmentsFromCompanyLibrary();

			UltimateEditor1.CreateFolderSubDirs = "";
			UltimateEditor1.DeleteSubDirs = "";
			UltimateEditor1.FileOverwriteSubDirs = "";
			UltimateEditor1.UploadSubDirs = "";
			UltimateEditor1.ViewSubDirs = "";

			// First request: check that the sender has an address, set control states from rights,
			// resolve the message folder, then return. Recipient work waits for the prepare
			// postback.
			if (!IsPostBack)
			{
				if (!emailAccess.IsEmailAddressDefinedForLoggedInUser())
				{
					this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose("alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_NOT_SETUP_PROFILE") + "\");")));
					DisableAllControls();
				}
				else
				{
					// post back once so the form can be prepared on the server
					this.Controls.Add(new System.Web.UI.LiteralControl("<script language=\"javascript\">GBI('fakePostback').value='postback'; document.forms[0].submit(); </script>"));
				}
				// Save-in-documents needs document insert rights. The note box and the
				// include-body option need note insert rights plus the email-to-note logging
				// option.
				cbSaveInDocs.Enabled = currentUser.Rights.DocumentInsert.Value;
				fieldNote.Enabled = cbIncludeBody.Enabled = currentUser.Rights.NoteInsert.Value && currentUser.Logging.EmailToNote.Value;

				// A blank hidden input is passed by reference to GetMessageFolderPath, and the
				// returned path is kept in hidMessageFolderPath for later requests.
				HtmlInputHidden messageFolder = new HtmlInputHidden();
				messageFolder.Value = "";
				hidMessageFolderPath.Value = ImapUtility.GetMessageFolderPath(ref messageFolder, this.Page);
				return;
			}

			// Prepare postback: build the send-option list, resolve recipients and fill the form
			// once, then clear the flag so later posts take the normal path.
			if (IsFakePostBack())
			{
				SetRadioButtonListItems();
				DefineInput();
				PrepareForm();
				fakePostback.Value = "";
				if (ToKey == "")
					ToKey = "SendEmail";
				hidToKey.Value = ToKey;
				return;
			}

			// Any command means the editor body was cached before the round trip, so the body is
			// restored first.
			if (hidRefreshCmd.Value != "")
				RetrieveCachedMessage();

			// These commands arrive after a client dialog or confirmation; each branch clears
			// hidRefreshCmd so the command acts only once.
			if (hidRefreshCmd.Value == "RefreshToField")
			{
				RefreshOnReturnOfLoggingDetails();
				hidRefreshCmd.Value = "";
			}
			else if (hidRefreshCmd.Value == "SwitchToOneEmail")
			{
				// Back to one email: the To field is refilled from the resolved entries and merge
				// fields are stripped, because one shared message cannot hold per-entry values.
				// The NoMergeField variant skips the strip.
				PopulateToField();
				RemoveMergeFields();
				EnableButtonsAndFields();
				hidRefreshCmd.Value = "";
			}
			else if (hidRefreshCmd.Value == "SwitchToOneEmailNoMergeField")
			{
				PopulateToField();
				EnableButtonsAndFields();
				hidRefreshCmd.Value = "";
			}
			else if (hidRefreshCmd.Value == "SwitchToSeparately")
			{
				// Separately mode: To, Cc and Bcc are locked and To shows a placeholder, because
				// each entry gets its own message.
				DisableButtonsAndFields();
				fieldTo.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_MERGE_TO_LIST");
				fieldCc.Text = "";
				fieldBcc.Text = "";
				hidRefreshCmd.Value = "";
			}
			else if (hidRefreshCmd.Value == "RemoveMergeFieldsAndSend")
			{
				// Sends after the user agreed to drop merge fields. The restored body is stripped,
				// then the same define, collect and send steps as btnSend_Click run, without its
				// address validation.
				RemoveMergeFields();
				hidRefreshCmd.Value = "";
				try
				{
					DefineInput();
					CollectFormData();
					DoSendEmail();
					string script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_SENT") + "\"); window.returnValue = 'ok'; window.close();";
					this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
					ClearEmailParams();
				}
				catch (Exception ex)
				{
					// On failure the error is shown and the client check script is registered
					// again, so the form stays usable.
					SessionVars.Alert(this, "Error: " + ex.Message + "");
					JavascriptCheckMethods();
				}
			}
			else if (hidRefreshCmd.Value == "DoNothing")
			{
				hidRefreshCmd.Value = "";
			}
		}

		/// <summary>
		/// Adds the two send options, with values 0 and 1, and picks the user's default. It runs
		/// only on the prepare postback.
		/// </summary>
		private void SetRadioButtonListItems()
		{
			ddlSendOption.Items.AddRange(new ListItem[]
			{
				new ListItem(m_StrResMgr.GetString(-1, "GEN_EMAIL_SEND_OPTION_ONE_EMAIL"), "0"),
				new ListItem(m_StrResMgr.GetString(-1, "GEN_EMAIL_SEND_OPTION_SEPARATELY"), "1")
			});

			User loggedInUser = (User)Session["loggedInUser"];
			// A non-zero EMAIL_SEND_SEPARATELY setting, for example 1, selects Separately; a
			// missing setting reads as 0 and selects one email.
			if (GetNumericConfigSettingValue(loggedInUser.UserId.ToString(), "EMAIL_SEND_SEPARATELY") != 0)
			{
				ddlSendOption.SelectedIndex = 1;
				DisableButtonsAndFields();
				fieldTo.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_MERGE_TO_LIST");
			}
			else
			{
				ddlSendOption.SelectedIndex = 0;
				PopulateToField();
				EnableButtonsAndFields();
			}
		}

		/// <summary>
		/// Read the query string and form values to find out who the email is sent to
		/// </summary>
		private void DefineInput()
		{
			// Without the address book in Session, the expired panel is shown and the recipient
			// fields keep their old values. Otherwise paramType is chosen by precedence: the e
			// parameter first, then cl, then entrySelection; if none is present, paramType keeps
			// its current field value.
			if (Session["maxAb"] == null)
			{
				panelExpiredSession.Visible = true;
				SendEmailPanel.Visible = false;
				return;
			}

			// This method is called from several places (the prepare postback, send,
			// RecoverEmailToField, GetEmailList and the option change), so every call discards any
			// address lists built earlier in the request.
			ToKey = "";
			ToEmail = "";
			ToKeys = new System.Collections.ArrayList();
			ToExtraEmails = new System.Collections.ArrayList();
			CcEmails = new System.Collections.ArrayList();
			BccEmails = new System.Collections.ArrayList();

			string emailParameter = Request[EMAIL_QUERY_STRING_PARAMETER_NAME];
			string entryKeyParameter = Request[ENTRY_KEY_QUERY_STRING_PARAMETER_NAME];
			string companyLibraryParameter = Request[COMPANY_LIBRARY_QUERY_STRING_PARAMETER_NAME];
			string entrySelection = Request["entrySelection"];

			// An e value of "1" means the entry key is in k. Any other non-empty value is the
			// address itself and is used as ToEmail under TextSelection.
			if (emailParameter != null && emailParameter != "")
			{
				if (emailParameter == "1")
					paramType = EmailParameterType.EntryKey;
				else
					paramType = EmailParameterType.TextSelection;
			}
			else if (companyLibraryParameter != null)
			{
				// Company Library launch: the page key manager may hold a detail entry key. Either
				// way only one-email mode is allowed, the merge-field tool is turned off, and the
				// no-address alert is suppressed by marking it as already shown.
				MaxPageKeyManager keyManager = new MaxPageKeyManager(this.Page);
				string detailKey;
				if ((detailKey = keyManager.GetKey(m_iWindowMode)) != string.Empty)
				{
					paramType = EmailParameterType.DetailEntry;
					hidCurrentKey.Value = detailKey;
				}
				else
				{
					paramType = EmailParameterType.EntryKey;
				}
				ddlSendOption.Enabled = false;
				ddlSendOption.SelectedIndex = 0;
				hidNoEmailMessageShown.Value = "yes";
				UltimateEditor1.LoadToolbarsFromXml();
				UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = false;
			}
			else if (entrySelection != null)
			{
				// entrySelection 0 is the current entry passed as currentEntryKey, 1 is the
				// selected entries in hidSelectedValues, and 2 is every entry in the session's
				// list search. Each falls back to a lesser type when nothing is found, and any
				// other value forces EntryKey with the option list disabled.
				if (entrySelection == "0")
				{
					currentEntryKey = Request["currentEntryKey"];
					if (currentEntryKey != null && currentEntryKey != "")
						paramType = EmailParameterType.DetailEntry;
					else
						paramType = EmailParameterType.EntryKey;
				}
				else if (entrySelection == "1")
				{
					if (GetBunchOfKeys().Count > 0)
						paramType = EmailParameterType.MultipleEntries;
					else if (hidCurrentKey.Value != "")
						paramType = EmailParameterType.DetailEntry;
					else
						paramType = EmailParameterType.EntryKey;
				}
				else if (entrySelection == "2")
				{
					if (GetListOfAllKeys().Count > 0)
						paramType = EmailParameterType.MultipleEntries;
					else
						paramType = EmailParameterType.EntryKey;
				}
				else
				{
					paramType = EmailParameterType.EntryKey;
					ddlSendOption.Enabled = false;
				}
			}

			// only show the "no email address" message once
			bool showMessage = false;
			if (hidNoEmailMessageShown.Value != "yes")
			{
				showMessage = true;
				hidNoEmailMessageShown.Value = "yes";
			}

			// Each case sets ToKey or ToKeys and, on the first pass only, checks that the
			// recipient has an address. TextSelection and DetailEntry fall back to k when no key
			// is otherwise known.
			switch (paramType)
			{
				case EmailParameterType.EntryKey:
					if (entryKeyParameter != null && entryKeyParameter != "")
					{
						ToKey = entryKeyParameter;
						hidCurrentKey.Value = ToKey;
						if (showMessage)
							CheckEmail(ToKey, showMessage);
					}
					break;

				case EmailParameterType.MultipleEntries:
					if (entrySelection != null && entrySelection == "2")
						ToKeys = GetListOfAllKeys();
					else
						ToKeys = GetBunchOfKeys();
					if (showMessage)
						CheckEmails(ToKeys, showMessage);
					break;

				case EmailParameterType.TextSelection:
					ToEmail = emailParameter;
					ToKey = hidCurrentKey.Value;
					if (ToKey == "" && entryKeyParameter != null && entryKeyParameter != "")
						ToKey = entryKeyParameter;
					if (showMessage)
						CheckEmail(ToKey, showMessage);
					break;

				case EmailParameterType.DetailEntry:
					if (entrySelection != null && entrySelection == "0")
						ToKey = currentEntryKey;
					else
						ToKey = hidCurrentKey.Value;
					if (ToKey == "" && entryKeyParameter != null && entryKeyParameter != "")
						ToKey = entryKeyParameter;
					if (showMessage)
						CheckEmail(ToKey, showMessage);
					break;
			}
		}

		/// <summary>
		/// Keys of the selected entries, separated by '|'
		/// </summary>
		private System.Collections.ArrayList GetBunchOfKeys()
		{
			// A value without a pipe gives a one-element list and an empty field gives an empty
			// list. Splitting keeps empty pieces, so "a||b" gives "a", "" and "b".
			System.Collections.ArrayList keys = new System.Collections.ArrayList();
			if (hidSelectedValues.Value == "")
				return keys;

			if (hidSelectedValues.Value.IndexOf("|") > -1)
			{
				foreach (string key in hidSelectedValues.Value.Split('|'))
					keys.Add(key);
				return keys;
			}

			keys.Add(hidSelectedValues.Value);
			return keys;
		}

		/// <summary>
		/// Keys of all entries in the current address book search list
		/// </summary>
		private System.Collections.ArrayList GetListOfAllKeys()
		{
			System.Collections.ArrayList keys = new System.Collections.ArrayList();
			try
			{
				// Expects a search string shaped like LIST(k1,k2). For example, "LIST(a,b)" has
				// length 9, so Substring(5, 3) gives "a,b" and the keys a and b. Other shapes give
				// no keys, and a missing Session value throws and is swallowed, also giving an
				// empty list.
				string searchString = Session["_AB_searchstring"].ToString();
				if (searchString.StartsWith("LIST(") && searchString.EndsWith(")") && 6 < searchString.Length)
				{
					string[] listKeys = searchString.Substring(5, searchString.Length - 6).Split(",".ToCharArray());
					foreach (string key in listKeys)
					{
						if (0 < key.Length)
							keys.Add(key);
					}
				}
			}
			catch (Exception)
			{
			}
			return keys;
		}

		/// <summary>
		/// Returns whether the entry has a usable address. When it lacks one and popMessage is set,
		/// an alert is added; in Separately mode the script also closes the dialog with a cancel
		/// result, because nothing could be sent.
		/// </summary>
		private bool CheckEmail(string key, bool popMessage)
		{
			if (!CheckEmailToSendTo(key) && popMessage)
			{
				string script;
				if (ddlSendOption.SelectedIndex == 0)
					script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRY_NOT_SETUP") + "\");";
				else
					script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRY_NOT_SETUP_SEPARATELY_MODE") + "\"); window.returnValue='cancel'; window.close();";
				this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose(script)));
			}
			return CheckEmailToSendTo(key);
		}

		/// <summary>
		/// Counts keys without an address and returns true when at least one key has an address. In
		/// one-email mode, or when only some are missing, the plural warning is shown. When all are
		/// missing in Separately mode the dialog closes, using the singular text for one key. For
		/// example, 3 keys with 3 missing in Separately mode gives the plural text and a close.
		/// </summary>
		private bool CheckEmails(System.Collections.ArrayList ToKeys, bool popMessage)
		{
			int missingCount = 0;
			for (int i = 0; i < ToKeys.Count; i++)
			{
				if (!CheckEmailToSendTo(ToKeys[i].ToString()))
					missingCount++;
			}

			if (missingCount > 0 && popMessage)
			{
				string script;
				if (ddlSendOption.SelectedIndex == 0)
					script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRIES_NOT_SETUP") + "\");";
				else if (missingCount < ToKeys.Count)
					script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRIES_NOT_SETUP") + "\");";
				else if (missingCount == 1)
					script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRY_NOT_SETUP_SEPARATELY_MODE") + "\"); window.returnValue='cancel'; window.close();";
				else
					script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRIES_NOT_SETUP_SEPARATELY_MODE") + "\"); window.returnValue='cancel'; window.close();";
				this.Controls.Add(new System.Web.UI.LiteralControl(SessionVars.ScriptEnclose(script)));
			}

			return missingCount < ToKeys.Count;
		}

		/// <summary>
		/// An entry counts as reachable when GetBestEmailAddress returns a non-empty string for it.
		/// </summary>
		private bool CheckEmailToSendTo(string key)
		{
			bool hasEmail = true;
			if (emailAccess.GetBestEmailAddress(key, true, false) == "")
				hasEmail = false;
			return hasEmail;
		}

		/// <summary>
		/// Fills ToEmail from the entry's best address when the entry exists and no address came
		/// with the request. It then puts the user's signature into the body after two line breaks
		/// and sets the logging checkboxes from rights and the user's logging defaults.
		/// </summary>
		private void PrepareForm()
		{
			User loggedInUser = (User)Session["loggedInUser"];
			if (ToKey != "")
			{
				AbEntryList list = abAccess.ReadList(Search.KEY(ToKey));
				if (list.Count > 0 && ToEmail == "")
					ToEmail = emailAccess.GetBestEmailAddress(ToKey, true, false);
			}

			// add the signature
			string signature = "";
			if ((signature = emailAccess.GetEmailSignatureHtml(true)) != "")
				UltimateEditor1.EditorHtml = "<br><br>" + signature + "<br>";

			cbIncludeBody.Checked = loggedInUser.Rights.NoteInsert.Value && loggedInUser.Logging.EmailToNote.Value && loggedInUser.Logging.DefaultSaveEmailBodyToNote.Value;
			cbSaveInDocs.Checked = loggedInUser.Rights.DocumentInsert.Value && loggedInUser.Logging.DefaultSaveEmailToDocuments.Value;
			JavascriptCheckMethods();
		}

		/// <summary>
		/// Looks up the ConfigSetting whose TaskCode is the user id and whose KeyCode is keyCode,
		/// and returns the first match's integer value. No match, or any exception, gives 0.
		/// </summary>
		private int GetNumericConfigSettingValue(string userId, string keyCode)
		{
			int value = 0;
			AddressBookMaster addressBook = (AddressBookMaster)Session["maxAb"];
			string loginString = Session["loginString"].ToString();
			ConfigSettingAccess configAccess = addressBook.CreateConfigSettingAccess(loginString);
			try
			{
				string search = MxSearchString.MakeAND(MxSearchString.MakeEQ("TaskCode", userId), MxSearchString.MakeEQ("KeyCode", keyCode));
				ConfigSettingList settings = configAccess.ReadList(search);
				if (0 < settings.Count)
				{
					ConfigSetting setting = settings[0];
					value = setting.IntegerValue.Value;
				}
			}
			catch (Exception)
			{
			}
			return value;
		}

		/// <summary>
		/// Registers the client checkInput function: the subject and body must not be empty, and
		/// the body must be no longer than BODY_LIMIT. The To check is added only when no entry key
		/// is known, because entries supply their own recipients.
		/// </summary>
		private void JavascriptCheckMethods()
		{
			string script = "<script>\r\n\t\t\t\tfunction checkInput() \r\n\t\t\t\t{\r\n"
				+ "\t\t\t\t\tvar BODY_LIMIT = 51990;\r\n"
				+ "\t\t\t\t\tif (document.getElementById(\"fieldSubject\").value == \"\")\r\n"
				+ "\t\t\t\t\t{\r\n"
				+ "\t\t\t\t\t\talert(\"Email Subject cannot be empty.\");\r\n"
				+ "\t\t\t\t\t\treturn false;\r\n"
				+ "\t\t\t\t\t}\r\n"
				+ "                    if (UltimateEditors['UltimateEditor1'].GetEditorText() == \"\")\r\n"
				+ "\t\t\t\t\t{\r\n"
				+ "\t\t\t\t\t\talert(\"Email body cannot be empty.\");\r\n"
				+ "\t\t\t\t\t\treturn false;\r\n"
				+ "\t\t\t\t\t}\r\n"
				+ "                    if (UltimateEditors['UltimateEditor1'].GetCharacterCount() > BODY_LIMIT)\r\n"
				+ "\t\t\t\t\t{\r\n"
				+ "\t\t\t\t\t\talert(\"The length of email body cannot be greater than \" + BODY_LIMIT + \" characters.\");\r\n"
				+ "\t\t\t\t\t\treturn false;\r\n"
				+ "\t\t\t\t\t}\r\n"
				+ "\t\t\t";

			if (ToKey == "" && ToKeys.Count < 1)
			{
				script += "\r\n\t\t\t\t\tif (document.getElementById(\"fieldTo\").value == \"\")\r\n"
					+ "\t\t\t\t\t{\r\n"
					+ "\t\t\t\t\t\talert(\"Field To: cannot be empty.\");\r\n"
					+ "\t\t\t\t\t\treturn false;\r\n"
					+ "\t\t\t\t\t}";
			}

			script += "\treturn true;\t\t}</script>";
			// ASP.NET ignores a second block registered under the same type and key, so only the
			// first call in a request takes effect.
			RegisterClientScriptBlock("check", script);
		}

		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Interface strings are set before InitializeComponent and base.OnInit, so the captions
		/// and m_StrResMgr exist before any load logic or event wiring.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			SetInterfaceStrings();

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
			this.cbIncludeBody.CheckedChanged += new System.EventHandler(this.cbIncludeBody_CheckedChanged);
		}
		#endregion

		private void ClearEmailParams()
		{
			// remove session variable when email params exist to avoid sendemail.aspx sending the current ab entry
			if (paramType != EmailParameterType.TextSelection)
			{
				Session.Remove("EmailParameter");
				Session.Remove("EmailParameterType");
			}
		}

		#region Button Events

		/// <summary>
		/// Accept button event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks></remarks>
		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			// Validates and sends. DefineInput and CollectFormData build the recipients and
			// attachments; then addresses are checked, a fully empty recipient set is refused, and
			// a multi-entry one-email message with merge fields is held for confirmation instead
			// of being sent.
			if (Session["maxAb"] == null)
			{
				panelExpiredSession.Visible = true;
				SendEmailPanel.Visible = false;
				return;
			}
			try
			{
				this.DefineInput();

				this.CollectFormData();

				System.Collections.ArrayList badEmailAdds = new System.Collections.ArrayList();
				int testRecipient = 0;
				string allExtraToString;

				if (ImapUtility.GetValidateRecipientAddresses(this))
				{
					// controls are generated differently under Separate mode, have to re-concat the nth control
					if ( ddlSendOption.SelectedIndex == 1 )
					{
						// RecoverEmailToField runs DefineInput, which re-creates the recipient
						// lists. After this, ToExtraEmails holds only the recovered entry
						// addresses, and the Cc and Bcc lists start empty.
						allExtraToString = RecoverEmailToField();
						this.AddAddresses(ToExtraEmails, allExtraToString);
					}

					foreach (string rec in ToExtraEmails)
					{
						string tempRec = rec.Trim();
						if ( tempRec != "" )
						{
							if ( tempRec.LastIndexOf( " " ) > -1 ) tempRec = tempRec.Substring( tempRec.LastIndexOf( " " ) + 1 );
							if ( tempRec.StartsWith( "<" ) && tempRec.EndsWith( ">" ) )
							{
								tempRec = tempRec.Substring( 1, tempRec.Length - 2);
							}
							if ( !Valraria.Data.Email.IsValidEmailAddress( tempRec, true ) )
							{
								badEmailAdds.Add( tempRec );
								if ( testRecipient == 0 ) testRecipient = 1;
							}
						}
					}

					foreach (string rec in CcEmails)
					{
						string tempRec = rec.Trim();
						if ( tempRec != "" )
						{
							if ( tempRec.LastIndexOf( " " ) > -1 ) tempRec = tempRec.Substring( tempRec.LastIndexOf( " " ) + 1 );
							if ( ( tempRec.StartsWith( "<" ) ) && ( tempRec.EndsWith( ">" ) ) )
							{
								tempRec = tempRec.Substring( 1, tempRec.Length - 2);
							}
							if ( !Valraria.Data.Email.IsValidEmailAddress( tempRec, true ) )
							{
								badEmailAdds.Add( tempRec );
								if ( testRecipient == 0 ) testRecipient = 2;
							}
						}
					}

					foreach (string rec in BccEmails)
					{
						string tempRec = rec.Trim();
						if ( tempRec != "" )
						{
							if ( tempRec.LastIndexOf( " " ) > -1 ) tempRec = tempRec.Substring( tempRec.LastIndexOf( " " ) + 1 );
							if ( (tempRec.StartsWith( "<" )) && (tempRec.EndsWith( ">" )) )
							{
								tempRec = tempRec.Substring( 1, tempRec.Length - 2);
							}
							if ( !Valraria.Data.Email.IsValidEmailAddress( tempRec, true ) )
							{
								badEmailAdds.Add( tempRec );
								if ( testRecipient == 0 ) testRecipient = 3;
							}
						}
					}
					if ( badEmailAdds.Count > 0 )
					{
						string strBadAddresses = m_StrResMgr.GetString ( -1, "MSG_EMAIL_BAD_EMAIL_ADDRESSES" );
						// The escaped \r\n is written as literal text, so inside the alert's
						// JavaScript string it becomes a line break; each bad address goes on its
						// own indented line.
						strBadAddresses += "\\r\\n";
						foreach ( string badAddress in badEmailAdds )
						{
							strBadAddresses += "\\r\\n    - ";
							strBadAddresses += badAddress;
						}
						string setFocus = "";
						this.Page.RegisterStartupScript( "badAddresses", SessionVars.ScriptEnclose( "alert(\"" + strBadAddresses.Replace("\"", "\\\"") + "\"); window.returnValue = 'ok'; " + setFocus ) );
						return;
					}
				}

				// Sending is refused only when To, Cc and Bcc are all empty. In Separately mode,
				// To is judged by the recovered entry addresses, and that call re-runs DefineInput
				// as well.
				if (
					( ddlSendOption.SelectedIndex == 0 && ToExtraEmails.Count == 0 ) ||
					( ddlSendOption.SelectedIndex == 1 && this.RecoverEmailToField() == "" )
					)
				{
					if ( CcEmails.Count == 0 && BccEmails.Count == 0 )
					{
						string script = "alert(\"Field To, CC or Bcc : cannot be empty.\"); window.returnValue = 'ok';";
						this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));
						return;
					}
				}

				// if sending option is not to send w/merge fields, need to check if merge fields exist
				if ( ToKeys.Count > 1 && ddlSendOption.SelectedIndex == 0 && this.CheckForMergeFields())
				{
					this.CacheMessage();
					string script = string.Format("window.onload=function() {{ RemoveMergeFieldsConfirmation(); }}");
					this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RemoveMergeFieldsConfirmation", SessionVars.ScriptEnclose(script));
				}
				else
				{
					// email is send separately and merge fields exist, resolve and delete them.
					if (ddlSendOption.SelectedIndex == 1)
						fieldTo.Text = "";

					this.DoSendEmail();
					string script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_SENT") + "\"); window.returnValue = 'ok'; window.close();";
					this.Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script));

					this.ClearEmailParams();
				}
			}
			catch(Exception ex)
			{
				SessionVars.Alert(this, "Error: " + ex.Message + "");
				JavascriptCheckMethods();
			}
		}

		private void CollectFormData()
		{
			// Throws when there is no entry key and the To box is empty. Otherwise it splits the
			// three boxes into address lists, loads the attachment files, and throws when their
			// total size exceeds the configured limit.
			if ( ToKey == "" && ToKeys.Count < 1 && fieldTo.Text == "" )
				throw new Exception( m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_EMPTY_TO" ) );

			// To
			AddAddresses( ToExtraEmails, fieldTo.Text );

			// Cc
			AddAddresses( CcEmails, fieldCc.Text );

			// Bcc
			AddAddresses( BccEmails, fieldBcc.Text );

			// Attachments
			attachmentList = new Valraria.Data.AttachmentList();

			/*Checking the length of attchments before adding them as attachements.*/
			long iTotalLength = 0;
			// The limit is read in KB from EmailAttachmentLimitSizeInKB, defaults to 1024 when
			// absent, and a value of 0 turns the check off. With 1024 the limit is 1048576 bytes,
			// and a total of 1500000 bytes is reported as 1464 KB after integer division.
			int attachmnetSize = 1024;
			if (System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
			{
				attachmnetSize = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString());
			}
			iTotalLength = AddAttachments();
			JavascriptCheckMethods();
			
			//If the attachment size is less than or equal to the limit provided in the webconfig.
			if (attachmnetSize != 0 && iTotalLength > attachmnetSize * 1024)
			{
				throw new Exception(String.Format(m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_ATTACHMENT_SIZE"), Convert.ToInt32(iTotalLength / 1024), attachmnetSize));
			}
		
			
		}
		
		/// <summary>
		/// Attach all the file attachements to email body.
		/// </summary>
		private long AddAttachments ()
		{
			// Reads every file in every subfolder of the message folder's Attachments directory
			// into attachmentList and returns their total size in bytes. A file that fails to
			// open, read or be named is skipped. The size is added before PrepareFileName runs, so
			// a file it rejects has already been counted.
			long iTotalLenth = 0;

			// LoadAttachmentsFromCompanyLibrary writes into per-document subfolders of this
			// directory, which is why files are taken from each subfolder.
			DirectoryInfo dirAttach = new DirectoryInfo ( ImapUtility.CheckMessageFolderPath( hidMessageFolderPath.Value, this ) + "Attachments\\" );
			if ( dirAttach.Exists )
			{
				foreach ( DirectoryInfo dirKey in dirAttach.GetDirectories() )
				{
					foreach ( FileInfo fi in dirKey.GetFiles() )
					{
						try
						{
							FileStream fs = new FileStream ( fi.FullName, FileMode.Open, FileAccess.Read );
							byte[] buf = new byte [ fs.Length ];
							fs.Read( buf, 0, ( int ) fs.Length );
							
							iTotalLenth += fs.Length;

							Valraria.Data.Attachment maxAtt = new Valraria.Data.Attachment();
							maxAtt.Filename.Value = PrepareFileName ( fs.Name );
							maxAtt.Data.Write ( buf, 0, ( int ) fs.Length );
							fs.Close();
							attachmentList.Add ( maxAtt );
						}
						// silent failed to add this file as attachment
						catch ( Exception ) { }
					}
				}
			}
			return iTotalLenth;
		}

		/// <summary>
		/// Download attachments from Company Library if necessary
		/// </summary>
		private void LoadAttachmentsFromCompanyLibrary()
		{
			// Each key is URL-decoded and downloaded into its own random att subfolder, so
			// documents with the same file name land in different folders. The bare file name is
			// appended to hidAttachments, comma-separated.
			if ( hidCompanyLibraryAttachmentsLoaded.Value != "true" && hidSelectedAttachmentKeys.Value.Trim() != string.Empty )
			{
				// perform a deep copy of the document (to individual path)
				Valraria.Data.DocumentAccess docAccess = abMaster.CreateDocumentAccess( LoginString );
				string[] attachmentKeys = hidSelectedAttachmentKeys.Value.Split( '|' );
				// prepare for attachment
				Random rand = new Random( (int)System.DateTime.Now.Ticks );
				for ( int i = 0; i < attachmentKeys.Length; ++i )
				{
					string key = Server.UrlDecode( attachmentKeys[i] );
					string fileName = "";
					try
					{
						string subFolder = "att" + rand.Next( 10000000, 99999999 ).ToString() + "\\";
						string filePath = ImapUtility.CheckMessageFolderPath( hidMessageFolderPath.Value, this ) + "Attachments\\" + subFolder;
						Directory.CreateDirectory( filePath );
						fileName = docAccess.Download( key, filePath );

						// after all processing, we need to add files to the controls
						hidAttachments.Value += fileName.Replace( filePath, "");
						if(i != attachmentKeys.Length -1)
							hidAttachments.Value +=  ", ";
								
						// Set after any successful download, so a later request does not repeat
						// the downloads even if other keys failed.
						hidCompanyLibraryAttachmentsLoaded.Value = "true";
					}
					catch ( Valraria.Data.MxSupportedDocumentTypeException )
					{
						// first pass to see if we can get the filename
						if ( fileName == string.Empty )
						{
							// When an unsupported or linked document yields no name, the
							// document's description is tried, then a generic name, for use in the
							// alert.
							Valraria.Data.DocumentList list = docAccess.ReadList( Search.KEY( key ) );
							if ( list.Count > 0 )
							{
								Document doc = list.Item( 0 );
								fileName = doc.Description.Value;
							}
						}
						// fall back to generic default
						if ( fileName == string.Empty )
						{
							fileName = m_StrResMgr.GetString(-1, "GEN_EMAIL_DOC");
							if ( attachmentKeys.Length > 0 )
								fileName = m_StrResMgr.GetString(-1, "GEN_EMAIL_ONE_DOC");
						}
						SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_DOC_NOT_SUPPORT"), fileName));
					}
					catch ( Valraria.Data.MxAppointmentLinkFromPersonalException )
					{
						// first pass to see if we can get the filename
						if ( fileName == string.Empty )
						{
							Valraria.Data.DocumentList list = docAccess.ReadList( Search.KEY( key ) );
							if ( list.Count > 0 )
							{
								Document doc = list.Item( 0 );
								fileName = doc.Description.Value;
							}
						}
						// fall back to generic default
						if ( fileName == string.Empty )
						{
							fileName = m_StrResMgr.GetString(-1, "GEN_EMAIL_DOC");
							if ( attachmentKeys.Length > 0 )
								fileName = m_StrResMgr.GetString(-1, "GEN_EMAIL_ONE_DOC");
						}
						SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_LINKED_EMAIL_DOC_NOT_SUPPORT"), fileName));
					}
					catch ( Exception e )
					{
						// Other failures report the file name (which may be empty) along with the
						// exception text, and the loop continues with the next key.
						SessionVars.Alert(this, string.Format(m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_CANNOT_ATTACH"), fileName, e.Message));
					}

				}
			}
		}

		/// <summary>
		/// This method is to modify request.file.filename to 
		/// a compatible name with email attachment filenames
		/// </summary>
		/// <param name="raw_filename"></param>
		/// <returns></returns>
		private string PrepareFileName ( string raw_filename )
		{
			// Keeps the part after the last backslash and requires a dot in it: C:\tmp\a.pdf gives
			// a.pdf, while README throws.
			int pos = -1;
			string result = raw_filename;
			if ( ( pos = result.LastIndexOf( "\\" ) ) > -1 )
				result = result.Substring ( pos + 1 );

			if ( ( pos = result.LastIndexOf( "." ) ) == -1 )
				throw new Exception( m_StrResMgr.GetString(-1, "MSG_EXP_EMAIL_INVALID_ATTACH") );

			return result;
		}

		private void DoSendEmail()
		{
			// Logs and sends the message. The logging-detail rows decide, per entry, whether a
			// note or a document is written, subject to the user's rights. A single known entry in
			// one-email mode gets merge fields resolved against it; otherwise, rows whose key is a
			// selected entry get their own resolved body and, in Separately mode, their own
			// message.
			User CurrUser = (User)Session["loggedInUser"];
			// Fire off the emails
			int emailPriority = 1;
			string messageBody = "";
			string messageBodyForDoc = "";
			ConvertMergeField mergeFieldConverter = new ConvertMergeField ();
			if ( hidPriority.Value == "HIGH" )
				emailPriority = 2;
			else if ( hidPriority.Value == "LOW" )
				emailPriority = 0;

			// get list of emails
			List<string> emailList = GetEmailList();
			// update logging into
			LoggingDetailHelper loggingHelper = new LoggingDetailHelper(Session, hidLoggingDetailSessionId.Value);
			// The helper is rebuilt from the committed Session entry and refreshed with the
			// current address list before its rows drive the logging below.
			loggingHelper.UpdateDefaultLoggingOptions(CurrUser.Logging.EmailToNote.Value, cbSaveInDocs.Checked);
			loggingHelper.Update(emailList, abAccess, emailAccess);

			// The sender is written as the display name followed by the address in angle brackets,
			// for use in saved documents.
			string from = CurrUser.DisplayName + "<" + CurrUser.Details.EmailAddress.Value + ">";

			// The saved document's timestamp is shifted by the user's time-zone offset.
			DateTime now = TimeZoneUtility.ApplyTimeZoneOffset(System.DateTime.Now, this);
			//email address list as a long string
			string to = "", cc = "", bcc = "";
			// Addresses are joined with ';' for the logged To, Cc and Bcc; for example, a and b
			// give a;b.
			foreach(string email in ToExtraEmails) to = to == "" ? email : to + ";" + email;
			foreach(string email in CcEmails) cc = cc == "" ? email : cc + ";" + email;
			foreach(string email in BccEmails) bcc = bcc == "" ? email : bcc + ";" + email;

			// Single-entry path: ToKey, or the only key in ToKeys, resolves merge fields for every
			// row. Both bodies depend only on that key, so the send below reuses the last computed
			// text.
			if ((ToKey != "" || ToKeys.Count == 1) && ddlSendOption.SelectedIndex == 0)
			{
				string key = "";
				if (ToKey != "")
					key = ToKey;
				else if (ToKeys.Count > 0)
					key = ToKeys[0].ToString();

				for (int i = 0; i < loggingHelper.LoggingDetailView.Count; i++)
				{
					DataRowView row = loggingHelper.LoggingDetailView[i];
					string name = row["AbKey"].ToString();
					bool bLogNote = (bool)row["IsLogNote"];
					bool bSaveDoc = (bool)row["IsSaveDoc"];
					bool bToField = loggingHelper.IsRecipient(name);
					string address = row["Email"].ToString();

					// messageBody is plain text, used for notes and TEXT mail; messageBodyForDoc
					// keeps the HTML, used for documents and HTML mail.
					messageBody = mergeFieldConverter.ConvertMergeFieldToValue( ImapUtility.StripHtml(UltimateEditor1.EditorHtml), key );
					messageBodyForDoc = mergeFieldConverter.ConvertMergeFieldToValue( UltimateEditor1.EditorHtml, key );

					if (ddlFormat.SelectedValue == "TEXT")
					{
						if (bSaveDoc && CurrUser.Rights.DocumentInsert.Value)
						{
							emailAccess.SaveEmailAsDocument ( name, now, from, to, cc, bcc, fieldSubject.Text, messageBodyForDoc, true, attachmentList, emailPriority, fieldSubject.Text, "", "", false );
						}
						if (bLogNote && CurrUser.Rights.NoteInsert.Value)
						{
							emailAccess.InsertEmailNote ( name, to, cc, bcc, fieldSubject.Text, messageBody, cbIncludeBody.Checked, fieldNote.Text, bSaveDoc );
						}
					}
					else
					{
						if (bSaveDoc && CurrUser.Rights.DocumentInsert.Value)
						{
							emailAccess.SaveEmailAsDocument ( name, now, from, to, cc, bcc, fieldSubject.Text, messageBodyForDoc, true, attachmentList, emailPriority, fieldSubject.Text, "", "", false );
						}
						if (bLogNote && CurrUser.Rights.NoteInsert.Value)
						{
							emailAccess.InsertEmailNote ( name, to, cc, bcc, fieldSubject.Text, messageBody, cbIncludeBody.Checked, fieldNote.Text, bSaveDoc );
						}
					}
				}

				if (ddlFormat.SelectedValue == "TEXT")
				{
					emailAccess.SendTextEmail ( ToExtraEmails, CcEmails, BccEmails, fieldSubject.Text, messageBody, attachmentList, emailPriority, false, "", false );
				}
				else
				{
					emailAccess.SendHtmlEmail ( ToExtraEmails, CcEmails, BccEmails, fieldSubject.Text, messageBodyForDoc, attachmentList, emailPriority, false, "", false );
				}
			}
			else
			{
				// Multi-entry path: each row starts from the raw body and has merge fields
				// resolved only when its key is one of the selected entries.
				for (int i = 0; i < loggingHelper.LoggingDetailView.Count; i++)
				{
					DataRowView row = loggingHelper.LoggingDetailView[i];
					string name = row["AbKey"].ToString();
					bool bLogNote = (bool)row["IsLogNote"];
					bool bSaveDoc = (bool)row["IsSaveDoc"];
					bool bToField = loggingHelper.IsRecipient(name);
					string address = row["Email"].ToString();
					string effective_to = to;

					messageBody = ImapUtility.StripHtml( UltimateEditor1.EditorHtml );
					messageBodyForDoc = UltimateEditor1.EditorHtml;
					if (KeyInToKey(name))
					{
						
						messageBody = mergeFieldConverter.ConvertMergeFieldToValue ( messageBody, name );
						messageBodyForDoc = mergeFieldConverter.ConvertMergeFieldToValue ( messageBodyForDoc, name );
						// In Separately mode, each selected entry gets its own message to that
						// row's address with the shared Cc and Bcc, and its log records just that
						// address.
						if(ddlSendOption.SelectedIndex != 0)
						{
							if ( string.Compare(ddlFormat.SelectedValue, "TEXT", true) == 0)
							{
								emailAccess.SendTextEmail(name, 
									address, 
									new System.Collections.ArrayList(),
									CcEmails,
									BccEmails, 
									fieldSubject.Text, 
									messageBody, 
									attachmentList, 
									emailPriority,
									false, 
									fieldNote.Text,
									false,	// we only want to save in document if told so, no autmatic save
									false);	// default is to include bodies
							}
							else
							{
								emailAccess.SendHtmlEmail(name, 
									address, 
									new System.Collections.ArrayList(),
									CcEmails,
									BccEmails, 
									fieldSubject.Text, 
									messageBodyForDoc, 
									attachmentList, 
									emailPriority,
									false,
									fieldNote.Text,
									false,	// we only want to save in document if told so, no autmatic save
									false);	// default is to include bodies
							}
							effective_to = address;
						}
					}
					else
					{
						if(ddlSendOption.SelectedIndex != 0)
						{
							// instead of just setting to empty string, assumiing no other email address, set it to email
							effective_to = RecoverEmailToField();
						}
					}


					// Documents and notes use effective_to, so rows sent separately record their
					// own address.
					if (bSaveDoc && CurrUser.Rights.DocumentInsert.Value)
					{
						if ( string.Compare(ddlFormat.SelectedValue, "TEXT", true) == 0)
						{
							emailAccess.SaveEmailAsDocument ( name, now, from, effective_to, cc, bcc, fieldSubject.Text, messageBodyForDoc, true, attachmentList, emailPriority, fieldSubject.Text, "", "", false );
						}
						else
						{
							emailAccess.SaveEmailAsDocument ( name, now, from, effective_to, cc, bcc, fieldSubject.Text, messageBodyForDoc, true, attachmentList, emailPriority, fieldSubject.Text, "", "", false );
						}
					}
					if (bLogNote && CurrUser.Rights.NoteInsert.Value)
					{
						emailAccess.InsertEmailNote ( name, effective_to, cc, bcc, fieldSubject.Text, messageBody, cbIncludeBody.Checked, fieldNote.Text, bSaveDoc );
					}
				}
				// One-email mode sends a single message to all To addresses with the raw,
				// unresolved body.
				if(ddlSendOption.SelectedIndex == 0)
				{
					// All ab entries are in one list, send one email
					if (ddlFormat.SelectedValue == "TEXT")
					{
						emailAccess.SendTextEmail ( ToExtraEmails, CcEmails, BccEmails, fieldSubject.Text, ImapUtility.StripHtml( UltimateEditor1.EditorHtml ), attachmentList, emailPriority, false, "", false );
					}
					else
					{
						emailAccess.SendHtmlEmail( ToExtraEmails, CcEmails, BccEmails, fieldSubject.Text, UltimateEditor1.EditorHtml, attachmentList, emailPriority, false, "", false );
					}
				}
			}

			// clean session variables
			LoggingDetailHelper.Clear(this.Session, hidLoggingDetailSessionId.Value);
			// Along with the committed entry, the working copy of the logging data is dropped once
			// sending is done.
			LoggingDetailHelper.Clear(this.Session, hidLoggingDetailTempSessionId.Value);
		}

		/// <summary>
		/// True when key equals ToKey, or, when ToKey is empty, one of ToKeys. Each key is first
		/// passed through AbEntry.ToAbEntryKey, so comparisons use that normalized form.
		/// </summary>
		private bool KeyInToKey(string key)
		{
			if (ToKey != "")
			{
				if (Valraria.Data.AbEntry.ToAbEntryKey(ToKey) == key)
					return true;
			}
			else if (ToKeys.Count > 0)
			{
				for (int i = 0; i < ToKeys.Count; i++)
				{
					if (Valraria.Data.AbEntry.ToAbEntryKey(ToKeys[i].ToString()) == key)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the row's Key when it is a selected entry; otherwise the first row with the same
		/// Email whose Key is selected; otherwise an empty string.
		/// </summary>
		private string FindSelectedABEntryKey( LoggingDetailHelper helper, int i )
		{
			DataRowView row = helper.LoggingDetailView[i];
			string name = row["Key"].ToString();
			string address = row["Email"].ToString();
			if (this.KeyInToKey(name) == true)
				return name;

			for (int j = 0; j < helper.LoggingDetailView.Count; j++)
			{
				DataRowView row2 = helper.LoggingDetailView[j];
				string name2 = row2["Key"].ToString();
				string address2 = row2["Email"].ToString();
				if (address == address2 && this.KeyInToKey(name2))
					return name2;
			}
			return "";
		}

		/// <summary>
		/// Inserts &lt;BR&gt; before each CRLF, except where the third character before it is '/',
		/// as in &lt;/p&gt; followed by CRLF. For example, a, CRLF, b becomes a&lt;BR&gt;, CRLF, b,
		/// and locate then jumps 6 characters past the inserted tag and the CRLF.
		/// </summary>
		private string InsertHTMLLineBreakTags(string str)
		{
			// iterate through each newline, and replace it with HTML line breaks if it's 
			// not already in an HTML tag. Checks match end of tag with newline.
			int locate = 0;
			int now = 0;
			// Now iterate through each \n char in the textbox and see
			// if it's within a HTML tag. If it is, just ignore it. If not, wrap it in
			// <BR> HTML line break. This keeps behavior consistent between text and HTML presentation.
			while(now > -1 && locate < str.Length)
			{
				now = str.IndexOf("\r\n", locate);
				if (now > -1) // found one
				{
					if (now - 3 > -1 && str[now-3] == '/')
					{
						// this means it's in an HTML tag. no need to add it.
						locate = now + 2;
						continue; // skip this break.
					}
					else
					{
						// we need to add the break
						str = str.Insert(now, "<BR>");
						locate = now + 6; // move to after the break we added.
					}
				}
			}
			// done.
			return str;
		}
		private void AddAddresses(System.Collections.ArrayList arrList, string addressLine)
		{
			char[] chars = addressLine.ToCharArray();
			int withinDoubleQuote = 0;
			int withinGreaterLessThan = 0;
			string resultString = "";
			foreach (char c in chars)
			{
				if (c == '<')
				{
					if (withinDoubleQuote == 0)
					{
						withinGreaterLessThan++;
						if (!resultString.EndsWith(" "))
						{
							resultString = resultString + " ";
						}
					}
					resultString = resultString + c;
				}
				else if (c == '>')
				{
					if (withinDoubleQuote == 0)
					{
						withinGreaterLessThan--;
					}
					resultString = resultString + c;
				}
				else if (c == '"')
				{
					if (withinDoubleQuote == 0)
					{
						withinDoubleQuote = 1;
					}
					else
					{
						withinDoubleQuote = 0;
					}
					resultString = resultString + c;
				}
				else if (c == (char)';' || c == (char)';') //; , are added to avoid Semicolon replacement with ,
				{
					if (withinDoubleQuote == 0 && withinGreaterLessThan == 0)
					{
						resultString = resultString + "|";
					}
					else
					{
						resultString = resultString + c;
					}
				}
				else if (c == '|')
				{
					resultString = resultString + "tempPipe673642573";
				}
				else
				{
					resultString = resultString + c;
				}
			}
			// only allow unquoted hardset ; to delimit email addresses
			string[] strings = resultString.Split("|".ToCharArray() );
			foreach (string str in strings)
			{
				string strTemp = str.Replace("tempPipe673642573", "|").Trim();
				if ( 0 < strTemp.Length )
					arrList.Add(str.Replace("tempPipe673642573", "|").Trim());
			}
		}
		#endregion

		#region Helper Functions
		private bool IsFakePostBack()
		{
			return fakePostback.Value == "postback";
		}

		/// <summary>
		/// Locks the whole form, including Send; it is used when the sender has no address and when
		/// CheckAttachmentSize finds the attachments too large. The merge-field tool is turned off
		/// after the toolbars are reloaded.
		/// </summary>
		private void DisableAllControls()
		{
			fieldTo.Enabled = false;
			fieldCc.Enabled = false;
			fieldBcc.Enabled = false;
			fieldSubject.Enabled = false;
			UltimateEditor1.Enabled = false;
			fieldNote.Enabled = false;
			fieldTo.CssClass = "toolbar_entry_white_disabled";
			fieldCc.CssClass = "toolbar_entry_white_disabled";
			fieldBcc.CssClass = "toolbar_entry_white_disabled";
			fieldSubject.CssClass = "toolbar_entry_white_disabled";
			fieldNote.CssClass = "toolbar_entry_white_disabled";
			cbIncludeBody.Enabled = false;
			cbSaveInDocs.Enabled = false;
			btnSend.Enabled = false;
			UltimateEditor1.LoadToolbarsFromXml();
			UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = false;
		}


		private void cbIncludeBody_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Sums the stored byte sizes of the selected library documents and, when the total is over
		/// the KB limit, shows an alert and locks the form. It returns false when the limit is 0 or
		/// no keys are selected, and true otherwise.
		/// </summary>
		private bool CheckAttachmentSize ()
		{
			// return true, if attachemts size is ok
			int attachmnetSize = 1024;
			if (System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"] != null)
			{
				attachmnetSize = Convert.ToInt32( System.Configuration.ConfigurationSettings.AppSettings["EmailAttachmentLimitSizeInKB"].ToString() );
			}

			// treat it as no limit
			if ( attachmnetSize == 0 ) return false;

			// dig into the document table and find out actual size in bytes
			if ( hidSelectedAttachmentKeys.Value.Trim() == string.Empty ) return false;

			Valraria.Data.DocumentAccess docAccess = abMaster.CreateDocumentAccess( LoginString );
			string[] attachmentKeys = hidSelectedAttachmentKeys.Value.Split( '|' );
			if ( attachmentKeys.Length < 1 ) return false;

			// add up all the document sizes first
			long totalSize = 0;
			foreach ( string key2 in attachmentKeys )
			{
				Valraria.Data.DocumentList list = docAccess.ReadList ( Search.KEY ( Server.UrlDecode( key2 ) ) );
				if ( list != null && list.Count >= 1 )
					totalSize += list.Item(0).DocumentBytes.Value;
			}
			if ( totalSize > attachmnetSize * 1024 )
			{
				// show an alert box telling the user that they've added too many attachments.
				SessionVars.Alert( this, string.Format ( m_StrResMgr.GetString(-1, "MSG_EMAIL_ATTACHMENT_SIZE"), Convert.ToInt32(totalSize / 1024), attachmnetSize ) );
				this.DisableAllControls();
			}
			return true;
		}

		/// <summary>
		/// Separately mode: recipients come from the entries, so the To, Cc and Bcc inputs are
		/// locked. Merge fields are allowed because DoSendEmail resolves each message for its own
		/// entry.
		/// </summary>
		private void DisableButtonsAndFields()
		{
			btnTo.Enabled = false;
			fieldTo.Enabled = false;
			fieldTo.CssClass = "toolbar_entry_white_disabled";
			btnCc.Enabled = false;
			fieldCc.Enabled = false;
			fieldCc.CssClass = "toolbar_entry_white_disabled";
			btnBcc.Enabled = false;
			fieldBcc.Enabled = false;
			fieldBcc.CssClass = "toolbar_entry_white_disabled";
			UltimateEditor1.LoadToolbarsFromXml();
			UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = true;
		}

		/// <summary>
		/// One-email mode unlocks the inputs. Merge fields stay available only for a single entry,
		/// because one shared message can be resolved against only one key.
		/// </summary>
		private void EnableButtonsAndFields()
		{
			btnTo.Enabled = true;
			fieldTo.Enabled = true;
			fieldTo.CssClass = "toolbar_entry_white";
			btnCc.Enabled = true;
			fieldCc.Enabled = true;
			fieldCc.CssClass = "toolbar_entry_white";
			btnBcc.Enabled = true;
			fieldBcc.Enabled = true;
			fieldBcc.CssClass = "toolbar_entry_white";
			UltimateEditor1.LoadToolbarsFromXml();
			if (ToKey != "" || ToKeys.Count == 1)
				UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = true;
			else
				UltimateEditor1.Toolbars["Toolbar1"]["MergeField"].Enabled = false;

		}

		/// <summary>
		/// True when the plain text has a '[' followed later by a ']'. "Dear [First]," qualifies,
		/// but "a]b[" does not, because its first '[' is the last character.
		/// </summary>
		private bool CheckForMergeFields()
		{
			string messageBody = UltimateEditor1.GetEditorText();

			int startIndex = messageBody.IndexOf('[');
			if (startIndex > -1 && startIndex < (messageBody.Length - 1))
			{
				for (int i = startIndex+1; i < messageBody.Length; i++)
				{
					if (messageBody[i] == ']')
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// TEXT bodies are reduced to text with CRLF turned into &lt;BR&gt; before removal, so line
		/// breaks survive when the result goes back into the editor.
		/// </summary>
		private void RemoveMergeFields()
		{
			string messageBody = "";
			if (ddlFormat.SelectedValue == "TEXT")
			{
				messageBody = ImapUtility.StripHtml ( UltimateEditor1.EditorHtml ).Replace("\r\n", "<BR>");
			}
			else
			{
				messageBody = UltimateEditor1.EditorHtml;
			}
			RemoveMergeFieldsRecursively(ref messageBody);
			if (ddlFormat.SelectedValue == "TEXT")
			{
				UltimateEditor1.EditorHtml = messageBody;
			}
			else
			{
				UltimateEditor1.EditorHtml = messageBody;
			}
		}

		/// <summary>
		/// Removes the span from the first '[' to the next ']' and repeats until the first '[' has
		/// no later ']'. "Hi [First] [Last]!" becomes "Hi  !", while a lone trailing "[x" stays.
		/// </summary>
		private void RemoveMergeFieldsRecursively(ref string messageBody)
		{
			int startIndex = messageBody.IndexOf('[');
			if (startIndex > -1 && startIndex < (messageBody.Length - 1) )
			{
				for (int i = startIndex + 1; i < messageBody.Length; i++)
				{
					if (messageBody[i] == ']')
					{
						messageBody = messageBody.Remove(startIndex, i-startIndex+1);
						RemoveMergeFieldsRecursively(ref messageBody);
						return ;
					}
				}
			}
		}

		private void PopulateToField()
		{
			fieldTo.Text = RecoverEmailToField();
		}

		/// <summary>
		/// Append together all email to field to a single string
		/// The first condition is suitable for sending option other than "send separately". The second
		/// condition is used when sending option == send seperately to recover the true email address
		/// </summary>
		/// <returns></returns>
		private string RecoverEmailToField()
		{
			this.DefineInput();
			string newToField = "";
			string name = "";
			string address = "";
			string email = "";

			AbEntryList list = new Valraria.Data.AbEntryList();
			// preferred ToKey are kept in FieldTo box
			if ( ToKey != "" )
			{
				list = abAccess.ReadList( Search.KEY( this.ToKey ) );
				if ( list.Count > 0 )
				{
					name = GetABEntryName ( list[0] );
					
					if ( ToEmail != "" )
						email = ToEmail;
					else
						email = emailAccess.GetBestEmailAddress( ToKey, true, false );

					if ( !string.IsNullOrEmpty( email ) )
					{
						address = String.Format( "\"{0}\" <{1}>", name, email );
						newToField = address;
					}
				}
			}

			if ( ToKeys.Count > 0 )
			{
				for ( int i = 0; i < ToKeys.Count; ++i )
				{
					list = abAccess.ReadList( Search.KEY( ToKeys[i].ToString() ) );
					if ( list.Count > 0 )
					{
						name = this.GetABEntryName ( list[0] );
						email = emailAccess.GetBestEmailAddress( ToKeys[i].ToString(), true, false );

						if ( !string.IsNullOrEmpty( email ) )
						{
							address = String.Format( "\"{0}\" <{1}>", name, email );
							newToField = newToField + address + "; ";
						}
					}
				}
			}
			return newToField;
		}

		/// <summary>
		/// Generate a name from ab entry for use in email address. It's done according to the type
		/// of the entry.
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		private string GetABEntryName(Valraria.Data.AbEntry entry)
		{
			// Contacts and individuals give their first and last names joined by a space,
			// companies give their company name, and anything else gives an empty string, which
			// RecoverEmailToField writes as "" before the address.
			string result = "";
			if ( MaxData.IsContact ( entry ) )
			{
				Contact c = entry as Contact;
				result = c.FirstName.Value + " " + c.LastName.Value;
			}
			else if ( MaxData.IsIndividual ( entry ) )
			{
				Individual i = entry as Individual;
				result = i.FirstName.Value + " " + i.LastName.Value;
			}
			else if ( MaxData.IsCompany ( entry ) )
			{
				Company c = entry as Company;
				result = c.CompanyName.Value;
			}
			return result;
		}

		#endregion

		#region User Control Event Handlers
		/// <summary>
		/// Runs after Page_Load, which has already restored any cached body; DoNotChange skips the
		/// switch. Switching to one email with a single entry happens directly, while several
		/// entries hand over to client script, told whether merge fields exist. Switching to
		/// Separately is allowed when at least one entry has an address; otherwise an alert is
		/// shown and the list goes back to one email.
		/// </summary>
		protected void sendingOption_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( hidRefreshCmd.Value != "DoNotChange" )
			{
				DefineInput();
				CacheMessage();
				if (ddlSendOption.SelectedIndex == 0)
				{
					if (ToKey != "" || ToKeys.Count == 1)
					{
						PopulateToField();
						EnableButtonsAndFields();
					}
					else if (CheckForMergeFields())
					{
						string script = string.Format("window.onload=function() {{ SwitchFromSeparatelyToOneEmail(true); }}");
						this.ClientScript.RegisterStartupScript(this.GetType(), "SwitchFromSeparatelyToOneEmail", SessionVars.ScriptEnclose(script));
					}
					else
					{
						string script = string.Format("window.onload=function() {{ SwitchFromSeparatelyToOneEmail(false); }}");
						this.ClientScript.RegisterStartupScript(this.GetType(), "SwitchFromSeparatelyToOneEmail", SessionVars.ScriptEnclose(script));
					}

				}
				else
				{
					bool canSwitchToSepatelyMode = false;
					if (ToKey != "")
					{
						// The checks run without alerts, because the outcome is reported below.
						canSwitchToSepatelyMode = CheckEmail(ToKey, false);
					}
					else if (ToKeys.Count > 0)
					{
						canSwitchToSepatelyMode = CheckEmails(ToKeys, false);
					}

					if (canSwitchToSepatelyMode == true)
					{
						string script = string.Format("window.onload=function() {{ SwitchFromOneEmailToSeparately(); }}");
						this.ClientScript.RegisterStartupScript(this.GetType(), "SwitchFromOneEmailToSeparately", SessionVars.ScriptEnclose(script));
					}
					else
					{
						string script = "";
						// ToKey, or exactly one key in ToKeys, selects the singular message.
						if ( ToKey != "" || (ToKeys.Count > 0 && ToKeys.Count <= 1) )
							script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRY_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE") + "\");";
						else
							script = "alert(\"" + m_StrResMgr.GetString(-1, "MSG_EMAIL_ENTRIES_NOT_SETUP_CANNOT_SWITCH_TO_SEPARATELY_MODE") + "\");";
						this.ClientScript.RegisterStartupScript(this.GetType(), "CannotSwitch", SessionVars.ScriptEnclose(script));
						ddlSendOption.SelectedIndex = 0;
					}
				}
			}

			hidRefreshCmd.Value = "";
		}

		/// <summary>
		/// TEXT loads the text toolbar set and flattens the body to text with CRLF as &lt;BR&gt;.
		/// HTML only swaps the toolbar set and leaves the body unchanged.
		/// </summary>
		protected void ddlFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ddlFormat.SelectedValue == "TEXT")
			{
				UltimateEditor1.EditorSource = "SendEmailText.xml";
				UltimateEditor1.EditorHtml = ImapUtility.StripHtml(UltimateEditor1.EditorHtml).Replace("\r\n", "<BR>");
			}
			else
			{
				UltimateEditor1.EditorSource = "SendEmailHtml.xml";
			}
		}
		/// <summary>
		/// Binds editor toolbar buttons to client functions by item id. The merge-field dialog
		/// receives the window mode and hidToKey, which is JavaScript-encoded because it sits
		/// inside a quoted argument.
		/// </summary>
		protected void UltimateEditor1_ToolbarItemRender(object sender, Karamasoft.WebControls.UltimateEditor.ToolbarItemRenderEventArgs e)
		{
			// open the "choose template window" method when template toolbar is clicked
			if ( e.ToolbarItem.ID == "Template" )
				e.ToolbarItem.OnAfterClick = "TemplateAfterClick();";
			
			// open the "choose attachment window" method when attachment toolbar is clicked
			if ( e.ToolbarItem.ID == "AttachFile" )
				e.ToolbarItem.OnAfterClick = "AttachFileAfterClick();";

			// open the "create link dialog" when a create link toolbar is clicked
			if ( e.ToolbarItem.ID == "CreateLink" )
				e.ToolbarItem.OnAfterClick = "CreateLinkAfterClick();";

			if ( e.ToolbarItem.ID == "HighPriority" )
				e.ToolbarItem.OnAfterClick = "HighPriorityAfterClick();";

			if ( e.ToolbarItem.ID == "LowPriority" )
				e.ToolbarItem.OnAfterClick = "LowPriorityAfterClick();";

			if ( e.ToolbarItem.ID == "MergeField" )
				e.ToolbarItem.OnAfterClick = "callMergeFieldDlg('" + Convert.ToString(m_iWindowMode) + "','" + HttpUtility.JavaScriptStringEncode(hidToKey.Value) + "');";
		}

		/// <summary>
		/// Gathers recipient addresses for the logging helper. In one-email mode they come from the
		/// three text boxes, split by BreakApartRecipients; in Separately mode they are each
		/// entry's best address after DefineInput. Each address is parsed, its Address is trimmed
		/// of '&lt;' and '&gt;', and it is kept only on its first occurrence by exact string match.
		/// </summary>
		private List<string> GetEmailList()
		{
			ArrayList emailList = new ArrayList();
			if (ddlSendOption.SelectedIndex == 0)
			{
				ArrayList toList = BreakApartRecipients(fieldTo.Text);
				ArrayList ccList = BreakApartRecipients(fieldCc.Text);
				ArrayList bcList = BreakApartRecipients(fieldBcc.Text);
				emailList.AddRange(toList);
				emailList.AddRange(ccList);
				emailList.AddRange(bcList);
			}
			else
			{
				this.DefineInput();
				if (!string.IsNullOrEmpty(ToKey))
				{
					string email;
					if ( ToEmail != "" )
						email = ToEmail;
					else
						email = emailAccess.GetBestEmailAddress( ToKey, true, false );

					if ( !string.IsNullOrEmpty( email ) )
						emailList.Add( email );
				}
				else
				{
					foreach (string key in ToKeys)
					{
						string email = emailAccess.GetBestEmailAddress(key, true, false);
						if (!string.IsNullOrEmpty(email))
						{
							emailList.Add(email);
						}
					}
				}
			}

			List<string> allEmailAddresses = new List<string>();
			foreach (string address in emailList)
			{
				Dart.PowerTCP.Mail.MailAddress parsedAddress = new Dart.PowerTCP.Mail.MailAddress( address );
				string emailAddress = parsedAddress.Address.Trim( "<>".ToCharArray() );
				if ( !allEmailAddresses.Contains( emailAddress ) )
					allEmailAddresses.Add( emailAddress );
			}
			return allEmailAddresses;
		}

		/// <summary>
		/// Caches the body, rebuilds the committed logging data from the current recipients and
		/// saves it, copies it into the working Session entry, then opens the logging dialog on
		/// page load. RefreshOnReturnOfLoggingDetails later copies the working entry back.
		/// </summary>
		protected void btnLoggingDetails_OnClick(object sender, EventArgs e)
		{
			if (Session["maxAb"] == null)
			{
				panelExpiredSession.Visible = true;
				SendEmailPanel.Visible = false;
				return;
			}
			this.CacheMessage();

			// update logging detail session variable
			User CurrUser = (User)Session["loggedInUser"];
			LoggingDetailHelper helper = new LoggingDetailHelper(this.Session, this.hidLoggingDetailSessionId.Value);
			helper.UpdateDefaultLoggingOptions(CurrUser.Logging.EmailToNote.Value, cbSaveInDocs.Checked);

			// create the permanent session
			List<string> emailList = GetEmailList();
			helper.Update(emailList, this.abAccess, emailAccess);
			helper.SaveLoggingDetailSession();

			// create the temp session
			LoggingDetailHelper helper2 = new LoggingDetailHelper(helper, this.hidLoggingDetailTempSessionId.Value);
			helper2.SaveLoggingDetailSession();


			// open the logging detail dialog
			string script = string.Format("window.onload=function() {{ ShowLoggingDetailsDialog(); }}");
			this.ClientScript.RegisterStartupScript(this.GetType(), "ShowLoggingDetailsDlg", SessionVars.ScriptEnclose(script));
		}
		/// <summary>
		/// Returns the selected entry keys (from hidSelectedValues, or else hidCurrentKey) plus
		/// every entry found for each To address, without duplicates. Addresses that match no entry
		/// go into extraToList when it is not null.
		/// </summary>
		private List<string> GetAbEntriesFromToField(System.Collections.ArrayList extraToList)
		{
			EmailAccess abEmailAccess = this.emailAccess;
			ArrayList toList = this.BreakApartRecipients(this.fieldTo.Text);
			Dart.PowerTCP.Mail.MailAddresses toAddress = new Dart.PowerTCP.Mail.MailAddresses();
			foreach (string e in toList)
			{
				toAddress.Add(e);
			}
			List<string> abEntries = new List<string>();

			// adding abkey for boxes from ABEntry
			// this should at most contains one element
			if (!string.IsNullOrEmpty(this.hidSelectedValues.Value))
			{
				foreach (string abKey in this.hidSelectedValues.Value.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				{
					abEntries.Add(abKey);
				}
			}
			else if ( !string.IsNullOrEmpty ( this.hidCurrentKey.Value ) )
			{
				// and from current entry
				abEntries.Add( this.hidCurrentKey.Value );
			}

			foreach (Dart.PowerTCP.Mail.MailAddress e in toAddress)
			{
				ArrayList abEntryKeys = new ArrayList();
				this.emailAccess.ReadAbEntryKeyListForEmailAddress( e.Address.Trim ( "<>".ToCharArray() ) , ref abEntryKeys);
				if (abEntryKeys.Count > 0)
				{
					foreach (object ab in abEntryKeys)
					{
						string abEntryKey = ab.ToString();
						if (!abEntries.Contains(abEntryKey)) abEntries.Add(abEntryKey);
					}
				}
				else
				{
					// put the rest of the email that cannot find in address book into extraToList
					if (extraToList != null) extraToList.Add(e.Address.Trim( "<>".ToCharArray() ) );
				}
			}
			return abEntries;
		}

		/// <summary>
		/// Parses hidLoggingDetails, after its first two characters, as alternating keys and flags
		/// separated by '|'. The first flag for a key wins and an unpaired last item is dropped;
		/// for example, xx|a|1|b|0 gives a=1 and b=0.
		/// </summary>
		private NameValueCollection GetAbEntryLoggingOpt()
		{
			NameValueCollection loggingOptions = new NameValueCollection();
			if (!string.IsNullOrEmpty(this.hidLoggingDetails.Value) && this.hidLoggingDetails.Value.Length > 3)
			{
				string message = this.hidLoggingDetails.Value.Substring(2);
				string[] opts = message.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				// key and flag alternate in the list
				for (int i = 0; i < opts.Length / 2; i++)
				{
					string abkey = opts[2 * i];
					string flag = opts[2 * i + 1];
					if (loggingOptions[abkey] == null)
						loggingOptions.Add(abkey, flag);
				}
			}
			return loggingOptions;
		}

		/// <summary>
		/// Copies the working logging data back into the committed entry, and ticks Save in
		/// documents when any row has IsSaveDoc set; otherwise it clears the box.
		/// </summary>
		private void RefreshOnReturnOfLoggingDetails()
		{
			LoggingDetailHelper tempHelper = new LoggingDetailHelper(this.Session, this.hidLoggingDetailTempSessionId.Value);
			LoggingDetailHelper helper = new LoggingDetailHelper(tempHelper, this.hidLoggingDetailSessionId.Value);
			cbSaveInDocs.Checked = false;
			for (int i = 0; i < helper.LoggingDetailView.Count; i++)
			{
				if ((bool)helper.LoggingDetailView[i]["IsSaveDoc"])
				{
					cbSaveInDocs.Checked = true;
					break;
				}
			}
			helper.SaveLoggingDetailSession();
		}

		private ArrayList BreakApartRecipients ( string sRecipList )
		{
			// break apart recipients and return an arraylist
			ArrayList returnList = new ArrayList();
			bool bInDoubleQuotes = false;
			bool bInSingleQuotes = false;
			bool bInGreaterAndLessThan = false;
			System.CharEnumerator enumChars = sRecipList.GetEnumerator();
			int nStartString = 0;
			int nCurLoc = -1;

			while(enumChars.MoveNext())
			{
				nCurLoc++;

				if ( !bInGreaterAndLessThan && !bInSingleQuotes )
				{
					if ( enumChars.Current.Equals('\"') )
						bInDoubleQuotes = !bInDoubleQuotes;
				}

				if ( !bInGreaterAndLessThan && !bInDoubleQuotes )
				{
					if ( enumChars.Current.Equals('\'') )
					{
						bInSingleQuotes = !bInSingleQuotes;
						// continue skips the delimiter test for the quote character itself. The
						// quote still stays in the part, because parts are cut from the original
						// string by position.
						continue;	// don't do anything else
					}
				}
				if ( !bInDoubleQuotes && !bInSingleQuotes && !bInGreaterAndLessThan )
				{
					if ( enumChars.Current.Equals('<') )
					{
						bInGreaterAndLessThan = true;
						continue;	// ditto
					}
				}

				if ( !bInDoubleQuotes && !bInSingleQuotes )
				{
					if ( bInGreaterAndLessThan )
					{
						if ( enumChars.Current.Equals('>') )
						{
							bInGreaterAndLessThan = false;
							continue;	// ditto
						}
					}
				}

				// if we encounter any delimiter characters, and we are not within a quoted pair, break off address
				if ( !bInDoubleQuotes && !bInSingleQuotes && !bInGreaterAndLessThan )
				{
					if ( enumChars.Current.Equals(';') ||
						enumChars.Current.Equals(',') ||
						enumChars.Current.Equals(':') 
						)
					{
						if ( nStartString < nCurLoc )
						{
							string s = sRecipList.Substring(nStartString, nCurLoc - nStartString ).Trim();
							if ( 0 < s.Length )
								returnList.Add ( s );
						}
						nStartString = nCurLoc + 1;
					}
				}
			}
			// add the last item
			if ( nCurLoc > nStartString )
			{
				// The tail runs to the last character and has stray ';', ',' or ':' trimmed from
				// its ends.
				string t = sRecipList.Substring( nStartString, nCurLoc - nStartString + 1 ).Trim().Trim( ";,:".ToCharArray() );
				if ( 0 < t.Length )
					returnList.Add ( t );
			}

			return returnList;
		}

		/// <summary>
		/// Stores the editor HTML in Session under MessageCache- plus mid, creating the id only
		/// once; RetrieveCachedMessage reads it back.
		/// </summary>
		private void CacheMessage()
		{
			// just store the message under a GUID
			string id = mid.Value;
			if (id.Length == 0)
			{
				id =  ImapUtility.GetNewMessageId();
				mid.Value = id;
			}
			Session["MessageCache-" + id] = UltimateEditor1.EditorHtml;
		}

		/// <summary>
		/// Restores the cached body and removes it from Session. A missing entry throws on ToString
		/// and leaves the editor empty.
		/// </summary>
		private void RetrieveCachedMessage()
		{
			try
			{
				UltimateEditor1.EditorHtml = Session["MessageCache-" + mid.Value].ToString();
				Session.Remove( "MessageCache-" + mid.Value );
			}
			catch ( Exception )
			{
				UltimateEditor1.EditorHtml = "";
			}
		}
		#endregion
	}
}
