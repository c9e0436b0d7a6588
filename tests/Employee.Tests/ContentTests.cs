using System;
using System.Net;
using Valraria.Data;
using Xunit;

namespace Employee.Tests
{
    [Collection("portal")]
    public class ContentTests
    {
        readonly PortalFixture portal;
        public ContentTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AddressBookListsAnEntryMadeThroughTheLibrary()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "LastName");
            Individual person = new Individual();
            person.FirstName.Value = "Grace";
            person.LastName.Value = "Hopperlisted";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn("_ab_searchstring", MxSearchString.MakeKEY(person.Key));
            string page = client.Get("Content/AddressBook.aspx");
            Assert.Equal(HttpStatusCode.OK, client.Status);
            Assert.Contains("Hopperlisted", page);
        }

        [Fact]
        public void HotlistListsATaskOfTheUser()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.TASK, "*Default Hotlist View", "Text");
            Individual person = new Individual();
            person.LastName.Value = "Tasked";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Task task = new Task(person.Key, "");
            task.Text.Value = "Call about the merger";
            task.DateTime.Value = DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00";
            task.Owner.Value = portal.Master.CreateUserAccess(portal.LoginString).ReadLoggedInUser().Key;
            portal.Master.CreateTaskAccess(portal.LoginString).Insert(task);

            PortalClient client = portal.LoggedIn();
            string page = client.Get("Content/Hotlist.aspx");
            Assert.Equal(HttpStatusCode.OK, client.Status);
            Assert.Contains("Call about the merger", page);
        }

        [Fact]
        public void CasesListsACaseMadeThroughTheLibrary()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Subject");
            Individual person = new Individual();
            person.LastName.Value = "Cased";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            CSCase theCase = new CSCase();
            theCase.ContactKey.Value = person.Key;
            theCase.Subject.Value = "Printer on fire";
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(theCase);

            PortalClient client = portal.LoggedIn("_cs_searchstring", MxSearchString.MakeKEY(theCase.Key));
            string page = client.Get("Content/CSCases.aspx");
            Assert.Equal(HttpStatusCode.OK, client.Status);
            Assert.Contains("Printer on fire", page);
        }
    }
}
