using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Valraria.Data;
using Xunit;

namespace Valraria.Data.Tests
{
    [Collection("library")]
    public class DocumentsMailAndPlansAccessTests
    {
        private readonly LibraryFixture fixture;
        private readonly MxStore store;

        public DocumentsMailAndPlansAccessTests(LibraryFixture fixture)
        {
            this.fixture = fixture;
            store = MxSession.Find(fixture.LoginString).Store;
        }

        private DocumentAccess Documents { get { return fixture.Master.CreateDocumentAccess(fixture.LoginString); } }
        private EmailAccess Emails { get { return fixture.Master.CreateEmailAccess(fixture.LoginString); } }

        private string NewCompany(string name, string email = null, string parentKey = null)
        {
            Company company = new Company();
            company.CompanyName.Value = name;
            company.EmailAddress1.Value = email;
            return store.Insert(company, parentKey);
        }

        private static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "valraria-docs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void Document_ContentIsStoredReplacedAndDownloaded_LibraryFieldsSurviveUpdate()
        {
            string entry = NewCompany("Docs Inc");
            Document document = new Document(entry);
            Documents.Insert(document, @"C:\My Files\report.txt", Encoding.UTF8.GetBytes("first"));

            Assert.Equal("report.txt", document.FileName.Value);
            Assert.Equal("report.txt", document.Description.Value);
            Assert.Equal(5, document.DocumentBytes.Value);
            Assert.True(document.RecordId.Value > 0);
            string folder = TempFolder();
            string file = Documents.Download(document.Key, folder + "/");
            Assert.Equal(folder + "/report.txt", file);
            Assert.Equal("first", File.ReadAllText(file));

            Documents.SetData(document.Key, "notes.html", Encoding.UTF8.GetBytes("<p>second</p>"));
            string text = null, type = null, date = null;
            Documents.GetText(document.Key, ref text, ref type, ref date);
            Assert.Equal("<p>second</p>", text);
            Assert.Equal("html", type);

            Document changed = new Document();
            changed.ResetKey(document.Key);
            changed.LongDescription.Value = "changed";
            changed.DocumentBytes.Value = 999;
            changed.Creator.Value = "someone else";
            Documents.Update(changed);
            Document stored = Documents.ReadList(MxSearchString.MakeKEY(document.Key))[0];
            Assert.Equal("changed", stored.LongDescription.Value);
            Assert.Equal("report.txt", stored.Description.Value);
            Assert.Equal(13, stored.DocumentBytes.Value);
            Assert.Equal("notes.html", stored.FileName.Value);
            Assert.Equal(document.Creator.Value, stored.Creator.Value);

            changed.Description.Value = new string('x', 256);
            Assert.Throws<MxException>(() => Documents.Update(changed));

            Documents.Delete(document.Key);
            Assert.Empty(Documents.ReadList(MxSearchString.MakeKEY(entry)));
            Assert.Empty(store.ReadChildren<DocumentContent>(document.Key));
        }

