namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using RenvaZa;
	using Valraria.Data;
	using Valraria.Employee.Comparers;
	using Valraria.Employee.StaticClasses;
	using Valraria.Web.UI;
	using ActionsFooter = Valraria.Web.UI.ActionsFooter;


	public class ABNotes : Valraria.Web.UI.MaxContentControl
	{
		#region Private Members
		/// <summary>
		/// View mode for the tab. At present, there can be only one view mode
		/// per tab.
		/// </summary>
		private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;

		private const string TypeFilterID = "TypeFilter";
		protected System.Web.UI.WebControls.PlaceHolder phCalendar;
		private const string HiddenFieldForSorting = "noteSortExpr";
		private MaxGridFilter TypeFilter = null;
        User CurrentUser = null;
		bool ShowAll = false;
		private MaxGridToolbarCheckbox ShowAllCheckbox = null;
		protected MaxGridBase notesGrid;
		protected System.Web.UI.WebControls.Panel panelView;
		protected System.Web.UI.WebControls.Label noteLabel;
		protected System.Web.UI.WebControls.ImageButton PreviousNoteButton;
		protected System.Web.UI.WebControls.ImageButton NextNoteButton;
        protected System.Web.UI.WebControls.TextBox noteText;
        protected System.Web.UI.WebControls.TableCell tcProp;
		protected System.Web.UI.WebControls.TableCell tcDate;
		protected System.Web.UI.WebControls.TextBox noteDate;
		protected System.Web.UI.WebControls.TableCell tcTime;
		protected System.Web.UI.WebControls.TextBox noteTime;
		protected System.Web.UI.WebControls.TableCell tcCreator;
		protected System.Web.UI.WebControls.TextBox noteCreator;
		protected System.Web.UI.WebControls.TableCell tcDetails;
		protected System.Web.UI.WebControls.TableCell tcFullAccess;
		protected System.Web.UI.WebControls.DropDownList noteOwner;
		protected System.Web.UI.WebControls.TableCell tcReadAccess;
		protected System.Web.UI.WebControls.DropDownList noteReadAccess;
		protected System.Web.UI.WebControls.TableCell noteCategoryCell;	// used to hide 'category' label default in English
		protected System.Web.UI.WebControls.DropDownList noteCategory;
		protected System.Web.UI.WebControls.Table bottomRightSection;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Panel panelEdit;
		protected HtmlGenericControl winTabContent;
		private int ErrorMode;

		private string SortExpression;
		// Need the following objects to maintain access to resource strings
		private RenvaZa.StrResourceMgr m_StrResMgr = null;
		// Create a group Access object as we need it to set the owner and access fields to the right value
		private Valraria.Data.GroupAccess groupAccess = null;
		private Valraria.Data.UserAccess userAccess = null;
		private Valraria.Data.NoteAccess noteAccess = null;
		private Valraria.Data.OptionAccess optionAccess = null;

		// The entry for which the notes are to be displayed
		private Valraria.Data.MxObject CurrentEntry = null;

		// The current note each time
		private Valraria.Data.Note CurrentNote = null;
		private ArrowButtonManager ButtonManager;

		#endregion
		#region constants
		private const string DisabledEntry_CssClassName = "toolbar_entry_white_disabled";
        private const string EnabledEntry_CssClassName = "toolbar_entry";
        #endregion
		#region private functions
		private void SetInterfaceStrings()
		{
            this.m_StrResMgr = (RenvaZa.StrResourceMgr)this.Session["StringResourceManager"];

            // The tooltips on the "Properties" tab
            this.tcProp.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");

            // Labels for the text boxes on the edit panel
            this.tcTime.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_TIME");
            this.tcDate.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_DATE");
            this.tcCreator.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_CREATOR");
            this.tcDetails.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_DETAILS");
            this.tcFullAccess.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_FULL_ACCESS");
            this.tcReadAccess.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_READ_ACCESS");

            // Labels for the drop down lists on the edit panel

            this.noteCategoryCell.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_CATEGORY");
		}

		/* hidSeconds keeps the seconds component of the time in the view state.
		 * If we don't do this, the seconds are cut off when we save and an edit is done. */
        private int hidSeconds
        {
            get
            {
                if (ViewState["hidSecond"] == null)
                {
                    return 0;
                }
                return (int)ViewState["hidSecond"];
            }
            set { ViewState["hidSecond"] = value; }
        } // hidSeconds

        private MaxTabbedDialogMode LastMode
        {
            get
            {
                if (ViewState["__lastMode"] == null)
                {
                    return MaxTabbedDialogMode.View;
                }
                return (MaxTabbedDialogMode)ViewState["__lastMode"];
            }
            set { ViewState["__lastMode"] = value; }
        }

        private int UndeletedNoteCount
        {
            get
            {
                if (ViewState["__undeletedNoteCount"] == null)
                {
                    return 0;
                }
                return Convert.ToInt32(ViewState["__undeletedNoteCount"]);
            }
            set { ViewState["__undeletedNoteCount"] = value; }
        }
        #endregion

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Register the client-side script variable controlID with the referenced control ID.
			Response.Write(" <script language=\"JavaScript\">var NoteDate=\"" + this.noteDate.ClientID + "\";\t</script>");

			//Register the client-side script variable controlFullAccess with the referenced control ID for the FullAccess combo box.
			Response.Write(" <script language=\"JavaScript\">var controlFullAccess=\"" + this.noteOwner.ClientID + "\";\t</script>");

			//Register the client-side script variable controlReadAccess with the referenced control ID for the ReadAccess combo box.
			Response.Write(" <script language=\"JavaScript\">var controlReadAccess=\"" + this.noteReadAccess.ClientID + "\";\t</script>");

			// Set up the sort expression
			if (Page.Request[HiddenFieldForSorting] != "")
			{
				SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			}
			else
			{
				SortExpression = "";
			}

			// outside opportunities, cases and campaigns, remember the state of the 'show all' checkbox
			if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectType.ObjTypeOpportunity
				&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectType.ObjTypeCase
				&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectType.ObjTypeCampaign)
			{
                // The sort hidden field is only present on post-backs from this tab's form. A
                // first load leaves the stored flag untouched.
                if (Page.Request[HiddenFieldForSorting] != null)
                {
                    // Turns the control's client ID into its posted field name by swapping the '_'
                    // before noteText for ':'. If that field is absent, the post came from the
                    // grid and not the edit panel, so only then is the checkbox state stored.
                    if (Page.Request[noteText.ClientID.Replace("_noteText", ":noteText")] == null)
                    {
                        // An unchecked checkbox is not posted at all. A missing "ShowAll" value
                        // therefore means the box was unchecked.
                        this.Session["showAllNoteFilterValue"] = (Page.Request["ShowAll"] == null) ? false : true;
                    }
                }
			}

			// m_StrResMgr is already set here because OnInit calls SetInterfaceStrings before
			// Page_Load runs.
			this.PreviousNoteButton.ToolTip = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_PREV_NOTE");
			this.NextNoteButton.ToolTip = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_NEXT_NOTE");
			this.SetFilter();

            // Generate a JavaScript String block with the strings the JavaScript will use on their client side
            string[,] intStrings = 
                {
                    {"JSS_MsgConfirmDelNote",   "MSG_CONFIRM_DEL_NOTE"},
                    {"JSS_MsgSelNoteToDel",     "MSG_SEL_NOTE_TO_DEL"}
                };

            JSStringBuilder jsStringBuilder = new JSStringBuilder(intStrings);
            // Registers the confirm-delete and select-note strings for the client script in the
            // user's language.
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "__JSSTRING_SCRIPT__", jsStringBuilder.GetGeneratedString(m_StrResMgr, true));

			// No point in re-laying out on post-back
			if (!IsPostBack)
			{
				this.RefreshContent();
			}

			noteText.Attributes.Add("onKeyDown" , "noteTextOnKeyDown(this);"); // reset the note time each time the note text is changed by user.

			// Ask for confirmation before closing the window when the note was edited
			TabDialog.SetCloseButtonOnClick("if(!bEdited) {window.close();} else {return ConfirmClose();}", "save");
		}

		bool GlobalSetupIsDone = false;
		private void GlobalSetup()
		{
			// The setup runs once per request. After a save the flag is cleared so the following
			// RefreshContent rebuilds the access objects and the button states.
			if (GlobalSetupIsDone)
				return;

		#region Empirical code
			string defaultWindowClassName = "windowTabContentFull";
			GlobalSetupIsDone = true;
            TabDialog.HideDownloadButton();
			// Make sure that we're in view mode
			if (TabDialog.Mode == MaxTabbedDialogMode.Preview)
			{
				TabDialog.Mode = MaxTabbedDialogMode.View;
			}

			// address book entries
			if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == 10
				|| ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == 12
				|| ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == 11)
			{
				// For these three object types the dialog is an address-book dialog and gets the
				// narrower window class. The other types keep the full width.
				this.CurrentEntry = ((MaxTabbedAbDialog)this.TabDialog).CurrentEntry;
				defaultWindowClassName = "windowTabContent";
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.ObjTypeCase)
			{
				this.CurrentEntry = ((MaxTabbedCaseDialog)this.TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.ObjTypeOpportunity)
			{
				this.CurrentEntry = ((MaxTabbedOpportunityDialog)this.TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == ObjectType.ObjTypeCampaign)
			{
				this.CurrentEntry = ((MaxTabbedCampaignDialog)this.TabDialog).CurrentEntry;
			}

			// Adjust the height and width of the notes control window
			winTabContent.Attributes.Add( "class", defaultWindowClassName );

			this.CurrentUser = TabDialog.CurrentUser;
			// The Add button follows the insert right on every setup, so it can be turned back on
			// after being disabled.
			if (!this.CurrentUser.Rights.NoteInsert.Value)
			{
				TabDialog.DisableAddButton();
			}
			else
			{
				TabDialog.EnableAddButton();
			}

			if (!this.CurrentUser.Rights.NoteDelete.Value)
			{
				TabDialog.DisableDeleteButton();
			}

			this.panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
			this.panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;

			this.noteAccess   = TabDialog.Master.CreateNoteAccess(TabDialog.LoginString);
			this.userAccess   = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			this.groupAccess  = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
			this.optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
			// The sorted user list is round-tripped through the session. Each request reuses the
			// previous list and stores the current one back.
			this.optionAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]); // use cache to speed up filling of User-type combo boxes
			this.Session["__optionAccessUserCache"] = this.optionAccess.GetSortedUserList();
            //Time zone availability issue
            Valraria.Employee.TimeZoneUtility.RefreshTimeZoneOffset(userAccess, CurrentUser.Key, this.Page);
            #endregion
		} // GlobalSetup()


		//Sometimes they want to switch the tab formaat to edit mode without opening the ContactWindow.
		//(e.g. switching back to Properties Tab)
		public override void RefreshContent()
		{
			// Empirical code
			base.RefreshContent();

			// Global setup
			GlobalSetup();

			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();

			TabDialog.ClearAddButtonOnClick();
			TabDialog.ClearEditButtonOnClick();
			TabDialog.ClearSaveButtonOnClick();

			this.InitButtonManager();

			if (TabDialog.Mode == MaxTabbedDialogMode.View)
			{
				DisplayInViewMode();
			}
			else
			{
				DisplayInEditMode();
			}
		}

		// selected note type in the type filter combo box needs to be kept after grid refreshes after post-back
		// Need a variable to hold the value in the session
		private string SelectedType
		{
			get
			{
				if (this.Session["__selected_type"] == null)
				{
					this.Session["__selected_type"] = "";
				}
				return (this.Session["__selected_type"] as string);
			}
			set
			{
				this.Session["__selected_type"] = value;
			}
		}
		/// <summary>
		/// Create the filters for the note tab. If we already have instantiated
		/// the filters once, we will not create them again
		/// </summary>
		private void SetFilter()
		{
			if (this.TypeFilter == null)
			{
				if (TabDialog == null)
				{
					// This condition could occur if/when this tab is the 
					// first one to be opened -- at that point, the AbNotes
					// is being created and hence the TabbedDialog may not be referenced yet
                    TabDialog = (MaxTabbedDialog)this.Parent.Parent.Parent;
				}

				if (this.optionAccess == null)
				{
					this.optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
					this.optionAccess.SetSortedUserList(this.Session["__optionAccessUserCache"]); // use cache to speed up filling of User-type combo boxes
					this.Session["__optionAccessUserCache"] = this.optionAccess.GetSortedUserList();
				}

				#region Current Note Type Drop Down List
                // The option list is read for the note-type field of a note keyed to the current
                // entry.
                OptionList optionList = optionAccess.ReadList((new Note(TabDialog.CurrentEntryKey).Type));
                // Added dummy option with ID=-1, DisplayValue="Other", and FieldValue="7777776"
                // Wish to display notes which was not appeared in Notes tbas if it's type is not in list
                // That situation appeard when deletable note type was deleted 
                optionList.Add(new Option(-1, "Other", "7777776"));
                // The OptionList is copied into an ArrayList to be sorted with OptionsComparer,
                // then refilled in sorted order.
                ArrayList optionArrayList = new ArrayList(optionList.Count);
                foreach (Option opt in optionList)
                {
                    optionArrayList.Add(opt);
                }
                optionArrayList.Sort(new OptionsComparer());
                optionList.Clear();
                foreach (Object opt in optionArrayList)
                {
                    optionList.Add((Option)opt);
                }
                TypeFilter = new MaxGridFilter(TypeFilterID,
					m_StrResMgr.GetString(-1, "FLD_NOTE_TYPE"),
					optionList,
					SelectedType
				);
				// The filter builds an equality search on the note type field, with {0} replaced
				// by the selected value.
				TypeFilter.FilterFormatString = Search.EQ(new Note().Type.FieldName, "{0}");
 				TypeFilter.AllOption = true;
				TypeFilter.AllOptionText = m_StrResMgr.GetString(-1, "GEN_ABOOK_ALL_TYPES");
				// The "all types" choice has an empty value. DisplayInViewMode treats an empty
				// SelectedType as "no type filter".
				TypeFilter.AllOptionValue = "";
				notesGrid.AddFilter(TypeFilter);
				#endregion
			}

			// The checkbox is always created and added to the grid toolbar. It is simply hidden,
			// and forced off, for opportunities, cases and campaigns.
			if (this.ShowAllCheckbox == null)
			{
				#region Show All Notes Checkbox
				if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectType.ObjTypeOpportunity
					&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectType.ObjTypeCase
					&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != ObjectType.ObjTypeCampaign)
				{
                    try
                    {
                        // If the session value is missing, calling ToString on null throws and the
                        // catch falls back to false. A stored value that is not "True" or "False"
                        // also falls back to false.
                        ShowAll = Boolean.Parse(this.Session["showAllNoteFilterValue"].ToString());
                    }
                    catch (Exception)
                    {
                        ShowAll = false;
                    }
                    ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll",
					m_StrResMgr.GetString(-1, "FLD_NOTE_SHOW_ALL"),
					ShowAll,
					""); // Client function is empty -- we check-checkbox triggers post-back
                    ShowAllCheckbox.Visible = true;
				}
				else
				{
					ShowAll = false;
					ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll",
					m_StrResMgr.GetString(-1, "FLD_NOTE_SHOW_ALL"),
					ShowAll,
					""); // Client function is empty -- we check-checkbox triggers post-back
					ShowAllCheckbox.Visible = false;
				}
				notesGrid.AddToolbarButton(ShowAllCheckbox);
				#endregion
			}
		}

		/// <summary>
		/// Query and display the notes associated with the given entry in a read-only grid
		/// </summary>
		private void DisplayInViewMode()
		{
			string filterString = "";

			// obtain child notes only if the show all check box is checked
			if (this.ShowAllCheckbox == null)
			{
				SetFilter();
			}


			if (ShowAllCheckbox.Checked)
			{
				// With "show all" on, a LIKE match on Key is used instead of an exact key match,
				// so notes of related child entries are included too.
				filterString = Search.LIKE("Key", CurrentEntry.Key);
			}
			else
			{
				filterString = Search.KEY(CurrentEntry.Key);
			}
			// Stores the filter choice in the session so it survives later refreshes.
			SelectedType = TypeFilter.Value;
			if (SelectedType != string.Empty)
			{
				filterString = TypeFilter.FilterString(filterString);
			}

			NoteList notes = null;
			try
			{
                // Without the read right, no query is made. The notes stay null, and the edit and
                // delete buttons are disabled below.
                if (CurrentUser.Rights.NoteRead.Value)
                {
                    notes = this.noteAccess.ReadList(filterString);
                }
                else
                {
                    this.notesGrid.AccessDenied = true;
                }
			}
			catch (Valraria.Data.MxMaAccessReadException mmare)
			{
				// A read failure leaves the notes null and shows the message in the grid. The
				// empty table is still bound.
				notesGrid.ErrorMessage = m_StrResMgr.GetString(-1, "MSG_ABOOK_READING_NOTE") + mmare.Message;
			}

			/// data structure containing the notes filtered according to the type filter
			DataTable filteredNotesTable = new DataTable("notes");
			AddTableColHeaders(filteredNotesTable);

			//Generate sorted & filtered note table to be bound to grid
			if (notes != null)
			{
				// adding notes with formatted date
				foreach (Note n in notes)
				{
					DataRow nRow = filteredNotesTable.NewRow();
					nRow[0] = n.Key;
                    // The hidden date-sort and time-sort columns both hold the full sortable
                    // date-time. Sorting by time therefore orders by date first and then by time.
                    nRow[1] = nRow[3] = MaxData.ParseMxDateToSortDateTime(n.DateTime);
                    // The display date and time are formatted in the server's current culture,
                    // while the sort columns keep the culture-independent value.
                    nRow[2] = DateTime.Parse( n.DateTime.DateValue ).ToShortDateString();
					string formattedTime = DateTime.Parse(n.DateTime.TimeValue).ToShortTimeString();
					// Midnight is treated as "no time" and shown blank. Only the two formatted
					// forms listed here are recognised, so cultures that format midnight any other
					// way still show it.
					if (formattedTime == "12:00 AM" || formattedTime == "00:00")
					{
						// hide time component of DateTime if it is zero
						formattedTime = "";
					}
					nRow[4] = formattedTime;
					// Each visible column and its hidden "SORT" twin get the same value, so the
					// sort uses the same text the user sees.
					nRow[5] = nRow[6] = ConstructNoteTypeLabel(n);
					// The grid shows at most the first two lines of the note text.
					nRow[7] = nRow[8] = ClipNoteText(n.Text.Value, 2);
					nRow[9] = nRow[10] = MaxData.GetUserDisplayNameByKey(Page, userAccess, n.Creator.Value);

					// In order to display Public in recorded note read-only access display, make the value 'Public' static instead of user/group.
					// The access is only shown if public entries are allowed or the note is of type 0, 2 or 3.
					string readAccess = "";
					// The read-access column is left blank unless the user may make public entries
					// or the note type is 0, 2 or 3. An empty owner is shown as "Public".
					if (CurrentUser.Rights.AllowPublicEntries.Value
						|| n.Type.Value == 0 
						|| n.Type.Value == 2
						|| n.Type.Value == 3)
					{
						if (n.Owner.Value.Length == 0)
							readAccess = "Public";
						else
							readAccess = MaxData.GetUserDisplayNameByKey(Page, userAccess, n.Owner.Value);
					}

					nRow[11] = nRow[12] = readAccess;

					filteredNotesTable.Rows.Add(nRow);
				}
			}

			// Disable the edit and delete buttons if necessary
			if (notes == null || notes.Count == 0)
			{
				TabDialog.DisableEditButton();
				TabDialog.DisableDeleteButton();
			}
			else
			{
				TabDialog.EnableEditButton();
				// Delete is enabled only with the delete right, even when there are notes. Edit is
				// enabled whenever there are notes.
				if (CurrentUser.Rights.NoteDelete.Value)
				{
					TabDialog.EnableDeleteButton();
				}
			}

			if (!CurrentUser.Rights.NoteInsert.Value)
			{
				TabDialog.DisableAddButton();
			}

			int ixDefaultSortOrder = 2;
			int ixSortOrderOnCol = 1;

            if (SortExpression == "" || SortExpression == null)
            {
                // The default sort is on the display date column, newest first. The prefix is
                // added just below.
                SortExpression = (filteredNotesTable.Columns[ixDefaultSortOrder].ColumnName + " DESC");
            }

            // By default the table is not case sensitive, which throws an error
            // when a given field exists with different cases
            filteredNotesTable.CaseSensitive = true;
			// The visible columns are sorted through their hidden "SORT" twins, so a plain column
			// name gets the prefix. The default "Date DESC" becomes "SORTDate DESC". An expression
			// equal to column 1's name already carries the prefix and is used as it is.
			if (SortExpression != filteredNotesTable.Columns[ixSortOrderOnCol].ColumnName)
			{
				filteredNotesTable.DefaultView.Sort = "SORT" + SortExpression;
			}
			else
			{
				filteredNotesTable.DefaultView.Sort = SortExpression;
			}

			// The current sort is posted back in a hidden field that Page_Load reads, so the sort
			// survives post-backs.
			Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

			//hide the columns except "Sort_Date" (used for hidden sorting) but clicking column header remains active
			notesGrid.HideSortingColumns = true;
			//databind here
			notesGrid.DataSource = filteredNotesTable.DefaultView;
			notesGrid.EnableViewState = true;
			// The last selected or inserted note is highlighted once. The session key is then
			// removed so later refreshes do not highlight it again.
			if (this.Session[NOTES_LAST_SELECTED_KEY] != null)
			{
				notesGrid.HiliteGridEntry(filteredNotesTable, this.Session[NOTES_LAST_SELECTED_KEY] as string);
				this.Session.Remove(NOTES_LAST_SELECTED_KEY);
			}
			notesGrid.DataBind();
			// Called after DataBind so the current row matches the newly sorted data.
			notesGrid.ResetCurrentRow(SortExpression);

			//must pass table as DataView to ButtonManager
			ButtonManager.AddKeyList(GetKeyList(filteredNotesTable.DefaultView));
		}// DisplayInViewMode

		private void AddTableColHeaders(DataTable tbl)
		{
			//table headers
			string sdate = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_DATE");
			string stime = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TIME");
			string stype = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TYPE");
			string stext = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TEXT");
			string screator = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_CREATOR");
			string saccess = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_FULL_ACCESS");

            // We will default to having a sortable Date,Type,Details, Full Access grid
            //

            DataColumn[] columns = new DataColumn[] {
															new DataColumn("Key"),
                                                            new DataColumn("SORT"+sdate),
			                                                new DataColumn(sdate),
                                                            new DataColumn("SORT"+stime),
			                                                new DataColumn(stime),
                                                            new DataColumn("SORT"+stype),
                                                            new DataColumn(stype),
                                                            new DataColumn("SORT"+stext),
                                                            new DataColumn(stext),
                                                            new DataColumn("SORT"+screator),
                                                            new DataColumn(screator),
                                                            new DataColumn("SORT"+saccess),
                                                            new DataColumn(saccess) };
			// The counter rises only for "SORT" columns. A sort column and the visible column
			// after it therefore share the same suffix. For example, if the type and text headers
			// are both "X", "SORTX" becomes "SORTX_DuplicateHeaderName_1" and "X" becomes
			// "X_DuplicateHeaderName_1".
			int DuplicateFlag = 0;
			foreach (DataColumn c in columns)
			{
				try
				{ tbl.Columns.Add(c); }
				catch (DuplicateNameException)
				{
					// The order matters: the "SORT" twin must come right before its visible column
					// for the suffixes to pair up.
					if (c.ColumnName.StartsWith("SORT"))
						DuplicateFlag++;
					c.ColumnName += "_DuplicateHeaderName_" + DuplicateFlag;
					tbl.Columns.Add(c);
					// The user is warned once for each renamed column.
					SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_DUPLICATE_COL_HEADER_TEXT"));
				}
			}
		} // End of AddTableColHeaders()

		private ArrayList GetKeyList(DataView dvGrid)
		{
			// An empty or missing view gives an empty list, never null.
			if (dvGrid == null || dvGrid.Count == 0)
				return new ArrayList();

			ArrayList list = new ArrayList();
			for (int i = 0; i < dvGrid.Count; i++)
			{
				// Column 0 is always Key. The list follows the DataView's sorted order, so the
				// previous and next arrows step through notes in the order the grid shows them.
				string temp = dvGrid[i].Row.ItemArray[0].ToString();
				list.Add(temp);
			}
			return list;
		}

		/// <summary>
		/// Display the view of the currently selected note
		/// </summary>
		private void DisplayInEditMode()
		{
			//register hiddenfield with current sort state so that forms can pass sorting state on
			//to their own hidden sort field
			Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

			// hilight the note text box on the edit panel
			JavaScript.SetFocusOn(Page, this.noteText.ClientID);

			bool bNewNote = this.GetCurrentNote();

			ButtonManager.EnableButtons(this.SelectedKey);
			// initialize the date fields
			DateTime now = TimeZoneUtility.ApplyTimeZoneOffset(DateTime.Now, Page);
			if (bNewNote)
			{
				// A new note starts at the user's time-zone-adjusted current time, to the minute.
				// The seconds are held separately in hidSeconds.
				CurrentNote.DateTime.Value = MaxData.ParseStringToMxDateTime(now.ToShortDateString() + " " + now.ToShortTimeString());
				// Without the public-entries right, a new note starts out owned and readable only
				// by the current user.
				if (!CurrentUser.Rights.AllowPublicEntries.Value)
				{
					CurrentNote.Owner.Value = CurrentUser.Key;
					CurrentNote.ReadAccess.Value = CurrentUser.Key;
				}
			}

			// finally set fields
			if (ErrorMode != 1 && CurrentNote != null)
			{
				this.noteText.Text = CurrentNote.Text.Value;
				this.noteText.MaxLength = CurrentNote.Text.MaximumCharacters;
				this.noteDate.Text = DateTime.Parse( CurrentNote.DateTime.DateValue ).ToShortDateString();
				this.noteTime.Text = DateTime.Parse( CurrentNote.DateTime.Value ).ToShortTimeString();

                this.hidSeconds = now.Second; // save 'seconds' in the view state, as the time control cuts it off.

				if (CurrentNote.Creator.Value == "")
				{
					// we're making it, so we're the creator
					this.noteCreator.Text = CurrentUser.DisplayName;
				}
				else
				{
					this.noteCreator.Text = MaxData.GetUserDisplayNameByKey(Page, userAccess, CurrentNote.Creator.Value);
				}

				// Set the creator box to read-only so that the user can't change the creator 
				this.noteCreator.CssClass = DisabledEntry_CssClassName;
				this.noteCreator.ReadOnly = true;

				// Prepare the combos for display
				PrepareCombos(CurrentNote, bNewNote);
			}
			else if (CurrentNote == null)
			{
				// This means a note has been deleted in the interim
				TabDialog.Mode =  MaxTabbedDialogMode.View;
				DisplayInViewMode();
				this.panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
				this.panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
				OnContentUpdate();
				SessionVars.Alert(Parent.Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_READING_NOTE_DEL"));
				return;
			}

            // In this method a true value grants editing. For an existing note it comes from the
            // modify right; for a new note the insert right replaces it below.
            bool isNotModifiable = CurrentUser.Rights.NoteModify.Value;
			bool bIsNotFullAccess = IsNotFullAccess();
			bool bIsNotAllowedToModifyOwnership = IsNotAllowedToModifyOwnership();

			//BUG 13450: always allow full access on new recodrs
			if (bNewNote)
			{
				// For a new note, only the insert right decides whether the fields can be edited,
				// whatever the modify right says.
				isNotModifiable = CurrentUser.Rights.NoteInsert.Value;
			}

			// Make the fields modifiable if the user has edit rights
			this.noteText.ReadOnly = bIsNotFullAccess || !isNotModifiable;
			this.noteDate.ReadOnly = bIsNotFullAccess || !isNotModifiable;
			this.noteTime.ReadOnly = bIsNotFullAccess || !isNotModifiable;
            this.noteOwner.Enabled = bIsNotAllowedToModifyOwnership ? false : isNotModifiable;
			// full set to read-only user if user is not allowed to change ownership
			if (!bIsNotAllowedToModifyOwnership)
			{
				// enable full access read only dropdown box if an owner has been selected
				this.noteReadAccess.Enabled = (bIsNotAllowedToModifyOwnership == false) && (isNotModifiable == true) && (0 < this.noteOwner.SelectedValue.Length);
			}
			else
			{
				this.noteReadAccess.Enabled = false;
			}

			this.noteCategory.Enabled = bIsNotFullAccess ? false : isNotModifiable;

			// hide 'category' label on edit panel in Edit Mode if note type is not 'Manual'
            this.noteCategory.Visible = (CurrentNote.Type.Value == 0);
            this.noteCategoryCell.Visible = (CurrentNote.Type.Value == 0);

			// hide Owner/ReadAccess controls on edit panel in Edit Mode if entries can not be changed to private
			this.bottomRightSection.Visible = CurrentUser.Rights.AllowPublicEntries.Value == true
				|| CurrentNote.Type.Value == 0 
				|| CurrentNote.Type.Value == 2
				|| CurrentNote.Type.Value == 3;

			// Without full access or the right, the note is read-only: Save is disabled and the
			// calendar is hidden.
			if (bIsNotFullAccess || !isNotModifiable)
			{
				this.TabDialog.DisableSaveButton();

				// set the disabled (grey) style - otherwise the client sees a white box
				this.noteText.CssClass      = DisabledEntry_CssClassName;
				this.noteDate.CssClass      = DisabledEntry_CssClassName;
				this.noteTime.CssClass      = DisabledEntry_CssClassName;
                this.noteCategory.CssClass = DisabledEntry_CssClassName;
                this.phCalendar.Visible = false;
			}
			else
			{
				this.TabDialog.EnableSaveButton();

				// restore enabled (white) style
				this.noteText.CssClass = EnabledEntry_CssClassName;
				this.noteDate.CssClass = EnabledEntry_CssClassName;
				this.noteTime.CssClass = EnabledEntry_CssClassName;
                this.noteCategory.CssClass = EnabledEntry_CssClassName;
                this.phCalendar.Visible = true;
			}

			if (bIsNotAllowedToModifyOwnership || !isNotModifiable)
			{
				// set the disabled (grey) style - otherwise the client sees a white box
                this.noteOwner.CssClass = DisabledEntry_CssClassName;
                this.noteReadAccess.CssClass = DisabledEntry_CssClassName;
			}
			else
			{
				// set the enabled (white) style
                this.noteOwner.CssClass = EnabledEntry_CssClassName;
                this.noteReadAccess.CssClass = EnabledEntry_CssClassName;
			}


			// SaveNote skips saving while LastMode is Edit. A successful save sets it to Edit, and
			// showing the edit panel resets it to View, so the next save is allowed again.
			this.LastMode = MaxTabbedDialogMode.View;
        } // DisplayInEditMode()


        /// <summary>
        /// Perform a requested action
        /// </summary>
        public override bool DoAction(ActionsFooter.MaxActionEnum Action)
        {
            // Clearing the filter is the only action that does not need the entries, rights and
            // access objects.
            if (Action != ActionsFooter.MaxActionEnum.ClearFilter)
            {
                this.GlobalSetup();
            }

            this.ErrorMode = 0;

            switch (Action)
            {
                case ActionsFooter.MaxActionEnum.Add:
                    SwitchToAddMode();
                    break;
                case ActionsFooter.MaxActionEnum.Save:
                    // Since GlobalSetup has been called, we are sure that the mode
                    // is no longer view
                    if (SaveNote() == true)
                    {
                        // We must change the mode first before changing the tabs
                        // so that we are not stuck in edit mode at the end.
                        // BUG 13599: turn mode to View, otherwise full access Entry turns
                        // back to Edit mode for one more.
                        TabDialog.Mode = MaxTabbedDialogMode.View;
                        // BUG4160 - Make sure that all the tabs are updated afresh
                        // From this point we want to make sure that all
                        // the tabs are updated afresh
                        GlobalSetupIsDone = false;

                        // BUG 11035: Set LastMode to Edit
                        // to start with in every edit and save
                        LastMode = MaxTabbedDialogMode.Edit;
                    }
                    else
                    {
                        // We must change the mode first before changing the tabs
                        // so that we are not stuck in edit mode at the end.
                        TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        // From this point we want to make sure that all
                        // the tabs are updated afresh
                        GlobalSetupIsDone = false;
                        // Set before DisplayInEditMode so the user's rejected input is kept in the
                        // controls.
                        ErrorMode = 1;
                        this.panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
                        this.panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
                        this.InitButtonManager();
                        DisplayInEditMode();
                        // Returning false tells the dialog the action did not happen, so it stays
                        // in edit mode.
                        return false; // This is to force the dialog to behave as
                        // though the button was never clicked -- keep process in edit mode
                    }
                    break;
                case ActionsFooter.MaxActionEnum.Cancel:
                    // We must change the mode first before changing the tabs
                    // so that we are not stuck in edit mode at the end.
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    break;
                case ActionsFooter.MaxActionEnum.Delete:
                    DeleteNotes();
                    break;
                case ActionsFooter.MaxActionEnum.NonSpecific:
                    noteLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
                    // Takes the grid's current row as the note to edit.
                    this.SelectedKey = notesGrid.CurrentKey;
                    break;
            } // End of switch statement
            return true;
        } // End of DoAction()

        /// <summary>
        /// Add a note to the currently selected entry
        /// </summary>
        private void SwitchToAddMode()
        {
            // Clear out the current selected key so that the current
            // note becomes a new note
            this.SelectedKey = "";

            // Create the new note and read it
            this.GetCurrentNote();
            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            noteLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_ADD_NOTE");
            // Make sure that the other panel is invisible
            this.panelView.Visible = TabDialog.Mode == MaxTabbedDialogMode.View;
            this.panelEdit.Visible = TabDialog.Mode == MaxTabbedDialogMode.Edit;
            OnContentUpdate();
        } // End of SwitchToAddMode()


        /// <summary>
        /// Delete any selected notes.  If no rows are selected, delete the entry
        /// under the cursor.
        /// </summary>
        private void DeleteNotes()
        {
            // Check if there are any notes that were selected
            if (notesGrid.Selection.Count != 0)
            {
                // There could be multiple notes that are selected.
                // Loop through the selection and delete each one
                for (int i = 0; i < notesGrid.Selection.Count; i++)
                {
                    DeleteNote(notesGrid.Selection[i] as string);
                }
                // Clears the selection after the loop. Notes that could not be deleted are left
                // selected by DeleteNote.
                notesGrid.RemoveSelections();
            }
                // Now there were no selections, so delete the current entry
            else if (notesGrid.CurrentKey != "")
            {
                DeleteNote(notesGrid.CurrentKey);
            }
            else
            {
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_DEL_NOTE"));
            }

            // throw an alert msg box if user tried to delete undeleteable notes.
            // i.e user didnt have rights to delete or modify
            if (UndeletedNoteCount > 1)
            {
                SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_UNDELETED_NOTECOUNT_MULTIPLE"), UndeletedNoteCount));
                UndeletedNoteCount = 0;
            }
            else if (UndeletedNoteCount > 0)
            {
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_UNDELETED_NOTECOUNT"));
                UndeletedNoteCount = 0;
            }

            // Refresh the content
            RefreshContent();
        } // End of DeleteNotes()


        /// <summary>
        /// Delete the given note
        /// </summary>
        /// <param name="noteKey">The key of the note to be deleted</param>
        private void DeleteNote(string noteKey)
        {
            try
            {
                if (noteKey != "")
                {
                    bool canModifyNote = HasFullAccess(noteKey);

                    // A note can be deleted by users with full access to it, or by users with the
                    // right to change other users' notes.
                    if (canModifyNote || CurrentUser.Rights.AllowModifyDeleteOtherUsersNotes.Value)
                    {
                        this.noteAccess.Delete(noteKey);
                        notesGrid.RemoveSelection(noteKey);
                    }
                    else
                    {
                        UndeletedNoteCount++;
                    }
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
        } // End of DeleteNote()

        private bool HasFullAccess(string noteKey)
        {
            bool hasFullAccess = false;
            // Reads at most one note. If the key no longer exists, this returns false.
            NoteList tempNotes = noteAccess.ReadList(Search.KEY(noteKey), 1);

            // Only check access if the recordset is not empty.
            if (tempNotes.Count > 0)
            {
                // If this is a public note, then all users have access
                if (tempNotes[0].Owner.Value == "")  // Public Note
                    return true;

                string owner = tempNotes[0].Owner.Value;
                int type = ObjectType.GetObjectType(owner);

                // If the note is a user note, then check if this is the current user
                if (type == ObjectType.ObjTypeUser)
                {
                    // A user owner gives full access only to that same user.
                    hasFullAccess = owner == CurrentUser.Key;
                }
                // If this user has full control whenever member of the gorup.
                else if (type == ObjectType.ObjTypeGroup)
                {
                    // A group owner gives full access to its members. Any other owner type gives
                    // no access.
                    Group grp = groupAccess.GetGroup(owner);
                    hasFullAccess = groupAccess.IsMemberOf(grp.Key, CurrentUser.Key);
                }
            }
            return hasFullAccess;
        } // End of HasFullAccess


        /// <summary>
        /// Save the current note.  Add it if it is new, otherwise update it
        /// </summary>
        private bool SaveNote()
        {
            // Locked controls mean nothing can be changed. True is returned so the dialog leaves
            // edit mode.
            if (noteText.Enabled == false)
            {
                // Controls are locked, do not update
                return true;
            }

            // If this is a new note, we must be switching back from 'add' state
            if (this.LastMode == MaxTabbedDialogMode.Edit)
            {
                // Therefore, just return here
                return true;
            }

            // The currentNote object is required for the rest of this function.
            // However. the object will only initialize when this function needs it
            bool bNewNote = this.GetCurrentNote();

            // A note that no longer exists is reported, and true still ends editing.
            if (this.CurrentNote == null)
            {
                // This means note has been deleted in the interim
                SessionVars.Alert(this.Parent.Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_MODIFY_NOTE_DEL"));
                return true;
            }

            // The user must have the rights to add or change this note
            bool bCanModify = bNewNote
                ? CurrentUser.Rights.NoteInsert.Value
                : CurrentUser.Rights.NoteModify.Value && !IsNotFullAccess();
            if (!bCanModify)
            {
                // Note is locked for this user, do not update
                return true;
            }
            bool bMayModifyOwnership = !IsNotAllowedToModifyOwnership();

            // check to see if note text is empty
            if (noteText.Text.Trim() == "")
            {
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_EMPTY_NOTE"));
                return false;
            }

            // check to see if note exceeds character limit
            if (noteText.Text.Length > CurrentNote.Text.MaximumCharacters)
            {
                SessionVars.Alert(Page, string.Format(m_StrResMgr.GetString(-1, "MSG_ABOOK_NOTE_TOO_LONG"), CurrentNote.Text.MaximumCharacters.ToString()));
                return false;
            }

            // Check to see if the time format is valid
            DateTime noteDateValue;
            DateTime noteTimeValue;
            try
            {
                // the tryparse does not work well against some date formats (e.g. "mm dd yyyy")
                noteDateValue = DateTime.Parse(noteDate.Text);
                noteTimeValue = DateTime.Parse(noteTime.Text);
                // The time box shows only hours and minutes. The seconds kept in view state are
                // added back so they are not lost on save. For example, "10:15" plus 42 seconds
                // stored gives 10:15:42.
                noteTimeValue = noteTimeValue.AddSeconds(this.hidSeconds); // add 'secs' the time text box cuts off.
                // Rejects any parsed year that does not have exactly four digits. A parsed year of
                // 999 gives "999", length 3, so the date is refused. The thrown exception is
                // caught below and shown as the invalid date/time message.
                if (4 != noteDateValue.Year.ToString().Length)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                SessionVars.Alert(Page, m_StrResMgr.GetString(-1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME"));
                return false;
            }

            // Assign the values to the appropriate variables in note
            CurrentNote.Text.Value = noteText.Text;
            // The date is stored as a zero-padded "yyyy-MM-dd" string whatever the display
            // culture, so month 3 and day 7 are written as "03" and "07".
            CurrentNote.DateTime.DateValue = noteDateValue.Year.ToString("0000") + "-"
                + noteDateValue.Month.ToString("00") + "-"
                + noteDateValue.Day.ToString("00");
            // The time is stored as a zero-padded 24-hour "HH:mm:ss" string. For example, 9 h 5
            // min 7 s becomes "09:05:07".
            CurrentNote.DateTime.TimeValue = noteTimeValue.Hour.ToString("00") + ":"
                + noteTimeValue.Minute.ToString("00") + ":"
                + noteTimeValue.Second.ToString("00");

			//BUG 13450 set values regardless of login access to enable 
			// full access to newly created entries
			if (bMayModifyOwnership && CurrentNote.Owner.Modifiable)
			{
				CurrentNote.Owner.Value = this.noteOwner.SelectedValue;
			}
			if (bMayModifyOwnership && CurrentNote.ReadAccess.Modifiable)
			{
				CurrentNote.ReadAccess.Value = this.noteReadAccess.SelectedValue;
			}

			//BUG:11040: Category value could not be updated. Since it is modifiable, let demonstration site database have this field modifiable.
			if (CurrentNote.Type.Value == 0 && CurrentNote.Category.Modifiable && this.noteCategory.SelectedIndex > -1)
			{
				CurrentNote.Category.Value = this.noteCategory.SelectedValue;
			}

            // Save the note.
            try
            {
                if (this.SelectedKey == "")
                {
                    noteAccess.Insert(CurrentNote);
                    // Remembers the new key so the grid highlights the inserted note.
                    Session[NOTES_LAST_SELECTED_KEY] = CurrentNote.Key;
                }
                else
                {
                    noteAccess.Update(CurrentNote);
                }
            }
            catch (Exception e)
            {
                ErrorLog(Server.HtmlEncode(e.Message));
                return false;
            }
            return true;
		}// SaveNote()
		/// <summary>
		/// Prints the error message to the label noteLabel
		/// </summary>
		/// <param name="txt">Error Message</param>
		private void ErrorLog(string txt)
        {
			noteLabel.Text = txt;
			noteLabel.Attributes.Add("style", "color:red");
		}

		/// <summary>
		/// Construct the note type label, including any note category label
		/// </summary>
		/// <param name="note"></param>
		/// <returns></returns>
		private string ConstructNoteTypeLabel(Note note)
		{
			string typeLabel = note.TypeName.Value.ToString();
			// Append category for 'Manual' notes only
            if (typeLabel.CompareTo("Manual") == 0
                && note.Category.Value.ToString().Trim().CompareTo("") != 0)
			{
				typeLabel = note.Category.Value.ToString() + "\n("+typeLabel+")";
			}
			return typeLabel;
		}

		/// <summary>
		/// Get the note full access user or groud full name by key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private string GetFullNameByKey(string key)
		{
            // A null or empty key means public. Keys that are neither user nor group give the
            // "invalid type" string.
            if (key == null || key.CompareTo(string.Empty) == 0)
            {
                return "Public";
            }
            // Update this so that it gets the appropriate ID for the given key
            switch (ObjectType.GetObjectType(key))
            {
                case ObjectType.ObjTypeUser:
                    return MaxData.GetUserDisplayNameByID(Page, userAccess, MaxData.GetUserIDByKey(Page, userAccess, key));
                case ObjectType.ObjTypeGroup:
                    return MaxData.GetGroupDisplayNameByKey(groupAccess, key);
                default:
                    return m_StrResMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE");
            }
		}

        /// <summary>
        /// Clips note text up to a maximum number of lines and returns the result.
        /// newlines in note is (char)10 (char)13
        /// </summary>
        /// <param name="text">Text to be clipped</param>
        /// <param name="maxLinesNo">Number of lines (1-n)</param>
        /// <returns></returns>
        private string ClipNoteText(string text, int maxLinesNo)
        {
            int pos = 0;
            int linesCount = 0;

            while (pos > -1)
            {
                // Counts "\r\n" pairs only. A bare "\n" is not treated as a line break. With
                // maxLinesNo = 2, "a\r\nb\r\nc" becomes "a\r\nb...", and "a\r\nb" is returned
                // whole. Null text is not handled.
                pos = text.IndexOf("\r\n", pos);
                if (pos > -1)
                {
                    linesCount++;
                    if (linesCount == maxLinesNo)
                        return text.Substring(0, pos) + "...";
                    // Steps past the two-character line break so the same break is not found
                    // again.
                    pos += 2;
                }
                else
                    return text;
            }
            return text;
        } // End of ClipNoteText()


        /// <summary>
        /// Prepare the combo boxes for display.
        /// They differ based on whether this is a new note.
        /// </summary>
        private void PrepareCombos(Note note, bool bNewNote)
        {

            #region Fill Note Drop Down Lists with FullAccess/ReadAccess lists of users/groups
            //Retrieve all the full access users from database
            OptionList owner = this.optionAccess.ReadList(note.Owner, bNewNote);
            OptionList readAccessOptions = this.optionAccess.ReadList(note.ReadAccess, bNewNote);

            if (CurrentUser.Rights.AllowPrivateEntries.Value == false)
			{
				//Security only public entries to be set.
				//If fetching previously added note...
				this.noteOwner.Items.Clear();
				this.noteReadAccess.Items.Clear();
				 
				// Without the private-entries right, an existing note offers only its current
				// owner and read access. A new note offers only the "Public" option.
				if (this.SelectedKey != "")
				{
					foreach(Option opt in owner)
					{
						if (opt.FieldValue == note.Owner.Value)
							this.noteOwner.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
					}
					foreach(Option opt in readAccessOptions)
					{
						if (opt.FieldValue == note.ReadAccess.Value)
							this.noteReadAccess.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
					}
				}
				else
				{
					foreach(Option opt in owner)
					{
						if (opt.DisplayValue == "Public")
							this.noteOwner.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
					}
					foreach(Option opt in readAccessOptions)
					{
						if (opt.DisplayValue == "Public")
							this.noteReadAccess.Items.Add(new ListItem(opt.DisplayValue, opt.FieldValue));
					}
				}
			}
			else
			{
				FillNoteCombo(owner, this.noteOwner, note.Owner.Value);
				FillNoteCombo(readAccessOptions, this.noteReadAccess, note.ReadAccess.Value);
			}
			#endregion 

			// now check to see if public private entries are not allowed
			bool bAllowPublicEntries = CurrentUser.Rights.AllowPublicEntries.Value;
			// ListItemCollection.Contains compares both text and value. This branch runs only when
			// no item has the text "Public" and an empty value.
			if (!bAllowPublicEntries && !this.noteOwner.Items.Contains(new ListItem("Public", "")))
			{
				//Security only public entries to be set.
				//If fetching previously added note...
				if ( note.Owner.Value.Equals(CurrentUser.Key) || note.Owner.Value.Equals(string.Empty) )
				{
					noteOwner.SelectedValue = CurrentUser.Key;
				}
				else
				{
					noteOwner.SelectedValue = note.Owner.Value;
				}
			}
			if (!bAllowPublicEntries && !this.noteReadAccess.Items.Contains(new ListItem("Public", "")))
			{
				if ( note.ReadAccess.Value.Equals(CurrentUser.Key) || note.ReadAccess.Value.Equals(string.Empty) )
				{
					noteReadAccess.SelectedValue = CurrentUser.Key;
				}
				else
				{
					noteReadAccess.SelectedValue = note.ReadAccess.Value;
				}
			}

            // Category lists are chosen by entry kind: 3 for opportunity, 2 for case, 1 for the
            // address-book types, and 0 for anything else.
            int EntryType = 0;
            switch (ObjectType.GetObjectType(CurrentEntry.Key))
            {
                case ObjectType.ObjTypeOpportunity:
                    EntryType = 3;
                    break;
                case ObjectType.ObjTypeCase:
                    EntryType = 2;
                    break;
                case 1:
                case 10:
                case 11:
                case 12:
                    EntryType = 1;
                    break;
            }

			//Retrieve all Note categories from master database
			owner = this.optionAccess.ReadList(note.Category.OptionListId, note.Category.FieldName, note.Category.Value, EntryType);
			//Add an empty string first so that the selections appear in a meaningful way
			this.noteCategory.Items.Add("");
			FillNoteCombo(owner, this.noteCategory, note.Category.Value);
        } // End of PrepareCombos


        /// <summary>
        /// Insert entries from the option list into the given combo box and set the selection to the given value
        /// </summary>
        /// <param name="optList">Option List</param>
        /// <param name="dropDownList">Control to be filled</param>
        /// <param name="textValue">Text value of combo to be selected as default</param>
        private void FillNoteCombo(OptionList optList, DropDownList dropDownList, string textValue)
        {
            MaxData.BindOptionList(dropDownList, optList);

            // Can constantly repeat the same or previously entered Category
            ListItem item = dropDownList.Items.FindByValue(textValue);
            //Try to set the selection to the default value if found
            if (item != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
                return;
            }
            
            // A stored value that is not in the list is still shown and selected, so saving does
            // not silently change it. A non-empty value is shown as a deleted user, and an empty
            // value as "Public".
            if (textValue.Trim() != "")
            {
                item = new ListItem(User.ComposeDeletedUserDisplayName(textValue), textValue);
            }
            else
            {
                item = new ListItem("Public", textValue);
            }

            item.Selected = true;
            dropDownList.Items.Add(item);
        } // End of FillNoteCombo()


        /// <summary>
        /// Determine if the current user has full access to the current note
        /// </summary>
        /// <returns>true if the user does not have full access, false otherwise</returns>
        private bool IsNotFullAccess()
        {
            // Full access is granted by the right to change other users' notes, by a public note,
            // by owning the note, or by belonging to the owning group.
            bool isNotFullAccess = true;
            User loggedInUser = (User) Session["loggedInUser"];

            if (!loggedInUser.Rights.AllowModifyDeleteOtherUsersNotes.Value)
            {
                if (this.CurrentNote.Owner.Value != "" && CurrentNote.Owner.Value != loggedInUser.Key)
                {
                    GroupList groupList = userAccess.ReadGroupList(loggedInUser);
                    foreach (Group grp in groupList)
                    {
                        if (grp.Key == this.CurrentNote.Owner.Value)
                        {
                            isNotFullAccess = false;
                            break;
                        }
                    }
                }
                else
                {
                    isNotFullAccess = false;
                }
            }
            else
            {
                isNotFullAccess = false;
            }
            return isNotFullAccess;
        } // End of IsNotFullAccess()


        /// <summary>
        /// Determine if the current user has rights to change ownership of the current note
        /// </summary>
        /// <returns>true if the owner does not have rights to change ownership, false otherwise</returns>
        private bool IsNotAllowedToModifyOwnership()
        {
            bool isUserRestricted = true;
            User loggedInUser = (User)Session["loggedInUser"];

            // Same rule as IsNotFullAccess, but the right to change other users' notes does not
            // let a user change ownership.
            if (CurrentNote.Owner.Value != "" && CurrentNote.Owner.Value != loggedInUser.Key)
            {
                GroupList groupList = userAccess.ReadGroupList(loggedInUser);
                foreach (Group grp in groupList)
                {
                    if (grp.Key == this.CurrentNote.Owner.Value)
                    {
                        isUserRestricted = false;
                        break;
                    }
                }
            }
            else
            {
                isUserRestricted = false;
            }
            return isUserRestricted;
        } // End of IsNotAllowedToModifyOwnership()


        /// <summary>
        /// Fetch the current note. 
        /// If it is a new note, then return false, else return true.
        /// </summary>
        /// <returns>See doc</returns>
        private bool GetCurrentNote()
        {
            // A null or empty key means a new note. Its defaults are read for the kind of entry
            // (case, opportunity, campaign or address book), and it is tied to the current entry.
            if (this.SelectedKey == null || this.SelectedKey == "")
            {
                string currentEntryKey = TabDialog.CurrentEntryKey;
                if (ObjectType.GetObjectType(currentEntryKey) == ObjectType.ObjTypeCase)
                {
                    this.CurrentNote = new Note(this.CurrentEntry.Key, (Note)this.noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
                }
                else if (ObjectType.GetObjectType(currentEntryKey) == ObjectType.ObjTypeOpportunity)
                {
                    this.CurrentNote = new Note(this.CurrentEntry.Key, (Note)this.noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
                }
				else if (ObjectType.GetObjectType(currentEntryKey) == ObjectType.ObjTypeCampaign)
				{
					this.CurrentNote = new Note(this.CurrentEntry.Key, (Note)this.noteAccess.ReadDefaultCampaignNote(CurrentUser.Key));
				}
                else
                {
                    this.CurrentNote = new Note(this.CurrentEntry.Key, (Note)this.noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));
                }
                CurrentNote.SetFieldLabels();
                return true;
            }
            // remember key of selected note
            Session[NOTES_LAST_SELECTED_KEY] = this.SelectedKey;
            // do not rely on hidden note key
            NoteList noteList = noteAccess.ReadList(Search.KEY(this.SelectedKey));
            if (noteList.Count > 0)
            {
                this.CurrentNote = noteList.Item(0);
            }
            // False means an existing note, whether or not it could still be read.
            return false;
        } // End of GetCurrentNote()


        #region keep record of a selected note i.e. keep selected note hilited

        private const string NOTES_LAST_SELECTED_KEY = "notes_LAST_SELECTED_KEY";

		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Must run before Page_Load, which uses m_StrResMgr for the tooltips and the client
			// strings.
			this.SetInterfaceStrings();
			this.notesGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.notesGrid_SortCommand);
			this.notesGrid.RowClick += new System.EventHandler(this.notesGrid_RowClick);
			this.notesGrid.FilterChange += new MaxGridBase.FilterChangeEventHandler(this.notesGrid_FilterChange);
			this.notesGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.notesGrid_PageIndexChanged);
			this.PreviousNoteButton.Click += new System.Web.UI.ImageClickEventHandler(this.PreviousNoteButton_Click);
			this.NextNoteButton.Click += new System.Web.UI.ImageClickEventHandler(this.NextNoteButton_Click);
			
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

        /// <summary>
        /// Handle any filtering that has taken place
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="filterID"></param>
        private void notesGrid_FilterChange(object sender, string filterID)
        {
            // Rebuilds the grid with the new filter value, and OnContentUpdate lets the other tabs
            // refresh too.
            this.OnContentUpdate();
            this.RefreshContent();
        } // End of notesGrid_FilterChange


        /// <summary>
        /// Handles page-numbers click 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void notesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            // Sets the page index before the refresh rebinds the grid.
            notesGrid.CurrentPageIndex = e.NewPageIndex;
            // The update will make sure that the other tabs are refreshed too
            OnContentUpdate();
            RefreshContent();
        } // End of notesGrid_PageIndexChanged

        /// <summary>
        /// Handles click of a sortable column header
        /// </summary>
        private void notesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            // Since the note tabs is updated when the sort column changes, we must call OnContentUpdate()
            // so that the other tierds will be updated too
            SortExpression = (new SortExpressionManager(e, SortExpression)).SortExpression;
            OnContentUpdate();
            RefreshContent();
        } // End of grid_SortCommand


        private void notesGrid_RowClick(object sender, EventArgs e)
        {
            // Set the current entry's key on the client side
            this.SelectedKey = notesGrid.CurrentKey;
            // Change the view
            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            noteLabel.Text = this.m_StrResMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
			this.OnContentUpdate();
			this.RefreshContent();
		} // End of grid_RowClick

		private void InitButtonManager()
		{
			// Rebuilt on each use from view state, so the key list added in view mode is still
			// there on later post-backs.
			ButtonManager = new ArrowButtonManager(this.ViewState, PreviousNoteButton, NextNoteButton);
			ButtonManager.SetImagePath(Request.ApplicationPath + "/images/");
		}

		private void PreviousNoteButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			InitButtonManager();
			// Moves relative to the current key in the grid's last sorted order, then reopens the
			// edit panel on that note.
			this.SelectedKey = ButtonManager.GetPreviousKey(this.SelectedKey);
			// Change the view
			TabDialog.Mode = MaxTabbedDialogMode.Edit;
			this.OnContentUpdate();
			this.RefreshContent();
		}

		private void NextNoteButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			InitButtonManager();
			this.SelectedKey = ButtonManager.GetNextKey(this.SelectedKey);
			// Change the view
			TabDialog.Mode = MaxTabbedDialogMode.Edit;
            this.OnContentUpdate();
            this.RefreshContent();
        }
    }
} // End of Valraria.Employee.Dialogs.TabbedDialogs.Tabs
