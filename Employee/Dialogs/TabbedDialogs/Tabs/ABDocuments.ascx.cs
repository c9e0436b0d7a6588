namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.Web.UI;
    using System.Web.Profile;

	using Valraria.Web.UI;
	using Valraria.Web;
	using Valraria.Web.UI.ActionsFooter;
	using Valraria.Data;

	using maxdata = Valraria.Web.MaxData;
	using static_Javascript = Valraria.Employee.StaticClasses.JavaScript;
	using static_SessionVars = Valraria.Employee.SessionVars;
	using RenvaZa;

	/// <summary>
	///		Summary description for Document.
	/// </summary>
	public partial class ABDocuments : MaxContentControl
	{
		private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.ModeView;

		protected Valraria.Web.UI.MaxGridBase docsGrid;
		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.Label docLabel;
		protected System.Web.UI.WebControls.TableCell tcNameAndDescription;
		protected System.Web.UI.WebControls.TableCell tcName;
		protected System.Web.UI.WebControls.TextBox docName;
		protected System.Web.UI.WebControls.TableCell tcCategory;
		protected System.Web.UI.WebControls.DropDownList docCategory;
		protected System.Web.UI.WebControls.TableCell tcDescription;
		protected System.Web.UI.WebControls.TextBox docDesc;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TableCell tcProperties;
		protected System.Web.UI.WebControls.TableCell tcDate;
		protected System.Web.UI.WebControls.TextBox docDate;
		protected System.Web.UI.WebControls.PlaceHolder phCalendar;
		protected System.Web.UI.WebControls.TableCell tcTime;
		protected System.Web.UI.WebControls.TextBox docTime;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.TableCell tcDetails;
		protected System.Web.UI.WebControls.TableCell tcOwner;
		protected System.Web.UI.WebControls.DropDownList docOwner;
		protected System.Web.UI.WebControls.TableCell tcCreator;
		protected System.Web.UI.WebControls.TextBox docCreator;
		protected System.Web.UI.WebControls.Table detailSection;
		protected System.Web.UI.WebControls.Label UploadReplaceLabel;
		protected System.Web.UI.WebControls.TableCell tcName1;
		protected System.Web.UI.WebControls.FileUpload fileAttachment;
		protected System.Web.UI.WebControls.TableCell tcUploadLimit;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.TableCell tcName2;
		protected System.Web.UI.WebControls.Label NoteLabel;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelEdit;
		protected System.Web.UI.HtmlControls.HtmlGenericControl winTabContent;

		private RenvaZa.StrResourceMgr m_StrResMgr;
		private DocumentAccess		docAccess;
		private UserAccess			userAccess;
		private GroupAccess			groupAccess;
		private User				CurrentUser;
		private MxObject			CurrentEntry;
		private Document			CurrentDoc;
		private int                 ErrorMode;
		private string				SortExpression;
		private bool				GlobalSetupIsDone;

		// Hidden field name for crorss pages sorting documents
		private const string HiddenFieldForSorting = "docSortExpr";
		private const string DOCS_LAST_SELECTED_KEY = "docs_LAST_SELECTED_KEY";
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        private void SetInterfaceStrings()
        {
            //table header 
            tcName.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_NAME");
            tcCategory.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_CATEGORY");
            tcDescription.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_DESCRIPTION");
            tcDate.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_DATE");
            tcTime.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_TIME");
            tcOwner.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_OWNER");
            tcCreator.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_CREATOR");

            //table header translations
            tcNameAndDescription.Text = m_StrResMgr.GetString(-1, "GEN_DOC_NAME_DESCRIPTION");
            tcProperties.Text = m_StrResMgr.GetString(-1, "GEN_DOC_PROPERTIES");
            tcDetails.Text = m_StrResMgr.GetString(-1, "GEN_DOC_DETAILS");
            UploadReplaceLabel.Text = m_StrResMgr.GetString(-1, "GEN_DOC_UPLOAD");
            tcUploadLimit.Text = m_StrResMgr.GetString(-1, "MSG_DOC_SIZE_LIMITATION");
            NoteLabel.Text = m_StrResMgr.GetString(-1, "MSG_DOC_REPLACE");

            //other translations
            tcName1.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_NAME");
            tcName2.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_NAME");
        }

        int hidSeconds
        {
            get
            {
                // Defaults to 0 seconds when no value has been stored in view state.
                if (ViewState["hidSecond"] == null)
                    return 0;
                else
                    return (int)ViewState["hidSecond"];
            }
            set
            {
                ViewState["hidSecond"] = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Exposes the date box's client id as a global DocDate variable for client-side
            // script.
            Response.Write(" <script type=\"text/javascript\">var DocDate=\"" + this.docDate.ClientID + "\";\t</script>");

            // register sort expression on client side
            Response.Write(SessionVars.ClientIDDeclaration(this.docDesc as Control));

            if(Page.Request[HiddenFieldForSorting] != "")
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            else
                SortExpression = "";

            #region javascript strings that will be sent to the client side
            String[,] strArray =
					{
						{"JSS_MsgConfirmDelDoc"	  , "MSG_CONFIRM_DEL_SEL_DOC"},
						{"JSS_MsgSelCaseToDel"    , "MSG_SEL_CASE_TO_DEL"}
					};

            JSStringBuilder builder = new JSStringBuilder(strArray);
            #endregion

            string jsString = builder.GetGeneratedString(m_StrResMgr, true);

            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsString);

            SetInterfaceStrings();

            // The content is built here only on the first load. On postbacks, DoAction and the
            // grid event handlers call RefreshContent after changing the mode or selection.
            if (!IsPostBack)
            {
                RefreshContent();
            }

        }

        private void Download()
        {
            try
            {
                if (CurrentDoc == null)
                {
                    if (SelectedKey == null || string.Empty == SelectedKey)
                        SelectedKey = Session[ABDocuments.DOCS_LAST_SELECTED_KEY].ToString();

                    DocumentList CurrentDocs = docAccess.ReadList(Search.KEY(SelectedKey));
                    if (CurrentDocs.Count > 0)
                        CurrentDoc = (Document)CurrentDocs[0];
                }

                string physicalApplicationPath = this.Request.PhysicalApplicationPath;
                if (Session["applicationPath"] == null)
                    Session["applicationPath"] = physicalApplicationPath;

                // Create a temp folder on the server if it doesn't exist and download to this
                // location.
                if (Session["TempFolder"] == null)
                {
                    System.IO.DirectoryInfo tempDir = new System.IO.DirectoryInfo(physicalApplicationPath);
                    // Relative path with a trailing backslash. Later code joins it directly to the
                    // physical path and the message-id folder, so the separators must stay as they
                    // are.
                    string tFolder = @"Temp\" + Session.SessionID + @"\";
                    tempDir.CreateSubdirectory(tFolder);
                    Session["TempFolder"] = tFolder;
                }

                string messageId = "";
                int emailFileNamePath = 0;

                // Create an additional folder folder for the Email Doc utilizing the Message Id to
                // remain unique by creating a different folder for each GUID.
                if (3 == CurrentDoc.Type.Value)
                {
                    // Generate a new Message Id which will serve as a bases for folder name for
                    // this email file.  
                    messageId = ImapUtility.GetNewMessageId() + @"\";

                    // Get the length of the Message Id and save this indformation. The length will
                    // be used later to extract the subfolder name containing the file.
                    emailFileNamePath = messageId.Length;

                    System.IO.DirectoryInfo tempDir = new System.IO.DirectoryInfo(physicalApplicationPath + Session["TempFolder"]);
                    tempDir.CreateSubdirectory(messageId);
                }

                // Download the document to the path specified which includes the physicalApplicationPath and
                // the users Temp folder.  For Email Document types there will be one additional subfolder.
                string tempFileName = docAccess.Download(CurrentDoc.Key, physicalApplicationPath + Session["TempFolder"] + messageId);
                
                // Parse the file name and ptimize it so just the temp path with any additional subfolders is replaced by '/' (forward slash).
                int pathStart = physicalApplicationPath.Length + Session["TempFolder"].ToString().Length + emailFileNamePath;
                int pathend = tempFileName.Length;
                string transFile = Server.UrlEncode(tempFileName.Substring(pathStart, pathend - pathStart));

                // transFile is placed inside a single-quoted JavaScript string passed to
                // window.open, so a bare apostrophe would end that string early.
                if (transFile.Contains("'"))
                {
					transFile = transFile.Replace("'", @"\'");
                }

                string url;

                if (3 == CurrentDoc.Type.Value)
                {
                    // Replace the path separators in the messageId and append it to the path beginning with the web client
                    // Session ID and the users Temp Path and file name.
					transFile = "/Temp/" + Session.SessionID + "/" + messageId.Replace(@"\", "/") + transFile.Replace("+", "&plus;");

                    // In the case of EmailDocument the URL is used to call an aspx that will launch a new browser instance to view the doc.
                    Page.RegisterStartupScript("", SessionVars.ScriptEnclose(
                                    "var dwin = dialogArguments." +
                        				"window.open('" +
                                        "../Email/View.aspx" +
                                        "?dataPath=" + transFile +
										"&parentKey=" + CurrentEntry.Key +
                        				"', " +
                        				"'_blank', " +
						                "'width=740,height=580,resizable=1,status=1'); if (dwin != null) dwin.focus();"
                    ));

                }
                else
                {
                    // Construct the path which will be used to download the file to the client for processing.
                    transFile = Session["PortalRootName"].ToString() + "/Temp/" + Session.SessionID + "/" + transFile;
                    url = Request.ApplicationPath + "/Content/DownloadFile.aspx";
                    url = string.Format("{0}?file={1}&force=yes", url, transFile);

                    // Redirect to the URL which executes the DownloadFile.aspx class which will call the browsers open dialog to load and open the selected file.
                    Page.RegisterStartupScript("", SessionVars.ScriptEnclose(
                                    "var dwin = dialogArguments." +
                        				"window.open('" + url + "', " +
						                "'docwindow'); if (dwin != null) dwin.focus();"
                    ));
                }
            }
            catch (Valraria.Data.MxSupportedDocumentTypeException)
            {
                SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1, "MSG_ErrorDocumentDownload"));
            }
            catch (Valraria.Data.MxLinkedDocumentException)
            {
                SessionVars.Alert(this.Page, m_StrResMgr.GetString(-1, "MSG_ErrorLinkedDocumentDownload"));
            }
            catch (Exception)
            {
            }
        }
 
		/// <summary>
		/// Do thins that only need to do once
		/// </summary>
		private void GlobalSetup()
		{
			// Runs at most once per request. DoAction resets GlobalSetupIsDone to false after a
			// mode change, so the next RefreshContent recomputes panel visibility and buttons for
			// the new mode.
			if(GlobalSetupIsDone)
				return;
			GlobalSetupIsDone = true;

			// Assumes this control sits exactly three levels below a MaxTabbedDialog; any other
			// nesting makes the cast throw.
			TabDialog = (MaxTabbedDialog)Parent.Parent.Parent; // upper level container

			// Switch Dialog state back to read mode
			if (TabDialog.Mode == MaxTabbedDialogMode.ModeAdd)
				TabDialog.Mode = MaxTabbedDialogMode.ModeView;

			String enclosingWindowDivClass = "windowTabContentFull";
			// For any object type not listed here, CurrentEntry stays null, and later uses of
			// CurrentEntry.Key will throw.
			if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.AddressBook ||
                    ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.Employee ||
                    ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.Profile)
			{
				CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
				enclosingWindowDivClass = "windowTabContent"; // The address book document tab has that shorter, allowing room for the information portion
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.Case)
			{
				CurrentEntry = ((MaxTabbedCaseDialog)TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.Opportunity)
			{
				CurrentEntry = ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.Campaign)
			{
				CurrentEntry = ((MaxTabbedCampaignDialog)TabDialog).CurrentEntry;
			}
			winTabContent.Attributes.Add("class", enclosingWindowDivClass);

			CurrentUser = TabDialog.CurrentUser;

			TabDialog.ClearAddButtonOnClick();
			TabDialog.ClearEditButtonOnClick();

			if(!CurrentUser.Rights.DocumentInsert.Value)
				TabDialog.DisableAddButton();
			else
				TabDialog.EnableAddButton();

			if(!CurrentUser.Rights.DocumentDelete.Value)
				TabDialog.DisableDeleteButton();
			else
				TabDialog.EnableDeleteButton();

			panelView.Visible	= TabDialog.Mode == MaxTabbedDialogMode.ModeView;
			panelEdit.Visible	= TabDialog.Mode == MaxTabbedDialogMode.ModeEdit;

			docAccess	= TabDialog.Master.CreateDocumentAccess(TabDialog.LoginString);
			userAccess	= TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			groupAccess	= TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);

			//
			// Obtain the Time Zone Offset such that the tab timestamps are displayed in the correct time zone.
			//
			TimeZoneUtility.RefreshTimeZoneOffset(userAccess, CurrentUser.Key, Page);
		}
		
		/// <summary>
		/// Called when user click on Add button
		/// </summary>
		private void ToAddMode()
		{
			// An empty SelectedKey is what SaveDocument and DisplayInEditMode treat as a new
			// document.
			SelectedKey = "";

			CurrentDoc	= new Document(CurrentEntry.Key);
			CurrentDoc.SetFieldLabels();						// Initialize field labels

			TabDialog.Mode	= MaxTabbedDialogMode.ModeEdit;	// Enter Edit Mode

			docLabel.Text = m_StrResMgr.GetString(-1, "GEN_AB_DOC_ADD_DOC");
            UploadReplaceLabel.Text = m_StrResMgr.GetString(-1, "GEN_AB_DOC_UPLOAD_FILE");
            NoteLabel.Visible = false;

			panelView.Visible	= TabDialog.Mode == MaxTabbedDialogMode.ModeView;
			panelEdit.Visible	= TabDialog.Mode == MaxTabbedDialogMode.ModeEdit;

			OnContentUpdate();

			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
		}

		public override void RefreshContent()
		{
			GlobalSetup();

            //set to display - panel
			if (TabDialog.Mode == MaxTabbedDialogMode.ModeView)
				DisplayInViewMode();
			else
				DisplayInEditMode();
		}

		/// <summary>
		/// Prepare Val;idate all inputs and Prepare CurrentDoc Object.
		/// </summary>
		/// <returns></returns>
		private bool SaveDocument()
		{
			//protect browser back and forth
			if (SelectedKey == "")
			{
				CurrentDoc = new Document(CurrentEntry.Key);
				CurrentDoc.SetFieldLabels();						// Initialize field labels
			}
			else
			{
				DocumentList CurrentDocs = docAccess.ReadList(Search.KEY(SelectedKey));
				if (CurrentDocs.Count > 0)
					CurrentDoc = (Document) CurrentDocs[0];
			}

			// Returning true when the document can no longer be read makes DoAction leave edit
			// mode, so the alert appears over the refreshed list instead of the form.
			if (CurrentDoc == null)
			{
				SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_MODIFY_DOC_DEL"));
				return true;
			}

			if (docName.Text.Trim() == "")
			{
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_EMTPY_NAME"));
				return false;
			}

			if(docDesc.Text.Length > CurrentDoc.LongDescription.MaximumCharacters)
			{
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_DESCRIPTION_TOO_LONG") + CurrentDoc.LongDescription.MaximumCharacters);
				return false;
			}

			//Must have one of Document Reference or File Attachment
			bool bNewDoc = (SelectedKey == "");
			if(bNewDoc && fileAttachment.FileName.Trim().Length == 0)
			{
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_FILE_UPLOAD"));
				return false;
			}
			
			if(0 < fileAttachment.FileName.Trim().Length)
			{
				// IndexOf returns -1 for a name with no dot and 0 for a name such as ".txt". Both
				// are rejected, so a name needs at least one character before its first dot.
				if(1 > fileAttachment.FileName.IndexOf("."))
				{
					//no extension, not a valid file
					SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_FILE_UPLOAD_EXT"));
					return false;
				}
				else if(0 == fileAttachment.PostedFile.InputStream.Length)
				{
					// Note: file size limit is handled by the http post so just handle empty files here.
					SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_FILE_UPLOAD_NOT_FOUND"));
					return false;
				}
			}

			DateTime dtDocDateTime;
			try
			{
				// Parsed with the server's current culture, the same culture that
				// ToShortDateString/ToShortTimeString used to fill these boxes. The time box shows
				// no seconds, so the seconds captured when the form was shown are added back.
				dtDocDateTime = DateTime.Parse(docDate.Text + " " + docTime.Text);
				dtDocDateTime = dtDocDateTime.AddSeconds(hidSeconds);

				// Rejects years outside 1000..9999; for example, year 999 gives "999", which has 3
				// digits.
				if(4 != dtDocDateTime.Year.ToString().Length)
					throw new Exception();
			}
			catch(Exception)
			{
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME"));
				return false;
			}

			//
			//Set properties of CurrentDoc from user input
			//
			if(docName.Text.Length > CurrentDoc.Description.MaximumCharacters)
			{
				//if max length is shortened to less than existing database value
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_NAME_TOO_LONG") + CurrentDoc.Description.MaximumCharacters);
				return false;
			}
			CurrentDoc.Description.Value	= docName.Text;

			CurrentDoc.Category.Value		= docCategory.Text;

			if(docDesc.Text.Length > CurrentDoc.LongDescription.MaximumCharacters)
			{
				//if max length is shortened to less than existing database value
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_DESCRIPTION_TOO_LONG") + CurrentDoc.LongDescription.MaximumCharacters);
				return false;
			}
			CurrentDoc.LongDescription.Value= docDesc.Text;

			// HH is the 24-hour clock, and ".000" is a literal, so milliseconds are always stored
			// as zero.
			CurrentDoc.DateTime.Value		= dtDocDateTime.ToString("yyyy-MM-dd HH:mm:ss.000");
			if(CurrentDoc.Owner.Modifiable)
				CurrentDoc.Owner.Value = docOwner.SelectedValue;

			try
			{
                System.IO.MemoryStream inputStream = new System.IO.MemoryStream();
                // If no file was posted, inputStream stays empty. Update then changes only the
                // record, and Insert is reached only after the new-document check above has
                // required a file.
                if (fileAttachment.FileName != "")
                {

                    long size = fileAttachment.FileContent.Length;
                    // 4194304 bytes = 4 * 1024 * 1024. Because size never exceeds this, the casts
                    // to int below cannot overflow.
                    const long FILESIZELIMIT = 4194304;//4M
                    if (size > FILESIZELIMIT)
                    {
                        SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_ATTACH_TOO_LARGE"));
                        return false;
                    }
                    else
                    {
                        byte[] buffer = new byte[size];
                        System.IO.Stream fileContent = fileAttachment.FileContent;
                        fileContent.Read(buffer, 0, (int)size);
                        inputStream.Write(buffer, 0, (int)size);
                    }
                }

				if(bNewDoc)
				{
					docAccess.Insert(CurrentDoc, fileAttachment.PostedFile.FileName, inputStream);
                    // Saved so the next view-mode render highlights the new row once;
                    // DisplayInViewMode removes the key after use.
                    Session[DOCS_LAST_SELECTED_KEY] = CurrentDoc.Key;
				}
				else
				{
					docAccess.Update(CurrentDoc);					//update data record

					if(fileAttachment.FileName != "")				//File Upload or Replace
						docAccess.SetData(CurrentDoc.Key, fileAttachment.PostedFile.FileName, inputStream);
				}

			}
			catch(MxException ex)
			{
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_SAVING_DOC_MX") + ex.Message);
				return false;
			}
			catch(Exception ex)
			{
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_SAVING_DOC") + ex.Message);
				return false;
			}
			return true;
		}

		private void PrepareCombos(Document doc, bool bNewDoc)
		{
			OptionAccess optAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
			// The sorted user list is kept in session and handed back on each request, then stored
			// again after any refresh.
			optAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
			Session["__optionAccessUserCache"] = optAccess.GetSortedUserList();

			OptionList optList = optAccess.ReadList(doc.Owner, bNewDoc);
			// Local copy that shadows the field with the same value.
			User CurrentUser = this.CurrentUser; // same as current login user
			if( CurrentUser.Rights.AllowPrivateEntries.Value == false )
			{
				docOwner.Items.Clear();
				if(SelectedKey != "")
				{
					//list all (possibly deleted) users, that have never been granted AllowPrivateEntries
					foreach(Option opt in optList)
					{
						if(opt.FieldValue == doc.Owner.Value)
							docOwner.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue)) ;
					}
				}
				else
				{
					//we know DocOwner doesnt contain Public, because the whole FillDocCombo function is not executed!!!
					//only insert selected users that have the AllowPrivateEntries granted
					foreach(Option opt in optList)
					{//select "Public" by default
						// Matched on display text, so this depends on the option list labelling
						// the public owner exactly "Public".
						if(opt.DisplayValue == "Public")
							docOwner.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue)) ;
					}
				}
			}
			else
				FillDocCombo(optList, docOwner, doc.Owner.Value);// show all users

			OptionList catList = optAccess.ReadList(doc.Category);
			FillDocCombo(catList, docCategory, doc.Category.Value);
		}

		private void FillDocCombo(OptionList optList, DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);

			ListItem docListItem = dropDownList.Items.FindByValue(textValue);
			if (docListItem != null) 
			{
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(docListItem);
			}
			else
			{
				// A stored value that is no longer in the list is kept as an extra "removed" item
				// instead of being dropped, so saving does not silently change it. An empty value
				// is the public owner and is shown as "Public".
				if (textValue.Trim() != "")
					docListItem = new ListItem(m_StrResMgr.GetString(-1, "MNU_REMOVED"), textValue) ;
				else
					docListItem = new ListItem("Public", textValue); //"" == public
				docListItem.Selected = true;	
				dropDownList.Items.Add(docListItem) ;
			}
		}

		private void DisplayInViewMode()
		{
			string keyQuery = Search.KEY(CurrentEntry.Key);
			DocumentList docs = null;
            
            // Only read if the user has the rights
			if (CurrentUser.Rights.DocumentRead.Value)
				docs = docAccess.ReadList(keyQuery);
			else
				docsGrid.AccessDenied = true;

			DataTable docDisplayTable = new DataTable("docs") ;

			//Grid columns
            string strDate = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_DATE");
            string strTime = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_TIME");
            string strCategory = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_CATEGORY");
            string strName = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_NAME");
            string strCreator = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_CREATOR");
            string strOwner = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_OWNER");

			docDisplayTable.Columns.AddRange(new DataColumn[13] {
					new DataColumn("Key"),
					new DataColumn("SORT"+strDate),new DataColumn(strDate),
					new DataColumn("SORT"+strTime),new DataColumn(strTime),
					new DataColumn("SORT"+strCategory),new DataColumn(strCategory),
					new DataColumn("SORT"+strName),new DataColumn(strName),
					new DataColumn("SORT"+strCreator),new DataColumn(strCreator),
					new DataColumn("SORT"+strOwner),new DataColumn(strOwner)}
					);

			if( docs != null)
			{
				string tempFormatTime;
				string tempOwner;

				foreach(Document doc in docs)
				{
					DataRow row = docDisplayTable.NewRow();
					row["Key"] = doc.Key;
					// The grid sorts on the hidden SORT columns. Date and time share one sortable
					// date-time value, so sorting by either column gives the same order.
					row["SORT" + strDate]		= row["SORT" + strTime] = MaxData.ParseMxDateToSortDateTime(doc.DateTime);
					row[strDate]				= DateTime.Parse(doc.DateTime.DateValue).ToShortDateString();

					tempFormatTime				= DateTime.Parse(doc.DateTime.TimeValue).ToShortTimeString();
					// Midnight is shown as a blank time. The literal only matches cultures whose
					// short time format renders midnight as "12:00 AM".
					if (tempFormatTime == "12:00 AM")
						tempFormatTime = "";
					row[strTime]				= tempFormatTime;
					row["SORT" + strCategory]	= doc.Category.Value;
					row[strCategory]			= doc.Category.Value;
					row["SORT" + strName]		= doc.Description.Value;
					row[strName]				= doc.Description.Value;
					row["SORT" + strCreator]	= row[strCreator] = MaxData.GetUserDisplayNameByKey(Page, userAccess, doc.Creator.Value);
					tempOwner					= GetFullNameByKey(doc.Owner.Value);
					// Users without AllowPublicEntries see an empty owner cell for public
					// documents.
					if ( !CurrentUser.Rights.AllowPublicEntries.Value &&
					     tempOwner.ToUpper().Equals("PUBLIC") )
					{
						row["SORT" + strOwner]	= "";
						row[strOwner]			= "";
					}
					else
					{
						row["SORT" + strOwner]	= tempOwner;
						row[strOwner]			= tempOwner;
					}

					docDisplayTable.Rows.Add(row);
				}
			}

			if( docs != null && docs.Count > 0 )
			{
				TabDialog.EnableEditButton();
				if( CurrentUser.Rights.DocumentDelete.Value)
				{
					TabDialog.EnableDeleteButton();
				}
				TabDialog.ShowDownloadButton();
				if( CurrentUser.Rights.DocumentRead.Value)
				{
					TabDialog.EnableDownloadButton();
				}
			}
			else
			{
				TabDialog.DisableEditButton();
				TabDialog.DisableDeleteButton();
				TabDialog.HideDownloadButton();
				TabDialog.DisableDownloadButton();
			}

			if( CurrentUser.Rights.DocumentInsert.Value == false )
				TabDialog.DisableAddButton();

			// Makes string comparisons in the DefaultView sort case-sensitive.
			docDisplayTable.CaseSensitive = true;
			// SortExpression is null, not "", when the hidden field was absent from the request,
			// so both cases fall back to newest date first.
			if(SortExpression == "" || SortExpression == null)
				SortExpression = strDate + " DESC";

			// Columns[1] is "SORT" plus the date column name. Other expressions are redirected to
			// their hidden SORT column; for example, "Name DESC" becomes "SORTName DESC".
			if(SortExpression != docDisplayTable.Columns[1].ColumnName)
				docDisplayTable.DefaultView.Sort = "SORT" + SortExpression;
			else
				docDisplayTable.DefaultView.Sort = SortExpression;

			// regiter sort expression for clent side so the sorting state will persist across pages
			Page.RegisterHiddenField(ABDocuments.HiddenFieldForSorting, SortExpression);

			//display doc view
			//hide the sorting columns
			docsGrid.HideSortingColumns = true;

			docsGrid.DataSource = docDisplayTable.DefaultView;
			docsGrid.EnableViewState = true;
            // Highlighting happens once; the key is removed so later renders do not jump back to
            // the same row.
            if (Session[DOCS_LAST_SELECTED_KEY] is string)
            {
                docsGrid.HiliteGridEntry(docDisplayTable, Session[DOCS_LAST_SELECTED_KEY] as string);
                Session.Remove(DOCS_LAST_SELECTED_KEY);
            }

			docsGrid.DataBind();
			docsGrid.ResetCurrentRow(SortExpression);
		}

		private void DisplayInEditMode()
		{
			// regiter sort expression for clent side so the sorting state will persist across pages
			Page.RegisterHiddenField(ABDocuments.HiddenFieldForSorting, SortExpression);

			static_Javascript.SetFocusOn(Page, docName.ClientID);


			// localize the date and time with the correct time zone offset.
			DateTime CurrentDateTime	= TimeZoneUtility.ApplyTimeZoneOffset(DateTime.Now, Page);

			// Indicate is an add mode or not
			bool	bNewDoc				= true; 
			if(SelectedKey != "" && SelectedKey != null)
			{
				// Stored so that Download can find the document when the grid has no current row.
				Session[DOCS_LAST_SELECTED_KEY] = this.SelectedKey;
				// load the respective entry
				DocumentList CurrentDocs = docAccess.ReadList(Search.KEY(SelectedKey));
				if (CurrentDocs.Count > 0)
					CurrentDoc = (Document) CurrentDocs[0];

				bNewDoc = false;
			}
			else
			{
				//add a new one
				CurrentDoc	= new Document(CurrentEntry.Key);
				CurrentDoc.SetFieldLabels();									//Initialize field labels
				CurrentDoc.Description.Value = m_StrResMgr.GetString(-1, "GEN_AB_DOC_UL_UNTITLED_FILE_NAME");

				static_Javascript.SelectContent(Page, docName.ClientID);
				CurrentDoc.DateTime.Value = MaxData.ParseStringToMxDateTime(CurrentDateTime.ToShortDateString()
					+ " " + CurrentDateTime.ToShortTimeString());	//Set as current time
				if( false == CurrentUser.Rights.AllowPublicEntries.Value )
					CurrentDoc.Owner.Value = CurrentUser.Key; // default to CurrentUser
			}

			// ErrorMode 1 means a failed save, or a download with no current row. In that case the
			// fields are not refilled from the stored record, so the user's input is kept.
			if(1 != ErrorMode && CurrentDoc != null)
			{										//recover entry "Begin Edit" or "Save Error"
				docName.Text			= CurrentDoc.Description.Value;
				docDesc.Text			= CurrentDoc.LongDescription.Value;
				// Blocks further typing once the length reaches the maximum. The quoted maximum is
				// coerced to a number by the JavaScript comparison.
				String strJs			= "function isMaxLength(txtBox) { if(txtBox) { return ( txtBox.value.length < '" + CurrentDoc.LongDescription.MaximumCharacters + "'); } }";
				docDesc.Attributes.Add("onkeypress", "return isMaxLength(this);");

				Page.ClientScript.RegisterStartupScript(GetType(), "__txtLength", strJs, true);

				docName.MaxLength		= CurrentDoc.Description.MaximumCharacters;

				//Client side validation
				TabDialog.ClearSaveButtonOnClick();
				TabDialog.SetSaveButtonOnClick( string.Format( "if ( !checkInput({0}, \"" +
                    m_StrResMgr.GetString(-1, "MSG_DESCRIPTION_REQUIREMENT") + "\") ) return false;",
                    CurrentDoc.LongDescription.MaximumCharacters
                    ));

				docDate.Text			= DateTime.Parse(CurrentDoc.DateTime.DateValue).ToShortDateString();
				docTime.Text			= DateTime.Parse(CurrentDoc.DateTime.Value).ToShortTimeString();
				// Captured when the form is shown and added back in SaveDocument, because the time
				// box carries hours and minutes only.
				hidSeconds				= CurrentDateTime.Second;
				if(CurrentDoc.Creator.Value == "")
					docCreator.Text		= CurrentUser.DisplayName;
				else
					docCreator.Text		= MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentDoc.Creator.Value); // resolve full name of key

				// Existing documents need Modify rights and new ones need Insert rights; without
				// the matching right, every field becomes read-only and Save is disabled.
				bool bSavable			= CurrentUser.Rights.DocumentModify.Value;	//Modify
				if(bNewDoc)
					bSavable			= CurrentUser.Rights.DocumentInsert.Value;	//insert
                
				docName.ReadOnly		= (!bSavable);
				docCategory.Enabled		= bSavable;
				docDesc.ReadOnly		= (!bSavable);
				docDate.ReadOnly		= (!bSavable);
				docTime.ReadOnly		= (!bSavable);
				docCreator.ReadOnly		= true;
				docOwner.Enabled		= bSavable;
				fileAttachment.Enabled	= bSavable;

				if(!bSavable)
				{
					TabDialog.DisableSaveButton();
					docName.CssClass	= "toolbar_entry_white_disabled";
					docDesc.CssClass	= "toolbar_entry_white_disabled";
					docDate.CssClass	= "toolbar_entry_white_disabled";
					docTime.CssClass	= "toolbar_entry_white_disabled";
					phCalendar.Visible	= false;
				}
				else
				{
					TabDialog.EnableSaveButton();
					docName.CssClass	= "toolbar_entry";
					docDesc.CssClass	= "toolbar_entry";
					docDate.CssClass	= "toolbar_entry";
					docTime.CssClass	= "toolbar_entry";
					phCalendar.Visible = true;
				}

				PrepareCombos(CurrentDoc, bNewDoc);
			}
			else
			{
				// The selected document could not be read, for example after it was deleted
				// elsewhere, so the tab falls back to the list view and alerts the user.
				if(CurrentDoc == null)
				{
					// switch to ViewMode
					TabDialog.Mode = MaxTabbedDialogMode.ModeView;
					DisplayInViewMode();

					panelView.Visible	= TabDialog.Mode == MaxTabbedDialogMode.ModeView;
					panelEdit.Visible	= TabDialog.Mode == MaxTabbedDialogMode.ModeEdit;

					OnContentUpdate();

					SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_READ_DOC_DEL"));
					return;
				}
			}

			//If Add New Doc process display parts differently
			if(bNewDoc)
			{
				TabDialog.HideDownloadButton();
				TabDialog.DisableDownloadButton();
				detailSection.Visible = true;
			}
			else//Allow download same as view mode
			{ 
				TabDialog.ShowDownloadButton();
				TabDialog.EnableDownloadButton();
				// For an existing document, the details are shown only if the user may see public
				// entries or the document has an owner; an empty owner means public.
				detailSection.Visible =  CurrentUser.Rights.AllowPublicEntries.Value || !CurrentDoc.Owner.Value.Equals("");
			}
		}

        #region Web Form Designer generated code
		/// <summary>
		///		Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnInit(System.EventArgs e)
		{
            // Must be set before anything else uses m_StrResMgr; it is null if the session holds
            // no resource manager.
            m_StrResMgr = (RenvaZa.StrResourceMgr)Session["StringResourceManager"];

			InitializeComponent();
			Error += new EventHandler(this.ABDocuments_Error);
			docsGrid.PageIndexChanged += new DataGridPageChangedEventHandler(this.docsGrid_PageIndexChanged);
			docsGrid.RowClick += new System.EventHandler(this.docsGrid_RowClick);
			docsGrid.SortCommand += new DataGridSortCommandEventHandler(this.docsGrid_SortCommand);

			base.OnInit(e);
		}

		private void ABDocuments_Error(object sender, EventArgs e)
		{
			throw new Exception("The method or operation is not implemented.");
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion

		#region Other Member functions
		/// <summary>
		/// Do operation based on selected button
		/// </summary>
		/// <param name="Action"></param>
		public override bool DoAction(MaxActionEnum Action)
		{
			// CancelAdd returns immediately, so it skips setup; every other action needs the
			// accessors and CurrentEntry that GlobalSetup creates.
			if (Action != MaxActionEnum.CancelAdd)
				GlobalSetup();

			ErrorMode = 0;

			switch(Action)
			{
				case MaxActionEnum.CancelAdd: return true;
				case MaxActionEnum.Add:
				{
					ToAddMode();
				}
					break;
				case MaxActionEnum.Download:
				{
					// Checked before Download runs, because Download falls back to the session key
					// when the grid has no current row.
					bool bNoSelection = (null == docsGrid.CurrentKey); // Check if there is current row

					SelectedKey = docsGrid.CurrentKey;
					Download();
					if(bNoSelection)
					{
						TabDialog.Mode	= MaxTabbedDialogMode.ModeEdit;	 // Enter Edit Mode
						// Cleared so that the next RefreshContent reruns GlobalSetup and shows the
						// edit panel; ErrorMode 1 keeps the form fields untouched.
						GlobalSetupIsDone = false;
						ErrorMode		= 1;
						return true;
					}
				}
					break;
				case MaxActionEnum.Update:
				{
					// Stock save button, where call is DoAction()
					if(SaveDocument())
					{
						TabDialog.ClearSaveButtonOnClick();		//clear client side validation
						TabDialog.Mode				= MaxTabbedDialogMode.ModeView;	// Return to View Mode
						// Forces GlobalSetup to run again on the next refresh so the panels and
						// buttons match view mode.
						GlobalSetupIsDone			= false;
					}
					else
					{
						//From handling error
						TabDialog.Mode				= MaxTabbedDialogMode.ModeEdit;	// Enter Edit Mode
						GlobalSetupIsDone			= false;
						ErrorMode					= 1;
						panelView.Visible			= TabDialog.Mode == MaxTabbedDialogMode.ModeView;
						panelEdit.Visible			= TabDialog.Mode == MaxTabbedDialogMode.ModeEdit;

						// Redisplays the form right away with ErrorMode 1, so the values the user
						// typed are kept while combos and buttons are set up again.
						DisplayInEditMode();
						return(false);
					}
				}
					break;
				case MaxActionEnum.CancelEdit:
				{
					TabDialog.ClearSaveButtonOnClick();			//clear client side validation
					TabDialog.Mode	= MaxTabbedDialogMode.ModeView;	// Return to View Mode
				}
					break;
				case MaxActionEnum.Delete:
					DeleteDocuments();
					break;
				case MaxActionEnum.Edit:
				{
					docLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_DOC");
                    UploadReplaceLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_REPLACE_DOC");
                    NoteLabel.Visible = true;

					SelectedKey = docsGrid.CurrentKey;
					TabDialog.ShowDownloadButton();
				}
					break;
			}
			return true;
		}

		/// <summary>
		/// Deletes the selected document(s)
		/// </summary>
		private void DeleteDocuments()
		{
			// Selected rows take priority over the current row; with neither, the user is alerted
			// instead.
			if(docsGrid.Selection.Count > 0) //See if anything selected; delete them all
			{
				for(int i=0; i<docsGrid.Selection.Count; i++)
					DeleteDocument(docsGrid.Selection[i] as string);
				docsGrid.RemoveSelections();
			}
			else if(docsGrid.CurrentKey != "")
				DeleteDocument(docsGrid.CurrentKey); //None selected; assume they want to delete just the current document
			else
				SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "GEN_ABOOK_DEL_DOC"));

			RefreshContent();

		}

		/// <summary>
		/// Delete one document by its key
		/// </summary>
		/// <param name="DocumentKey"></param>
		private void DeleteDocument(string DocumentKey)
		{
			try
			{
				if(DocumentKey != "")
				{
					docAccess.Delete(DocumentKey);
					docsGrid.RemoveSelection(DocumentKey)	;
				}
			}
			catch(Exception ex)
			{
				// The exception text is JavaScript-encoded so that quotes and line breaks inside
				// it cannot break the alert string.
				Response.Write("<script language=\"JavaScript\">alert(\"Could not delete Document.\\r\\n" + HttpUtility.JavaScriptStringEncode(ex.ToString()) + "\");</script>");
			}
		}

		private void docsGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;

			OnContentUpdate();
			RefreshContent();
		}

		private void docsGrid_RowClick(object sender, EventArgs e)
		{
			TabDialog = (MaxTabbedDialog)Parent.Parent.Parent; // upper level container

			SelectedKey = docsGrid.CurrentKey;
			TabDialog.Mode = MaxTabbedDialogMode.ModeEdit;
			docLabel.Text = m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_DOC_COL");

			OnContentUpdate();
			RefreshContent();
		}
		
		/// <summary>
		/// Gets the full name by key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		private string GetFullNameByKey(string key)
		{
			// A null or empty owner key means a public document.
			if(key == null || key.CompareTo(String.Empty) == 0)
				return "Public";

			switch (ObjectType.GetObjectType(key))
			{
				case ObjectType.User:
					return MaxData.GetUserDisplayNameByID(Page, userAccess, MaxData.GetUserIDByKey(Page, userAccess,key));

				case ObjectType.Group:
					return MaxData.GetGroupDisplayNameByKey(groupAccess, key);

				default:
					return (m_StrResMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE"));
			}
		}
		#endregion
		
		
		private void docsGrid_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
		{
			docsGrid.CurrentPageIndex = e.NewPageIndex;
			OnContentUpdate();
			RefreshContent();
		}
		
		private void btnDownLoad_Click(System.Object sender, System.EventArgs e)
		{

		}
	}
}
