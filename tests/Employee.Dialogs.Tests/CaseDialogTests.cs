using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class CaseDialogTests
    {
        readonly PortalFixture portal;
        public CaseDialogTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>A new case for an entry (?masterKey=) is edited after Edit and saved with what was typed.</summary>
        [Fact]
        public void NewCaseIsSavedWithWhatItShows()
        {
            Individual person = new Individual();
            person.LastName.Value = "Caller";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            string url = "Dialogs/TabbedDialogs/CustomerCase.aspx?masterKey=" + WebUtility.UrlEncode(person.Key);
            PortalClient client = portal.LoggedIn();
            string html = client.Get(url);
            Assert.True(client.Status == HttpStatusCode.OK, html);
            Dictionary<string, string> form = DialogForm.Read(html);
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "5";
            html = client.Post(url, DialogForm.Encode(form));
            form = DialogForm.Read(html);
            Assert.True(html.Contains("Content$fieldEditDescription"), html);
            form["Content$fieldEditDefaultSubject"] = "Fax is down";
            form["Content$fieldEditDescription"] = "Since Monday";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "2";
            html = client.Post(url, DialogForm.Encode(form));
            CSCaseList cases = portal.Master.CreateCSCaseAccess(portal.LoginString).ReadList(MxSearchString.MakeEQ("Subject", "Fax is down"));
            Assert.True(cases.Count == 1 && cases[0].Description.Value == "Since Monday" && cases[0].ContactKey.Value == person.Key, html);
        }
    
        /// <summary>A new case's empty user fields name no user (no "(deleted user …)").</summary>
        [Fact]
        public void NewCaseNamesNoDeletedUser()
        {
            Individual person = new Individual();
            person.LastName.Value = "Nouser";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/CustomerCase.aspx?masterKey=" + WebUtility.UrlEncode(person.Key));
            Assert.True(client.Status == HttpStatusCode.OK && !html.Contains("(deleted"), html);
        }

        /// <summary>The case's user-defined fields sub-tab loads the UDFs page into its frame.</summary>
        [Fact]
        public void CaseUdfSubTabLoadsItsPage()
        {
            Individual person = new Individual();
            person.LastName.Value = "Udfcaller";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = person.Key;
            oCase.Subject.Value = "Udf case";
            portal.Master.CreateCSCaseAccess(portal.LoginString).Insert(oCase);
            string url = "Dialogs/TabbedDialogs/CustomerCase.aspx?key=" + WebUtility.UrlEncode(oCase.Key);
            PortalClient client = portal.LoggedIn();
            Dictionary<string, string> form = DialogForm.Read(client.Get(url));
            form["Content$btnSubTabUDFs"] = "UDFs";
            string html = client.Post(url, DialogForm.Encode(form));
            Match src = Regex.Match(html, "getElementById\\(\"ifrUDFs\"\\); if \\( ifr \\) ifr.src = \"([^\"]+)\"");
            Assert.True(src.Success && html.Contains("id=\"ifrUDFs\""), html);
            string udfs = client.Get("Dialogs/TabbedDialogs/" + src.Groups[1].Value.Replace("&amp;", "&"));
            Assert.True(client.Status == HttpStatusCode.OK && udfs.Contains("contentUDFListForm"), udfs);
        }
    }
}
