using System.Linq;
using System.Collections.Generic;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ListTabsTests
    {
        readonly PortalFixture portal;

        public ListTabsTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            foreach (RightCodePermissions code in new[] { RightCodePermissions.Opportunities, RightCodePermissions.Documents })
                grants.Add(new SecurityPermissions { RightCode = code, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        /// <summary>The entry dialog's Opportunities tab lists the entry's opportunity.</summary>
        [Fact]
        public void EntryOpportunitiesTabListsTheOpportunity()
        {
            Individual person = new Individual();
            person.LastName.Value = "Buyer";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = person.Key;
            opportunity.Objective.Value = "Fleet renewal";
            portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opportunity);
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.OPPORTUNITY, "*Default Opporrtunities View", "Objective");

            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/AddressBook.aspx?key=" + WebUtility.UrlEncode(person.Key) + @"');
await Promise.all([page.waitForNavigation(), page.click('text=Opportunities')]);
return await page.textContent('form');");
            Assert.True(run.Result.Contains("Fleet renewal"), run.ToString());
        }

        /// <summary>The entry dialog's Notes tab: a note clicked opens in its editor, where typing marks it changed (no
        /// script error), and Save stores what was typed.</summary>
        [Fact]
        public void NoteTypedInTheNotesTabIsSaved()
        {
            Individual person = new Individual();
            person.LastName.Value = "Noted";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Note note = new Note(person.Key);
            note.Text.Value = "First call";
            portal.Master.CreateNoteAccess(portal.LoginString).Insert(note);

            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/AddressBook.aspx?key=" + WebUtility.UrlEncode(person.Key) + @"');
await Promise.all([page.waitForNavigation(), page.click('text=Notes')]);
await Promise.all([page.waitForNavigation(), page.click('text=First call')]);
await page.fill('#Content_noteText', '');
await page.type('#Content_noteText', 'Called about the renewal');
await Promise.all([page.waitForNavigation(), page.click('#ActionsFooter_2')]);");
            Note read = (Note)portal.Master.CreateNoteAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(note.Key))[0];
            Assert.True(run.Errors.Count(e => e.StartsWith("script error")) == 0 && read.Text.Value.Trim() == "Called about the renewal", run.ToString());
        }

        /// <summary>The activities tab of an entry lists the entry's task, and its complete command marks the task done.</summary>
        [Fact]
        public void ActivitiesTabCompletesTheEntrysTask()
        {
            Individual person = new Individual();
            person.LastName.Value = "Activist";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            Task task = new Task(person.Key);
            task.Text.Value = "Send the brochure";
            tasks.Insert(task);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + WebUtility.UrlEncode(person.Key);
            string html = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains("Send the brochure"), html);
            Dictionary<string, string> form = DialogForm.Read(html);
            form["Command"] = "COMPLETETASK";
            form["Parameter1"] = task.Key;
            form["Parameter2"] = "true";
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(((Task)tasks.ReadList(MxSearchString.MakeKEY(task.Key))[0]).Completed.Value == 1, done);
        }

        /// <summary>The documents tab of the opportunity dialog opens a document of the opportunity from its row; its name
        /// edited and saved, the library reads the new name back.</summary>
        [Fact]
        public void OpportunityDocumentsTabSavesTheDocumentsName()
        {
            Individual person = new Individual();
            person.LastName.Value = "Filer";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = person.Key;
            opportunity.Objective.Value = "Paper deal";
            portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opportunity);
            DocumentAccess documents = portal.Master.CreateDocumentAccess(portal.LoginString);
            Document document = new Document(opportunity.Key);
            document.Description.Value = "Quote draft";
            document.DateTime.Value = "2026-12-01 09:30:00";
            documents.Insert(document, "quote.txt", System.Text.Encoding.UTF8.GetBytes("quote"));

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/TabbedDialogs/Opportunity.aspx?key=" + WebUtility.UrlEncode(opportunity.Key);
            string html = client.Get(url);
            foreach (var click in new[] { ("WindowTabs", "documents"), ("Content$docsGrid", "ROW:" + document.Key) })
            {
                Dictionary<string, string> step = DialogForm.Read(html);
                step["__EVENTTARGET"] = click.Item1;
                step["__EVENTARGUMENT"] = click.Item2;
                html = client.Post(url, DialogForm.Encode(step));
            }
            Dictionary<string, string> form = DialogForm.Read(html);
            Assert.True(client.Status == HttpStatusCode.OK && form["Content$docName"] == "Quote draft", html);
            form["Content$docName"] = "Quote final";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "2";
            string saved = client.Post(url, DialogForm.Encode(form));
            Assert.True(((Document)documents.ReadList(MxSearchString.MakeKEY(document.Key))[0]).Description.Value == "Quote final", saved);
        }
    }
}
