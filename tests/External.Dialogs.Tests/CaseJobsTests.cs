using System;
using System.Collections.Generic;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>The visitor's case wizard, knowledge-base search and an entry's opportunities of the partner.</summary>
    [Collection("dialogs")]
    public class CaseJobsTests
    {
        readonly PortalFixture portal;
        public CaseJobsTests(PortalFixture portal) { this.portal = portal; }

        static Dictionary<string, string> Fields(params (string, string)[] fields) => fields.ToDictionary(f => f.Item1, f => f.Item2);

        [Fact]
        public void The_case_wizard_offers_product_and_priority_and_sums_them_up()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            string product = "Scanner " + Guid.NewGuid().ToString("N").Substring(0, 6);
            foreach (var (table, name) in new[] { (udfs.ReadCSCaseProductUdfSetup().Key, product), (udfs.ReadCSCaseTypeUdfSetup().Key, "Question") })
            {
                var item = new UdfSetupTableItem { Name = { Value = name } };
                udfs.UdfSetupTableItemInsert(table, ref item);
            }
            var b = portal.Visiting();
            var wizard = b.Get("Dialogs/CSCases/CaseWizard.aspx");
            Assert.True(wizard.Status == 200 && wizard.Body.Contains(">" + product + "<"), wizard.ToString());
            var summary = b.Post(wizard, Fields(("CurrentPage", "2"), ("cmbProduct", Browser.Option(wizard, "cmbProduct", product)), ("txtSummary", "Scanner jams")));
            Assert.True(summary.Status == 200 && summary.Body.Contains("Medium"), summary.ToString());

            // Finish stores the case with the product and the initial status 57999 the portal's settings give (unassigned).
            var finish = b.Post(summary, Fields(("btnFinish", "Finish")));
            Assert.True(finish.Body.Contains("window.returnValue='1'"), finish.ToString());
            CSCase stored = portal.Master.CreateCSCaseAccess(portal.LoginString).ReadList("EQ(ContactKey,\"" + portal.VisitorKey + "\")").Cast<CSCase>().Single(c => c.ProductName.Value == product);
            Assert.Equal(57999, stored.Status.Value);
        }

        [Fact]
        public void The_entrys_opportunities_tab_lists_the_entrys_opportunities_of_the_partner()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.OPPORTUNITY, "*Default Opportunity View", "Objective");
            var customer = new Company { CompanyName = { Value = "Harbour Freight" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            OpportunityAccess opps = portal.Master.CreateOpportunityAccess(portal.LoginString);
            var shared = new Opportunity { ParentKey = customer.Key, Objective = { Value = "Cranes with the partner" } };
            var other = new Opportunity { ParentKey = customer.Key, Objective = { Value = "Cranes alone" } };
            opps.Insert(shared);
            opps.Insert(other);
            opps.AddPartnerLink(shared.Key, portal.VisitorKey, false, "");
            var b = portal.Visiting();
            var page = b.Get("Dialogs/TabbedDialogs/AddressBook.aspx?key=" + Uri.EscapeDataString(customer.Key));
            var tab = b.Post(page, Fields(("__EVENTTARGET", "WindowTabs"), ("__EVENTARGUMENT", "opportunities")));

            Assert.True(tab.Body.Contains("Cranes with the partner") && !tab.Body.Contains("Cranes alone"), tab.ToString());
        }

        [Fact]
        public void The_knowledge_base_search_finds_an_article_by_the_end_of_its_title()
        {
            string ending = Guid.NewGuid().ToString("N").Substring(0, 8);
            portal.Master.CreateArticleAccess(portal.LoginString).Insert(new Article { Name = { Value = "Resetting the gateway " + ending }, Status = { Value = 1 } });
            var b = portal.Visiting();
            var page = b.Get("Dialogs/ArticleSearch.aspx");
            Assert.True(b.Post(page, Fields(("txtPhrase", ending), ("btnOK", "OK"))).Status == 200);

            var list = b.Get("Content/KBase.aspx");
            Assert.True(list.Body.Contains("Resetting the gateway " + ending), list.ToString());
        }
    }
}
