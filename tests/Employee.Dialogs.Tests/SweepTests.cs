using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class SweepTests
    {
        readonly PortalFixture portal;
        public SweepTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The cases page opens for an address book with no case column setup, and the address book's
        /// global edit opens its form for a new (unstored) entry, and the activities tab's appointment dialog (no
        /// calendar user given) opens.</summary>
        [Fact]
        public void PagesOpenWithoutColumnSetupStoredEntryOrCalendarUser()
        {
            Individual person = new Individual();
            person.LastName.Value = "Sweepable";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string cases = client.Get("Content/CSCases.aspx");
            Assert.True(client.Status == HttpStatusCode.OK && cases.Contains("<form") && !cases.Contains("Exception"), cases);
            string edit = client.Get("Dialogs/TabbedDialogs/GlobalEdit/AddrBook/AbGlobalEdit.aspx?key=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && edit.Contains("mcbCity") && !edit.Contains("Exception"), edit);
            string appointment = client.Get("Dialogs/TabbedDialogs/Appointment.aspx?forActivities=1&s=Appointment&linkKey=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && appointment.Contains("TabbedAppointmentForm") && !appointment.Contains("Exception"), appointment);
        }

        /// <summary>The case dialog opens a new case of a contact (made from the user's case defaults).</summary>
        [Fact]
        public void CaseDialogOpensANewCaseOfAContact()
        {
            Company company = new Company();
            company.CompanyName.Value = "Casework Co";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);
            Contact contact = new Contact();
            contact.ParentKey.Value = company.Key;
            contact.LastName.Value = "Caller";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(contact);

            PortalClient client = portal.LoggedIn();
            string dialog = client.Get("Dialogs/TabbedDialogs/CustomerCase.aspx?masterKey=" + WebUtility.UrlEncode(contact.Key));
            Assert.True(client.Status == HttpStatusCode.OK && !dialog.Contains("Exception"), dialog);
        }
    }
}
