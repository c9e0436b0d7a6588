using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class HotlistTests
    {
        readonly PortalFixture portal;
        public HotlistTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>A task written in the hotlist form opened for an entry is stored as that entry's task; OK's answer
        /// closes the form and alerts nothing.</summary>
        [Fact]
        public void HotlistFormSavesATaskOfTheEntry()
        {
            Individual person = new Individual();
            person.LastName.Value = "Hotlisted";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/Hotlist/HotlistTask.aspx?mode=new&key=" + WebUtility.UrlEncode(person.Key);
            var form = DialogForm.Read(client.Get(url));
            form["ActivityTextbox"] = "Send the brochure";
            form["RelatedToRadio"] = "";
            form["btnOk"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));

            TaskList tasks = portal.Master.CreateTaskAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(person.Key));
            Assert.True(done.Contains("window.returnValue = '1'") && !done.Contains("alert(") && tasks.Cast<Task>().Any(t => t.Text.Value == "Send the brochure" && t.ParentKey.Value == person.Key), done);
        }

        /// <summary>A task at the time of another task of the user is not saved: the form asks first.</summary>
        [Fact]
        public void HotlistFormAsksBeforeATaskAtTheTimeOfAnother()
        {
            Individual person = new Individual();
            person.LastName.Value = "Busy";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Task earlier = new Task();
            earlier.Text.Value = "Board meeting";
            earlier.DateTime.Value = System.DateTime.Today.ToString("yyyy-MM-dd") + " 03:17:00";
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            tasks.Insert(earlier);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/Hotlist/HotlistTask.aspx?mode=new&key=" + WebUtility.UrlEncode(person.Key);
            var form = DialogForm.Read(client.Get(url));
            form["ActivityTextbox"] = "Call at the same time";
            form["TimeTextBox"] = "03:17";
            form["RelatedToRadio"] = "";
            form["btnOk"] = "OK";
            string asked = client.Post(url, DialogForm.Encode(form));

            Assert.True(asked.Contains("conflicts with another Hotlist task") && tasks.ReadList(MxSearchString.MakeKEY(person.Key)).Count == 0, asked);
        }

        /// <summary>The appointment users dialog lists the users of the appointment being edited and adds the user picked to it.</summary>
        [Fact]
        public void AppointmentUsersAddsTheUserPicked()
        {
            User colleague = new User();
            colleague.UserId.Value = "ATTENDEE";
            colleague.Details.FirstName.Value = "Alma";
            colleague.Details.LastName.Value = "Attendee";
            portal.Master.CreateUserAccess(portal.LoginString).Insert(colleague);
            Individual person = new Individual();
            person.LastName.Value = "Visited";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            client.Get("Dialogs/TabbedDialogs/Appointment.aspx?linkKey=" + WebUtility.UrlEncode(person.Key));
            string url = "Dialogs/TabbedDialogs/Tabs/Appointment/AppointmentUsers.aspx";
            string html = client.Get(url);
            Match node = Regex.Match(html, @"__doPostBack\(&#39;auL&#39;,&#39;([^&]*)&#39;\)[^>]*>[^<]*Attendee", RegexOptions.IgnoreCase);
            if (!node.Success) node = Regex.Match(html, @"__doPostBack\('auL','([^']*)'\)[^>]*>[^<]*Attendee", RegexOptions.IgnoreCase);
            Assert.True(node.Success, html);
            var form = DialogForm.Read(html);
            form["__EVENTTARGET"] = "auL";
            form["__EVENTARGUMENT"] = node.Groups[1].Value.Replace("\\\\", "\\");
            form = DialogForm.Read(client.Post(url, DialogForm.Encode(form)));
            form["AssignButton"] = ">>";
            string assigned = client.Post(url, DialogForm.Encode(form));

            string grid = Regex.Match(assigned, "<table[^>]*AttendeesUsersGrid.*?</table>", RegexOptions.Singleline).Value;
            Assert.True(grid.Contains("Attendee"), assigned);
        }

        /// <summary>Hanging up and saving in the phone timer of an entry hands the call to the page's logging script.</summary>
        [Fact]
        public void PhoneTimerSavesTheCallOfTheEntry()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            me.Logging.PhoneCallsToNoteAndPhoneLog.Value = true;
            users.Update(me);
            Individual person = new Individual();
            person.LastName.Value = "Rung";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/PhoneDailer/PhoneTimer.aspx?gridID=ABGRID&selectedEntryKey=" + WebUtility.UrlEncode(person.Key);
            var form = DialogForm.Read(client.Get(url));
            Assert.Equal(person.Key, form["hidCurrentAbEntryKey"]);
            form["btnHangup"] = "Hang up";
            var saving = DialogForm.Read(client.Post(url, DialogForm.Encode(form)));
            saving["txtNote"] = "Wants a quote";
            saving["btnHangup"] = "Save";
            string saved = client.Post(url, DialogForm.Encode(saving));
            Assert.True(saved.Contains("onSave('false'"), saved);
        }
    }
}
