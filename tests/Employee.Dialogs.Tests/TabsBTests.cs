using System.Collections.Generic;
using System.Linq;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class TabsBTests
    {
        readonly PortalFixture portal;

        public TabsBTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.Opportunities, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        /// <summary>The case dialog opens on its basic-info tab for a case made through the data library; edited there
        /// and saved, the case's subject and description are read back through the library.</summary>
        [Fact]
        public void CaseBasicInfoSavesTheCase()
        {
            Individual person = new Individual();
            person.LastName.Value = "Basicinfo";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = person.Key;
            oCase.Subject.Value = "Printer jams";
            cases.Insert(oCase);

            string url = "Dialogs/TabbedDialogs/CustomerCase.aspx?key=" + WebUtility.UrlEncode(oCase.Key);
            PortalClient client = DialogSession.LoggedIn(portal);
            string opened = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK && opened.Contains("Printer jams") && !opened.Contains("Exception"), opened);

            Dictionary<string, string> form = DialogForm.Read(opened);
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "5";
            string editing = client.Post(url, DialogForm.Encode(form));
            form = DialogForm.Read(editing);
            Assert.True(form.ContainsKey("Content$fieldEditDescription") || editing.Contains("Content$fieldEditDescription"), editing);
            form["Content$fieldEditSubject"] = "Printer jams daily";
            form["Content$fieldEditDescription"] = "Tray two";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "2";
            string saved = client.Post(url, DialogForm.Encode(form));

            CSCase read = cases.ReadList(MxSearchString.MakeKEY(oCase.Key))[0];
            Assert.True(read.Subject.Value == "Printer jams daily", saved);
            Assert.Equal("Tray two", read.Description.Value);
        }

        /// <summary>Scheduling a strategy (made through the data library) from a start date dates its step and the step's
        /// activity at that date, as the activity dialog then shows.</summary>
        [Fact]
        public void ScheduledStrategyDatesTheActivities()
        {
            OpportunityActivity activity = StrategyWithActivity("Schedule plan", out string strategyKey);
            PortalClient client = DialogSession.LoggedIn(portal);
            string url = "Dialogs/TabbedDialogs/Tabs/Strategy/ScheduledStrategy.aspx?key=" + WebUtility.UrlEncode(strategyKey);
            string opened = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK && opened.Contains("Schedule plan") && !opened.Contains("Exception"), opened);

            Dictionary<string, string> form = DialogForm.Read(opened);
            form["StrategyStartDate"] = "2027-03-01";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(done.Contains("apply();"), done);

            string shown = client.Get("Dialogs/TabbedDialogs/Tabs/Strategy/StrategyActivity.aspx?key=" + WebUtility.UrlEncode(activity.Key));
            Assert.True(System.DateTime.Parse(DialogForm.Read(shown)["ActivityDate"]) == new System.DateTime(2027, 3, 1), shown);
        }

        /// <summary>The activity dialog shows an activity of the strategy the dialogs work on, and its OK keeps what was
        /// typed in that strategy.</summary>
        [Fact]
        public void StrategyActivityKeepsTheEditedActivity()
        {
            OpportunityActivity activity = StrategyWithActivity("Activity plan", out string strategyKey);
            PortalClient client = DialogSession.LoggedIn(portal);
            client.Get("Dialogs/TabbedDialogs/Tabs/Strategy/ScheduledStrategy.aspx?key=" + WebUtility.UrlEncode(strategyKey));
            string url = "Dialogs/TabbedDialogs/Tabs/Strategy/StrategyActivity.aspx?key=" + WebUtility.UrlEncode(activity.Key);
            string opened = client.Get(url);
            Dictionary<string, string> form = DialogForm.Read(opened);
            Assert.True(form["ActivityName"] == "Call the buyer" && !opened.Contains("Exception"), opened);

            form["ActivityName"] = "Visit the buyer";
            form["ActivityDate"] = "2027-03-01";
            form["ActivityCost"] = "12.5";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(done.Contains("window.returnValue='1'"), done);

            Dictionary<string, string> reopened = DialogForm.Read(client.Get(url));
            Assert.Equal("Visit the buyer", reopened["ActivityName"]);
        }

        OpportunityActivity StrategyWithActivity(string name, out string strategyKey)
        {
            Individual person = new Individual();
            person.LastName.Value = "Strategist";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            OpportunityAccess opps = portal.Master.CreateOpportunityAccess(portal.LoginString);
            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = person.Key;
            opportunity.Objective.Value = name + " deal";
            opps.Insert(opportunity);
            OpportunityStrategy plan = new OpportunityStrategy();
            plan.Name.Value = name;
            OpportunityStep step = new OpportunityStep();
            step.Name.Value = "Qualify";
            step.DurationSeconds.Value = 2 * 86400;
            OpportunityActivity activity = new OpportunityActivity();
            activity.Name.Value = "Call the buyer";
            activity.EffortSeconds.Value = 3600;
            step.Activities.Add(activity);
            plan.Steps.Add(step);
            opps.UpdateOpportunityStrategy(opportunity, plan);
            OpportunityStrategy stored = opps.ReadOpportunityStrategy(opportunity.Key);
            strategyKey = stored.Key;
            return stored.Steps.Single().Activities.Single();
        }
    }
}
