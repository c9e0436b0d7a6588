using System;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace Employee.Tests
{
    /// <summary>The address book's View › Column setup in Chromium, on an address book of its own that has no column
    /// setup yet, so the dialog opens to add one.</summary>
    [Collection("portal")]
    public class ColumnSetupInBrowserTests
    {
        readonly PortalFixture portal;
        readonly string book = "Cs" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public ColumnSetupInBrowserTests(PortalFixture portal)
        {
            this.portal = portal;
            AddressBookMaster.CreateAddressBookDB(book, book.ToLowerInvariant(), "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", book, book.ToLowerInvariant(), "(local)", "MASTER", "secret", false);
            AddressBookMaster master = new AddressBookMaster();
            UserAccess users = master.CreateUserAccess(master.Login(book, "MASTER", "secret", false));
            users.UpdateUserRights(users.ReadLoggedInUser().Key, new RightList { new SecurityPermissions { RightCode = RightCodePermissions.AddressBook,
                Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant } });
        }

        /// <summary>The steps after a login to the address book, with its column setup dialog open (dialog) and a column added.</summary>
        Chromium.Run InTheDialog(string steps) => Chromium.Steps(portal.BaseUrl, @"
await page.goto(base + 'TestLogin.aspx?ab=" + book + @"&user=MASTER&pwd=secret&search._ab_searchstring=');
await page.goto(base + 'Content/AddressBook.aspx');
const dialog = await popup(() => page.evaluate(() => ddmenucmd('VIEW_COLUMNSETUP')), 90000);
await Promise.all([dialog.waitForNavigation(), dialog.click('#AddButton')]);
" + steps);

        [Fact]
        public void OkWithNoNameAlertsAndKeepsTheWindow()
        {
            Chromium.Run run = InTheDialog(@"
let posts = 0;
dialog.on('request', r => { if (r.method() == 'POST') posts++; });
await dialog.click('#OkButton');
await page.waitForTimeout(1500);
return dialog.isClosed() + ' ' + posts + ' ' + await dialog.$$eval('#cbColumnList option', o => o.length);");
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.Equal(new[] { "Enter a name." }, run.Dialogs);
            Assert.Equal("false 0 1", run.Result);
        }

        [Fact]
        public void ANamedSetupIsStoredWithItsColumns()
        {
            Chromium.Run run = InTheDialog(@"
await dialog.fill('#txtName', 'My columns');
await Promise.all([dialog.waitForEvent('close', { timeout: 60000 }), page.waitForNavigation({ timeout: 60000 }), dialog.click('#OkButton')]);
return await page.$eval('select[name$=""$columnsetup""]', s => s.options[s.selectedIndex].text) + '|' + await page.$eval('table.maxgrid tr', r => r.innerText.trim());");
            Assert.True(run.Errors.Count == 0, run.ToString());
            Assert.Equal("My columns|New column", run.Result);
        }
    }
}
