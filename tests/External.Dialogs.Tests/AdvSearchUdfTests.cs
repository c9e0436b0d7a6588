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
    /// <summary>The advanced search by a user-defined table field: the code checked in the table dialog gives a search
    /// that finds the entry with that item chosen and not another.</summary>
    [Collection("dialogs")]
    public class AdvSearchUdfTests
    {
        readonly PortalFixture portal;
        public AdvSearchUdfTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void AdvancedSearchFindsAnEntryByTheTableCodeChecked()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            var setup = new UdfSetupTable { ForAbEntry = true, Name = { Value = "Tier" + tag } };
            setup.Items.Add(new UdfSetupTableItem { Name = { Value = "Silver" + tag } });
            udfs.UdfSetupInsert(setup);
            UdfSetupTableItem silver = setup.Items[0];
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            var company = new Company { CompanyName = { Value = "Silver Co" } };
            var other = new Company { CompanyName = { Value = "Plain Co" } };
            entries.Insert(company);
            entries.Insert(other);
            var chosen = new MxTable { Key = setup.Key };
            chosen.Items.Add(new Option { Key = silver.Key });
            udfs.Insert(chosen, company.Key);

            var b = portal.Visiting();
            var list = b.Get("Dialogs/AdvSearch/ListOfFields.aspx?ownertype=ABENTRY");
            string id = Regex.Match(list.Body, @"\\Tier" + tag + @"(?:&quot;|""), (?:&quot;|"")(_\d+)").Groups[1].Value;
            var select = b.Get("Dialogs/AdvSearch/SelectFieldsDlg.aspx?ownertype=ABENTRY");
            b.Post(select, new Dictionary<string, string> { ["dlgResult"] = id, ["OkButton"] = "OK" });
            var table = b.Get("Dialogs/AdvSearch/ValueSetTableDlg.aspx?ownertype=ABENTRY&fc=" + id + "&i=");
            var codes = b.Get("Dialogs/AdvSearch/" + WebUtility.HtmlDecode(Regex.Match(table.Body, @"src=""(ListOfTableCodes[^""]*)""").Groups[1].Value));
            Match code = Regex.Match(codes.Body, @"id=""FV([^""]+)""[^>]*__updateParent\(this, &#39;Silver" + tag + "&#39;");
            Assert.True(code.Success, codes.ToString());
            b.Post(table, new Dictionary<string, string> { ["dlgResult"] = "Silver" + tag + "~" + code.Groups[1].Value, ["OkButton"] = "OK" });
            var dialog = b.Get("Dialogs/AdvSearchDlg.aspx?OwnerType=ABENTRY");
            var added = b.Post(dialog, new Dictionary<string, string> { ["ActionAdd"] = "Add" });
            var done = b.Post(added, new Dictionary<string, string> { ["LeadConditions"] = "AllEntries", ["OkButton"] = "OK" });
            Match returned = Regex.Match(done.Body, @"window\.returnValue='((?:[^'\\]|\\.)*)'");
            Assert.True(returned.Success, done.ToString());
            string search = Regex.Unescape(returned.Groups[1].Value);
            List<string> found = entries.ReadList(search).Cast<AbEntry>().Select(e => e.Key).ToList();
            Assert.True(found.Contains(company.Key), search);
            Assert.DoesNotContain(other.Key, found);
        }
    }
}
