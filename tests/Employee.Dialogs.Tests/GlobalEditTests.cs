using System.Collections.Generic;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class GlobalEditTests
    {
        readonly PortalFixture portal;
        public GlobalEditTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AddressBookGlobalEditSavesTheEntrysBasicInfo()
        {
            Individual person = new Individual();
            person.FirstName.Value = "Ada";
            person.LastName.Value = "Globaledited";
            AbEntryAccess access = portal.Master.CreateAbEntryAccess(portal.LoginString);
            access.Insert(person);

            string url = "Dialogs/TabbedDialogs/GlobalEdit/AddrBook/AbGlobalEdit.aspx?key=" + System.Uri.EscapeDataString(person.Key);
            PortalClient client = portal.LoggedIn();
            string opened = client.Get(url);
            Dictionary<string, string> form = DialogForm.Read(opened);
            form["Content$mcbCity"] = "Springfield";
            form["Content$mcbDept"] = "Research";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "1";
            string done = client.Post(url, DialogForm.Encode(form));

            Individual read = (Individual)access.ReadList(MxSearchString.MakeKEY(person.Key))[0];
            Assert.True(read.CurrentAddress.City.Value == "Springfield", opened + "\n----\n" + done);
            Assert.Equal("Research", read.Department.Value);
            Assert.Equal("Globaledited", read.LastName.Value);
        }

        [Fact]
        public void GlobalEditRemoveItemEmptiesAFieldThatIsNotMandatory()
        {
            Individual person = new Individual();
            person.LastName.Value = "Globalremoved";
            person.Department.Value = "Sales";
            AbEntryAccess access = portal.Master.CreateAbEntryAccess(portal.LoginString);
            access.Insert(person);

            string url = "Dialogs/TabbedDialogs/GlobalEdit/AddrBook/AbGlobalEdit.aspx?key=" + System.Uri.EscapeDataString(person.Key);
            PortalClient client = portal.LoggedIn();
            Dictionary<string, string> form = DialogForm.Read(client.Get(url));
            form["Content$mcbDept"] = "___RemoveItem___";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "1";
            string done = client.Post(url, DialogForm.Encode(form));

            Individual read = (Individual)access.ReadList(MxSearchString.MakeKEY(person.Key))[0];
            Assert.True(read.Department.Value == "", done);
            Assert.Equal("Globalremoved", read.LastName.Value);
        }
    }
}
