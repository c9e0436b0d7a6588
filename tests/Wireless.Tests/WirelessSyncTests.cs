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

        [Fact]
        public void The_document_search_lists_the_entrys_documents()
        {
            Book b = NewBook();
            b.Master.CreateDocumentAccess(b.Login).Insert(new Document(b.Individual), "quote.txt", System.Text.Encoding.UTF8.GetBytes("Quote"));
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Documents/Default.aspx?key=" + K(b.Individual);

            Browser.Answer form = visitor.Get(page);
            Assert.Contains("name=\"enterLink\"", form.Body);

            Browser.Answer searched = Submit(visitor, page, form, ("name", ""), ("enterLink", "Search"));     // all categories

            Assert.True(searched.Status == 302, Text(searched.Body));
            Assert.Contains("quote.txt", Text(visitor.Get("Content/Documents/SearchResults.aspx?key=" + K(b.Individual)).Body));
        }
    }
}
