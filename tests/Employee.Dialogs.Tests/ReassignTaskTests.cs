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
            task.DateTime.Value = System.DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00";
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.TASK, "*Default Hotlist View", "Text");
            TaskAccess tasks = portal.Master.CreateTaskAccess(portal.LoginString);
            tasks.Insert(task);

            // The hotlist's Reassign opens the dialog on the chosen task; a click on a user enables OK, which closes it,
            // and the hotlist then gives the task to that user.
            var run = portal.InBrowser(@"
await page.goto(base + 'Content/Hotlist.aspx');
await page.click('text=Call back');
const [w] = await Promise.all([context.waitForEvent('page'), page.$eval('#ddReassign', e => e.click())]);
await Promise.all([w.waitForNavigation(), w.click('text=Colleague')]);
await Promise.all([page.waitForNavigation(), w.click('#btnOk')]);");
            Assert.True(colleague.Key == ((Task)tasks.ReadList(MxSearchString.MakeKEY(task.Key))[0]).Owner.Value, run.ToString());
        }
    }
}