        [Fact]
        public void Document_RulesAndErrors()
        {
            Assert.Throws<MxException>(() => Documents.Insert(new Document(), "a.txt", new byte[1]));
            Assert.Throws<MxException>(() => Documents.Insert(new Document("1-999999"), "a.txt", new byte[1]));

            string entry = NewCompany("Rules Ltd");
            Document note = new Document(entry);
            note.IsANote.Value = 1;
            note.Description.Value = "call";
            note.NoteText.Value = "remember";
            Documents.Insert(note, null, (byte[])null);
            Assert.Throws<MxSupportedDocumentTypeException>(() => Documents.Download(note.Key, TempFolder()));
            string text = null, type = null, date = null;
            Documents.GetText(note.Key, ref text, ref type, ref date);
            Assert.Equal("remember", text);
            Assert.Equal("text", type);

            Document binary = new Document(entry);
            Documents.Insert(binary, "picture.png", new MemoryStream(new byte[] { 137, 80, 0, 1 }));
            Assert.Equal(4, binary.DocumentBytes.Value);
            Assert.Throws<MxSupportedDocumentTypeException>(() => Documents.GetText(binary.Key, ref text, ref type, ref date));

            // KEY of an entry reads its documents, KEY of a document that document
            Assert.Equal(2, Documents.ReadList(MxSearchString.MakeKEY(entry)).Count);
            Assert.Equal(2L, Documents.ReadDocumentCount(entry));
            Assert.Single(Documents.ReadList(MxSearchString.MakeKEY(binary.Key)));

            // a document of a private appointment goes to its owner only
            Appointment appointment = new Appointment();
            appointment.Private.Value = 1;
            appointment.OwnerId.Value = MxSession.Find(fixture.LoginString).UserKey;
            string appointmentKey = store.Insert(appointment);
            Document linked = new Document(appointmentKey);
            Documents.Insert(linked, "agenda.txt", new byte[] { 65 });
            DocumentAccess asOtherUser = new DocumentAccess(MxSession.Open(store, "1-1", "PLAIN", false));
            Assert.Throws<MxAppointmentLinkFromPersonalException>(() => asOtherUser.Download(linked.Key, TempFolder()));
            Assert.EndsWith("agenda.txt", Documents.Download(linked.Key, TempFolder()));
        }

        [Fact]
        public void Library_FoldersAnnouncementsAndSearch()
        {
            Option root = Assert.Single(Documents.GetSubFolderList(""));
            Assert.Equal(root.Key, Assert.Single(Documents.GetSubFolderList("")).Key);
            OptionList standard = Documents.GetSubFolderList(root.Key);
            string announcements = standard.Single(f => f.DisplayValue == "Announcements").Key;
            Assert.Contains(standard, f => f.DisplayValue == "Dashboards");

            Document news = new Document(announcements);
            news.Description.Value = "Quarterly results";
            Documents.Insert(news, "q3-results.txt", Encoding.UTF8.GetBytes("up"));
            Assert.Contains(Documents.ReadAnnouncementList().Cast<Option>(), o => o.Key == news.Key && o.FieldValue == "DOCUMENT");
            Assert.Contains(Documents.GetDocumentList(announcements).Cast<Option>(), o => o.Key == news.Key);

            OptionList path = Documents.GetParentFolderList(announcements);
            Assert.Equal(new[] { announcements, root.Key }, path.Select(o => o.Key).ToArray());

            // "Name" is the file name; the scope is a folder's subtree or the whole library
            Hashtable found = Documents.ReadCompanyLibrarySearchHash(MxSearchString.MakeLIKE("Name", "q3%"), "");
            Assert.True(found.ContainsKey(news.Key));
            string dashboards = standard.Single(f => f.DisplayValue == "Dashboards").Key;
            Assert.False(Documents.ReadCompanyLibrarySearchHash(MxSearchString.MakeLIKE("Name", "q3%"), dashboards).ContainsKey(news.Key));

            Assert.Throws<MxException>(() => Documents.GetDocumentList(news.Key));
        }

        [Fact]
        public void TemplateDocuments_ListedByType_UpdateKeepsWhatWasNotSent()
        {
            TemplateDocument template = new TemplateDocument();
            template.Description.Value = "Welcome";
            template.TemplateType.Value = "EMAIL";
            template.Text = "Hello {name}";
            Documents.InsertTemplateDocument(template);
            Assert.Equal(12, template.DocumentBytes.Value);

            TemplateDocument changed = new TemplateDocument();
            changed.ResetKey(template.Key);
            changed.Description.Value = "Welcome 2";
            Documents.UpdateTemplateDocument(changed);
            TemplateDocument stored = Assert.Single(Documents.ReadTemplateDocumentList("email", 0).Where(t => t.Key == template.Key));
            Assert.Equal("Welcome 2", stored.Description.Value);
            Assert.Equal("Hello {name}", stored.Text);
            Assert.Equal("EMAIL", stored.TemplateType.Value);
            Assert.DoesNotContain(Documents.ReadTemplateDocumentList("LETTER", 0), t => t.Key == template.Key);

            Documents.DeleteTemplateDocument(template.Key);
            Assert.Throws<MxException>(() => Documents.DeleteTemplateDocument(template.Key));
        }

