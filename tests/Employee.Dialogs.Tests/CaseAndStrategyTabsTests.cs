using System.Collections.Generic;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class CaseAndStrategyTabsTests
    {
        readonly PortalFixture portal;

        public CaseAndStrategyTabsTests(PortalFixture portal)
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
            CSCase oCase = NewCase("Printer jams");
            string saved = SaveCaseBasicInfo(oCase, "Printer jams daily", "Tray two");

            CSCase read = portal.Master.CreateCSCaseAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(oCase.Key))[0];
            Assert.True(read.Subject.Value == "Printer jams daily", saved);
            Assert.Equal("Tray two", read.Description.Value);
        }

        /// <summary>A subject longer than a case's subject takes is refused with the limit, and the case keeps its own.</summary>
        [Fact]
        public void CaseBasicInfoRefusesATooLongSubject()
        {
            CSCase oCase = NewCase("Scanner jams");
            string saved = SaveCaseBasicInfo(oCase, new string('x', 256), "Tray one");

            Assert.True(saved.Contains("[max length=255]") && !saved.Contains("{0}") && !saved.Contains(": :"), saved);
            CSCase read = portal.Master.CreateCSCaseAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(oCase.Key))[0];
            Assert.Equal("Scanner jams", read.Subject.Value);
        }

        CSCase NewCase(string subject)
        {
            Individual person = new Individual();
            person.LastName.Value = "Basicinfo";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = person.Key;
            oCase.Subject.Value = subject;
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(oCase);
            return oCase;
        }

        /// <summary>Opens the case dialog, switches it to editing, types the subject and description and saves.</summary>
        string SaveCaseBasicInfo(CSCase oCase, string subject, string description)
        {
            string url = "Dialogs/TabbedDialogs/CustomerCase.aspx?key=" + WebUtility.UrlEncode(oCase.Key);
            PortalClient client = portal.LoggedIn();
            string opened = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK && opened.Contains(oCase.Subject.Value) && !opened.Contains("Exception"), opened);

            Dictionary<string, string> form = DialogForm.Read(opened);
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "5";
            string editing = client.Post(url, DialogForm.Encode(form));
            Assert.True(editing.Contains("Content$fieldEditDescription"), editing);
            form = DialogForm.Read(editing);
            form["Content$fieldEditDefaultSubject"] = subject;
            form["Content$fieldEditDescription"] = description;
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "2";
            return client.Post(url, DialogForm.Encode(form));
        }

        /// <summary>Scheduling a strategy (made through the data library) from a start date dates its step and the step's
        /// activity at that date, as the activity dialog then shows.</summary>
        [Fact]
        public void ScheduledStrategyDatesTheActivities()
        {
            OpportunityStrategy plan = NewStrategy("Schedule plan", true);
            OpportunityActivity activity = plan.Steps[0].Activities[0];
            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/TabbedDialogs/Tabs/Strategy/ScheduledStrategy.aspx?key=" + WebUtility.UrlEncode(plan.Key);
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

        /// <summary>A strategy with no steps has no dates to choose: the dialog schedules it at once and says so.</summary>
        [Fact]
        public void ScheduledStrategyWithoutStepsIsScheduledAtOnce()
        {
            OpportunityStrategy plan = NewStrategy("Stepless plan", false);
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/Tabs/Strategy/ScheduledStrategy.aspx?key=" + WebUtility.UrlEncode(plan.Key));
            Assert.True(html.Contains("Strategy scheduled") && !html.Contains("name=\"StrategyStartDate\"") && !html.Contains("Exception"), html);
        }

        /// <summary>The activity dialog shows an activity of the strategy the dialogs work on, and its OK keeps what was
        /// typed in that strategy.</summary>
        [Fact]
        public void StrategyActivityKeepsTheEditedActivity()
        {
            OpportunityStrategy plan = NewStrategy("Activity plan", true);
            OpportunityActivity activity = plan.Steps[0].Activities[0];
            PortalClient client = portal.LoggedIn();
            client.Get("Dialogs/TabbedDialogs/Tabs/Strategy/ScheduledStrategy.aspx?key=" + WebUtility.UrlEncode(plan.Key));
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

        /// <summary>An opportunity's strategy made through the data library, with a step of two days holding an activity or with no step.</summary>
        OpportunityStrategy NewStrategy(string name, bool withActivity)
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
            if (withActivity)
            {
                OpportunityStep step = new OpportunityStep();
                step.Name.Value = "Qualify";
                step.DurationSeconds.Value = 2 * 86400;
                OpportunityActivity activity = new OpportunityActivity();
                activity.Name.Value = "Call the buyer";
                activity.EffortSeconds.Value = 3600;
                step.Activities.Add(activity);
                plan.Steps.Add(step);
            }
            opps.UpdateOpportunityStrategy(opportunity, plan);
            return opps.ReadOpportunityStrategy(opportunity.Key);
        }
    }
}
