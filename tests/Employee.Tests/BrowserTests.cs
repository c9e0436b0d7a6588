using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace Employee.Tests
{
    /// <summary>The Employee portal's jobs as a browser asks for them: pages, post backs, scripts and images.</summary>
    [Collection("portal")]
    public class BrowserTests
    {
        readonly PortalFixture portal;
        public BrowserTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The page's hidden fields (view state, …) with the fields given, as a form to post back.</summary>
        static string PostBack(string page, string fields)
        {
            var form = Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>").Cast<Match>()
                .Select(m => (Name: Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value, Value: Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value))
                .Where(f => f.Name.StartsWith("__") && !fields.Contains(f.Name + "="))
                .Select(f => f.Name + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(f.Value)));
            return string.Join("&", form) + "&" + fields;
        }

        /// <summary>The page's form as a browser posts it (its text, hidden, ticked and chosen fields) with the fields given.</summary>
        static string Submit(string page, string fields)
        {
            var form = new List<string>();
            foreach (Match input in Regex.Matches(page, "<input[^>]*>"))
            {
                string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value, type = Regex.Match(input.Value, "type=\"([^\"]*)\"").Groups[1].Value;
                if (name.Length > 0 && type != "submit" && type != "image" && type != "button" && !((type == "checkbox" || type == "radio") && !input.Value.Contains("checked")) && !fields.Contains(name + "="))
                    form.Add(name + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value)));
            }
            foreach (Match select in Regex.Matches(page, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"");
                form.Add(select.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(option.Groups[1].Value + option.Groups[2].Value)));
            }
            return string.Join("&", form) + "&" + fields;
        }

        Task TodaysTask(string text)
        {
            Individual person = new Individual();
            person.LastName.Value = "Busy";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Task task = new Task(person.Key, "");
            task.Text.Value = text;
            task.DateTime.Value = DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00";
            task.Owner.Value = portal.Master.CreateUserAccess(portal.LoginString).ReadLoggedInUser().Key;
            portal.Master.CreateTaskAccess(portal.LoginString).Insert(task);
            return task;
        }

        [Fact]
        public void AfterTheLoginLoggingSendsTheUserToTheSectionPage()
        {
            PortalClient client = portal.LoggedIn();
            client.Get("Logging.aspx?r=Content/AddressBook.aspx");
            Assert.Equal(HttpStatusCode.Found, client.Status);
            Assert.EndsWith("Content/AddressBook.aspx", client.Location);
        }

        [Fact]
        public void AContentPageAfterTheSessionEndedSendsTheUserToTheLoginPage()
        {
            PortalClient client = new PortalClient(portal.BaseUrl);
            client.Get("Content/Hotlist.aspx");
            Assert.Equal(HttpStatusCode.Found, client.Status);
            Assert.EndsWith("/Employee/LoginForm.aspx", client.Location);
        }

        [Fact]
        public void TheHotlistPostsBackAfterItListedItsTasks()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.TASK, "*Default Hotlist View", "Text");
            TodaysTask("Posted back task");
            PortalClient client = portal.LoggedIn();
            string page = client.Get("Content/Hotlist.aspx");
            Assert.Contains("Posted back task", page);
            page = client.Post("Content/Hotlist.aspx", PostBack(page, "__MAXMENUCMD=REFRESHLIST"));
            Assert.DoesNotContain("Invalid search string", page);
            Assert.Contains("Posted back task", page);
        }

        [Fact]
        public void TheKnowledgeBaseNamesItsColumns()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            users.UpdateUserRights(users.ReadLoggedInUser().Key, new RightList { new SecurityPermissions { RightCode = RightCodePermissions.KnowledgeBase, Read = RightValues.Grant } });
            string page = portal.LoggedIn().Get("Content/KBase.aspx");
            Assert.DoesNotContain(">DATA0001<", page);
            Assert.Contains("Article number", page);
        }

        [Fact]
        public void ACompanyLibraryDocumentOpens()
        {
            Individual person = new Individual();
            person.LastName.Value = "Librarian";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Document doc = new Document(person.Key);
            portal.Master.CreateDocumentAccess(portal.LoginString).Insert(doc, "minutes.txt", System.Text.Encoding.UTF8.GetBytes("Minutes of the meeting"));
            PortalClient client = portal.LoggedIn();
            string file = client.Get("Content/CompanyLibrary/DocDownload.aspx?key=" + WebUtility.UrlEncode(doc.Key));
            Assert.Equal(HttpStatusCode.OK, client.Status);
            Assert.Equal("Minutes of the meeting", file);
        }

        [Fact]
        public void MyWorkDayShowsTodaysTasksInItsFrames()
        {
            TodaysTask("Water the plants");
            PortalClient client = portal.LoggedIn();
            string page = client.Get("Content/MyWorkDay/MyWorkDay.aspx");
            foreach (string id in new[] { "curDate", "tasksCell", "announcementsCell", "dashbds" })
                Assert.Contains("id=\"" + id + "\"", page);
            Assert.Contains("src=\"mwdTasks.aspx\"", page);
            Assert.Contains("Water the plants", client.Get("Content/MyWorkDay/mwdTasks.aspx"));
            client.Get("Content/MyWorkDay/Noannouncements.html");
            Assert.Equal(HttpStatusCode.OK, client.Status);
        }

        [Fact]
        public void WithUnfinishedActivitiesCarriedForwardMyWorkDayStillShowsTodaysFinishedAppointment()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User me = users.ReadLoggedInUser();
            int carried = me.Calendar.ForwardUnfinished.Value;
            me.Calendar.ForwardUnfinished.Value = 1;
            users.Update(me);
            try
            {
                var done = new Appointment { Text = { Value = "Finished stand-up" }, Completed = { Value = 1 },
                    DateTime = { Value = DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00" }, DurationMinutes = { Value = 15 } };
                portal.Master.CreateAppointmentAccess(portal.LoginString).Insert(done);
                PortalClient client = portal.LoggedIn();
                Assert.Contains("Finished stand-up", client.Get("Content/MyWorkDay/mwdAppointments.aspx"));
                Assert.Contains("Finished stand-up", client.Get("Content/MyWorkDay/mwdActivities.aspx?printMode=appts"));
            }
            finally
            {
                me.Calendar.ForwardUnfinished.Value = carried;
                users.Update(me);
            }
        }

        [Fact]
        public void PersonalSetupOpensTheWordProcessorPageAndItsDownload()
        {
            PortalClient client = portal.LoggedIn();
            string page = client.Get("Content/PersonalSetup.aspx");
            Assert.DoesNotContain("btnDownload", page);
            page = client.Post("Content/PersonalSetup.aspx", PostBack(page, "__EVENTTARGET=lnbMSWord&__EVENTARGUMENT="));
            Assert.Matches("name=\"btnDownload\" value=\"[^\"]+\"", page);
            page = client.Post("Content/PersonalSetup.aspx", PostBack(page, "btnDownload=Download"));
            Assert.Contains("does not exist on the server", page);
        }

        [Fact]
        public void ThePreferencesDialogSavesAndCloses()
        {
            PortalClient client = portal.LoggedIn();
            string page = client.Get("Dialogs/Preferences/Preferences.aspx");
            page = client.Post("Dialogs/Preferences/Preferences.aspx", Submit(page, "btnOk=OK"));
            Assert.Contains("preferencesClosed", page);
        }

        [Fact]
        public void TheFirstAddressBookVisitAsksForTheStartupList()
        {
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            PortalClient client = portal.LoggedIn();
            Assert.Contains("../Dialogs/AddressBook/StartupList/StartupList.aspx?windowmode=4", client.Get("Content/AddressBook.aspx"));
            string page = client.Get("Dialogs/AddressBook/StartupList/StartupList.aspx?windowmode=4");
            Assert.Equal(HttpStatusCode.OK, client.Status);
            try
            {
                Assert.Contains("window.close()", client.Post("Dialogs/AddressBook/StartupList/StartupList.aspx?windowmode=4", Submit(page, "choice=EMPTYLIST&btnOK=OK")));
                Assert.Equal("EMPTYLIST", entries.ReadDefaultStartupViewOption());
            }
            finally { entries.ClearDefaultStartupView(); }
        }

        [Fact]
        public void ASecondRecentEntryIsAddedToTheList()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "LastName");
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            Individual first = new Individual(), second = new Individual();
            first.LastName.Value = "Recentfirst";
            second.LastName.Value = "Recentsecond";
            entries.Insert(first);
            entries.Insert(second);
            PortalClient client = portal.LoggedIn("_ab_searchstring", MxSearchString.MakeKEY(first.Key));
            client.Get("RecentEntriesList.aspx?selectedkey=" + WebUtility.UrlEncode(first.Key));
            client.Get("RecentEntriesList.aspx?selectedkey=" + WebUtility.UrlEncode(second.Key));
            string page = client.Get("Content/AddressBook.aspx");
            Assert.Contains("Recentfirst", page);
            Assert.Contains("Recentsecond", page);
        }

        /// <summary>Each page shows its menus, its scripts define every browser function its code calls, and
        /// each script, style sheet and image it names answers.</summary>
        [Fact]
        public void EveryFunctionAPageCallsIsDefinedAndEveryFileItNamesAnswers()
        {
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.ADDRESSBOOK, "*Default Address Book View", "LastName");
            PortalClient client = portal.LoggedIn();
            string[] pages = { "Content/MyWorkDay/MyWorkDay.aspx", "Content/AddressBook.aspx", "Content/Hotlist.aspx", "Content/CSCases.aspx",
                "Content/CompanyLibrary.aspx", "Content/PersonalSetup.aspx", "Content/Opportunities.aspx", "Content/KBase.aspx", "Content/Email.aspx", "LinksTree.aspx", "RecentEntriesList.aspx", "Content/MyWorkDay/mwdTasks.aspx", "Content/Timer.aspx?gridID=abGrid&startTimer=true" };
            var missing = new List<string>();
            foreach (string path in pages)
            {
                string page = client.Get(path);
                if (client.Status != HttpStatusCode.OK)
                    missing.Add(path + ": " + client.Status);
                // The menus: each head opens a list that the page holds.
                foreach (Match list in Regex.Matches(page, "openddmenu\\(this, '([^']+)'\\)"))
                    if (!page.Contains("id=\"" + list.Groups[1].Value + "\""))
                        missing.Add(path + ": menu list " + list.Groups[1].Value);
                if (path.StartsWith("Content/") && path != "Content/PersonalSetup.aspx" && !path.Contains("mwd") && !path.Contains("Timer") && !page.Contains("'ddmenulist0'"))
                    missing.Add(path + ": no menus");
                Uri at = new Uri(new Uri(portal.BaseUrl), path);
                string scripts = string.Concat(Regex.Matches(page, "<script[^>]*>(.*?)</script>", RegexOptions.Singleline).Cast<Match>().Select(m => m.Groups[1].Value));
                var urls = Regex.Matches(page, "(?:src|href)=[\"']([^\"'#]+\\.(?:js|css|gif|jpg|png|html|aspx)[^\"']*)[\"']").Cast<Match>().Select(m => WebUtility.HtmlDecode(m.Groups[1].Value).Replace('\\', '/')).Where(u => !u.StartsWith("http")).Distinct();
                foreach (string url in urls)
                {
                    string body = client.Get(new Uri(at, url).PathAndQuery.Substring("/Employee/".Length));
                    if (client.Status != HttpStatusCode.OK)
                        missing.Add(path + ": " + url + " " + client.Status);
                    else if (url.EndsWith(".js"))
                        scripts += body;
                }
                scripts = Regex.Replace(scripts, "(?m)^\\s*//.*$", "");
                string handlers = string.Concat(Regex.Matches(page, "\\son[a-z]+=\"([^\"]*)\"|href=\"javascript:([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value + ";"))
                    + scripts;
                foreach (string name in Regex.Matches(WebUtility.HtmlDecode(handlers), "(?<![\\w.$'\"])([A-Za-z_]\\w*)\\s*\\(").Cast<Match>().Select(m => m.Groups[1].Value).Distinct())
                    if (!Regex.IsMatch(scripts, "function\\s+" + name + "\\b|\\b" + name + "\\s*=|function\\s*\\w*\\s*\\([^)]*\\b" + name + "\\b")
                        && !BrowserNames.Contains(name) && !name.StartsWith("WebForm_") && !name.StartsWith("TreeView_"))
                        missing.Add(path + ": function " + name);
            }
            Assert.True(missing.Count == 0, string.Join("\n", missing));
        }

        static readonly HashSet<string> BrowserNames = new HashSet<string>(("if for while switch return function catch typeof alert confirm parseInt String Date Array Blob RegExp Object "
            + "setTimeout setInterval clearInterval encodeURIComponent escape WebForm_PostBackOptions WebForm_DoPostBackWithOptions __doPostBack").Split(' '));
    }
}
