using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class SetupUdfTests
    {
        readonly PortalFixture portal;
        public SetupUdfTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.UdfSetup, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        const string Url = "Dialogs/SetupUdf/SetupUDF.aspx";

        UdfSetupAlphanumeric NewField(string name)
        {
            var field = new UdfSetupAlphanumeric { Name = { Value = name + Guid.NewGuid().ToString("N").Substring(0, 6) }, ForAbEntry = true, ParentFolder = { Value = "" } };
            portal.Master.CreateUdfAccess(portal.LoginString).UdfSetupInsert(field);
            return field;
        }

        /// <summary>The field dialog at that address, its name written and Save pressed (a field for companies).</summary>
        static string SaveInFieldDialog(PortalClient client, string url, string name)
        {
            var form = DialogForm.Read(client.Get(url));
            form["Name"] = name;
            form["AbTypesChecks$0"] = "COMPANY";
            form["__EVENTTARGET"] = "imgLinkSave";
            form["__EVENTARGUMENT"] = "";
            return client.Post(url, DialogForm.Encode(form));
        }

        /// <summary>
        /// The UDF setup dialog opens on its address book tab, listing the address book's fields; the
        /// field dialog that its "add alphanumeric" and a click on a field open saves a new field and a
        /// renamed one, read back through the library.
        /// </summary>
        [Fact]
        public void SetupUdfListsTheFieldsAddsAndChangesOne()
        {
            UdfSetupAlphanumeric existing = NewField("Existing");
            PortalClient client = portal.LoggedIn();
            string html = client.Get(Url);
            Assert.True(html.Contains(existing.Name.Value) && html.Contains("Address book"), html);

            string name = "Added" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string added = SaveInFieldDialog(client, "Dialogs/TabbedDialogs/Tabs/SetupUDFs/UDFDialog.aspx?ut=AN&module=AB&s=%40", name);
            string changed = SaveInFieldDialog(client, "Dialogs/TabbedDialogs/Tabs/SetupUDFs/UDFDialog.aspx?key=" + WebUtility.UrlEncode(existing.Key), "Renamed" + name);

            var fields = portal.Master.CreateUdfAccess(portal.LoginString).ReadAbEntryUdfSetupList().Cast<UdfSetup>().ToList();
            Assert.True(fields.Any(s => s.Name.Value == name), added);
            Assert.True(fields.Single(s => s.Key == existing.Key).Name.Value == "Renamed" + name, changed);
        }

        /// <summary>
        /// The dialog's delete button runs its confirmation and then posts back; that post deletes the
        /// chosen field.
        /// </summary>
        [Fact]
        public void SetupUdfDeleteButtonPostsBackAndDeletes()
        {
            UdfSetupAlphanumeric doomed = NewField("Doomed");
            PortalClient client = portal.LoggedIn();
            string html = client.Get(Url);
            Match button = Regex.Match(html, "<a id=\"[^\"]*btn_delete\"[^>]*onclick=\"([^\"]*)\"");
            string onclick = WebUtility.HtmlDecode(button.Groups[1].Value);
            Match postBack = Regex.Match(onclick, @"confirmDelete\(.*\)\) return false; __doPostBack\('([^']+)',''\)");
            Assert.True(postBack.Success, onclick + "\n" + html);

            var form = DialogForm.Read(html);
            form["CurrentFieldKey"] = doomed.Key;
            form["__EVENTTARGET"] = postBack.Groups[1].Value;
            form["__EVENTARGUMENT"] = "";
            string deleted = client.Post(Url, DialogForm.Encode(form));

            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            Assert.True(udfs.ReadAbEntryUdfSetupList().Cast<UdfSetup>().All(s => s.Key != doomed.Key), deleted);
        }

        /// <summary>A click on a field's row of the UDF setup dialog outside its name chooses the field: the page answers.</summary>
        [Fact]
        public void ClickOnAFieldRowChoosesIt()
        {
            UdfSetupAlphanumeric field = NewField("Clicked");
            var run = portal.InBrowser(@"
await page.goto(base + '" + Url + @"');
const row = await page.$('table[key$=""" + field.Key + @"""]');
const box = await row.boundingBox();
await Promise.all([page.waitForNavigation(), page.mouse.click(box.x + box.width - 3, box.y + box.height / 2)]);");
            Assert.True(!run.Errors.Any(e => e.StartsWith("5") || e.StartsWith("script error") || e.StartsWith("the steps")), run.ToString());
        }

        /// <summary>A table field's items list: Add opens the item dialog, whose Save stores the item, and the list then shows it.</summary>
        [Fact]
        public void TableItemsAddStoresTheItem()
        {
            UdfSetupTable table = new UdfSetupTable { Name = { Value = "Region" + Guid.NewGuid().ToString("N").Substring(0, 6) }, ForAbEntry = true };
            portal.Master.CreateUdfAccess(portal.LoginString).UdfSetupInsert(table);
            var run = portal.InBrowser(@"
await page.goto(base + 'Dialogs/TabbedDialogs/Tabs/SetupUDFs/UDFTableItems.aspx?key=" + WebUtility.UrlEncode(table.Key) + @"');
const [w] = await Promise.all([context.waitForEvent('page'), page.click('#imgLinkAddItem')]);
await w.fill('#Name', 'Northern');
await Promise.all([page.waitForNavigation(), w.click('#imgLinkSave')]);
return await page.textContent('#ItemsGrid');");
            Assert.True(run.Result.Contains("Northern"), run.ToString());
        }
    }
}
