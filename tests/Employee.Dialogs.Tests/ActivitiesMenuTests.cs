using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ActivitiesMenuTests
    {
        readonly PortalFixture portal;
        public ActivitiesMenuTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The date filter's Custom opens the range dialog; once its OK closes it, the list shows the range's activities.</summary>
        [Fact]
        public void CustomRangeFiltersTheList()
        {
            Individual person = new Individual();
            person.LastName.Value = "Ranged";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            foreach (string[] t in new[] { new[] { "March call", "2020-03-10 10:00:00" }, new[] { "June call", "2021-06-01 10:00:00" } })
            {
                Task task = new Task(person.Key);
                task.Text.Value = t[0];
                task.DateTime.Value = t[1];
                tasks.Insert(task);
            }
            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + WebUtility.UrlEncode(person.Key) + @"');
const [w] = await Promise.all([context.waitForEvent('page'), page.selectOption('#ActivityDateRangeFilter', { index: 6 })]);
await w.waitForSelector('#btnOk');
await w.fill('#StartDateTextBox', '2020-03-01'); await w.fill('#EndDateTextbox', '2020-03-31');
await Promise.all([page.waitForNavigation(), w.click('#btnOk')]);
return await page.textContent('body');");
            Assert.True(run.Errors.Count == 0 && run.Result.Contains("March call") && !run.Result.Contains("June call"), run.ToString());
        }

        /// <summary>The activities of an entry list an appointment's attendees as names; More &gt;&gt; runs with no script error.</summary>
        [Fact]
        public void AppointmentAttendeesAndMore()
        {
            Individual person = new Individual();
            person.LastName.Value = "Attended";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            portal.Master.CreateAppointmentAccess(portal.LoginString).QuickInsert(System.DateTime.Today.ToString("yyyy-MM-dd") + " 11:00:00", 30, "Attended meeting",
                new System.Collections.ArrayList(), new System.Collections.ArrayList { person.Key }, "", new System.Collections.ArrayList(),
                new System.Collections.ArrayList(), new System.Collections.ArrayList(), "", false, false, "", 0, 0, 0);
            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + WebUtility.UrlEncode(person.Key) + @"');
await page.click('#MoreButton a');
await page.waitForTimeout(500);
return await page.textContent('#ActivitiesGrid');");
            Assert.True(run.Errors.Count == 0 && run.Result.Contains("Attended meeting") && !run.Result.Contains("<div"), run.ToString());
        }

        /// <summary>The Delete menu item of the activities page posts back the command that deletes the chosen task.</summary>
        [Fact]
        public void DeleteMenuDeletesTheChosenTask()
        {
            Individual person = new Individual();
            person.LastName.Value = "Deleter";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            Task task = new Task(person.Key);
            task.Text.Value = "Drop the brochure";
            tasks.Insert(task);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + WebUtility.UrlEncode(person.Key);
            string html = client.Get(url);
            Match delete = Regex.Match(html, "id=\"ddDelete\"[^>]*onclick=\"activityCommand\\((?:'|&#39;)(\\w+)");
            Assert.True(delete.Success, html);
            Dictionary<string, string> form = DialogForm.Read(html);
            form["Command"] = delete.Groups[1].Value;
            form["ActivitiesGrid$current"] = "T" + task.Key;
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(tasks.ReadList(MxSearchString.MakeKEY(task.Key)).Count == 0, done);
        }
    }
}
