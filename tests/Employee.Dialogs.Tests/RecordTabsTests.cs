using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class RecordTabsTests
    {
        readonly PortalFixture portal;

        public RecordTabsTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.Opportunities, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        /// <summary>A stored opportunity opens for viewing; after Edit, the objective changed on its basic info is stored.</summary>
        [Fact]
        public void OpportunityDialogSavesTheObjective()
        {
            Individual person = new Individual();
            person.LastName.Value = "Buyer";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = person.Key;
            opportunity.Objective.Value = "Old deal";
            portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opportunity);

            string saved = Save("Dialogs/TabbedDialogs/Opportunity.aspx?key=" + WebUtility.UrlEncode(opportunity.Key), "Content$fObjective", "New deal", "2", edit: true);
            Opportunity read = portal.Master.CreateOpportunityAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(opportunity.Key))[0];
            Assert.True(read.Objective.Value == "New deal", saved);
        }

        /// <summary>A stored appointment opened by its key is moved to another start.</summary>
        [Fact]
        public void AppointmentDialogMovesTheAppointment()
        {
            AppointmentAccess appointments = portal.Master.CreateAppointmentAccess(portal.LoginString);
            string key = appointments.QuickInsert("2030-05-06 10:00:00", 30, "Review", new ArrayList(), new ArrayList(), "", new ArrayList(),
                new ArrayList(), new ArrayList(), "", false, false, "", 0, 0, 0);

            string saved = Save("Dialogs/TabbedDialogs/Appointment.aspx?key=" + WebUtility.UrlEncode(key), "Content$fDateTime", "2030-05-07 14:00:00", "1");
            Appointment read = appointments.ReadListSpecial(key, "", "", "", "", false, 1)[0];
            Assert.True(read.DateTime.Value.StartsWith("2030-05-07 14:00"), read.DateTime.Value + "\n" + saved);
        }

        /// <summary>A new appointment typed in the appointment dialog is stored.</summary>
        [Fact]
        public void AppointmentDialogStoresANewAppointment()
        {
            string url = "Dialogs/TabbedDialogs/Appointment.aspx";
            PortalClient client = portal.LoggedIn();
            Dictionary<string, string> form = DialogForm.Read(client.Get(url));
            Assert.True(form.ContainsKey("Content$fText"), string.Join(",", form.Keys));
            form["Content$fText"] = "Site visit";
            form["Content$fDateTime"] = "2030-06-01 09:00:00";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "1";
            string saved = client.Post(url, DialogForm.Encode(form));
            string me = portal.Master.CreateUserAccess(portal.LoginString).ReadLoggedInUser().Key;
            var read = portal.Master.CreateAppointmentAccess(portal.LoginString).ReadListSpecial("", me, "", "", "", false, 0).Cast<Appointment>().Where(a => a.Text.Value == "Site visit").ToList();
            Assert.True(read.Count == 1 && read[0].DateTime.Value.StartsWith("2030-06-01 09:00"), saved);
        }

        /// <summary>A new opportunity for an entry (?masterKey=) is stored with the objective typed on its basic info.</summary>
        [Fact]
        public void NewOpportunityIsStored()
        {
            Individual person = new Individual();
            person.LastName.Value = "Newbuyer";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            string saved = Save("Dialogs/TabbedDialogs/Opportunity.aspx?masterKey=" + WebUtility.UrlEncode(person.Key), "Content$fObjective", "First deal", "2");
            OpportunityList read = portal.Master.CreateOpportunityAccess(portal.LoginString).ReadList(MxSearchString.MakeEQ("Objective", "First deal"));
            Assert.True(read.Count == 1, saved);
        }

        /// <summary>Opens the dialog (and presses Edit when asked), types the value into the box and presses the footer's
        /// button of the action; each step only where the page shows that button and box.</summary>
        string Save(string url, string box, string value, string action, bool edit = false)
        {
            PortalClient client = portal.LoggedIn();
            string html = client.Get(url);
            if (edit)
            {
                Assert.False(DialogForm.Read(html).ContainsKey(box), "a box before Edit\n" + html);
                html = Press(client, url, html, "5");
            }
            Dictionary<string, string> form = DialogForm.Read(html);
            Assert.True(client.Status == HttpStatusCode.OK && form.ContainsKey(box), html);
            form[box] = value;
            return Press(client, url, html, action, form);
        }

        static string Press(PortalClient client, string url, string html, string action, Dictionary<string, string> form = null)
        {
            Assert.True(html.Contains("id=\"ActionsFooter_" + action + "\""), "no footer button " + action + "\n" + html);
            form = form ?? DialogForm.Read(html);
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = action;
            return client.Post(url, DialogForm.Encode(form));
        }
    }
}
