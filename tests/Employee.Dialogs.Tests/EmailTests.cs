using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Employee.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class EmailTests
    {
        readonly PortalFixture portal;
        public EmailTests(PortalFixture portal) { this.portal = portal; }

        // A test-only page of the test copy of the web root: points the portal's mail server at this machine.
        const string SmtpPage = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
void Page_Load(object sender, EventArgs e)
{
    string port = Request.QueryString[""port""];
    Environment.SetEnvironmentVariable(""VALRARIA_SMTP_SERVER"", string.IsNullOrEmpty(port) ? null : ""127.0.0.1"");
    Environment.SetEnvironmentVariable(""VALRARIA_SMTP_PORT"", string.IsNullOrEmpty(port) ? null : port);
    Response.Write(""OK"");
}
</script>
";

        static string K(string key) => WebUtility.UrlEncode(key);

        /// <summary>The send e-mail dialog's address for a new entry with that e-mail address; the logged-in user has one too.</summary>
        string DialogForNewEntry(string firstName, string address)
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            me.Details.EmailAddress.Value = "master@example.test";
            users.Update(me);
            Individual person = new Individual();
            person.FirstName.Value = firstName;
            person.LastName.Value = "Mailer";
            person.EmailAddress1.Value = address;
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            return "Dialogs/EmailDialog/SendEmail.aspx?e=1&k=" + K(person.Key);
        }

        /// <summary>The dialog after its first postback, which fills To; a subject and a message with a merge field written, Send pressed.</summary>
        static Dictionary<string, string> WrittenMessage(PortalClient client, string url, string to)
        {
            var form = DialogForm.Read(client.Get(url));
            form["fakePostback"] = "postback";
            string prepared = client.Post(url, DialogForm.Encode(form));
            form = DialogForm.Read(prepared);
            // The address's '>' stands unescaped in the value, which DialogForm doesn't read.
            form["fieldTo"] = WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(prepared, "value=\"([^\"]*)\" name=\"fieldTo\"").Groups[1].Value);
            Assert.True(form["fieldTo"].Contains(to), prepared);
            form["fieldSubject"] = "Quarterly report";
            form["UltimateEditor1"] = "<p>Hello [FirstName]</p>";
            form["btnSend"] = "Send";
            return form;
        }

        /// <summary>
        /// The send e-mail dialog, opened for an entry, addresses the entry and sends what the user wrote,
        /// its merge fields filled from the entry, to the mail server.
        /// </summary>
        [Fact]
        public void SendEmailSendsTheMessageToTheEntry()
        {
            string url = DialogForNewEntry("Ann", "ann.mailer@example.test");
            PortalClient client = portal.LoggedIn();
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestSmtp.aspx"), SmtpPage);
            using (FakeSmtp smtp = new FakeSmtp())
            {
                Assert.Equal("OK", client.Get("TestSmtp.aspx?port=" + smtp.Port).Trim());
                try
                {
                    var form = WrittenMessage(client, url, "ann.mailer@example.test");
                    string sent = client.Post(url, DialogForm.Encode(form));
                    Assert.True(sent.Contains("window.returnValue = 'ok'; window.close();"), sent);
                }
                finally
                {
                    client.Get("TestSmtp.aspx?port=");
                }
                string message = smtp.Messages.Single();
                Assert.Contains("ann.mailer@example.test", message);
                Assert.Contains("Quarterly report", message);
                Assert.True(message.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("<p>Hello Ann</p>"))), message);
                Assert.Contains("master@example.test", message);
            }
        }

        /// <summary>
        /// A recipient that is no e-mail address keeps the dialog open, naming it, and nothing is sent.
        /// </summary>
        [Fact]
        public void SendEmailRefusesABadAddress()
        {
            string url = DialogForNewEntry("Bob", "bob.mailer@example.test");
            PortalClient client = portal.LoggedIn();
            var form = WrittenMessage(client, url, "bob.mailer@example.test");
            form["fieldCc"] = "bob.example.test";
            string refused = client.Post(url, DialogForm.Encode(form));
            Assert.True(refused.Contains("These e-mail addresses are not valid:") && refused.Contains("- bob.example.test"), refused);
            Assert.DoesNotContain("window.close()", refused);
        }

        /// <summary>
        /// The view entry dialog, opened with no mailbox open in the session, finds no sender and stays
        /// open saying so, with no entry handed back.
        /// </summary>
        [Fact]
        public void ViewEntryWithoutAMailboxSaysItFindsNoEntry()
        {
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/Email/ViewEntry.aspx?key=7");
            Assert.True(client.Status == HttpStatusCode.OK, html);
            Assert.Contains("id=\"lblMessage\"", html);
            Assert.DoesNotContain("window.returnValue='", html);
        }

        /// <summary>
        /// The UDF tab lists an entry's user-defined fields with the values the library holds.
        /// </summary>
        [Fact]
        public void UdfTabShowsTheEntrysFieldValue()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            var pastime = new UdfSetupAlphanumeric { Name = { Value = "Pastime" + Guid.NewGuid().ToString("N").Substring(0, 6) }, ForAbEntry = true, ParentFolder = { Value = "" } };
            udfs.UdfSetupInsert(pastime);
            Company acme = new Company();
            acme.CompanyName.Value = "Acme Sailing";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(acme);
            udfs.Insert(new MxString { Key = pastime.Key, Value = "Regatta" }, acme.Key);

            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/Tabs/UDFs_Contents.aspx?key=" + K(acme.Key));
            Assert.True(html.Contains(pastime.Name.Value) && html.Contains("Regatta"), html);
        }

        /// <summary>
        /// The UDF setup dialog's move down puts the field set up first after the next one of its folder.
        /// </summary>
        [Fact]
        public void SetupUdfMovesTheFieldDown()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            var first = new UdfSetupAlphanumeric { Name = { Value = "First" + tag }, ForAbEntry = true, ParentFolder = { Value = "" } };
            var second = new UdfSetupAlphanumeric { Name = { Value = "Second" + tag }, ForAbEntry = true, ParentFolder = { Value = "" } };
            udfs.UdfSetupInsert(first);
            udfs.UdfSetupInsert(second);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/SetupUdf/SetupUDF.aspx";
            string html = client.Get(url);
            var form = DialogForm.Read(html);
            Assert.True(form.ContainsKey("CurrentFieldKey"), html);
            form["CurrentFieldKey"] = first.Key;
            form["__EVENTTARGET"] = "btn_move_down";
            form["__EVENTARGUMENT"] = "";
            string moved = client.Post(url, DialogForm.Encode(form));

            List<string> order = udfs.ReadAbEntryUdfSetupList().Cast<UdfSetup>().Select(s => s.Key).ToList();
            Assert.True(order.IndexOf(second.Key) < order.IndexOf(first.Key), moved);
        }
    }
}
