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

        /// <summary>The appointment dialog opens a stored action plan appointment for editing, and its users dialog asks its attendees for no reply.</summary>
        [Fact]
        public void AppointmentUsersAsksNoReplyForAnActionPlanAppointment()
        {
            ActionPlanAppointment appt = new ActionPlanAppointment();
            appt.Text.Value = "Plan visit";
            appt.DateTime.Value = System.DateTime.Today.ToString("yyyy-MM-dd") + " 10:00:00";
            appt.DurationMinutes.Value = 30;
            portal.Master.CreateAppointmentAccess(portal.LoginString).Insert(appt);

            PortalClient client = portal.LoggedIn();
            string dialog = client.Get("Dialogs/TabbedDialogs/Appointment.aspx?key=" + WebUtility.UrlEncode(appt.Key));     // opened for editing
            Assert.True(client.Status == HttpStatusCode.OK && !dialog.Contains("Exception"), dialog);
            string html = client.Get("Dialogs/TabbedDialogs/Tabs/Appointment/AppointmentUsers.aspx");
            Assert.True(html.Contains("<td>False</td><td>MASTER</td>"), html);
        }
    }
}
