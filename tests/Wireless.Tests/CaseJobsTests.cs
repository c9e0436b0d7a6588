using System.Linq;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    /// <summary>The case jobs of the entry and case pages: an entry's case count, the case details' actions and their
    /// product and category, adding a case from an entry, resolving with billable time.</summary>
    public partial class ContentTests
    {
        [Fact]
        public void The_cases_link_of_the_entry_details_lists_the_cases_of_the_entry()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/ABook/Details.aspx?key=" + K(b.Individual);
            Browser.Answer details = visitor.Get(page);
            Assert.Contains("value='ViewCSCASES';document.forms[0].submit();\" name=ViewCSCASES>Cases (1)</a>", details.Body);

            Browser.Answer chosen = visitor.Post(page, details, ("ViewCSCASES", "ViewCSCASES"));     // what the link sets before it submits
            Assert.True(chosen.Status == 302, Text(chosen.Body));
            string list = Text(visitor.Get(chosen.Location.Substring(chosen.Location.IndexOf("Content/"))).Body);

            Assert.True(list.Contains("One case found. Open Ida Ivers"), list);
        }

        /// <summary>The standard fields of the case details and of the individual and case forms show their labels.</summary>
        [Fact]
        public void The_case_details_and_the_forms_label_their_fields()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);

            string details = Text(visitor.Get("Content/CSCases/Details.aspx?key=" + K(b.Case)).Body);
            string person = Text(visitor.Get("Content/ABook/ModifyDetailsIndividual.aspx?key=" + K(b.Individual)).Body);
            string page = "Content/CSCases/Modify.aspx?key=" + K(b.Case);
            string refused = Text(Submit(visitor, page, visitor.Get(page), ("txtDeadline", "someday"), ("btnOk", "OK")).Body);

            Assert.True(details.Contains("Subject: Broken widget") && details.Contains("Status: Open") && details.Contains("Case Owner: MASTER"), details);
            Assert.True(person.Contains("First Name:") && person.Contains("State Province:") && !person.Contains("FirstName"), person);
            Assert.True(refused.Contains("Deadline Date: the date") && refused.Contains("Case Owner:"), refused);
        }

        [Fact]
        public void The_resolve_form_takes_billable_time()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/CSCases/ResolveCase.aspx?key=" + K(b.Case);
            Browser.Answer form = visitor.Get(page);
            Browser.Answer saved = Submit(visitor, page, form, ("solutionNotes", "Replaced the widget"), ("rbActions", "1"), ("billableTime", "1.5"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            Assert.Equal(1.5, b.Master.CreateCSCaseAccess(b.Login).ReadList("KEY(\"" + b.Case + "\")", 0)[0].BillableTime.Value);
        }

        [Fact]
        public void The_case_details_take_an_action_and_edit_the_cases_product()
        {
            Book b = NewBook();
            UdfAccess udfs = b.Master.CreateUdfAccess(b.Login);
            var printer = new UdfSetupTableItem { Name = { Value = "Printer" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseProductUdfSetup().Key, ref printer);
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/CSCases/Details.aspx?key=" + K(b.Case);
            Browser.Answer chosen = visitor.Post(page, visitor.Get(page), ("_actDD_", "12"));     // Edit › Products
            Assert.True(chosen.Status == 302 && chosen.Location.Contains("/Content/UDFs/ModifyUDF.aspx?key="), chosen.Location + Text(chosen.Body));

            string edit = chosen.Location.Substring(chosen.Location.IndexOf("Content/"));
            Browser.Answer form = visitor.Get(edit);
            Assert.True(form.Status == 200 && form.Body.Contains("Printer"), Text(form.Body));
            Browser.Answer saved = visitor.Post(edit, form, ("multiSelectTable", "0"), ("btnOk", "OK"));     // the first item, Printer

            Assert.True(saved.Status == 302 && saved.Location.Contains("/Content/CSCases/Details.aspx"), saved.Location + Text(saved.Body));
            Assert.Equal("Printer", b.Master.CreateCSCaseAccess(b.Login).ReadList("KEY(\"" + b.Case + "\")", 0)[0].ProductName.Value);
        }

        [Fact]
        public void Add_case_from_an_entry_asks_for_the_product_then_opens_the_case_form()
        {
            Book b = NewBook();
            UdfAccess udfs = b.Master.CreateUdfAccess(b.Login);
            var printer = new UdfSetupTableItem { Name = { Value = "Printer" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseProductUdfSetup().Key, ref printer);
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/ABook/Details.aspx?key=" + K(b.Individual);
            Browser.Answer details = visitor.Get(page);
            string addCase = System.Text.RegularExpressions.Regex.Match(details.Body, "<option value=\"(\\d+)\">(&#160;)+Case<").Groups[1].Value;
            Browser.Answer chosen = visitor.Post(page, details, ("_actDD_", addCase));
            Assert.True(chosen.Status == 302 && chosen.Location.Contains("/Content/UDFs/ModifyUDF.aspx?key="), chosen.Location + Text(chosen.Body));

            string edit = chosen.Location.Substring(chosen.Location.IndexOf("Content/"));
            Browser.Answer form = visitor.Get(edit);
            Browser.Answer saved = visitor.Post(edit, form, ("multiSelectTable", "0"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302 && saved.Location.Contains("/Content/CSCases/"), saved.Location + Text(saved.Body));
        }

        [Fact]
        public void The_appointment_details_open_the_appointments_products()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Calendar/DetailsAppt.aspx?key=" + K(b.Appointment);
            Browser.Answer details = visitor.Get(page);
            string products = System.Text.RegularExpressions.Regex.Match(details.Body, "<option value=\"(\\d+)\">(&#160;)*Edit products<").Groups[1].Value;
            Browser.Answer chosen = visitor.Post(page, details, ("_actDD_", products));

            Assert.True(chosen.Status == 302 && chosen.Location.Contains("/Content/UDFs/ModifyUDF.aspx?key="), chosen.Location + Text(chosen.Body));
            Assert.Equal(200, visitor.Get(chosen.Location.Substring(chosen.Location.IndexOf("Content/"))).Status);
        }
    }
}
