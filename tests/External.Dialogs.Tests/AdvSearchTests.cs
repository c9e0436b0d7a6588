using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using External.Tests;
using Valraria.Data;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>The advanced search as its dialog runs it: a field picked from the field list, a value given, the search made.</summary>
    [Collection("dialogs")]
    public class AdvSearchTests
    {
        readonly PortalFixture portal;
        public AdvSearchTests(PortalFixture portal) { this.portal = portal; }

        static void Check(Browser.Response r) => Assert.True(r.Status == 200 && !r.Body.Contains("Exception"), r.ToString());

        /// <summary>Add: the field list's last name chosen in the fields dialog, a part of the name given in the value-set
        /// dialog; OK gives a search string that finds the entry and not another.</summary>
        [Fact]
        public void AdvancedSearchFindsAnEntryByAFieldPickedFromTheList()
        {
            string name = "Quartermain" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var person = new Individual { LastName = { Value = name } };
            var other = new Individual { LastName = { Value = "Kingsley" } };
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(person);
            entries.Insert(other);
            var b = portal.Visiting();

            var list = b.Get("Dialogs/AdvSearch/ListOfFields.aspx?ownertype=ABENTRY");
            Check(list);
            Match field = Regex.Match(list.Body, @"__updateCaller\(this, (?:&quot;|"")[^""&]*Last ?Name(?:&quot;|""), (?:&quot;|"")(_\d+)(?:&quot;|"")");
            Assert.True(field.Success, list.ToString());
            string id = field.Groups[1].Value;
            var select = b.Get("Dialogs/AdvSearch/SelectFieldsDlg.aspx?ownertype=ABENTRY");
            Check(select);
            Assert.Contains("doSubmit", b.Post(select, new Dictionary<string, string> { ["dlgResult"] = id, ["OkButton"] = "OK" }).Body);

            var values = b.Get("Dialogs/AdvSearch/ValueSetDlg.aspx?ownertype=ABENTRY&fc=" + id + "&i=");
            Check(values);
            var closed = b.Post(values, new Dictionary<string, string> { ["TextValueFrom"] = "Quarterm", ["OkButton"] = "OK" });
            Check(closed);
            Assert.Contains("window.close", closed.Body);

            var dialog = b.Get("Dialogs/AdvSearchDlg.aspx?OwnerType=ABENTRY");
            Check(dialog);
            var added = b.Post(dialog, new Dictionary<string, string> { ["ActionAdd"] = "Add" });
            Check(added);
            Assert.Contains("Quarterm", added.Body);
            var done = b.Post(added, new Dictionary<string, string> { ["LeadConditions"] = "AllEntries", ["OkButton"] = "OK" });
            Match returned = Regex.Match(done.Body, @"window\.returnValue='((?:[^'\\]|\\.)*)'");
            Assert.True(returned.Success, done.ToString());
            string search = Regex.Unescape(returned.Groups[1].Value);
            List<string> found = entries.ReadList(search).Cast<AbEntry>().Select(e => e.Key).ToList();
            Assert.True(found.Contains(person.Key), search);
            Assert.DoesNotContain(other.Key, found);
        }

        /// <summary>Table fields: the address-book category (a system table) lists its items in the table dialog's frame;
        /// a creator checked there and OK'd is added as a row, and the search finds the entries that user made.</summary>
        [Fact]
        public void TableValueDialogListsCodesAndFindsByTheCodeChecked()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            var gold = new UdfSetupTableItem { Name = { Value = "Goldtier" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadAbEntryCategoryUdfSetup().Key, ref gold);
            var company = new Company { CompanyName = { Value = "Creator Co" } };
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(company);
            var b = portal.Visiting();
            var list = b.Get("Dialogs/AdvSearch/ListOfFields.aspx?ownertype=ABENTRY");
            string Id(string label) => Regex.Match(list.Body, @"\\" + label + @"(?:&quot;|""), (?:&quot;|"")(_\d+)").Groups[1].Value;
            Browser.Response Codes(Browser.Response dialog) =>
                b.Get("Dialogs/AdvSearch/" + WebUtility.HtmlDecode(Regex.Match(dialog.Body, @"src=""(ListOfTableCodes[^""]*)""").Groups[1].Value));

            var category = b.Get("Dialogs/AdvSearch/ValueSetTableDlg.aspx?ownertype=ABENTRY&fc=" + Id("AbEntryCategory") + "&i=");
            Check(category);
            var categories = Codes(category);
            Check(categories);
            Assert.Contains("Goldtier", categories.Body);
            var noOwnerType = b.Get(categories.Url.Replace("&ownertype=ABENTRY", ""));   // the address book's, as by default
            Check(noOwnerType);
            Assert.Contains("Goldtier", noOwnerType.Body);

            string creator = Id("Creator");
            var select = b.Get("Dialogs/AdvSearch/SelectFieldsDlg.aspx?ownertype=ABENTRY");
            b.Post(select, new Dictionary<string, string> { ["dlgResult"] = creator, ["OkButton"] = "OK" });
            var table = b.Get("Dialogs/AdvSearch/ValueSetTableDlg.aspx?ownertype=ABENTRY&fc=" + creator + "&i=");
            Match master = Regex.Match(Codes(table).Body, @"id=""FV([^""]+)""[^>]*__updateParent\(this, &#39;MASTER&#39;");
            Assert.True(master.Success);
            var closed = b.Post(table, new Dictionary<string, string> { ["dlgResult"] = "MASTER~" + master.Groups[1].Value, ["OkButton"] = "OK" });
            Check(closed);
            var dialog = b.Get("Dialogs/AdvSearchDlg.aspx?OwnerType=ABENTRY");
            var added = b.Post(dialog, new Dictionary<string, string> { ["ActionAdd"] = "Add" });
            var done = b.Post(added, new Dictionary<string, string> { ["LeadConditions"] = "AllEntries", ["OkButton"] = "OK" });
            Match returned = Regex.Match(done.Body, @"window\.returnValue='((?:[^'\\]|\\.)*)'");
            Assert.True(returned.Success, done.ToString());
            Assert.Contains(company.Key, entries.ReadList(Regex.Unescape(returned.Groups[1].Value)).Cast<AbEntry>().Select(e => e.Key));
        }
    }
}
