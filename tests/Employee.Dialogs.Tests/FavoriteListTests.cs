using System.Linq;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class FavoriteListTests
    {
        readonly PortalFixture portal;
        public FavoriteListTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void PropertiesDialogMakesAFavoriteListOfTheEntriesPassedIn()
        {
            Individual person = new Individual();
            person.LastName.Value = "Favorite";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/FavoriteListsProperties.aspx?mode=ADD");
            var form = DialogForm.Read(html);
            Assert.True(form.ContainsKey("__VIEWSTATE"), html);
            form["txtName"] = "Dialog list";
            form["txtDescription"] = "made by the dialog";
            form["hidSelectedValues"] = person.Key;
            form["OkButton"] = "OK";
            string done = client.Post("Dialogs/FavoriteListsProperties.aspx?mode=ADD", DialogForm.Encode(form));

            FavoriteListAccess access = portal.Master.CreateFavoriteListAccess(portal.LoginString);
            FavoriteList list = access.ReadList().Cast<FavoriteList>().SingleOrDefault(l => l.Name.Value == "Dialog list");
            Assert.True(list != null, done);
            Assert.Contains(list.Key, done);
            Assert.Equal("made by the dialog", access.GetDescription(list.Key));
            Assert.Equal(1, access.GetNumberOfVisibleAbEntries(list.Key));
        }
    }
}
