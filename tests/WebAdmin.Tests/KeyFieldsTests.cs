using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class KeyFieldsTests
    {
        readonly PortalFixture portal;
        public KeyFieldsTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AKeyFieldListIsAddedWithFieldsForTwoKindsOfRecordAndOpenedAgain()
        {
            DetailFieldAccess fields = portal.Master.CreateDetailFieldAccess(portal.LoginString);
            UdfSetupAlphanumeric budget = new UdfSetupAlphanumeric { Name = { Value = "Budget" }, ForAbEntry = true, MaximumCharacters = { Value = 20 } };
            UdfSetupAlphanumeric rival = new UdfSetupAlphanumeric { Name = { Value = "Rival" }, ForOpportunity = true, MaximumCharacters = { Value = 20 } };
            fields.UdfSetupInsert(budget);
            fields.UdfSetupInsert(rival);
            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=KEYFIELDS");
            browser.PostBack("KeyFieldsAddButton");
            browser.PostBack("KeyFieldsSaveButton", new Dictionary<string, string>
            {
                ["ListNameText"] = "Call basics", [CheckBox(browser.Html, 1, "Budget")] = "on", [CheckBox(browser.Html, 6, "Rival")] = "on",
            });
            Assert.Contains("Call basics", browser.Html);

            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            Option company = portal.Master.CreateAbEntryAccess(portal.LoginString).ReadKeyFieldListList(new Company()).Cast<Option>().Single(o => o.DisplayValue == "Call basics");
            Option opportunity = portal.Master.CreateOpportunityAccess(portal.LoginString).ReadKeyFieldListList(new Opportunity()).Cast<Option>().Single(o => o.DisplayValue == "Call basics");
            Assert.Equal(new[] { budget.Key }, udfs.ReadKeyFieldList(company.FieldValue).Cast<UdfDefinition>().Select(d => d.Key));
            Assert.Equal(new[] { rival.Key }, udfs.ReadKeyFieldList(opportunity.FieldValue).Cast<UdfDefinition>().Select(d => d.Key));

            OptionList lists = portal.Master.CreateOptionAccess(portal.LoginString).ReadAllKeyFieldListLists();
            int row = lists.Cast<Option>().Select(o => o.DisplayValue).OrderBy(n => n).ToList().IndexOf("Call basics");
            browser.PostBack("KeyFieldsGridView", argument: "Edit$" + row);
            Assert.Equal("Call basics", browser.ValueOf("ListNameText"));
        }

        /// <summary>The name of the tree's check box of the field named name under the entry type of that index.</summary>
        static string CheckBox(string html, int entryType, string name)
        {
            return Regex.Matches(html, "name=\"([^\"]*TreeView_cs_" + entryType + "_\\d+)\" type=\"checkbox\" />(?:\\s|<[^>]*>)*" + name + "\\b")
                .Cast<Match>().First().Groups[1].Value;
        }
    }
}
