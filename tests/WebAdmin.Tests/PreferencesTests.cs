using System.Collections.Generic;
using System.Linq;
using Valraria.Data;
using Xunit;

namespace WebAdmin.Tests
{
    [Collection("portal")]
    public class PreferencesTests
    {
        readonly PortalFixture portal;
        public PreferencesTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void APreferenceIsSaved()
        {
            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=EMAIL");
            browser.PostBack("ModifyEmailServerButton");
            browser.PostBack("SubmitEmailServerButton", new Dictionary<string, string>
            {
                ["SMTPServerTextBox"] = "mail.example.test", ["ServerPortTextBox"] = "2525", ["IMAPServerPortTextBox"] = "143",
            });
            Assert.Contains("mail.example.test", browser.Html);     // back in the display view

            ConfigSettingList settings = portal.Master.CreateConfigSettingAccess(portal.LoginString).ReadList(
                MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"), MxSearchString.MakeEQ("KeyCode", "SmtpServer")));
            Assert.Equal("mail.example.test", settings.Cast<ConfigSetting>().Single().StringValue.Value);
        }

        [Fact]
        public void AStoredTlsImapEncryptionIsShownAndKept()
        {
            ConfigSettingAccess config = portal.Master.CreateConfigSettingAccess(portal.LoginString);
            string imapEncryption = MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"), MxSearchString.MakeEQ("KeyCode", "ImapEncryption"));
            ConfigSetting setting = config.ReadList(imapEncryption).Cast<ConfigSetting>().SingleOrDefault();
            if (setting == null)
            {
                setting = new ConfigSetting();
                setting.ApplicationCode.Value = "MA_EMPLOYEE";
                setting.KeyCode.Value = "ImapEncryption";
                setting.StringValue.Value = "TLS";
                config.Insert(setting);
            }
            else
            {
                setting.StringValue.Value = "TLS";
                config.Update(setting);
            }

            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=EMAIL");      // the e-mail servers' page opens
            browser.PostBack("ModifyEmailServerButton");
            browser.PostBack("SubmitEmailServerButton", new Dictionary<string, string>
            {
                ["SMTPServerTextBox"] = "smtp.example.test", ["ServerPortTextBox"] = "25", ["IMAPServerPortTextBox"] = "143",
            });

            Assert.Equal("TLS", config.ReadList(imapEncryption).Cast<ConfigSetting>().Single().StringValue.Value);
        }

        [Fact]
        public void CaseOptionsSavedUnchangedKeepTheirValues()
        {
            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            cases.SetCSCaseStatusModifiable(true);
            cases.SetCSCaseAssignedModifiable(false);

            var browser = portal.LoggedIn();
            browser.Get("Content/Preferences.aspx?CID=CASES");
            browser.PostBack("CSSelectMenu", null, "1");                 // Options
            browser.PostBack("EditCSOptionsButton");
            browser.PostBack("SubmitCSOptionsButton");

            Assert.True(cases.GetCSCaseStatusModifiable());
            Assert.False(cases.GetCSCaseAssignedToModifiable());
        }

        [Fact]
        public void MonitoringUsersAreGroupedForAUserWhoseDepartmentAndDivisionShareAName()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User admin = users.GetUser(portal.AdminKey);
            string department = admin.Details.Department.Value, division = admin.Details.Division.Value;
            admin.Details.Department.Value = "Support";
            admin.Details.Division.Value = "Support";
            users.Update(admin);
            try
            {
                var browser = portal.LoggedIn();
                browser.Get("Content/Preferences.aspx?CID=CASES");
                browser.PostBack("CSSelectMenu", null, "2");                 // Monitoring
                browser.PostBack("SwitchToEditModeButton");                  // groups the users by department and division

                Assert.Contains("MonitoringSaveButton", browser.Html);      // in edit mode
            }
            finally
            {
                admin = users.GetUser(portal.AdminKey);
                admin.Details.Department.Value = department;
                admin.Details.Division.Value = division;
                users.Update(admin);
            }
        }
    }
}
