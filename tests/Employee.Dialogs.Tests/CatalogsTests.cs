using System.Linq;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    public partial class AdvSearchTests
    {
        /// <summary>
        /// A search saved by the advanced search's OK is the user's "*Last Search": the saved-search list shows it,
        /// the dialog finds it (its Last Search button is on), and the next OK saves over it instead of storing another.
        /// </summary>
        [Fact]
        public void LastSearchIsListedFoundAndReused()
        {
            portal.EnsureCorporateCurrency();
            PortalClient client = portal.LoggedIn();
            Search(client, "Firstsearch");
            Assert.Contains(">*Last Search</option>", client.Get("Dialogs/AdvSearch/cataloglist.aspx?ot=ABENTRY&matchall=0&mcl=2&findmatch=1,1,1&leads=1"));
            Search(client, "Secondsearch");

            SearchCatalogAccess catalogs = portal.Master.CreateSearchCatalogAccess(portal.LoginString);
            SearchCatalog last = catalogs.ReadList().Cast<SearchCatalog>().Single(c => c.Name.Value == "*Last Search");
            Assert.Contains("Secondsearch", catalogs.ReadSearchString(last.Key));
        }

        /// <summary>The advanced search's OK for entries whose last name is like text; the dialog's Last Search button is on when the user has one.</summary>
        void Search(PortalClient client, string text)
        {
            string fields = client.Get("Dialogs/AdvSearch/ListOfFields.aspx?ownertype=ABENTRY");
            string lastName = Regex.Match(fields, @"displayField\((?:&quot;|"")(_\d+)(?:&quot;|""),(?:&quot;|"")Last ?Name(?:&quot;|"")").Groups[1].Value;
            string valueSetUrl = "Dialogs/AdvSearch/ValueSetDlg.aspx?fc=" + lastName + "&ownertype=ABENTRY";
            var form = Read(client.Get(valueSetUrl));
            form["TextValueFrom"] = text;
            form["OkButton"] = "OK";
            client.Post(valueSetUrl, DialogForm.Encode(form));
            SessionValue(client, "advSearchFields", lastName);

            const string dialog = "Dialogs/advsearchdlg.aspx?ownertype=ABENTRY";
            string html = client.Get(dialog);
            bool hasLast = portal.Master.CreateSearchCatalogAccess(portal.LoginString).ReadList().Cast<SearchCatalog>().Any(c => c.Name.Value == "*Last Search");
            Assert.Equal(hasLast, !Regex.IsMatch(html, @"<input[^>]*name=""LastSearchButton""[^>]*disabled"));
            form = Read(html);
            form["ActionAdd"] = "Add";
            form = Read(client.Post(dialog, DialogForm.Encode(form)));
            form.Remove("ActionAdd");
            form["LeadConditions"] = "AllEntries";
            form["OkButton"] = "OK";
            Assert.Contains("window.returnValue", client.Post(dialog, DialogForm.Encode(form)));
        }
    }
}
