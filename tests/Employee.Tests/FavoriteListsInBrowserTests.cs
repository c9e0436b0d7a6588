using System.Linq;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Tests
{
    /// <summary>The address book's View › Favorite lists › Add… in Chromium: the properties dialog as the favourite lists
    /// dialog opens it.</summary>
    [Collection("portal")]
    public class FavoriteListsInBrowserTests
    {
        readonly PortalFixture portal;
        public FavoriteListsInBrowserTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>Logs in with the address book listing what the search finds, opens the address book, its favourite
        /// lists and Add…; then the steps, with <c>properties</c> the dialog.</summary>
        Chromium.Run AddDialog(string search, string steps)
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "LastName");
            return portal.InBrowser(@"
await page.goto(base + 'Content/AddressBook.aspx');
const lists = await popup(() => page.evaluate(() => ddmenucmd('VIEW_FAVLIST')), 90000);
const properties = await popup(() => lists.click('#AddButton'), 90000);
" + steps, "_ab_searchstring", search);
        }

        string Entry(string name)
        {
            Individual person = new Individual();
            person.LastName.Value = name;
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            return person.Key;
        }

        [Fact]
        public void OkWithoutANameAlertsAndKeepsTheDialog()
        {
            Chromium.Run run = AddDialog("", @"
await properties.click('#OkButton');
await properties.waitForTimeout(2000);
return String(properties.isClosed());");
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.Equal(new[] { "The Name field is mandatory for a Favorite List." }, run.Dialogs);
            Assert.Equal("false", run.Result);
        }

        [Fact]
        public void AListAddedFromTheAddressBookHoldsTheEntriesItLists()
        {
            string ann = Entry("Favlistann"), bob = Entry("Favlistbob");
            Chromium.Run run = AddDialog(MxSearchString.MakeLIST(ann, bob), @"
await properties.fill('#txtName', 'Listed entries');
await Promise.all([properties.waitForEvent('close', { timeout: 60000 }), properties.click('#OkButton')]);");
            Assert.True(run.Errors.Count == 0, run.ToString());
            FavoriteListAccess access = portal.Master.CreateFavoriteListAccess(portal.LoginString);
            FavoriteList list = access.ReadList().Cast<FavoriteList>().Single(l => l.Name.Value == "Listed entries");
            Assert.Equal(2, access.GetNumberOfVisibleAbEntries(list.Key));
        }

        [Fact]
        public void ANewListShowsItsOwnerAndPublicReadAccess()
        {
            Chromium.Run run = AddDialog("", @"
const chosen = id => properties.$eval(id, s => s.options[s.selectedIndex].text);
return await chosen('#fieldFullAccess') + '|' + await chosen('#fieldReadAccess');");
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.Equal("MASTER|Public", run.Result);
        }
    }
}
