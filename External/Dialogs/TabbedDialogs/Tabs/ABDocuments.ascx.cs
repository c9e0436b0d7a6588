/*
 * Lists the documents attached to the current entry in a sortable grid, and lets the user add,
 * edit, download and delete them. The tabbed dialog found three parents up drives it: it calls
 * RefreshContent to render the tab and DoAction for footer buttons. The dialog's Mode decides
 * whether the grid panel or the edit form is shown. GlobalSetup must run before either path
 * because it caches the dialog, the current entry, the user and the data-access objects that every
 * other method uses. The chosen document key is carried between requests by base.SelectedKey and
 * the DOCS_LAST_SELECTED_KEY session entry, which also marks the row to highlight after a save or
 * edit.
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Valraria.Web;
	using Valraria.Web.UI;
	using Valraria.Data;
	using RenvaZa;
	using Valraria.External.StaticClasses;
	using System.Web.Profile;
	using ASP;
	using System.IO;

	/// <summary>
	///	Summary description for Document.
	/// </summary>
	public partial class ABDocuments : Valraria.Web.UI.MaxContentControl
	{
		protected Valraria.Web.UI.MaxGridBase docsGrid;
		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.Label docLabel;
		protected System.Web.UI.WebControls.TextBox docName;
		protected System.Web.UI.WebControls.TextBox docDesc;
		protected System.Web.UI.WebControls.Table Table2;
		protected System.Web.UI.WebControls.TextBox docDate;
		protected System.Web.UI.WebControls.TextBox docTime;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.Label UploadReplaceLabel;
		protected System.Web.UI.HtmlControls.HtmlInputFile fieldAttachment;
		protected System.Web.UI.WebControls.Table Table5;
		protected System.Web.UI.WebControls.TableRow rowUpload;
		protected System.Web.UI.WebControls.Label NoteLabel;
		protected System.Web.UI.WebControls.Table Table6;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelEdit;
		protected System.Web.UI.HtmlControls.HtmlGenericControl winTabContent;
		
		/// <summary>
		/// Created from the dialog's Master in GlobalSetup and null until then, so any method that
		/// reads documents, users or groups must run after GlobalSetup.
		/// </summary>
		private Valraria.Data.DocumentAccess docAccess;
		private Valraria.Data.UserAccess userAccess;
		private Valraria.Data.GroupAccess groupAccess;
	
		/// <summary>
		/// Copied from the dialog in GlobalSetup; CurrentEntry's key filters the listed documents
		/// and becomes the parent of each new document.
		/// </summary>
		private User CurrentUser;
		private MxObject CurrentEntry;
	
		/// <summary>
		/// The document being edited, saved or downloaded; it is loaded by SelectedKey or created
		/// fresh for a new record.
		/// </summary>
		private Valraria.Data.Document CurrentDoc;

		/// <summary>
		/// Read from the hidden sort field on each load; for example "Date DESC", which
		/// DisplayInViewMode maps onto the SORT-prefixed columns.
		/// </summary>
		private string SortExpression;

		/// <summary>
		/// Set to 1 after a failed save or download, so DisplayInEditMode leaves the posted form
		/// values in place instead of reloading them from CurrentDoc.
		/// </summary>
		private int ErrorMode = 0;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile) Context.Profile;
			}
		}	

		protected new ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax) Context.ApplicationInstance;
			}
		}

		/// <summary>
		/// Holds the current second at the time the edit form was shown, kept in ViewState across
		/// the postback; it reads as 0 when never set.
		/// </summary>
		private int hidSeconds
		{
			get
			{
				if ( ViewState["hidSecond"] == null ) return 0;

				return (int) ViewState["hidSecond"];
			}
			set
			{
				ViewState["hidSecond"] = value;
			}
		}
		private RenvaZa.StrResourceMgr m_StrMgr;
		const Valraria.Web.UI.MaxTabbedDialogMode MyViewMode = Valraria.Web.UI.MaxTabbedDialogMode.View;
		/// <summary>
		/// Name of the hidden form field that carries the sort expression; both display modes
		/// register it and Page_Load reads it back.
		/// </summary>
		const string HiddenFieldForSorting = "docSortExpr";
		/// <summary>
		/// Session key for the last inserted or opened document, used to highlight its grid row and
		/// as a fallback key for Download.
		/// </summary>
		const string DOCS_LAST_SELECTED_KEY = "docs_LAST_SELECTED_KEY";
	
		//
		// Interface Strings
		//
		protected string	interfaceStringNameDescription = "";
		protected string	interfaceStringProp = "";
		protected string	interfaceStringUploadFile = "";
		protected string	interfaceStringUploadLimit = "";
		protected string	interfaceStringReplaceFile = "";
		protected string	interfaceStringName = "";
		protected string	interfaceStringDescription = "";
		protected string	interfaceStringDate = "";
		protected string	interfaceStringTime = "";
		
		/// <summary>
		/// m_StrMgr is assigned in InitializeComponent during OnInit, so this must run after
		/// OnInit; it also registers a script table that client code uses for delete and
		/// length-check messages.
		/// </summary>
		private void SetInterfaceStrings()
		{
			interfaceStringNameDescription = m_StrMgr.GetString( -1, "GEN_ABOOK_NAME_DESCRIPTION" );
			interfaceStringProp = m_StrMgr.GetString( -1, "GEN_ABOOK_PROP" );
			interfaceStringUploadFile = m_StrMgr.GetString( -1, "GEN_ABOOK_UPLOAD_FILE" );
			interfaceStringUploadLimit = m_StrMgr.GetString( -1, "MSG_ABOOK_UPLOAD_LIMIT" );
			interfaceStringReplaceFile = m_StrMgr.GetString( -1, "MSG_ABOOK_REPLACE_DOC" );
			interfaceStringName = m_StrMgr.GetString( -1, "GEN_ABOOK_NAME" );
			interfaceStringDescription = m_StrMgr.GetString( -1, "GEN_ABOOK_DESCRIPTION" );
			interfaceStringDate = m_StrMgr.GetString( -1, "GEN_ABOOK_DATE" );
			interfaceStringTime = m_StrMgr.GetString( -1, "GEN_ABOOK_TIME" );
		
 			// Each pair maps a client-side variable name to the resource ID whose localized text
 			// it receives.
 			string[ , ] stringNameStringValueResources = {{"JSS_MsgConfirmDelDoc", "MSG_CONFIRM_DEL_SEL_DOC"},
														 {"JSS_MsgSelCaseToDel", "MSG_SEL_CASE_TO_DEL"},
														 {"JSS_MsgDescripTooLong", "MSG_DESCRIPTION_REQUIREMENT"}};
			JSStringBuilder jsStringTable = new JSStringBuilder( stringNameStringValueResources );
			Page.ClientScript.RegisterClientScriptBlock( this.GetType(),
														"__JSSTRING_SCRIPT__",
														jsStringTable.GetGeneratedString( m_StrMgr, true ) );
		
		}

		/// <summary>
		/// Writes the client IDs of the date and description boxes for client scripts, then
		/// restores the sort; only the first request renders here, and postbacks render through the
		/// event handlers and DoAction.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();
			Response.Write( " <script>var DocDate=\"" + 
				docDate.ClientID +
				"\";\t</script>" );

			Response.Write( SessionVars.ClientIDDeclaration( docDesc ) );
			
			// When the field is absent the request yields null, and SortExpression becomes null;
			// DisplayInViewMode treats null the same as empty.
			if (Page.Request[ HiddenFieldForSorting ] != "")
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			else
				SortExpression = "";

			if ( !IsPostBack ) 
			{
				RefreshContent();
			}

		}
		
		/// <summary>
		/// Resolves the document, has docAccess copy its file into a per-session temp folder under
		/// the application root, and opens a window on DownloadFile.aspx pointing at that copy.
		/// </summary>
		private void Download()
		{
			try
			{
				if ( null == CurrentDoc ) 
				{
					if (null == base.SelectedKey || string.Empty == base.SelectedKey)
					{
						// With no grid selection, falls back to the key saved in session by the
						// last insert or edit.
						base.SelectedKey = Session[DOCS_LAST_SELECTED_KEY].ToString();
					}
					DocumentList docs = docAccess.ReadList( Search.KEY( base.SelectedKey ) );
					if ( 0 < docs.Count )
						CurrentDoc = docs.Item(0);
				}

				string appPath = Request.PhysicalApplicationPath;
			
				#region first access initialization
				// Recorded on first use only, so later calls keep the first physical path seen in
				// this session.
				if (null == Session["applicationPath"])
				{
					Session["applicationPath"] = appPath;
				}

				//Verify if temporary folder has already been created/recorded
				//if not, create a subfolder in login
				if (null == Session["TempFolder"])
				{
					// Creates Temp\<SessionID>\ under the application root once per session, and
					// remembers the relative folder for later downloads.
					DirectoryInfo appFolder    = new DirectoryInfo(appPath);
					string tempFolder = "Temp\\" + Session.SessionID + "\\";
					appFolder.CreateSubdirectory(tempFolder);
					Session["TempFolder"] = tempFolder;
				}
				#endregion

				// Download writes the file into the session folder and returns its full server
				// path.
				string serverFileName = docAccess.Download(CurrentDoc.Key, appPath + Session["TempFolder"]);
				// Strips the folder prefix to leave the file name: for example, appPath "C:\app\"
				// (7 chars) plus "Temp\abc\" (9 chars) gives start 16.
				int start = appPath.Length + Session["TempFolder"].ToString().Length;
				int length = serverFileName.Length;

				string clientFileName = Server.UrlEncode(serverFileName.Substring(start, length-start));
				// The resulting path is relative to the portal root and mirrors the
				// Temp/<SessionID>/ folder on disk.
				clientFileName = Session["PortalRootName"].ToString() + "/Temp/" + Session.SessionID + "/" + clientFileName;
				string clientPath = Request.ApplicationPath + "/Content/DownloadFile.aspx";
				clientPath = string.Format("{0}?file={1}&force=yes", clientPath, clientFileName);

				//for View
				Page.RegisterStartupScript("", SessionVars.ScriptEnclose("window.open('" + clientPath + "', 'docwindow');"));
			}
			catch (MxSupportedDocumentTypeException)
			{
				// Unsupported document types get a localized alert instead of a download.
				SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ErrorDocumentDownload" ));
			}
			catch (MxLinkedDocumentException)
			{
				// Linked documents cannot be copied out this way, so the user is told instead.
				SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ErrorLinkedDocumentDownload" ));
			}
			catch (System.Exception)
			{
				
			}
		}
	
		/// <summary>
		/// Guards GlobalSetup so it runs once per control instance; DoAction clears it after
		/// changing Mode so the next RefreshContent re-applies panels and buttons.
		/// </summary>
		private bool GlobalSetupIsDone = false;
		private void GlobalSetup()
		{
			if ( GlobalSetupIsDone )
				return;
			GlobalSetupIsDone = true;

			// The dialog is expected exactly three parents up; the cast throws if the control is
			// hosted anywhere else.
			TabDialog = (MaxTabbedDialog) Parent.Parent.Parent;

			// New mode is shown as the list view, because adding happens through the Add action
			// instead.
			if ( TabDialog.Mode == MaxTabbedDialogMode.New )
				TabDialog.Mode = MaxTabbedDialogMode.View;
			
			string class_style = "windowTabContentFull";
			// Address-book entry types use the narrower content style and the address-book dialog;
			// case, opportunity and campaign keep the full-width style, and any other type leaves
			// CurrentEntry unset.
			if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxEntryType.MAIN || 
				ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxEntryType.PERSON || 
				ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxEntryType.TEAM)
			{
				CurrentEntry = ((MaxTabbedAbDialog) TabDialog).CurrentEntry;
				class_style = "windowTabContent";
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxEntryType.CASE )
			{
				CurrentEntry = ((MaxTabbedCaseDialog) TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxEntryType.OPPORTUNITY )
			{
				CurrentEntry = ((MaxTabbedOpportunityDialog) TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxEntryType.CAMPAIGN )
			{
				CurrentEntry = ((MaxTabbedCampaignDialog) TabDialog).CurrentEntry;
			}

			winTabContent.Attributes.Add("class", class_style);
			
			CurrentUser = TabDialog.CurrentUser;
				
			// Add, Delete and Save are enabled or disabled from the user's document rights.
			if ( CurrentUser.Rights.DocumentInsert.Value == false )
			{
				TabDialog.DisableAddButton();
			}
			else
			{
				TabDialog.EnableAddButton();
			}
			
			if ( CurrentUser.Rights.DocumentDelete.Value == false )
			{
				TabDialog.DisableDeleteButton();
			}
			else
			{
				TabDialog.EnableDeleteButton();
			}

			if ( CurrentUser.Rights.DocumentModify.Value == false )
			{
				TabDialog.DisableSaveButton();
			}
			else
			{
				TabDialog.EnableSaveButton();
			}

			panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
			panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

			docAccess = TabDialog.Master.CreateDocumentAccess(TabDialog.LoginString);
			userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);

			// Runs after the rights checks, so Delete and Edit always end disabled here until
			// later code re-enables them.
			TabDialog.DisableDeleteButton();
			TabDialog.DisableEditButton();
		}

		/// <summary>
		/// Clearing SelectedKey makes SaveDocument take the insert path; the new document is tied
		/// to the current entry and the upload row is shown.
		/// </summary>
		private void ToAddMode()
		{
			base.SelectedKey = "";
			CurrentDoc = new Valraria.Data.Document( CurrentEntry.Key);
			CurrentDoc.SetFieldLabels();
			
			TabDialog.Mode = MaxTabbedDialogMode.Edit;

			docLabel.Text = m_StrMgr.GetString( -1, "GEN_AB_DOC_ADD_DOC" );
			UploadReplaceLabel.Text = m_StrMgr.GetString( -1, "GEN_AB_DOC_UPLOAD_FILE" );
			NoteLabel.Visible = false;
			rowUpload.Visible = true;

			panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
			panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
			OnContentUpdate();

			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();

			TabDialog.EnableSaveButton();
		}

		/// <summary>
		/// Renders the tab for the dialog's current Mode, with GlobalSetup first so the data-access
		/// objects exist.
		/// </summary>
		public override void RefreshContent()
		{
			GlobalSetup();

			if ( TabDialog.Mode == MaxTabbedDialogMode.View )
			{
				DisplayInViewMode();
			}
			else
			{
				DisplayInEditMode();
			}
		}

		/// <summary>
		/// Validates name, file, extension, upload content and date/time in that order, stops with
		/// an alert at the first failure, then inserts or updates; returns true only when storage
		/// succeeds.
		/// </summary>
		private bool SaveDocument()
		{
			// An empty key means a new document; a null key takes the else branch and searches by
			// key.
			if (base.SelectedKey == "")
			{
				CurrentDoc = new Valraria.Data.Document( CurrentEntry.Key);
				CurrentDoc.SetFieldLabels();
			}
			else
			{
				DocumentList docs = docAccess.ReadList( Search.KEY( base.SelectedKey ) );

				if ( 0 < docs.Count )
					CurrentDoc = docs.Item(0);
			}

			if (docName.Text.Trim() == "")
			{
				SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ABOOK_EMTPY_NAME" ));
				return false;
			}

			// Only new documents must come with a file; edits may keep the stored file.
			bool addNewDocOrReplaceLinkDoc = (base.SelectedKey == "") ? true : false;
			if (addNewDocOrReplaceLinkDoc)
			{
				if (0 == fieldAttachment.Value.Trim().Length)
				{
					SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ABOOK_FILE_UPLOAD" ));
					return false;
				}
			}
			
			if (0 < fieldAttachment.Value.Trim().Length)
			{
				// Rejects names with no dot or a dot at position 0: ".txt" fails, "a.txt" passes.
				if (1 > fieldAttachment.Value.IndexOf("."))
				{
					SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ABOOK_FILE_UPLOAD_EXT" ));
					return false;
				}
				// A zero-length upload stream means the file was empty or not received.
				if (0 == fieldAttachment.PostedFile.InputStream.Length)
				{
					SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ABOOK_FILE_UPLOAD_NOT_FOUND" ));
					return false;
				}
			}

			DateTime realDateTime;
			try
			{
				// Parsed with the server's culture; the added seconds only refine the value in
				// memory, since the stored format below fixes seconds at 00.
				realDateTime = DateTime.Parse( docDate.Text + " " + docTime.Text );
				realDateTime = realDateTime.AddSeconds( hidSeconds );
				// Years with fewer than four digits are rejected by throwing into the catch below,
				// which shows the invalid date alert.
				if (4 != realDateTime.Year.ToString().Length)
				{
					throw new Exception();
				}
			} 
			catch (Exception)
			{
				SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME" ));
				return false;
			}
			
			CurrentDoc.Description.Value = docName.Text;
			// The stored description starts with a line naming the portal and the current user.
			CurrentDoc.LongDescription.Value = ConstructDocumentDescriptionPrefix() + docDesc.Text;
			CurrentDoc.DateTime.Value = realDateTime.ToString("yyyy-MM-dd HH:mm:00.000");
			// An empty owner makes the document public, which is the only kind DisplayInViewMode
			// lists.
			CurrentDoc.Owner.Value = "";
			// The category is chosen by entry type so that the view filter finds the document
			// again; other entry types keep the document's default category.
			if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.CASE)
			{
				CurrentDoc.Category.Value = ExternalSessionManagement.GetCustomerServiceDocCategory(Page);
			}
			else if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.OPPORTUNITY)
			{
				CurrentDoc.Category.Value = ExternalSessionManagement.GetOpportunityDocCategory(Page);
			}
			else if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.ADDRESSBOOK || 
					 ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.MAIN || 
					 ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.PERSON || 
					 ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.TEAM)
			{
				CurrentDoc.Category.Value = ExternalSessionManagement.GetAbEntryDocCategory(Page);
			}
			
			try
			{
				System.IO.MemoryStream sourceFile = new System.IO.MemoryStream();
				if (fieldAttachment.Value != "")
				{
					System.IO.Stream Data = fieldAttachment.PostedFile.InputStream;

					// 4194304 bytes is 4 MiB; larger uploads are closed and refused.
					if (4194304 < Data.Length)
					{
						Data.Close();
						SessionVars.Alert(Page, m_StrMgr.GetString( -1, "MSG_ABOOK_ATTACH_TOO_LARGE" ));
						return false;
					}
					else
					{
						// Convert the Data stream to a byte array.
						byte[] Buffer = new byte[Data.Length];
						// The whole upload is copied into memory before it is handed to docAccess.
						Data.Read(Buffer, 0, (int) Data.Length);
						sourceFile.Write(Buffer, 0, (int)Data.Length);
					}
				}

				// Inserts store the file and remember the new key for highlighting; updates save
				// metadata and replace the file only when a new one was uploaded.
				if (addNewDocOrReplaceLinkDoc)
				{
					docAccess.Insert(CurrentDoc, fieldAttachment.PostedFile.FileName, sourceFile);
					Session[DOCS_LAST_SELECTED_KEY] = CurrentDoc.Key;
				}
				else
				{
					docAccess.Update( CurrentDoc );
					
					if (fieldAttachment.Value != "")
					{
						docAccess.SetData(CurrentDoc.Key, fieldAttachment.PostedFile.FileName, sourceFile);
					}
				}

			}
			catch(Exception)
			{
				// Any storage failure returns false without an alert, and DoAction then shows the
				// edit form again.
				return false;		
			}

			return true;
		}

		private void PrepareCombos( Valraria.Data.Document doc )
		{
		}
	
		/// <summary>
		/// Binds the options and selects textValue; a non-blank value missing from the list is
		/// appended so it still shows as selected, and a blank one leaves the default selection.
		/// </summary>
		private void FillDocCombo(Valraria.Data.OptionList optList, DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);
			ListItem item = dropDownList.Items.FindByValue(textValue);
			if (null != item)
			{
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
			}
			else if (textValue.Trim() != "")
			{
				dropDownList.Items.Add(textValue);
				item = dropDownList.Items.FindByText(textValue);
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
			}			
		}
		/// <summary>
		/// Reads all documents of the current entry and fills a table in which each display column
		/// has a SORT twin, keeps only public documents in the entry type's category, then binds
		/// the grid with the current sort.
		/// </summary>
		private void DisplayInViewMode()
		{
			string advFilter;

			advFilter = Search.KEY(CurrentEntry.Key);
			DocumentList docs = docAccess.ReadList( advFilter );
			
			DataTable	docDataTable = new DataTable("docs");
			// SORTDate and SORTTime both hold the full sortable date-time, so sorting by either
			// column orders by date and time.
			DataColumn[] docDataColumns =  { new DataColumn( "Key" ), 
											  new DataColumn( "SORTDate" ), 
											  new DataColumn( "Date" ), 
											  new DataColumn( "SORTTime" ),
											  new DataColumn( "Time" ), 
											  new DataColumn( "SORTName" ), 
											  new DataColumn( "Name" ) };
			docDataTable.Columns.AddRange( docDataColumns );

			string internalCategory = "";
			bool showInternalCategoryOnly = false;
			if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.CASE)
			{
				internalCategory = ExternalSessionManagement.GetCustomerServiceDocCategory(Page);
				showInternalCategoryOnly = true;
			}
			else if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.OPPORTUNITY)
			{
				internalCategory = ExternalSessionManagement.GetOpportunityDocCategory(Page);
				showInternalCategoryOnly = true;
			}
			else if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.ADDRESSBOOK || 
					 ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.MAIN || 
					 ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.PERSON || 
					 ObjectType.GetObjectType(CurrentEntry.Key) == MaxEntryType.TEAM)
			{
				internalCategory = ExternalSessionManagement.GetAbEntryDocCategory(Page);
				showInternalCategoryOnly = true;
			}
			// A blank configured category turns the filter off, so documents of any category are
			// listed.
			if (0 == internalCategory.Length)
			{
				showInternalCategoryOnly = false;
			}

			int docsIndex = 0;
			foreach (Valraria.Data.Document docVar in docs) 
			{
				if (showInternalCategoryOnly)
				{
					if (0 != docVar.Category.Value.CompareTo(internalCategory))
					{
						continue;
					}
				}
				// Documents with an owner (private or group) are left out of the list.
				if (0 == docVar.Owner.Value.Length) // Hide private doc or group doc
				{
					DataRow docRow	= docDataTable.NewRow();
    				docRow[0] = docVar.Key;

					docRow[1] = docRow[3] = MaxData.ParseMxDateToSortDateTime( docVar.DateTime );
					docRow[2] = DateTime.Parse( docVar.DateTime.DateValue ).ToShortDateString();        	

					string showTime = DateTime.Parse( docVar.DateTime.TimeValue ).ToShortTimeString();
					// A midnight time is shown blank, on the assumption that no time was entered;
					// the match depends on the server culture printing "12:00 AM".
					if (showTime == "12:00 AM") showTime = "";
					docRow[4] = showTime;

					docRow[5] = docRow[6] = docVar.Description.Value;
					docDataTable.Rows.Add( docRow );

					docsIndex++;
				}
			}

			// showing/hiding
			if (0 < docs.Count)
			{
				TabDialog.ShowDownloadButton();
				TabDialog.EnableDownloadButton();
			}
			else
			{
				TabDialog.DisableEditButton();
				TabDialog.DisableDeleteButton();

				TabDialog.HideDownloadButton();
				TabDialog.DisableDownloadButton();
			}

			// Newest first by default.
			if (SortExpression == "" || SortExpression == null) SortExpression = "Date DESC";

			// Columns[1] is "SORTDate"; any other expression gets the prefix, so "Date DESC"
			// becomes "SORTDate DESC" and "Name" becomes "SORTName".
			if (SortExpression != docDataTable.Columns[1].ColumnName)
				docDataTable.DefaultView.Sort = "SORT"+ SortExpression;
			else
				docDataTable.DefaultView.Sort = SortExpression;

			Page.RegisterHiddenField( HiddenFieldForSorting, SortExpression);
			docsGrid.HideSortingColumns = true;
			docsGrid.DataSource	= docDataTable.DefaultView;

			docsGrid.EnableViewState = true;
			// The last saved or edited row is highlighted once, then the session key is cleared.
			if (Session[DOCS_LAST_SELECTED_KEY] != null)
			{
				docsGrid.HiliteGridEntry(docDataTable, Session[DOCS_LAST_SELECTED_KEY] as string);
				Session.Remove(DOCS_LAST_SELECTED_KEY);
			}

			docsGrid.DataBind();
			docsGrid.ResetCurrentRow(SortExpression);
		}

		/// <summary>
		/// For example, "Portal document entry by Jane Doe:" followed by CRLF, with both names
		/// taken from the session.
		/// </summary>
		private string ConstructDocumentDescriptionPrefix()
		{
			return (string.Format("{0} document entry by {1}:\r\n", ExternalSessionManagement.GetPortalName(Page), 
																    ExternalSessionManagement.GetCurrentUserFullName(Page)));
		}
		
		/// <summary>
		/// Loads the selected document, or builds an "Untitled" one dated now, then fills and locks
		/// the form according to rights and whether the record is new.
		/// </summary>
		private void DisplayInEditMode()
		{
			Page.RegisterHiddenField( HiddenFieldForSorting, SortExpression);
			
			JavaScript.SetFocusOn(Page, docName.ClientID);
			bool bIsNewRecord = false;

			if (base.SelectedKey != "" && null != base.SelectedKey)
			{
				// Remembered so the view highlights this row afterwards and Download can fall back
				// to it.
				Session[DOCS_LAST_SELECTED_KEY] = base.SelectedKey;
				DocumentList docs = docAccess.ReadList( Search.KEY( base.SelectedKey ) );

				if ( 0 < docs.Count )
					CurrentDoc = docs.Item(0);
			}
			else
			{
				bIsNewRecord = true;

				CurrentDoc = new Valraria.Data.Document( CurrentEntry.Key);
				CurrentDoc.SetFieldLabels();
				CurrentDoc.Description.Value = "Untitled";
				JavaScript.SelectContent(Page, docName.ClientID);
				// Today's date and time at minute precision, formatted in the server culture.
				CurrentDoc.DateTime.Value = MaxData.ParseStringToMxDateTime( DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() );
			}

			// Skipped when ErrorMode is 1 so the user's rejected input stays visible; also skipped
			// when the key matched no document.
			if ( 1 != ErrorMode && CurrentDoc != null )
			{
				docName.Text = CurrentDoc.Description.Value;
				docName.MaxLength = CurrentDoc.Description.MaximumCharacters;

				docDesc.Text = CurrentDoc.LongDescription.Value;
				docDesc.MaxLength = CurrentDoc.LongDescription.MaximumCharacters;
				// The client-side check blocks the postback when the description exceeds the
				// field's maximum length.
				TabDialog.SetSaveButtonOnClick( string.Format( "if ( !checkInput({0}) ) return false;", CurrentDoc.LongDescription.MaximumCharacters ) );

				docDate.Text = DateTime.Parse( CurrentDoc.DateTime.DateValue ).ToShortDateString();
				docTime.Text = DateTime.Parse( CurrentDoc.DateTime.Value ).ToShortTimeString();
				hidSeconds = DateTime.Now.Second;
				
				// Only new records with the insert right are writable; existing documents open
				// read-only and Save is disabled.
				bool canWrite = false;
    			if ( bIsNewRecord )
				{
					canWrite = CurrentUser.Rights.DocumentInsert.Value;
					rowUpload.Visible = true;
				}
				else
				{
					rowUpload.Visible = false;
				}

				docName.ReadOnly = !canWrite;
				docDesc.ReadOnly = !canWrite;
				docDate.ReadOnly = true;
				docTime.ReadOnly = true;

				if ( !canWrite)
				{
					TabDialog.DisableSaveButton();
					docName.CssClass = "toolbar_entry_white_disabled";
					docDesc.CssClass = "toolbar_entry_white_disabled";
					docDate.CssClass = "toolbar_entry_white_disabled";
					docTime.CssClass = "toolbar_entry_white_disabled";
				}
				else
				{
					TabDialog.EnableSaveButton();
					docName.CssClass = "toolbar_entry";
					docDesc.CssClass = "toolbar_entry";
					docDate.CssClass = "toolbar_entry";
					docTime.CssClass = "toolbar_entry";
				}

   				// Date and time always get the disabled look, because they are read-only in every
   				// case.
   				docDate.CssClass = "toolbar_entry_white_disabled";
				docTime.CssClass = "toolbar_entry_white_disabled";

				PrepareCombos( CurrentDoc );
			}
 
			// New records have no stored file yet, so Download is hidden.
			if ( bIsNewRecord )
			{
				TabDialog.HideDownloadButton();
				TabDialog.DisableDownloadButton();
			}
			else
			{
				TabDialog.ShowDownloadButton();
				TabDialog.EnableDownloadButton();
			}
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run first so m_StrMgr is set before any handler or Page_Load
		/// uses it.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			docsGrid.PageIndexChanged +=new DataGridPageChangedEventHandler(this.docsGrid_PageIndexChanged);
			docsGrid.RowClick += new EventHandler(docsGrid_RowClick);
			docsGrid.SortCommand +=new DataGridSortCommandEventHandler(docsGrid_SortCommand);
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			m_StrMgr				= (StrResourceMgr)Session["StringResourceManager"];
		}
		#endregion

		/// <summary>
		/// Runs GlobalSetup for every action except Help, then performs the action; it returns
		/// false only when a save fails.
		/// </summary>
		public override bool DoAction(Valraria.Web.UI.ActionsFooter.MaxActionEnum Action)
		{
			if ( Action != Valraria.Web.UI.ActionsFooter.MaxActionEnum.Help )
				GlobalSetup();

			ErrorMode = 0;
			
			switch ( Action )
			{
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Help:
					break;
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Add:
					ToAddMode();
					break;
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Download:
					// With no current row, Download falls back to the session key and the tab then
					// switches to Edit mode with ErrorMode 1.
					bool bSetToEditMode = (null == docsGrid.CurrentKey);
					base.SelectedKey = docsGrid.CurrentKey;
					Download();
					if (bSetToEditMode)
					{
						TabDialog.Mode = MaxTabbedDialogMode.Edit;
						// Clearing the flag makes the next RefreshContent run GlobalSetup again,
						// so panels and buttons follow the new Mode.
						GlobalSetupIsDone = false;
						ErrorMode = 1;
						return true;
					}
					break;
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Save:
					if ( SaveDocument() )
					{
						TabDialog.ClearSaveButtonOnClick();	   
						TabDialog.Mode = MaxTabbedDialogMode.View;
						GlobalSetupIsDone = false;
					}
					else
					{
						// A failed save re-renders the edit form at once, keeping the posted
						// values through ErrorMode 1.
						TabDialog.Mode = MaxTabbedDialogMode.Edit;
						GlobalSetupIsDone = false;
						ErrorMode = 1;
						
						panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
						panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

						DisplayInEditMode();
						return false;
					}
					break;
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Cancel:
					TabDialog.ClearSaveButtonOnClick();
					TabDialog.Mode = MaxTabbedDialogMode.View;
					break;
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Delete:
					DeleteDocuments();
					break;
				case Valraria.Web.UI.ActionsFooter.MaxActionEnum.Edit: 
					docLabel.Text = m_StrMgr.GetString( -1, "GEN_ABOOK_EDIT_DOC" );
					UploadReplaceLabel.Text = m_StrMgr.GetString( -1, "GEN_ABOOK_REPLACE_DOC" );
					NoteLabel.Visible = true;
					rowUpload.Visible = false;
					
					// Records which row to edit; the refresh that follows loads it in
					// DisplayInEditMode.
					base.SelectedKey = docsGrid.CurrentKey;
					break;
			}

			return true;
		}

		/// <summary>
		/// Deletes every checked row, or else the current row, or alerts when neither is set; the
		/// list is refreshed in each case, including when the user lacks the delete right.
		/// </summary>
		private void DeleteDocuments()
		{
			if ( CurrentUser.Rights.DocumentDelete.Value == false )
			{
				RefreshContent();
				return;
			}

			if ( docsGrid.Selection.Count > 0 )
			{
				for (int i=0;i<docsGrid.Selection.Count;i++)
				{
					DeleteDocument(docsGrid.Selection[i] as string);
				}
				docsGrid.RemoveSelections();
			}
			else
			{
				if (docsGrid.CurrentKey != "")
				{
					DeleteDocument(docsGrid.CurrentKey);
				}
				else
					SessionVars.Alert(Page, m_StrMgr.GetString( -1, "GEN_ABOOK_DEL_DOC" ));
			}
			RefreshContent();
		}

		/// <summary>
		/// Empty keys are ignored; on failure the exception text is shown in a browser alert and
		/// the remaining deletions still run.
		/// </summary>
		private void DeleteDocument(string DocumentKey)
		{
			try
			{
				if (DocumentKey != "")
				{
					// Delete document record from Valraria Database
					docAccess.Delete( DocumentKey );
					docsGrid.RemoveSelection( DocumentKey );
			
				}
			} 
			catch (System.Exception ex)
			{
				Response.Write( "<script>alert(\"Could not delete Document.\\r\\n" + ex + "\");</script>" );
			}
		}

		/// <summary>
		/// SortExpressionManager derives the new expression from the clicked column and the
		/// previous one, and the grid is then rebuilt.
		/// </summary>
		private void docsGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
		{
			SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
			OnContentUpdate();
			RefreshContent();
		}

		/// <summary>
		/// Sets TabDialog directly because GlobalSetup may not have run yet in this request;
		/// RefreshContent then runs it and shows the clicked document in Edit mode.
		/// </summary>
		private void docsGrid_RowClick(object sender, EventArgs e)
		{
			TabDialog = (MaxTabbedDialog) Parent.Parent.Parent;
			base.SelectedKey = docsGrid.CurrentKey;
			TabDialog.Mode = MaxTabbedDialogMode.Edit;
			docLabel.Text = m_StrMgr.GetString( -1, "GEN_ABOOK_EDIT_DOC_COL" );
		
			OnContentUpdate();
			RefreshContent();
		}

		/// <summary>
		/// Empty or null keys mean "Public"; user and group keys resolve to display names, and any
		/// other key type returns a localized invalid-type message.
		/// </summary>
		private string GetFullNameByKey(string key)
		{
			if (key != null && key.CompareTo(string.Empty) != 0)
			{
				switch (ObjectType.GetObjectType(key))
				{
					case MaxEntryType.USER:
						return( MaxData.GetUserDisplayNameByID(Page, userAccess, MaxData.GetUserIDByKey(Page, userAccess, key)) );
						
					case MaxEntryType.GROUP:
						return( MaxData.GetGroupDisplayNameByKey(groupAccess, key) );
				}

				return (m_StrMgr.GetString( -1, "GEN_ABOOK_NOTE_INVALID_TYPE" ));
			}
			else
				return ("Public");			
		}

		/// <summary>
		/// Moves the grid to the requested page and rebuilds the data, since the DataTable is not
		/// kept between requests.
		/// </summary>
		private void docsGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			docsGrid.CurrentPageIndex	= e.NewPageIndex;
			OnContentUpdate();
			RefreshContent();
		}

		private void btnDownLoad_Click(object sender, System.EventArgs e)
		{	
		}
	}
}
