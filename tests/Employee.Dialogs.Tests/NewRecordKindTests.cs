using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class NewRecordKindTests
    {
        readonly PortalFixture portal;

        public NewRecordKindTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.Opportunities, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        /// <summary>The opportunity dialog opens a new opportunity of an entry: its tabs tell the new record's kind by its key.</summary>
        [Fact]
        public void OpportunityDialogOpensANewOpportunityOfAnEntry()
        {
            Individual person = new Individual();
            person.LastName.Value = "Newdeal";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string dialog = client.Get("Dialogs/TabbedDialogs/Opportunity.aspx?masterKey=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && !dialog.Contains("Exception"), dialog);
        }
            /// <summary>A favourite list made in the case context is a case list: the case favourite lists show it, the
        /// address book's don't.</summary>
        [Fact]
        public void FavoriteListsKeepTheKindTheyAreMadeFor()
        {
            PortalClient client = portal.LoggedIn();
            const string url = "Dialogs/FavoriteListsProperties.aspx?usgctx=1&mode=ADD";
            var form = DialogForm.Read(client.Get(url));
            form["txtName"] = "Case shortlist";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));

            string cases = client.Get("Dialogs/FavoriteLists.aspx?usgctx=1");
            Assert.True(cases.Contains("Case shortlist"), done + "\n----\n" + cases);
            string entries = client.Get("Dialogs/FavoriteLists.aspx?usgctx=0");
            Assert.True(client.Status == HttpStatusCode.OK && !entries.Contains("Case shortlist"), entries);
        }
    }
}
