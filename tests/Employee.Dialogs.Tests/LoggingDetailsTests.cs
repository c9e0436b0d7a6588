using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class LoggingDetailsTests
    {
        readonly PortalFixture portal;
        public LoggingDetailsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The send e-mail dialog's logging details list the entry addressed; saving the e-mail in its documents
        /// chosen there, the dialog takes the choice back.</summary>
        [Fact]
        public void LoggingDetailsChoiceReachesTheEmailDialog()
        {
            Individual person = new Individual();
            person.FirstName.Value = "Lou";
            person.LastName.Value = "Logged";
            person.EmailAddress1.Value = "lou.logged@example.test";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            string url = "Dialogs/EmailDialog/SendEmail.aspx?e=1&k=" + WebUtility.UrlEncode(person.Key);
            PortalClient client = portal.LoggedIn();
            var form = DialogForm.Read(client.Get(url));
            form["fakePostback"] = "postback";
            string prepared = client.Post(url, DialogForm.Encode(form));
            form = DialogForm.Read(prepared);
            form["fieldTo"] = WebUtility.HtmlDecode(Regex.Match(prepared, "value=\"([^\"]*)\" name=\"fieldTo\"").Groups[1].Value);
            form["btnLoggingDetails"] = "Details";
            string asked = client.Post(url, DialogForm.Encode(form));
            Assert.True(asked.Contains("ShowLoggingDetailsDialog()") && asked.Contains("function ShowLoggingDetailsDialog() { openDialog('LoggingDetails.aspx"), asked);

            string detailsUrl = "Dialogs/EmailDialog/LoggingDetails.aspx?id=" + WebUtility.UrlEncode(form["hidLoggingDetailTempSessionId"]);
            string details = client.Get(detailsUrl);
            Assert.True(details.Contains("lou.logged@example.test"), details);
            var choice = DialogForm.Read(details);
            choice["doc0"] = "on";
            choice["btnOk"] = "OK";
            Assert.Contains("refresh('RefreshToField')", client.Post(detailsUrl, DialogForm.Encode(choice)));

            form = DialogForm.Read(asked);
            form["fieldTo"] = WebUtility.HtmlDecode(Regex.Match(asked, "value=\"([^\"]*)\" name=\"fieldTo\"").Groups[1].Value);
            form["hidRefreshCmd"] = "RefreshToField";
            string refreshed = client.Post(url, DialogForm.Encode(form));
            const string saveInDocs = "<input[^>]*checked=\"checked\"[^>]*name=\"cbSaveInDocs\"|<input[^>]*name=\"cbSaveInDocs\"[^>]*checked";
            Assert.True(!Regex.IsMatch(asked, saveInDocs) && Regex.IsMatch(refreshed, saveInDocs), refreshed);
        }
    }
}
