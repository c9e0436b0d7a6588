using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        /// <summary>A Key Indicators member of a book whose database name is not its name, with dashboards switched on
        /// for the database, follows the dashboards link of the portal page and gets its dashboard's indicator images.</summary>
        [Fact]
        public void A_key_indicators_member_opens_the_dashboards_and_gets_the_indicator_images()
        {
            string book = "D" + Guid.NewGuid().ToString("N").Substring(0, 8), db = "db" + book.ToLowerInvariant();
            AddressBookMaster.CreateAddressBookDB(book, db, "(local)", "", "", "");
            AddressBookMaster.InitializeAddressBook("", book, db, "(local)", "MASTER", "secret", false);
            File.AppendAllText(Path.Combine(portal.DataFolder, "Valraria.ini"), "\r\n[" + db + "]\r\nKIND_SERVER_HOST=127.0.0.1:1\r\nDashboardEnabled=1\r\n");
            var master = new AddressBookMaster();
            string login = master.Login(book, "MASTER", "secret", false);
            GroupAccess groups = master.CreateGroupAccess(login);
            groups.AddGroupMember(groups.GetSystemGroupList().Cast<Valraria.Data.Group>().Single(g => g.InternalGroupId.Value == ".KEYIND00").Key, master.CreateUserAccess(login).ReadLoggedInUser().Key);
            DocumentAccess documents = master.CreateDocumentAccess(login);
            var indicator = new TemplateDocument { TemplateType = { Value = "5" }, Description = { Value = "Open cases" }, Owner = { Value = "MASTER" }, TemplateText = { Value = "[Open cases]\r\n" } };
            documents.InsertTemplateDocument(indicator);
            documents.InsertTemplateDocument(new TemplateDocument { TemplateType = { Value = "6" }, Description = { Value = "Service" }, Owner = { Value = "MASTER" },
                TemplateText = { Value = "[Dashboard]\r\nName=Service\r\n[" + indicator.Key + "]\r\nIndicatorOrder=1\r\nIndicatorDisplayType=1\r\nIndicatorVisible=1\r\n"
                    + "IndicatorTitle=Open cases\r\nIndicatorMinValue=0\r\nIndicatorMaxValue=50\r\nIndicatorTicDelta=5\r\nIndicatorScalingUnit=1\r\n" } });
            var visitor = new Browser(portal);
            visitor.LogIn(book);
            Browser.Answer nav = visitor.Get("PortalNav.aspx");
            Assert.True(nav.Body.Contains("href=\"Content/Dashboards/Default.aspx\""), Text(nav.Body));

            Browser.Answer dashboards = visitor.Get("Content/Dashboards/Default.aspx");

            Assert.True(dashboards.Status == 200, Text(dashboards.Body));
            Match img = Regex.Match(dashboards.Body, "src='[^']*(Image\\.aspx\\?GetIndicatorImg=yes[^']*)'");
            Assert.True(img.Success && dashboards.Body.Contains(">Service<"), Text(dashboards.Body));
            Browser.Answer image = visitor.Get("Content/Dashboards/" + HttpUtility.HtmlDecode(img.Groups[1].Value));
            Assert.True(image.Status == 200 && image.Body.Length > 100, image.Status + " " + image.Body.Length);
        }
    }
}
