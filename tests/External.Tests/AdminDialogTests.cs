using System;
using System.Collections.Generic;
using Xunit;

namespace External.Tests
{
    /// <summary>Each admin dialog, for an administrator's session: its OK saves the settings, and its next
    /// load shows them.</summary>
    [Collection("portal")]
    public class AdminDialogTests
    {
        readonly PortalFixture portal;
        public AdminDialogTests(PortalFixture portal) { this.portal = portal; }

        static Dictionary<string, string> Ok(string button, params (string, string)[] fields)
        {
            var d = new Dictionary<string, string> { [button + ".x"] = "1", [button + ".y"] = "1" };
            foreach (var (k, v) in fields) d[k] = v;
            return d;
        }

        static void Check(Browser.Response r)
        {
            Assert.True(r.Status == 200, r.ToString());
        }

        [Fact]
        public void NewsAdminSavesItsSettings()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/NewsAdmin.aspx");
            Check(page);
            Assert.True(Browser.Checked(page, "chkStars"));
            string prefix = "Portal news " + Guid.NewGuid().ToString("N").Substring(0, 6);
            Check(b.Post(page, Ok("btnOK", ("txtAlertFrom", "news@example.test"), ("txtSubjectPrefix", prefix), ("chkStars", null))));
            var again = b.Get("Admin/Dialogs/NewsAdmin.aspx");
            Assert.Equal(prefix, Browser.Value(again, "txtSubjectPrefix"));
            Assert.Equal("news@example.test", Browser.Value(again, "txtAlertFrom"));
            Assert.False(Browser.Checked(again, "chkStars"));
            Assert.True(Browser.Checked(again, "chkAlerts"));
        }
    
