/*
 * Extends AppMember into a full user profile: identifiers plus seven nested settings groups, each
 * a class derived from MxAbObject and held in its own field. Every group is created by a field
 * initializer, so a new User already carries an empty instance of each, and a reader can use
 * Rights or Calendar without a null check on the group itself. Because the fields are typed with
 * the nested classes, XmlSerializer learns those types from the fields and writes each group as a
 * child element. Through AppMember's XmlInclude, a User can fill any AppMember slot, such as
 * Appointment.Users.
 */
using System.Globalization;
using Valraria.Data;

public class User : AppMember
{
    #region Classes

    /// <summary>
    /// Personal and contact details, all as Mx strings. No constructor is written, so the compiler
    /// supplies the public parameterless one that XmlSerializer needs.
    /// </summary>
    public class DetailsClass : MxAbObject
    {
        #region Fields

        public MxString LastName = new MxString();
        public MxString MrMs = new MxString();
        public MxString FirstName = new MxString();
        public MxString Initial = new MxString();
        public MxString Position = new MxString();
        public MxString Salutation = new MxString();
        /// <summary>
        /// Company, Department and Division here are separate from the AbEntry fields of the same
        /// names, and nothing in this class links the two.
        /// </summary>
        public MxString Company = new MxString();
        public MxString Department = new MxString();
        public MxString Division = new MxString();
        public MxString AddressLine1 = new MxString();
        public MxString AddressLine2 = new MxString();
        public MxString City = new MxString();
        public MxString StateProvince = new MxString();
        public MxString ZipCode = new MxString();
        public MxString Country = new MxString();
        public MxString ReportTo = new MxString();
        /// <summary>
        /// Four numbered phones, each with an extension; unlike AbEntry, there are no phone
        /// description fields and there is a single EmailAddress.
        /// </summary>
        public MxString Phone1 = new MxString();
        public MxString Phone1Extension = new MxString();
        public MxString Phone2 = new MxString();
        public MxString Phone2Extension = new MxString();
        public MxString Phone3 = new MxString();
        public MxString Phone3Extension = new MxString();
        public MxString Phone4 = new MxString();
        public MxString Phone4Extension = new MxString();
        public MxString EmailAddress = new MxString();
        public MxString WebSite = new MxString();
        #endregion
    }

    /// <summary>
    /// Permission flags, all MxBoolean fields created on construction. Most areas follow a Read,
    /// Insert, Modify, Delete group, for example NoteRead through NoteDelete, with extra single
    /// flags for roles and special actions. Nothing in this class makes one flag imply another; for
    /// instance, setting Administrator changes no other field.
    /// </summary>
    public class RightsClass : MxAbObject
    {
        #region Fields

