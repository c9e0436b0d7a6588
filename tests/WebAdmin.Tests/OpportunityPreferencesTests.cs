using System.Collections.Generic;
using System.Linq;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class OpportunityPreferencesTests
    {
        readonly PortalFixture portal;
        public OpportunityPreferencesTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AConfidenceRatingIsAddedInTheOpportunityPreferences()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=OPPS");
            browser.PostBack("OppCategoriesTreeView", null, "sel|1_0");     // the confidence ratings' "add" link
            browser.PostBack("OppCategorySubmitButton", new Dictionary<string, string> { ["OppCategoryValue"] = "Likely" });

            Assert.Contains("<u>Likely</u>", browser.Html);     // the tree shows the new item
            Assert.Contains("Likely", portal.Master.CreateUdfAccess(portal.LoginString).ReadOpportunityConfidenceRatingUdfSetup().Items
                .Cast<UdfSetupTableItem>().Select(i => i.Name.Value));
        }

        [Fact]
        public void ACompletionReasonForLostOpportunitiesIsAddedInTheOpportunityPreferences()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=OPPS");
            browser.PostBack("OppCategoriesTreeView", null, "sel|2_1_0");     // the lost reasons' "add" link
            browser.PostBack("OppCategorySubmitButton", new Dictionary<string, string> { ["OppCategoryValue"] = "Too dear" });

            Assert.Contains("<u>Too dear</u>", browser.Html);     // the tree shows the new reason
            Assert.Contains("Too dear", portal.Master.CreateOpportunityAccess(portal.LoginString).GetReasonListForStatus(4)     // lost
                .Cast<Option>().Select(o => o.DisplayValue));
        }

        [Fact]
        public void AStageIsAddedAndOpenedByClickingTheStageTree()
        {
            var run = portal.Click(@"
                await page.goto(base + 'Content/Preferences.aspx?CID=OPPS');
                await page.click('[id$=OppCategoriesTreeView] table[width=""30%""] >> nth=0');     // the stage table's header row
                await page.click('[id$=OppCategoriesTreeView_0_0_txt]');             // the stages' ""add"" link
                await page.fill('[id$=StageRangeFromText]', '10', { timeout: 10000 });
                await page.fill('[id$=StageRangeToText]', '30');
                await page.fill('[id$=OppCategoryValue]', 'Qualified');
                await page.click('[id$=OppCategorySubmitButton]');
                await page.click('[id$=OppCategoriesTreeView] span:text-is(""Qualified"")', { timeout: 10000 });
                await page.waitForFunction(() => document.querySelector('[id$=OppCategoryValue]'));
                return await page.inputValue('[id$=OppCategoryValue]');");
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.Equal("Qualified", run.Result);
        }
    }
}
