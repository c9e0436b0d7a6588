namespace Valraria.External.Dialogs.EmailDialog
{
	using System;
	using System.Configuration;
	using System.Collections;
	using System.IO;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using Valraria.Data;

	/// <summary>
	/// Dialog page for composing and sending an email to address book entries
	/// </summary>
	public class SendEmail : System.Web.UI.Page, IRequiresSessionState
	{
		#region HTML controls
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentKey;

		protected System.Web.UI.HtmlControls.HtmlInputHidden fakePostback;

		protected System.Web.UI.WebControls.Label preselectedTo;
		protected System.Web.UI.WebControls.TextBox fieldTo;
		protected System.Web.UI.WebControls.TextBox fieldCc;
		protected System.Web.UI.WebControls.TextBox fieldBcc;
		protected System.Web.UI.WebControls.TextBox fieldSubject;
		protected System.Web.UI.WebControls.TextBox fieldBody;
		protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment;
		protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment2;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment2;
		protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment3;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment3;
		protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment4;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidAttachment4;
		protected System.Web.UI.WebControls.TextBox fieldNote;
		protected System.Web.UI.WebControls.CheckBox cbIncludeBody;
		protected System.Web.UI.WebControls.CheckBox cbSaveInDocs;
		protected System.Web.UI.WebControls.Button btnSend;
		protected System.Web.UI.WebControls.Button btnCancel;
		protected System.Web.UI.HtmlControls.HtmlForm SendEmailForm;
		#endregion
		
		private const string EMAIL_QUERY_STRING_PARAMETER_NAME = "e";
		private const string ENTRY_KEY_QUERY_STRING_PARAMETER_NAME = "k";

		#region Properties
		protected new System.Web.Profile.DefaultProfile	Profile {
			get { 
				return (System.Web.Profile.DefaultProfile) Context.Profile; 
			}
		}
		protected new ASP.global_asax ApplicationInstance {
			get {
				return (ASP.global_asax) Context.ApplicationInstance;
			}
		}
		#endregion
		
		#region Events. Actions. Logic
		private string ToKey;
		private ArrayList ToKeys;
		private string ToEmail;
		private ArrayList ToEmails;
		private ArrayList CcEmails;
		private ArrayList BccEmails;
		private string LoginString;
		private AddressBookMaster abMaster;
		private AttachmentList attachmentList;
		private EmailAccess emailAccess;
		private Valraria.External.StaticClasses.Email.EmailParameterType paramType;
		private bool NoEmailToSendTo = false;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try {
				LoginString = UserAccess.CheckLogin(this);
				abMaster = (AddressBookMaster) Session["maxAb"];
				emailAccess = abMaster.CreateEmailAccess(LoginString);
			} catch {
				string script = "window.returnValue = 'sessionexpired';window.close();";
				Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script) );
				return ;
			}
			
			// when the user enters the Email Dialog page 
			if (IsPostBack == false) {
				// we entered the page for the first time

				if (emailAccess.IsEmailAddressDefinedForLoggedInUser() == false) {
					
					this.Controls.Add(new LiteralControl( SessionVars.ScriptEnclose("alert(\"You cannot send an email because you haven't set up an email address in your profile. \");")));
					// disable the Send Email Dialog form
					DisableAllControls();
					return ;
				}
				
				// the client posts the form back at once so that the selected values are available
				this.Controls.Add(new LiteralControl("<script>GBI('fakePostback').value='postback'; document.forms[0].submit(); </script>"));

			}
			else {
				// this will be the second page enter scenario ...
				if (IsFakePostBack() )
				{
					DefineInput();
					PrepareForm();
					// Cleared so the later Send or Cancel postback is not taken for another fake
					// postback, which would rebuild the form instead of running the button
					// handler.
					fakePostback.Value = "";
				}
				// this is a normal Click on Send or Cancel flow
				else
				{
					// it is here to preserve the user's entered 4 attachments (files) - which otherwise would disappear
					PreserveAttachmentsViewState();
				}
			}
		}
		
		private void PreserveAttachmentsViewState()
		{
			PreserveAttachmentVS(fieldAttachment, hidAttachment);
			PreserveAttachmentVS(fieldAttachment2, hidAttachment2);
			PreserveAttachmentVS(fieldAttachment3, hidAttachment3);
			PreserveAttachmentVS(fieldAttachment4, hidAttachment4);
		}

		private void PreserveAttachmentVS(HtmlInputFile fieldFile, HtmlInputHidden hidFile)
		{
			if (fieldFile.Value != "")
				hidFile.Value = fieldFile.Value;
		}

		/// Determines where from we are sending this email: 
		/// 	1. a set of selected entries (hidSelectedValues)
		///     2. the entry we are looking at right now (hidCurrentKey, or the k param)
		///     3. a definite email address (e param) with some entry (current page key or k param)
		///     4. no entry at all (only the k param, if defined, is used)
		private void DefineInput()
		{
			ToKey = "";
			ToEmail = "";
			ToKeys = new ArrayList();
			ToEmails = new ArrayList();
			CcEmails = new ArrayList();
			BccEmails = new ArrayList();

			string emailAddress = Request [ EMAIL_QUERY_STRING_PARAMETER_NAME ];
			string queryKey = Request [ ENTRY_KEY_QUERY_STRING_PARAMETER_NAME ];

			// The e parameter takes priority over any selection; BunchOfKeys is chosen only
			// when hidSelectedValues is not empty, and OneKey only when no selection
			// exists.
			if ((emailAddress != null) && (emailAddress != "") )
				// an email address has been passed in the query string
				paramType = Valraria.External.StaticClasses.Email.EmailParameterType.KeyAndEmail;
			else
			{
				// GetBunchOfKeys is called here and again in the switch; both calls build separate
				// lists from the same hidden field.
				if (GetBunchOfKeys().Count > 0)
					// emails sent to a specified set of entries separated with "|"
					paramType = Valraria.External.StaticClasses.Email.EmailParameterType.BunchOfKeys;
				else
					if (hidCurrentKey.Value != "")
						// emails sent to the key value in the current page
						paramType = Valraria.External.StaticClasses.Email.EmailParameterType.OneKey;
					else
					{
						// nothing has been sent - no keys and no email address
						paramType = Valraria.External.StaticClasses.Email.EmailParameterType.NothingSelected;
					}
			}


			// the following call actually fills "To set" - array lists of entry keys and email addresses 
			switch (paramType) {
				// With no recipient the To field must be filled by hand, unless a k parameter
				// names an entry, which is then checked for an email address.
				case Valraria.External.StaticClasses.Email.EmailParameterType.NothingSelected:
					// only the entry key from the query string may be used
					if (queryKey != null && queryKey != "")
					{
						ToKey = queryKey;
						CheckIfKeyHasEmail (ToKey);
					}
					break;
					
				// we are here if a set of entries has been selected
				case Valraria.External.StaticClasses.Email.EmailParameterType.BunchOfKeys:
					// just fill in the list
					ToKeys = GetBunchOfKeys();
					break;
					
				case Valraria.External.StaticClasses.Email.EmailParameterType.KeyAndEmail:
					// just fill in the email now
					ToEmail = emailAddress;
					// to email is required, but there maybe the entry key specified 
					ToKey = hidCurrentKey.Value;
					
					// The current page key wins over the k parameter; with neither, ToKey stays
					// empty and CheckIfKeyHasEmail is called with "".
					if (ToKey == "")
					{
						if (queryKey != null && queryKey != "")
							ToKey = queryKey;
					}
					CheckIfKeyHasEmail (ToKey);
					break;
					
				case Valraria.External.StaticClasses.Email.EmailParameterType.OneKey:
					// the entry of the current page, or the one from the query string
					ToKey = hidCurrentKey.Value;
					if (ToKey == "")
					{
						if (queryKey != null && queryKey != "")
							ToKey = queryKey;
					}
					CheckIfKeyHasEmail (ToKey);
					break;
			}
		}
		
		
		/// <summary>
		/// "a|b" gives two keys and "a" gives one. Empty pieces are kept, so "a||b" or a trailing
		/// "|" adds "" keys that are sent to as they stand.
		/// </summary>
		private ArrayList GetBunchOfKeys()
		{
			ArrayList arrList = new ArrayList();
			if (hidSelectedValues.Value == "")
				return arrList;
						 
			if (hidSelectedValues.Value.IndexOf("|") > -1)
			{
				string [] keys = hidSelectedValues.Value.Split('|');
				for (int i=0;i<keys.Length; i++)
					arrList.Add(keys[i]);

				return arrList;
			}
			else
			{
				arrList.Add(hidSelectedValues.Value);
				return arrList;
			}
		}

		

		/// <summary>
		/// Checks if the entry has an email address; if not, the form is disabled
		/// </summary>
		/// <param name="key"></param>
		private void CheckIfKeyHasEmail (string key)
		{
			// Reset on every call, so only the last checked key decides whether the form stays
			// enabled.
			NoEmailToSendTo = false; 
			if (emailAccess.GetBestEmailAddress(key, true, false) == "" )
			{
				Controls.Add(new LiteralControl(SessionVars.ScriptEnclose("alert(\"The entry you're trying to send an email to doesn't have an email address set up.\");")));
				NoEmailToSendTo = true;
				DisableAllControls();
			}
		}
		
		// PrepareForm() is executed when the page is entered through the fake postback
		// form preparation means:
		//   1. Get entry from the passed key
		//		2. get list of emails for the entry
		//		3. get the first email (if no specific e_mail defined)
		private void PrepareForm()
		{
			if (ToKey != "" )
			{
				AbEntryAccess abAccess = abMaster.CreateAbEntryAccess(LoginString);
				AbEntryList abList = abAccess.ReadList (Search.KEY(ToKey));
					
				if (abList.Count > 0)
				{
					if (ToEmail == "")
						ToEmail = emailAccess.GetBestEmailAddress (ToKey, true, false);
					
					// Name and address are HTML-encoded because the label text is written out as
					// markup; the angle brackets are entities for the same reason.
					preselectedTo.Text = HttpUtility.HtmlEncode(abList.Item(0).FullName.Value) + " &lt;" + HttpUtility.HtmlEncode(ToEmail) + "&gt;";
				}
			}

			// A selection overrides any single-entry text set above.
			if (ToKeys.Count > 0)
				preselectedTo.Text = "&lt;On selected list&gt;";
				
			string signature = "";
			// The two leading newlines leave room above the signature for the message text.
			if ( (signature = emailAccess.GetEmailSignatureText()) != "")
				fieldBody.Text = "\n\n" + signature;
				
			// Skipped when the form was disabled, so an entry without an email cannot re-enable
			// the note and include-body controls.
			if (NoEmailToSendTo == false)
			{
				bool logAvailable = emailAccess.IsEmailLoggingDefinedForLoggedInUser();
				fieldNote.Enabled = logAvailable;
				if (logAvailable == false)
					fieldNote.CssClass = "toolbar_entry_white";
						
				cbIncludeBody.Enabled = logAvailable;
			}
			
			JavascriptCheckMethods ();
		}

		// this is a pure client solution (javascript form checking methods)
		// the body length is checked only on submit; a body pasted with Ctrl-V can still
		// exceed the limit until the form is checked
		private void JavascriptCheckMethods()
		{
			// checkInput() is the name of the main javascript function to check the form for content
			string script = @"<script>
				function checkInput () 
				{
					var BODY_LIMIT = 51990;
					if ( document.getElementById(""fieldSubject"").value== """" )
					{
						alert (""Email Subject cannot be empty."");
						return false;
					}
					if ( document.getElementById(""fieldBody"").value== """" )
					{
						alert (""Email body cannot be empty."");
						return false;
					}
					if ( document.getElementById(""fieldBody"").value.length > BODY_LIMIT )
					{
						alert (""The length of email body cannot be greater than "" + BODY_LIMIT + "" characters."");
						return false;
					}
			";
			// The To field is required on the client only when no entry key or selected entries
			// supply a recipient, matching the server check in CollectFormData.
			if (ToKey == "" && ToKeys.Count < 1)
				script += @"
					if ( document.getElementById(""fieldTo"").value== """" )
					{
						alert (""Field To: cannot be empty."");
						return false;
					}";
			

			script += @"	return true;	}</script>";
			RegisterClientScriptBlock("check", script);
			// Returning false from checkInput cancels the submit, so the Send click never reaches
			// the server when a client check fails.
			btnSend.Attributes.Add ("onclick", "return checkInput();");
		}
		#endregion
		
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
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
		#endregion

		protected void btnCancel_Click(object sender, System.EventArgs e)
		{
			// DefineInput is run so paramType is known; ClearEmailParams depends on it.
			DefineInput();
			ClearEmailParams();
			string script = "window.returnValue = 'cancel';window.close();";
			Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script) );
		}
		
		/// Clears Email parameters in the session so that the message box
		/// doesn't appear on subsequent page requests
		private void ClearEmailParams()
		{
			// Session parameters are kept when an explicit address was passed in the query string
			// and removed otherwise.
			if (paramType != Valraria.External.StaticClasses.Email.EmailParameterType.KeyAndEmail)
			{
				Session.Remove("EmailParameter");
				Session.Remove("EmailParameterType");
			}
		}
		
		protected void btnSend_Click(object sender, System.EventArgs e)
		{
			try {
				DefineInput();
				CollectFormData();
				DoSendEmail();
				string script = "alert('The message has been sent.'); window.returnValue = 'ok';window.close();";
				Page.RegisterStartupScript("", SessionVars.ScriptEnclose(script) );
				// Reached only when sending succeeded; on any exception the session parameters
				// stay and the dialog remains open with an error alert.
				ClearEmailParams();
			} catch (Exception ex) {
				SessionVars.Alert(this, "Error: " + ex.Message + "");
			}
		}

		private void CollectFormData()
		{
			if (fieldSubject.Text.Trim() == "")
				throw new Exception ("Field Subject cannot be empty");
			if (fieldBody.Text.Trim() == "")
				throw new Exception ("Body of email cannot be empty");
			// Same rule as the client check, repeated because the client script can be bypassed.
			if (ToKey == "" && ToKeys.Count < 1 && fieldTo.Text == "")
				throw new Exception ("Field To: cannot be empty");
				
			AddAddresses (ToEmails, fieldTo.Text);
			AddAddresses (CcEmails, fieldCc.Text);
			AddAddresses (BccEmails, fieldBcc.Text);
			
			int totalAttachmentsForm = 0;
			// Limit in KB; the setting overrides 1024 and a value of 0 turns the size check off. A
			// non-numeric setting throws and is reported as a send error.
			int totalAttachmentSize = 1024; // KB
			if (System.Configuration.ConfigurationSettings.AppSettings [ "EmailAttachmentLimitSizeInKB" ] != null)
				totalAttachmentSize = Convert.ToInt32 (System.Configuration.ConfigurationSettings.AppSettings [ "EmailAttachmentLimitSizeInKB" ].ToString ());

			attachmentList = new AttachmentList ();
			totalAttachmentsForm += AddAttachment (fieldAttachment);
			totalAttachmentsForm += AddAttachment (fieldAttachment2);
			totalAttachmentsForm += AddAttachment (fieldAttachment3);
			totalAttachmentsForm += AddAttachment (fieldAttachment4);
		
			// The script is registered again because the page is re-rendered when an exception
			// below keeps the dialog open.
			JavascriptCheckMethods();
			
			if (totalAttachmentSize != 0)
			{
				// Compared in bytes: with the default 1024 KB, a total above 1048576 bytes fails.
				// The check runs after all files are read, so oversize files are still loaded into
				// memory first.
				if (totalAttachmentsForm > (totalAttachmentSize * 1024))
					throw new Exception(string.Format("The total size of attachments you selected is {0}KB. Maximum allowed is {1}.\\nDue to this fact all of the attachments have been removed from the email.", Convert.ToInt32(totalAttachmentsForm/1024), totalAttachmentSize));
			}
		}
		
		private int AddAttachment(HtmlInputFile fieldFile)
		{
			if (fieldFile.Value == "") return 0;
			Stream attachmentStream = fieldFile.PostedFile.InputStream;
			// The whole upload is buffered; a single Read call is relied on to fill the array.
			byte [] attachData = new byte [ (int) attachmentStream.Length];
			attachmentStream.Read ( attachData, 0, (int) attachmentStream.Length );
			
			Attachment postedAttachment = new Attachment ();
			postedAttachment.Filename.Value = PrepareFileName(fieldFile.PostedFile.FileName);
			postedAttachment.Data.Write (attachData, 0, (int) attachmentStream.Length);
			
			attachmentList.Add (postedAttachment);
			// The posted ContentLength is counted, not the bytes read.
			return fieldFile.PostedFile.ContentLength;
		}
		
		// strips the client path from the posted file name and checks its extension
		private string PrepareFileName(string raw_filename)
		{
			// strip away path
			int slashCharPos = -1;
			string fname = raw_filename;
			// Only backslashes are stripped, so paths sent with forward slashes keep their
			// directories in the name.
			if ( (slashCharPos = fname.LastIndexOf ("\\")) > -1)
			{
				fname = fname.Substring (slashCharPos + 1);
			}
			
			if ( (slashCharPos = fname.LastIndexOf (".")) == -1)
				throw new Exception ("Invalid attachment (ErrCode=0x80001131): unsupported file type.");
			
			// Extensions longer than three characters are refused, e.g. "report.docx" fails while
			// "report.doc" passes; an empty extension such as "name." is accepted.
			if (fname.Substring (slashCharPos + 1).Length > 3)
				throw new Exception ("Invalid attachment (ErrCode=0x80001132): unsupported file type.");
			
			return fname;
		}

		private void DoSendEmail()
		{
			// Each selected entry gets its own send call with the same To, Cc, Bcc, subject, body
			// and attachments, so one failure aborts the rest with earlier messages already sent.
			if (ToKey == "" && ToKeys.Count > 0)
			{
				for (int i=0; i<ToKeys.Count; i++)
					emailAccess.SendTextEmail (ToKeys[i] as string, ToEmail, ToEmails, CcEmails, BccEmails, 
						fieldSubject.Text, fieldBody.Text, attachmentList, 1, cbIncludeBody.Checked, fieldNote.Text, cbSaveInDocs.Checked);
			}
			else
			{
				if (ToKey != "")
					emailAccess.SendTextEmail (ToKey, ToEmail, ToEmails, CcEmails, BccEmails, 
						fieldSubject.Text, fieldBody.Text, attachmentList, 1, cbIncludeBody.Checked, fieldNote.Text, cbSaveInDocs.Checked);
				else if (ToEmails.Count > 0)
					emailAccess.SendTextEmail (ToEmails, CcEmails, BccEmails, 
						fieldSubject.Text, fieldBody.Text, attachmentList, 1, cbIncludeBody.Checked, fieldNote.Text, cbSaveInDocs.Checked);
				else
					throw new Exception ("Unable to recognize any entries to send this email to.");
			}
		}
		
		private void AddAddresses(ArrayList arrList, string addressLine)
		{
			if (addressLine.Trim() != "")
			{
				// Semicolon-separated addresses are split as they are; pieces are not trimmed and
				// empty pieces from "a;;b" or a trailing ";" are kept.
				if (addressLine.IndexOf(";".ToString()) > -1)
					arrList.AddRange(addressLine.Split(';'));
				else
					arrList.Add(addressLine);
			}
		}
		
		#region Functions
		private bool IsFakePostBack()
		{
			// Only the exact value set by the first-load script counts.
			return (fakePostback.Value == "postback");
		}
		
		private void DisableAllControls()
		{
			// disable the text fields
			fieldTo.Enabled = false;
			fieldCc.Enabled = false;
			fieldBcc.Enabled = false;
			fieldSubject.Enabled = false;
			fieldBody.Enabled = false;
			fieldNote.Enabled = false;
			
			// change their look
			fieldTo.CssClass = "toolbar_entry_white_disabled";
			fieldCc.CssClass = "toolbar_entry_white_disabled";
			fieldBcc.CssClass = "toolbar_entry_white_disabled";
			fieldSubject.CssClass = "toolbar_entry_white_disabled";
			fieldBody.CssClass = "toolbar_entry_white_disabled";
			fieldNote.CssClass = "toolbar_entry_white_disabled";
			
			// disable the checkboxes
			cbIncludeBody.Enabled = false;
			cbSaveInDocs.Enabled = false;

			// disable the send button and the file inputs
			btnSend.Enabled = false;

			fieldAttachment.Disabled = true;
			fieldAttachment2.Disabled = true;
			fieldAttachment3.Disabled = true;
			fieldAttachment4.Disabled = true;
		}
		#endregion		
	}
}
