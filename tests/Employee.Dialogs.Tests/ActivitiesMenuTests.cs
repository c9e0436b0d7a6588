using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ActivitiesMenuTests
    {
        readonly PortalFixture portal;
        public ActivitiesMenuTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The activities page defines the functions its code and its Modify and Delete menu items call.</summary>
        [Fact]
        public void ActivitiesDefinesItsMenuFunctions()
        {
            new BrowserFunctionsTests(portal).PageDefinesItsFunctions("Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=",
                "MG2_getCurrentKey askAboutGroup askAboutReccurring modifyActivity activityCommand");
            string script = portal.LoggedIn().Get("Dialogs/Scripts/dialogs.js");
            foreach (string name in new[] { "global_IE6", "taskDialogParams", "apptDialogParams" })
                Assert.True(Regex.IsMatch(script, "var[^;]*\\b" + name + "\\s*="), name);
        }

        /// <summary>The Delete menu item of the activities page posts back the command that deletes the chosen task.</summary>
        [Fact]
        public void DeleteMenuDeletesTheChosenTask()
        {
            Individual person = new Individual();
            person.LastName.Value = "Deleter";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            Task task = new Task(person.Key);
            task.Text.Value = "Drop the brochure";
            tasks.Insert(task);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + WebUtility.UrlEncode(person.Key);
            string html = client.Get(url);
            Match delete = Regex.Match(html, "id=\"ddDelete\"[^>]*onclick=\"activityCommand\\((?:'|&#39;)(\\w+)");
            Assert.True(delete.Success, html);
            Dictionary<string, string> form = DialogForm.Read(html);
            form["Command"] = delete.Groups[1].Value;
            form["ActivitiesGrid$current"] = "T" + task.Key;
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(tasks.ReadList(MxSearchString.MakeKEY(task.Key)).Count == 0, done);
        }
    }
}
