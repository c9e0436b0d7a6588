using System.Linq;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class BrowserFunctionsTests
    {
        readonly PortalFixture portal;
        public BrowserFunctionsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The dialogs whose code writes calls of browser functions into their pages (the opportunity's spell
        /// button, and the UDF dialog's access lists) open with no script error.</summary>
        [Fact]
        public void DialogsOpenWithNoScriptError()
        {
            Individual person = new Individual();
            person.LastName.Value = "Scripted";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            users.UpdateUserRights(users.ReadLoggedInUser().Key, new RightList {
                new SecurityPermissions { RightCode = RightCodePermissions.Opportunities, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant },
                new SecurityPermissions { RightCode = RightCodePermissions.UdfSetup, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant } });
            Opportunity opportunity = new Opportunity { ParentKey = person.Key };
            opportunity.Objective.Value = "Scripted deal";
            portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opportunity);

            var run = portal.InBrowser(@"
for (const url of ['Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=Opportunity&key=" + WebUtility.UrlEncode(opportunity.Key) + @"',
    'Dialogs/TabbedDialogs/Tabs/SetupUDFs/UDFDialog.aspx?ut=AN&module=AB&s=%40']) {
  await page.goto(base + url);
  await page.waitForTimeout(500);
}");
            Assert.True(!run.Errors.Any(e => e.StartsWith("script error") || e.StartsWith("the steps")), run.ToString());
        }
    }
}
