using System.Linq;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ColumnSetupTests
    {
        readonly PortalFixture portal;
        public ColumnSetupTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void PropertiesDialogSavesANewSetupWithTheColumnAdded()
        {
            const string url = "Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=1";
            PortalClient client = portal.LoggedIn();
            var form = DialogForm.Read(client.Get(url));
            form["AddButton"] = "Add";
            string added = client.Post(url, DialogForm.Encode(form));
            form = DialogForm.Read(added);
            form["txtName"] = "Dialog setup";
            form["txtDescription"] = "Deals by region";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));

            ColumnSetupAccess access = portal.Master.CreateColumnSetupAccess(portal.LoginString);
            ColumnSetup setup = access.ReadAbEntryColumnSetupList().Cast<ColumnSetup>().SingleOrDefault(s => s.Name.Value == "Dialog setup");
            Assert.True(setup != null, added + "\n----\n" + done);
            Assert.Contains(setup.Key, done);
            Column column = access.ReadColumnList(setup.Key).Cast<Column>().Single();
            Assert.Equal(15, column.Width.Value);
            Assert.Equal(ColumnSetup.ObjectTypeType.ADDRESSBOOK, (ColumnSetup.ObjectTypeType)setup.ObjectType.Value);
            // Its properties show the description again.
            string properties = client.Get("Dialogs/ColumnSetupsProperties.aspx?wm=1&mode=PROP&key=" + System.Net.WebUtility.UrlEncode(setup.Key));
            Assert.Equal("Deals by region", DialogForm.Read(properties)["txtDescription"]);
        }
    }
}