        [Fact]
        public void EventsAdminSavesTheCalendarUser()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/EventsAdmin.aspx");
            Check(page);
            Assert.Equal("MASTER", Browser.Option(page, "cbUser", Browser.Selected(page, "cbUser")));
            Check(b.Post(page, Ok("btnOK", ("cbUser", "WEBUSER"))));
            var again = b.Get("Admin/Dialogs/EventsAdmin.aspx");
            Assert.Equal("WEBUSER", Browser.Option(again, "cbUser", Browser.Selected(again, "cbUser")));
        }

        [Fact]
        public void PersonalizationAdminSavesItsSettings()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/PersonalizationAdmin.aspx");
            Check(page);
            Assert.True(Browser.Checked(page, "chkEditVisible"));
            Check(b.Post(page, Ok("btnOK", ("chkEditVisible", null), ("chkAllowEditDoNotSolicit", "on"))));
            var again = b.Get("Admin/Dialogs/PersonalizationAdmin.aspx");
            Assert.False(Browser.Checked(again, "chkEditVisible"));
            Assert.True(Browser.Checked(again, "chkAllowEditDoNotSolicit"));
        }

        [Fact]
        public void PortalGenAdminSavesTheNames()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/PortalGenAdmin.aspx");
            Check(page);
            Check(b.Post(page, Ok("btnOK", ("txtPortalName", "Reseller Center"), ("txtUserClassName", "Reseller"), ("chkNoteLogging", "on"))));
            var again = b.Get("Admin/Dialogs/PortalGenAdmin.aspx");
            Assert.Equal("Reseller Center", Browser.Value(again, "txtPortalName"));
            Assert.Equal("Reseller", Browser.Value(again, "txtUserClassName"));
            Assert.True(Browser.Checked(again, "chkNoteLogging"));
        }

        [Fact]
        public void HelpAdminSavesTheAlternativeAddress()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/HelpAdmin.aspx");
            Check(page);
            Check(b.Post(page, Ok("btnOK", ("txtAlternativeURL", "http://help.example.test/portal"))));
            Assert.Equal("http://help.example.test/portal", Browser.Value(b.Get("Admin/Dialogs/HelpAdmin.aspx"), "txtAlternativeURL"));
        }

        [Fact]
        public void CredentialsAdminSavesTheMail()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/FCredentialsAdmin.aspx");
            Check(page);
            Check(b.Post(page, Ok("btnOK", ("txtFrom", "portal@example.com"), ("txtSubject", "Your portal login"), ("txtText", "User {UID}, password {PWD}"))));
            var again = b.Get("Admin/Dialogs/FCredentialsAdmin.aspx");
            Assert.Equal("portal@example.com", Browser.Value(again, "txtFrom"));
            Assert.Equal("User {UID}, password {PWD}", Browser.Value(again, "txtText"));
        }

        [Fact]
        public void CredentialsAdminRefusesTextWithoutTheLogin()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/FCredentialsAdmin.aspx");
            Check(b.Post(page, Ok("btnOK", ("txtFrom", "portal@example.com"), ("txtSubject", "Hello"), ("txtText", "No login in here"))));
            Assert.NotEqual("No login in here", Browser.Value(b.Get("Admin/Dialogs/FCredentialsAdmin.aspx"), "txtText"));
        }

        [Fact]
        public void LinksDialogSavesTheLinks()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/LinksDialog.aspx");
            Check(page);
            Check(b.Post(page, new Dictionary<string, string> { ["hidGroups"] = "1\tPartners\t", ["hidLinks"] = "1\t1\tExample site\thttp://example.test/\t", ["buttonOk"] = "OK" }));
            var again = b.Get("Admin/Dialogs/LinksDialog.aspx");
            Assert.Contains("new Group ( \"1\", \"Partners\")", again.Body);
            Assert.Contains("AddLink ( \"Example site\", \"http://example.test/\")", again.Body);
        }

        [Fact]
        public void QInfoDialogSavesTheItems()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/QInfoDialog.aspx");
            Check(page);
            Check(b.Post(page, new Dictionary<string, string> { ["hidGroups"] = "1\tAccount\t", ["hidLinks"] = "1\t1\tLevel\tLevel\t", ["buttonOk"] = "OK" }));
            var again = b.Get("Admin/Dialogs/QInfoDialog.aspx");
            Assert.Contains("new Group ( \"1\", \"Account\")", again.Body);
            Assert.Contains("AddLink ( \"Level\", \"Level\")", again.Body);
        }
    
        [Fact]
        public void OppsAdminSavesTheDefaultTeamLeader()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/OppsAdmin.aspx");
            Check(page);
            Check(b.Post(page, Ok("btnOK", ("cbDefaultTeamLeader", Browser.Option(page, "cbDefaultTeamLeader", "WEBUSER")))));
            Assert.Equal("WEBUSER", Browser.Selected(b.Get("Admin/Dialogs/OppsAdmin.aspx"), "cbDefaultTeamLeader"));
        }

        [Fact]
        public void CSCasesAdminSavesItsSettings()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/CSCasesAdmin.aspx");
            Check(page);
            Assert.False(Browser.Checked(page, "chkAllowAdding"));
            Check(b.Post(page, Ok("btnOK", ("chkAllowAdding", "on"), ("cbInitialAssignedTo", Browser.Option(page, "cbInitialAssignedTo", "WEBUSER")))));
            var again = b.Get("Admin/Dialogs/CSCasesAdmin.aspx");
            Assert.True(Browser.Checked(again, "chkAllowAdding"));
            Assert.Equal("WEBUSER", Browser.Selected(again, "cbInitialAssignedTo"));
        }

        [Fact]
        public void CSCasesAdminSavedWithoutUsersNamesNone()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/CSCasesAdmin.aspx");
            Check(b.Post(page, Ok("btnOK", ("cbInitialAssignedTo", ""), ("cbInitialOwner", ""))));
            foreach (string key in new[] { "InitialOwner", "InitialAssignedTo" })
                Assert.Equal("", Assert.Single(portal.Master.CreateConfigSettingAccess(portal.LoginString)
                    .ReadList("AND(EQ(TaskCode,\"CustomerService\"),EQ(KeyCode,\"" + key + "\"))", 0)).StringValue.Value);
        }

        [Fact]
        public void LeadsAdminSavesTheKeyFieldLists()
        {
            string name = "Lead basics " + Guid.NewGuid().ToString("N").Substring(0, 6);
            portal.Master.CreateUdfAccess(portal.LoginString).InsertKeyFieldDefinitionList(new Valraria.Data.KeyFieldDefinitionList { Name = { Value = name }, EntryType = 1 });
            var b = portal.Administering();
            var page = b.Get("Admin/Dialogs/LeadsAdmin.aspx");
            Check(page);
            string box = Browser.CheckBoxFor(page, name);
            Assert.False(Browser.Checked(page, box));
            Check(b.Post(page, Ok("btnOK", (box, Browser.ValueOf(page, box)))));
            Assert.True(Browser.Checked(b.Get("Admin/Dialogs/LeadsAdmin.aspx"), box));
        }
    
        [Fact]
        public void NewsEditorAddsAStoryTheNewsPageLists()
        {
            var b = portal.Administering();
            string headline = "Price list " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var editor = b.Get("Admin/Dialogs/NewsEditor.aspx?mode=add&storyID=");
            Check(editor);
            Check(b.Post(editor, Ok("btnSave", ("currMode", "insert"), ("txtHeadline", headline), ("txtAbstract", "New prices."),
                ("txtStory", "The new prices hold from Monday."), ("rblStoryType", "0"), ("cmbImportance", "3"))));
            var news = b.Get("Admin/News.aspx");
            Check(news);
            Assert.Contains(headline, news.Body);
        }

        [Fact]
        public void NewsPurgeDeletesOldStories()
        {
            var access = portal.Master.CreateNewsItemAccess(portal.LoginString);
            var old = new Valraria.Data.NewsItem { Headline = { Value = "Old news " + Guid.NewGuid().ToString("N").Substring(0, 6) },
                UserContext = { Value = PortalFixture.Context }, Importance = { Value = 2 } };
            old.ReleaseDate.Value = DateTime.Today.AddDays(-200).ToString("yyyy-MM-dd HH:mm:ss");
            access.Insert(old);
            var b = portal.Administering();
            var purge = b.Get("Admin/Dialogs/NewsPurge.aspx");
            Check(purge);
            Check(b.Post(purge, Ok("btnSave", ("txtDays", "90"), ("rbOperation", "1"), ("ckblImportanceValues$2", "2"))));
            Assert.Empty(access.ReadList(Valraria.Data.MxSearchString.MakeKEY(old.Key), 0));
        }

        [Fact]
        public void NewsPurgeKeepsTheStoriesWhenNoDaysAreGiven()
        {
            var access = portal.Master.CreateNewsItemAccess(portal.LoginString);
            var recent = new Valraria.Data.NewsItem { Headline = { Value = "Recent news " + Guid.NewGuid().ToString("N").Substring(0, 6) },
                UserContext = { Value = PortalFixture.Context }, Importance = { Value = 2 } };
            recent.ReleaseDate.Value = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
            access.Insert(recent);
            var b = portal.Administering();
            var purge = b.Get("Admin/Dialogs/NewsPurge.aspx");
            Check(purge);
            Check(b.Post(purge, Ok("btnSave", ("txtDays", ""), ("rbOperation", "1"), ("ckblImportanceValues$2", "2"))));
            Assert.Single(access.ReadList(Valraria.Data.MxSearchString.MakeKEY(recent.Key), 0));
        }

        [Fact]
        public void ConfigMgrTurnsASectionOff()
        {
            var b = portal.Administering();
            var page = b.Get("Admin/ConfigMgr.aspx");
            Check(page);
            Check(b.Post(page, new Dictionary<string, string> { ["vCommand"] = "FKnowledgeBase" }));
            var settings = portal.Master.CreateConfigSettingAccess(portal.LoginString).ReadList("AND(EQ(TaskCode,\"Sections\"),EQ(KeyCode,\"KnowledgeBase\"))", 0);
            Assert.Equal("Off", Assert.Single(settings).StringValue.Value);
        }
    
        void SaveLinks(Browser b, string groups, string links)
        {
            var page = b.Get("Admin/Dialogs/LinksDialog.aspx");
            Check(b.Post(page, new Dictionary<string, string> { ["hidGroups"] = groups, ["hidLinks"] = links, ["buttonOk"] = "OK" }));
        }

        [Fact]
        public void LinkListDeletesTheCheckedLink()
        {
            var b = portal.Administering();
            SaveLinks(b, "7\tTools\t", "7\t1\tCalculator\thttp://calc.example.test/\t7\t2\tConverter\thttp://conv.example.test/\t");
            b.Get("Admin/Dialogs/LinksDialog.aspx");   // reads the links into the session, as the admin's links page does
            var list = b.Get("Admin/Dialogs/LinkList.aspx?action=view&mode=View&groupid=7");
            Check(list);
            Assert.Contains("Calculator", list.Body);
            var box = System.Text.RegularExpressions.Regex.Match(list.Body, @"name=""([^""]*chkSelection)""").Groups[1].Value;
            Check(b.Post(list, new Dictionary<string, string> { [box] = "on", ["eDoAction"] = "delLink", ["cMode"] = "View" }));
            var links = b.Get("Admin/Dialogs/LinksDialog.aspx");
            Assert.DoesNotContain("Calculator", links.Body);
            Assert.Contains("Converter", links.Body);
        }

        [Fact]
        public void QInfoPagesShowTheSavedItems()
        {
            var b = portal.Administering();
            var dialog = b.Get("Admin/Dialogs/QInfoDialog.aspx");
            Check(b.Post(dialog, new Dictionary<string, string> { ["hidGroups"] = "3\tSupport\t", ["hidLinks"] = "3\t1\tContract level\t5\t", ["buttonOk"] = "OK" }));
            var qinfo = b.Get("Admin/Dialogs/QInfo.aspx");
            Check(qinfo);
            Assert.Contains("Support", qinfo.Body);
            var items = b.Get("Admin/Dialogs/QInfoList.aspx?groupid=3&action=view&mode=View");
            Check(items);
            Assert.Contains("Contract level", items.Body);
        }

        /// <summary>The managers are for members of the portal's administrator and configuration groups only.</summary>
        [Fact]
        public void AdminMainHidesTheManagersFromOthers()
        {
            var main = portal.Administering().Get("Admin/AdminMain.aspx");
            Check(main);
            Assert.Contains("btnViewPartnerSite.gif", main.Body);
            Assert.DoesNotContain("btnNewsMgr", main.Body);
            Assert.DoesNotContain("btnConfigs", main.Body);
        }
    }
}
