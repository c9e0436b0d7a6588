using System;
using System.Collections;
using Employee.Tests;
using Valraria.Data;
using Valraria.Tests;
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

        /// <summary>Of two due alarms whose keys begin alike (…-56 and …-560), the second ticked on the second page is
        /// the only one ticked back on the first page, and Complete for the selected completes it alone.</summary>
        [Fact]
        public void CompleteForTheSelectedLeavesAnAlarmWhoseKeyBeginsTheSelectedOnesKey()
        {
            string book = "Rem" + Guid.NewGuid().ToString("N").Substring(0, 8);
            AddressBookMaster.CreateAddressBookDB(book, book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", book, book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            AddressBookMaster master = new AddressBookMaster();
            AppointmentAccess appointments = master.CreateAppointmentAccess(master.Login(book, "MASTER", "secret", false));
            Func<int, string, string> due = (minutes, text) => appointments.QuickInsert(DateTime.Now.AddMinutes(minutes).ToString("yyyy-MM-dd HH:mm:ss"), 10,
                text, new ArrayList(), new ArrayList(), "", new ArrayList(), new ArrayList(), new ArrayList(), "", false, false, "", 0, 60, 0);
            string first = due(1, "First alarm");
            for (int i = 2; i <= 10; i++)
                due(i, "Alarm " + i);
            for (string key = due(30, "Second alarm"); !key.StartsWith(first); key = due(30, "Second alarm"))
                appointments.MarkComplete(new ArrayList { key });
            var run = Chromium.Steps(portal.BaseUrl, "await page.goto(base + 'TestLogin.aspx?ab=" + book + "&user=MASTER&pwd=secret');" + @"
await page.goto(base + 'Dialogs/Reminder.aspx');
await Promise.all([page.waitForNavigation(), page.click('a[href*=""Page$2""]')]);
await Promise.all([page.waitForNavigation(), page.click('tr:has-text(""Second alarm"") input[type=checkbox]')]);
await Promise.all([page.waitForNavigation(), page.click('a[href*=""Page$1""]')]);
const ticked = await page.isChecked('tr:has-text(""First alarm"") input[type=checkbox]');
await Promise.all([page.waitForNavigation(), page.click('#btnComplete')]);
await page.goto(base + 'Dialogs/Reminder.aspx');
const form = await page.textContent('form');
return ticked + ' ' + form.includes('First alarm') + ' ' + form.includes('Second alarm');");
            Assert.True(run.Result == "false true false", run.ToString());
        }
    }
}
