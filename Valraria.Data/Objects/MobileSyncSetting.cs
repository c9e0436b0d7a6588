namespace Valraria.Data
{
    public class MobileSyncSetting : MxAbObject
    {
        public MxBoolean AbEntrySync = new MxBoolean();
        public MxString AbEntryFavListKey = new MxString();
        public UdfSetupTableItemList AbEntryNoteCategoryList = new UdfSetupTableItemList();
        public MxString AbEntryNoteType = new MxString();
        public UdfSetupTableItemList AbEntryDocCategoryList = new UdfSetupTableItemList();
        public UdfSetupList AbEntryUDFList = new UdfSetupList();

        public MxBoolean OppSync = new MxBoolean();
        public MxString OppFavListKey = new MxString();
        public UdfSetupTableItemList OppNoteCategoryList = new UdfSetupTableItemList();
        public MxString OppNoteType = new MxString();
        public UdfSetupTableItemList OppDocCategoryList = new UdfSetupTableItemList();
        public UdfSetupList OppUDFList = new UdfSetupList();

        public MxBoolean CSCaseSync = new MxBoolean();
        public MxString CSCaseFavListKey = new MxString();
        public UdfSetupTableItemList CSCaseNoteCategoryList = new UdfSetupTableItemList();
        public MxString CSCaseNoteType = new MxString();
        public UdfSetupTableItemList CSCaseDocCategoryList = new UdfSetupTableItemList();
        public UdfSetupList CSCaseUDFList = new UdfSetupList();

        public MxBoolean NotesSync = new MxBoolean();
        public MxInteger NotesSyncFromMinutes = new MxInteger();

        public MxBoolean DocSync = new MxBoolean();
        public MxBoolean IgnoreDocSize = new MxBoolean();
        public MxString DocType = new MxString();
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
}
