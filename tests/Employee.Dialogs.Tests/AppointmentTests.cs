using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class AppointmentTests
    {
        readonly PortalFixture portal;

        public AppointmentTests(PortalFixture portal)
        {
            this.portal = portal;
        }

        /// <summary>The appointment dialog opens a new appointment for an entry made through the data library.</summary>
        [Fact]
        public void AppointmentDialogOpensForEntry()
        {
            Individual person = new Individual();
            person.LastName.Value = "Attendee";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/Appointment.aspx?linkKey=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains("TabbedAppointmentForm") && !html.Contains("Exception"), html);
        }
    }
}
