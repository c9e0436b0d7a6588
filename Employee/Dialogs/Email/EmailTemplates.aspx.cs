/*
 * Server side of a modal dialog that lists the stored email templates of one type (HTML or TEXT,
 * taken from the query string). From it the user can add templates, edit their properties, save,
 * delete or retrieve them. OnInit loads interface strings and wires the handlers. Page_Load reads
 * session objects, registers client scripts, fills the list on the first request and shows the
 * selected template's long description. On postback the button handlers run after Page_Load and
 * call PopulateList(true) to rebuild the list while keeping or choosing a selection. List values
 * may carry a four-character access prefix, which is stripped before any lookup by key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Web.SessionState;

using Valraria;
using RenvaZa;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Email
{
	/// <summary>
	/// Summary description for Email.
	/// </summary>
	public class EmailTemplates : System.Web.UI.Page, IRequiresSessionState
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidSelectedValues;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidRetrieveTemplate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidContent;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.ListBox EmailTemplateBox;
		protected System.Web.UI.WebControls.Table Table4;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Table Table8;
        protected System.Web.UI.WebControls.Table Table7;
        protected System.Web.UI.WebControls.Button AddButton;
        protected System.Web.UI.WebControls.Button SaveButton;
        protected System.Web.UI.WebControls.Button RetrieveButton;
        protected System.Web.UI.WebControls.Button PropertiesButton;
        protected System.Web.UI.WebControls.Button DeleteButton;
		protected System.Web.UI.WebControls.Button CloseButton;
        protected System.Web.UI.WebControls.Table Table2;
        protected System.Web.UI.WebControls.Table Table999;
		protected System.Web.UI.HtmlControls.HtmlForm FavListsForm;
		protected System.Web.UI.WebControls.TextBox txtDescription;
		/// <summary>
		/// Taken from session in SetInterfaceStrings. OnInit runs that before Page_Load, so
		/// DoGeneralSettingsOnLoad and the click handlers can rely on it being set.
		/// </summary>
		private StrResourceMgr	m_StrResMgr;
		/// <summary>
		/// Passed as the record limit to every ReadTemplateDocumentList call, both when filling the
		/// list and when looking up a key.
		/// </summary>
		private const int maxRecords = 500;
		/// <summary>
		/// This field and the access objects below are filled on each request by
		/// DoGeneralSettingsOnLoad from session state.
		/// </summary>
		private AddressBookMaster addressBookMaster;
		private AbEntryAccess abAccess;
		private DocumentAccess oDocumentAccess;
		private UserAccess pUserAccess;
		private User CurrentUser;
		private ArrayList arrList;
		/// <summary>
		/// Runs from OnInit, so captions and button texts are set before Load and before postback
		/// events. The closing DataBind binds the page's data-binding expressions after the strings
		/// are filled.
		/// </summary>
		private void SetInterfaceStrings()
		{
			//Retrieve string resource from Session and
			//Interface Strings To Resource
			m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

			interfaceStringDialogTitle		= m_StrResMgr.GetString(-1, "");
			interfaceStringAvailableEmailTemplates = m_StrResMgr.GetString(	-1, "GEN_EMAIL_TEMPLATE_AVAILABLE");
            interfaceStringDescription = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DESCRIPTION");
			interfaceStringWait				= m_StrResMgr.GetString(	-1, "GEN_EMAIL_TEMPLATE_WAIT");


			AddButton.Text					= m_StrResMgr.GetString(	-1, "GEN_EMAIL_TEMPLATE_ADD_DOT");
            SaveButton.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DIALOG_SAVE");
			RetrieveButton.Text				= m_StrResMgr.GetString(	-1, "GEN_EMAIL_TEMPLATE_DIALOG_RETRIEVE");
            PropertiesButton.Text = m_StrResMgr.GetString(-1, "GEN_EMAIL_TEMPLATE_DIALOG_PROPERTY");
			DeleteButton.Text				= m_StrResMgr.GetString(	-1, "GEN_DIALOG_DEL");
			CloseButton.Text				= m_StrResMgr.GetString(	-1, "GEN_DIALOG_CLOSE");


			//Overide default .Net data binding on button img button tool tips
			this.DataBind();
		}
		/// <summary>
		/// Returns true once session state is read and the scripts are registered. An
		/// UnauthorizedAccessException closes the dialog with "sessionexpired" and any other
		/// exception closes it with "exception"; both return false so Page_Load skips list
		/// handling.
		/// </summary>
		private bool DoGeneralSettingsOnLoad()
		{
			try
			{
				// Get all the relevant objects from the current session into local vars
				string loginString = Session["loginString"].ToString();
				addressBookMaster = (AddressBookMaster)Session["maxAb"];
				abAccess = addressBookMaster.CreateAbEntryAccess(loginString);
				oDocumentAccess = addressBookMaster.CreateDocumentAccess(loginString);
				pUserAccess = addressBookMaster.CreateUserAccess(loginString);
				CurrentUser = (User)Session["loggedInUser"];

				Images.SetPortalFolderName(Session["PortalRootName"].ToString());

                // Get template type (HTML or TEXT)
                templateType = Request.QueryString["templateType"];

                // At start-up this copies the hidden content value of the window that opened this
                // modal dialog into this page's hidContent, so a later Save posts that content
                // back to SaveButton_Click.
                string loadContentScript = "var callee = window.dialogArguments; GBI('hidContent').value = callee.document.getElementById('hidContent').value;";
                RegisterStartupScript("LoadContent", SessionVars.ScriptEnclose(loadContentScript));

                // Change dialog title
                if (templateType == "TEXT")
                {
                    // Only the exact value "TEXT" selects the text caption; any other value,
                    // including a missing parameter, gets the HTML caption.
                    StaticClasses.JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_TEXT_EMAIL_TEMPLATE_DIALOG_TITLE"));
                }
                else
                {
                    StaticClasses.JavaScript.DialogCaption(this, m_StrResMgr.GetString(-1, "GEN_HTML_EMAIL_TEMPLATE_DIALOG_TITLE"));
                }


				// Get a list of all the users groupkeys
				arrList = new ArrayList();
				arrList.Add(CurrentUser.Key);

				Valraria.Data.GroupList groups = pUserAccess.ReadGroupList(CurrentUser);
				foreach (Valraria.Data.Group grp in groups)
					arrList.Add(grp.Key);

				// Encoded once and spliced into both dialog URLs below, so the raw type cannot
				// break their query strings.
				string encodedTemplateType = HttpUtility.UrlEncode(templateType);

				// allowPostback returns its argument. When that argument is false under older IE
				// (document.all), it also sets event.returnValue to false, so an onclick handler
				// returning it cancels the button's postback.
				string allowPostback = "<script language=\"JavaScript\">" +
					@"
					function allowPostback(v) {
						if (!v && document.all)
							event.returnValue = false;
						return v;
					}
					</script>";

				RegisterStartupScript("allowPostback", allowPostback);

				// encodeKeyForUrl replaces '+' with '&plus;' and then applies escape. A key "a+b"
				// therefore becomes "a%26plus%3Bb" in the properties URL, instead of a '+' that
				// query-string decoding would read as a space.
				string encodeKeyForUrl = "<script language=\"JavaScript\">" +
					@"
					function encodeKeyForUrl(key){
						var temp = key;
						var i = temp.indexOf('+');
						while(i > -1)
						{
							temp = temp.replace('+', '&plus;');
							i = temp.indexOf('+', i + 7);
						}
						return escape(temp);
					}
					</script>";
				RegisterStartupScript("encodeKeyForUrl", encodeKeyForUrl);

                // <in>
                //  <template type (HTML or TEXT)>
                // </in>
				string showADDDialogStr = "<script language=\"JavaScript\">" + 
					@"
					function showADDDialog() {
						//copySelectedValues();
						result = window.showModalDialog('../Email/EmailTemplatesProperties.aspx?&mode=ADD&templateType=" + encodedTemplateType + @"', window, 'edge: Raised;help:no;resizable:no; status:yes; scroll:no; dialogWidth:400px; dialogHeight:280px;');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";
				
                // <in>
                //  <template key>
                //  <template type (HTML or TEXT)>
                // </in>
				string showPROPDialogStr = "<script language=\"JavaScript\">" + 
					@"
					function showPROPDialog() {
						key = document.getElementById('EmailTemplateBox').value;
                        //if ((key.indexOf('READ') == 0) || (key.indexOf('FULL') == 0) || (key.indexOf('NOAC') == 0))
                            //key = key.substring(4);
						result = window.showModalDialog('../Email/EmailTemplatesProperties.aspx?&mode=PROP&key=' + encodeKeyForUrl(key) + '&templateType=" + encodedTemplateType + @"', window, 'edge: Raised;help:no;resizable:0; status:yes; scroll:no; dialogWidth:400px; dialogHeight:280px;');		
						return allowPostback(result != 'canceled' && result != undefined);
					}</script>";

				// Both functions open EmailTemplatesProperties.aspx modally with this window as
				// the argument. Only a result other than 'canceled' or undefined lets the Add or
				// Properties button post back and refresh the list.
				RegisterStartupScript("showADDDialog", showADDDialogStr);
				RegisterStartupScript("showPROPDialog", showPROPDialogStr);

				//Local javascript
			    const int ARRAYSIZE = 4;
			    // Each row pairs a client-side name with a string-resource key. JSStringBuilder
			    // turns the table into the script block that is registered below under a fixed
			    // key.
			    string[,] jsMessages = new string[ARRAYSIZE,2] {
                           {"JSS_MsgDelConfirm", "MSG_CONFIRM_DEL_EMAIL_TEMPLATE"},
			               {"JSS_MsgDelStatus", "GEN_STATUS_DEL_FAV_LIST"},
			               {"JSS_MsgSaveConfirm", "MSG_CONFIRM_UPDATE_EMAIL_TEMPLATE"},
			               {"JSS_MsgSaveStatus", "MSG_STATUS_SAVE_EMAIL_TEMPLATE"}
			           };

			    JSStringBuilder jsStringBld = new JSStringBuilder(jsMessages);
			    ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStringBld.GetGeneratedString(m_StrResMgr, true));

                // Add client-side code to the buttons
				string onClickDeleteStr     = "javascript: return OnDeleteButtonClick();";
				// OnDeleteButtonClick and OnSaveButtonClick are client functions, and their return
				// value decides whether the button posts back.
				string onClickSaveStr       = "return OnSaveButtonClick();";
				string onClickAddStr		= "javascript: return showADDDialog();";
				string onClickPropStr		= "javascript: return showPROPDialog();";
                // The Retrieve button always posts back. The confirm answer is written into
                // hidRetrieveTemplate, and RetrieveButton_Click acts only when it reads "true".
                string onClickRetrieveStr   = "if (confirm('" + m_StrResMgr.GetString(-1, "MSG_RETRIEVE_EMAIL_TEMPLATE_WARNING") + "')) GBI('hidRetrieveTemplate').value = 'true'; else GBI('hidRetrieveTemplate').value = 'false'";

				DeleteButton.Attributes.Add("onclick", onClickDeleteStr);
                SaveButton.Attributes.Add("onclick", onClickSaveStr);
				AddButton.Attributes.Add("onclick", onClickAddStr);
                PropertiesButton.Attributes.Add("onclick", onClickPropStr);
                RetrieveButton.Attributes.Add("onclick", onClickRetrieveStr);
				}
				catch(UnauthorizedAccessException)
				{
					// Close the popup window (note that these are in order of frequency)
					StaticClasses.JavaScript.CloseWindow(this, "sessionexpired");
					return false;
				}
				catch(Exception)
				{
					// Close the popup window (note that these are in order of frequency)
					StaticClasses.JavaScript.CloseWindow(this, "exception");
					return false;
				}

			return true;
		}
		/// <summary>
		/// Enumerates all the available USER templates
		/// </summary>
		/// <param name="bRefresh"></param>
		private void PopulateList(bool bRefresh)
		{
			// With bRefresh, the current selection's value is remembered first. If reading it
			// throws, the NewKey set by SaveButton_Click is used instead.
			string newKey = "";
			if (bRefresh)
			{
				try
				{
					newKey = EmailTemplateBox.SelectedValue;
				}
				catch (Exception)
				{
					newKey = NewKey;					// ... or Add button may've been clicked!
				}
			}

			// On a plain postback the list comes back from view state. It is rebuilt only on the
			// first request or when a handler asks for a refresh.
			if (IsPostBack && !bRefresh)
				return;

            TemplateDocumentList templates = oDocumentAccess.ReadTemplateDocumentList(templateType, maxRecords);

            // Sorted with TemplateDocumentComparer before items are added, so the list order
            // follows that comparer.
            templates = SortTemplateDocumentList(templates);

			EmailTemplateBox.DataSource = templates;
			EmailTemplateBox.Items.Clear();
			foreach (TemplateDocument template in templates)
			{
				string key = template.Key;
				// The item text is the template's short description; the item value is its key as
				// stored.
				ListItem item = new ListItem(template.Description.Value, key);
				EmailTemplateBox.Items.Add(item);
			}

            // A remembered key is selected again. Setting SelectedValue to a value that is not in
            // the list throws, and then NewKey is tried. An empty key (nothing was selected) falls
            // through to the default selection.
            if (bRefresh && 0 < newKey.Length)		// If this is refresh operation _without_ previous add, try setting the key
			{
				try
				{
					EmailTemplateBox.SelectedValue = newKey;
				}
				catch
				{
					EmailTemplateBox.SelectedValue = NewKey;
				}
			}
			else
			{
				//Select the last highest name
				string maxName = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
				// maxName starts as a long run of 'Z's and is replaced only by an item text that
				// compares greater under the culture-sensitive CompareTo. A text such as "Welcome"
				// sorts below it, so with such names maxName keeps the run and the first item is
				// selected. An empty list selects nothing.
				foreach (ListItem itm in EmailTemplateBox.Items)
				{
					itm.Selected = false;
					if (0 < itm.Text.CompareTo(maxName))
						maxName = itm.Text;
				}

				// FindByText returns the first item with that text, so with duplicate descriptions
				// the earlier item is selected.
				if (0 != maxName.CompareTo("ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ"))
					EmailTemplateBox.Items.FindByText(maxName).Selected = true;
				else
				if (0 < EmailTemplateBox.Items.Count)
					EmailTemplateBox.Items[0].Selected = true;
			}
		}
		public EmailTemplates()
		{
		}
		/// <summary>
		/// Runs on every request before any click handler. On postback, PopulateList(false) returns
		/// at once and the description is taken from the posted selection.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (DoGeneralSettingsOnLoad())
			{
				PopulateList(false);

				SetDetailsForSelectedEmailTemplate();

				EnableAndDisableButtons();
			}

			// This runs even when the settings step failed, and it makes Enter trigger Retrieve.
			StaticClasses.JavaScript.SetDefaultButton(this, RetrieveButton.ID);
		}
		private void EnableAndDisableButtons()
		{
			// An empty list disables the four buttons that need a selected template; Add and Close
			// stay usable.
			bool enable = EmailTemplateBox.Items.Count != 0;

			SaveButton.Enabled		= enable;
			RetrieveButton.Enabled	= enable;
            PropertiesButton.Enabled = enable;
			DeleteButton.Enabled	= enable;
		}
		/// <summary>
		/// Order matters here. The strings are loaded first because Page_Load and the handlers use
		/// m_StrResMgr. Handlers are attached in code because InitializeComponent is empty.
		/// </summary>
		protected override void OnInit(System.EventArgs e)
		{
			SetInterfaceStrings();
			InitializeComponent();
			RetrieveButton.Click += new System.EventHandler(this.RetrieveButton_Click);
			CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			AddButton.Click += new System.EventHandler(this.AddButton_Click);
            SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            PropertiesButton.Click += new System.EventHandler(this.PropertiesButton_Click);
			DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			EmailTemplateBox.SelectedIndexChanged += new System.EventHandler(this.EmailTemplateBox_SelectedIndexChanged);
			base.OnInit(e);
		}	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}	
		private void RetrieveButton_Click(object sender, System.EventArgs e)
		{
            if (hidRetrieveTemplate.Value == "true")
            {

                if (-1 < EmailTemplateBox.SelectedIndex)
                {
                    string content = "";

                    string key = EmailTemplateBox.SelectedValue;
                    // Strip of our tag of READ, FULL, NONE (ie. read only, full access, no access) from the key    
                    if ((key.IndexOf("READ") == 0) || (key.IndexOf("FULL") == 0) || (key.IndexOf("NOAC") == 0))
                        key = key.Substring(4, key.Length - 4);

                    // An unknown key leaves content empty, so the dialog still closes but returns
                    // an empty string.
                    TemplateDocument template = GetEmailTemplateByKey(key);

                    if (template != null)
                    {
                        content = template.TemplateText.Value;
                    }

                    // Each CR LF pair is replaced with a fixed marker string, so the text handed
                    // to CloseWindow carries no CR LF line breaks.
                    content = content.Replace("\r\n", "H1a2c3k4I5t");

                    StaticClasses.JavaScript.CloseWindow(this, content);
                }
            }
		}
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			// Returns "canceled" as the dialog result instead of template content.
			StaticClasses.JavaScript.CloseWindow(this, "canceled");
		}

        /// <summary>
        /// Copies the list into an ArrayList to sort it with the comparer, then copies the items
        /// into a new TemplateDocumentList in sorted order. The input list keeps its order.
        /// </summary>
        private TemplateDocumentList SortTemplateDocumentList(TemplateDocumentList tdList)
        {
            ArrayList lst = new ArrayList(tdList);

            lst.Sort(new Valraria.Employee.Comparers.TemplateDocumentComparer());


            TemplateDocumentList tdListSorted = new TemplateDocumentList();

            for (int i = 0; i < lst.Count; i++)
            {
                tdListSorted.Add((TemplateDocument)lst[i]);
            }

            return tdListSorted;
        }

        /// <summary>
        /// Shows the long description of the selected template. The box is cleared when nothing is
        /// selected or the key matches no template. For example, a value "READ1234" is looked up as
        /// "1234".
        /// </summary>
        private void SetDetailsForSelectedEmailTemplate()
        {
            string description = "";
            if (-1 < EmailTemplateBox.SelectedIndex)
            {
                string key = EmailTemplateBox.SelectedValue;
                if ((key.IndexOf("READ") == 0) || (key.IndexOf("FULL") == 0) || (key.IndexOf("NOAC") == 0))
                    key = key.Substring(4, key.Length - 4);

                TemplateDocument template = GetEmailTemplateByKey(key);

                if (template != null)
                {
                    description = template.LongDescription.Value;
                }
            }

            txtDescription.Text = description;
        }

		/// <summary>
		/// Set by SaveButton_Click to the saved template's key. PopulateList falls back to it when
		/// the remembered selection cannot be read or set. It lasts only for the current request.
		/// </summary>
		private string NewKey;
        /// <summary>
        /// Read from the templateType query parameter. It is passed to every template read and to
        /// the properties dialog URLs.
        /// </summary>
        private string templateType;

        /// <summary>
        /// Reached only after the Add dialog returned a result. The refresh comes first so the new
        /// item exists before SelectNewlyAddedEmailTemplate searches for it.
        /// </summary>
        private void AddButton_Click(object sender, System.EventArgs e)
		{
			PopulateList(true);

			SelectNewlyAddedEmailTemplate();

			SetDetailsForSelectedEmailTemplate();

			EnableAndDisableButtons();
		}

        /// <summary>
        /// We need to do this so that the list is refreshed prior to it is being selected 
        /// (it will throw an exception otherwise because it doesn't know about the item
        /// until the list is populated after the Add click)
        /// </summary>
        private void SelectNewlyAddedEmailTemplate()
        {
            // The new key arrives through this session entry. The entry is removed at the end so a
            // later refresh does not select it again.
            if (Session["NewlyAddedEmailTemplateKey"] != null)
            {

                // Clearing first keeps the selection made by PopulateList from staying marked
                // beside the new item.
                EmailTemplateBox.SelectedIndex = -1;

                string key = "";
                int index = 0;
                int selectedIndex = -1;
                foreach (ListItem item in EmailTemplateBox.Items)
                {
                    key = item.Value;
                    // Strip of our tag of READ, FULL, NONE (ie. read only, full access, no access) from the key
                    if ((key.IndexOf("READ") == 0) || (key.IndexOf("FULL") == 0) || (key.IndexOf("NOAC") == 0))
                        key = key.Substring(4, key.Length - 4);

                    // When several items match, the last one wins, since the loop does not stop.
                    if (key == Session["NewlyAddedEmailTemplateKey"] as string)
                    {
                        selectedIndex = index;
                    }
                    index++;
                }

                // With no match the first item is selected; an empty list leaves nothing selected.
                if (selectedIndex > -1)
                {
                    EmailTemplateBox.Items[selectedIndex].Selected = true;
                }
                else if (EmailTemplateBox.Items.Count > 0)
                {
                    EmailTemplateBox.SelectedIndex = 0;
                }

                Session.Remove("NewlyAddedEmailTemplateKey");
            }

        }

		/// <summary>
		/// Overwrites the selected template's text with hidContent, which was copied from the
		/// calling window at load, and stores it. It then refreshes the list and description, with
		/// NewKey as the fallback selection. Nothing happens when nothing is selected or the key is
		/// not found.
		/// </summary>
		private void SaveButton_Click(object sender, System.EventArgs e)
		{
			if (-1 < EmailTemplateBox.SelectedIndex)
			{
				string key = EmailTemplateBox.SelectedValue;
				// Strip of our tag of READ, FULL, NONE (ie. read only, full access, no access) from the key	
				if ((key.IndexOf("READ") == 0) || (key.IndexOf("FULL") == 0) || (key.IndexOf("NOAC") == 0))
					key = key.Substring(4, key.Length - 4);

                TemplateDocument template = GetEmailTemplateByKey(key);

                if (template != null)
                {
                    template.TemplateText.Value = hidContent.Value;

                    oDocumentAccess.UpdateTemplateDocument(template);
                    NewKey = template.Key;				
                    PopulateList(true);
                    SetDetailsForSelectedEmailTemplate();
                }
			}
		}

		private void PropertiesButton_Click(object sender, System.EventArgs e)
		{
			// After the properties dialog returns, this postback only rebuilds the list so current
			// descriptions show, keeping the selection.
			if (-1 < EmailTemplateBox.SelectedIndex)
				PopulateList(true);
		}
		
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if (-1 < EmailTemplateBox.SelectedIndex)
			{
				string key = EmailTemplateBox.SelectedValue;
				// Strip of our tag of READ, FULL, NONE (ie. read only, full access, no access) from the key	
				if ((key.IndexOf("READ") == 0) || (key.IndexOf("FULL") == 0) || (key.IndexOf("NOAC") == 0))
					key = key.Substring(4, key.Length - 4);

				oDocumentAccess.DeleteTemplateDocument(key);
				// Clearing the selection makes PopulateList read an empty value and use its
				// default choice, since the deleted key is gone.
				EmailTemplateBox.SelectedValue = null;
				PopulateList(true);
                SetDetailsForSelectedEmailTemplate();
				EnableAndDisableButtons();
			}
		}

        /// <summary>
        /// Rebuilds the list and keeps the current selection. The description was already set from
        /// the posted selection in Page_Load, which runs before this event.
        /// </summary>
        private void EmailTemplateBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            PopulateList(true);
        }

        /// <summary>
        /// This function retrieves the email template from templates type stored on the server
        /// </summary>
        /// <param name="selectedKey">Key of which we need to retrieve the email template from the server</param>
        /// <returns></returns>
        private TemplateDocument GetEmailTemplateByKey(string selectedKey)
        {
            // Reads the whole list of this template type again on every call. It returns the first
            // template whose key equals selectedKey exactly, or null.
            TemplateDocument selectedTemplate = null;
            TemplateDocumentList templates = oDocumentAccess.ReadTemplateDocumentList(templateType, maxRecords);

            foreach (TemplateDocument template in templates)
            {
                if (template.Key == selectedKey)
                {
                    selectedTemplate = template;
                    break;
                }
            }

            return selectedTemplate;
        }

		/// <summary>
		/// These are assigned in SetInterfaceStrings from the string resources.
		/// </summary>
		protected string interfaceStringDialogTitle			= "";
		protected string interfaceStringAvailableEmailTemplates	= "";
        protected string interfaceStringDescription = "";
		protected string interfaceStringWait				= "";
	}
}
