using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class AppointmentTests
    {
        readonly PortalFixture portal;

        public AppointmentTests(PortalFixture portal)
        {
            this.portal = portal;
        }

        /// <summary>The appointment dialog opens a new appointment for an entry made through the data library.</summary>
        [Fact]
        public void AppointmentDialogOpensForEntry()
        {
            Individual person = new Individual();
            person.LastName.Value = "Attendee";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/Appointment.aspx?linkKey=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains("TabbedAppointmentForm") && !html.Contains("Exception"), html);
        }

        /// <summary>The appointment dialog's Options shows the appointment's alarm and its lead time; Save stores them.</summary>
        [Fact]
        public void OptionsSetTheAlarm()
        {
            AppointmentAccess appointments = portal.Master.CreateAppointmentAccess(portal.LoginString);
            string key = appointments.QuickInsert("2030-07-01 10:00:00", 30, "Alarmed", new System.Collections.ArrayList(), new System.Collections.ArrayList(), "",
                new System.Collections.ArrayList(), new System.Collections.ArrayList(), new System.Collections.ArrayList(), "", false, false, "", 0, 0, 0);
            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/Appointment.aspx?key=" + WebUtility.UrlEncode(key) + @"');
await page.click('a:has-text(""Options"")');
await page.fill('#Content_fAlarm', '1');
await page.fill('#Content_fLeadMinutes', '15');
await Promise.all([page.waitForNavigation(), page.click('#ActionsFooter_2')]);");
            Appointment read = appointments.ReadListSpecial(key, "", "", "", "", false, 1)[0];
            Assert.True(read.Alarm.Value == 1 && read.LeadMinutes.Value == 15, run.ToString());
        }
    }
}
