using System.Linq;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        [Fact]
        public void A_note_added_on_the_note_form_shows_its_type_in_its_details()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Notes/ModifyDetails.aspx?parentkey=" + K(b.Individual);
            Browser.Answer saved = Submit(visitor, page, visitor.Get(page), ("txtText", "Sent the quote"), ("btnOk", "OK"));
            Assert.True(saved.Status == 302, Text(saved.Body));
            Note note = b.Master.CreateNoteAccess(b.Login).ReadList("KEY(\"" + b.Individual + "\")").Cast<Note>().Single(n => n.Text.Value == "Sent the quote");

            Browser.Answer details = visitor.Get("Content/Notes/Details.aspx?key=" + K(note.Key) + "&parentkey=" + K(b.Individual));

            Assert.True(details.Body.Contains("Manual"), Text(details.Body));
        }

        /// <summary>A new note is dated today, whatever the year; the year list offers this year and the form keeps it.</summary>
        [Fact]
        public void A_note_added_on_the_note_form_keeps_this_year()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Notes/ModifyDetails.aspx?parentkey=" + K(b.Individual);

            Browser.Answer saved = Submit(visitor, page, visitor.Get(page), ("txtText", "Sent the invoice"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            Note note = b.Master.CreateNoteAccess(b.Login).ReadList("KEY(\"" + b.Individual + "\")").Cast<Note>().Single(n => n.Text.Value == "Sent the invoice");
            Assert.Equal(System.DateTime.Now.Year, System.DateTime.Parse(note.DateTime.DateValue, System.Globalization.CultureInfo.InvariantCulture).Year);
        }

        [Fact]
        public void The_document_search_by_name_finds_only_the_named_document()
        {
            Book b = NewBook();
            DocumentAccess documents = b.Master.CreateDocumentAccess(b.Login);
            documents.Insert(new Document(b.Individual), "quote.txt", System.Text.Encoding.UTF8.GetBytes("Quote"));
            documents.Insert(new Document(b.Individual), "invoice.txt", System.Text.Encoding.UTF8.GetBytes("Invoice"));
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Documents/Default.aspx?key=" + K(b.Individual);

            Browser.Answer searched = Submit(visitor, page, visitor.Get(page), ("name", "quo"), ("enterLink", "Search"));

            Assert.True(searched.Status == 302, Text(searched.Body));
            string results = Text(visitor.Get("Content/Documents/SearchResults.aspx?key=" + K(b.Individual)).Body);
            Assert.True(results.Contains("quote.txt") && !results.Contains("invoice.txt"), results);
        }

        /// <summary>The company library search opened without a folder key searches the current folder scope and opens the results.</summary>
        [Fact]
        public void The_company_library_search_without_a_folder_opens_the_results()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/CompanyLibrary/SearchDoc.aspx?mode=filename";

            Browser.Answer searched = Submit(visitor, page, visitor.Get(page), ("txtFileName", "quote"), ("rblScope", "1"), ("btnOk", "OK"));

            Assert.True(searched.Status == 302 && searched.Location.Contains("SearchResults.aspx"), searched.Status + " " + Text(searched.Body));
        }

        /// <summary>A handheld Internet Explorer shows the company library's search results again, come from the search
        /// form of no folder (its key empty).</summary>
        [Fact]
        public void A_handheld_explorer_shows_the_company_library_search_results_again()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            const string pocketIE = "Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; IEMobile 7.11)";
            const string form = "Content/CompanyLibrary/SearchDoc.aspx?key=&mode=filename";

            Browser.Answer shown = visitor.Get("Content/CompanyLibrary/SearchResults.aspx", pocketIE, form);
            Browser.Answer again = visitor.Get("Content/CompanyLibrary/SearchResults.aspx", pocketIE, form);

            Assert.True(shown.Status == 200 && again.Status == 200, again.Status + " " + Text(again.Body));
        }

        /// <summary>A company library folder lists its documents by name in descending order.</summary>
        [Fact]
        public void A_company_library_folder_lists_its_documents_in_descending_order()
        {
            Book b = NewBook();
            DocumentAccess documents = b.Master.CreateDocumentAccess(b.Login);
            string root = documents.GetSubFolderList("")[0].Key;
            string announcements = documents.GetSubFolderList(root).Cast<Option>().Single(f => f.DisplayValue == "Announcements").Key;
            foreach (string name in new[] { "Agenda", "Budget" })
                documents.Insert(new Document(announcements) { Description = { Value = name } }, name + ".txt", System.Text.Encoding.UTF8.GetBytes(name));
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);

            string folder = visitor.Get("Content/CompanyLibrary/Default.aspx?key=" + K(announcements)).Body;

            Assert.True(folder.IndexOf(">Budget<") >= 0 && folder.IndexOf(">Budget<") < folder.IndexOf(">Agenda<"), Text(folder));
        }
    }
}
