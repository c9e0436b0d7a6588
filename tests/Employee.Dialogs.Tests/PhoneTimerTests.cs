using System.Linq;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class PhoneTimerTests
    {
        readonly PortalFixture portal;
        public PhoneTimerTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The phone dialer lists the entry's number once; Answered opens the phone timer, and the note typed
        /// there is logged, once the call is hung up and saved, as a phone-call note naming the entry.</summary>
        [Fact]
        public void AnsweredCallIsTimedAndLogged()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            me.Logging.PhoneCallsToNoteAndPhoneLog.Value = true;
            users.Update(me);
            Individual person = new Individual();
            person.LastName.Value = "Answerer";
            person.Phone1.Value = "555-0142";
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(person);

            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/AddressBook.aspx?key=" + WebUtility.UrlEncode(person.Key) + @"');
const [prompt] = await Promise.all([context.waitForEvent('page'), page.evaluate(() => openPhoneMakeCallFromDialog('" + WebUtility.UrlEncode(person.Key) + @"', 'ABGRID'))]);
await prompt.waitForSelector('#ddlPhone');
const numbers = await prompt.$$eval('#ddlPhone option', o => o.length);
const [timer] = await Promise.all([context.waitForEvent('page'), prompt.click('#btnAnswered')]);
await timer.fill('#txtNote', 'Wants a quote');
await timer.waitForTimeout(1500);
await Promise.all([timer.waitForNavigation(), timer.click('#btnHangup')]);
await Promise.all([timer.waitForEvent('close'), timer.click('#btnHangup')]);
return numbers;");
            Note note = entries.ReadNoteList(person.Key).Cast<Note>().SingleOrDefault();
            Assert.True(run.Result == "1" && note != null && note.Text.Value.StartsWith("Phone Call: Answerer") && note.Text.Value.Contains("Duration: 00:00:0") && note.Text.Value.Contains("\nWants a quote"),
                run + "\n" + (note == null ? "no note" : note.Text.Value));
        }
    }
}
