using System;
using External.Tests;
using Valraria.Data;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>Dialogs that a sweep found failing, opened for a visitor's session on data made through the library.</summary>
    [Collection("dialogs")]
    public class SweepTests
    {
        readonly PortalFixture portal;
        public SweepTests(PortalFixture portal) { this.portal = portal; }

        void Opens(Browser b, string page)
        {
            var r = b.Get(page);
            Assert.True(r.Status == 200 && !r.Body.Contains("Exception"), r.ToString());
        }

        [Fact]
        public void NewEntryAndNewCaseDialogsOpen()
        {
            var company = new Company { CompanyName = { Value = "Sweep Co " + Guid.NewGuid().ToString("N").Substring(0, 6) } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            string key = Uri.EscapeDataString(company.Key);
            var b = portal.Visiting();
            Opens(b, "Dialogs/TabbedDialogs/AddressBook.aspx?entryType=Valraria.Data.Company");
            Opens(b, "Dialogs/TabbedDialogs/AddressBook.aspx?masterkey=" + key);
            Opens(b, "Dialogs/TabbedDialogs/CustomerCase.aspx");
            Opens(b, "Dialogs/TabbedDialogs/CustomerCase.aspx?masterKey=" + key);
        }

        [Fact]
        public void SearchWizardEmailAndUdfDialogsOpen()
        {
            var company = new Company { CompanyName = { Value = "Udf Co" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            var b = portal.Visiting();
            Opens(b, "Dialogs/CSCases/CaseWizard.aspx");
            Opens(b, "Dialogs/CSCases/SearchAnyField.aspx");
            Opens(b, "Dialogs/KBase/SearchAnyField.aspx");
            Opens(b, "Dialogs/KBase/CaseArticleBrowse.aspx");
            Opens(b, "Dialogs/EmailDialog/SendEmail.aspx?k=" + Uri.EscapeDataString(company.Key));
            Opens(b, "Dialogs/TabbedDialogs/Tabs/udfs.aspx?key=" + Uri.EscapeDataString(company.Key));
        }
    }
}
