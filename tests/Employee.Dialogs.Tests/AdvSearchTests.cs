using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public partial class AdvSearchTests
    {
        readonly PortalFixture portal;
        public AdvSearchTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>
        /// A last name given in the value-set dialog, added as a row of the advanced search: its OK gives a
        /// search string that finds the entry, and saves it as the user's last search.
        /// </summary>
        [Fact]
        public void AdvancedSearchFindsAnEntryByItsLastName()
        {
            Individual person = new Individual();
            person.LastName.Value = "Quartermain";
            Individual other = new Individual();
            other.LastName.Value = "Kingsley";
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(person);
            entries.Insert(other);

            portal.EnsureCorporateCurrency();
            PortalClient client = portal.LoggedIn();
            string fields = client.Get("Dialogs/AdvSearch/ListOfFields.aspx?ownertype=ABENTRY");
            Match lastName = Regex.Match(fields, @"displayField\((?:&quot;|"")(_\d+)(?:&quot;|""),(?:&quot;|"")Last ?Name(?:&quot;|"")");
            Assert.True(lastName.Success, fields);

            string valueSetUrl = "Dialogs/AdvSearch/ValueSetDlg.aspx?fc=" + lastName.Groups[1].Value + "&ownertype=ABENTRY";
            var form = Read(client.Get(valueSetUrl));
            form["TextValueFrom"] = "Quarter";
            form["OkButton"] = "OK";
            Assert.Contains("window.close", client.Post(valueSetUrl, DialogForm.Encode(form)));

            // The field chosen for the row, as the portal's field-selection step (which the first commit lacks for
            // this portal) leaves it for the advanced search's Add.
            SessionValue(client, "advSearchFields", lastName.Groups[1].Value);
            const string dialog = "Dialogs/advsearchdlg.aspx?ownertype=ABENTRY";
            form = Read(client.Get(dialog));
            form["ActionAdd"] = "Add";
            string added = client.Post(dialog, DialogForm.Encode(form));
            Assert.True(added.Contains("= Quarter</option>"), added);

            form = Read(added);
            form.Remove("ActionAdd");
            form["LeadConditions"] = "AllEntries";
            form["OkButton"] = "OK";
            string done = client.Post(dialog, DialogForm.Encode(form));
            Match returned = Regex.Match(done, @"window\.returnValue=""((?:[^""\\]|\\.)*)""");
            Assert.True(returned.Success, done);
            string searchString = Regex.Unescape(returned.Groups[1].Value);
            List<string> found = entries.ReadList(searchString).Cast<AbEntry>().Select(e => e.Key).ToList();
            Assert.Contains(person.Key, found);
            Assert.DoesNotContain(other.Key, found);

            SearchCatalogAccess catalogs = portal.Master.CreateSearchCatalogAccess(portal.LoginString);
            SearchCatalog last = catalogs.ReadList().Cast<SearchCatalog>().Last(c => c.Name.Value == "*Last Search");
            Assert.Contains("Quarter", catalogs.ReadSearchString(last.Key));
        }

        /// <summary>Last search shows the rows of the user's last search, here one on a field listed after the reserved
        /// field that the address book doesn't define.</summary>
        [Fact]
        public void LastSearchShowsTheRowsOfTheLastSearch()
        {
            SearchCatalogAccess catalogs = portal.Master.CreateSearchCatalogAccess(portal.LoginString);
            SearchCatalog last = catalogs.ReadList(MxSearchString.MakeKEY(new AbEntry().Key)).Cast<SearchCatalog>().FirstOrDefault(c => c.Name.Value == "*Last Search");
            if (last == null)
            {
                last = new SearchCatalog(new AbEntry().Key);
                last.Name.Value = "*Last Search";
                catalogs.Insert(last);
            }
            catalogs.SetSearchString(last, MxSearchString.MakeEQ("Position", "Foreman"));
            PortalClient client = portal.LoggedIn();
            const string dialog = "Dialogs/advsearchdlg.aspx?ownertype=ABENTRY";
            var form = Read(client.Get(dialog));
            form["LastSearchButton"] = "Last search";
            string shown = client.Post(dialog, DialogForm.Encode(form));
            Assert.True(shown.Contains("= Foreman</option>"), shown);
        }

        /// <summary>
        /// The document search puts a search string for the entries with a document of that name and category in
        /// the session; the categories offered are the address book's document categories.
        /// </summary>
        [Fact]
        public void DocumentSearchFindsTheEntryOfADocumentByItsNameAndCategory()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            UdfSetupTableItem finance = new UdfSetupTableItem();
            finance.Name.Value = "Finance";
            udfs.UdfSetupTableItemInsert(udfs.ReadAbEntryDocumentCategoryUdfSetup().Key, ref finance);
            Individual person = Entry("Docholder", "Quarterly report", "Finance");
            Individual other = Entry("Nocategory", "Quarterly report", "");

            PortalClient client = portal.LoggedIn();
            List<string> found = SearchDocuments(client, "Replace");
            Assert.Contains(person.Key, found);
            Assert.DoesNotContain(other.Key, found);
        }

        /// <summary>Narrowing keeps, of the entries the document search finds, those the current list's search finds.</summary>
        [Fact]
        public void DocumentSearchNarrowsTheCurrentList()
        {
            Individual kept = Entry("Narrowed", "Quarterly report", "");
            Individual dropped = Entry("Outside", "Quarterly report", "");

            PortalClient client = portal.LoggedIn();
            SessionValue(client, "_ab_searchstring", MxSearchString.MakeEQ("LastName", "Narrowed"));
            List<string> found = SearchDocuments(client, "Narrow", "");
            Assert.Contains(kept.Key, found);
            Assert.DoesNotContain(dropped.Key, found);
        }

        Individual Entry(string lastName, string document, string category)
        {
            Individual person = new Individual();
            person.LastName.Value = lastName;
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Document doc = new Document(person.Key);
            doc.Description.Value = document;
            doc.Category.Value = category;
            portal.Master.CreateDocumentAccess(portal.LoginString).Insert(doc, "report.txt", Encoding.UTF8.GetBytes("figures"));
            return person;
        }

        /// <summary>The document search's OK for documents named like "quarterly", and the entries the list's search string then finds.</summary>
        List<string> SearchDocuments(PortalClient client, string modifyCurrentList, string category = "Finance")
        {
            const string dialog = "Dialogs/AdvSearch/searchdocuments.aspx";
            var form = Read(client.Get(dialog));
            form["txtDocName"] = "quarterly";
            form["cmbDocCategory"] = category;
            form["chkSearchAllDates"] = "on";
            form["ModifyCurrentListOptions"] = modifyCurrentList;
            form["btnOK"] = "OK";
            string done = client.Post(dialog, DialogForm.Encode(form));
            Assert.True(done.Contains("window.returnValue='1'"), done);
            string searchString = SessionValue(client, "_ab_searchstring");
            return portal.Master.CreateAbEntryAccess(portal.LoginString).ReadList(searchString).Cast<AbEntry>().Select(e => e.Key).ToList();
        }

        /// <summary>The saved-search list and the merge field list render for a logged-in session.</summary>
        [Theory]
        [InlineData("Dialogs/AdvSearch/cataloglist.aspx?ot=ABENTRY&matchall=0&mcl=2&findmatch=1,1,1&leads=1", "CatalogListbox")]
        [InlineData("Dialogs/mergefieldlist.aspx?ownertype=1", "displayField(")]
        public void DialogOpens(string url, string shows)
        {
            portal.EnsureCorporateCurrency();
            PortalClient client = portal.LoggedIn();
            string html = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains(shows) && !html.Contains("Exception"), html);
        }

        /// <summary>The dialog's form as DialogForm reads it, with its checked check boxes and radio buttons.</summary>
        static Dictionary<string, string> Read(string html)
        {
            var form = DialogForm.Read(html);
            foreach (Match m in Regex.Matches(html, @"<input[^>]*type=""(?:checkbox|radio)""[^>]*>", RegexOptions.IgnoreCase))
            {
                if (!Regex.IsMatch(m.Value, @"\schecked", RegexOptions.IgnoreCase))
                    continue;
                Match name = Regex.Match(m.Value, @"\sname=""([^""]*)"""), value = Regex.Match(m.Value, @"\svalue=""([^""]*)""");
                if (name.Success)
                    form[WebUtility.HtmlDecode(name.Groups[1].Value)] = value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : "on";
            }
            return form;
        }

        /// <summary>A session value (set to value when one is given), from a page written only into the test copy of the web root.</summary>
        string SessionValue(PortalClient client, string name, string value = null)
        {
            string page = Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestSessionValue.aspx");
            if (!File.Exists(page))
                File.WriteAllText(page, "<%@ Page Language=\"C#\" %><% if (Request.QueryString[\"value\"] != null) Session[Request.QueryString[\"name\"]] = Request.QueryString[\"value\"]; "
                    + "Response.Write(Session[Request.QueryString[\"name\"]]); %>");
            return client.Get("TestSessionValue.aspx?name=" + name + (value == null ? "" : "&value=" + WebUtility.UrlEncode(value)));
        }
    }
}
