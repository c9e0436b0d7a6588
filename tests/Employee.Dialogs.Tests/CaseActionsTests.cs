using System;
using System.IO;
using System.Linq;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Dialogs.Tests
{
    /// <summary>The assign and resolve dialogs do what their options ask: notices by mail, the follow-up task, the draft article.</summary>
    [Collection("portal")]
    public class CaseActionsTests
    {
        readonly PortalFixture portal;
        public CaseActionsTests(PortalFixture portal) { this.portal = portal; }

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

        /// <summary>MASTER (a representative with an e-mail address and the knowledge-base rights), a case of a customer with an
        /// address, a status of each list and a billing type; the case, MASTER's key and the status ids.</summary>
        CSCase NewCase(out string master, out int assign, out int resolve)
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            me.Details.EmailAddress.Value = "master@example.test";
            users.Update(me);
            master = me.Key;
            portal.Master.CreateRightAccess(portal.LoginString).Insert(master, new SecurityPermissions { RightCode = RightCodePermissions.KnowledgeBase,
                Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            portal.Master.CreateRightAccess(portal.LoginString).Insert(master, new SecurityRole { RightCode = RightCodeUserRoles.CustomerServiceRepresentative, Access = RightValues.Grant });
            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            var open = new UdfSetupTableItem { Name = { Value = "Open " + suffix } };
            var done = new UdfSetupTableItem { Name = { Value = "Done " + suffix } };
            cases.SaveStatusAvbailability(open, true, false, false);
            cases.SaveStatusAvbailability(done, false, false, true);
            assign = int.Parse(cases.ReadStatusOptionListForAssign().Cast<Option>().Single(o => o.Key == open.Key).FieldValue);
            resolve = int.Parse(cases.ReadStatusOptionListForResolve().Cast<Option>().Single(o => o.Key == done.Key).FieldValue);
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            var hourly = new UdfSetupTableItem { Name = { Value = "Hourly " + suffix } };
            udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseBillingTypeUdfSetup().Key, ref hourly);
            var customer = new Individual();
            customer.LastName.Value = "Customer";
            customer.EmailAddress1.Value = "customer@example.test";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            var oCase = new CSCase(customer.Key);
            oCase.Subject.Value = "Broken pump " + suffix;
            cases.Insert(oCase);
            return oCase;
        }

        /// <summary>Runs the posts with the portal's mail server pointed at a fake one; what it was sent.</summary>
        static string[] Mailed(PortalClient client, Action posts)
        {
            using (FakeSmtp smtp = new FakeSmtp())
            {
                Assert.Equal("OK", client.Get("TestSmtp.aspx?port=" + smtp.Port).Trim());
                try { posts(); }
                finally { client.Get("TestSmtp.aspx?port="); }
                lock (smtp.Messages) return smtp.Messages.ToArray();
            }
        }

        [Fact]
        public void AssignNotifiesTheAssigneeAndTheCustomerAndAddsTheFollowUpTask()
        {
            string master;
            int assign, resolve;
            CSCase oCase = NewCase(out master, out assign, out resolve);
            var template = new TemplateDocument { Description = { Value = "Case assigned" }, TemplateType = { Value = "CSCaseCustomerAssign" }, Text = "Your case is in hand." };
            portal.Master.CreateDocumentAccess(portal.LoginString).InsertTemplateDocument(template);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestSmtp.aspx"), SmtpPage);
            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/CSCases/AssignCase.aspx?key=" + WebUtility.UrlEncode(oCase.Key);
            string[] messages = Mailed(client, () =>
            {
                var form = DialogForm.Read(client.Get(url));
                form["assignToList"] = master;
                form["status"] = assign.ToString();
                foreach (string item in new[] { "0", "2", "3" })     // notify the assignee, notify the customer, hotlist task
                    form["actionsCbList$" + item] = item;
                form["OkButton"] = "OK";
                string done = client.Post(url, DialogForm.Encode(form));
                Assert.True(done.Contains("closeWindow()"), done);
            });
            portal.Master.CreateDocumentAccess(portal.LoginString).DeleteTemplateDocument(template.Key);

            Assert.Equal(2, messages.Length);
            Assert.Contains(messages, m => m.Contains("To: master@example.test") && m.Contains(oCase.Subject.Value));
            Assert.Contains(messages, m => m.Contains("To: customer@example.test") && m.Contains("Your case is in hand."));
            Assert.Contains(portal.Master.CreateTaskAccess(portal.LoginString).ReadList("").Cast<Task>(), t => t.ParentKey.Value == oCase.Key && t.Owner.Value == master);
        }

        /// <summary>The assign dialog of a case that is no more (deleted meanwhile) opens without an error.</summary>
        [Fact]
        public void AssignOfADeletedCaseOpensWithoutAnError()
        {
            var customer = new Individual();
            customer.LastName.Value = "Customer";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            var oCase = new CSCase(customer.Key);
            oCase.Subject.Value = "Closed down";
            cases.Insert(oCase);
            cases.Delete(oCase.Key);
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/CSCases/AssignCase.aspx?key=" + WebUtility.UrlEncode(oCase.Key));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains("<form") && !html.Contains("Exception"), html);
        }

        [Fact]
        public void ResolveMakesADraftArticleOfTheResolution()
        {
            string master;
            int assign, resolve;
            CSCase oCase = NewCase(out master, out assign, out resolve);
            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/CSCases/Resolve.aspx?key=" + WebUtility.UrlEncode(oCase.Key);
            var form = DialogForm.Read(client.Get(url));
            form["statusList"] = resolve.ToString();
            form["resolutionDetails"] = "Replaced the seal.";
            form["createDraftArticle"] = "on";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(done.Contains("window.close()"), done);

            Article article = portal.Master.CreateArticleAccess(portal.LoginString).ReadList("").Cast<Article>().Single(a => a.Name.Value == oCase.Subject.Value);
            Assert.Equal("Replaced the seal.", article.Data.Value);
            Assert.Equal(article.ArticleNumber.Value, portal.Master.CreateCSCaseAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(oCase.Key))[0].ArticleNumber.Value);
        }
    }
}
