using System.Linq;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class NewColumnTests
    {
        readonly PortalFixture portal;
        public NewColumnTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>What is typed into a new setup's new column is saved with it.</summary>
        [Fact]
        public void PropertiesDialogKeepsTheTextTypedIntoANewColumn()
        {
            const string url = "Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=1";
            PortalClient client = portal.LoggedIn();
            var form = DialogForm.Read(client.Get(url));
            form["AddButton"] = "Add";
            form = DialogForm.Read(client.Post(url, DialogForm.Encode(form)));
            form["txtName"] = "Typed setup";
            form["txtTemplate"] = "Typed text";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));

            ColumnSetupAccess access = portal.Master.CreateColumnSetupAccess(portal.LoginString);
            ColumnSetup setup = access.ReadAbEntryColumnSetupList().Cast<ColumnSetup>().SingleOrDefault(s => s.Name.Value == "Typed setup");
            Assert.True(setup != null, done);
            Assert.Equal("Typed text", access.ReadColumnList(setup.Key).Cast<Column>().Single().Text.Value);
        }
    }
}
