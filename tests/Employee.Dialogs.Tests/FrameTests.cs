using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class FrameTests
    {
        readonly PortalFixture portal;
        public FrameTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The tabbed-dialog frame has the frame and the function its script names, and each dialog it
        /// loads there answers.</summary>
        [Fact]
        public void FrameLoadsEachDialog()
        {
            Individual person = NewPerson("Framed");
            Campaign campaign = new Campaign();
            campaign.Name.Value = "Framed campaign";
            portal.Master.CreateCampaignAccess(portal.LoginString).Insert(campaign);
            PortalClient client = portal.LoggedIn();
            foreach (string query in new[] { "AddressBook&key=" + WebUtility.UrlEncode(person.Key), "Appointment",
                "Campaign&key=" + WebUtility.UrlEncode(campaign.Key) })
            {
                string frame = client.Get("Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=" + query);
                Match src = Regex.Match(frame, "getElementById\\('ifrm'\\)\\.src=\"([^\"]*)\"");
                Assert.True(src.Success && frame.Contains("id=\"ifrm\"") && frame.Contains("function loadingEnded"), frame);
                string dialog = client.Get("Dialogs/TabbedDialogs/" + src.Groups[1].Value.Replace("\\u0026", "&").Replace("\\u003d", "="));
                Assert.True(client.Status == HttpStatusCode.OK && !dialog.Contains("Exception"), query + "\n" + dialog);
            }
        }

        /// <summary>An entry's phone changed in the entry dialog's basic info is stored.</summary>
        [Fact]
        public void EntryDialogSavesAPhone()
        {
            Individual person = NewPerson("Phoned");
            string url = "Dialogs/TabbedDialogs/AddressBook.aspx?TabDialog=AddressBook&key=" + WebUtility.UrlEncode(person.Key);
            PortalClient client = portal.LoggedIn();
            string html = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains(">Phoned<"), html);
            Dictionary<string, string> form = DialogForm.Read(html);
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "5";
            html = client.Post(url, DialogForm.Encode(form));
            form = DialogForm.Read(html);
            Assert.True(form.ContainsKey("Content$fPhone1"), html);
            form["Content$fPhone1"] = "555-0101";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "2";
            html = client.Post(url, DialogForm.Encode(form));
            AbEntry read = portal.Master.CreateAbEntryAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(person.Key))[0];
            Assert.True(read.Phone1.Value == "555-0101", html);
        }

        /// <summary>A note added on the entry dialog's notes tab is stored as a note of the entry.</summary>
        [Fact]
        public void EntryDialogAddsANote()
        {
            Individual person = NewPerson("Noted");
            string url = "Dialogs/TabbedDialogs/AddressBook.aspx?TabDialog=AddressBook&key=" + WebUtility.UrlEncode(person.Key);
            PortalClient client = portal.LoggedIn();
            string html = client.Get(url);
            foreach (string[] step in new[] { new[] { "WindowTabs", "notes" }, new[] { "ActionsFooter", "6" }, new[] { "ActionsFooter", "2" } })
            {
                Dictionary<string, string> form = DialogForm.Read(html);
                form["__EVENTTARGET"] = step[0];
                form["__EVENTARGUMENT"] = step[1];
                if (step[1] == "2")
                    form["Content$noteText"] = "Called about the renewal";
                html = client.Post(url, DialogForm.Encode(form));
            }
            var notes = portal.Master.CreateAbEntryAccess(portal.LoginString).ReadNoteList(person.Key).Cast<Note>().ToList();
            Assert.True(notes.Count == 1 && notes[0].Text.Value == "Called about the renewal", html);
        }

        Individual NewPerson(string lastName)
        {
            Individual person = new Individual();
            person.LastName.Value = lastName;
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            return person;
        }
    }
}
