using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class MenuCommandsTests
    {
        readonly PortalFixture portal;
        public MenuCommandsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>The address book's Edit › Add contact (lead) opens the entry dialog as portal.js opens it, on the
        /// current row's company; the contact typed there is stored under that company as a lead.</summary>
        [Fact]
        public void AddContactLeadStoresTheContactUnderTheCompany()
        {
            Company company = new Company();
            company.CompanyName.Value = "Menu Parent Co";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(company);

            PortalClient client = portal.LoggedIn();
            string script = client.Get("javascript/portal.js");
            Match dialog = Regex.Match(script, @"var abEntryDialog = '([^']*)';[\s\S]*?EDIT_ADDCONTACTLEAD: \[abEntryDialog \+ '([^']*)'");
            Assert.True(dialog.Success, "portal.js opens no dialog for EDIT_ADDCONTACTLEAD");
            // The frame (TabDialogFrame.aspx?TabDialog=AddressBook&…) loads AddressBook.aspx with its query.
            string url = (dialog.Groups[1].Value + dialog.Groups[2].Value).Replace("{key}", WebUtility.UrlEncode(company.Key))
                .Replace("TabDialogFrame.aspx?", "AddressBook.aspx?");
            string html = client.Get(url);
            Dictionary<string, string> form = DialogForm.Read(html);
            Assert.True(client.Status == HttpStatusCode.OK && form.ContainsKey("Content$fLastName"), html);
            form["Content$fLastName"] = "Menuadded";
            form["__EVENTTARGET"] = "ActionsFooter";
            form["__EVENTARGUMENT"] = "2";
            string saved = client.Post(url, DialogForm.Encode(form));

            AbEntryList found = portal.Master.CreateAbEntryAccess(portal.LoginString).ReadList(MxSearchString.MakeEQ("LastName", "Menuadded"), 1);
            Assert.True(found.Count == 1, saved);
            Contact contact = Assert.IsType<Contact>(found[0]);
            Assert.Equal(company.Key, contact.ParentKey.Value);
            Assert.Equal(1, contact.LeadStatus.Value);
        }
    }
}
