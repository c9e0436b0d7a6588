using System;
using System.Collections.Generic;
using Valraria.Data;
using Xunit;

namespace External.Tests
{
    /// <summary>The built-in case statuses, as the cases page's filters name them.</summary>
    [Collection("portal")]
    public class CaseStatusTests
    {
        readonly PortalFixture portal;
        public CaseStatusTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void The_cases_page_lists_a_resolved_case_under_resolved_and_not_current()
        {
            portal.NewColumnSetup(ColumnSetup.ObjectTypeType.CSCASE, "*Default Customer Service View", "Description");
            string id = Guid.NewGuid().ToString("N").Substring(0, 8);
            var c = new CSCase { Description = { Value = "Tray fixed " + id }, ContactKey = { Value = portal.VisitorKey }, Status = { Value = 57993 } };
            var open = new CSCase { Description = { Value = "Tray open " + id }, ContactKey = { Value = portal.VisitorKey }, Status = { Value = 57998 } };
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(c);
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(open);
            var b = portal.Visiting();
            var page = b.Get("Content/CSCases.aspx");
            Func<Browser.Response, string, Browser.Response> show = (p, filter) =>
                b.Post(p, new Dictionary<string, string> { { "__EVENTTARGET", "cases" }, { "__EVENTARGUMENT", "FILTER:CSQueueFilter" }, { "CSQueueFilter", filter } });
            var resolved = show(page, "MYRESOLVEDCASES");
            var current = show(resolved, "MYCURRENTCASES");

            Assert.True(resolved.Body.Contains(c.Description.Value) && !resolved.Body.Contains(open.Description.Value), resolved.ToString());
            Assert.True(current.Body.Contains(open.Description.Value) && !current.Body.Contains(c.Description.Value), current.ToString());
        }
    }
}
