using System.Linq;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        [Fact]
        public void The_note_sync_options_save_the_chosen_note_type()
        {
            Book b = NewBook();
            string userId = b.Master.CreateUserAccess(b.Login).ReadLoggedInUser().UserId.Value;
            MECISyncScheduleAccess schedules = b.Master.CreateMECISyncScheduleAccess(b.Login);
            schedules.Insert(new MECISyncSchedule { MaxUserId = { Value = userId }, SyncTable = { Value = "Notes" }, MaxExtraInfo = { Value = "Contacts 2" }, Enabled = { Value = 1 } });
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/MaxMobile/EditSyncOptions.aspx?setting=ABook&option=Note";
            Browser.Answer form = visitor.Get(page);
            string email = System.Text.RegularExpressions.Regex.Match(form.Body, "name=\"chkItemList\" value=\"(\\d+)\" />E-mail<").Groups[1].Value;
            Assert.True(email.Length > 0, Text(form.Body));

            Browser.Answer saved = visitor.Post(page, form, ("chkItemList", email), ("btnOk", "OK"));

            Assert.True(saved.Status == 302 && saved.Location.Contains("SyncOptions.aspx?setting=ABook"), saved.Location + Text(saved.Body));
            Assert.Equal("2,", schedules.ReadMobileSyncSetting(userId, false).AbEntryNoteType.Value);
            Assert.Contains("E-mail", Text(visitor.Get("Content/MaxMobile/SyncOptions.aspx?setting=ABook").Body));
        }

        [Fact]
        public void The_dashboard_image_page_is_served_beside_the_dashboard_page()
        {
            Browser.Answer image = new Browser(portal).Get("Content/Dashboards/Image.aspx");     // no indicator asked: an empty answer
            Assert.True(image.Status == 200 && image.Body.Length == 0, image.Status + Text(image.Body));
        }
    }
}
