using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.Data;
using Valraria.Web.UI;
using Xunit;

namespace Valraria.Web.Tests
{
    public class WebTests
    {
        /// <summary>A page with an empty session and a response that writes nowhere, outside a web server (so the page's constructor, which reads the web configuration, is skipped).</summary>
        private class SessionPage : Page
        {
            public HttpSessionState State;
            public override HttpSessionState Session { get { return State; } }
        }

        private static Page PageWithSession()
        {
            HttpContext context = new HttpContext(new HttpRequest("t.aspx", "http://127.0.0.1/t.aspx", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            SessionPage page = (SessionPage)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(SessionPage));
            page.State = context.Session;
            typeof(Page).GetMethod("SetContext", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, new object[] { context });
            return page;
        }

        [Fact]
        public void The_option_list_cache_keeps_one_list_per_session_unless_caching_is_turned_off()
        {
            string folder = Path.Combine(Path.GetTempPath(), "valraria-web-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", folder);
            try
            {
                AddressBookMaster.CreateAddressBookDB("Web", "web", "(local)", "", "", "");
                AddressBookMaster.InitializeAddressBook("", "Web", "web", "(local)", "MASTER", "secret", false);
                AddressBookMaster master = new AddressBookMaster();
                OptionAccess options = master.CreateOptionAccess(master.Login("Web", "MASTER", "secret", false));
                MxString owner = new MxString();
                owner.FieldName = "Owner";
                owner.MustBeUserKey = true;

                Page page = PageWithSession();
                OptionList first = OptionListCache.ReadList(page, options, owner);
                Assert.Contains(first, o => o.DisplayValue != null && o.DisplayValue.Length > 0);
                Assert.Same(first, OptionListCache.ReadList(page, options, owner));

                page.Session["EnableOptionListCaching"] = false;
                Assert.NotSame(first, OptionListCache.ReadList(page, options, owner));
                Assert.Throws<Exception>(() => OptionListCache.ReadList(page, null, owner));
            }
            finally
            {
                Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", null);
                Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        /// <summary>Two requests at once, each on its own thread, set the date range and then use it.</summary>
        [Fact]
        public void A_date_range_filter_uses_the_settings_and_session_of_the_request_that_set_them()
        {
            Page first = PageWithSession(), second = PageWithSession();
            Valraria.External.DateRange.Init(first, "DeadlineDate", false, "yyyy-MM-dd");
            Thread other = new Thread(() =>
            {
                Valraria.External.DateRange.Init(second, "DateTime", true, "yyyy-MM-dd");
                Valraria.External.DateRange.CreateFilterRange("Today", "", "");
            });
            other.Start();
            other.Join();
            Assert.StartsWith("RANGE(DeadlineDate, \"1900-01-01\", ", Valraria.External.DateRange.CreateFilterRange("Today", "", ""));
            Assert.Equal("1900-01-01", first.Session["StartDateOfFilterRange"]);
        }

        [Fact]
        public void A_grid_filter_adds_its_value_to_the_search_with_its_special_cases_and_no_filter_for_all()
        {
            MaxGridFilter status = new MaxGridFilter("StatusFilter", "Status:", null, "");
            status.FilterFormatString = MxSearchString.MakeEQ("Status", "{0}");
            status.AllOptionValue = "ALL";
            status.SpecialCaseForValue("OPEN", "NEQ(Status,\"5\")");

            status.Value = "ALL";
            Assert.Equal("KEY(\"k\")", status.FilterString("KEY(\"k\")"));
            status.Value = "2";
            Assert.Equal(MxSearchString.MakeAND("KEY(\"k\")", MxSearchString.MakeEQ("Status", "2")), status.FilterString("KEY(\"k\")"));
            Assert.Equal(MxSearchString.MakeEQ("Status", "2"), status.FilterString(""));
            status.Value = "OPEN";
            Assert.Equal("NEQ(Status,\"5\")", status.FilterString(null));
        }
    }
}
