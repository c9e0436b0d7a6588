using System;
using System.Collections.Generic;
using System.Linq;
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
    }
}
