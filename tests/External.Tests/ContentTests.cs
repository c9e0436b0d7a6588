using System;
using Valraria.Data;
using Xunit;

namespace External.Tests
{
    /// <summary>Each content page, for a visitor's session, shows records made through the data library.</summary>
    [Collection("portal")]
    public class ContentTests
    {
        readonly PortalFixture portal;
        public ContentTests(PortalFixture portal) { this.portal = portal; }

        static string Unique(string name) => name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        static void Shows(Browser.Response page, string text)
        {
            Assert.True(page.Status == 200 && page.Body.Contains(text), page.ToString());
        }

        [Fact]
        public void AddressBookShowsTheEntries()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "FullName");
            var company = new Company { CompanyName = { Value = Unique("Acme") } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            Shows(portal.Visiting().Get("Content/AddressBook.aspx"), company.CompanyName.Value);
        }
    
        [Fact]
        public void CSCasesShowsTheCases()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Description");
            var c = new CSCase { Description = { Value = Unique("Printer jams") }, ContactKey = { Value = portal.VisitorKey } };
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(c);
            Shows(portal.Visiting().Get("Content/CSCases.aspx"), c.Description.Value);
        }

        [Fact]
        public void OpportunitiesShowsThePartnersOpportunities()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.OPPORTUNITY, "*Default Opportunity View", "Objective");
            var access = portal.Master.CreateOpportunityAccess(portal.LoginString);
            var customer = new Company { CompanyName = { Value = Unique("Fleet Co") } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            var o = new Opportunity { ParentKey = customer.Key, Objective = { Value = Unique("Fleet deal") } };
            access.Insert(o);
            access.AddPartnerLink(o.Key, portal.VisitorKey, false, "");
            Shows(portal.Visiting().Get("Content/Opportunities.aspx"), o.Objective.Value);
        }

        [Fact]
        public void CampaignsShowsTheCampaigns()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.CAMPAIGN, "*Default Campaings View", "Name");
            var c = new Campaign { Name = { Value = Unique("Spring") } };
            portal.Master.CreateCampaignAccess(portal.LoginString).Insert(c);
            Shows(portal.Visiting().Get("Content/Campaigns.aspx"), c.Name.Value);
        }

        [Fact]
        public void KBaseShowsTheArticles()
        {
            var a = new Article { Name = { Value = Unique("Resetting the router") }, Description = { Value = "Hold the button." }, Status = { Value = 1 } };
            portal.Master.CreateArticleAccess(portal.LoginString).Insert(a);
            Shows(portal.Visiting().Get("Content/KBase.aspx"), a.Name.Value);
        }

        [Fact]
        public void MainShowsTheNewsWithShowAll()
        {
            var n = new NewsItem { Headline = { Value = Unique("New price list") }, UserContext = { Value = PortalFixture.Context }, Importance = { Value = 3 } };
            portal.Master.CreateNewsItemAccess(portal.LoginString).Insert(n);
            var b = portal.Visiting();
            var main = b.Get("Content/Main.aspx");
            Shows(main, "MyWorkDay/mwdannouncements.aspx");
            var news = b.Get("Content/MyWorkDay/mwdannouncements.aspx");
            Assert.DoesNotContain(n.Headline.Value, news.Body);
            Shows(b.Post(news, new System.Collections.Generic.Dictionary<string, string> { ["ckShowAll"] = "on" }), n.Headline.Value);
        }

        [Fact]
        public void PhoneListShowsTheUsers()
        {
            AddressBookMaster.InitializeAddressBook("", PortalFixture.Book, PortalFixture.Book.ToLowerInvariant(), "(local)", "PHONE", "secret", true);
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User u = users.ReadList("EQ(UserId,\"PHONE\")")[0];
            u.Details.FirstName.Value = "Paula";
            u.Details.LastName.Value = Unique("Phone");
            u.Details.Phone1.Value = "555-0100";
            users.Update(u);
            var list = portal.Visiting().Get("Content/PhoneList.aspx?type=short");
            Shows(list, u.Details.LastName.Value);
            Shows(list, "555-0100");
        }
    
        [Fact]
        public void EventsShowTheCalendarUsersAppointments()
        {
            var a = new Appointment { Text = { Value = Unique("Partner summit") },
                DateTime = { Value = DateTime.Today.AddDays(3).AddHours(10).ToString("yyyy-MM-dd HH:mm:ss") }, DurationMinutes = { Value = 60 } };
            portal.Master.CreateAppointmentAccess(portal.LoginString).Insert(a);
            Shows(portal.Visiting().Get("Content/MyWorkDay/mwdappointments.aspx"), a.Text.Value);
        }

        [Fact]
        public void ArticleInfoShowsTheArticle()
        {
            var a = new Article { Name = { Value = Unique("Firmware update") }, Description = { Value = "Download, then flash." }, Status = { Value = 1 } };
            portal.Master.CreateArticleAccess(portal.LoginString).Insert(a);
            var page = portal.Visiting().Get("PopupContent/KBase/ArticleInfo.aspx?mode=edit&_key=" + Uri.EscapeDataString(a.Key));
            Shows(page, a.Name.Value);
        }
    
        [Fact]
        public void LinksTreeShowsTheLinks()
        {
            var admin = portal.Administering();
            var page = admin.Get("Admin/Dialogs/LinksDialog.aspx");
            Assert.Equal(200, admin.Post(page, new System.Collections.Generic.Dictionary<string, string> {
                ["hidGroups"] = "5\tResellers\t", ["hidLinks"] = "5\t1\tPrice sheets\thttp://prices.example.test/\t", ["buttonOk"] = "OK" }).Status);
            Shows(portal.Visiting().Get("linkstree.aspx"), "Price sheets");
        }
    }
}
