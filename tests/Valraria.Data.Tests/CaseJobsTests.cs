using System;
using System.Linq;
using Valraria.Tests;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>The rules the case jobs rest on: no customer notice without its template, the article in a resolve
    /// notice, an entry's cases by contact and by parent.</summary>
    [Collection("library")]
    public class CaseJobsTests
    {
        private readonly LibraryFixture fixture;
        private readonly MxStore store = MxStore.ForDatabase(LibraryFixture.DbName);

        public CaseJobsTests(LibraryFixture fixture)
        {
            this.fixture = fixture;
        }

        private CSCaseAccess Cases() { return fixture.Master.CreateCSCaseAccess(fixture.LoginString); }

        private static string Unique(string name) { return name + Guid.NewGuid().ToString("N").Substring(0, 6); }

        /// <summary>A case of a contact (with an e-mail address) of a company, and a status of each list; the status ids.</summary>
        private CSCase NewCase(out int assign, out int resolve)
        {
            Company company = new Company();
            company.CompanyName.Value = Unique("Acme");
            store.Insert(company);
            Contact contact = new Contact();
            contact.ParentKey.Value = company.Key;
            contact.LastName.Value = "Customer";
            contact.EmailAddress1.Value = "customer@example.test";
            store.Insert(contact, company.Key);
            UdfSetupTableItem open = new UdfSetupTableItem(), done = new UdfSetupTableItem();
            open.Name.Value = Unique("Open");
            done.Name.Value = Unique("Done");
            Cases().SaveStatusAvbailability(open, true, true, false);
            Cases().SaveStatusAvbailability(done, false, false, true);
            assign = CSCaseAccess.StatusId(open);
            resolve = CSCaseAccess.StatusId(done);
            CSCase oCase = new CSCase(contact.Key);
            oCase.Subject.Value = "Printer jam";
            Cases().Insert(oCase);
            return oCase;
        }

        private User Master()
        {
            UserAccess users = fixture.Master.CreateUserAccess(fixture.LoginString);
            User me = users.ReadLoggedInUser();
            me.Details.EmailAddress.Value = "master@example.test";
            users.Update(me);
            return me;
        }

        private static void WithMailServer(FakeSmtp smtp, Action action)
        {
            Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", "127.0.0.1");
            Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", smtp.Port.ToString());
            try { action(); }
            finally
            {
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", null);
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", null);
            }
        }

        [Fact]
        public void Assign_asked_to_notify_the_customer_without_a_customer_template_is_refused_and_changes_nothing()
        {
            int assign, resolve;
            CSCase oCase = NewCase(out assign, out resolve);
            User me = Master();
            Assert.Throws<MxFindObjectException>(() => Cases().Assign(oCase, false, assign, me.Key, "", true, false, true, true));
            Assert.True(string.IsNullOrEmpty(Cases().ReadList(MxSearchString.MakeKEY(oCase.Key))[0].AssignedTo.Value));
            Assert.DoesNotContain(fixture.Master.CreateTaskAccess(fixture.LoginString).ReadList("").Cast<Task>(), t => t.ParentKey.Value == oCase.Key);
        }

        [Fact]
        public void Resolve_makes_a_draft_article_of_the_resolution_and_sends_it_with_the_owners_notice()
        {
            int assign, resolve;
            CSCase oCase = NewCase(out assign, out resolve);
            Master();
            using (FakeSmtp smtp = new FakeSmtp())
            {
                WithMailServer(smtp, () => Cases().Resolve(oCase, resolve, null, 0, 0, 0, 0, "", "Cleared the paper path.", true, false, true, false, true, false));
                Article article = fixture.Master.CreateArticleAccess(fixture.LoginString).ReadList("").Cast<Article>().Single(a => a.Data.Value == "Cleared the paper path.");
                Assert.Equal("Printer jam", article.Name.Value);
                Assert.Equal(article.ArticleNumber.Value, oCase.ArticleNumber.Value);
                string message = smtp.Messages.Single();
                Assert.Contains("master@example.test", message);
                Assert.Contains("Article " + article.ArticleNumber.Value, message);
            }
        }

        [Fact]
        public void An_entrys_cases_are_those_whose_contact_or_parent_it_is()
        {
            int assign, resolve;
            CSCase oCase = NewCase(out assign, out resolve);
            AbEntryAccess entries = fixture.Master.CreateAbEntryAccess(fixture.LoginString);
            Assert.Equal(new[] { oCase.Key }, entries.ReadCSCaseList(oCase.ParentKey).Cast<CSCase>().Select(c => c.Key));
            Assert.Equal(new[] { oCase.Key }, entries.ReadCSCaseList(oCase.ContactKey.Value).Cast<CSCase>().Select(c => c.Key));
        }
    }
}
