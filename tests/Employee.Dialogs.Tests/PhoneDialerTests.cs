using System.Linq;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class PhoneDialerTests
    {
        readonly PortalFixture portal;
        public PhoneDialerTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>A call ended busy from the phone prompt is logged as a phone-call note of the entry called.</summary>
        [Fact]
        public void BusyCallIsLoggedAsANoteOfTheEntry()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            me.Logging.PhoneCallsToNoteAndPhoneLog.Value = true;
            users.Update(me);
            Individual person = new Individual();
            person.LastName.Value = "Caller";
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(person);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/PhoneDailer/PhoneCallPrompt.aspx?gridID=ABGRID&selectedEntryKey=" + System.Net.WebUtility.UrlEncode(person.Key);
            var form = DialogForm.Read(client.Get(url));
            form["btnBusy"] = "Busy";
            string done = client.Post(url, DialogForm.Encode(form));

            Note note = entries.ReadNoteList(person.Key).Cast<Note>().SingleOrDefault();
            Assert.True(note != null && note.Text.Value.StartsWith("Phone Call: ") && note.Text.Value.Contains("Result: Busy"), done);
            Assert.Equal(2, note.Type.Value);
        }
    }
}