        [Fact]
        public void Email_SignatureAddressesNotesAndStoredMessages()
        {
            EmailAccess emails = Emails;
            emails.SetEmailSignature("<html><head><title>x</title></head><body>Jo &amp; Co<br>Sales</body></html>");
            emails.SetEmailSignatureOptions(true, false);
            Assert.Equal("Jo &amp; Co<br>Sales", emails.GetEmailSignatureHtml(true));
            Assert.StartsWith("<html>", emails.GetEmailSignatureHtmlForEdit(false));
            Assert.Equal("Jo & Co\nSales", emails.GetEmailSignatureText());
            emails.SetEmailSignatureOptions(false, true);
            Assert.Equal("", emails.GetEmailSignatureHtml(true));
            Assert.StartsWith("<html>", emails.GetEmailSignatureHtmlForEdit(false));
            bool auto = true, forward = false;
            emails.GetEmailSignatureOptions(ref auto, ref forward);
            Assert.False(auto);
            Assert.True(forward);

            string company = NewCompany("Mail Co", "info@mail.example");
            Individual person = new Individual();
            person.LastName.Value = "Smith";
            string personKey = store.Insert(person, company);
            Assert.Equal("", emails.GetBestEmailAddress(personKey, true, false));
            Assert.Equal("info@mail.example", emails.GetBestEmailAddress(personKey, true, true));
            ArrayList keys = null;
            emails.ReadAbEntryKeyListForEmailAddress("INFO@mail.example", ref keys);
            Assert.Equal(new object[] { company }, keys.ToArray());

            emails.InsertEmailNote(company, "info@mail.example", "", "", "Offer", "The body", false, "sent the offer", true);
            Note note = store.ReadChildren<Note>(company).Single();
            Assert.Contains("Subject: Offer", note.Text.Value);
            Assert.Contains("sent the offer", note.Text.Value);
            Assert.DoesNotContain("The body", note.Text.Value);
            Assert.Throws<MxException>(() => emails.InsertEmailNote("1-999999", "a@b.c", "", "", "s", "b", true, "", false));

            Email email = new Email();
            Assert.Throws<MxException>(() => emails.Insert(email));
            email.To.Value = "not an address";
            Assert.Throws<MxException>(() => emails.Insert(email));
            email.To.Value = "x@mail.example";
            email.Type.Value = 5;
            Assert.Throws<MxException>(() => emails.Insert(email));
            email.Type.Value = Email.TypeHtml;
            emails.Insert(email);
            Assert.NotNull(store.Read<Email>(email.Key));
        }

        [Fact]
        public void Email_IsSentThroughTheConfiguredServer_AndLoggedOnTheEntry()
        {
            User admin = store.Read<User>(MxSession.Find(fixture.LoginString).UserKey);
            admin.Details.EmailAddress.Value = "master@valraria.example";
            store.Update(admin);
            string entry = NewCompany("Receiver", "buyer@shop.example");
            EmailAccess emails = Emails;

            Assert.Throws<MxException>(() => emails.SendTextEmail(new ArrayList { "a@b.example" }, null, null, "s", "b", null, 1, false, "", false));

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            StringBuilder received = new StringBuilder();
            System.Threading.Tasks.Task server = System.Threading.Tasks.Task.Run(() => ServeOneMail(listener, received));
            Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", "127.0.0.1");
            Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            try
            {
                AttachmentList attachments = new AttachmentList();
                Attachment attachment = new Attachment();
                attachment.Filename.Value = "price.txt";
                attachment.Data.Write(new byte[] { 65, 66 }, 0, 2);
                attachments.Add(attachment);
                emails.SendTextEmail(entry, "", null, null, null, "Prices", "See attached.", attachments, 1, true, "", true);
                Assert.True(server.Wait(10000));
            }
            finally
            {
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", null);
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", null);
                listener.Stop();
            }
            string mail = received.ToString();
            Assert.Contains("RCPT TO:<buyer@shop.example>", mail);
            Assert.Contains("Subject: Prices", mail);
            Assert.Contains("price.txt", mail);

            Document saved = Documents.ReadList(MxSearchString.MakeKEY(entry)).Single();
            Assert.Equal(Document.TypeEmail, saved.Type.Value);
            Assert.Equal("Prices.eml", saved.FileName.Value);
        }

