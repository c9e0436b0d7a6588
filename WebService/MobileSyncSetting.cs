/// <summary>
/// Mobile sync settings: address book entries, opportunities and CS cases each get an on/off flag,
/// a favorite list key, note and document category lists, a note type and a UDF list, and then
/// notes, documents, appointments and tasks get their own flags and minute-based time spans, ending
/// with a conflict resolution string.
/// </summary>
public class MobileSyncSetting : MxAbObject
{
    public MxBoolean AbEntrySync = new MxBoolean();
    public MxString AbEntryFavListKey = new MxString();
    /// <summary>
    /// The UdfSetupTableItem and UdfSetup arrays have no initializer, so they stay null until
    /// assigned, unlike the wrapper fields.
    /// </summary>
    public UdfSetupTableItem[] AbEntryNoteCategoryList;
    public MxString AbEntryNoteType = new MxString();
    public UdfSetupTableItem[] AbEntryDocCategoryList;
    public UdfSetup[] AbEntryUDFList;

    public MxBoolean OppSync = new MxBoolean();
    public MxString OppFavListKey = new MxString();
    public UdfSetupTableItem[] OppNoteCategoryList;
    public MxString OppNoteType = new MxString();
    public UdfSetupTableItem[] OppDocCategoryList;
    public UdfSetup[] OppUDFList;

    public MxBoolean CSCaseSync = new MxBoolean();
    public MxString CSCaseFavListKey = new MxString();
    public UdfSetupTableItem[] CSCaseNoteCategoryList;
    public MxString CSCaseNoteType = new MxString();
    public UdfSetupTableItem[] CSCaseDocCategoryList;
    public UdfSetup[] CSCaseUDFList;

    public MxBoolean NotesSync = new MxBoolean();
    /// <summary>
    /// Minute counts are plain integers, so a span of two days is stored as 2 × 24 × 60 = 2880.
    /// </summary>
    public MxInteger NotesSyncFromMinutes = new MxInteger();
    
    public MxBoolean DocSync = new MxBoolean();
    public MxBoolean IgnoreDocSize = new MxBoolean();
    public MxString DocType = new MxString();
    /// <summary>
    /// DocSizeBytes is an MxDouble, so the byte count is held as a double.
    /// </summary>
    public MxDouble DocSizeBytes = new MxDouble();
    public MxInteger DocAgeMinutes = new MxInteger();
    
    public MxBoolean ApptSync = new MxBoolean();
    public MxInteger ApptSyncFromMinutes = new MxInteger();
    public MxInteger ApptSyncToMinutes = new MxInteger();
    public MxBoolean IncludePrivateAppt = new MxBoolean();
    
    public MxBoolean TasksSync = new MxBoolean();
    public MxInteger TasksSyncFromMinutes = new MxInteger();
    public MxInteger TasksSyncToMinutes = new MxInteger();
    public MxBoolean CarryForwardUnfinishedTasks = new MxBoolean();
    
    public MxString ConflictResolution = new MxString();
}
