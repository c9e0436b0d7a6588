using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    /// <summary>The content pages, for a session logged in behind the licence check, on data made through the data library.</summary>
    [Collection("portal")]
    public partial class ContentTests
    {
        readonly PortalFixture portal;

        public ContentTests(PortalFixture portal)
        {
            this.portal = portal;
        }

        /// <summary>A book whose administrator may read every module, with a company, its contact, an individual, a case, a note, an appointment and a task.</summary>
        sealed class Book
        {
            public string Name, Login, Company, Contact, Individual, Case, Note, Appointment, Task, Opportunity, Udf;
            public AddressBookMaster Master = new AddressBookMaster();
        }

        Book NewBook()
        {
            var b = new Book();
            b.Name = portal.NewAddressBook(RightCodePermissions.AddressBook, RightCodePermissions.CustomerService, RightCodePermissions.Opportunities);
            b.Login = b.Master.Login(b.Name, "MASTER", "secret", false);
            UserAccess users = b.Master.CreateUserAccess(b.Login);
            User master = users.ReadLoggedInUser();
            var all = new RightList();
            foreach (RightCodePermissions code in Enum.GetValues(typeof(RightCodePermissions)))
                all.Add(new SecurityPermissions { RightCode = code, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            foreach (RightCodePrivileges code in Enum.GetValues(typeof(RightCodePrivileges)))
                all.Add(new SecurityPrivilege { RightCode = code, Access = RightValues.Grant });
            foreach (RightCodeUserRoles code in Enum.GetValues(typeof(RightCodeUserRoles)))
                all.Add(new SecurityRole { RightCode = code, Access = RightValues.Grant });
            users.UpdateUserRights(master.Key, all);
            master = users.ReadLoggedInUser();
            master.Calendar.IntervalMinutes.Value = 15;     // the time lists of the appointment and task forms step by it
            users.Update(master);
            CSCaseAccess cases = b.Master.CreateCSCaseAccess(b.Login);
            cases.SaveStatusAvbailability(new UdfSetupTableItem { Name = { Value = "Open" } }, true, true, false);
            cases.SaveStatusAvbailability(new UdfSetupTableItem { Name = { Value = "Resolved" } }, false, false, true);
            cases.SetCSCaseDefaultStatus(int.Parse(cases.ReadStatusOptionListForAssign().Single(o => o.DisplayValue == "Open").FieldValue));
            UdfAccess udfs = b.Master.CreateUdfAccess(b.Login);
            var hourly = new UdfSetupTableItem { Name = { Value = "Hourly" } };
            udfs.UdfSetupTableItemInsert(udfs.ReadCSCaseBillingTypeUdfSetup().Key, ref hourly);
            var hobby = new UdfSetupAlphanumeric { Name = { Value = "Hobby" }, ForAbEntry = true, ParentFolder = { Value = "" } };
            udfs.UdfSetupInsert(hobby);
            b.Udf = hobby.Key;
            b.Master.CreateCurrencyAccess(b.Login).Insert(new Currency { ShortName = { Value = "USD" }, Name = { Value = "Dollar" } }, 1, new DateTime(2020, 1, 1));
            AbEntryAccess entries = b.Master.CreateAbEntryAccess(b.Login);
            var company = new Company();
            company.CompanyName.Value = "Acme";
            entries.Insert(company);
            b.Company = company.Key;
            var contact = new Contact();
            contact.ParentKey.Value = company.Key;
            contact.FirstName.Value = "Carl";
            contact.LastName.Value = "Contact";
            entries.Insert(contact);
            b.Contact = contact.Key;
            var person = new Individual();
            person.FirstName.Value = "Ida";
            person.LastName.Value = "Ivers";
            person.Phone1.Value = "555-0100";
            entries.Insert(person);
            b.Individual = person.Key;
            var cscase = new CSCase(person.Key);
            cscase.Subject.Value = "Broken widget";
            cases.Insert(cscase);
            b.Case = cscase.Key;
            var note = new Note(person.Key);
            note.Text.Value = "First call";
            b.Master.CreateNoteAccess(b.Login).Insert(note);
            b.Note = note.Key;
            var appt = new Appointment(person.Key);
            appt.Text.Value = "Visit";
            appt.DateTime.Value = "2025-06-10 10:00:00";     // the form's year list ends at 2025
            appt.EndDateTime.Value = "2025-06-10 11:00:00";
            b.Master.CreateAppointmentAccess(b.Login).Insert(appt);
            b.Appointment = appt.Key;
            var task = new Task(person.Key);
            task.Text.Value = "Call back";
            b.Master.CreateTaskAccess(b.Login).Insert(task);
            b.Task = task.Key;
            var opp = new Opportunity { ParentKey = person.Key };
            opp.Objective.Value = "Sell widgets";
            b.Master.CreateOpportunityAccess(b.Login).Insert(opp);
            b.Opportunity = opp.Key;
            return b;
        }

        static string Text(string body)
        {
            string text = Regex.Replace(Regex.Replace(body, "<style[\\s\\S]*?</style>|<select[\\s\\S]*?</select>|<script[\\s\\S]*?</script>", ""), "(<[^>]+>|\\s)+", " ");
            return text.Substring(0, Math.Min(1500, text.Length));
        }

        static string K(string key) => HttpUtility.UrlEncode(key);

        /// <summary>Posts the page's form back as a browser would: every text field, text area, list and radio choice with what it shows, then the fields given.</summary>
        static Browser.Answer Submit(Browser visitor, string page, Browser.Answer shown, params (string name, string value)[] changed)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(shown.Body, "<input type=\"text\" id=\"[^\"]*\" name=\"([^\"]*)\" value=\"([^\"]*)\""))
                fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(shown.Body, "<textarea[^>]* name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
                fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(shown.Body, "<select id=\"[^\"]*\" name=\"([^\"]*)\"[^>]*>(.*?)</select>"))
            {
                var selected = Regex.Match(m.Groups[2].Value, "<option value=\"(\\d+)\" selected");
                fields[m.Groups[1].Value] = selected.Success ? selected.Groups[1].Value : "0";
            }
            foreach (Match m in Regex.Matches(shown.Body, "<input type=\"radio\" name=\"([^\"]*)\" value=\"(\\d+)\" checked"))
                fields[m.Groups[1].Value] = m.Groups[2].Value;
            foreach (var c in changed)
                fields[c.name] = c.value;
            return visitor.Post(page, shown, fields.Select(f => (f.Key, f.Value)).ToArray());
        }

        /// <summary>The index of the option showing <paramref name="text"/> in the list <paramref name="name"/>.</summary>
        static string Option(Browser.Answer shown, string name, string text)
        {
            string list = Regex.Match(shown.Body, "<select id=\"" + name + "\"[^>]*>(.*?)</select>").Groups[1].Value;
            return Regex.Match(list, "<option value=\"(\\d+)\"[^>]*>" + Regex.Escape(text) + "</option>").Groups[1].Value;
        }

        [Fact]
        public void The_individual_form_saves_a_changed_phone()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/ABook/ModifyDetailsIndividual.aspx?key=" + K(b.Individual);
            Browser.Answer form = visitor.Get(page);
            Assert.Contains("value=\"555-0100\"", form.Body);

            Browser.Answer saved = Submit(visitor, page, form, ("txtPh1", "555-0199"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            Individual stored = (Individual)b.Master.CreateAbEntryAccess(b.Login).ReadList("KEY(\"" + b.Individual + "\")")[0];
            Assert.Equal("555-0199", stored.Phone1.Value);
            Assert.Equal("Ivers", stored.LastName.Value);
        }

        [Fact]
        public void The_note_form_adds_a_note_to_the_entry()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Notes/ModifyDetails.aspx?parentkey=" + K(b.Individual);
            Browser.Answer form = visitor.Get(page);
            Assert.True(form.Status == 200, Text(form.Body));

            Browser.Answer saved = Submit(visitor, page, form, ("txtText", "Sent the quote"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            NoteList notes = b.Master.CreateNoteAccess(b.Login).ReadList("KEY(\"" + b.Individual + "\")");
            Assert.Contains(notes.Cast<Note>(), n => n.Text.Value == "Sent the quote");
        }

        [Fact]
        public void The_resolve_form_resolves_the_case()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/CSCases/ResolveCase.aspx?key=" + K(b.Case);
            Browser.Answer form = visitor.Get(page);
            Assert.True(form.Status == 200, Text(form.Body));

            Browser.Answer saved = Submit(visitor, page, form, ("solutionNotes", "Replaced the widget"), ("rbActions", "1"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            CSCase stored = b.Master.CreateCSCaseAccess(b.Login).ReadList("KEY(\"" + b.Case + "\")", 0)[0];
            Assert.False(string.IsNullOrEmpty(stored.ResolvedDate.Value));
        }

        [Fact]
        public void Cancel_on_an_editor_opened_without_a_referrer_returns_to_the_navigation_page()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            foreach (string page in new[] { "Content/Calendar/EditTask.aspx?key=" + K(b.Task), "Content/Calendar/EditAppointment.aspx?key=" + K(b.Appointment) })
            {
                Browser.Answer cancelled = Submit(visitor, page, visitor.Get(page), ("cancelBtn", "Cancel"));
                Assert.True(cancelled.Status == 302 && cancelled.Location.EndsWith("/PortalNav.aspx"), page + " " + cancelled.Status + Text(cancelled.Body));
            }
        }

        [Fact]
        public void The_appointment_form_moves_the_appointment_to_another_day()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Calendar/EditAppointment.aspx?key=" + K(b.Appointment);
            Browser.Answer form = visitor.Get(page);
            Assert.True(form.Status == 200, Text(form.Body));
            Browser.Answer saved = Submit(visitor, page, form, ("dateDay", "12"), ("okBtn", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            Appointment stored = b.Master.CreateAppointmentAccess(b.Login).ReadListSpecial(b.Appointment, "", "", "", "", false, 0)[0];
            Assert.Equal("2025-06-13 10:00:00", stored.DateTime.Value);
        }

        [Fact]
        public void The_case_search_lists_the_cases_of_the_chosen_status()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            Browser.Answer form = visitor.Get("Content/CSCases/Default.aspx");
            Assert.Contains(">Open</option>", form.Body);

            Browser.Answer searched = Submit(visitor, "Content/CSCases/Default.aspx", form, ("searchBy", Option(form, "searchBy", "Open")), ("assignedTo", Option(form, "assignedTo", "")), ("enterLink", "Search"));

            Assert.True(searched.Status == 302, Text(searched.Body));
            Browser.Answer results = visitor.Get("Content/CSCases/SearchResults.aspx");
            Assert.True(results.Body.Contains(">Ida Ivers<"), Text(results.Body));
        }

        [Fact]
        public void The_entry_details_open_the_entrys_user_defined_fields()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/ABook/Details.aspx?key=" + K(b.Individual);
            Browser.Answer details = visitor.Get(page);
            Assert.Contains("<input type=\"hidden\" name=\"ViewUDFS\"", details.Body);

            Browser.Answer chosen = visitor.Post(page, details, ("ViewUDFS", "ViewUDFS"));     // the action link sets its field and submits

            Assert.True(chosen.Status == 302 && chosen.Location.EndsWith("/Content/UDFs/Default.aspx"), chosen.Location + Text(chosen.Body));
            Browser.Answer list = visitor.Get("Content/UDFs/Default.aspx");
            Assert.True(list.Status == 200 && list.Body.Contains("<form"), Text(list.Body));
        }

        [Fact]
        public void The_assign_form_with_actions_assigns_the_case_from_the_actions_page()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/CSCases/AssignCase.aspx?key=" + K(b.Case);
            Browser.Answer form = visitor.Get(page);
            Assert.True(form.Status == 200, Text(form.Body));
            string master = b.Master.CreateUserAccess(b.Login).ReadLoggedInUser().Key;
            string shown = b.Master.CreateOptionAccess(b.Login).ReadList(new CSCase().AssignedTo).Cast<Option>().First(o => o.FieldValue == master).DisplayValue;

            Browser.Answer assigned = Submit(visitor, page, form, ("assignTo", Option(form, "assignTo", shown)), ("rbActions", "0"), ("btnOk", "OK"));
            Assert.True(assigned.Status == 302 && assigned.Location.Contains("/Content/CSCases/Actions.aspx?key="), assigned.Location + Text(assigned.Body));
            string actions = assigned.Location.Substring(assigned.Location.IndexOf("Content/"));
            Browser.Answer confirm = visitor.Get(actions);
            Browser.Answer done = Submit(visitor, actions, confirm, ("btnOk", "OK"));

            Assert.True(done.Status == 302, Text(done.Body));
            Assert.Equal(master, b.Master.CreateCSCaseAccess(b.Login).ReadList("KEY(\"" + b.Case + "\")", 0)[0].AssignedTo.Value);
        }

        [Fact]
        public void The_note_delete_page_deletes_the_note_once_yes_is_chosen()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/Notes/Delete.aspx?key=" + K(b.Note) + "&parentkey=" + K(b.Individual);
            Browser.Answer form = visitor.Get(page);

            Browser.Answer deleted = Submit(visitor, page, form, ("rbSelection", "1"), ("cmdOk", "OK"));

            Assert.True(deleted.Status == 302, Text(deleted.Body));
            Assert.Empty(b.Master.CreateNoteAccess(b.Login).ReadList("KEY(\"" + b.Individual + "\")"));
        }

        [Fact]
        public void The_address_book_search_lists_the_found_entry_with_a_link_to_its_details()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            Browser.Answer form = visitor.Get("Content/ABook/Default.aspx");

            Browser.Answer searched = visitor.Post("Content/ABook/Default.aspx", form, ("searchBy", "2"), ("searchFor", "Acme"), ("findMatching", "0"), ("favoriteList", "0"), ("Command1", "Search"));

            Assert.True(searched.Status == 302, Text(searched.Body));
            Browser.Answer results = visitor.Get("Content/ABook/SearchResults.aspx");
            Assert.True(results.Body.Contains("Details.aspx?key=" + K(b.Company)) && results.Body.Contains(">Acme<"), Text(results.Body));
        }

        [Fact]
        public void Each_content_page_renders_for_a_logged_in_session()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string[] pages =
            {
                "Content/ABook/Details.aspx?key=" + K(b.Individual),
                "Content/ABook/ModifyDetailsIndividual.aspx?key=" + K(b.Individual),
                "Content/ABook/ModifyDetailsContact.aspx?key=" + K(b.Contact),
                "Content/ABook/Delete.aspx?key=" + K(b.Individual),
                "Content/ABook/EntryPicker.aspx?mode=cscase&key=" + K(b.Case),
                "Content/Calendar/AbEntryAppts.aspx?key=" + K(b.Individual),
                "Content/Calendar/AbEntryTasks.aspx?key=" + K(b.Individual),
                "Content/Calendar/DetailsAppt.aspx?key=" + K(b.Appointment),
                "Content/Calendar/DetailsTask.aspx?key=" + K(b.Task),
                "Content/Calendar/EditAppointment.aspx?key=" + K(b.Appointment),
                "Content/Calendar/EditTask.aspx?key=" + K(b.Task),
                "Content/Calendar/DatePicker.aspx",
                "Content/Notes/Default.aspx?key=" + K(b.Individual),
                "Content/Notes/SearchResults.aspx?key=" + K(b.Individual),
                "Content/Notes/Details.aspx?key=" + K(b.Note),
                "Content/Notes/ModifyDetails.aspx?key=" + K(b.Note) + "&parentkey=" + K(b.Individual),
                "Content/Notes/Delete.aspx?key=" + K(b.Note) + "&parentkey=" + K(b.Individual),
                "Content/CSCases/Details.aspx?key=" + K(b.Case),
                "Content/CSCases/Modify.aspx?key=" + K(b.Case),
                "Content/CSCases/AssignCase.aspx?key=" + K(b.Case),
                "Content/CSCases/EscalateCase.aspx?key=" + K(b.Case),
                "Content/CSCases/ResolveCase.aspx?key=" + K(b.Case),
                "Content/CSCases/Delete.aspx?key=" + K(b.Case),
                "Content/CSCases/SearchResults.aspx",
                "Content/UDFs/ModifyUDF.aspx?key=" + K(b.Udf) + "&parentKey=" + K(b.Individual),
                "Content/UDFs/DeleteUDF.aspx?key=" + K(b.Udf) + "&parentKey=" + K(b.Individual),
                "Content/Opportunities/Default.aspx",
                "Content/Opportunities/SearchResults.aspx",
                "Content/Opportunities/Details.aspx?key=" + K(b.Opportunity),
                "Content/FavoriteLists/ModifyFavoriteList.aspx?key=" + K(b.Individual) + "&type=&mode=ADD",
                "Content/CompanyLibrary/Default.aspx",
                "Content/CompanyLibrary/SearchDoc.aspx",
                "Content/Documents/Default.aspx?key=" + K(b.Individual),
                "Content/MaxMobile/Default.aspx",
                "Content/MaxMobile/SyncSettings.aspx?setting=ABook",
                "Content/MaxMobile/SyncOptions.aspx?setting=Doc",
                "Content/MaxMobile/EditSyncSettings.aspx?setting=ABook",
                "Content/MaxMobile/EditSyncOptions.aspx?setting=Doc&option=Type",
                "Content/MaxMobile/EditNavigationSettings.aspx",
                "Content/Calendar/Default.aspx",
                "Content/CompanyLibrary/SearchResults.aspx",
                "Content/Documents/SearchResults.aspx?key=" + K(b.Individual),
                "Content/Documents/Delete.aspx?parentkey=" + K(b.Individual),
                "Content/MaxMobile/SyncOptions.aspx?setting=CSCase",
                "Content/MaxMobile/EditSyncOptions.aspx?setting=Opp&option=Note",
            };
            var failed = pages.Select(p => (p, a: visitor.Get(p))).Where(x => x.a.Status != 200 || !x.a.Body.Contains("<form"))
                .Select(x => x.p + " -> " + x.a.Status + " " + x.a.Location + " " + Text(x.a.Body)).ToList();
            Assert.True(failed.Count == 0, string.Join("\n\n", failed));
            Assert.DoesNotContain("name=\"txtSize\"", visitor.Get("Content/MaxMobile/EditSyncOptions.aspx?setting=Doc&option=Type").Body);
        }
    }
}