        private static void ServeOneMail(TcpListener listener, StringBuilder received)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                writer.WriteLine("220 localhost ready");
                bool data = false;
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    received.AppendLine(line);
                    if (data)
                    {
                        if (line == ".") { data = false; writer.WriteLine("250 queued"); }
                        continue;
                    }
                    string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                    if (command == "DATA") { data = true; writer.WriteLine("354 go on"); }
                    else if (command == "QUIT") { writer.WriteLine("221 bye"); return; }
                    else writer.WriteLine("250 ok");
                }
            }
        }

        [Fact]
        public void ActionPlans_TemplateTasksAndScheduledPlans()
        {
            ActionPlan template = new ActionPlan();
            template.Name.Value = "Onboarding";
            template.IsTemplate = true;
            store.Insert(template);
            Task first = new Task();
            first.Text.Value = "Call";
            store.Insert(first, template.Key);
            store.Insert(new Task(), template.Key);

            ActionPlanAccess plans = fixture.Master.CreateActionPlanAccess(fixture.LoginString);
            TaskList tasks = plans.ReadTemplateTaskList(template.Key);
            Assert.Equal(2, tasks.Count);
            Assert.All(tasks, t => Assert.True(t.IsTemplated));
            Assert.Equal("Call", Assert.Single(plans.ReadTemplateTaskList(first.Key)).Text.Value);

            string entry = NewCompany("Planned");
            ActionPlan scheduled = new ActionPlan();
            scheduled.ClientKey.Value = entry;
            store.Insert(scheduled);
            store.Insert(new Task(), scheduled.Key);
            store.Insert(new ActionPlanAppointment(), scheduled.Key);
            ActionPlan read = Assert.Single(plans.ReadList(entry));
            Assert.Equal(2, read.ActivitiesCount);
            Assert.True(read.Tasks[0].IsScheduledActionPlanTask);
            Assert.True(read.Appointments[0].IsScheduledActionPlanAppointment);
            Assert.Throws<MxException>(() => plans.ReadTemplateTaskList(scheduled.Key));
        }

        [Fact]
        public void SyncSchedules_OnePerUserAndTable()
        {
            MECISyncScheduleAccess schedules = fixture.Master.CreateMECISyncScheduleAccess(fixture.LoginString);
            MECISyncSchedule notes = new MECISyncSchedule();
            notes.MaxUserId.Value = LibraryFixture.AdminId;
            notes.SyncTable.Value = "Notes";
            notes.MaxExtraInfo.Value = "Contacts 2";
            notes.Enabled.Value = 1;
            schedules.Insert(notes);
            Assert.True(notes.RecordId.Value > 0);
            Assert.True(schedules.RecordExists(LibraryFixture.AdminId, "notes", "Contacts 2"));
            Assert.False(schedules.RecordExists(LibraryFixture.AdminId, "Notes", "Cases"));

            MECISyncSchedule again = new MECISyncSchedule();
            again.MaxUserId.Value = LibraryFixture.AdminId;
            again.SyncTable.Value = "Notes";
            again.MaxExtraInfo.Value = "Contacts 2";
            Assert.Throws<MxException>(() => schedules.Insert(again));
            again.MaxUserId.Value = "NOBODY";
            again.MaxExtraInfo.Value = "Cases";
            Assert.Throws<MxException>(() => schedules.Insert(again));

            notes.Enabled.Value = 0;
            schedules.Update(notes);
            Assert.False(schedules.RecordExists(LibraryFixture.AdminId, "Notes", "Contacts 2"));
            Assert.Single(schedules.ReadList(MxSearchString.MakeEQ("SyncTable", "Notes")));
            schedules.Delete(notes.Key);
            Assert.Empty(schedules.ReadList(MxSearchString.MakeEQ("SyncTable", "Notes")));
        }
    }
}