        public MxBoolean AbEntryRead = new MxBoolean();
        public MxBoolean AbEntryInsert = new MxBoolean();
        public MxBoolean AbEntryModify = new MxBoolean();
        public MxBoolean AbEntryDelete = new MxBoolean();
        /// <summary>
        /// AllowPrivateEntries and AllowModifyOtherUsersPrivateEntries are independent, and nothing
        /// here prevents holding the second without the first.
        /// </summary>
        public MxBoolean AllowPrivateEntries = new MxBoolean();
        public MxBoolean AllowModifyOtherUsersPrivateEntries = new MxBoolean();
        /// <summary>
        /// SalesManager and SalesRepresentative are separate flags, so both, one or neither may be
        /// true.
        /// </summary>
        public MxBoolean SalesManager = new MxBoolean();
        public MxBoolean SalesRepresentative = new MxBoolean();
        public MxBoolean AllowPublicEntries = new MxBoolean();
        public MxBoolean UdfRead = new MxBoolean();
        public MxBoolean UdfInsert = new MxBoolean();
        public MxBoolean UdfModify = new MxBoolean();
        public MxBoolean UdfDelete = new MxBoolean();
        public MxBoolean SetupUdfRead = new MxBoolean();
        public MxBoolean SetupUdfInsert = new MxBoolean();
        public MxBoolean SetupUdfModify = new MxBoolean();
        public MxBoolean SetupUdfDelete = new MxBoolean();
        public MxBoolean AllowModifySystemTables = new MxBoolean();
        public MxBoolean NoteRead = new MxBoolean();
        public MxBoolean NoteInsert = new MxBoolean();
        public MxBoolean NoteModify = new MxBoolean();
        public MxBoolean NoteDelete = new MxBoolean();
        public MxBoolean MailingAddressRead = new MxBoolean();
        public MxBoolean MailingAddressInsert = new MxBoolean();
        public MxBoolean MailingAddressModify = new MxBoolean();
        public MxBoolean MailingAddressDelete = new MxBoolean();
        public MxBoolean DocumentRead = new MxBoolean();
        public MxBoolean DocumentInsert = new MxBoolean();
        public MxBoolean DocumentModify = new MxBoolean();
        public MxBoolean DocumentDelete = new MxBoolean();
        /// <summary>
        /// AllowTransferImportExport sits beside the three specific flags AllowTransfer,
        /// AllowImport and AllowExport, and this class does not combine them.
        /// </summary>
        public MxBoolean AllowTransferImportExport = new MxBoolean();
        public MxBoolean AllowTransfer = new MxBoolean();
        public MxBoolean AllowImport = new MxBoolean();
        public MxBoolean AllowExport = new MxBoolean();
        public MxBoolean StrategyLibraryRead = new MxBoolean();
        public MxBoolean StrategyLibraryInsert = new MxBoolean();
        public MxBoolean StrategyLibraryModify = new MxBoolean();
        public MxBoolean StrategyLibraryDelete = new MxBoolean();
        public MxBoolean OpportunityRead = new MxBoolean();
        public MxBoolean OpportunityInsert = new MxBoolean();
        public MxBoolean OpportunityModify = new MxBoolean();
        public MxBoolean OpportunityDelete = new MxBoolean();
        public MxBoolean CompanyLibraryRead = new MxBoolean();
        public MxBoolean CompanyLibraryInsert = new MxBoolean();
        public MxBoolean CompanyLibraryModify = new MxBoolean();
        public MxBoolean CompanyLibraryDelete = new MxBoolean();
        public MxBoolean CampaignRead = new MxBoolean();
        public MxBoolean CampaignInsert = new MxBoolean();
        public MxBoolean CampaignModify = new MxBoolean();
        public MxBoolean CampaignDelete = new MxBoolean();
        public MxBoolean OrderDeskRead = new MxBoolean();
        public MxBoolean OrderDeskInsert = new MxBoolean();
        public MxBoolean OrderDeskModify = new MxBoolean();
        public MxBoolean OrderDeskDelete = new MxBoolean();
        public MxBoolean CustomerServiceRead = new MxBoolean();
        public MxBoolean CustomerServiceInsert = new MxBoolean();
        public MxBoolean CustomerServiceModify = new MxBoolean();
        public MxBoolean CustomerServiceDelete = new MxBoolean();
        /// <summary>
        /// Customer service adds manager and representative role flags after its group of four, and
        /// the knowledge base adds KnowledgeBaseApprover after its own.
        /// </summary>
        public MxBoolean CustomerServiceManager = new MxBoolean();
        public MxBoolean CustomerServiceRepresentative = new MxBoolean();
        public MxBoolean KnowledgeBaseRead = new MxBoolean();
        public MxBoolean KnowledgeBaseInsert = new MxBoolean();
        public MxBoolean KnowledgeBaseModify = new MxBoolean();
        public MxBoolean KnowledgeBaseDelete = new MxBoolean();
        public MxBoolean KnowledgeBaseApprover = new MxBoolean();
        public MxBoolean AllowGlobalEdit = new MxBoolean();
        public MxBoolean AllowModifyDeleteOtherUsersNotes = new MxBoolean();
        public MxBoolean UserRead = new MxBoolean();
        public MxBoolean UserInsert = new MxBoolean();
        public MxBoolean UserModify = new MxBoolean();
        public MxBoolean UserDelete = new MxBoolean();
        public MxBoolean AllowModifyOtherUsersGeneralInfo = new MxBoolean();
        public MxBoolean Administrator = new MxBoolean();
        public MxBoolean AllowValrariaLogin = new MxBoolean();
        public MxBoolean AllowPortalLogin = new MxBoolean();
        public MxBoolean AllowWirelessLogin = new MxBoolean();
        public MxBoolean AllowPublicAccess = new MxBoolean();
        public MxBoolean AllowModifyDistributionField = new MxBoolean();
        public MxBoolean AllowSyncContactsWithOutlook = new MxBoolean();
        public MxBoolean AllowManageCurrencies = new MxBoolean();
        public MxBoolean AccountingRead = new MxBoolean();
        public MxBoolean AccountingInsert = new MxBoolean();
        public MxBoolean AccountingModify = new MxBoolean();
        public MxBoolean AccountingDelete = new MxBoolean();
        public MxBoolean ActionPlanLibRead = new MxBoolean();
        public MxBoolean ActionPlanLibInsert = new MxBoolean();
        public MxBoolean ActionPlanLibModify = new MxBoolean();
        public MxBoolean ActionPlanLibDelete = new MxBoolean();
        /// <summary>
        /// Printing is granted per output target, with one flag each for printer, RTF file, PDF
        /// file, email, HTML, preview and custom report.
        /// </summary>
        public MxBoolean AllowPrintingToPrinter = new MxBoolean();
        public MxBoolean AllowPrintingToFileRTF = new MxBoolean();
        public MxBoolean AllowPrintingToFilePDF = new MxBoolean();
        public MxBoolean AllowPrintingToEmail = new MxBoolean();
        public MxBoolean AllowPrintingToHTML = new MxBoolean();
        public MxBoolean AllowPrintingToPreview = new MxBoolean();
        public MxBoolean AllowPrintingToCustomReport = new MxBoolean();

