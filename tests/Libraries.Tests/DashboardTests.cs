using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrileDor;
using Valraria.Data;
using Xunit;

// The data library finds its folder through the process's environment, which the tests set.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Libraries.Tests
{
    /// <summary>A dashboard of the address book, with one dial indicator, made through the data library in a fresh data folder.</summary>
    public sealed class DashboardTests : IDisposable
    {
        readonly string dataFolder = Path.Combine(Path.GetTempPath(), "valraria-test-" + Guid.NewGuid().ToString("N"));
        readonly string indicatorId;
        readonly string previousDataFolder = Environment.GetEnvironmentVariable("VALRARIA_DATA_FOLDER");

        public DashboardTests()
        {
            Directory.CreateDirectory(dataFolder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", dataFolder);
            AddressBookMaster.CreateAddressBookDB("Dash", "dashdb", "local", "", "", "");
            AddressBookMaster.InitializeAddressBook("", "Dash", "dashdb", "local", "MASTER", "secret", false);
            File.WriteAllText(Path.Combine(dataFolder, "Valraria.ini"), "[dashdb]\r\nKIND_SERVER_HOST=127.0.0.1:1\r\n");
            AddressBookMaster master = new AddressBookMaster();
            string login = master.Login("Dash", "MASTER", "secret", false);

            GroupAccess groups = master.CreateGroupAccess(login);
            Valraria.Data.Group keyIndicators = groups.GetSystemGroupList().Cast<Valraria.Data.Group>().Single(g => g.InternalGroupId.Value == ".KEYIND00");
            groups.AddGroupMember(keyIndicators.Key, master.CreateUserAccess(login).ReadLoggedInUser().Key);

            DocumentAccess documents = master.CreateDocumentAccess(login);
            TemplateDocument indicator = Template("5", "Open cases", "[Open cases]\r\nIndicatorTitle=Open cases\r\n");
            documents.InsertTemplateDocument(indicator);
            indicatorId = indicator.Key;
            documents.InsertTemplateDocument(Template("6", "Service", "[Dashboard]\r\nName=Service\r\n[" + indicatorId + "]\r\nIndicatorOrder=1\r\n"
                + "IndicatorDisplayType=1\r\nIndicatorVisible=1\r\nIndicatorTitle=Open cases\r\nIndicatorMinValue=0\r\nIndicatorMaxValue=50\r\n"
                + "IndicatorTicDelta=5\r\nIndicatorScalingUnit=1\r\nIndicatorColorNeedle=000000\r\nIndicatorColorText=808080\r\n"));
        }

        static TemplateDocument Template(string type, string name, string text)
        {
            TemplateDocument template = new TemplateDocument();
            template.TemplateType.Value = type;
            template.Description.Value = name;
            template.Owner.Value = "MASTER";
            template.TemplateText.Value = text;
            return template;
        }

        /// <summary>The dial's needle points at the value: 10 of 0..50 is 144 degrees (up and left), 40 is 36 (up and right).
        /// One generator serves both pages, as the portal keeps one per user.</summary>
        [Fact]
        public void IndicatorImageShowsTheValue()
        {
            DSPGenerator generator = new DSPGenerator();
            generator.SetImgBaseRefURL("http://127.0.0.1/Wireless/Content/Dashboards/Default.aspx");
            Bitmap low = Dial(generator, "10"), high = Dial(generator, "40");
            Assert.True(Dark(low, 144) && !Dark(low, 36), "value 10: needle up and to the left");
            Assert.True(Dark(high, 36) && !Dark(high, 144), "value 40: needle up and to the right");
        }

        Bitmap Dial(DSPGenerator generator, string value)
        {
            generator.SetIndicatorValues(indicatorId + "=" + value);
            string page = generator.GetDashboardPage(DashboardPageType.DSPType_MobileDevice, "dashdb", "MASTER", "secret", "", "");
            Match image = Regex.Match(page, "Image\\.aspx\\?GetIndicatorImg=yes&DashboardType=mobile&Workspace=dashdb&UserID=MASTER&RuntimeID=([0-9a-f-]+)");
            Assert.True(image.Success, page);
            return new Bitmap(new MemoryStream(generator.GetImgBytesStream("MASTER", image.Groups[1].Value)));
        }

        /// <summary>Another user's private dashboard is not offered; everyone's is.</summary>
        [Fact]
        public void OthersPrivateDashboardIsNotListed()
        {
            AddressBookMaster master = new AddressBookMaster();
            TemplateDocument own = Template("6", "Sales of Ann", "[Dashboard]\r\n");
            own.Owner.Value = "ANN";
            own.Private.Value = 1;
            master.CreateDocumentAccess(master.Login("Dash", "MASTER", "secret", false)).InsertTemplateDocument(own);

            DSPGenerator generator = new DSPGenerator();
            generator.GetDashboardPage(DashboardPageType.DSPType_MobileDevice, "dashdb", "MASTER", "secret", "", "");
            Assert.Equal(new[] { "Service" }, generator.GetListOfDashboards().ConvertAll(d => d.Value));
        }

        /// <summary>Whether the picture is dark 20 px from the dial's pivot at that angle (frame 8 px, margin 10 px, pivot at 68,74 of the face).</summary>
        static bool Dark(Bitmap picture, double degrees)
        {
            double radians = degrees * Math.PI / 180;
            int x = 18 + 68 + (int)Math.Round(20 * Math.Cos(radians)), y = 18 + 74 - (int)Math.Round(20 * Math.Sin(radians));
            int darkest = 765;
            for (int dx = -1; dx <= 1; dx++)
                for (int dy = -1; dy <= 1; dy++)
                {
                    Color c = picture.GetPixel(x + dx, y + dy);
                    darkest = Math.Min(darkest, c.R + c.G + c.B);
                }
            return darkest < 400;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", previousDataFolder);
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            try { Directory.Delete(dataFolder, true); } catch (IOException) { }
        }
    }
}
