using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class BrowserFunctionsTests
    {
        readonly PortalFixture portal;
        public BrowserFunctionsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>Each browser function a dialog's code writes into its page is defined by a script the page includes.</summary>
        [Theory]
        [InlineData("Dialogs/Calendar/GoToDate.aspx", "DoSubmit")]
        [InlineData("Dialogs/Calendar/ColorPicker.aspx", "selectColor")]
        [InlineData("Dialogs/FavoriteLists.aspx", "OnSaveButtonClick OnDeleteButtonClick")]
        [InlineData("Dialogs/Reminder.aspx", "ShowAlarmDialog")]
        [InlineData("Dialogs/ColumnSetupsProperties.aspx?mode=ADD&wm=1", "ShowProgress callMergeFieldDlg onPreview controlReadAccess")]
        [InlineData("Dialogs/TabbedDialogs/CustomerCase.aspx?key=", "openDialog createTask createAppt createOpp ResolveCaseDialog HideMenu ConfirmClose openPhoneTimerFromDialog openPhoneMakeCallFromDialog allowDeleteOnly clearArticleData calculateCaseFee OnStatusChange")]
        [InlineData("Dialogs/TabbedDialogs/Opportunity.aspx?key=", "openDialog ConfirmClose openPhoneTimerFromDialog openPhoneMakeCallFromDialog")]
        [InlineData("Dialogs/TabbedDialogs/AppointmentDialog.aspx", "showOptionsDlg")]
        [InlineData("Dialogs/Preferences/Preferences.aspx", "ChangePassword ValidateWorkingHourSelection")]
        [InlineData("Dialogs/PhoneDailer/PhoneTimer.aspx", "onSave onHangup onSaveInKB selectPhoneResultOnly onCancel pauseTimer resetTimer transferCall")]
        [InlineData("Dialogs/TabbedDialogs/Tabs/SetupUDFs/UDFTableItems.aspx?key=", "addUdfItem editItem selectRow confirmDelete")]
        public void PageDefinesItsFunctions(string url, string functions)
        {
            if (url.EndsWith("="))
                url += WebUtility.UrlEncode(NewRecord(url));
            PortalClient client = portal.LoggedIn();
            string html = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK, html);
            Assert.False(Regex.IsMatch(html, "<img[^>]*src=\"\""), "an image with no file in " + url);   // a text button shows its text
            StringBuilder scripts = new StringBuilder(html);
            Uri page = new Uri(new Uri(portal.BaseUrl), url);
            foreach (Match src in Regex.Matches(html, "<script[^>]*src=\"([^\"]+)\"", RegexOptions.IgnoreCase))
                scripts.Append(client.Get(new Uri(page, src.Groups[1].Value).AbsoluteUri.Substring(portal.BaseUrl.Length)));
            foreach (string name in functions.Split(' '))
                Assert.True(Regex.IsMatch(scripts.ToString(), "function\\s+" + name + "\\s*\\("), name + " in " + url);
        }

        /// <summary>The UDF setup dialog opens a table field's items by the key the items dialog reads.</summary>
        [Fact]
        public void SetupUdfOpensTheItemsByKey()
        {
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/SetupUdf/SetupUDF.aspx");
            Assert.True(html.Contains("UDFTableItems.aspx?key="), html);
        }

        string NewRecord(string url)
        {
            if (url.Contains("UDFTableItems"))
            {
                UdfSetupTable table = new UdfSetupTable();
                table.Name.Value = "Area";
                table.ForAbEntry = true;
                portal.Master.CreateUdfAccess(portal.LoginString).UdfSetupInsert(table);
                return table.Key;
            }
            Individual person = new Individual();
            person.LastName.Value = "Functions";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            if (url.Contains("Opportunity"))
            {
                UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
                RightList grants = new RightList();
                grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.Opportunities, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
                users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
                Opportunity opportunity = new Opportunity { ParentKey = person.Key };
                opportunity.Objective.Value = "Functions deal";
                portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opportunity);
                return opportunity.Key;
            }
            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = person.Key;
            oCase.Subject.Value = "Functions case";
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(oCase);
            return oCase.Key;
        }
    }
}
