using System;
using System.Linq;
using Valraria.Tests;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>What assigning and resolving a case do besides changing it, an entry's cases, the choices of a new
    /// case's fields, and the search strings of the knowledge-base and partner opportunity searches.</summary>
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
        public void Assign_notifies_the_assignee_and_the_customer_from_the_template_and_adds_a_follow_up_task()
        {
            int assign, resolve;
            CSCase oCase = NewCase(out assign, out resolve);
            User me = Master();
            Assert.Throws<MxFindObjectException>(() => Cases().Assign(oCase, false, assign, me.Key, "", true, false, true, true));
            Assert.True(string.IsNullOrEmpty(Cases().ReadList(MxSearchString.MakeKEY(oCase.Key))[0].AssignedTo.Value));

            TemplateDocument template = new TemplateDocument();
            template.Description.Value = "Assigned";
            template.TemplateType.Value = "CSCaseCustomerAssign";
            template.Text = "We are on your case.";
            fixture.Master.CreateDocumentAccess(fixture.LoginString).InsertTemplateDocument(template);
            try
            {
                using (FakeSmtp smtp = new FakeSmtp())
                {
                    WithMailServer(smtp, () => Cases().Assign(oCase, false, assign, me.Key, "", true, false, true, true));
                    Assert.Equal(2, smtp.Messages.Count);
                    Assert.Contains(smtp.Messages, m => m.Contains("master@example.test") && m.Contains("Printer jam") && !m.Contains("We are on your case."));
                    Assert.Contains(smtp.Messages, m => m.Contains("To: customer@example.test") && m.Contains("We are on your case."));
                }
            }
            finally
            {
                store.Delete(template.Key);
            }
            Assert.Equal(me.Key, oCase.AssignedTo.Value);
            Task task = fixture.Master.CreateTaskAccess(fixture.LoginString).ReadList("").Cast<Task>().Single(t => t.ParentKey.Value == oCase.Key);
            Assert.Equal(me.Key, task.Owner.Value);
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

        [Fact]
        public void A_new_cases_product_category_priority_and_severity_offer_their_choices()
        {
            UdfAccess udfs = fixture.Master.CreateUdfAccess(fixture.LoginString);
            UdfSetupTableItem printer = new UdfSetupTableItem { Name = { Value = "Printer" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseProductUdfSetup().Key, ref printer);
            OptionAccess options = fixture.Master.CreateOptionAccess(fixture.LoginString);
            CSCase oCase = new CSCase();
            Assert.Contains(options.ReadList(oCase.Product).Cast<Option>(), o => o.DisplayValue == "Printer" && o.FieldValue == CSCaseAccess.StatusId(printer).ToString());
            Assert.Empty(options.ReadList(oCase.Category));
            Assert.Equal(new[] { "Low", "Medium", "High" }, options.ReadList(oCase.Severity).Cast<Option>().Select(o => o.DisplayValue));
            Assert.Equal(new[] { "Low", "Medium", "High" }, options.ReadList(oCase.Priority).Cast<Option>().Select(o => o.DisplayValue));
        }

        [Fact]
        public void A_percent_in_EQ_is_a_wildcard_and_an_entry_key_with_a_partner_finds_the_entrys_opportunities_of_that_partner()
        {
            ArticleAccess articles = fixture.Master.CreateArticleAccess(fixture.LoginString);
            Article article = new Article();
            article.Name.Value = Unique("Clearing a paper jam ");
            articles.Insert(article);
            Assert.Contains(articles.ReadList("OR(EQ(\"KEYWORDS\",\"jam\"),EQ(\"NAME\",\"%" + article.Name.Value.Substring(9) + "\"))").Cast<Article>(), a => a.Key == article.Key);

            Individual customer = new Individual(), partner = new Individual();
            customer.LastName.Value = "Buyer";
            partner.LastName.Value = "Reseller";
            store.Insert(customer);
            store.Insert(partner);
            OpportunityAccess opportunities = fixture.Master.CreateOpportunityAccess(fixture.LoginString);
            Opportunity shared = new Opportunity { ParentKey = customer.Key }, other = new Opportunity { ParentKey = customer.Key };
            shared.Objective.Value = "Shared";
            other.Objective.Value = "Other";
            opportunities.Insert(shared);
            opportunities.Insert(other);
            opportunities.AddPartnerLink(shared.Key, partner.Key, false, "");
            string search = "AND(KEY(\"" + customer.Key + "\"),EQ(\"PartnerKey\",\"" + partner.Key + "\"))";
            Assert.Equal(new[] { shared.Key }, opportunities.ReadList(search).Cast<Opportunity>().Select(o => o.Key));
        }
    }
}
