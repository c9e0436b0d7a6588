using System;
using System.Collections;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ReminderTests
    {
        readonly PortalFixture portal;
        public ReminderTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The reminder lists an appointment whose alarm is due.</summary>
        [Fact]
        public void ReminderListsADueAlarm()
        {
            portal.Master.CreateAppointmentAccess(portal.LoginString).QuickInsert(DateTime.Now.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"), 30,
                "Due call", new ArrayList(), new ArrayList(), "", new ArrayList(), new ArrayList(), new ArrayList(), "", false, false, "", 0, 30, 0);
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/Reminder.aspx");
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains("Due call") && html.Contains("chkItemSelected"), html);
        }
    }
}
