using System.Collections.Generic;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ScreenTextTests
    {
        readonly PortalFixture portal;
        public ScreenTextTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The activities grid shows its check boxes and icons as such, not as their markup.</summary>
        [Fact]
        public void ActivitiesGridShowsCheckBoxesAndIcons()
        {
            Individual person = new Individual();
            person.LastName.Value = "Boxed";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Task task = new Task(person.Key);
            task.Text.Value = "Call back";
            portal.Master.CreateTaskAccess(portal.LoginString).Insert(task);

            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains("Call back") && !html.Contains("&lt;input") && !html.Contains("&lt;img"), html);
        }
    
        /// <summary>A global edit that leaves the access lists alone says nothing of a security change.</summary>
        [Fact]
        public void GlobalEditWithoutSecurityChangeRaisesNoSecurityAlert()
        {
            Individual person = new Individual();
            person.LastName.Value = "Unsecured";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            string url = "Dialogs/TabbedDialogs/GlobalEdit/AddrBook/AbGlobalEdit.aspx?key=" + WebUtility.UrlEncode(person.Key);
            PortalClient client = portal.LoggedIn();
            Dictionary<string, string> form = DialogForm.Read(client.Get(url));
            form["Content$mcbDept"] = "Sales";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "1";
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(client.Status == HttpStatusCode.OK && !done.Contains("Address book change security level"), done);
        }
    }
}
