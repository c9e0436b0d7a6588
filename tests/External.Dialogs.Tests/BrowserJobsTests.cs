using System;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>Jobs as a visitor or the administrator does them in headless Chromium, from the page that opens them,
    /// logged in through the test copy's TestLogin module.</summary>
    [Collection("dialogs")]
    public class BrowserJobsTests
    {
        readonly PortalFixture portal;
        public BrowserJobsTests(PortalFixture portal) { this.portal = portal; }

        internal const string Visit = "await page.goto(base + 'PopupTimeOut.aspx?testlogin=VISITOR&pwd=PW');\n" +
            "const frame = async (p, re) => { for (let i = 0; i < 60; i++) { const f = p.frames().find(f => re.test(f.url())); if (f) return f; await p.waitForTimeout(500); } };\n";
        const string Administer = "await page.goto(base + 'PopupTimeOut.aspx?testlogin=MASTER&pwd=secret&admin=1');\n";

        Chromium.Run Steps(string steps) => Chromium.Steps(portal.BaseUrl, steps);

        /// <summary>No script error and no error page (a missing image is another job's).</summary>
        static void NoErrors(Chromium.Run run) => Assert.True(!run.Errors.Any(e => !(e.StartsWith("404 ") && e.EndsWith(".gif"))), run.ToString());

        [Fact]
        public void NewsWithoutStoriesShowsTheNoNewsPage()
        {
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/MyWorkDay/mwdannouncements.aspx');
                const news = page.frames().find(f => /Noannouncements/i.test(f.url()));
                await news.waitForLoadState();
                return await news.evaluate(() => document.body.innerText);");
            NoErrors(run);
            Assert.Contains("no news", run.Result);
        }

        [Fact]
        public void CaseWizardOpensFromTheEditMenu()
        {
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/CSCases.aspx');
                await page.click('.ddmenuhead >> text=Edit');
                const [wizard] = await Promise.all([context.waitForEvent('page'), page.click('#CASEWIZARD')]);
                await wizard.waitForLoadState();
                return wizard.url() + ' ' + await wizard.locator('[name=btnNext]').count();");
            NoErrors(run);
            Assert.Equal(portal.BaseUrl + "Dialogs/CSCases/CaseWizard.aspx 1", run.Result);
        }

        [Fact]
        public void ADoubleClickOnACaseOfTheListOpensItsDialog()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Description");
            var c = new CSCase { Description = { Value = "Rattling lid" }, ContactKey = { Value = portal.VisitorKey } };
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(c);
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/CSCases.aspx');
                const [dialog] = await Promise.all([context.waitForEvent('page'), page.dblclick('table.maxgrid tr[onclick]:has-text(""Rattling lid"")')]);
                const tab = await frame(dialog, /CustomerCase\.aspx/i);
                return decodeURIComponent(tab.url());");
            NoErrors(run);
            Assert.Contains("key=" + c.Key, run.Result);
        }

        /// <summary>The text of the tab after a click on it, in the tabbed dialog at that address.</summary>
        string Tab(string dialog, string tab, out Chromium.Run run)
        {
            run = Steps(Visit + @"
                await page.goto(base + 'Dialogs/TabbedDialogs/" + dialog + @"');
                await Promise.all([page.waitForNavigation(), page.click('#" + tab + @"')]);
                return await page.evaluate(() => document.body.innerText);");
            return run.Result;
        }

        [Fact]
        public void CaseDialogOpensItsNotesTab()
        {
            var c = new CSCase(portal.VisitorKey) { Subject = { Value = "Noisy fan" } };
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(c);
            Tab("CustomerCase.aspx?key=" + Uri.EscapeDataString(c.Key), "notes", out var run);
            NoErrors(run);
        }

        [Fact]
        public void AddressBookDialogOpensItsNotesAndDocumentsTabs()
        {
            var company = new Company { CompanyName = { Value = "Tabco" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            string notes = Tab("AddressBook.aspx?key=" + Uri.EscapeDataString(company.Key), "notes", out var run);
            NoErrors(run);
            Assert.Contains("All types", notes);
            Tab("AddressBook.aspx?key=" + Uri.EscapeDataString(company.Key), "documents", out run);
            NoErrors(run);
        }

        [Fact]
        public void ConfigurationManagerOpensAnEditorAndReloadsOnceItIsClosed()
        {
            var run = Steps(Administer + @"
                await page.goto(base + 'Admin/ConfigMgr.aspx');
                const switches = await page.$$eval('input[type=image][id*=imgVisible]', l => l.map(i => i.alt + ':' + (i.src.endsWith('.gif') ? 1 : 0)));
                let reloaded = 0;
                page.on('load', () => reloaded++);
                const [editor] = await Promise.all([context.waitForEvent('page'), page.click('[onclick^=showNewsEditor]')]);
                await editor.waitForLoadState();
                await page.waitForTimeout(1000);
                const before = reloaded;
                await editor.close();
                await page.waitForTimeout(2000);
                return editor.url().replace(/.*\//, '') + ' ' + before + ' ' + reloaded + ' ' + switches[0];");
            Assert.True(!run.Errors.Any(e => e.Contains("script error") || e.Contains("/check")), run.ToString());
            Assert.Matches(@"^NewsAdmin\.aspx 0 1 Show or hide this section in the portal:1$", run.Result);
        }

        [Fact]
        public void MainPageShowsItsMenusOnAClickAndItsImages()
        {
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/Opportunities.aspx');
                await page.waitForTimeout(1000);
                const shown = () => page.evaluate(() => getComputedStyle(document.getElementById('ddmenulist0')).display);
                const before = await shown();
                await page.click('.ddmenuhead >> nth=0');
                const after = await shown();
                const alts = await page.$$eval('#header img', l => l.map(i => i.alt).join('|'));
                const shortcuts = await page.$$eval('[id=shdivopp]', l => l.filter(d => d.offsetParent).length);
                return [before, after, alts, shortcuts].join(' ');");
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.Equal("none block Log out|Help 1", run.Result);
        }

        /// <summary>The header's second menu block, which only the first starts open beside, starts closed and opens on a
        /// click on its title.</summary>
        [Fact]
        public void MainPagesSecondMenuBlockStartsClosedAndOpensOnAClick()
        {
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/Opportunities.aspx');
                await page.waitForTimeout(1000);
                const shown = () => page.evaluate(() => [0, 1].map(i => !!document.getElementById('menublockcontent' + i).offsetParent).join(' '));
                const before = await shown();
                await page.click('#ml1');   // a javascript: link runs after the click returns
                await page.waitForFunction(() => !!document.getElementById('menublockcontent1').offsetParent, null, { timeout: 5000 }).catch(() => {});
                return before + ' ' + await shown();");
            NoErrors(run);
            Assert.Equal("true false true true", run.Result);
        }

        [Fact]
        public void PartnerAddsACompanyLead()
        {
            string name = "Leadco " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/AddressBook.aspx');
                await page.click('.ddmenuhead >> nth=0');
                const [dialog] = await Promise.all([context.waitForEvent('page'), page.click('#EDIT_ADDCOMPANYLEAD')]);
                let tab = await frame(dialog, /AddressBook\.aspx/);
                await Promise.all([tab.waitForNavigation(), tab.click('#ActionsFooter_2')]);   // Save without a name: told why
                tab = await frame(dialog, /AddressBook\.aspx/);
                await tab.fill('[name=""Content$fieldCompanyName""]', '" + name + @"');
                await Promise.all([tab.waitForNavigation(), tab.click('#ActionsFooter_2')]);");
            NoErrors(run);
            Assert.Contains(run.Dialogs, d => d.Contains("The entry needs a name."));
            Assert.Single(portal.Master.CreateAbEntryAccess(portal.LoginString).ReadList("EQ(CompanyName,\"" + name + "\")", 0).Cast<AbEntry>());
        }

        /// <summary>The entry's dialog opens on a double click on its row; the opportunity added on its Opportunities tab
        /// is saved under the entry with the confidence rating chosen, and the dialog leaves edit mode.</summary>
        [Fact]
        public void PartnerAddsARatedOpportunityFromTheEntrysDialog()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "FullName");
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            var likely = new UdfSetupTableItem { Name = { Value = "Likely" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadOpportunityConfidenceRatingUdfSetup().Key, ref likely);
            var company = new Company { CompanyName = { Value = "Oppco" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/AddressBook.aspx');
                const [entry] = await Promise.all([context.waitForEvent('page'), page.dblclick('table.maxgrid tr[onclick]:has-text(""Oppco"")')]);
                const basic = await frame(entry, /AddressBook\.aspx/);
                await Promise.all([basic.waitForNavigation(), basic.click('#opportunities')]);
                const list = await frame(entry, /AddressBook\.aspx/);
                const [dialog] = await Promise.all([context.waitForEvent('page'), list.click('#ActionsFooter_6')]);
                let tab = await frame(dialog, /Opportunity\.aspx/);
                await tab.fill('[name=""Content$fieldEditObjective""]', 'Pumps for Oppco');
                await tab.selectOption('[name=""Content$fieldEditConfidence""]', { label: 'Likely' });
                await tab.click('#ActionsFooter_1');   // OK: saves and closes the dialog's window
                await dialog.waitForEvent('close', { timeout: 6000 }).catch(() => {});
                return dialog.isClosed() ? 'closed' : 'open';");
            NoErrors(run);
            Assert.True(run.Dialogs.Count == 0 && run.Result == "closed", run.ToString());
            Opportunity opp = portal.Master.CreateOpportunityAccess(portal.LoginString).ReadList("EQ(Objective,\"Pumps for Oppco\")").Cast<Opportunity>().Single();
            Assert.Equal(company.Key, opp.ParentKey);
            var rating = (MxTable)udfs.ReadUdf(new UdfDefinition { Tag = udfs.ReadOpportunityConfidenceRatingUdfSetup().Key }, opp.Key);
            Assert.Equal("Likely", rating.Items.Cast<Option>().Single().DisplayValue);
        }

        [Fact]
        public void TheEntrysDialogClosesOnClose()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "FullName");
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(new Company { CompanyName = { Value = "Closeco" } });
            var run = Steps(Visit + @"
                await page.goto(base + 'Content/AddressBook.aspx');
                const [entry] = await Promise.all([context.waitForEvent('page'), page.dblclick('table.maxgrid tr[onclick]:has-text(""Closeco"")')]);
                const basic = await frame(entry, /AddressBook\.aspx/);
                await Promise.all([basic.waitForNavigation(), basic.click('#ActionsFooter_3')]);   // Cancel: the footer shows Close
                await (await frame(entry, /AddressBook\.aspx/)).click('#ActionsFooter_4');
                await entry.waitForEvent('close', { timeout: 6000 }).catch(() => {});
                return entry.isClosed() ? 'closed' : 'open';");
            NoErrors(run);
            Assert.Equal("closed", run.Result);
        }

        [Fact]
        public void PartnerAddsAnOpportunityForTheAddressBooksCurrentEntry()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "FullName");
            string name = "Parentco " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var run = Steps(Visit + @"
                const open = async (list, command) => {
                  await page.goto(base + 'Content/' + list);
                  await page.click('.ddmenuhead >> nth=0');
                  const [dialog] = await Promise.all([context.waitForEvent('page'), page.click(command)]);
                  return [dialog, await frame(dialog, /(AddressBook|Opportunity)\.aspx/)];
                };
                let [dialog, tab] = await open('AddressBook.aspx', '#EDIT_ADDCOMPANYLEAD');   // the new lead becomes the current entry
                await tab.fill('[name=""Content$fieldCompanyName""]', '" + name + @"');
                await Promise.all([tab.waitForNavigation(), tab.click('#ActionsFooter_2')]);
                await Promise.all([page.waitForNavigation(), dialog.close()]);   // the list posts its command back once the dialog is closed
                await page.goto(base + 'Content/AddressBook.aspx');
                [dialog, tab] = await open('Opportunities.aspx', '#EDIT__ADDNEW');
                await tab.fill('[name=""Content$fieldEditObjective""]', 'Valves for " + name + @"');
                await Promise.all([tab.waitForNavigation(), tab.click('#ActionsFooter_2')]);
                await dialog.waitForTimeout(1500);");
            NoErrors(run);
            AbEntry company = portal.Master.CreateAbEntryAccess(portal.LoginString).ReadList("EQ(CompanyName,\"" + name + "\")", 0).Cast<AbEntry>().Single();
            Opportunity opp = portal.Master.CreateOpportunityAccess(portal.LoginString).ReadList("EQ(Objective,\"Valves for " + name + "\")").Cast<Opportunity>().Single();
            Assert.Equal(company.Key, opp.ParentKey);
        }
    }
}
