using System;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>A click on a row of a list, in headless Chromium, logged in as the partner (BrowserJobsTests.Visit).</summary>
    [Collection("dialogs")]
    public class RowClickTests
    {
        readonly PortalFixture portal;
        public RowClickTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void PartnerAddsAnOpportunityForTheAddressBookEntryClicked()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "FullName");
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.OPPORTUNITY, "*Default Opportunity View", "Objective");
            string name = "Clickco " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            var clicked = new Company { CompanyName = { Value = name + " B" } };
            entries.Insert(new Company { CompanyName = { Value = name + " A" } });
            entries.Insert(clicked);
            var run = Chromium.Steps(portal.BaseUrl, BrowserJobsTests.Visit + @"
                await page.goto(base + 'Content/Opportunities.aspx');
                const addBefore = await page.getAttribute('#EDIT__ADDNEW', 'disabled');   // no current entry yet
                await page.goto(base + 'Content/AddressBook.aspx');
                await Promise.all([page.waitForNavigation({ timeout: 5000 }).catch(() => {}), page.click('table.maxgrid tr[onclick]:has-text(""" + name + @" B"")')]);
                await page.goto(base + 'Content/Opportunities.aspx');
                await page.click('.ddmenuhead >> nth=0');
                const [dialog] = await Promise.all([context.waitForEvent('page', { timeout: 5000 }), page.click('#EDIT__ADDNEW')]);
                const tab = await frame(dialog, /Opportunity\.aspx/);
                await tab.fill('[name=""Content$fieldEditObjective""]', 'Gears for " + name + @"');
                await Promise.all([tab.waitForNavigation(), tab.click('#ActionsFooter_2')]);
                await dialog.waitForTimeout(1500);
                await page.goto(base + 'Dialogs/TabbedDialogs/AddressBook.aspx?TabDialog=AddressBook&key=" + Uri.EscapeDataString(clicked.Key) + @"');
                await Promise.all([page.waitForNavigation(), page.click('#opportunities')]);
                return addBefore + ' ' + (await page.evaluate(() => document.body.innerText)).includes('Gears for " + name + @"');");
            // Add is greyed out until an entry is current; then its dialog saves under the entry clicked, with no alert.
            Assert.True(run.Dialogs.Count == 0 && !run.Errors.Any(e => !(e.StartsWith("404 ") && e.EndsWith(".gif"))), run.ToString());
            Assert.Equal("disabled true", run.Result);
        }

        [Fact]
        public void ARowClickLeavesOneRowHighlighted()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Description");
            var cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            foreach (string d in new[] { "Loose hinge", "Bent rail" })
                cases.Insert(new CSCase { Description = { Value = d }, ContactKey = { Value = portal.VisitorKey } });
            var run = Chromium.Steps(portal.BaseUrl, BrowserJobsTests.Visit + @"
                await page.goto(base + 'Content/CSCases.aspx');
                await page.click('table.maxgrid tr[onclick]:not(.maxgrid_current)');
                return await page.$$eval('table.maxgrid tr.maxgrid_current', l => l.length);");
            Assert.True(!run.Errors.Any(e => !(e.StartsWith("404 ") && e.EndsWith(".gif"))), run.ToString());
            Assert.Equal("1", run.Result);
        }
    }
}
