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
    }
}
