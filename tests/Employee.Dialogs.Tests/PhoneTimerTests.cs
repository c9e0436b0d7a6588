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

        /// <summary>A timed call to an entry, saved as the timer's onSave does, is a phone-call note of the entry with
        /// the call's length and the note typed.</summary>
        [Fact]
        public void TimedCallIsLoggedAsANote()
        {
            Individual person = new Individual();
            person.LastName.Value = "Timed";
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(person);

            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/PhoneDailer/PhoneTimer.aspx?gridID=ABGRID&selectedEntryKey=" + WebUtility.UrlEncode(person.Key));
            string script = client.Get("Dialogs/Scripts/dialogs.js");
            Assert.True(html.Contains("Scripts/dialogs.js") && script.Contains("function onSave(") && script.Contains("'PhoneLog.aspx'"), html);
            string answer = client.Post("Dialogs/PhoneDailer/PhoneLog.aspx", "switched=false&key=" + WebUtility.UrlEncode(person.Key)
                + "&duration=00%3A02%3A05&note=" + WebUtility.UrlEncode("Wants a quote"));

            Note note = entries.ReadNoteList(person.Key).Cast<Note>().SingleOrDefault();
            Assert.True(answer == "OK" && note != null && note.Text.Value.Contains("00:02:05") && note.Text.Value.Contains("Wants a quote"), answer);
            Assert.Equal(2, note.Type.Value);
        }
    }
}