        #endregion
    }

    /// <summary>
    /// Calendar preferences: time grid, working hours and days, alarm defaults, conflict handling
    /// and display choices, held in a mix of MxInteger and MxBoolean fields.
    /// </summary>
    public class CalendarClass : MxAbObject
    {
        #region Fields

        public MxInteger IntervalMinutes = new MxInteger();
        public MxInteger DefaultCalendarView = new MxInteger();
        /// <summary>
        /// WorkingHoursFrom and WorkingHoursTo are integers with no unit or range set here, and
        /// nothing checks that From comes before To.
        /// </summary>
        public MxInteger WorkingHoursFrom = new MxInteger();
        public MxInteger WorkingHoursTo = new MxInteger();
        /// <summary>
        /// StartOfWeekDay is an integer code, while the seven Work flags below are booleans named
        /// per day, from WorkSunday to WorkSaturday.
        /// </summary>
        public MxInteger StartOfWeekDay = new MxInteger();
        public MxBoolean WorkSunday = new MxBoolean();
        public MxBoolean WorkMonday = new MxBoolean();
        public MxBoolean WorkTuesday = new MxBoolean();
        public MxBoolean WorkWednesday = new MxBoolean();
        public MxBoolean WorkThursday = new MxBoolean();
        public MxBoolean WorkFriday = new MxBoolean();
        public MxBoolean WorkSaturday = new MxBoolean();
        /// <summary>
        /// Alarm defaults are three separate integers, DefaultAlarmOn, DefaultAlarmLeadValue and
        /// DefaultAlarmLeadUnits, and no lead time is computed from them here.
        /// </summary>
        public MxInteger DefaultAlarmOn = new MxInteger();
        public MxInteger DefaultAlarmLeadValue = new MxInteger();
        public MxInteger DefaultAlarmLeadUnits = new MxInteger();
        /// <summary>
        /// UserModify, UserBusy and their Hotlist counterparts are strings, not booleans like the
        /// flags around them.
        /// </summary>
        public MxString UserModify = new MxString();
        public MxString UserBusy = new MxString();
        public MxString HotlistUserModify = new MxString();
        public MxString HotlistUserBusy = new MxString();
        public MxInteger ForwardUnfinished = new MxInteger();
        public MxInteger IgnoreHolidays = new MxInteger();
        public MxInteger IgnoreConflictChecking = new MxInteger();
        public MxBoolean IgnoreAllAlarmsAndNotifications = new MxBoolean();
        public MxBoolean AddModifyMultiUserAppointments = new MxBoolean();
        public MxBoolean SuppressFollowUp = new MxBoolean();
        public MxInteger EmailAppointmentNotification = new MxInteger();
        public MxBoolean ShowNonWorkDays = new MxBoolean();
        public MxBoolean UseShortDateFormat = new MxBoolean();
        public MxString AddressFormat = new MxString();
        #endregion
        #region Constructors

        public CalendarClass()
        {

        }

        #endregion
    }

    /// <summary>
    /// Pegboard settings: StatusOverride with OutDescription, plus four FoundCurrent fields for an
    /// icon code, remarks, a name and an address book entry held as text.
    /// </summary>
    public class PegboardClass : MxAbObject
    {
        #region Fields

        public MxInteger StatusOverride = new MxInteger();
        public MxString OutDescription = new MxString();
        public MxInteger FoundCurrentIcon = new MxInteger();
        public MxString FoundCurrentRemarks = new MxString();
        public MxString FoundCurrentName = new MxString();
        public MxString FoundCurrentAddressBookEntry = new MxString();
        #endregion
        #region Constructors

        public PegboardClass()
        {

        }

        #endregion
    }

    /// <summary>
    /// Email preferences. AutoSaveMinutes is an integer kept beside the AutoSave flag, and nothing
    /// here requires it to be positive when AutoSave is true.
    /// </summary>
    public class EmailClass : MxAbObject
    {
        #region Fields

        public MxBoolean ShowUnreadEmailInBlue = new MxBoolean();
        public MxBoolean ComposeMessagesInHtml = new MxBoolean();
        public MxBoolean DeleteMessageAfterSaveToDocument = new MxBoolean();
        public MxBoolean AutoSave = new MxBoolean();
        public MxInteger AutoSaveMinutes = new MxInteger();
        #endregion
        #region Constructors

        public EmailClass()
        {

        }

        #endregion
    }

