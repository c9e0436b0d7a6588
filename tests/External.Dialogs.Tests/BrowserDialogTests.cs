using System;
using System.Collections.Generic;
using System.Linq;
using External.Tests;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>Dialogs as a browser uses them: the functions their buttons call are defined, and a step they post
    /// shows what it should.</summary>
    [Collection("dialogs")]
    public class BrowserDialogTests
    {
        readonly PortalFixture portal;
        public BrowserDialogTests(PortalFixture portal) { this.portal = portal; }

        static void Defines(Browser b, Browser.Response page)
        {
            Assert.True(page.Status == 200, page.ToString());
            Assert.Equal(new string[0], PageScripts.Undefined(b, page));
        }

        [Fact]
        public void CaseWizardNextShowsTheDescriptionStep()
        {
            var b = portal.Visiting();
            var page = b.Get("Dialogs/CSCases/CaseWizard.aspx");
            Defines(b, page);
            Assert.Contains("SetCurrPage('1','false')", System.Net.WebUtility.HtmlDecode(page.Body));
            var step2 = b.Post(page, new Dictionary<string, string> { ["CurrentPage"] = "1", ["btnNext"] = "Next >" });
            Defines(b, step2);
            Assert.Contains("name=\"txtSummary\"", step2.Body);
            Assert.DoesNotContain("name=\"cmbOrigin\"", step2.Body);
        }

        [Fact]
        public void QuickSearchFindsTheCompany()
        {
            portal.NewColumnSetup(Valraria.Data.ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "FullName");
            var company = new Valraria.Data.Company { CompanyName = { Value = "Quickfind " + Guid.NewGuid().ToString("N").Substring(0, 6) } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            var b = portal.Visiting();
            var page = b.Get("Dialogs/QuickSearchDlg.aspx?s=Company&c=CompanyName");
            Assert.Equal(200, b.Post(page, new Dictionary<string, string> { ["dlgSearchText"] = "Quickfind", ["searchButton"] = "Search" }).Status);
            var list = b.Get("Content/AddressBook.aspx");
            Assert.True(list.Body.Contains(company.CompanyName.Value), list.ToString());
        }

        [Fact]
        public void CaseDialogsLabelTheirOptions()
        {
            var c = new Valraria.Data.CSCase(portal.VisitorKey) { Subject = { Value = "Labels" } };
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(c);
            var b = portal.Visiting();
            var assign = b.Get("Dialogs/CSCases/AssignCase.aspx?key=" + Uri.EscapeDataString(c.Key));
            Defines(b, assign);
            Assert.Contains(">Create a follow-up for myself</label>", assign.Body);
            var resolve = b.Get("Dialogs/CSCases/ResolveCase.aspx?key=" + Uri.EscapeDataString(c.Key));
            Defines(b, resolve);
            Assert.Contains(">Send the case owner an e-mail</label>", resolve.Body);
        }

        [Fact]
        public void TabDialogFrameLoadsTheAddressBookDialog()
        {
            var entry = new Valraria.Data.Individual { FirstName = { Value = "Fay" }, LastName = { Value = "Frame" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(entry);
            var b = portal.Visiting();
            var frame = b.Get("Dialogs/TabbedDialogs/TabDialogFrame.aspx?TabDialog=AddressBook&key=" + Uri.EscapeDataString(entry.Key));
            Defines(b, frame);
            Assert.Contains("<iframe id=\"ifrm\"", frame.Body);
            var m = System.Text.RegularExpressions.Regex.Match(frame.Body, @"getElementById\('ifrm'\).src='([^']*)'");
            var dialog = b.Get(new Uri(new Uri(frame.Url), m.Groups[1].Value.Replace("\\u0026", "&")).ToString());
            Assert.True(dialog.Status == 200 && dialog.Body.Contains("Frame, Fay"), dialog.ToString());
            Assert.DoesNotContain("Your session has timed out", dialog.Body);
        }

        [Fact]
        public void AutoFormAndHelpAboutOpen()
        {
            var b = portal.Visiting();
            var form = b.Get("Dialogs/AutoForm.aspx");
            Assert.True(form.Status == 200 && form.Body.Contains("CompanyName"), form.ToString());
            Defines(b, b.Get("Dialogs/HelpAbout.aspx"));
        }

        /// <summary>A partner's address-book dialog: the Opportunities tab offers Add and Edit, Add opening the opportunity
        /// dialog through the tabbed-dialog frame; the opportunity dialog edits and saves an opportunity.</summary>
        [Fact]
        public void PartnerEditsAnOpportunityInItsDialog()
        {
            var company = new Valraria.Data.Company { CompanyName = { Value = "Opp Co " + Guid.NewGuid().ToString("N").Substring(0, 6) } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            var opps = portal.Master.CreateOpportunityAccess(portal.LoginString);
            var opp = new Valraria.Data.Opportunity { ParentKey = company.Key, Objective = { Value = "Fleet deal" } };
            opps.Insert(opp);
            opps.AddPartnerLink(opp.Key, portal.VisitorKey, false, "");
            var b = portal.Visiting();
            var page = b.Get("Dialogs/TabbedDialogs/AddressBook.aspx?key=" + Uri.EscapeDataString(company.Key));
            var tab = b.Post(page, new Dictionary<string, string> { ["__EVENTTARGET"] = "WindowTabs", ["__EVENTARGUMENT"] = "opportunities" });
            Defines(b, tab);
            string html = System.Net.WebUtility.HtmlDecode(tab.Body);
            Assert.Contains("id=\"ActionsFooter_5\"", html);
            var add = System.Text.RegularExpressions.Regex.Match(html, @"<input type=""button"" id=""ActionsFooter_6""[^>]*openDialog\(""([^""]+)""");
            Assert.True(add.Success, tab.ToString());
            var frame = b.Get(new Uri(new Uri(tab.Url), add.Groups[1].Value).ToString());
            Defines(b, frame);
            Assert.Contains("src='./Opportunity.aspx?TabDialog=Opportunity", frame.Body);

            var dialog = b.Get("Dialogs/TabbedDialogs/Opportunity.aspx?TabDialog=Opportunity&key=" + Uri.EscapeDataString(opp.Key));
            Defines(b, dialog);
            Assert.Contains("Fleet deal", dialog.Body);
            var edit = b.Post(dialog, new Dictionary<string, string> { ["__EVENTTARGET"] = "ActionsFooter", ["__EVENTARGUMENT"] = "5" });
            Defines(b, edit);
            Assert.Equal("Fleet deal", Browser.Value(edit, "Content$fieldEditObjective"));
            var saved = b.Post(edit, new Dictionary<string, string> { ["__EVENTTARGET"] = "ActionsFooter", ["__EVENTARGUMENT"] = "2",
                ["Content$fieldEditObjective"] = "Fleet deal, phase 2" });
            Assert.True(saved.Status == 200, saved.ToString());
            Assert.Equal("Fleet deal, phase 2", opps.ReadList(Valraria.Data.MxSearchString.MakeKEY(opp.Key), 1).Cast<Valraria.Data.Opportunity>().Single().Objective.Value);
        }

        [Fact]
        public void PartnerAddsAnOpportunityInItsDialog()
        {
            var company = new Valraria.Data.Company { CompanyName = { Value = "New Opp Co " + Guid.NewGuid().ToString("N").Substring(0, 6) } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            var b = portal.Visiting();
            var dialog = b.Get("Dialogs/TabbedDialogs/Opportunity.aspx?TabDialog=Opportunity&masterKey=" + Uri.EscapeDataString(company.Key));
            Assert.True(dialog.Status == 200, dialog.ToString());
            var saved = b.Post(dialog, new Dictionary<string, string> { ["__EVENTTARGET"] = "ActionsFooter", ["__EVENTARGUMENT"] = "2",
                ["Content$fieldEditObjective"] = "Fleet renewal" });
            Assert.True(saved.Status == 200, saved.ToString());
            Assert.Contains(portal.Master.CreateOpportunityAccess(portal.LoginString).ReadList(Valraria.Data.MxSearchString.MakeEQ("ParentKey", company.Key), 0)
                .Cast<Valraria.Data.Opportunity>(), o => o.Objective.Value == "Fleet renewal");
        }

        /// <summary>The dialogs define every function they call (their buttons, rows, lists and startup scripts).</summary>
        [Fact]
        public void DialogsDefineTheFunctionsTheyCall()
        {
            var company = new Valraria.Data.Company { CompanyName = { Value = "Script Co" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            var c = new Valraria.Data.CSCase(portal.VisitorKey) { Subject = { Value = "Scripts" } };
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(c);
            var a = new Valraria.Data.Article { Name = { Value = "Scripts" }, Status = { Value = 1 } };
            portal.Master.CreateArticleAccess(portal.LoginString).Insert(a);
            var b = portal.Visiting();
            foreach (string page in new[] { "Dialogs/TabbedDialogs/CustomerCase.aspx?key=" + Uri.EscapeDataString(c.Key),
                "Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + Uri.EscapeDataString(company.Key),
                "Dialogs/CSCases/SearchAnyField.aspx", "Dialogs/KBase/SearchAnyField.aspx", "Dialogs/KBase/CaseArticleBrowse.aspx",
                "Dialogs/AdvSearchDlg.aspx?OwnerType=ABENTRY", "Dialogs/AdvSearch/SelectFieldsDlg.aspx?ownertype=ABENTRY",
                "Dialogs/EntryPicker.aspx", "Dialogs/WAbout/WhereaboutsIFrame.aspx", "Dialogs/ColumnSetupsProperties.aspx",
                "PopupContent/KBase/ArticleInfo.aspx?mode=edit&_key=" + Uri.EscapeDataString(a.Key) })
                Defines(b, b.Get(page));
            var admin = portal.Administering();
            Defines(admin, admin.Get("Admin/Dialogs/QInfo.aspx"));
        }
    }
}
