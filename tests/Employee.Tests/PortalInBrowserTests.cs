using System;
using System.Linq;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Tests
{
    /// <summary>The content pages' menu commands, toolbar buttons, filters and module tabs as a user clicks them in
    /// Chromium, and the dialogs they open.</summary>
    [Collection("portal")]
    public class PortalInBrowserTests
    {
        readonly PortalFixture portal;
        public PortalInBrowserTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The steps after a login; login(search) logs in with the address book listing what the search
        /// finds (no startup list asked for).</summary>
        Chromium.Run Browse(string steps) => Chromium.Steps(portal.BaseUrl, "const book = '" + portal.Book + "';\n"
            + "const login = search => page.goto(base + 'TestLogin.aspx?ab=' + book + '&user=MASTER&pwd=secret&search._ab_searchstring=' + encodeURIComponent(search));\n"
            + "const popupOf = click => popup(click, 90000);\n"
            + steps);

        Individual Entry(string name)
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "LastName");
            Individual person = new Individual();
            person.LastName.Value = name;
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            return person;
        }

        static void NoErrors(Chromium.Run run) => Assert.True(run.Errors.Count == 0, run.ToString());

        [Fact]
        public void ScheduleAToDoAndAddTaskOpenANewTask()
        {
            Individual person = Entry("Todoentry");
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.TASK, "*Default Hotlist View", "Text");
            Chromium.Run run = Browse(@"
await login('" + MxSearchString.MakeKEY(person.Key) + @"');
await page.goto(base + 'Content/AddressBook.aspx');
const todo = await popupOf(() => page.evaluate(() => ddmenucmd('ACTION_CREATETASK')));
await page.goto(base + 'Content/Hotlist.aspx');
const task = await popupOf(() => page.evaluate(() => ddmenucmd('ddAddTask')));
return [todo, task].map(p => p.url().replace(/^.*\//, '')).join(' ');");
            NoErrors(run);
            Assert.Contains("HotlistTask.aspx?mode=new&key=" + Uri.EscapeDataString(person.Key), run.Result);
        }

        [Fact]
        public void DateFilterCustomCancelledKeepsTheListAndAStoredRangeIsApplied()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.TASK, "*Default Hotlist View", "Text");
            Chromium.Run run = Browse(@"
await login('');
await page.goto(base + 'Content/Hotlist.aspx');
const cancel = await popupOf(() => page.selectOption('#DateRangeFilter', 'Custom'));
await cancel.click('#btnCancel');
await page.waitForTimeout(1500);
const kept = await page.$eval('#DateRangeFilter', s => s.value);
await page.reload();
const custom = await popupOf(() => page.selectOption('#DateRangeFilter', 'Custom'));
await custom.fill('#StartDateTextBox', '2031-02-01');
await custom.fill('#EndDateTextbox', '2031-02-28');
await Promise.all([page.waitForNavigation(), custom.click('#btnOk')]);
return kept + ' ' + await page.$eval('#DateRangeFilter', s => s.value) + ' ' + (await page.content()).includes('2031-02-28');");
            NoErrors(run);
            Assert.Equal("Today Custom true", run.Result);
        }

        [Fact]
        public void TheFirstAddressBookVisitListsOnceTheStartupListIsChosen()
        {
            Entry("Startupentry");
            try
            {
                Chromium.Run run = Browse(@"
await page.goto(base + 'TestLogin.aspx?ab=' + book + '&user=MASTER&pwd=secret');
let posts = 0;
page.on('request', r => { if (r.method() == 'POST' && r.frame() === page.mainFrame()) posts++; });
const choice = await popupOf(() => page.goto(base + 'Content/AddressBook.aspx'));
await page.waitForTimeout(2000);
const before = posts;
await Promise.all([page.waitForNavigation(), choice.click('#btnOK')]);
return before + ' ' + posts;");
                NoErrors(run);
                Assert.Equal("0 1", run.Result);
            }
            finally { portal.Master.CreateAbEntryAccess(portal.LoginString).ClearDefaultStartupView(); }
        }

        [Fact]
        public void CreateCaseWithoutAnEntryShowsTheDialogsNotice()
        {
            Chromium.Run run = Browse(@"
await login('');
await page.goto(base + 'Content/CSCases.aspx');
const dialog = await popupOf(() => page.evaluate(() => ddmenucmd('EDIT_ADD_CASE')));
return await dialog.evaluate(() => document.body.innerText);");
            NoErrors(run);
            Assert.Contains("Select an address book entry to create a case.", run.Result);
        }

        [Fact]
        public void ViewInTheAddressBookGoesToTheOpportunitysEntry()
        {
            Individual person = Entry("Oppowner");
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.OPPORTUNITY, "*Default Opportunity View", "Objective");
            Opportunity opp = new Opportunity(person.Key);
            opp.Objective.Value = "Viewed in the book";
            portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opp);
            Chromium.Run run = Browse(@"
await page.goto(base + 'TestLogin.aspx?ab=' + book + '&user=MASTER&pwd=secret&search._opp_searchstring=' + encodeURIComponent('" + MxSearchString.MakeKEY(opp.Key) + @"'));
await page.goto(base + 'Content/Opportunities.aspx');
await page.click('a[title=""View in the address book""]');
await page.waitForURL(/Content\/AddressBook\.aspx/, { timeout: 60000 });
await page.waitForLoadState();
return page.url() + ' ' + await page.evaluate(() => document.body.innerText.includes('Oppowner'));");
            NoErrors(run);
            Assert.Matches("/Content/AddressBook.aspx true$", run.Result);
        }

        [Fact]
        public void TheModuleTabsShowTheirShortcutsWithoutPostingThePage()
        {
            Chromium.Run run = Browse(@"
await login('');
await page.goto(base + 'Content/Hotlist.aspx');
let posts = 0;
page.on('request', r => { if (r.method() == 'POST') posts++; });
await page.click('#shortcutTriTab2');
await page.waitForTimeout(1500);
return posts + ' ' + await page.$eval('#shortcuts2', e => e.style.display) + '|' + await page.$eval('#shortcuts0', e => e.style.display);");
            NoErrors(run);
            Assert.Equal("0 |none", run.Result);
        }

        [Fact]
        public void DeleteAsksFirstAndCancelKeepsTheEntry()
        {
            Individual person = Entry("Keptentry");
            Chromium.Run run = Browse(@"
answer = false;
await login('" + MxSearchString.MakeKEY(person.Key) + @"');
await page.goto(base + 'Content/AddressBook.aspx');
await page.evaluate(() => ddmenucmd('EDIT__DELETE'));
await page.waitForTimeout(2000);");
            NoErrors(run);
            Assert.Equal(new[] { "Delete the selected entry?" }, run.Dialogs);
            Assert.Equal(1, portal.Master.CreateAbEntryAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(person.Key)).Count);
        }

        [Fact]
        public void TheCaseAppointmentAndOpportunityDialogsShowTheirToolbarImages()
        {
            Individual person = Entry("Imagesentry");
            Chromium.Run run = Browse(@"
await login('" + MxSearchString.MakeKEY(person.Key) + @"');
await page.goto(base + 'Content/AddressBook.aspx');
for (const command of ['ACTION_CREATECASE', 'ACTION_CREATEAPPT', 'ACTION_CREATEOPP']) {
  const dialog = await popupOf(() => page.evaluate(c => ddmenucmd(c), command));
  await dialog.waitForLoadState('networkidle');
  await dialog.close();
}");
            Assert.True(run.Errors.All(e => !e.StartsWith("404")), run.ToString());
        }

        [Fact]
        public void ANewCaseFromTheAddressBookIsForTheCurrentEntry()
        {
            Individual person = Entry("Caseentry");
            Chromium.Run run = Browse(@"
await login('" + MxSearchString.MakeKEY(person.Key) + @"');
await page.goto(base + 'Content/AddressBook.aspx');
const dialog = await popupOf(() => page.evaluate(() => ddmenucmd('ACTION_CREATECASE')));
return await dialog.evaluate(() => document.body.innerText);");
            Assert.True(run.Errors.All(e => !e.StartsWith("5")), run.ToString());
            Assert.Contains("Case description", run.Result);
        }

        [Fact]
        public void ColumnSetupOpensTheListsSetupAndAddsAColumn()
        {
            Entry("Setupentry");
            Chromium.Run run = Browse(@"
await login('');
await page.goto(base + 'Content/AddressBook.aspx');
const dialog = await popupOf(() => page.evaluate(() => ddmenucmd('VIEW_COLUMNSETUP')));
const name = await dialog.$eval('#txtName', e => e.value);
await Promise.all([dialog.waitForNavigation(), dialog.click('#AddButton')]);
return name + '|' + await dialog.$$eval('#cbColumnList option', o => o.length);");
            NoErrors(run);
            Assert.Equal("*Default Address Book View|2", run.Result);
        }

        [Fact]
        public void FavouriteListsAddOpensItsPropertiesWithTheListsSelection()
        {
            Individual person = Entry("Favouriteentry");
            Chromium.Run run = Browse(@"
await login('" + MxSearchString.MakeKEY(person.Key) + @"');
await page.goto(base + 'Content/AddressBook.aspx');
const lists = await popupOf(() => page.evaluate(() => ddmenucmd('VIEW_FAVLIST')));
const properties = await popupOf(() => lists.click('#AddButton'));
return properties.url().replace(/^.*\//, '');");
            NoErrors(run);
            Assert.Equal("FavoriteListsProperties.aspx?usgctx=0&mode=ADD", run.Result);
        }
    }
}
