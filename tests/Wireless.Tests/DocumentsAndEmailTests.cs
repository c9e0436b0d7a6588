using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        /// <summary>A document found by the document search opens its details, whose E-mail document action opens the
        /// e-mail form with the document attached; sent to a recipient written as the entry picker writes one, it
        /// reaches the configured mail server.</summary>
        [Fact]
        public void A_document_opened_from_the_search_is_e_mailed_through_the_mail_server()
        {
            using (var smtp = new FakeSmtp())
            {
                string config = Path.Combine(portal.DataFolder, "..", "Wireless", "Web.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("<appSettings>",
                    "<appSettings><add key=\"SmtpServer\" value=\"127.0.0.1\" /><add key=\"SmtpServerPort\" value=\"" + smtp.Port + "\" />"));
                Book b = NewBook();
                UserAccess users = b.Master.CreateUserAccess(b.Login);
                User master = users.ReadLoggedInUser();
                master.Details.EmailAddress.Value = "master@example.test";
                users.Update(master);
                b.Master.CreateDocumentAccess(b.Login).Insert(new Document(b.Individual), "quote.txt", System.Text.Encoding.UTF8.GetBytes("Quote"));
                var visitor = new Browser(portal);
                for (int i = 0; i < 20; i++, Thread.Sleep(500))     // the portal restarts for its new settings, which ends earlier sessions
                {
                    visitor.LogIn(b.Name);
                    Thread.Sleep(500);
                    if (visitor.Get("PortalNav.aspx").Status == 200)
                        break;
                }
                string search = "Content/Documents/Default.aspx?key=" + K(b.Individual);
                Submit(visitor, search, visitor.Get(search), ("name", ""), ("enterLink", "Search"));
                string link = Regex.Match(visitor.Get("Content/Documents/SearchResults.aspx?key=" + K(b.Individual)).Body, "href=\"(Details\\.aspx\\?[^\"]+)\"").Groups[1].Value;
                string details = "Content/Documents/" + System.Web.HttpUtility.HtmlDecode(link);
                Browser.Answer shown = visitor.Get(details);
                Assert.True(shown.Status == 200 && Text(shown.Body).Contains("quote.txt"), details + Text(shown.Body));

                Browser.Answer email = visitor.Post(details, shown, ("_actDD_", Regex.Match(shown.Body, "<option value=\"(\\d+)\">[^<]*E-mail document<").Groups[1].Value), (Regex.Match(shown.Body, "<input type=\"submit\" id=\"\\w+\" name=\"(\\w+)\"").Groups[1].Value, "Go"));
                Assert.True(email.Status == 302 && email.Location.Contains("/Content/ABook/WriteEmail.aspx?"), email.Location + Text(email.Body));
                string page = email.Location.Substring(email.Location.IndexOf("Content/"));
                Browser.Answer sent = Submit(visitor, page, visitor.Get(page), ("to", "\"Ann Lee\" <ann@example.test>"), ("subject", "The quote"), ("body", "Here it is."), ("btnOk", "Send"));

                Assert.True(sent.Status == 302 && sent.Location.Contains("/Content/Documents/Details.aspx?"), sent.Location + Text(sent.Body));
                string message = Assert.Single(smtp.Messages);
                Assert.True(message.Contains("To: \"Ann Lee\" <ann@example.test>") && message.Contains("Subject: The quote") && message.Contains("quote.txt"), message);
            }
        }

        [Fact]
        public void No_on_the_document_delete_page_goes_back_to_the_document()
        {
            Book b = NewBook();
            var document = new Document(b.Individual);
            b.Master.CreateDocumentAccess(b.Login).Insert(document, "quote.txt", System.Text.Encoding.UTF8.GetBytes("Quote"));
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Documents/Delete.aspx?key=" + K(document.Key) + "&parentkey=" + K(b.Individual);

            Browser.Answer kept = Submit(visitor, page, visitor.Get(page), ("rbSelection", "0"), ("cmdOk", "OK"));

            Assert.True(kept.Status == 302, Text(kept.Body));
            Browser.Answer details = visitor.Get(kept.Location.Substring(kept.Location.IndexOf("Content/")));
            Assert.True(details.Status == 200 && Text(details.Body).Contains("quote.txt"), Text(details.Body));
        }

        [Fact]
        public void The_recurring_link_of_an_appointment_shows_how_it_recurs()
        {
            Book b = NewBook();
            var appt = new Appointment(b.Individual);
            appt.Text.Value = "Weekly call";
            appt.DateTime.Value = "2025-06-02 09:00:00";
            appt.EndDateTime.Value = "2025-06-02 09:30:00";
            appt.IsRecurring.Value = 1;
            appt.RecurringFrequency.Value = 2;
            appt.RecurringOccurrences.Value = 3;
            b.Master.CreateAppointmentAccess(b.Login).Insert(appt);
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string link = Regex.Match(visitor.Get("Content/Calendar/DetailsAppt.aspx?key=" + K(appt.Key)).Body, "href=\"(DetailsRecAppt\\.aspx\\?[^\"]+)\"").Groups[1].Value;

            Browser.Answer recurs = visitor.Get("Content/Calendar/" + System.Web.HttpUtility.HtmlDecode(link));

            Assert.True(recurs.Status == 200 && Text(recurs.Body).Contains("Jun 16, 2025") && recurs.Body.Contains("Weekly call"), link + " " + recurs.Status + Text(recurs.Body));
        }
    }
}
