using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        /// <summary>The calendar opens on the week; a new user works Monday to Friday, so the week lists those days and their appointments.</summary>
        [Fact]
        public void The_week_view_of_a_new_user_lists_the_working_days_with_their_appointments()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);

            string week = Text(visitor.Get("Content/Calendar/Default.aspx?y=2025&m=6&d=10").Body);

            Assert.True(week.Contains("Mon, Jun 09, 2025") && week.Contains("Fri, Jun 13, 2025") && !week.Contains("Sun, Jun 08, 2025") && week.Contains("Visit"), week);
        }

        /// <summary>The images of the week view and of the company library's folders are served (blank where the art is missing).</summary>
        [Fact]
        public void The_week_view_and_company_library_images_are_served()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            foreach (string page in new[] { "Content/Calendar/Default.aspx?y=2025&m=6&d=10", "Content/CompanyLibrary/Default.aspx" })
            {
                string[] images = Regex.Matches(visitor.Get(page).Body, "<img [^>]*src=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToArray();
                string folder = page.Substring(0, page.LastIndexOf('/') + 1);
                var missing = images.Where(src => visitor.Get(folder + src).Status != 200).ToList();
                Assert.True(images.Length > 0 && missing.Count == 0, page + ": " + string.Join(", ", missing));
            }
        }
    }
}
