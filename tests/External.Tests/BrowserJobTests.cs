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
            var other = new Article { Name = { Value = "Floor plan" }, Status = { Value = 1 } };   // another visitor's, opened meanwhile
            portal.Master.CreateArticleAccess(portal.LoginString).Insert(other, "floor.pdf", Encoding.ASCII.GetBytes("%PDF-1.4 floor"));
            portal.Visiting().Get("PopupContent/KBase/ArticleInfo.aspx?mode=edit&_key=" + Uri.EscapeDataString(other.Key));
            var posted = b.Post(page, new Dictionary<string, string> { ["currMode"] = "download", ["btnDownLoad"] = "Download" });
            var file = Follow(b, posted, "window.open\\('([^']*)'");
            Assert.True(file.Body == "%PDF-1.4 wiring", file.ToString());
        }

        [Fact]
        public void ContentPagesShowTheirMenusAndDefineTheirFunctions()
        {
            var b = portal.Visiting();
            foreach (string name in new[] { "AddressBook", "KBase", "CSCases", "Opportunities", "Campaigns" })
            {
                var page = b.Get("Content/" + name + ".aspx");
                var heads = Regex.Matches(System.Net.WebUtility.HtmlDecode(page.Body), @"openddmenu\(this, 'ddmenulist(\d+)'\)");
                Assert.True(page.Status == 200 && heads.Count > 0, page.ToString());
                Assert.Equal(new string[0], PageScripts.Undefined(b, page));
                foreach (Match head in heads)   // each command of a menu shown does something
                    Assert.DoesNotMatch("class=\"ddmenucmd\"(?! onclick)", Regex.Match(page.Body,
                        "id=\"ddmenulist" + head.Groups[1].Value + "\" class=\"ddmenulist\">(\\s*<div [^>]*>[^<]*</div>)*").Value);
            }
            var kbase = System.Net.WebUtility.HtmlDecode(b.Get("Content/KBase.aspx").Body);
            Assert.Contains("menuOn(this) && menuDialog('../Dialogs/KBase/SearchAnyField.aspx'", kbase);
            var about = Follow(b, new Browser.Response { Url = portal.BaseUrl + "Content/KBase.aspx", Body = b.Get("Scripts/portal.js").Body }, "window.open\\(\"([^\"]*HelpAbout.aspx)\"");
            Assert.Equal(200, about.Status);
        }

        /// <summary>Each image button of the page shows an image of a button's size and says what it does.</summary>
        void ButtonsShowTheirImages(Browser b, string path)
        {
            var page = b.Get(path);
            var buttons = Regex.Matches(page.Body, @"<input type=""image""[^>]*>");
            Assert.True(page.Status == 200 && buttons.Count > 0, page.ToString());
            foreach (Match button in buttons)
            {
                Assert.Matches(@"alt=""(?!btn)[A-Z][^""]+""", button.Value);
                var image = b.Get(new Uri(new Uri(page.Url), System.Net.WebUtility.HtmlDecode(Regex.Match(button.Value, @"src=""([^""]+)""").Groups[1].Value)).ToString());
                Assert.True(image.Status == 200 && image.Body.StartsWith("GIF") && image.Body[6] >= 16, button.Value);
            }
        }

        [Fact]
        public void ImageButtonsShowTheirImages()
        {
            ButtonsShowTheirImages(portal.Visiting(), "Content/MyWorkDay/mwdappointments.aspx");
            ButtonsShowTheirImages(portal.Administering(), "Admin/Dialogs/EventsAdmin.aspx");
        }
    }
}
