using System.Linq;
using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        [Fact]
        public void The_company_details_modify_action_opens_the_company_form_which_saves_the_new_name()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string details = "Content/ABook/Details.aspx?key=" + K(b.Company);
            Browser.Answer shown = visitor.Get(details);
            Browser.Answer modify = visitor.Post(details, shown, ("_actDD_", Option(shown, "_actDD_", "Modify")), (Regex.Match(shown.Body, "<input type=\"submit\" id=\"\\w+\" name=\"(\\w+)\"").Groups[1].Value, "Go"));
            Assert.True(modify.Status == 302, Text(modify.Body));
            string page = modify.Location.Substring(modify.Location.IndexOf("Content/"));
            Browser.Answer form = visitor.Get(page);
            Assert.True(form.Status == 200 && form.Body.Contains("value=\"Acme\""), Text(form.Body));

            Browser.Answer saved = Submit(visitor, page, form, ("txtCompanyName", "Acme Inc"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            Assert.Equal("Acme Inc", ((Company)b.Master.CreateAbEntryAccess(b.Login).ReadList("KEY(\"" + b.Company + "\")")[0]).CompanyName.Value);
        }

        [Fact]
        public void The_individual_form_saves_the_e_mail_address_and_web_site_which_the_details_link_to()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/ABook/ModifyDetailsIndividual.aspx?key=" + K(b.Individual);

            Browser.Answer saved = Submit(visitor, page, visitor.Get(page), ("txtEmailAddress1", "ida@example.test"), ("txtWebsite", "www.ivers.example"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            string details = visitor.Get("Content/ABook/Details.aspx?key=" + K(b.Individual)).Body;
            Assert.True(details.Contains("WriteEmail.aspx?") && details.Contains("email=ida@example.test\">ida@example.test</a>") && details.Contains("href=\"http://www.ivers.example\""), Text(details));
            Assert.Contains("value=\"ida@example.test\"", visitor.Get(page).Body);
        }

        [Fact]
        public void The_companys_contacts_link_lists_its_contacts_after_another_search()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            Browser.Answer search = visitor.Get("Content/ABook/Default.aspx");
            visitor.Post("Content/ABook/Default.aspx", search, ("searchBy", "2"), ("searchFor", "Acme"), ("findMatching", "0"), ("favoriteList", "0"), ("Command1", "Search"));
            Browser.Answer details = visitor.Get("Content/ABook/Details.aspx?key=" + K(b.Company));
            Assert.Contains("href=\"SearchResults.aspx?contacts=1\"", details.Body);

            string contacts = Text(visitor.Get("Content/ABook/SearchResults.aspx?contacts=1").Body);

            Assert.True(contacts.Contains("Carl Contact") && !contacts.Contains("Acme"), contacts);
        }

        /// <summary>Each label of the entry and case forms stands just before its field (lblX before txtX, cbX or ddlX).</summary>
        [Fact]
        public void The_entry_and_case_forms_show_each_label_by_its_field()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            foreach (string page in new[] { "Content/ABook/ModifyDetailsIndividual.aspx?key=" + K(b.Individual), "Content/ABook/ModifyDetailsContact.aspx?key=" + K(b.Contact), "Content/CSCases/Modify.aspx?key=" + K(b.Case) })
            {
                string[] ids = Regex.Matches(visitor.Get(page).Body, "id=\"(lbl|txt|cb|ddl)(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value).ToArray();
                var apart = ids.Where(id => id.StartsWith("lbl") && ids.Any(f => f != id && f.EndsWith(id.Substring(3)) && !f.StartsWith("lbl")))
                    .Where(id => System.Array.IndexOf(ids, id) + 1 == ids.Length || !ids[System.Array.IndexOf(ids, id) + 1].EndsWith(id.Substring(3))).ToList();
                Assert.True(apart.Count == 0, page + ": " + string.Join(", ", apart));
            }
        }
    }
}
