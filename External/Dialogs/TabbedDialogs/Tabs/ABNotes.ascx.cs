/*
 * Lists the notes attached to the entry shown in the surrounding tabbed dialog, and lets the user
 * add, edit, delete, filter and sort them. Page_Load reads the sort and show-all state from the
 * posted form, builds the type filter and the show-all checkbox through SetFilter, and calls
 * RefreshContent on the first request. RefreshContent runs GlobalSetup once per request to resolve
 * the dialog, the current entry and the data-access objects. It then shows either the grid
 * (DisplayInViewMode) or a single note (DisplayInEditMode). Toolbar actions arrive through
 * DoAction, and grid and arrow-button events change SelectedKey or the mode before refreshing.
 * State is carried between requests in Session (filter type, show-all, last selected key) and
 * ViewState (seconds, arrow-button keys).
 */
namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using RenvaZa;
    using Valraria.External.Comparers;
    using Valraria.External.Dialogs.TabbedDialogs;
    using Valraria.External.StaticClasses;
    using Valraria.Data;
    using Valraria.Web;
    using Valraria.Web.UI;
    using Valraria.Web.UI.ActionsFooter;
    using MaxData = Valraria.External.MaxData;

    public class ABNotes : Valraria.Web.UI.MaxContentControl
    {
        private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.View;
        /// <summary>
        /// Id under which the type filter is registered with the grid.
        /// </summary>
        private const string TypeFilterID = "TypeFilter";
        /// <summary>
        /// Name of the hidden form field that carries the sort expression from one post to the
        /// next. The display methods register it and Page_Load reads it back.
        /// </summary>
        private const string HiddenFieldForSorting = "noteSortExpr";
        /// <summary>
        /// Session key for the note key to highlight the next time the list is drawn. It is set on
        /// save and when a note is opened, and removed once used.
        /// </summary>
        private const string NOTES_LAST_SELECTED_KEY = "notes_LAST_SELECTED_KEY";

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Initial checked state of the show-all checkbox, taken from the session in SetFilter.
        /// </summary>
        private bool ShowAll = false;

        /// <summary>
        /// Set to 1 after a failed save, so that DisplayInEditMode keeps the text the user typed
        /// instead of reloading it from CurrentNote. DoAction resets it to 0 on every action.
        /// </summary>
        private int ErrorMode = 0;

        protected MaxGridBase notesGrid;

        protected Panel panelView;

        protected Label noteLabel;

        protected ImageButton PreviousNoteButton;

        protected ImageButton NextNoteButton;

        protected TextBox noteText;

        protected TextBox noteDate;

        protected TextBox noteTime;

        protected Table Table1;

        protected Panel panelEdit;

        protected HtmlGenericControl winTabContent;

        //provides JavaScript localized messages

        protected string interfaceStringProp = "";

        protected string interfaceStringTime = "";

        protected string interfaceStringDate = "";

        /// <summary>
        /// Fills the protected strings that feed the page's localized messages. It also registers a
        /// script block that declares JavaScript variables for the delete-confirmation texts, each
        /// paired with its resource key. The fixed script key means the block is registered once
        /// per page.
        /// </summary>
        private void SetInterfaceStrings()
        {
            interfaceStringProp = m_StrMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");
            interfaceStringTime = m_StrMgr.GetString(-1, "GEN_ABOOK_TIME");
            interfaceStringDate = m_StrMgr.GetString(-1, "GEN_ABOOK_DATE");

            JSStringBuilder scriptBuilder = new JSStringBuilder( new string[,] 
                                { { "JSS_MsgConfirmDelNote", "MSG_CONFIRM_DEL_NOTE" }, 
                                    { "JSS_MsgSelNoteToDel", "MSG_SEL_NOTE_TO_DEL" }
                                } );

            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", scriptBuilder.GetGeneratedString( m_StrMgr, true ) );
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SetInterfaceStrings();
            // Exposes the date text box's client id to client script as the global NoteDate.
            this.Response.Write(" <script>var NoteDate=\"" + noteDate.ClientID + "\";" + "	</script>");

            // When the hidden field is absent, the request value is null, which passes this test;
            // Convert.ToString then yields null. DisplayInViewMode treats null and "" alike.
            if (Page.Request[HiddenFieldForSorting] != "")
                SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
            else
                SortExpression = "";

            //handle show all feature
            if (!(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMERSERVICE_CASE_KT
                 || ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.OPPORTUNITY_KT
                 || ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CAMPAIGN_KT))
            {
                // The show-all choice is only recorded on posts that carry the sort field, which
                // means posts from this tab.
                if (Page.Request[HiddenFieldForSorting] != null)
                {
                    // The note text box is in the edit panel, which is not rendered in view mode.
                    // Its absence therefore marks a post made from the list view, where the
                    // checkbox lives. The client id is turned into the posted field name by
                    // swapping the separator.
                    if (Page.Request[noteText.ClientID.Replace("_noteText",":noteText")]==null)
                    {
                        // Browsers post a checkbox only when it is ticked, so the key being
                        // present means "show all".
                        Session["showAllNoteFilterValue"] = (Page.Request["ShowAll"] != null);
                    }
                }  
            }

            PreviousNoteButton.ToolTip = m_StrMgr.GetString(-1, "GEN_ABOOK_PREV_NOTE");
            NextNoteButton.ToolTip = m_StrMgr.GetString(-1, "GEN_ABOOK_NEXT_NOTE");
            
            // Runs on every load, before any refresh, because DisplayInViewMode reads TypeFilter
            // and ShowAllCheckbox. On postbacks, the grid events or DoAction call RefreshContent
            // afterwards.
            SetFilter();

            if (!IsPostBack)
            {
                RefreshContent();
            }
        }

        /// <summary>
        /// Guard that makes GlobalSetup run once per request. DoAction clears it after Save, so the
        /// next RefreshContent reapplies the panels and buttons for the new mode.
        /// </summary>
        private bool GlobalSetupIsDone = false;

        private void GlobalSetup()
        {
            if (GlobalSetupIsDone) return;
            GlobalSetupIsDone = true;

            // The control sits three levels below the dialog in the control tree; this cast
            // depends on that nesting.
            TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;
            TabDialog.HideDownloadButton();
            // An unset mode is treated as View.
            if (TabDialog.Mode == MaxTabbedDialogMode.Unknown)
                TabDialog.Mode = MaxTabbedDialogMode.View;

            // Customer, prospect and search-extension entries use the narrower content class and
            // take their entry from the address-book dialog. Case, opportunity and campaign
            // entries use the full-width class and cast the dialog to their own type. Any other
            // type leaves CurrentEntry null.
            string cssClassName = "windowTabContentFull";

            if (
                ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMER_KT
                || ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.PROSPECT_KT
                || ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.SEARCH_EXTENSION_KT
                )
            {
                CurrentEntry = ((MaxTabbedAbDialog)TabDialog).CurrentEntry;
                cssClassName = "windowTabContent";
            }
            else
            {
                if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMERSERVICE_CASE_KT)
                    CurrentEntry = ((MaxTabbedCaseDialog)TabDialog).CurrentEntry;
                else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.OPPORTUNITY_KT)
                    CurrentEntry = ((MaxTabbedOpportunityDialog)TabDialog).CurrentEntry;
                else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CAMPAIGN_KT)
                    CurrentEntry = ((MaxTabbedCampaignDialog)TabDialog).CurrentEntry;
            }

            winTabContent.Attributes.Add("class", cssClassName);

            CurrentUser = TabDialog.CurrentUser;

            // Add follows the note-insert right in both directions. Delete is only ever disabled
            // here, never re-enabled.
            if (!CurrentUser.Rights.NoteInsert.Value)
                TabDialog.DisableAddButton();
            else
                TabDialog.EnableAddButton();

            if (!CurrentUser.Rights.NoteDelete.Value)
                TabDialog.DisableDeleteButton();

            // Exactly one of the two panels is visible for View or Edit. Any other mode hides
            // both.
            panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
            panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

            // All later reads and writes of notes, users, groups and options go through these
            // objects, created with the dialog's login string.
            noteAccess = TabDialog.Master.CreateNoteAccess(TabDialog.LoginString);
            userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
            groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
            optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
        }

        /// <summary>
        /// Called on the first load and again after every state change by the event handlers and
        /// DoAction. GlobalSetup has to run first, because it supplies TabDialog, CurrentEntry and
        /// the access objects.
        /// </summary>
        public override void RefreshContent()
        {
            GlobalSetup();

            TabDialog.HideDownloadButton();
            TabDialog.DisableDownloadButton();

            // The button manager is rebuilt each time; it keeps its keys in ViewState, so a fresh
            // instance sees the same list.
            InitButtonManager();

            if (TabDialog.Mode == MaxTabbedDialogMode.View)
            {
                DisplayInViewMode();
            }
            else
                DisplayInEditMode();
        }

        /// <summary>
        /// Note type chosen in the type filter, kept in the session so it survives later requests.
        /// It starts as "", which matches the filter's all-types value and means no type
        /// restriction.
        /// </summary>
        private string SelectedType
        {
            get
            {
                if (Session["__selected_type"] == null) Session["__selected_type"] = "";
                return Session["__selected_type"] as string;
            }
            set
            {
                Session["__selected_type"] = value;
            }
        }

        /// <summary>
        /// Built once per request in SetFilter and added to the grid.
        /// </summary>
        private MaxGridFilter TypeFilter;
        private User CurrentUser;
        private MaxGridToolbarCheckbox ShowAllCheckbox;

        /// <summary>
        /// Grid column name, optionally followed by " DESC", for example "Date DESC".
        /// </summary>
        private string SortExpression;
        private GroupAccess groupAccess;
        private UserAccess userAccess;
        private NoteAccess noteAccess;
        private OptionAccess optionAccess;
        private MxObject CurrentEntry;
        /// <summary>
        /// The note being edited, saved or deleted. IsNotFullAccess reads its owner.
        /// </summary>
        private Note CurrentNote;

        private StrResourceMgr m_StrMgr;
        private ArrowButtonManager ButtonManager;

        /// <summary>
        /// Both halves are guarded by null checks, so extra calls in the same request add no
        /// duplicate filter or toolbar button to the grid.
        /// </summary>
        private void SetFilter()
        {
            if (TypeFilter == null)
            {
                // Resolved here as well as in GlobalSetup, because on postbacks this runs from
                // Page_Load before any GlobalSetup.
                TabDialog = (MaxTabbedDialog)Parent.Parent.Parent;

                if (optionAccess == null)
                    optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
                OptionList typeFilterOptionList = optionAccess.ReadList(new Note(TabDialog.CurrentEntryKey).Type);
                
                // An extra "Other" entry is appended before sorting, so OptionsComparer places it
                // among the read types.
                typeFilterOptionList.Add(new Option(-1, "Other", "7777776"));

                // Copies the options into an ArrayList, sorts that list, then clears the option
                // list and refills it in sorted order.
                ArrayList sortTypeList = new ArrayList(typeFilterOptionList.Count);
                foreach ( Option noteType in typeFilterOptionList ) 
                {
                    sortTypeList.Add(noteType);
                }
                sortTypeList.Sort(new OptionsComparer());

                typeFilterOptionList.Clear();

                foreach ( object noteType in sortTypeList ) 
                {
                    typeFilterOptionList.Add((Option)noteType);
                }

                // The filter starts at the session's SelectedType, so the last chosen type stays
                // selected.
                TypeFilter = new MaxGridFilter(TypeFilterID, "Type:", typeFilterOptionList, SelectedType);
                // Equality search on the note type field; {0} is replaced by the chosen value.
                TypeFilter.FilterFormatString = Search.EQ(new Note().Type.FieldName,"{0}");
                TypeFilter.AllOption = true;
                TypeFilter.AllOptionText = m_StrMgr.GetString(-1, "GEN_ABOOK_ALL_TYPES");
                TypeFilter.AllOptionValue = "";
                notesGrid.AddFilter(TypeFilter);
            }

            if (ShowAllCheckbox == null)
            {
                // Show-all is offered only for entries that are not cases, opportunities or
                // campaigns. For those three types the checkbox is still created and added, but
                // hidden and unchecked.
                if (!(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMERSERVICE_CASE_KT
                     || ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.OPPORTUNITY_KT
                     || ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CAMPAIGN_KT))
                {
                    //get current state of checkbox from session if available
                    try
                    {
                            // With no session value, ToString on null throws, and the catch falls
                            // back to unchecked.
                            ShowAll = Boolean.Parse(Session["showAllNoteFilterValue"].ToString());
                    }
                    catch (Exception)//use default if no setting
                    {
                        ShowAll = false;
                    }


                    ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll", "Show All", ShowAll, "");
                    ShowAllCheckbox.Visible = true;
                }
                else
                {
                    ShowAll = false;
                    ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll", "Show All", ShowAll, "");
                    ShowAllCheckbox.Visible = false;
                }
                    notesGrid.AddToolbarButton(ShowAllCheckbox);
            }
        }


        /// <summary>
        /// Builds the search, reads the notes, drops those outside the required category, and fills
        /// a table that pairs each shown column with a sort column. It then sorts the table, binds
        /// the grid and hands the grid's keys to the arrow buttons.
        /// </summary>
        private void DisplayInViewMode()
        {
            string filter = "";

            //Show all notes if checked
            if ( ShowAllCheckbox.Checked )
            {
                // Ticked: notes are matched with Search.LIKE on Key against the entry key.
                // Unticked: an exact Search.KEY match is used.
                filter = Search.LIKE("Key", CurrentEntry.Key);
            }
            else
            {
                filter = Search.KEY(CurrentEntry.Key);
            }

            // apply the type filter
            SelectedType = TypeFilter.Value;
            // The filter's current value is saved back to the session. An empty value adds no type
            // clause; otherwise FilterString combines the type clause with the key search.
            if (SelectedType != "") filter = TypeFilter.FilterString(filter);

            NoteList notes = noteAccess.ReadList(filter);

            // Rows are filled by position, so the order here matters. Each shown column (Date,
            // Time, Type, Text) follows a SORT-prefixed twin that holds the value used for
            // ordering.
            DataTable notesTable = new DataTable("notes");
            DataColumn[] columns = new DataColumn[]
            {
                new DataColumn("Key"),
                new DataColumn("SORTDate"),
                new DataColumn("Date"),
                new DataColumn("SORTTime"),
                new DataColumn("Time"),
                new DataColumn("SORTType"),
                new DataColumn("Type"),
                new DataColumn("SORTText"),
                new DataColumn("Text")
            };
            notesTable.Columns.AddRange(columns);

            string addNoteCat = "";
            bool catHasToBeAdded = false;

            // Cases, opportunities and address-book entries (type 1, customer, prospect, search
            // extension) show only notes whose category equals the one from the session. Campaigns
            // get no category check.
            if (ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.CUSTOMERSERVICE_CASE_KT)
            {
                addNoteCat = ExternalSessionManagement.GetCustomerServiceNoteCategory(Page);
                catHasToBeAdded = true;
            }
            else if (ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.OPPORTUNITY_KT)
            {
                addNoteCat = ExternalSessionManagement.GetOpportunityNoteCategory(Page);
                catHasToBeAdded = true;
            }
            else if (ObjectType.GetObjectType(CurrentEntry.Key) == 1
                || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.CUSTOMER_KT
                || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.PROSPECT_KT
                || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.SEARCH_EXTENSION_KT
                )
            {
                addNoteCat = ExternalSessionManagement.GetAbEntryNoteCategory(Page);
                catHasToBeAdded = true;
            }

            // An empty category from the session turns the category check off.
            if (0 == addNoteCat.Length)
            {
                catHasToBeAdded = false;
            }

            int rowNum = 0;

            foreach (Note note in notes)
            {
                if (catHasToBeAdded)
                {
                    if (0 != note.Category.Value.CompareTo(addNoteCat))
                    {
                        continue;
                    }
                }

                DataRow noteRow = notesTable.NewRow();

                noteRow[0] = note.Key;
                // SORTDate and SORTTime hold the same full date-time value, so sorting by Time
                // also orders by date first.
                noteRow[1] = noteRow[3] = MaxData.ParseMxDateToSortDateTime(note.DateTime);
                noteRow[2] = DateTime.Parse(note.DateTime.DateValue).ToShortDateString();

                // When the short time format renders midnight as "12:00 AM", the time cell is left
                // blank.
                string time = DateTime.Parse(note.DateTime.TimeValue).ToShortTimeString();
                if (time == "12:00 AM") time = "";

                noteRow[4] = time;
                noteRow[5] = noteRow[6] = ConstructNoteTypeLabel(note);
                // Shows the text only up to its second line break; ClipNoteText("a\r\nb\r\nc", 2)
                // gives "a\r\nb...". New notes begin with a prefix line, so the grid shows that
                // line plus the first line typed.
                noteRow[7] = noteRow[8] = ClipNoteText(note.Text.Value, 2);

                notesTable.Rows.Add(noteRow);
                rowNum++;

            }

            // In the list view, Edit and Delete start out disabled.
            TabDialog.DisableEditButton();
            TabDialog.DisableDeleteButton();

            // Default order is newest first.
            if (SortExpression == "" || SortExpression == null)
                SortExpression = "Date DESC";

            // Columns[1] is "SORTDate", so every other expression gets the prefix. "Date DESC"
            // becomes "SORTDate DESC" and "Text" becomes "SORTText", which makes the sort use the
            // twin columns.
            if (SortExpression != notesTable.Columns[1].ColumnName)
                notesTable.DefaultView.Sort = "SORT" + SortExpression;
            else
                notesTable.DefaultView.Sort = SortExpression;

            // Written back so the next post, read in Page_Load, keeps this order.
            Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

            notesGrid.HideSortingColumns = true;
            notesGrid.DataSource = notesTable.DefaultView;
            notesGrid.EnableViewState = true;

            // Highlights the last saved or opened note once, then removes the key so later renders
            // do not highlight it again.
            if (Session[NOTES_LAST_SELECTED_KEY] != null)
            {
                notesGrid.HiliteGridEntry(notesTable, Session[NOTES_LAST_SELECTED_KEY] as string);
                Session.Remove(NOTES_LAST_SELECTED_KEY);
            }

            notesGrid.DataBind();
            notesGrid.ResetCurrentRow(SortExpression);

            // Gives the arrow buttons the grid's key list, so previous/next in edit mode step
            // through these notes.
            ButtonManager.AddKeyList(notesGrid.GetCurrentKeyList());
        }

        /// <summary>
        /// With a SelectedKey, loads that note and remembers the key for the highlight on return to
        /// the list. Without one, it builds a default note for the entry type, stamped with the
        /// current date and time. It then fills the text boxes and sets read-only state and the
        /// Save button from rights and ownership.
        /// </summary>
        private void DisplayInEditMode()
        {
            Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

            JavaScript.SetFocusOn(Page, noteText.ClientID);

            bool isAddNoteMode = false;

            if (SelectedKey != "" && SelectedKey != null)
            {
                Session[NOTES_LAST_SELECTED_KEY] = SelectedKey;
                NoteList notes = noteAccess.ReadList(Search.KEY(SelectedKey));
                // If no note has that key, CurrentNote stays null and the form fields are not
                // filled.
                if (notes.Count > 0)
                    CurrentNote = notes.Item(0);
            }
            else
            {
                isAddNoteMode = true;

                if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMERSERVICE_CASE_KT)
                    CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
                else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.OPPORTUNITY_KT)
                    CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
                else
                    CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));

                // The short formats drop seconds; the current second is stored separately in
                // hidSeconds and added back in SaveNote.
                CurrentNote.DateTime.Value = MaxData.ParseStringToMxDateTime(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                CurrentNote.SetFieldLabels();
            }

            ButtonManager.EnableButtons(SelectedKey);

            // After a failed save (ErrorMode 1), the posted values are left in the boxes
            // untouched.
            if (ErrorMode != 1 && CurrentNote != null)
            {
                noteText.Text = CurrentNote.Text.Value;
                noteText.MaxLength = CurrentNote.Text.MaximumCharacters;
                noteDate.Text = DateTime.Parse(CurrentNote.DateTime.DateValue).ToShortDateString();
                noteTime.Text = DateTime.Parse(CurrentNote.DateTime.Value).ToShortTimeString();
                hidSeconds = DateTime.Now.Second;


                // For an existing note, the text is read-only when IsNotFullAccess is true, when
                // the entry is a case, or when the user lacks the note-modify right. A new note
                // checks only IsNotFullAccess and the note-insert right.
                bool hasRights = CurrentUser.Rights.NoteModify.Value;
                bool isEditable = IsNotFullAccess() || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.CUSTOMERSERVICE_CASE_KT;

                if (isAddNoteMode)
                {
                    hasRights = CurrentUser.Rights.NoteInsert.Value;
                    isEditable = IsNotFullAccess();
                }

                noteText.ReadOnly = (isEditable || !hasRights);
                // Date and time can never be typed in. The class set afterwards overrides either
                // branch, so they always look disabled.
                noteDate.ReadOnly = true;
                noteTime.ReadOnly = true;

                if (isEditable || !hasRights)
                {
                    TabDialog.DisableSaveButton();
                    noteText.CssClass = "toolbar_entry_white_disabled";
                    noteDate.CssClass = "toolbar_entry_white_disabled";
                    noteTime.CssClass = "toolbar_entry_white_disabled";
                }
                else
                {
                    TabDialog.EnableSaveButton();
                    noteText.CssClass = "toolbar_entry";
                    noteDate.CssClass = "toolbar_entry";
                    noteTime.CssClass = "toolbar_entry";

                }

                noteDate.CssClass = "toolbar_entry_white_disabled";
                noteTime.CssClass = "toolbar_entry_white_disabled";

                PrepareCombos(CurrentNote);
            }
        }


        /// <summary>
        /// The string manager has to come from the session before Page_Load and the handlers use
        /// m_StrMgr, so InitializeComponent runs first.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            notesGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.notesGrid_SortCommand);
            notesGrid.RowClick += new EventHandler(this.notesGrid_RowClick);
            notesGrid.FilterChange += new Valraria.Web.UI.MaxGridBase.FilterChangeEventHandler(this.notesGrid_FilterChange);
            notesGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.notesGrid_PageIndexChanged);
            PreviousNoteButton.Click += new ImageClickEventHandler(PreviousNoteButton_Click);
            NextNoteButton.Click += new ImageClickEventHandler(NextNoteButton_Click);
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            m_StrMgr = (StrResourceMgr)Session["StringResourceManager"];
        }

        /// <summary>
        /// Returns false (full access) when the logged-in user may change other users' notes, when
        /// the note has no owner, or when the owner is the user. Otherwise it returns true unless
        /// one of the user's groups has the owner's key. Example: if a note is owned by a group the
        /// user belongs to, the result is false.
        /// </summary>
        private bool IsNotFullAccess()
        {
            bool result = true;
            // The user is read from the session here, not from the dialog's CurrentUser.
            User loggedInUser = (User)Session["loggedInUser"];
            if (!loggedInUser.Rights.AllowModifyDeleteOtherUsersNotes.Value)
                if (CurrentNote.Owner.Value != "" && CurrentNote.Owner.Value != loggedInUser.Key)
                {
                    GroupList userGroups = userAccess.ReadGroupList(loggedInUser);
                    foreach (Group group in userGroups)
                        if (group.Key == CurrentNote.Owner.Value)
                        {
                            result = false;
                            break;
                        }
                }
                else
                    result = false;
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Clearing SelectedKey sends DisplayInEditMode and SaveNote down the new-note path. The
        /// mode and panels are switched directly, and OnContentUpdate notifies the container.
        /// </summary>
        private void ToAddMode()
        {
            SelectedKey = "";

            if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMERSERVICE_CASE_KT)
                CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
            else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.OPPORTUNITY_KT)
                CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
            else
                CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));

            CurrentNote.SetFieldLabels();

            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            noteLabel.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_ADD_NOTE");
            panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
            panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

            OnContentUpdate();
        }

        /// <summary>
        /// Called by the dialog for toolbar actions. Prev returns at once without setup; every
        /// other action runs GlobalSetup first. A failed Save stays in Edit mode, redraws the form
        /// with the typed values kept, and returns false. Edit opens the grid's current row.
        /// </summary>
        public override bool DoAction(MaxActionEnum Action)
        {
            if (Action != MaxActionEnum.Prev)
                GlobalSetup();

            ErrorMode = 0;

            switch (Action)
            {
                case MaxActionEnum.Prev:
                    return true;
                case MaxActionEnum.Add:
                    ToAddMode();
                    break;
                case MaxActionEnum.Save:
                    if (SaveNote())
                    {
                        TabDialog.Mode = MaxTabbedDialogMode.View;
                        GlobalSetupIsDone = false;
                    }
                    else
                    {
                        TabDialog.Mode = MaxTabbedDialogMode.Edit;
                        GlobalSetupIsDone = false;
                        ErrorMode = 1;

                        panelView.Visible = (TabDialog.Mode == MaxTabbedDialogMode.View);
                        panelEdit.Visible = (TabDialog.Mode == MaxTabbedDialogMode.Edit);

                        InitButtonManager();
                        DisplayInEditMode();

                        return false;
                    }
                    break;
                case MaxActionEnum.Cancel:
                    TabDialog.Mode = MaxTabbedDialogMode.View;
                    break;
                case MaxActionEnum.Delete:
                    DeleteNotes();
                    break;
                case MaxActionEnum.Edit:
                    noteLabel.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
                    SelectedKey = notesGrid.CurrentKey;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Deletes every selected row, or the current row when nothing is selected, or warns when
        /// neither exists. The list is then redrawn.
        /// </summary>
        private void DeleteNotes()
        {
            if (notesGrid.Selection.Count != 0)
            {
                for (int i = 0; i < notesGrid.Selection.Count; i++)
                {
                    DeleteNote(notesGrid.Selection[i] as string);
                }
                notesGrid.RemoveSelections();
            }
            else
                if (notesGrid.CurrentKey != "")
                {
                    DeleteNote(notesGrid.CurrentKey);
                }
                else
                {
                    SessionVars.Alert(Page, m_StrMgr.GetString(-1, "MSG_ABOOK_DEL_NOTE"));
                }
            RefreshContent();
        }

        /// <summary>
        /// Deletes only when the key is non-empty, the user has the delete right, and
        /// IsNotFullAccess allows it. Exceptions from the read or the delete are caught and
        /// ignored, so DeleteNotes moves on to the next key.
        /// </summary>
        private void DeleteNote(string noteKey)
        {
            try
            {
                if (noteKey != "" && CurrentUser.Rights.NoteDelete.Value)
                {
                    NoteList notes = noteAccess.ReadList(Search.KEY(noteKey));
                    if (notes.Count > 0)
                    {
                        CurrentNote = notes.Item(0);
                        if (!IsNotFullAccess())
                        {
                            noteAccess.Delete(noteKey);
                            notesGrid.RemoveSelection(noteKey);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The new expression is derived from the clicked column and the current expression, then
        /// the list is redrawn with it.
        /// </summary>
        private void notesGrid_SortCommand(object source, DataGridSortCommandEventArgs e)
        {
            SortExpression = new SortExpressionManager(e, SortExpression).SortExpression;
            OnContentUpdate();

            RefreshContent();
        }

        /// <summary>
        /// Clicking a row opens that note in edit mode.
        /// </summary>
        private void notesGrid_RowClick(object sender, EventArgs e)
        {
            SelectedKey = notesGrid.CurrentKey;
            TabDialog.Mode = MaxTabbedDialogMode.Edit;
            noteLabel.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");

            //to force tabctrl to refresh ticket no (for CS Case toolbar "Add/Save/Cancel" to be consistent)
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Header line such as "&lt;portal&gt; note entry by &lt;user&gt;:" followed by CRLF.
        /// SaveNote puts it in front of the text of new notes only.
        /// </summary>
        private string ConstructNotePrefix()
        {            
            return string.Format( "{0} note entry by {1}:\r\n",
                                                    ExternalSessionManagement.GetPortalName(Page), 
                                                    ExternalSessionManagement.GetCurrentUserFullName(Page));
        }

        /// <summary>
        /// Returns true without saving when the text box is disabled. Otherwise it checks, in
        /// order, for empty text, text over the field's limit and an unparsable date or time,
        /// alerting and returning false on the first failure. It then writes the note, inserting it
        /// when SelectedKey is empty and updating it otherwise.
        /// </summary>
        private bool SaveNote()
        {
            if (!noteText.Enabled)
            {
                return true;
            }

            if (SelectedKey == "")
            {
                if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.CUSTOMERSERVICE_CASE_KT)
                {
                    CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
                }
                else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MxObject.OPPORTUNITY_KT)
                {
                    CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
                }
                else
                {
                    CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));
                }
                
                CurrentNote.SetFieldLabels();
            }
            else
            {
                NoteList notes = noteAccess.ReadList(Search.KEY(SelectedKey));
                if (notes.Count > 0)
                    CurrentNote = notes.Item(0);
            }

            if (noteText.Text.Trim() == "")
            {
                SessionVars.Alert(Page, m_StrMgr.GetString(-1, "MSG_ABOOK_EMPTY_NOTE"));
                return false;
            }

            if (noteText.Text.Length > CurrentNote.Text.MaximumCharacters)
            {
                SessionVars.Alert(Page, String.Format( m_StrMgr.GetString(-1, "MSG_ABOOK_NOTE_TOO_LONG"), CurrentNote.Text.MaximumCharacters.ToString()));
                return false;
            }

            DateTime MaxDT;
            DateTime MaxDTime;


            try
            {
                MaxDT = DateTime.Parse(noteDate.Text);
                MaxDTime = DateTime.Parse(noteTime.Text);
                MaxDTime = MaxDTime.AddSeconds((double)hidSeconds);
                // Rejects dates whose year has other than four digits, for example year 999.
                if (4 != MaxDT.Year.ToString().Length)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                SessionVars.Alert(Page, m_StrMgr.GetString(-1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME"));
                return false;
            }

            CurrentNote.Text.Value = noteText.Text;
            // Stored as zero-padded strings; a time of 9:05 with hidSeconds 7 becomes "09:05:07".
            CurrentNote.DateTime.DateValue = MaxDT.Year.ToString("0000") + "-" + MaxDT.Month.ToString("00") + "-" + MaxDT.Day.ToString("00");
            CurrentNote.DateTime.TimeValue = MaxDTime.Hour.ToString("00") + ":" + MaxDTime.Minute.ToString("00") + ":" + MaxDTime.Second.ToString("00");

            // prepare notes category.
            if (ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.CUSTOMERSERVICE_CASE_KT)
            {
                CurrentNote.Category.Value = ExternalSessionManagement.GetCustomerServiceNoteCategory(Page);
            }
            else if (ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.OPPORTUNITY_KT)
            {
                CurrentNote.Category.Value = ExternalSessionManagement.GetOpportunityNoteCategory(Page);
            }
            else if (ObjectType.GetObjectType(CurrentEntry.Key) == 1
                || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.CUSTOMER_KT
                || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.PROSPECT_KT
                || ObjectType.GetObjectType(CurrentEntry.Key) == MxObject.SEARCH_EXTENSION_KT
                )
            {
                CurrentNote.Category.Value = ExternalSessionManagement.GetAbEntryNoteCategory(Page);
            }

            try
            {
                if (SelectedKey == "")
                {
                    CurrentNote.Text.Value = ConstructNotePrefix() + noteText.Text;
                    noteAccess.Insert(CurrentNote);
                    // Remembers the new key so the list highlights the inserted note.
                    Session[NOTES_LAST_SELECTED_KEY] = CurrentNote.Key;
                }
                else
                    noteAccess.Update(CurrentNote);
            }
            catch (Exception e)
            {
                // The message is HTML-encoded and then shown in red in the note label.
                ErrorLog(Server.HtmlEncode(e.Message));
                return false;
            }

            return true;
        }

        private void ErrorLog(string txt)
        {
            noteLabel.Text = txt;
            noteLabel.Attributes.Add("style", "color:red");
        }

        private string ConstructNoteTypeLabel(Note note)
        {
            return note.TypeName.Value.ToString();
        }

        /// <summary>
        /// A null or empty key yields "Public". Object type 5 resolves through the user lookups and
        /// type 6 through the group lookup; any other type gives a localized invalid-type text.
        /// </summary>
        private string GetFullNameByKey(string key)
        {
            if (key == null || key.CompareTo(string.Empty) == 0)
                return "Public";
            switch (ObjectType.GetObjectType(key))
            {
                case 5:
                    return MaxData.GetUserDisplayNameByID(Page, userAccess, MaxData.GetUserIDByKey(Page, userAccess, key));
                case 6:
                    return MaxData.GetGroupDisplayNameByKey(groupAccess, key);
                default:
                    return m_StrMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE");
            }
        }

        /// <summary>
        /// Returns the text cut just before the maxLinesNo-th CRLF, with "..." appended, or the
        /// whole text when it has fewer line breaks. The search resumes two characters past each
        /// match.
        /// </summary>
        private string ClipNoteText(string text, int maxLinesNo)
        {
            int searchStart = 0, endLineCRnt = 0;

            while (searchStart > -1)
            {
                searchStart = text.IndexOf("\r\n", searchStart);
                if (searchStart > -1)
                {
                    endLineCRnt++;
                    if (endLineCRnt == maxLinesNo)
                        return text.Substring(0, searchStart) + "...";
                    searchStart += 2;
                }
                else
                    return text;
            }
            return text;
        }

        private void PrepareCombos(Note note)
        {
        }

        /// <summary>
        /// Binds the options and selects the item whose value equals textValue. If none matches and
        /// textValue is not blank, the text is added as a new item and selected. A blank value
        /// leaves the default selection.
        /// </summary>
        private void FillNoteCombo(OptionList optList, DropDownList dropDownList, string textValue)
        {
            MaxData.BindOptionList(dropDownList, optList);

            ListItem item = dropDownList.Items.FindByValue(textValue);
            if (item != null)
            {
                dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
            }
            else
            {
                if (textValue.Trim() != "")
                {
                    dropDownList.Items.Add(textValue);
                    item = dropDownList.Items.FindByText(textValue);
                    dropDownList.SelectedIndex = dropDownList.Items.IndexOf(item);
                }
            }

        }

        /// <summary>
        /// Changing the type filter redraws the list.
        /// </summary>
        private void notesGrid_FilterChange(object sender, string filterID)
        {
            //to force tabctrl to refresh ticket no (for CS Case toolbar "Add/Save/Cancel" to be consistent)
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Moves the grid to the requested page and redraws it.
        /// </summary>
        private void notesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
        {
            ((DataGrid)notesGrid).CurrentPageIndex = e.NewPageIndex;
            RefreshContent();
        }

        /// <summary>
        /// Second of the minute at which the edit form was shown, kept in ViewState; it reads as 0
        /// when unset.
        /// </summary>
        private int hidSeconds
        {
            get
            {
                if ( this.ViewState["hidSecond"] == null ) 
                    return 0;
                return (int)this.ViewState["hidSecond"];
            }
            set
            {
                this.ViewState["hidSecond"] = value;
            }
        }

        /// <summary>
        /// Wires the arrow image buttons to a manager whose key list lives in ViewState, with
        /// images taken from the application's images folder.
        /// </summary>
        private void InitButtonManager()
        {
            ButtonManager = new ArrowButtonManager(ViewState, PreviousNoteButton, NextNoteButton);
            ButtonManager.SetImagePath(Request.ApplicationPath + "/images/");
        }

        /// <summary>
        /// The manager is rebuilt here because this click is handled before any refresh has created
        /// it. The note before SelectedKey in the stored list then opens in edit mode.
        /// </summary>
        private void PreviousNoteButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            InitButtonManager();
            SelectedKey = ButtonManager.GetPreviousKey(SelectedKey);
            TabDialog.Mode = MaxTabbedDialogMode.Edit;

            //to force tabctrl to refresh ticket no (for CS Case toolbar "Add/Save/Cancel" to be consistent)
            OnContentUpdate();
            RefreshContent();
        }

        /// <summary>
        /// Same as the previous-note handler, but steps to the note after SelectedKey.
        /// </summary>
        private void NextNoteButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            InitButtonManager();
            SelectedKey = ButtonManager.GetNextKey(SelectedKey);
            TabDialog.Mode = MaxTabbedDialogMode.Edit;

            //to force tabctrl to refresh ticket no (for CS Case toolbar "Add/Save/Cancel" to be consistent)
            OnContentUpdate();
            RefreshContent();
        }
    }
}
