using System;
using System.Collections;
using Employee.Tests;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ReminderTests
    {
        readonly PortalFixture portal;
        public ReminderTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The reminder lists a due alarm; Complete, for all the alarms listed, completes it, and it is listed no more.</summary>
        [Fact]
        public void CompleteCompletesTheDueAlarm()
        {
            portal.Master.CreateAppointmentAccess(portal.LoginString).QuickInsert(DateTime.Now.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"), 30,
                "Due call", new ArrayList(), new ArrayList(), "", new ArrayList(), new ArrayList(), new ArrayList(), "", false, false, "", 0, 30, 0);
            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/Reminder.aspx');
const listed = (await page.textContent('form')).includes('Due call');
await Promise.all([page.waitForNavigation(), page.click('#rdoApplyAll')]);
await Promise.all([page.waitForNavigation(), page.click('#btnComplete')]);
await page.goto(base + 'Dialogs/Reminder.aspx');
return listed + ' ' + (await page.textContent('form')).includes('Due call');");
            Assert.True(run.Result == "true false", run.ToString());
        }
    }
}
