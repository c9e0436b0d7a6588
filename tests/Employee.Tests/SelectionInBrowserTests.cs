using System.Linq;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Tests
{
    /// <summary>The lists' Edit › Select all on this page, Deselect all and Invert selection on this page in Chromium,
    /// and the commands on the selection: a favourite list added from it, the selected cases deleted.</summary>
    [Collection("portal")]
    public class SelectionInBrowserTests
    {
        readonly PortalFixture portal;
        public SelectionInBrowserTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AListAddedAfterSelectAllOnThisPageHoldsThatPagesEntries()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "LastName");
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            string[] keys = Enumerable.Range(0, 21).Select(i =>
            {
                Individual person = new Individual();
                person.LastName.Value = "Selected" + i.ToString("00");
                entries.Insert(person);
                return person.Key;
            }).ToArray();
            // 21 entries listed, 20 a page: Select all on this page selects the first page's 20.
            Chromium.Run run = portal.InBrowser(@"
await page.goto(base + 'Content/AddressBook.aspx');
const ticked = [];
for (const id of ['ddmenucmd008', 'ddmenucmd009', 'ddmenucmd010', 'ddmenucmd010', 'ddmenucmd008']) {
  await page.click('[onclick*=""ddmenulist0""]');
  await page.click('#' + id);
  ticked.push(await page.$$eval('input[name$=""$sel""]:checked', b => b.length));
}
const lists = await popup(() => page.evaluate(() => ddmenucmd('VIEW_FAVLIST')), 90000);
const properties = await popup(() => lists.click('#AddButton'), 90000);
await properties.fill('#txtName', 'Selected entries');
await Promise.all([properties.waitForEvent('close', { timeout: 60000 }), properties.click('#OkButton')]);
return ticked.join(' ');", "_ab_searchstring", MxSearchString.MakeLIST(keys));
            Assert.True(run.Errors.Count == 0, run.ToString());
            FavoriteListAccess access = portal.Master.CreateFavoriteListAccess(portal.LoginString);
            FavoriteList list = access.ReadList().Cast<FavoriteList>().Single(l => l.Name.Value == "Selected entries");
            Assert.Equal(20, access.GetNumberOfVisibleAbEntries(list.Key));
            // Select all on this page, Deselect all, Invert selection on this page twice, Select all on this page.
            Assert.Equal("20 0 20 0 20", run.Result);
        }
    
        [Fact]
        public void DeleteAfterSelectAllOnThisPageDeletesEveryCaseListed()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Subject");
            Individual person = new Individual();
            person.LastName.Value = "Selectcased";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            string[] keys = new[] { "Jammed tray", "Blank screen" }.Select(subject =>
            {
                CSCase theCase = new CSCase();
                theCase.ContactKey.Value = person.Key;
                theCase.Subject.Value = subject;
                cases.Insert(theCase);
                return theCase.Key;
            }).ToArray();
            Chromium.Run run = portal.InBrowser(@"
await page.goto(base + 'Content/CSCases.aspx');
await page.click('[onclick*=""ddmenulist0""]');
await page.click('#ddmenucmd005');
await page.click('[onclick*=""ddmenulist0""]');
await Promise.all([page.waitForNavigation(), page.click('#EDIT_DELETE_CASE')]);", "_cs_searchstring", MxSearchString.MakeLIST(keys));
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.True(!keys.Any(k => cases.ReadList(MxSearchString.MakeKEY(k)).Count > 0), run.ToString());
        }
    }
}
