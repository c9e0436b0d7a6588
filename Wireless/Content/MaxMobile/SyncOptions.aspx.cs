/*
 * Shows a read-only summary of one user's mobile sync filters for the area named by the "setting"
 * query value: ABook, Opp, CSCase or Doc. Page_Load checks access and loads the session's string
 * resources. It then builds the option and sync-schedule access objects from the session's
 * AddressBookMaster and reads the user's MobileSyncSetting into fields. The display methods all
 * read those fields, so they must be set before DisplayTombstone runs. DisplayTombstone creates
 * the output assistant: a pending action redirects to EditSyncOptions.aspx, and otherwise titled
 * sections of indented rows are written into SyncOptionsPanel. OK goes back to SyncSettings.aspx
 * for the same setting.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Valraria.Data;
using Valraria.Wireless.DetailsOutput.SyncOptions;
using RenvaZa;
using Valraria.Wireless.DetailsOutput;

using System.Web.Profile;

namespace Valraria.Wireless.Content.MaxMobile
{
    /// <summary>
    /// Implements IRequiresSessionState because the string resource manager and the login details
    /// come from Session on every request.
    /// </summary>
    public class SyncOptions : System.Web.UI.MobileControls.MobilePage, IRequiresSessionState
    {
        /// <summary>
        /// Indent spaces.
        /// </summary>
        private const int indent = 5;

        /// <summary>
        /// Device specific settings for iPhone.
        /// </summary>
        protected System.Web.UI.MobileControls.DeviceSpecific iPhone;

        /// <summary>
        /// Device specific settings.
        /// </summary>
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific1;

        /// <summary>
        /// Panel holding the sync options.
        /// </summary>
        protected System.Web.UI.MobileControls.Panel SyncOptionsPanel;

        /// <summary>
        /// Device specific settings.
        /// </summary>
        protected System.Web.UI.MobileControls.DeviceSpecific DeviceSpecific2;

        /// <summary>
        /// Panel holding the buttons.
        /// </summary>
        protected System.Web.UI.MobileControls.Panel ButtonPanel;

        /// <summary>
        /// Sync options form.
        /// </summary>
        protected System.Web.UI.MobileControls.Form SyncOptionsForm;

        /// <summary>
        /// Gets Profile properties for the session
        /// </summary>
        protected new DefaultProfile Profile
        {
            get
            {
                // The explicit cast throws InvalidCastException if the context's profile is of any
                // other type.
                return (DefaultProfile)HttpContext.Current.Profile;
            }
        }

        /// <summary>
        /// Gets Application instance for the session
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                // Same pattern as Profile: the cast throws InvalidCastException if the running
                // application is not of that global class.
                return (ASP.global_asax)HttpContext.Current.ApplicationInstance;
            }
        }

        /// <summary>
        /// current action in script
        /// </summary>
        private string CurrentAction = "-none-";

        /// <summary>
        /// AddressBook Master
        /// </summary>
        private AddressBookMaster abMaster;

        /// <summary>
        /// Option Access Object
        /// </summary>
        private OptionAccess optionAccess;

        /// <summary>
        /// User Object
        /// </summary>
        private User CurrentUser;

        /// <summary>
        /// Sync Schedule
        /// </summary>
        private MECISyncScheduleAccess syncScheduleAccess;

        /// <summary>
        /// Contains mobile sync setting.
        /// </summary>
        private MobileSyncSetting maxMobileSyncSetting;

        /// <summary>
        /// Contains Resource Strings of interface
        /// </summary>
        StrResourceMgr m_StrMgr;

        /// <summary>
        /// Contains Assistant Sync Options
        /// </summary>
        SyncOptionsOutputAssistant syncOptionsDetail;

        /// <summary>
        /// Contains title.
        /// </summary>
        private string title;

        /// <summary>
        /// Contains setting.
        /// </summary>
        private string setting;

        /// <summary>
        /// Sets interface strings.
        /// </summary>
        private void SetInterfaceStrings()
        {
            // Every display method uses m_StrMgr, so this runs before any output. A missing
            // session entry leaves it null, and the next line then throws NullReferenceException.
            m_StrMgr = (StrResourceMgr)this.Session["StringResourceMgr"];

            ((Command)ButtonPanel.Content.FindControl("btnOk")).Text = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OK");

            // Binds data expressions after the button text is set, so the localized text is in
            // place when the page renders.
            this.DataBind();
        }

        /// <summary>
        /// Occurs before the server control loaded.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Access is checked before any session data is read or any output is built.
            SessionManagement.CheckAccess(this);
            SetInterfaceStrings();
            BackLinkManagement.Set(this, "blMaxMobileSyncOptionsPage");
            string LoginStr = SessionManagement.LoginString(this);
            abMaster = SessionManagement.ABMaster(this);
            optionAccess = abMaster.CreateOptionAccess(LoginStr);
            CurrentUser = SessionManagement.CurrentUser(this);
            syncScheduleAccess = abMaster.CreateMECISyncScheduleAccess(LoginStr);
            // The user's MobileSyncSetting is read once per request and shared through a field by
            // all display methods below.
            maxMobileSyncSetting = syncScheduleAccess.ReadMobileSyncSetting(CurrentUser.UserId.Value, false);

            // setting selects both the title and which lists are shown. A request without it makes
            // ToString throw, and any value outside the four known ones renders no option
            // sections.
            setting = this.Request["setting"].ToString();
            // Runs last because it needs setting, m_StrMgr and maxMobileSyncSetting to be set.
            DisplayTombstone();
        }

        /// <summary>
        /// Manages the actions.
        /// </summary>
        /// <returns>True if there is an action specified, else false.</returns>
        private bool ManageActions()
        {
            // The assignment stores the assistant's action in CurrentAction, and "-none-" means
            // nothing was chosen, so the page is drawn normally.
            if ((CurrentAction = syncOptionsDetail.GetAction(this)) == "-none-")
            {
                return false;
            }

            // Each known action clears the edit page's back link and redirects with a matching
            // option: NoteType→Note, DocCategory→Doc, UDF→UDF, DocType→Type, DocSize→Size,
            // DocAge→Age.
            switch (CurrentAction)
            {
                case "NoteType":
                    BackLinkManagement.Clear(this, "blMaxMobileSyncEditOptionsPage");
                    RedirectToMobilePage("EditSyncOptions.aspx?setting=" + setting + "&option=Note");
                    break;
                case "DocCategory":
                    BackLinkManagement.Clear(this, "blMaxMobileSyncEditOptionsPage");
                    RedirectToMobilePage("EditSyncOptions.aspx?setting=" + setting + "&option=Doc");
                    break;
                case "UDF":
                    BackLinkManagement.Clear(this, "blMaxMobileSyncEditOptionsPage");
                    RedirectToMobilePage("EditSyncOptions.aspx?setting=" + setting + "&option=UDF");
                    break;
                case "DocType":
                    BackLinkManagement.Clear(this, "blMaxMobileSyncEditOptionsPage");
                    RedirectToMobilePage("EditSyncOptions.aspx?setting=" + setting + "&option=Type");
                    break;
                case "DocSize":
                    BackLinkManagement.Clear(this, "blMaxMobileSyncEditOptionsPage");
                    RedirectToMobilePage("EditSyncOptions.aspx?setting=" + setting + "&option=Size");
                    break;
                case "DocAge":
                    BackLinkManagement.Clear(this, "blMaxMobileSyncEditOptionsPage");
                    RedirectToMobilePage("EditSyncOptions.aspx?setting=" + setting + "&option=Age");
                    break;
                default:
                    break;
            }

            // Returns true even for an action string that no case matches, so DisplayTombstone
            // then renders nothing.
            return true;
        }

        /// <summary>
        /// Display template by using assistant classes
        /// </summary>
        private void DisplayTombstone()
        {
            // Create the output assistant.
            syncOptionsDetail = new SyncOptionsOutputAssistant(SyncOptionsPanel, setting, true, m_StrMgr);

            // Actions and options are drawn only when no action was handled, which avoids building
            // output for a page that is redirecting.
            if (!ManageActions())
            {
                syncOptionsDetail.DisplayActions();
                DisplaySyncOptions();
            }
        }

        /// <summary>
        /// Displays the view actions and combos.
        /// </summary>
        private void DisplayViewActionsCombos()
        {
        }

        /// <summary>
        /// Displays sync options.
        /// </summary>
        private void DisplaySyncOptions()
        {
            // The three record areas share one layout (note types, document categories, UDFs),
            // while Doc uses a separate layout for type, size and age.
            if (setting == "ABook")
            {
                title = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_ABOOK");

                DisplayOptions();
            }
            else if (setting == "Opp")
            {
                title = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_OPP");

                DisplayOptions();
            }
            else if (setting == "CSCase")
            {
                title = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_CSCASE");

                DisplayOptions();
            }
            else if (setting == "Doc")
            {
                title = m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_DOC");

                DisplayDocOptions();
            }
        }

        /// <summary>
        /// Display options.
        /// </summary>
        private void DisplayOptions()
        {
            // Layout repeats blank spacer row, caption, then indented rows for each of the three
            // sections, and DisplayEnd closes the output after the last one.
            syncOptionsDetail.DisplayTitle(title);

            syncOptionsDetail.DisplayOneRowField("");

            syncOptionsDetail.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_NOTE_TYPE"));

            DisplayNoteType();

            syncOptionsDetail.DisplayOneRowField("");

            syncOptionsDetail.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_DOC_CATEGORIES"));

            DisplayDocCategory();

            syncOptionsDetail.DisplayOneRowField("");

            syncOptionsDetail.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_UDF"));

            DisplayUDF();

            syncOptionsDetail.DisplayEnd();
        }

        /// <summary>
        /// Display document options.
        /// </summary>
        private void DisplayDocOptions()
        {
            syncOptionsDetail.DisplayTitle(title);

            syncOptionsDetail.DisplayOneRowField("");

            syncOptionsDetail.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_DOC_TYPE"));

            DisplayDocType();

            syncOptionsDetail.DisplayOneRowField("");

            syncOptionsDetail.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_DOC_SIZE"));

            DisplayDocSize();

            syncOptionsDetail.DisplayOneRowField("");

            syncOptionsDetail.DisplayCaptionOnly(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_OPTIONS_DOC_AGE"));

            DisplayDocAge();

            syncOptionsDetail.DisplayEnd();
        }

        /// <summary>
        /// Displays note type.
        /// </summary>
        private void DisplayNoteType()
        {
            // The table number passed to ReadList depends on the area: ABook 1, CSCase 2, Opp 3.
            int tableNumber = 0;
            string[] noteTypes = null;
            UdfSetupTableItemList noteCategories = new UdfSetupTableItemList();

            if (setting == "ABook")
            {
                tableNumber = 1;
                // Stored note types are a comma-separated list of option field values, so "1,11"
                // splits into "1" and "11".
                noteTypes = maxMobileSyncSetting.AbEntryNoteType.Value.Split(",".ToCharArray());
                noteCategories = maxMobileSyncSetting.AbEntryNoteCategoryList;
            }
            else if (setting == "Opp")
            {
                tableNumber = 3;
                noteTypes = maxMobileSyncSetting.OppNoteType.Value.Split(",".ToCharArray());
                noteCategories = maxMobileSyncSetting.OppNoteCategoryList;
            }
            else if (setting == "CSCase")
            {
                tableNumber = 2;
                noteTypes = maxMobileSyncSetting.CSCaseNoteType.Value.Split(",".ToCharArray());
                noteCategories = maxMobileSyncSetting.CSCaseNoteCategoryList;
            }

            Note noteObj = new Note();
            // Reads the option list for the Note Type field, so stored field values can be turned
            // into display text.
            OptionList typeList = optionAccess.ReadList(noteObj.Type.OptionListId, noteObj.Type.FieldName, noteObj.Type.Value.ToString(), tableNumber);

            // Appends "Other" with field value "11" so that a stored 11 also finds a display name.
            typeList.Add(new Option(noteObj.Type.OptionListId, "Other", "11"));

            SortedList sortedList = new SortedList();

            // Keeps only options whose field value is among the stored note types and keys them by
            // display text, so the SortedList puts rows in alphabetical order. SortedList.Add
            // throws ArgumentException on a key already present, such as a value listed twice in
            // the stored string.
            foreach (Option selectedType in typeList)
            {
                foreach (string noteType in noteTypes)
                {
                    if (selectedType.FieldValue == noteType)
                    {
                        sortedList.Add(selectedType.DisplayValue, selectedType.FieldValue);
                    }
                }
            }

            foreach (UdfSetupTableItem category in noteCategories)
            {
                // Categories are keyed as "Manual - " plus their name, so a category "Calls" shows
                // as "Manual - Calls" and sorts together with the other manual entries.
                sortedList.Add("Manual - " + category.Name.Value, category.Key);
            }

            // Only the keys (display text) are written; the stored values are not used for output.
            foreach (DictionaryEntry item in sortedList)
            {
                syncOptionsDetail.DisplayOneRowField(item.Key.ToString(), indent);
            }
        }

        /// <summary>
        /// Display document category.
        /// </summary>
        private void DisplayDocCategory()
        {
            UdfSetupTableItemList docCategories = new UdfSetupTableItemList();

            if (setting == "ABook")
            {
                docCategories = maxMobileSyncSetting.AbEntryDocCategoryList;
            }
            else if (setting == "Opp")
            {
                docCategories = maxMobileSyncSetting.OppDocCategoryList;
            }
            else if (setting == "CSCase")
            {
                docCategories = maxMobileSyncSetting.CSCaseDocCategoryList;
            }

            // Document categories are written in list order without sorting, unlike note types and
            // UDFs.
            foreach (UdfSetupTableItem category in docCategories)
            {
                syncOptionsDetail.DisplayOneRowField(category.Name.Value, indent);
            }
        }

        /// <summary>
        /// Display UDFs.
        /// </summary>
        private void DisplayUDF()
        {
            UdfSetupList udfs = new UdfSetupList();

            if (setting == "ABook")
            {
                udfs = maxMobileSyncSetting.AbEntryUDFList;
            }
            else if (setting == "Opp")
            {
                udfs = maxMobileSyncSetting.OppUDFList;
            }
            else if (setting == "CSCase")
            {
                udfs = maxMobileSyncSetting.CSCaseUDFList;
            }

            SortedList sortedList = new SortedList();

            foreach (UdfSetup udf in udfs)
            {
                // Keyed by UDF name so output is alphabetical; two UDFs with the same name make
                // Add throw ArgumentException.
                sortedList.Add(udf.Name.Value, udf.Key);
            }

            foreach (DictionaryEntry item in sortedList)
            {
                syncOptionsDetail.DisplayOneRowField(item.Key.ToString(), indent);
            }
        }

        /// <summary>
        /// Display document type.
        /// </summary>
        private void DisplayDocType()
        {
            // DocType is a comma-separated string; empty pieces are skipped, so "a,,b," yields two
            // rows.
            string[] items = maxMobileSyncSetting.DocType.Value.Split(",".ToCharArray());

            foreach (string item in items)
            {
                if (!String.IsNullOrEmpty(item))
                {
                    syncOptionsDetail.DisplayOneRowField(item, indent);
                }
            }
        }

        /// <summary>
        /// Display document size.
        /// </summary>
        private void DisplayDocSize()
        {
            // When size is ignored, one fixed text row replaces the size limit.
            if (maxMobileSyncSetting.IgnoreDocSize.Value == true)
            {
                syncOptionsDetail.DisplayOneRowField(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DOC_IGNORE_SIZE"), indent);
            }
            else
            {
                // Dividing by 1024.0 keeps the fraction: 1536000 bytes gives 1500 KB, and 1000
                // bytes gives 0.9765625, which rounds to 0.98.
                double docSizeKB = maxMobileSyncSetting.DocSizeBytes.Value / 1024.0;
                // Only print 2 dp, the remaining part will be discarded.
                docSizeKB = Math.Round(docSizeKB, 2);
                // The row is built as "at most" text, the number, and the KB text joined by
                // spaces. The number uses the current culture's decimal separator.
                syncOptionsDetail.DisplayOneRowField(m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DOC_SIZE_AT_MOST") + " " + docSizeKB.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DOC_SIZE_KB"), indent);
            }
        }

        /// <summary>
        /// Display document age.
        /// </summary>
        private void DisplayDocAge()
        {
            // The minute count is turned into months, weeks or days text by GetTime.
            string docAgeMinutes = GetTime(maxMobileSyncSetting.DocAgeMinutes.Value);
            syncOptionsDetail.DisplayOneRowField(docAgeMinutes, indent);
        }

        /// <summary>
        /// Gets the recurrance info.
        /// </summary>
        /// <param name="time">Time in minutes.</param>
        /// <returns>Time in string form.</returns>
        private string GetTime(int time)
        {
            // Units are tried from largest to smallest, using 30-day months (43200 minutes), 7-day
            // weeks (10080) and days (1440). For example, 86400 gives "2" plus the months text,
            // 20160 gives 2 weeks, and 4320 gives 3 days.
            int amount;
            string date = "";

            // check whether the time is month.
            int month = time % 43200;

            // Zero minutes also passes this test and yields "0" plus the months text.
            if (month == 0)
            {
                amount = time / 43200;
                date = amount.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_MONTHS");
            }
            else
            {
                // Week of month.
                int week = time % 10080;

                if (week == 0)
                {
                    // Reached only when time is not a whole number of 30-day months: 40320 minutes
                    // gives 4 weeks.
                    amount = time / 10080;
                    date = amount.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_WEEKS");
                }
                else
                {
                    // Day of week.
                    int day = time % 1440;

                    if (day == 0)
                    {
                        // Reached only when time is neither whole months nor whole weeks: 2880
                        // minutes gives 2 days.
                        amount = time / 1440;
                        date = amount.ToString() + " " + m_StrMgr.GetString(-1, "GEN_MAXMOBILE_SYNC_DAYS");
                    }
                }
            }

            // Returns an empty string when time is not a whole number of days, such as 90 minutes,
            // which gives an empty row.
            return date;
        }

        /// <summary>
        /// Occurs when clicking OK, when logged in.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments.</param>
        protected void btnOk_Click(object sender, System.EventArgs e)
        {
            // Passes the same setting back so SyncSettings.aspx opens on the area the user was
            // viewing.
            RedirectToMobilePage("SyncSettings.aspx?setting=" + setting);
        }

        /// <summary>
        /// Initializes the page.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnInit(EventArgs e)
        {
            // Called before base.OnInit so that anything it sets up is in place when the Init
            // event is raised.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
