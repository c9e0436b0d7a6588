using System;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Valraria.Tests;
using Xunit;

namespace External.Dialogs.Tests
{
    /// <summary>A click on a row of a list, in headless Chromium, logged in as the partner (BrowserJobsTests.Visit).</summary>
    [Collection("dialogs")]
    public class RowClickTests
    {
        readonly PortalFixture portal;
        public RowClickTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void ARowClickLeavesOneRowHighlighted()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Description");
            var cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            foreach (string d in new[] { "Loose hinge", "Bent rail" })
                cases.Insert(new CSCase { Description = { Value = d }, ContactKey = { Value = portal.VisitorKey } });
            var run = Chromium.Steps(portal.BaseUrl, BrowserJobsTests.Visit + @"
                await page.goto(base + 'Content/CSCases.aspx');
                await page.click('table.maxgrid tr[onclick]:not(.maxgrid_current)');
                return await page.$$eval('table.maxgrid tr.maxgrid_current', l => l.length);");
            Assert.True(!run.Errors.Any(e => !(e.StartsWith("404 ") && e.EndsWith(".gif"))), run.ToString());
            Assert.Equal("1", run.Result);
        }
    }
}