    /// <summary>
    /// Logging choices as MxBoolean fields, mostly in pairs per event, one ending ToNote and one
    /// ending ToJournal, for example EmailToNote and EmailToJournal. The two fields of a pair are
    /// independent, so an event may be set for both targets, either one or none.
    /// </summary>
    public class LoggingClass : MxAbObject
    {
        #region Fields

        public MxBoolean CSCaseToNote = new MxBoolean();
        public MxBoolean CSCaseToJournal = new MxBoolean();
        public MxBoolean EmailToNote = new MxBoolean();
        public MxBoolean EmailToJournal = new MxBoolean();
        public MxBoolean DocumentsToNote = new MxBoolean();
        public MxBoolean DocumentsToJournal = new MxBoolean();
        public MxBoolean LettersToNote = new MxBoolean();
        public MxBoolean LettersToJournal = new MxBoolean();
        /// <summary>
        /// DefaultSaveEmailToDocuments and DefaultSaveEmailBodyToNote are single defaults, not note
        /// and journal pairs.
        /// </summary>
        public MxBoolean DefaultSaveEmailToDocuments = new MxBoolean();
        public MxBoolean DefaultSaveEmailBodyToNote = new MxBoolean();
        public MxBoolean ScheduleTaskToNote = new MxBoolean();
        public MxBoolean ScheduleTaskToJournal = new MxBoolean();
        public MxBoolean CompleteTaskToNote = new MxBoolean();
        public MxBoolean CompleteTaskToJournal = new MxBoolean();
        public MxBoolean OpportunitiesToNote = new MxBoolean();
        public MxBoolean OpportunitiesToJournal = new MxBoolean();
        public MxBoolean LabelsToNote = new MxBoolean();
        public MxBoolean LabelsToJournal = new MxBoolean();
        public MxBoolean EnvelopesToNote = new MxBoolean();
        public MxBoolean EnvelopesToJournal = new MxBoolean();
        public MxBoolean TimersToNote = new MxBoolean();
        public MxBoolean TimersToJournal = new MxBoolean();
        public MxBoolean CampaignsToNote = new MxBoolean();
        public MxBoolean CampaignsJournal = new MxBoolean();
        public MxBoolean PhoneCallsToNoteAndPhoneLog = new MxBoolean();
        public MxBoolean PhoneCallsToJournal = new MxBoolean();
        /// <summary>
        /// ViewResultOnHangUp is a single flag with no journal counterpart.
        /// </summary>
        public MxBoolean ViewResultOnHangUp = new MxBoolean();
        #endregion
        #region Constructors

        public LoggingClass()
        {

        }

        #endregion
    }

    /// <summary>
    /// Default column setups, one string per grid: address book, contact, opportunity, customer
    /// service, campaign and task, with following and roles variants. The strings are opaque here,
    /// and no parsing takes place in this class.
    /// </summary>
    public class DefaultColumnSetupsClass : MxAbObject
    {

        #region Constructors

        /// <summary>
        /// This constructor is declared before the fields, yet field initializers still run first,
        /// so every grid string exists when this empty body runs.
        /// </summary>
        public DefaultColumnSetupsClass()
        {

        }

        #endregion
        #region Fields

        public MxString AddressBookGrid = new MxString();
        public MxString ContactGrid = new MxString();

        public MxString OpportunityGrid = new MxString();
        public MxString OpportunityFollowingGrid = new MxString();

        public MxString CustomerServiceGrid = new MxString();
        public MxString CustomerServiceFollowingGrid = new MxString();

        public MxString CampaignGrid = new MxString();
        public MxString CampaignRolesGrid = new MxString();

        public MxString TaskGrid = new MxString();

        #endregion
    }

    #endregion
    #region Fields

    /// <summary>
    /// UserId is an Mx string separate from the plain Id inherited from AppMember, and nothing here
    /// keeps the two equal.
    /// </summary>
    public MxString UserId = new MxString();
    /// <summary>
    /// AlternateDisplayName likewise sits apart from AppMember.DisplayName.
    /// </summary>
    public MxString AlternateDisplayName = new MxString();
    /// <summary>
    /// Each group starts as a new instance. XmlSerializer builds the User through its constructor,
    /// so it leaves that instance in place when the group's element is missing from the input.
    /// </summary>
    public DetailsClass Details = new DetailsClass();
    public RightsClass Rights = new RightsClass();
    public CalendarClass Calendar = new CalendarClass();
    public PegboardClass Pegboard = new PegboardClass();
    public EmailClass Email = new EmailClass();
    public LoggingClass Logging = new LoggingClass();
    public DefaultColumnSetupsClass DefaultColumnSetups = new DefaultColumnSetupsClass();

    /// <summary>
    /// A plain int, so it defaults to 0 and can never be null.
    /// </summary>
    public int UtcOffsetNullValue;
    #endregion
}
