/*
 * Lets a signed-in user edit one group of mobile sync options. The "setting" and "option" query
 * values pick the group: note types and categories, document categories or user-defined fields for
 * contacts, opportunities or cases, or the document types, size limit and age limit. On every
 * request Page_Load builds the data-access objects from the session and reloads the user's stored
 * sync setting, but it fills the controls only on the first request, through PreparePage and its
 * Populate helpers. On postback, btnOk_Click branches on the same query values, rewrites the
 * matching part of the freshly loaded setting from the controls, saves it and redirects to the
 * options list. The UDF list can be switched between all fields and only the checked ones, and
 * every caption comes from the session string manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using Valraria.Data;

namespace Valraria.Wireless.Content.MaxMobile
{
	/// <summary>
	/// One page class serves every option screen. The setting/option pair chooses which controls
	/// PreparePage shows and fills, and the same pair must choose the matching branch again in
	/// btnOk_Click. A new option therefore needs a case in both methods, with the same control
	/// names.
	/// </summary>
	public class EditSyncOptions : System.Web.UI.MobileControls.MobilePage
	{

		/// <summary>
		/// Control fields from the page markup. The code reaches most inner controls, such as
		/// chkItemList, rblSize, txtSize, txtTime and ddlUnit, by FindControl on a panel's Content
		/// rather than through fields, so their IDs in the markup must match these strings exactly.
		/// </summary>
		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;
		protected System.Web.UI.MobileControls.Panel EditSyncOptionsPanel;
		protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific4;
		protected System.Web.UI.MobileControls.Panel ButtonPanel;
		protected System.Web.UI.MobileControls.Form EditSyncOptionsForm;

        #region Properties
        /// <summary>
        /// Data-access helpers that Page_Load builds on each request from the session's address
        /// book master and the login string. They live for one request only and are rebuilt before
        /// any handler runs, so handlers can use them freely.
        /// </summary>
        private AddressBookMaster abMaster;
        private UdfAccess udfAccess;
        private OptionAccess optionAccess;
        private DetailFieldAccess dfAccess;
        private User CurrentUser;
        private UserAccess pUserAccess;
        /// <summary>
        /// Reads and saves the per-user mobile sync setting, and answers whether a schedule record
        /// exists for a data kind under a parent name. CheckNotesSync and CheckDocSync use that
        /// answer to decide whether OK is offered.
        /// </summary>
        private MECISyncScheduleAccess syncScheduleAccess;
        /// <summary>
        /// The user's sync setting, reloaded on each request in Page_Load. btnOk_Click edits this
        /// copy in place and saves the whole object, so parts that the current option does not
        /// touch are written back exactly as they were read.
        /// </summary>
        private MobileSyncSetting maxMobileSyncSetting;
        private FavoriteListAccess oFavoriteListAccess;
        /// <summary>
        /// Set from session state in SetInterfaceStrings. Every later GetString call, including the
        /// ones in PreparePage and in the button handlers, depends on it, so SetInterfaceStrings
        /// must run first in Page_Load.
        /// </summary>
        private RenvaZa.StrResourceMgr m_StrMgr;

        /// <summary>
        /// Raw query values, compared with case-sensitive literals throughout. A pair that matches
        /// no branch leaves the page empty, and OK then neither saves nor redirects.
        /// </summary>
        private string setting;
        private string option;
        #endregion

        #region Set UI Strings

        private void SetInterfaceStrings()
        {
            // Captions are set here on every request, including postbacks, so the OK and Cancel
            // texts never depend on view state.
            m_StrMgr = (RenvaZa.StrResourceMgr)Session["StringResourceMgr"];
            ((Command)ButtonPanel.Content.FindControl("btnOk")).Text = 
                m_StrMgr.GetString(
                    -1,
                    "GEN_MAXMOBILE_SYNC_OK");
            ((Command)ButtonPanel.Content.FindControl("btnCancel")).Text =
                m_StrMgr.GetString(
                    -1,
                    "GEN_MAXMOBILE_SYNC_CANCEL");
            // Runs data binding for the whole page after the captions are set.
            DataBind();
        }
        #endregion

        /// <summary>
		/// Load event. Initialize the fields.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // session management
            SessionManagement.CheckAccess(this);
            // set the UI strings
            SetInterfaceStrings();
            // set the back links
            BackLinkManagement.Clear(this, "blMaxMobileSyncSettingsPage");
            BackLinkManagement.Set(this, "blMaxMobileSyncEditSettingsPage");
            // get the login time
            string pLoginString = SessionManagement.LoginString(this);
            // open the AddressBookMaster from SessionSatte
            abMaster = SessionManagement.ABMaster(this);
            // create an UdfAccess object
            udfAccess = abMaster.CreateUdfAccess(pLoginString);
            // create an OptionAccess object
            optionAccess = abMaster.CreateOptionAccess(pLoginString);
            // create a DetailFieldAccess object
            dfAccess = abMaster.CreateDetailFieldAccess(pLoginString);
            // create a CurrentUser object
            CurrentUser = SessionManagement.CurrentUser(this);
            // create a UserAccess object
            pUserAccess = abMaster.CreateUserAccess(pLoginString);
            // create an oFavoriteListAccess object
            oFavoriteListAccess = abMaster.CreateFavoriteListAccess(pLoginString);
            // create a syncScheduleAccess object
            syncScheduleAccess = abMaster.CreateMECISyncScheduleAccess(pLoginString);
            // read the ValrariaMobile setting accoridng to the user Id
            maxMobileSyncSetting = syncScheduleAccess.ReadMobileSyncSetting(CurrentUser.UserId.Value, false);

            // Read on every request, not only the first, because btnOk_Click, btnCancel_Click and
            // ShowAllItems branch on these fields during postbacks.
            setting = Request["setting"].ToString();
            option = Request["option"].ToString();

            // if it's not a postback
            if(!this.IsPostBack)
                PreparePage();                      
		}

        // Main function populating the control
        private void PreparePage()
        {
            // Outer branches match the setting value and inner branches match the option. The note
            // screens pass PopulateNoteType table number 1 for ABook, 3 for Opp and 2 for CSCase,
            // along with the category type key used by RetrieveCategoryList.
            if(setting == "ABook")
            {
                if(option == "Note")
                {
                    // The check runs before the list is filled. When notes sync is off for this
                    // parent, the warning appears and OK is hidden, yet the list is still filled
                    // so the current choices stay visible.
                    CheckNotesSync("Contacts 2");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text = 
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECTE_NOTE_TYPE");
                    // The stored note types are one comma-separated string written by btnOk_Click.
                    // The stored categories are a separate list matched by key.
                    PopulateNoteType(maxMobileSyncSetting.AbEntryNoteType.Value, 1, "ABNOTE", maxMobileSyncSetting.AbEntryNoteCategoryList);
                }
                else if(option == "Doc")
                {
                    // Same pattern as notes: if document sync is off for "Contacts 2", the warning
                    // appears and OK is hidden before the categories are listed.
                    CheckDocSync("Contacts 2");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECTE_DOC_CATEGORY");
                    // All document categories come from RetrieveCategoryList("ABDOC"). Only those
                    // whose key appears in the stored list start checked.
                    PopulateDocCategory("ABDOC", maxMobileSyncSetting.AbEntryDocCategoryList);
                }
                else if(option == "UDF")
                {
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECT_UDF");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblUDFNote")).Visible = true;
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblUDFNote")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_UDF_NOTE");
                    ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Visible = true;
                    ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_UDF_SHOW_SELECTED");
                    // UDF screens also show a note label and a toggle button whose caption starts
                    // as the "show selected" string. btnShowUDF_Click reads that caption to learn
                    // which view is on screen.
                    PopulateUDF("AB", maxMobileSyncSetting.AbEntryUDFList);
                }
            }
            else if(setting == "Opp")
            {
                if(option == "Note")
                {
                    // Opportunities use the same flow as contacts, with parent name
                    // "Opportunities", table number 3 and the OPPNOTE categories.
                    CheckNotesSync("Opportunities");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECTE_NOTE_TYPE");
                    PopulateNoteType(maxMobileSyncSetting.OppNoteType.Value, 3, "OPPNOTE", maxMobileSyncSetting.OppNoteCategoryList);
                }
                else if(option == "Doc")
                {
                    CheckDocSync("Opportunities");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECTE_DOC_CATEGORY");
                    PopulateDocCategory("OPPDOC", maxMobileSyncSetting.OppDocCategoryList);
                }
                else if(option == "UDF")
                {
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECT_UDF");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblUDFNote")).Visible = true;
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblUDFNote")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_UDF_NOTE");
                    ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Visible = true;
                    ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_UDF_SHOW_SELECTED");
                    PopulateUDF("OPP", maxMobileSyncSetting.OppUDFList);
                }
            }
            else if(setting == "CSCase")
            {
                if(option == "Note")
                {
                    // Cases use parent name "Cases", table number 2 and the CSNOTE categories.
                    CheckNotesSync("Cases");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECTE_NOTE_TYPE");
                    PopulateNoteType(maxMobileSyncSetting.CSCaseNoteType.Value, 2, "CSNOTE", maxMobileSyncSetting.CSCaseNoteCategoryList);
                }
                else if(option == "Doc")
                {
                    CheckDocSync("Cases");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECTE_DOC_CATEGORY");
                    PopulateDocCategory("CSDOC", maxMobileSyncSetting.CSCaseDocCategoryList);
                }
                else if(option == "UDF")
                {
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECT_UDF");
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblUDFNote")).Visible = true;
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblUDFNote")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_UDF_NOTE");
                    ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Visible = true;
                    ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_UDF_SHOW_SELECTED");
                    PopulateUDF("CS", maxMobileSyncSetting.CSCaseUDFList);
                }
            }
            else if(setting == "Doc")
            {
                // The document screens make no schedule-record check, so OK always stays visible
                // for type, size and age.
                if(option == "Type")
                {
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SELECT_DOC_TYPE");
                    PopulateDocType();
                }
                else if(option == "Size")
                {
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SPECIFY_DOC_SIZE");
                    PopulateDocSize();
                }
                else if(option == "Age")
                {
                    ((Label)EditSyncOptionsPanel.Content.FindControl("lblSyncOption")).Text =
                        m_StrMgr.GetString(
                            -1,
                            "GEN_MAXMOBILE_SYNC_SPECIFY_DOC_AGE");
                    PopulateDocAge();
                }
            }
        }

        // check whether the notes are syncronized
        private void CheckNotesSync(string parent)
        {
            // Asks whether a "Notes" schedule record exists for this user under the given parent
            // name, for example "Contacts 2". If none exists, the warning shows and OK is hidden,
            // so these choices cannot be saved.
            if(!syncScheduleAccess.RecordExists(CurrentUser.UserId.Value, "Notes", parent))
            {
                ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Visible = true;
                ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Text =
                    m_StrMgr.GetString(
                        -1,
                        "MSG_MAXMOBILE_SYNC_NOTES_SYNC_OFF");
                ((Command)ButtonPanel.Content.FindControl("btnOk")).Visible = false;
            }
        }

        // populate Note Types
        private void PopulateNoteType(string selectedNoteTypeString, int tableNumber, string type, 
            UdfSetupTableItemList selectedNoteCategoryList)
        {
            // The stored string carries a trailing comma, so "11," splits into "11" and an empty
            // token. The empty token matches no list value unless some value is itself empty.
            string[] selectedNoteTypeList = selectedNoteTypeString.Split(",".ToCharArray());
            // A new Note supplies the option list id, field name and value that select the
            // note-type options for the given table number.
            Note oNote = new Note();
            OptionList oOptionList = optionAccess.ReadList(oNote.Type.OptionListId, oNote.Type.FieldName, oNote.Type.Value.ToString(), tableNumber);
            // Adds an "Other" entry with field value "11" to the options read. Because "11" is
            // shorter than ten characters, btnOk_Click saves it into the note-type string and not
            // into the category list.
            oOptionList.Add(new Option(oNote.Type.OptionListId, "Other", "11"));
            UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList(type);
            // Keying a SortedList by display text merges note types and categories into one list
            // ordered by text. The "Manual - " prefix marks categories. SortedList.Add throws
            // ArgumentException when two entries share a display text.
            SortedList sortedList = new SortedList();
            foreach(Option option in oOptionList)
                sortedList.Add(option.DisplayValue, option.FieldValue);
            foreach(UdfSetupTableItem item in oUdfSetupTableItemList)
                sortedList.Add("Manual - " + item.Name.Value, item.Key);
            // Each sorted entry adds exactly one list item, so j stays equal to the index of the
            // item just added and Items[j] is that item.
            int j = 0;
            foreach(DictionaryEntry de in sortedList)
            {
                ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items.Add(new MobileListItem(de.Key.ToString(), de.Value.ToString()));
                // An item is checked if its value appears in the stored note-type string or equals
                // the key of a stored category. Example: stored "11," checks "Other".
                foreach(string str in selectedNoteTypeList)
                {
                    if(str == de.Value.ToString())
                        ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items[j].Selected = true;
                }
                foreach(UdfSetupTableItem udfSetupTableItem in selectedNoteCategoryList)
                {
                    if(udfSetupTableItem.Key == de.Value.ToString())
                        ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items[j].Selected = true;
                }
                j++;
            }
        }

        // check whether the documents are syncronized
        private void CheckDocSync(string parent)
        {
            // Same check as CheckNotesSync, but for a "Documents" schedule record and with the
            // document-sync-off warning.
            if(!syncScheduleAccess.RecordExists(CurrentUser.UserId.Value, "Documents", parent))
            {
                ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Visible = true;
                ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Text =
                    m_StrMgr.GetString(
                        -1,
                        "MSG_MAXMOBILE_SYNC_DOC_SYNC_OFF");
                ((Command)ButtonPanel.Content.FindControl("btnOk")).Visible = false;
            }
        }

        // populate document categories
        private void PopulateDocCategory(string type, UdfSetupTableItemList selectedDocCategoryList)
        {
            // i follows the index of each added item, as j does in PopulateNoteType. Categories
            // keep the order they are read in and are not sorted. The list is not cleared first,
            // because this runs only on the first request.
            int i = 0;
            UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList(type);
            foreach(UdfSetupTableItem item1 in oUdfSetupTableItemList)
            {                
                ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items.Add(new MobileListItem(item1.Name.Value, item1.Key));
                foreach(UdfSetupTableItem item2 in selectedDocCategoryList)
                {
                    if(item1.Key == item2.Key)
                        ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items[i].Selected = true;
                }
                i++;
            }
        }

        // populate user defined fields
        private void PopulateUDF(string type, UdfSetupList selectedUdfList)
        {
            // For a type other than AB, OPP or CS the option list stays empty, so the list below
            // is cleared and left empty.
            OptionList oOptionList = new OptionList();
            SortedList sortedList = new SortedList();
            if(type.ToUpper() == "AB")
            {
                oOptionList = optionAccess.ReadUdfNames(new AbEntry().Key);
            }
            else if(type.ToUpper() == "OPP")
            {
                oOptionList = optionAccess.ReadUdfNames(new Opportunity().Key);
            }
            else if(type.ToUpper() == "CS")
            {
                oOptionList = optionAccess.ReadUdfNames(new CSCase().Key);
            }
            // UDF names map to type ids, ordered by name. A duplicate name throws from
            // SortedList.Add.
            foreach(Option option in oOptionList)
                sortedList.Add(option.DisplayValue, option.FieldValue);
            // clear all items first
            ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items.Clear();
            foreach(DictionaryEntry de in sortedList)
            {
                string udfName = de.Key.ToString();
                string udfTypeId = de.Value.ToString();
                // For each type id, the setup rows are read with a TYPEID equality search. Only
                // the first row is used, and a name with no setup row gets no list item.
                string criteria = MxSearchString.MakeEQ("TYPEID", udfTypeId);
                UdfSetupList oUdfSetupList = new UdfSetupList();
                if(type.ToUpper() == "AB")
                {
                    oUdfSetupList = udfAccess.ReadAbEntryUdfSetupList(criteria);
                }
                else if(type.ToUpper() == "OPP")
                {
                    oUdfSetupList = udfAccess.ReadOpportunityUdfSetupList(criteria);
                }
                else if(type.ToUpper() == "CS")
                {
                    oUdfSetupList = udfAccess.ReadCSCaseUdfSetupList(criteria);
                }
                if(oUdfSetupList.Count > 0)
                {
                    UdfSetup udfSetup = (UdfSetup)oUdfSetupList[0];
                    // Fields that ShowUDF rejects and these three type ids are never offered.
                    if(ShowUDF(udfSetup) && udfTypeId != "59900" && udfTypeId != "57997" && udfTypeId != "57998")
                    {
                        string udfKey = udfSetup.Key;
                        MobileListItem oMobileListItem = new MobileListItem(udfName, udfTypeId);
                        // The list item's value is the type id, but selection is matched by the
                        // setup Key. btnOk_Click and ShowAllItems map a checked type id back to
                        // its setup with the same TYPEID search.
                        foreach(UdfSetup udf in selectedUdfList)
                        {
                            if(udfKey == udf.Key)
                            {
                                oMobileListItem.Selected = true;
                                break;
                            }
                        }
                        ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList")).Items.Add(oMobileListItem);
                    }
                }
            }
        }

        // shows the user defined fields
        private bool ShowUDF(UdfSetup udf)
        {
            // The comparison is on the exact runtime type, so a subclass of either setup type
            // skips both branches and is shown. Encrypted alphanumeric fields are hidden, and so
            // are date fields that are in the hotlist or recur annually. Every other field returns
            // true.
            if(udf.GetType().Equals(typeof(UdfSetupAlphanumeric)))
            {
                if(((UdfSetupAlphanumeric)udf).Encrypted.Value == true)
                {
                    return false;
                }
            }
            else if(udf.GetType().Equals(typeof(UdfSetupDate)))
            {
                if(((UdfSetupDate)udf).IncludeInHotlist.Value == true 
                    || ((UdfSetupDate)udf).AnnuallyRecurringEvent.Value == true)
                {
                    return false;
                }
            }
            return true;
        }

        // populate document types
        private void PopulateDocType()
        {
            // The eight type strings are both text and value. A stored entry selects an item only
            // if it equals one of them exactly, case included.
            SelectionList sl = (SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList");
            sl.Items.Add(new MobileListItem("BMP", "BMP"));
            sl.Items.Add(new MobileListItem("DOC", "DOC"));
            sl.Items.Add(new MobileListItem("HTM/HTML", "HTM/HTML"));
            sl.Items.Add(new MobileListItem("JPG", "JPG"));
            sl.Items.Add(new MobileListItem("PDF", "PDF"));
            sl.Items.Add(new MobileListItem("PPT", "PPT"));
            sl.Items.Add(new MobileListItem("TXT", "TXT"));
            sl.Items.Add(new MobileListItem("XLS", "XLS"));

            string[] arrayDocType;
            // btnOk_Click writes this string with a trailing comma. Example: "PDF,TXT," checks PDF
            // and TXT, and the empty last token matches nothing.
            arrayDocType = maxMobileSyncSetting.DocType.Value.Split(",".ToCharArray());
            foreach(string s in arrayDocType)
            {
                foreach(MobileListItem item in sl.Items)
                {
                    if(item.Value == s)
                    {
                        item.Selected = true;
                    }
                }
            }
        }

        // populate the documents size
        private void PopulateDocSize()
        {
            ((SelectionList)EditSyncOptionsPanel.Content.FindControl("rblSize")).Visible = true;
            ((SelectionList)EditSyncOptionsPanel.Content.FindControl("rblSize")).Items.Add(new 
                MobileListItem(
                    m_StrMgr.GetString(
                        -1,
                        "GEN_MAXMOBILE_SYNC_DOC_IGNORE_SIZE"), 
                    "0"));
            ((SelectionList)EditSyncOptionsPanel.Content.FindControl("rblSize")).Items.Add(new 
                MobileListItem(
                    m_StrMgr.GetString(
                        -1,
                        "GEN_MAXMOBILE_SYNC_DOC_SIZE_AT_MOST"), 
                    "1"));
            // Item 0, value "0", means ignore size, and item 1, value "1", means at most the given
            // size. btnOk_Click looks only at whether Items[0] is selected.
            if(maxMobileSyncSetting.IgnoreDocSize.Value == true)
            {
                ((SelectionList)EditSyncOptionsPanel.Content.FindControl("rblSize")).Items[0].Selected = true;
            }
            else
            {
                ((SelectionList)EditSyncOptionsPanel.Content.FindControl("rblSize")).Items[1].Selected = true;
            }
            // The stored byte count is shown in KB, rounded to two decimals. For example, 5120
            // bytes shows as 5. btnOk_Click reverses this by multiplying by 1024.
            double docSizeKB = maxMobileSyncSetting.DocSizeBytes.Value / 1024;
            docSizeKB = Math.Round(docSizeKB, 2);
            ((TextBox)EditSyncOptionsPanel.Content.FindControl("txtSize")).Visible = true;
            ((TextBox)EditSyncOptionsPanel.Content.FindControl("txtSize")).Text = docSizeKB.ToString();
            ((Label)EditSyncOptionsPanel.Content.FindControl("lblUnit")).Visible = true;
            ((Label)EditSyncOptionsPanel.Content.FindControl("lblUnit")).Text =
                m_StrMgr.GetString(
                    -1,
                    "GEN_MAXMOBILE_SYNC_DOC_SIZE_KB");
        }

        // populate documents age
        private void PopulateDocAge()
        {
            ((Label)EditSyncOptionsPanel.Content.FindControl("lblDoNotSync")).Visible = true;
            ((Label)EditSyncOptionsPanel.Content.FindControl("lblDoNotSync")).Text =
                m_StrMgr.GetString(
                    -1,
                    "GEN_MAXMOBILE_SYNC_DOC_DO_NOT_SYNC");
            // Age is edited as a count plus a unit. PopulateTime fills the unit list and sets both
            // controls from the stored minutes.
            TextBox txtTime = (TextBox)EditSyncOptionsPanel.Content.FindControl("txtTime");
            SelectionList ddlUnit = (SelectionList)EditSyncOptionsPanel.Content.FindControl("ddlUnit");
            txtTime.Visible = true;
            ddlUnit.Visible = true;
            PopulateTime(maxMobileSyncSetting.DocAgeMinutes.Value, txtTime, ddlUnit);
        }

        // Retrieve Category list according to the note type
        private UdfSetupTableItemList RetrieveCategoryList(string type)
        {
            // The type is compared upper-cased, so the match ignores case. Each read result is
            // cast to UdfSetupTable. For an unmatched type, the Items of a newly constructed table
            // are returned.
            UdfSetupTable oUdfSetupTable = new UdfSetupTable();
            if(type.ToUpper() == "ABNOTE")
            {
                oUdfSetupTable = (UdfSetupTable)dfAccess.ReadAbEntryNoteCategoryUdfSetup();
            }
            else if(type.ToUpper() == "OPPNOTE")
            {
                oUdfSetupTable = (UdfSetupTable)dfAccess.ReadOpportunityNoteCategoryUdfSetup();
            }
            else if(type.ToUpper() == "CSNOTE")
            {
                oUdfSetupTable = (UdfSetupTable)dfAccess.ReadCSCaseNoteCategoryUdfSetup();
            }
            else if(type.ToUpper() == "ABDOC")
            {
                oUdfSetupTable = (UdfSetupTable)dfAccess.ReadAbEntryDocumentCategoryUdfSetup();
            }
            else if(type.ToUpper() == "OPPDOC")
            {
                oUdfSetupTable = (UdfSetupTable)dfAccess.ReadOpportunityDocumentCategoryUdfSetup();
            }
            else if(type.ToUpper() == "CSDOC")
            {
                oUdfSetupTable = (UdfSetupTable)dfAccess.ReadCSCaseDocumentCategoryUdfSetup();
            }

            return oUdfSetupTable.Items;
        }

        // populate the time - age of documents
        private void PopulateTime(int time, TextBox txtTime, SelectionList ddlUnit)
        {
            // Units are added in the order days, weeks, months. Indexes 0, 1 and 2 must match the
            // branches in ConvertTime.
            ddlUnit.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "MNU_MAXMOBILE_SYNC_DAYS"), "Day(s)"));
            ddlUnit.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "MNU_MAXMOBILE_SYNC_WEEKS"), "Week(s)"));
            ddlUnit.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "MNU_MAXMOBILE_SYNC_MONTHS"), "Month(s)"));
            // Minutes are tried as whole 30-day months (43200), then 7-day weeks (10080), then
            // days (1440), so the largest whole unit wins. Example: 20160 % 43200 = 20160, but
            // 20160 % 10080 = 0, so the page shows 2 with Week(s). A value of 0 shows as 0 months.
            int monthRemainder = time % 43200;
            if(monthRemainder == 0)
            {
                int month = time / 43200;
                txtTime.Text = month.ToString();
                ddlUnit.SelectedIndex = 2;
            }
            else
            {
                int weekRemainder = time % 10080;
                if(weekRemainder == 0)
                {
                    int week = time / 10080;
                    txtTime.Text = week.ToString();
                    ddlUnit.SelectedIndex = 1;
                }
                else
                {
                    // A value that is not a whole number of days, such as 2000 minutes, sets
                    // neither the text nor the unit here.
                    int dayRemainder = time % 1440;
                    if(dayRemainder == 0)
                    {
                        int day = time / 1440;
                        txtTime.Text = day.ToString();
                        ddlUnit.SelectedIndex = 0;
                    }
                }
            }
        }

        // convert Time
        private int ConvertTime(string time, int selectedIndex)
        {
            // The inverse of PopulateTime, using the same unit lengths. Example: "3" with index 1
            // gives 3 * 7 * 24 * 60 = 30240 minutes. Any other index returns 0.
            int Ret = 0;
            if(selectedIndex == 0)
            {
                Ret = Convert.ToInt32(time) * 24 * 60;
            }
            else if(selectedIndex == 1)
            {
                Ret = Convert.ToInt32(time) * 7 * 24 * 60;
            }
            else if(selectedIndex == 2)
            {
                Ret = Convert.ToInt32(time) * 30 * 24 * 60;
            }
            return Ret;
        }

        // called when btnShowUDF_Click event is raised
        protected void btnShowUDF_Click(object sender, System.EventArgs e)
        {
            ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Visible = false;
            // Hides any warning left by an earlier OK, then infers the current view from the
            // localized caption. The "show selected" caption means the full list is on screen, so
            // the list shrinks to the checked items and the caption flips to "show all", and the
            // reverse for the other caption.
            if(((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text ==
                m_StrMgr.GetString(
                    -1,
                    "GEN_MAXMOBILE_SYNC_UDF_SHOW_SELECTED"))
            {
                ShowSelectedItems();
                ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                    m_StrMgr.GetString(
                        -1,
                        "GEN_MAXMOBILE_SYNC_UDF_SHOW_ALL");
            }
            else
            {
                ShowAllItems();
                ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                    m_StrMgr.GetString(
                        -1,
                        "GEN_MAXMOBILE_SYNC_UDF_SHOW_SELECTED");
            }
        }

        // called when btnOk_Click event is raised
        protected void btnOk_Click(object sender, System.EventArgs e)
        {
            // Each branch rebuilds only its own part of the setting from the controls, saves the
            // whole setting and redirects to SyncOptions.aspx with the same setting value. A
            // validation failure instead shows a warning and stays on the page.
            if(setting == "ABook")
            {
                if(option == "Note")
                {
                    // Both the type string and the category list are cleared before rebuilding, so
                    // unchecked entries drop out of the saved setting.
                    maxMobileSyncSetting.AbEntryNoteType.Value = "";
                    maxMobileSyncSetting.AbEntryNoteCategoryList.Clear();
                    UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList("ABNOTE");
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item1 in chkItemList.Items)
                    {
                        if(item1.Selected)
                        {
                            // Values shorter than ten characters are treated as note-type field
                            // values and appended with a comma, giving for example "11,". Longer
                            // values are looked up as category keys, and a key that is not in the
                            // current category list is dropped.
                            if(item1.Value.Length < 10)
                            {
                                maxMobileSyncSetting.AbEntryNoteType.Value += item1.Value + ",";
                            }
                            else
                            {
                                foreach(UdfSetupTableItem item2 in oUdfSetupTableItemList)
                                {
                                    if(item1.Value == item2.Key)
                                    {
                                        maxMobileSyncSetting.AbEntryNoteCategoryList.Add(item2);
                                    }
                                }
                            }
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "Doc")
                {
                    // The document category list is cleared and rebuilt from the checked keys that
                    // are found in the current ABDOC categories.
                    maxMobileSyncSetting.AbEntryDocCategoryList.Clear();
                    UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList("ABDOC");
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item1 in chkItemList.Items)
                    {
                        if(item1.Selected)
                        {
                            foreach(UdfSetupTableItem item2 in oUdfSetupTableItemList)
                            {
                                if(item1.Value == item2.Key)
                                {
                                    maxMobileSyncSetting.AbEntryDocCategoryList.Add(item2);
                                }
                            }
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "UDF")
                {
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    // More than eight checked fields shows a warning, narrows the list to the
                    // checked ones, sets the toggle caption to "show all" and saves nothing.
                    // Exactly eight is accepted.
                    if(CountSelectedItems() > 8)
                    {
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Visible = true;
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "MSG_MAXMOBILE_SYNC_UDF_TOO_MANY_SELECTED");
                        ShowSelectedItems();
                        ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "GEN_MAXMOBILE_SYNC_UDF_SHOW_ALL");
                    }
                    else
                    {
                        maxMobileSyncSetting.AbEntryUDFList.Clear();                         
                        foreach(MobileListItem item in chkItemList.Items)
                        {
                            if(item.Selected)
                            {
                                // Any exception while reading one field's setup, for example no
                                // row for that type id, skips only that field. The other checked
                                // fields are still saved.
                                try
                                {
                                    string criteria = MxSearchString.MakeEQ("TYPEID", item.Value);
                                    UdfSetupList oUdfSetupList = udfAccess.ReadAbEntryUdfSetupList(criteria);
                                    maxMobileSyncSetting.AbEntryUDFList.Add(oUdfSetupList[0]);
                                }
                                catch
                                { }
                            }
                        }
                        syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                        RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                    }
                }
            }
            else if(setting == "Opp")
            {
                // Mirrors the contacts note branch, but writes the opportunity note-type string
                // and category list using the OPPNOTE categories.
                if(option == "Note")
                {
                    maxMobileSyncSetting.OppNoteType.Value = "";
                    maxMobileSyncSetting.OppNoteCategoryList.Clear();
                    UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList("OPPNOTE");
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item1 in chkItemList.Items)
                    {
                        if(item1.Selected)
                        {
                            if(item1.Value.Length < 10)
                            {
                                maxMobileSyncSetting.OppNoteType.Value += item1.Value + ",";
                            }
                            else
                            {
                                foreach(UdfSetupTableItem item2 in oUdfSetupTableItemList)
                                {
                                    if(item1.Value == item2.Key)
                                    {
                                        maxMobileSyncSetting.OppNoteCategoryList.Add(item2);
                                    }
                                }
                            }
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "Doc")
                {
                    maxMobileSyncSetting.OppDocCategoryList.Clear();
                    UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList("OPPDOC");
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item1 in chkItemList.Items)
                    {
                        if(item1.Selected)
                        {
                            foreach(UdfSetupTableItem item2 in oUdfSetupTableItemList)
                            {
                                if(item1.Value == item2.Key)
                                {
                                    maxMobileSyncSetting.OppDocCategoryList.Add(item2);
                                }
                            }
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "UDF")
                {
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    // Same eight-field limit and same per-field skip on error as the contacts UDF
                    // branch, writing the opportunity UDF list.
                    if(CountSelectedItems() > 8)
                    {
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Visible = true;
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "MSG_MAXMOBILE_SYNC_UDF_TOO_MANY_SELECTED");
                        ShowSelectedItems();
                        ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "GEN_MAXMOBILE_SYNC_UDF_SHOW_ALL");
                    }
                    else
                    {
                        maxMobileSyncSetting.OppUDFList.Clear();                         
                        foreach(MobileListItem item in chkItemList.Items)
                        {
                            if(item.Selected)
                            {
                                try
                                {
                                    string criteria = MxSearchString.MakeEQ("TYPEID", item.Value);
                                    UdfSetupList oUdfSetupList = udfAccess.ReadOpportunityUdfSetupList(criteria);
                                    maxMobileSyncSetting.OppUDFList.Add(oUdfSetupList[0]);
                                }
                                catch
                                { }
                            }
                        }
                        syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                        RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                    }
                }
            }
            else if(setting == "CSCase")
            {
                // Mirrors the contacts note branch for cases, using the CSNOTE categories.
                if(option == "Note")
                {
                    maxMobileSyncSetting.CSCaseNoteType.Value = "";
                    maxMobileSyncSetting.CSCaseNoteCategoryList.Clear();
                    UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList("CSNOTE");
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item1 in chkItemList.Items)
                    {
                        if(item1.Selected)
                        {
                            if(item1.Value.Length < 10)
                            {
                                maxMobileSyncSetting.CSCaseNoteType.Value += item1.Value + ",";
                            }
                            else
                            {
                                foreach(UdfSetupTableItem item2 in oUdfSetupTableItemList)
                                {
                                    if(item1.Value == item2.Key)
                                    {
                                        maxMobileSyncSetting.CSCaseNoteCategoryList.Add(item2);
                                    }
                                }
                            }
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "Doc")
                {
                    maxMobileSyncSetting.CSCaseDocCategoryList.Clear();
                    UdfSetupTableItemList oUdfSetupTableItemList = RetrieveCategoryList("CSDOC");
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item1 in chkItemList.Items)
                    {
                        if(item1.Selected)
                        {
                            foreach(UdfSetupTableItem item2 in oUdfSetupTableItemList)
                            {
                                if(item1.Value == item2.Key)
                                {
                                    maxMobileSyncSetting.CSCaseDocCategoryList.Add(item2);
                                }
                            }
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "UDF")
                {
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    // Same eight-field limit for case UDFs. Setups are read through the case UDF
                    // reader.
                    if(CountSelectedItems() > 8)
                    {
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Visible = true;
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblTopWarningMessage")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "MSG_MAXMOBILE_SYNC_UDF_TOO_MANY_SELECTED");
                        ShowSelectedItems();
                        ((Command)EditSyncOptionsPanel.Content.FindControl("btnUDFShowAll")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "GEN_MAXMOBILE_SYNC_UDF_SHOW_ALL");
                    }
                    else
                    {
                        maxMobileSyncSetting.CSCaseUDFList.Clear();                         
                        foreach(MobileListItem item in chkItemList.Items)
                        {
                            if(item.Selected)
                            {
                                try
                                {
                                    string criteria = MxSearchString.MakeEQ("TYPEID", item.Value);
                                    UdfSetupList oUdfSetupList = udfAccess.ReadCSCaseUdfSetupList(criteria);
                                    maxMobileSyncSetting.CSCaseUDFList.Add(oUdfSetupList[0]);
                                }
                                catch
                                { }
                            }
                        }
                        syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                        RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                    }
                }
            }
            else if(setting == "Doc")
            {
                if(option == "Type")
                {
                    // Rebuilt from the checked types, each followed by a comma. PopulateDocType
                    // splits exactly this format.
                    maxMobileSyncSetting.DocType.Value = "";
                    SelectionList chkItemList = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList"));
                    foreach(MobileListItem item in chkItemList.Items)
                    {
                        if(item.Selected)
                        {
                            maxMobileSyncSetting.DocType.Value += item.Value + ",";
                        }
                    }
                    syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                    RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                }
                else if(option == "Size")
                {
                    // When ignore is chosen, only the flag changes. The stored byte size is kept,
                    // so switching back later shows the previous limit.
                    if(((SelectionList)EditSyncOptionsPanel.Content.FindControl("rblSize")).Items[0].Selected)
                    {
                        maxMobileSyncSetting.IgnoreDocSize.Value = true;
                        syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                        RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                    }
                    else
                    {
                        try
                        {
                            double docSizeKB = Convert.ToDouble(((TextBox)EditSyncOptionsPanel.Content.FindControl("txtSize")).Text);
                            // Accepts 0.01 to 1,000,000,000 KB. Example: 2.5 is saved as 2560
                            // bytes. A parse failure lands in the catch and shows the same
                            // warning.
                            if(docSizeKB < 0.01 || docSizeKB > 1000000000)
                            {
                                ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
                                ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Text =
                                    m_StrMgr.GetString(
                                        -1,
                                        "MSG_MAXMOBILE_SYNC_INVALID_DOC_SIZE");
                            }
                            else
                            {
                                maxMobileSyncSetting.IgnoreDocSize.Value = false;
                                maxMobileSyncSetting.DocSizeBytes.Value = docSizeKB * 1024;
                                syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                                RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
                            }
                        }
                        catch
                        {
                            ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
                            ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Text =
                                m_StrMgr.GetString(
                                    -1,
                                    "MSG_MAXMOBILE_SYNC_INVALID_DOC_SIZE");
                        }
                    }
                }
                else if(option == "Age")
                {
                    TextBox txtTime = ((TextBox)EditSyncOptionsPanel.Content.FindControl("txtTime"));
                    SelectionList ddlUnit = ((SelectionList)EditSyncOptionsPanel.Content.FindControl("ddlUnit"));
                    try
                    {
                        // The count must be from 1 to 99 before the unit is applied. The largest
                        // case, 99 months, is 99 * 43200 = 4,276,800 minutes. A non-numeric entry
                        // throws here and shows the invalid-time warning.
                        int i = Convert.ToInt32(txtTime.Text);                             
                        if(i < 1 || i > 99)
                        {
                            ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
                            ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Text =
                                m_StrMgr.GetString(
                                    -1,
                                    "MSG_MAXMOBILE_SYNC_INVALID_TIME");
                        }
                        else
                        {
                            // The selected unit index goes straight to ConvertTime, so the unit
                            // list order fixed in PopulateTime must not change.
                            maxMobileSyncSetting.DocAgeMinutes.Value = ConvertTime(txtTime.Text, ddlUnit.SelectedIndex);
                            syncScheduleAccess.SaveMobileSyncSetting(CurrentUser.UserId.Value, maxMobileSyncSetting);
                            RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);    
                        }
						
                    }
                    catch
                    {
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Visible = true;
                        ((Label)EditSyncOptionsPanel.Content.FindControl("lblWarningMessage")).Text =
                            m_StrMgr.GetString(
                                -1,
                                "MSG_MAXMOBILE_SYNC_INVALID_TIME");
                    }
                }
            }                                                       
        }

        // show selected items
        private void ShowSelectedItems()
        {
            // Checked items are copied into a temporary SelectionList, then the list is cleared
            // and refilled from it. Only checked items remain, in their original order, and they
            // stay checked.
            SelectionList tempList = new SelectionList();
            SelectionList items = (SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList");
            foreach(MobileListItem item in items.Items)
            {
                if(item.Selected)
                {
                    tempList.Items.Add(item);
                }
            }
            items.Items.Clear();
            foreach(MobileListItem item in tempList.Items)
            {
                if(item.Selected)
                {
                    item.Selected = true;
                    items.Items.Add(item);
                }
            }
        }

        // show all items
        private void ShowAllItems()
        {
            //Retrieve all the items iside the chkItemList collection
            //with their appropriate criteria
            UdfSetupList uslAll = new UdfSetupList();
            // Each checked type id is mapped back to its setup with a TYPEID search. PopulateUDF
            // then rebuilds the full list with those setups checked, so checks made in the
            // narrowed view carry over into the full view.
            SelectionList selectedUDFItemList = (SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList");
            foreach(MobileListItem mli in selectedUDFItemList.Items)
            {
                if(mli.Selected)
                {
                    string criteria = MxSearchString.MakeEQ("TYPEID", mli.Value);
                    UdfSetupList tempList = new UdfSetupList();
                    if(setting == "ABook")
                    {
                        tempList = udfAccess.ReadAbEntryUdfSetupList(criteria);
                    }
                    else if(setting == "Opp")
                    {
                        tempList = udfAccess.ReadOpportunityUdfSetupList(criteria);
                    }
                    else if(setting == "CSCase")
                    {
                        tempList = udfAccess.ReadCSCaseUdfSetupList(criteria);
                    }
                    uslAll.Add(tempList[0]);
                }
            }
            // A setting other than ABook, Opp or CSCase leaves the list as it is after the mapping
            // step.
            if(setting == "ABook")
            {
                //Clean then Populate the chkItemList collection
                PopulateUDF("AB", uslAll);
            }
            else if(setting == "Opp")
            {
                //Clean then Populate the chkItemList collection
                PopulateUDF("OPP", uslAll);
            }
            else if(setting == "CSCase")
            {
                //Clean then Populate the chkItemList collection
                PopulateUDF("CS", uslAll);
            }
        }

        // Count the number of selected items
        private int CountSelectedItems()
        {
            // Counts the checked items in whichever view is currently shown. btnOk_Click calls it
            // before ShowSelectedItems changes the list.
            int countSelected = 0;
            SelectionList items = (SelectionList)EditSyncOptionsPanel.Content.FindControl("chkItemList");
            foreach(MobileListItem item in items.Items)
            {
                if(item.Selected)
                {
                    countSelected++;
                }
            }
            return countSelected;
        }

        // called when btnCancel_Click event is raised
        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Leaves without saving anything. The target page receives the same setting value.
            RedirectToMobilePage("SyncOptions.aspx?setting=" + setting);
        }

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent is empty, so nothing is added here before base.OnInit raises the
		/// Init event.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
	}
}
