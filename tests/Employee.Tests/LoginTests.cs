using System.Net;
using Xunit;

namespace Employee.Tests
{
    [Collection("portal")]
    public class LoginTests
    {
        readonly PortalFixture portal;
        public LoginTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void FirstVisitIsSentToTheTrialStatusWhichOffersNoWayOn()
        {
            var client = new PortalClient(portal.BaseUrl);
            client.Get("LoginForm.aspx");
            Assert.Equal(HttpStatusCode.Found, client.Status);
            Assert.EndsWith("TrialStatus.aspx", client.Location);

            string page = client.Get("TrialStatus.aspx");
            Assert.Equal(HttpStatusCode.OK, client.Status);
            Assert.Contains("lblTrialInfo", page);
            Assert.DoesNotContain("btnContinue", page);
        }

        [Fact]
        public void LoggingInIsRefusedAsTheProductIsUnavailable()
        {
            var client = new PortalClient(portal.BaseUrl);
            string page = client.Post("LoginForm.aspx", "__VIEWSTATE=&cmbAbList=S" + portal.Book + "&LoginName=MASTER&LoginPassword=secret&ImageButton1.x=1&ImageButton1.y=1");
            Assert.Equal(HttpStatusCode.OK, client.Status);
            Assert.Contains("unavailable", page);
            Assert.DoesNotContain("Logging.aspx", client.Location ?? "");
        }
    }
}
