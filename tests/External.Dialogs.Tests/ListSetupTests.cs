using System;
using System.Collections.Generic;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>The visitor's column setups and favourite lists, made and listed through their dialogs.</summary>
    [Collection("dialogs")]
    public class ListSetupTests
    {
        readonly PortalFixture portal;
        public ListSetupTests(PortalFixture portal) { this.portal = portal; }

        static void Check(Browser.Response r) => Assert.True(r.Status == 200 && !r.Body.Contains("Exception"), r.ToString());

        /// <summary>The properties dialog adds a setup for the list it was opened from (no ObjectType of its own);
        /// the setups dialog lists it by its name.</summary>
        [Fact]
        public void ColumnSetupDialogsAddAndListASetup()
        {
            var b = portal.Visiting();
            string name = "Visitor view " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var page = b.Get("Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=2");
            Check(page);
            var done = b.Post(page, new Dictionary<string, string> { { "txtName", name }, { "OkButton", "OK" } });
            Check(done);
            ColumnSetup added = portal.Master.CreateColumnSetupAccess(portal.LoginString).ReadOpportunityColumnSetupList().Cast<ColumnSetup>()
                .SingleOrDefault(s => s.Name.Value == name);
            Assert.True(added != null, done.ToString());

            var list = b.Get("Dialogs/ColumnSetups.aspx?windowmode=2");
            Check(list);
            Assert.Contains(">" + name + "<", list.Body);
        }

        /// <summary>In Chromium: the description typed in the properties dialog of a new setup is there when its
        /// properties are opened again, and a changed one after OK in the properties.</summary>
        [Fact]
        public void ColumnSetupPropertiesKeepTheDescription()
        {
            string name = "Described view " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var run = Chromium.Steps(portal.BaseUrl, BrowserJobsTests.Visit + @"
                // Opened from the setups dialog as its buttons open it, with that window as the dialog's argument.
                await page.goto(base + 'Dialogs/ColumnSetups.aspx?windowmode=2');
                const open = url => popup(() => page.evaluate(u => { window.open(u).dialogArguments = window; }, 'ColumnSetupsProperties.aspx?' + url));
                let dialog = await open('mode=ADD&wm=2');
                await dialog.fill('#txtName', '" + name + @"');
                await dialog.fill('#txtDescription', 'Deals by region');
                await Promise.all([dialog.waitForEvent('close'), dialog.click('#OkButton')]);
                return 'added';");
            Assert.True(run.Errors.All(e => e.StartsWith("404 ") && e.EndsWith(".gif")) && run.Result == "added", run.ToString());
            ColumnSetupAccess setups = portal.Master.CreateColumnSetupAccess(portal.LoginString);
            ColumnSetup added = setups.ReadOpportunityColumnSetupList().Cast<ColumnSetup>().Single(s => s.Name.Value == name);
            run = Chromium.Steps(portal.BaseUrl, BrowserJobsTests.Visit + @"
                // Opened from the setups dialog as its buttons open it, with that window as the dialog's argument.
                await page.goto(base + 'Dialogs/ColumnSetups.aspx?windowmode=2');
                const open = url => popup(() => page.evaluate(u => { window.open(u).dialogArguments = window; }, 'ColumnSetupsProperties.aspx?' + url));
                const key = '" + Uri.EscapeDataString(added.Key.Replace("+", "&plus;")) + @"';   // as the setups dialog's encodeKeyForUrl
                let dialog = await open('mode=PROP&wm=2&key=' + key);
                const first = await dialog.inputValue('#txtDescription');
                await dialog.fill('#txtDescription', 'Deals by country');
                await Promise.all([dialog.waitForEvent('close'), dialog.click('#OkButton')]);
                dialog = await open('mode=PROP&wm=2&key=' + key);
                return first + ' / ' + await dialog.inputValue('#txtDescription');");
            Assert.True(run.Errors.All(e => e.StartsWith("404 ") && e.EndsWith(".gif")), run.ToString());
            Assert.Equal("Deals by region / Deals by country", run.Result);
        }

            /// <summary>The favourite-list dialog makes a visitor's list with its description, for "Public" (no owner) and
        /// for the web user the visitor acts as.</summary>
        [Fact]
        public void FavoriteListDialogMakesAListForEitherOwner()
        {
            string web = portal.Master.CreateUserAccess(portal.LoginString).ReadList("", 0).Cast<User>().Single(u => u.UserId.Value == "WEBUSER").Key;
            foreach (string owner in new[] { "", web })
            {
                var b = portal.Visiting();
                string name = "Visitor list " + Guid.NewGuid().ToString("N").Substring(0, 6);
                var page = b.Get("Dialogs/FavoriteListsProperties.aspx?mode=ADD");
                Check(page);
                Check(b.Post(page, new Dictionary<string, string> { { "txtName", name }, { "txtDescription", "Shortlist" }, { "ddlOwner", owner }, { "OkButton", "OK" } }));
                FavoriteListAccess lists = portal.Master.CreateFavoriteListAccess(portal.LoginString);
                FavoriteList made = lists.ReadList().Cast<FavoriteList>().SingleOrDefault(l => l.Name.Value == name);
                Assert.True(made != null, "owner '" + owner + "'");
                Assert.Equal("Shortlist", lists.GetDescription(made.Key));
            }
        }
    }
}
