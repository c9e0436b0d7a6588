using System;
using System.IO;
using System.Linq;
using System.Text;
using Employee.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Dialogs.Tests
{
    /// <summary>
    /// The E-mail page (Content/Email.aspx) in headless Chromium against dovecot-imapd: the server and port are the
    /// address book's MA_EMPLOYEE settings, as WebAdmin's preferences save them, with the user's stored IMAP login,
    /// and the login page's own reading of them puts them in the session (TestMailLogin.aspx, in the test copy of the
    /// web root only, runs it behind the licence check); SMTP goes to a FakeSmtp.
    /// </summary>
    [Collection("portal")]
    public class EmailPageTests : IDisposable
    {
        readonly PortalFixture portal;
        readonly Dovecot imap;
        readonly FakeSmtp smtp = new FakeSmtp();

        public EmailPageTests(PortalFixture portal)
        {
            this.portal = portal;
            imap = new Dovecot(new[] { "Archive", "Deleted Items", "Sent Items" },
                Message("Bob Sender <bob.sender@example.test>", "Invoice 17", "Please pay invoice 17."),
                Message("Carl Lunch <carl@example.test>", "Lunch", "Lunch at noon?"),
                Message("Dora Notes <dora@example.test>", "Minutes", "The minutes of the meeting."),
                Message("Eve Plans <eve@example.test>", "Invoice 18", "Invoice 18 is attached."),
                Message("Fred Trip <fred@example.test>", "Trip", "The trip is on Friday."),
                Message("Gina Team <gina@example.test>\nReply-To: Gina Desk <desk@example.test>", "Budget", "The budget is ready.")
                    .Replace("To: Master <master@example.test>", "To: Master <master@example.test>, Hal <hal@example.test>\nCc: Ida <ida@example.test>"));
            UseMailServers(Dovecot.Password);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestMailLogin.aspx"), MailLoginPage);
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            me.Details.EmailAddress.Value = "master@example.test";
            users.Update(me);
        }

        // The login page's reading of the address book's e-mail settings into the session (LoginForm's own code, which
        // its Page_Load runs after the licence check passes), for a session that TestLogin.aspx logged in.
        const string MailLoginPage = @"<%@ Page Language=""C#"" Inherits=""Valraria.Employee.LoginForm"" %>
<script runat=""server"">
protected override void OnInit(EventArgs e) { }
protected override void OnLoad(EventArgs e)
{
    var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
    var type = typeof(Valraria.Employee.LoginForm);
    var master = (Valraria.Data.AddressBookMaster)Session[""maxAb""];
    type.GetField(""oUser"", flags).SetValue(this, Session[""loggedInUser""]);
    type.GetField(""oCfgAcc"", flags).SetValue(this, master.CreateConfigSettingAccess((string)Session[""loginString""]));
    type.GetMethod(""LoadAllEmailSettings"", flags).Invoke(this, null);
    Response.Write(""OK"");
}
</script>
";

        static string Message(string from, string subject, string body) =>
            "From: " + from + "\nTo: Master <master@example.test>\nSubject: " + subject + "\nDate: " + DateTime.UtcNow.ToString("r")
            + "\nMessage-ID: <" + Guid.NewGuid().ToString("N") + "@example.test>\nContent-Type: text/plain; charset=utf-8\n\n" + body + "\n";

        /// <summary>The address book's mail servers (this IMAP server, the SMTP sink) and the user's stored IMAP login.</summary>
        void UseMailServers(string password)
        {
            Save("", "ImapServer", 0, "127.0.0.1");
            Save("", "ImapServerPort", imap.Port, "");
            Save("", "SmtpServer", 0, "127.0.0.1");
            Save("", "SmtpServerPort", smtp.Port, "");
            Save("MASTER", "ImapUserId", 0, Dovecot.User);
            Save("MASTER", "ImapPassword", 0, password);
        }

        void Save(string user, string keyCode, int number, string text)
        {
            ConfigSettingAccess access = portal.Master.CreateConfigSettingAccess(portal.LoginString);
            ConfigSetting setting = access.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"), MxSearchString.MakeEQ("KeyCode", keyCode)))
                .Cast<ConfigSetting>().FirstOrDefault(s => (s.TaskCode.Value ?? "") == user);
            if (setting == null)
            {
                setting = new ConfigSetting();
                setting.ApplicationCode.Value = "MA_EMPLOYEE";
                if (user.Length > 0)
                    setting.TaskCode.Value = user;
                setting.KeyCode.Value = keyCode;
                setting.IntegerValue.Value = number;
                setting.StringValue.Value = text;
                access.Insert(setting);
            }
            else
            {
                setting.IntegerValue.Value = number;
                setting.StringValue.Value = text;
                access.Update(setting);
            }
        }

        /// <summary>The steps after logging in and opening the E-mail page; helpers: menu(list, id) runs an Edit (0)
        /// menu command, grid() the rows' texts.</summary>
        Chromium.Run OnEmailPage(string steps) => portal.InBrowser(@"
            await page.goto(base + 'TestMailLogin.aspx');
            await page.goto(base + 'Content/Email.aspx');
            const menu = async (list, id) => { await page.click('[onclick*=""ddmenulist' + list + '\'""]'); await page.click('#' + id); };
            const grid = () => page.$$eval('table.maxgrid tr[onclick]', rows => rows.map(r => r.textContent).join('|'));
            " + steps);

        /// <summary>The header's status line shows the page's status: a refused IMAP login says so.</summary>
        [Fact]
        public void StatusLineShowsTheRefusedLogin()
        {
            UseMailServers("wrong");
            var run = OnEmailPage("return await page.textContent('#statusline');");
            Assert.True(run.Result.Contains("The mail server refused the login"), run.ToString());
        }

        /// <summary>With the login made, the IMAP and SMTP login boxes are hidden with the login panel.</summary>
        [Fact]
        public void LoginBoxesAreHiddenWhenConnected()
        {
            var run = OnEmailPage("return (await grid()) + ' boxes:' + (await page.$$('#txtServer, #txtUserId, #txtPassword, #txtSMTPServer, #txtSMTPPassword')).length;");
            Assert.True(run.Result.Contains("Invoice 17") && run.Result.EndsWith("boxes:0"), run.ToString());
        }

        /// <summary>The preview pane shows the message of the row clicked.</summary>
        [Fact]
        public void PreviewPaneShowsTheClickedMessage()
        {
            var run = OnEmailPage(@"
                await Promise.all([page.waitForNavigation(), page.click('label:text(""Show preview"") >> xpath=preceding-sibling::input[1]')]);
                await page.click('table.maxgrid tr[onclick]:has-text(""Trip"")');
                const frame = page.frame({ url: /PreviewPane/ });
                await frame.waitForSelector('text=The trip is on Friday.');
                return await frame.textContent('body');");
            Assert.True(run.Result.Contains("The trip is on Friday.") && !run.Errors.Any(e => e.StartsWith("script error")), run.ToString());
        }

        /// <summary>Move to folder moves the checked messages to the folder chosen in its dialog.</summary>
        [Fact]
        public void MoveToMovesTheCheckedMessages()
        {
            var run = OnEmailPage(@"
                await page.check('table.maxgrid tr[onclick]:has-text(""Lunch"") input[type=checkbox]');
                await page.check('table.maxgrid tr[onclick]:has-text(""Minutes"") input[type=checkbox]');
                const dlg = await popup(() => menu(0, 'EDIT_MOVETO'));
                await dlg.selectOption('#lstFolders', 'Archive');
                await Promise.all([page.waitForNavigation(), dlg.click('#btnOk')]);
                return await grid();");
            Assert.True(!run.Result.Contains("Lunch") && !run.Result.Contains("Minutes") && run.Result.Contains("Trip"), run.ToString());
            Assert.Equal(2, imap.Messages("Archive").Length);
        }

        /// <summary>The subject filter's Custom asks for the subject and lists the messages with it.</summary>
        [Fact]
        public void SubjectFilterListsTheMessagesWithTheSubjectAsked()
        {
            var run = OnEmailPage(@"
                const dlg = await popup(() => page.selectOption('#SubjectFilter', 'Custom'));
                await dlg.fill('#txtSubject', 'Invoice');
                await Promise.all([page.waitForNavigation(), dlg.click('#btnOk')]);
                return await grid();");
            Assert.True(run.Result.Contains("Invoice 17") && run.Result.Contains("Invoice 18") && !run.Result.Contains("Lunch") && !run.Errors.Any(e => e.StartsWith("script error")), run.ToString());
        }

        /// <summary>Show address book entry opens the entry that has the sender's address (as the portal opens an entry).</summary>
        [Fact]
        public void ShowAddressBookEntryOpensTheSendersEntry()
        {
            Individual dora = new Individual();
            dora.FirstName.Value = "Dora";
            dora.LastName.Value = "Notes";
            dora.EmailAddress1.Value = "dora@example.test";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(dora);
            var run = OnEmailPage(@"
                await page.click('table.maxgrid tr[onclick]:has-text(""Minutes"")');
                const [opened] = await Promise.all([page.waitForRequest(/selectedkey=/), menu(0, 'EDIT_OPENABENTRY')]);
                return opened.url();");
            Assert.True(run.Result.Contains("RecentEntriesList.aspx?selectedkey=" + Uri.EscapeDataString(dora.Key)), run.ToString());
        }

        /// <summary>The toolbar button (composeDialogForCurrent(mode)) on the message with that subject opens the send dialog;
        /// once it is prepared, to (when given) is typed in To and Send pressed; the result is what To, Cc and Subject
        /// showed, and the mails the sink got (their base64 bodies decoded).</summary>
        string SendFromButton(string subject, int mode, string to = "")
        {
            var run = OnEmailPage(@"
                await page.click('table.maxgrid tr[onclick]:has-text(""" + subject + @""")');
                const dlg = await popup(() => page.click('[onclick*=""composeDialogForCurrent(" + mode + @")""]'));
                await dlg.waitForFunction(() => !document.getElementById('fakePostback').value);
                const shown = [await dlg.inputValue('#fieldTo'), await dlg.inputValue('#fieldCc'), await dlg.inputValue('#fieldSubject')].join('|');
                if ('" + to + @"') await dlg.fill('#fieldTo', '" + to + @"');
                await Promise.all([dlg.waitForEvent('close'), dlg.click('#btnSend')]);
                return shown;");
            return run + "\nsent:\n" + string.Join("\n----\n", smtp.Messages.Select(m => m.Replace("\r\n", "\n").Split(new[] { "\n\n" }, 2, StringSplitOptions.None))
                .Select(m => m[0] + "\n\n" + Encoding.UTF8.GetString(Convert.FromBase64String(m[1].Replace("\n", ""))))) + "\n";
        }

        /// <summary>Reply opens the send dialog addressed to the sender (no address book entry needed), the subject
        /// prefixed "RE: " and the text quoted; Send delivers it.</summary>
        [Fact]
        public void ReplyGoesToTheSenderWithTheTextQuoted()
        {
            string result = SendFromButton("Invoice 17", 1);
            Assert.True(result.Contains("result: bob.sender@example.test||RE: Invoice 17\n") && smtp.Messages.Count == 1
                && result.Contains("To: bob.sender@example.test\nSubject: RE: Invoice 17\n") && result.Contains("&gt; Please pay invoice 17.<br>"), result);
        }

        /// <summary>Reply to all goes to the Reply-To address and the message's other recipients (To, Cc), not the user.</summary>
        [Fact]
        public void ReplyToAllGoesToTheOtherRecipientsToo()
        {
            string result = SendFromButton("Budget", 2);
            Assert.True(result.Contains("result: desk@example.test;hal@example.test|ida@example.test|RE: Budget\n") && smtp.Messages.Count == 1
                && result.Contains("To: desk@example.test, hal@example.test\nCc: ida@example.test\nSubject: RE: Budget\n")
                && result.Contains("&gt; The budget is ready.<br>"), result);
        }

        /// <summary>Forward opens with no recipient, the subject prefixed "FW: " and the text; Send delivers it to the one typed.</summary>
        [Fact]
        public void ForwardCarriesTheSubjectAndText()
        {
            string result = SendFromButton("Trip", 3, "zed@example.test");
            Assert.True(result.Contains("result: ||FW: Trip\n") && smtp.Messages.Count == 1
                && result.Contains("To: zed@example.test\nSubject: FW: Trip\n") && result.Contains("&gt; The trip is on Friday.<br>"), result);
        }

        /// <summary>The send dialog sends through the address book's mail server (the session's, from the login).</summary>
        [Fact]
        public void SendEmailUsesTheAddressBooksMailServer()
        {
            var run = OnEmailPage(@"
                const dlg = await popup(() => page.click('[onclick*=""composeDialog(0""]'));
                await dlg.waitForFunction(() => !document.getElementById('fakePostback').value);
                await dlg.fill('#fieldTo', 'zed@example.test');
                await dlg.fill('#fieldSubject', 'Through the book');
                await dlg.fill('#UltimateEditor1_Editor', 'Hello Zed');
                await dlg.click('#btnSend');
                await dlg.waitForEvent('close');
                return 'sent';");
            Assert.True(smtp.Messages.Any(m => m.Contains("Through the book") && m.Contains("zed@example.test")), run.ToString());
        }

        /// <summary>A file attached in the send dialog's Attachments goes with the mail.</summary>
        [Fact]
        public void AttachedFileGoesWithTheMail()
        {
            string file = Path.Combine(Path.GetTempPath(), "agenda-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".txt");
            File.WriteAllText(file, "Agenda: budget");
            var run = OnEmailPage(@"
                const dlg = await popup(() => page.click('[onclick*=""composeDialog(0""]'));
                await dlg.waitForFunction(() => !document.getElementById('fakePostback').value);
                const att = await popup(() => dlg.click('#btnAttachments'));
                await att.setInputFiles('#fileAttachment', '" + file + @"');
                await Promise.all([att.waitForNavigation(), att.click('#attach_file_btn')]);
                await Promise.all([att.waitForEvent('close'), att.click('#close_btn')]);
                await dlg.fill('#fieldTo', 'zed@example.test');
                await dlg.fill('#fieldSubject', 'With the agenda');
                await dlg.fill('#UltimateEditor1_Editor', 'See the agenda.');
                await dlg.click('#btnSend');
                await dlg.waitForEvent('close');
                return 'sent';");
            File.Delete(file);
            Assert.True(smtp.Messages.Any(m => m.Contains("With the agenda") && m.Contains(Path.GetFileName(file))), run.ToString());
        }

        /// <summary>The send dialog's link and template dialogs put their answer into the message.</summary>
        [Fact]
        public void LinkAndTemplateGoIntoTheMessage()
        {
            TemplateDocument template = new TemplateDocument();
            template.TemplateType.Value = "1";
            template.Description.Value = "Greeting" + Guid.NewGuid().ToString("N").Substring(0, 6);
            template.Owner.Value = "MASTER";
            template.TemplateText.Value = "Dear customer,\r\nthank you.";
            portal.Master.CreateDocumentAccess(portal.LoginString).InsertTemplateDocument(template);
            var run = OnEmailPage(@"
                const dlg = await popup(() => page.click('[onclick*=""composeDialog(0""]'));
                await dlg.waitForFunction(() => !document.getElementById('fakePostback').value);
                const tpl = await popup(() => dlg.click('#UltimateEditor1_Template'));
                await tpl.selectOption('#EmailTemplateBox', { label: '" + template.Description.Value + @"' });
                await Promise.all([tpl.waitForEvent('close'), tpl.click('#RetrieveButton')]);
                await dlg.waitForFunction(() => document.getElementById('UltimateEditor1_Editor').value.indexOf('thank you') >= 0);
                const link = await popup(() => dlg.click('#UltimateEditor1_CreateLink'));
                await link.fill('#txtURL', 'example.test/plan');
                await Promise.all([link.waitForEvent('close'), link.click('#OkButton')]);
                await dlg.waitForFunction(() => document.getElementById('UltimateEditor1_Editor').value.indexOf('href') >= 0);
                return await dlg.inputValue('#UltimateEditor1_Editor');");
            Assert.True(run.Result.Contains("Dear customer,") && run.Result.Contains("<A href=\"http://example.test/plan\""), run.ToString());
        }

        public void Dispose()
        {
            Save("", "ImapServer", 0, "");
            Save("", "SmtpServer", 0, "");
            imap.Dispose();
            smtp.Dispose();
        }
    }
}
