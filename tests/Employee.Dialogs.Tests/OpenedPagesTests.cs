using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Tests;
using Xunit;

namespace Employee.Dialogs.Tests
{
    /// <summary>What a dialog's page opens or shows answers at the URL the page gives it.</summary>
    [Collection("portal")]
    public class OpenedPagesTests
    {
        readonly PortalFixture portal;
        public OpenedPagesTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The advanced search's Catalog button opens the saved-search list at the URL its script builds.</summary>
        [Fact]
        public void AdvancedSearchOpensTheSavedSearchList()
        {
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/advsearchdlg.aspx?ownertype=ABENTRY");
            string script = Regex.Match(html, @"function showCatalog\(.*").Value;
            string path = Regex.Match(script, @"dialog\('([^'?]+)\?").Groups[1].Value;
            string query = string.Join("&", Regex.Matches(script, @"[?&](\w+)=").Cast<Match>().Select(m => m.Groups[1].Value)
                .Select(name => name + "=" + (name == "ot" ? "ABENTRY" : name == "findmatch" ? "1,1,1" : "0")));
            string list = client.Get("Dialogs/" + path + "?" + query);
            Assert.True(client.Status == HttpStatusCode.OK && list.Contains("CatalogListbox"), path + "?" + query + "\n" + list);
        }

        /// <summary>The reminder's alarm-type image is an image of the portal.</summary>
        [Fact]
        public void ReminderShowsItsAlarmTypeImage()
        {
            portal.Master.CreateAppointmentAccess(portal.LoginString).QuickInsert(DateTime.Now.AddMinutes(5).ToString("yyyy-MM-dd HH:mm:ss"), 30,
                "Imaged call", new ArrayList(), new ArrayList(), "", new ArrayList(), new ArrayList(), new ArrayList(), "", false, false, "", 0, 30, 0);
            string html = portal.LoggedIn().Get("Dialogs/Reminder.aspx");
            string src = Regex.Match(html, "<img[^>]*id=\"[^\"]*imgItemType[^\"]*\"[^>]*src=\"([^\"]+)\"").Groups[1].Value;
            string url = new Uri(new Uri(portal.BaseUrl + "Dialogs/Reminder.aspx"), src).AbsoluteUri;
            Assert.True(url.StartsWith(portal.BaseUrl) && ServerFixture.Send(url, null).Status == 200, url);
        }

    }
}
