using System.IO;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class KindsTests
    {
        readonly PortalFixture portal;
        public KindsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The appointment users dialog of an action plan's appointment asks its attendees for no reply.</summary>
        [Fact]
        public void AppointmentUsersAsksNoReplyForAnActionPlanAppointment()
        {
            ActionPlanAppointment appt = new ActionPlanAppointment();
            appt.Text.Value = "Plan visit";
            appt.DateTime.Value = System.DateTime.Today.ToString("yyyy-MM-dd") + " 10:00:00";
            appt.DurationMinutes.Value = 30;
            portal.Master.CreateAppointmentAccess(portal.LoginString).Insert(appt);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestOpenAppointment.aspx"), OpenAppointmentPage);

            PortalClient client = DialogSession.LoggedIn(portal);
            Assert.Equal("OK", client.Get("TestOpenAppointment.aspx?key=" + WebUtility.UrlEncode(appt.Key)).Trim());
            string html = client.Get("Dialogs/TabbedDialogs/Tabs/Appointment/AppointmentUsers.aspx");
            Assert.True(html.Contains("<td>False</td><td>MASTER</td>"), html);
        }

        // Test-only page: hands the session the stored appointment as an opened appointment dialog keeps it
        // (the build's dialog does not read a stored appointment by its key).
        const string OpenAppointmentPage = @"<%@ Page Language=""C#"" %>
<script runat=""server"">
void Page_Load(object sender, EventArgs e)
{
    Valraria.Data.AppointmentAccess access = ((Valraria.Data.AddressBookMaster)Session[""maxAb""]).CreateAppointmentAccess((string)Session[""loginstring""]);
    Session[""CurrentAppointment""] = access.ReadListSpecial(Request.QueryString[""key""], """", """", """", """", false, 0)[0];
    Response.Write(""OK"");
}
</script>";
    }
}
