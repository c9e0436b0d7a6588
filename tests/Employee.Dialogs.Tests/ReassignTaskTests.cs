using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class ReassignTaskTests
    {
        readonly PortalFixture portal;
        public ReassignTaskTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>
        /// The reassign dialog, opened for a task of the hotlist, hands the user picked to the hotlist,
        /// whose reassign command then gives the task to that user.
        /// </summary>
        [Fact]
        public void TaskGoesToTheUserPickedInTheDialog()
        {
            User colleague = new User();
            colleague.UserId.Value = "COLLEAGUE";
            colleague.Details.FirstName.Value = "Carla";
            colleague.Details.LastName.Value = "Colleague";
            portal.Master.CreateUserAccess(portal.LoginString).Insert(colleague);
            Task task = new Task();
            task.Text.Value = "Call back";
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            tasks.Insert(task);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/Hotlist/ReassignTask.aspx?key=" + System.Net.WebUtility.UrlEncode(task.Key) + "&currentUser=" + System.Net.WebUtility.UrlEncode(task.Owner.Value);
            string html = client.Get(url);
            Match node = Regex.Match(html, @"__doPostBack\(&#39;userList&#39;,&#39;([^&]*)&#39;\)[^>]*>[^<]*Colleague", RegexOptions.IgnoreCase);
            if (!node.Success) node = Regex.Match(html, @"__doPostBack\('userList','([^']*)'\)[^>]*>[^<]*Colleague", RegexOptions.IgnoreCase);
            Assert.True(node.Success, html);
            var form = DialogForm.Read(html);
            form["__EVENTTARGET"] = "userList";
            form["__EVENTARGUMENT"] = node.Groups[1].Value.Replace("\\\\", "\\");
            form = DialogForm.Read(client.Post(url, DialogForm.Encode(form)));
            form["btnOk"] = "OK";
            string picked = client.Post(url, DialogForm.Encode(form));
            Assert.True(picked.Contains("window.returnValue='1'"), picked);

            form = DialogForm.Read(client.Get("Content/Hotlist.aspx"));
            form["__MAXMENUCMD"] = "ddReassign";
            form["tasks$current"] = task.Key;
            string hotlist = client.Post("Content/Hotlist.aspx", DialogForm.Encode(form));
            Assert.True(colleague.Key == ((Task)tasks.ReadList(MxSearchString.MakeKEY(task.Key))[0]).Owner.Value, hotlist);
        }
    }
}
