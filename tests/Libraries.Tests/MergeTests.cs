using System.Collections;
using CyteDor;
using Microsoft.Win32;
using Valraria.Data;
using Xunit;

namespace Libraries.Tests
{
    [Collection("run")]
    public class MergeTests
    {
        const string Settings = @"Software\Valraria Software\Valraria\Modules\CyteDor";
        readonly RunFixture run;
        public MergeTests(RunFixture run) { this.run = run; }

        /// <summary>The add-in reads an entry's merge field values from the Employee portal's merge service, logged in as the portal's user.</summary>
        [Fact]
        public void EntryFieldValuesComeFromThePortal()
        {
            AddressBookMaster.CreateAddressBookDB("Merge", "mergedb", "local", "", "", "");
            AddressBookMaster.InitializeAddressBook("", "Merge", "mergedb", "local", "MASTER", "secret", false);
            AddressBookMaster master = new AddressBookMaster();
            string login = master.Login("Merge", "MASTER", "secret", false);
            Individual ann = new Individual();
            ann.FirstName.Value = "Ann";
            ann.LastName.Value = "Lee";
            master.CreateAbEntryAccess(login).Insert(ann);

            using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(Settings))
            {
                settings.SetValue("PortalURL", run.Url("Employee"));
                settings.SetValue("LoginString", login);
            }
            try
            {
                ArrayList values = new TalkToServer().GetFieldValueList(ann.Key, new ArrayList { "FirstName", "LastName" });
                Assert.Equal(new ArrayList { "Ann", "Lee" }, values);
            }
            finally
            {
                using (RegistryKey settings = Registry.CurrentUser.OpenSubKey(Settings, true))
                {
                    settings.DeleteValue("PortalURL", false);
                    settings.DeleteValue("LoginString", false);
                }
            }
        }
    }
}
