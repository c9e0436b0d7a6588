using System;
using System.Collections;
using System.Web.UI;

namespace Valraria.Web.Integration.EmployeePortal.Content
{
    /// <summary>
    /// A content page's list as other pages and dialogs see it: the keys the user selected in its
    /// grid (each grid keeps its selection in the session under its module name, the grid's ID
    /// without "Grid"; an empty name means the grid used last).
    /// </summary>
    public partial class ContentModule
    {
        private readonly Page m_Page;
        private readonly string m_Module;

        public ContentModule(Page page, string module)
        {
            m_Page = page;
            m_Module = module ?? "";
        }

        internal static string SelectionSessionName(string module)
        {
            return "__MaxGridSelection_" + module.ToLower();
        }

        /// <summary>The keys selected in the module's grid.</summary>
        public ArrayList GetSelectedKeysList()
        {
            ArrayList keys = m_Page.Session[SelectionSessionName(m_Module)] as ArrayList;
            return keys == null ? new ArrayList() : new ArrayList(keys);
        }

        /// <summary>Keeps the present selection under a name, so later changes of the grid do not alter it.</summary>
        public void LockSelectedKeysList(string name)
        {
            m_Page.Session["__MaxGridLockedSelection_" + name] = GetSelectedKeysList();
        }
    }

    /// <summary>The address book page's list.</summary>
    public partial class AddressBook : ContentModule
    {
        public AddressBook(Page page) : base(page, "ab") { }
    }
}
