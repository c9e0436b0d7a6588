using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    [Collection("portal")]
    public class PortalTests
    {
        readonly PortalFixture portal;

        public PortalTests(PortalFixture portal)
        {
            this.portal = portal;
        }

        [Fact]
        public void A_new_visitor_of_the_login_page_is_sent_to_the_trial_status_which_says_the_trial_is_over()
        {
            var visitor = new Browser(portal);

            Browser.Answer login = visitor.Get("Default.aspx");
            Assert.Equal(302, login.Status);
            Assert.EndsWith("/Wireless/TrialStatus.aspx", login.Location);

            Browser.Answer trial = visitor.Get("TrialStatus.aspx");
            Assert.Equal(200, trial.Status);
            Assert.Contains("The trial period is 0 days long; this is day 2.", trial.Body);
            Assert.DoesNotContain("btnContinue", trial.Body);
        }

        [Fact]
        public void Continue_posted_once_the_trial_is_over_leaves_the_visitor_at_the_trial_status()
        {
            var visitor = new Browser(portal);
            Browser.Answer trial = visitor.Get("TrialStatus.aspx");

            Browser.Answer posted = visitor.Post("TrialStatus.aspx", trial, ("btnContinue", "Continue"));

            Assert.Equal(200, posted.Status);
            Assert.EndsWith("/Wireless/TrialStatus.aspx", visitor.Get("Default.aspx").Location);
        }

        /// <summary>The login page's list of address books, as the page fills it for a new visitor (TestAddressBooks.aspx
        /// runs that code of Default.aspx without the licence check, which refuses).</summary>
        [Fact]
        public void The_login_page_lists_the_address_books()
        {
            string book = portal.NewAddressBook();

            Browser.Answer page = new Browser(portal).Get("TestAddressBooks.aspx");

            Assert.True(page.Status == 200 && Regex.IsMatch(page.Body, "<option value=\"\\d+\"[^>]*>" + book + "</option>"), page.Status + page.Body);
        }

        [Fact]
        public void A_login_posted_while_the_licence_refuses_says_the_site_is_not_enabled_and_logs_no_one_in()
        {
            string book = portal.NewAddressBook();
            var visitor = new Browser(portal);
            Assert.Equal(302, visitor.Get("Default.aspx").Status);

            Browser.Answer posted = visitor.Post("Default.aspx", new Browser.Answer(), ("__ACTIVEFORM", "Form1"), ("__EVENTTARGET", ""),
                ("__VIEWSTATE", ""), ("dbList", "0"), ("userID", "MASTER"), ("passwordID", "secret"), ("enterLink", "Enter"));

            Assert.Contains("id=\"lblSiteNotEnabled\"", posted.Body);
            Assert.EndsWith("/Wireless/SessionTimeout.aspx", visitor.Get("PortalNav.aspx").Location);
        }

        [Fact]
        public void With_a_logged_in_session_the_navigation_lists_the_modules_the_user_may_read()
        {
            string book = portal.NewAddressBook(RightCodePermissions.AddressBook, RightCodePermissions.CustomerService);
            var visitor = new Browser(portal);
            visitor.LogIn(book);

            Browser.Answer nav = visitor.Get("PortalNav.aspx");

            Assert.Equal(200, nav.Status);
            Assert.Contains("href=\"Content/ABook/Default.aspx\"", nav.Body);
            Assert.Contains("href=\"Content/CSCases/Default.aspx\"", nav.Body);
            Assert.Contains("href=\"Content/Calendar/Default.aspx\"", nav.Body);
            Assert.Contains("href=\"Content/MaxMobile/Default.aspx\"", nav.Body);
            Assert.DoesNotContain("Content/Opportunities/Default.aspx", nav.Body);
            Assert.DoesNotContain("Content/CompanyLibrary/Default.aspx", nav.Body);
        }

        [Fact]
        public void The_quick_search_asks_for_a_name_then_opens_the_results()
        {
            string book = portal.NewAddressBook(RightCodePermissions.AddressBook);
            var visitor = new Browser(portal);
            visitor.LogIn(book);
            Browser.Answer nav = visitor.Get("PortalNav.aspx");

            Browser.Answer empty = visitor.Post("PortalNav.aspx", nav, ("txtSearchCompanyName", ""), ("txtSearchLastName", ""), ("btnSearch", "Search"));
            Assert.Matches("<span id=\"lblSearchError\">\\* [^<]+</span>", empty.Body);

            Browser.Answer found = visitor.Post("PortalNav.aspx", empty, ("txtSearchCompanyName", "Acme"), ("txtSearchLastName", ""), ("btnSearch", "Search"));
            Assert.Equal(302, found.Status);
            Assert.EndsWith("Content/ABook/SearchResults.aspx", found.Location);
        }

        [Fact]
        public void The_intro_page_asks_the_licence_even_for_a_logged_in_session_and_goes_back_to_the_login_page()
        {
            string book = portal.NewAddressBook(RightCodePermissions.AddressBook);
            var visitor = new Browser(portal);
            visitor.LogIn(book);

            Browser.Answer intro = visitor.Get("intro.aspx?se=nav");

            Assert.Equal(302, intro.Status);
            Assert.EndsWith("/Wireless/Default.aspx", intro.Location);
        }
    
        [Fact]
        public void The_address_book_search_sends_a_search_of_the_ticked_kinds_to_the_results()
        {
            string book = portal.NewAddressBook(RightCodePermissions.AddressBook);
            var visitor = new Browser(portal);
            visitor.LogIn(book);
            Browser.Answer form = visitor.Get("Content/ABook/Default.aspx");
            Assert.Contains("name=\"searchFor\"", form.Body);

            Browser.Answer none = visitor.Post("Content/ABook/Default.aspx", form, ("searchBy", "2"), ("searchFor", "Acme"), ("favoriteList", "0"), ("Command1", "Search"));
            Assert.Equal(200, none.Status);

            Browser.Answer found = visitor.Post("Content/ABook/Default.aspx", none, ("searchBy", "2"), ("searchFor", "Acme"), ("findMatching", "0"), ("favoriteList", "0"), ("Command1", "Search"));
            Assert.Equal(302, found.Status);
            Assert.EndsWith("/Wireless/Content/ABook/SearchResults.aspx", found.Location);
        }

        [Fact]
        public void A_user_without_the_right_to_read_entries_is_sent_from_the_address_book_to_the_no_rights_page()
        {
            string book = portal.NewAddressBook();
            var visitor = new Browser(portal);
            visitor.LogIn(book);

            Browser.Answer form = visitor.Get("Content/ABook/Default.aspx");

            Assert.Equal(302, form.Status);
            Assert.Contains("/Content/Common/NoRights.aspx?txt=", form.Location);
        }

        [Fact]
        public void The_opportunity_search_lists_the_stages_to_search_by()
        {
            string book = portal.NewAddressBook(RightCodePermissions.Opportunities);
            var visitor = new Browser(portal);
            visitor.LogIn(book);

            Browser.Answer form = visitor.Get("Content/Opportunities/Default.aspx");

            Assert.Equal(200, form.Status);
            Assert.Matches("<select id=\"searchBy\" name=\"searchBy\">(<option [^>]*>[^<]+</option>){7}</select>", form.Body);
        }

        [Fact]
        public void The_opportunity_search_of_a_stage_with_no_company_lists_the_opportunities_of_that_stage()
        {
            string book = portal.NewAddressBook(RightCodePermissions.AddressBook, RightCodePermissions.Opportunities);
            AddressBookMaster master = new AddressBookMaster();
            string login = master.Login(book, "MASTER", "secret", false);
            var person = new Individual();
            person.LastName.Value = "Ivers";
            master.CreateAbEntryAccess(login).Insert(person);
            var opp = new Opportunity { ParentKey = person.Key };
            opp.Objective.Value = "Sell widgets";
            opp.Status.Value = 2;
            master.CreateOpportunityAccess(login).Insert(opp);
            var visitor = new Browser(portal);
            visitor.LogIn(book);
            Browser.Answer form = visitor.Get("Content/Opportunities/Default.aspx");

            Browser.Answer posted = visitor.Post("Content/Opportunities/Default.aspx", form, ("searchBy", "2"), ("searchCompany", ""), ("favoriteList", "0"), ("enterLink", "Search"));

            Assert.Equal(302, posted.Status);
            Assert.Contains(">Sell widgets</a>", visitor.Get("Content/Opportunities/SearchResults.aspx").Body);
        }
    
        [Fact]
        public void The_calendar_shows_the_week_and_keeps_the_daily_view_once_chosen()
        {
            string book = portal.NewAddressBook();
            var visitor = new Browser(portal);
            visitor.LogIn(book);
            Browser.Answer week = visitor.Get("Content/Calendar/Default.aspx");
            string daily = Regex.Match(week.Body, "<option value=\"(\\d+)\">View daily</option>").Groups[1].Value;
            string go = Regex.Match(week.Body, "<input type=\"submit\" id=\"\\w+\" name=\"(\\w+)\"").Groups[1].Value;

            Browser.Answer day = visitor.Post("Content/Calendar/Default.aspx", week, ("_actDD_", daily), (go, "Go"));

            Assert.Contains(">View weekly</option>", day.Body);
            AddressBookMaster master = new AddressBookMaster();
            string login = master.Login(book, "MASTER", "secret", false);
            ConfigSettingList settings = master.CreateConfigSettingAccess(login).ReadList(MxSearchString.MakeAND(
                MxSearchString.MakeEQ("ApplicationCode", "MA_WIRELESS"), MxSearchString.MakeEQ("KeyCode", "DefaultCalendarView")));
            Assert.Equal("DailyView", Assert.Single(settings).StringValue.Value);
        }
}
}
