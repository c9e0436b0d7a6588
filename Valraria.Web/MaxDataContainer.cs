using System;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Web
{
    /// <summary>What a page hands to a helper that reads data for it: the page, the address book master, the login string and the user.</summary>
    public partial class MaxDataContainer
    {
        public MaxDataContainer(Page page, AddressBookMaster masterBook, string loginString, User currentUser)
        {
            Page = page;
            MasterBook = masterBook;
            LoginString = loginString;
            CurrentUser = currentUser ?? (page != null ? page.Session[RenvaZa.SessionVars.LoggedInUser] as User : null);
        }

        public Page Page { get; private set; }
        public AddressBookMaster MasterBook { get; private set; }
        public string LoginString { get; private set; }
        public User CurrentUser { get; private set; }
    }
}
