using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace External.Tests
{
    /// <summary>Jobs a visitor does in a browser: a link the page writes is followed to its page.</summary>
    [Collection("portal")]
    public class BrowserJobTests
    {
        readonly PortalFixture portal;
        public BrowserJobTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The page at the site-rooted address the page wrote (the first group of pattern).</summary>
        Browser.Response Follow(Browser b, Browser.Response page, string pattern)
        {
            Match m = Regex.Match(page.Body, pattern);
            Assert.True(m.Success, page.ToString());
            return b.Get(new Uri(new Uri(page.Url), m.Groups[1].Value).ToString());
        }

        [Fact]
        public void PersonalizeLinksReachTheirDialogs()
        {
            var b = portal.Visiting();
            var page = b.Get("Dialogs/Preferences/Personalize.aspx?refmode=0");
            var dialog = Follow(b, page, "showModalDialog\\(&quot;([^&]*ChangePassword.aspx)&quot;");
            Assert.True(dialog.Status == 200 && dialog.Body.Contains("txtOldPwd"), dialog.ToString());
        }

        [Fact]
        public void ArticleDownloadServesTheFile()
        {
            var a = new Article { Name = { Value = "Wiring plan" }, Status = { Value = 1 } };
            portal.Master.CreateArticleAccess(portal.LoginString).Insert(a, "plan.pdf", Encoding.ASCII.GetBytes("%PDF-1.4 wiring"));
            var b = portal.Visiting();
            var page = b.Get("PopupContent/KBase/ArticleInfo.aspx?mode=edit&_key=" + Uri.EscapeDataString(a.Key));
            var posted = b.Post(page, new Dictionary<string, string> { ["currMode"] = "download", ["btnDownLoad"] = "Download" });
            var file = Follow(b, posted, "window.open\\('([^']*)'");
            Assert.True(file.Body == "%PDF-1.4 wiring", file.ToString());
        }

        [Fact]
        public void ContentPageShowsItsMenusAndDefinesItsFunctions()
        {
            var b = portal.Visiting();
            var page = b.Get("Content/KBase.aspx");
            Assert.Contains("openddmenu(this, &#39;ddmenulist0&#39;)", page.Body.Replace("'", "&#39;"));
            Assert.Equal(new string[0], PageScripts.Undefined(b, page));
            var about = Follow(b, new Browser.Response { Url = page.Url, Body = b.Get("Scripts/portal.js").Body }, "window.open\\(\"([^\"]*HelpAbout.aspx)\"");
            Assert.Equal(200, about.Status);
        }
    }
}
