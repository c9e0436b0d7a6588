using System;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI.ActionsFooter;

// What the Employee portal's dialogs call of the shared web classes that the rest of Valraria.Web
// doesn't have.
namespace Valraria.Web.UI
{
    public partial class MaxTabbedCaseDialog
    {
        /// <summary>The address-book access of the dialog, made when first needed.</summary>
        protected AbEntryAccess abEntryAccess;
    }

    public partial class MaxTabbedAbGlobalEditDialog
    {
        private AbEntryAccess m_AbEntryAccess;

        /// <summary>The name the dialog keeps its records under in the session.</summary>
        public string SessionTag
        {
            get { return (string)ViewState["SessionTag"] ?? ""; }
            set { ViewState["SessionTag"] = value ?? ""; }
        }

        public AbEntryAccess abEntryAccess
        {
            get { return m_AbEntryAccess ?? (m_AbEntryAccess = Master.CreateAbEntryAccess(LoginString)); }
        }

        /// <summary>
        /// The dialog edits: its footer shows OK and Cancel, and the script runs before OK posts
        /// back (a false return stops it).
        /// </summary>
        public void SetOKButtonOnClick(string script)
        {
            ActionsFooter.EditMode = true;
            ActionsFooter.ShowButton(MaxActionEnum.OK, true);
            ActionsFooter.ShowButton(MaxActionEnum.Save, false);
            ActionsFooter.SetOnClick(MaxActionEnum.OK, script);
        }
    }
}

namespace Valraria.Web.UI.WindowTabs
{
    public partial class MaxWindowTabs
    {
        /// <summary>LoadFromXML with the access rights given one by one.</summary>
        public MaxWindowTab LoadFromXML(string dialogId, string xmlPath, string tabFolder, MaxWindowTabAccessRight accessRight, params MaxWindowTabAccessRight[] moreAccessRights)
        {
            MaxWindowTabAccessRight[] rights = new MaxWindowTabAccessRight[moreAccessRights.Length + 1];
            rights[0] = accessRight;
            moreAccessRights.CopyTo(rights, 1);
            return LoadFromXML(dialogId, xmlPath, tabFolder, rights);
        }
    }
}

namespace Valraria.Web.Integration.EmployeePortal.Content
{
    public partial class ContentModule
    {
        /// <summary>The page that reads the module's list.</summary>
        protected Page ModulePage
        {
            get { return m_Page; }
        }
    }

    public partial class AddressBook
    {
        /// <summary>
        /// The keys of the entries the address book page lists now: those its last search
        /// (kept in the session with its limit) finds.
        /// </summary>
        public System.Collections.ArrayList GetCurrentKeysList()
        {
            System.Collections.ArrayList keys = new System.Collections.ArrayList();
            string searchString = ModulePage.Session["__currSearchStr"] as string;
            Valraria.Web.MaxData page = ModulePage as Valraria.Web.MaxData;
            if (string.IsNullOrEmpty(searchString) || page == null)
                return keys;
            object maxRecords = ModulePage.Session["__currMaxRecords"];
            AbEntryAccess access = page.Master.CreateAbEntryAccess(page.LoginString);
            AbEntryList list = maxRecords is int ? access.ReadList(searchString, (int)maxRecords) : access.ReadList(searchString);
            foreach (AbEntry entry in list)
                keys.Add(entry.Key);
            return keys;
        }
    }
}

namespace Valraria.Web.UI
{
    /// <summary>A new record's dialog was opened without the key of the record it belongs to.</summary>
    public partial class MasterKeyNotFoundException : Exception
    {
        public MasterKeyNotFoundException() : base("The dialog was opened without the key of the record the new one belongs to.") { }
    }
}
