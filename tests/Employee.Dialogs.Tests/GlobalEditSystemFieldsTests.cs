using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class GlobalEditSystemFieldsTests
    {
        readonly PortalFixture portal;
        public GlobalEditSystemFieldsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The category picked in the address-book global edit (the value dialog its button opens) is set on the entry.</summary>
        [Fact]
        public void AddressBookGlobalEditSetsTheEntrysCategory()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            var item = new UdfSetupTableItem { Name = { Value = "Key account" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadAbEntryCategoryUdfSetup().Key, ref item);
            Individual person = new Individual();
            person.LastName.Value = "Categorized";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            string url = "Dialogs/TabbedDialogs/GlobalEdit/AddrBook/AbGlobalEdit.aspx?key=" + WebUtility.UrlEncode(person.Key);
            PortalClient client = portal.LoggedIn();
            string opened = client.Get(url);
            Match pick = Regex.Match(opened, "btnPickupCategory\"[^>]*OpenTableUDFValueDlg\\(&#39;([^&]*)&#39;, &#39;([^&]*)&#39;");
            Assert.True(pick.Success, opened);
            string valueUrl = "Dialogs/UDF/UdfValue.aspx?mode=edit&entrykey=" + WebUtility.UrlEncode(pick.Groups[1].Value) + "&defkey=" + pick.Groups[2].Value;
            var value = DialogForm.Read(client.Get(valueUrl));
            value["dlgTableValue$0"] = item.Key;
            value["OkButton"] = "OK";
            client.Post(valueUrl, DialogForm.Encode(value));
            var form = DialogForm.Read(opened);
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "1";
            string done = client.Post(url, DialogForm.Encode(form));

            UdfDefinition category = portal.Master.CreateDetailFieldAccess(portal.LoginString).ReadUdfDefinitionAndUdfList(person.Key, false)
                .Cast<UdfDefinition>().FirstOrDefault(d => d.TypeId == (int)MxUDF.MXUDF_AB_CATEGORY);
            Assert.True(category != null && ((MxTable)category.Field).Items.Cast<Option>().Any(o => o.Key == item.Key), opened + "\n----\n" + done);
        }
    }
}
