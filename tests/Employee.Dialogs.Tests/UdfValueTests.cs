using System.Collections.Generic;
using System.Linq;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class UdfValueTests
    {
        readonly PortalFixture portal;
        public UdfValueTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.UDFs, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        /// <summary>An entry's table field is set from its UDFs tab: the tab asks for the value (ShowTableUDFValue), the
        /// value dialog has the item ticked, and the entry reads the item back.</summary>
        [Fact]
        public void UdfsTabSetsATableFieldsValue()
        {
            UdfSetupTable table = new UdfSetupTable();
            table.Name.Value = "Segment";
            table.ForAbEntry = true;
            UdfSetupTableItem item = new UdfSetupTableItem();
            item.Name.Value = "Wholesale";
            table.Items.Add(item);
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            udfs.UdfSetupInsert(table);
            Individual person = new Individual();
            person.LastName.Value = "Segmented";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            PortalClient client = portal.LoggedIn();
            string tab = client.Get("Dialogs/TabbedDialogs/Tabs/UDFs_Contents.aspx?mode=view&key=" + WebUtility.UrlEncode(person.Key));
            Assert.True(tab.Contains("ShowTableUDFValue(") && tab.Contains("Scripts/dialogs.js"), tab);
            string url = "Dialogs/UDF/UdfValue.aspx?mode=view&entrykey=" + WebUtility.UrlEncode(person.Key) + "&defkey=" + WebUtility.UrlEncode(table.Key);
            string dialog = client.Get(url);
            Dictionary<string, string> form = DialogForm.Read(dialog);
            // A browser posts a ticked box with its value.
            form["dlgTableValue$0"] = System.Text.RegularExpressions.Regex.Match(dialog, "name=\"dlgTableValue\\$0\" value=\"([^\"]*)\"").Groups[1].Value;
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));

            MxTable read = udfs.ReadUdfDefinitionAndUdfList(person.Key, false).Cast<UdfDefinition>().Single(d => d.Key == table.Key).Field as MxTable;
            Assert.True(read != null && read.Items.Cast<Option>().Any(o => o.DisplayValue == "Wholesale"), done);
        }
    }
}
