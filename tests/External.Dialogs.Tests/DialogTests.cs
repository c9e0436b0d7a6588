using System;
using System.Collections.Generic;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Xunit;

namespace External.Dialogs.Tests
{
    [CollectionDefinition("dialogs")]
    public class DialogsCollection : ICollectionFixture<PortalFixture> { }

    /// <summary>Each dialog opened for a visitor's session on data made through the data library; its OK saves
    /// what it shows.</summary>
    [Collection("dialogs")]
    public class DialogTests
    {
        readonly PortalFixture portal;
        public DialogTests(PortalFixture portal)
        {
            this.portal = portal;
            GrantVisitors(RightCodePermissions.CustomerService, RightCodePermissions.MailingAddress);
        }

        /// <summary>Gives the web user, whose rights visitors have, the four rights of each permission.</summary>
        void GrantVisitors(params RightCodePermissions[] codes)
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User web = users.ReadList("", 0).Cast<User>().Single(u => u.UserId.Value == "WEBUSER");
            var rights = new RightList();
            foreach (var code in codes)
                rights.Add(new SecurityPermissions { RightCode = code, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(web.Key, rights);
        }

        /// <summary>MASTER with a customer-service role (a manager may be escalated to, a representative assigned); its key.</summary>
        string Master(RightCodeUserRoles role)
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User master = users.ReadList("", 0).Cast<User>().Single(u => u.UserId.Value == "MASTER");
            var rights = new RightList();
            rights.Add(new SecurityRole { RightCode = role, Access = RightValues.Grant });
            users.UpdateUserRights(master.Key, rights);
            return master.Key;
        }

        static void Check(Browser.Response r)
        {
            Assert.True(r.Status == 200, r.ToString());
        }

        static Dictionary<string, string> Fields(params (string, string)[] fields)
        {
            var d = new Dictionary<string, string>();
            foreach (var (k, v) in fields) d[k] = v;
            return d;
        }

        /// <summary>A case of the visitor, with a status that escalating (or assigning) may choose.</summary>
        (CSCase, int) NewCase(bool forAssign)
        {
            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            var status = new UdfSetupTableItem();
            status.Name.Value = "Status " + Guid.NewGuid().ToString("N").Substring(0, 6);
            cases.SaveStatusAvbailability(status, forAssign, !forAssign, false);
            string id = cases.ReadStatusOptionListForEscalate().Concat(cases.ReadStatusOptionListForAssign())
                .First(o => o.DisplayValue == status.Name.Value).FieldValue;
            var oCase = new CSCase(portal.VisitorKey);
            oCase.Subject.Value = "Printer jam";
            cases.Insert(oCase);
            return (oCase, int.Parse(id));
        }

        [Fact]
        public void EscalateCaseEscalatesTheCase()
        {
            var (oCase, status) = NewCase(false);
            string manager = Master(RightCodeUserRoles.CustomerServiceManager);
            var b = portal.Visiting();
            var page = b.Get("Dialogs/CSCases/EscalateCase.aspx?key=" + Uri.EscapeDataString(oCase.Key));
            Check(page);
            Assert.Contains(oCase.CaseNumber.Value, page.Body);
            Assert.Contains("value=\"" + manager + "\"", page.Body);
            var done = b.Post(page, Fields(("escalateTo", manager), ("status", status.ToString()), ("noteText", "Escalated: still jammed"), ("OkButton", "OK")));
            Check(done);
            Assert.Contains("window.close()", done.Body);

            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            CSCase saved = cases.ReadList(MxSearchString.MakeKEY(oCase.Key)).Cast<CSCase>().Single();
            Assert.Equal(manager, saved.AssignedTo.Value);
            Assert.Equal(status, saved.Status.Value);
            Assert.Contains(cases.ReadNoteList(oCase.Key).Cast<Note>(), n => n.Text.Value == "Escalated: still jammed");
        }

        [Fact]
        public void AssignCaseAssignsTheCase()
        {
            var (oCase, status) = NewCase(true);
            string representative = Master(RightCodeUserRoles.CustomerServiceRepresentative);
            var b = portal.Visiting();
            var page = b.Get("Dialogs/CSCases/AssignCase.aspx?key=" + Uri.EscapeDataString(oCase.Key));
            Check(page);
            Assert.Contains("value=\"" + representative + "\"", page.Body);
            Check(b.Post(page, Fields(("assignToList", representative), ("status", status.ToString()), ("NoteText", "Over to you"), ("OkButton", "OK"))));

            CSCaseAccess cases = portal.Master.CreateCSCaseAccess(portal.LoginString);
            CSCase saved = cases.ReadList(MxSearchString.MakeKEY(oCase.Key)).Cast<CSCase>().Single();
            Assert.Equal(representative, saved.AssignedTo.Value);
            Assert.Equal(status, saved.Status.Value);
            cases.Delete(oCase.Key);   // OK on a case deleted meanwhile leaves the dialog open
            Check(b.Post(page, Fields(("assignToList", representative), ("status", status.ToString()), ("OkButton", "OK"))));
        }

        [Fact]
        public void MailingAddressAddsTheEntrysAddress()
        {
            var b = portal.Visiting();
            var page = b.Get("Dialogs/ABook/MailingAddress.aspx?entrykey=" + Uri.EscapeDataString(portal.VisitorKey) + "&Mode=new");
            Check(page);
            var done = b.Post(page, Fields(("DescriptionTextbox", "Warehouse"), ("Address1Textbox", "12 Dock Road"),
                ("CityTextbox", "Harbourtown"), ("ZipTextbox", "40210"), ("btnOk", "OK")));
            Check(done);

            AddressList addresses = portal.Master.CreateAbEntryAccess(portal.LoginString).ReadAddressList(portal.VisitorKey);
            Address added = addresses.Cast<Address>().Single(a => a.City.Value == "Harbourtown");
            Assert.Equal("12 Dock Road", added.AddressLine1.Value);

        }

        [Fact]
        public void AddressInfoSavesTheVisitorsDetails()
        {
            var b = portal.Visiting();
            var page = b.Get("Dialogs/Preferences/AddressInfo.aspx");
            Check(page);
            Assert.Equal("Vera", Browser.Value(page, "txtIndivFirstName"));
            Check(b.Post(page, Fields(("txtIndivPosition", "Buyer"), ("txtIndivCity", "Lakeside"), ("btnIndivOK", "OK"))));

            Individual saved = (Individual)portal.Master.CreateAbEntryAccess(portal.LoginString)
                .ReadList(MxSearchString.MakeKEY(portal.VisitorKey), 1).Cast<AbEntry>().Single();
            Assert.Equal("Buyer", saved.Position.Value);
            Assert.Equal("Vera", saved.FirstName.Value);
        }

        /// <summary>Saving the dialog with the e-mail address the visitor has needs the right to change field values, not to add them.</summary>
        [Fact]
        public void AddressInfoSavesTheEmailAddressWithTheRightToChangeIt()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            string web = users.ReadList("EQ(UserId,\"WEBUSER\")")[0].Key;
            users.UpdateUserRights(web, new RightList { new SecurityRole { RightCode = RightCodeUserRoles.Administrator, Access = RightValues.Deny },
                new SecurityPermissions { RightCode = RightCodePermissions.UDFs, Read = RightValues.Grant, Insert = RightValues.Deny, Modify = RightValues.Grant } });
            try
            {
                var b = portal.Visiting();
                var page = b.Get("Dialogs/Preferences/AddressInfo.aspx");
                Assert.Equal("vera@example.test", Browser.Value(page, "txtIndivEmailAddress1"));
                var done = b.Post(page, Fields(("btnIndivOK", "OK")));
                Check(done);
                Assert.Contains("<script language=javascript>window.close();</script>", done.Body);
            }
            finally
            {
                users.UpdateUserRights(web, new RightList { new SecurityRole { RightCode = RightCodeUserRoles.Administrator, Access = RightValues.Grant },
                    new SecurityPermissions { RightCode = RightCodePermissions.UDFs, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant } });
            }
        }

        /// <summary>A second visitor, so that changing a password leaves the fixture's visitor as it is.</summary>
        string NewVisitor(string login, string password)
        {
            var entry = new Individual();
            entry.FirstName.Value = "Paul";
            entry.LastName.Value = "Partner";
            entry.EmailAddress1.Value = login + "@example.test";
            entry.PortalPin.Value = "77" + login.Length;
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(entry);
            portal.Master.ExternalLoginCreate(PortalFixture.Context, "", "", "Partner", login + "@example.test", entry.PortalPin.Value, login, password);
            return entry.Key;
        }

        [Fact]
        public void ChangePasswordChangesTheVisitorsPassword()
        {
            NewVisitor("PAUL", "old-pw");
            var b = portal.LoggedIn("PAUL", "old-pw");
            var page = b.Get("Dialogs/Preferences/ChangePassword.aspx");
            Check(page);
            var done = b.Post(page, Fields(("txtOldPwd", "old-pw"), ("txtNewPwd", "new-pw"), ("txtConfirmNewPwd", "new-pw"), ("btnOK", "OK")));
            Check(done);
            Assert.Contains("<script language=javascript>window.close();</script>", done.Body);

            string key = "";
            portal.Master.ExternalLogin(PortalFixture.Context, "", "", "PAUL", "new-pw", ref key);
            Assert.Throws<MxLoginException>(() => portal.Master.ExternalLogin(PortalFixture.Context, "", "", "PAUL", "old-pw", ref key));
        }

        [Fact]
        public void ChangePasswordRefusesAWrongOldPassword()
        {
            NewVisitor("PETRA", "petra-pw");
            var b = portal.LoggedIn("PETRA", "petra-pw");
            var page = b.Get("Dialogs/Preferences/ChangePassword.aspx");
            var done = b.Post(page, Fields(("txtOldPwd", "wrong"), ("txtNewPwd", "x-pw"), ("txtConfirmNewPwd", "x-pw"), ("btnOK", "OK")));
            Check(done);
            Assert.DoesNotContain("<script language=javascript>window.close();</script>", done.Body);
            Assert.Matches("<p class=\"error\">\\s*\\S", done.Body);

            string key = "";
            portal.Master.ExternalLogin(PortalFixture.Context, "", "", "PETRA", "petra-pw", ref key);
        }

        /// <summary>Posts a footer button of a tabbed dialog (1 OK, 2 Save, 5 Edit).</summary>
        static Browser.Response Footer(Browser b, Browser.Response page, int action, params (string, string)[] fields)
        {
            var set = Fields(fields);
            set["__EVENTTARGET"] = "ActionsFooter";
            set["__EVENTARGUMENT"] = action.ToString();
            return b.Post(page, set);
        }

        [Fact]
        public void AddressBookDialogSavesTheEntrysBasicInfo()
        {
            var entry = new Individual();
            entry.FirstName.Value = "Otto";
            entry.LastName.Value = "Olsen";
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            entries.Insert(entry);
            var b = portal.Visiting();
            var page = b.Get("Dialogs/TabbedDialogs/AddressBook.aspx?key=" + Uri.EscapeDataString(entry.Key));
            Check(page);
            Assert.Contains("Olsen, Otto", page.Body);
            var edit = Footer(b, page, 5);
            Check(edit);
            Assert.Equal("Otto", Browser.Value(edit, "Content$fieldFirstName"));
            var done = Footer(b, edit, 2, ("Content$fieldPosition", "Buyer"), ("Content$fieldPhone1", "555-0199"));
            Check(done);
            Assert.DoesNotContain("Save exception", done.Body);

            Individual saved = (Individual)entries.ReadList(MxSearchString.MakeKEY(entry.Key), 1).Cast<AbEntry>().Single();
            Assert.Equal("Buyer", saved.Position.Value);
            Assert.Equal("555-0199", saved.Phone1.Value);
            Assert.Equal("Olsen", saved.LastName.Value);
            var partners = new System.Collections.Hashtable();
            Assert.Equal(portal.VisitorKey, entries.ReadPartnerList(saved, ref partners).Cast<AbEntry>().Single().Key);
        }

        /// <summary>A note of the entry, opened for editing on the address-book dialog's Notes tab by a visitor with the
        /// note rights, can be changed and saved.</summary>
        [Fact]
        public void AddressBookDialogEditsAnExistingNote()
        {
            GrantVisitors(RightCodePermissions.CustomerService, RightCodePermissions.MailingAddress, RightCodePermissions.Notes);
            var entry = new Company { CompanyName = { Value = "Noteco" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(entry);
            NoteAccess notes = portal.Master.CreateNoteAccess(portal.LoginString);
            User web = portal.Master.CreateUserAccess(portal.LoginString).ReadList("", 0).Cast<User>().Single(u => u.UserId.Value == "WEBUSER");
            var note = new Note(entry.Key) { Text = { Value = "Call back on Monday" }, Owner = { Value = web.Key } };
            note.DateTime.Value = DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00";
            notes.Insert(note);

            var b = portal.Visiting();
            var page = b.Get("Dialogs/TabbedDialogs/AddressBook.aspx?key=" + Uri.EscapeDataString(entry.Key));
            Check(page);
            var tab = b.Post(page, Fields(("__EVENTTARGET", "WindowTabs"), ("__EVENTARGUMENT", "notes")));
            Check(tab);
            var list = Footer(b, tab, 3);
            Check(list);
            Assert.Contains("Call back on Monday", list.Body);
            var edit = Footer(b, list, 5, ("Content$notesGrid$current", note.Key));
            Check(edit);
            Assert.Equal("Call back on Monday", Browser.Value(edit, "Content$noteText"));
            Assert.DoesNotContain("readonly", System.Text.RegularExpressions.Regex.Match(edit.Body, @"<input[^>]*name=""Content\$noteText""[^>]*>").Value);
            Check(Footer(b, edit, 2, ("Content$noteText", "Call back on Tuesday")));
            Assert.Equal("Call back on Tuesday", notes.ReadList(MxSearchString.MakeKEY(note.Key)).Cast<Note>().Single().Text.Value);
        }

        /// <summary>The portal shows an opportunity's strategy read-only: the step dialog (reached through the strategy
        /// page, which puts the opportunity's strategy in the session) shows the step and offers no OK.</summary>
        [Fact]
        public void StrategyStepShowsTheOpportunitysStep()
        {
            var customer = new Company { CompanyName = { Value = "Fleet Co" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            OpportunityAccess opps = portal.Master.CreateOpportunityAccess(portal.LoginString);
            var opp = new Opportunity { ParentKey = customer.Key, Objective = { Value = "Fleet deal" } };
            opps.Insert(opp);
            opps.AddPartnerLink(opp.Key, portal.VisitorKey, false, "");
            var plan = new OpportunityStrategy { Name = { Value = "Fleet plan" } };
            plan.Steps.Add(new OpportunityStep { Name = { Value = "Qualify" }, DurationSeconds = { Value = 2 * 86400 } });
            opps.UpdateOpportunityStrategy(opp, plan);
            string stepKey = opps.ReadOpportunityStrategy(opp.Key).Steps.Single().Key;

            var b = portal.Visiting();
            var strategies = b.Get("Dialogs/TabbedDialogs/Tabs/Strategies.aspx?mode=edit&key=" + Uri.EscapeDataString(opp.Key));
            Check(strategies);
            Assert.Contains("Fleet plan", strategies.Body);
            var page = b.Get("Dialogs/TabbedDialogs/Tabs/Strategy/StrategyStep.aspx?key=" + Uri.EscapeDataString(stepKey));
            Check(page);
            Assert.Equal("Qualify", Browser.Value(page, "StepName"));
            Assert.Equal("2", Browser.Value(page, "StepDuration"));
            Assert.Equal("day(s)", Browser.Selected(page, "StepDurationUnit"));
            Assert.DoesNotContain("name=\"OkButton\"", page.Body);
        }
        /// <summary>The activity dialog (reached through the strategy page) shows an activity of the opportunity's step,
        /// with its task's text.</summary>
        [Fact]
        public void StrategyActivityShowsTheStepsActivity()
        {
            var customer = new Company { CompanyName = { Value = "Rail Co" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            OpportunityAccess opps = portal.Master.CreateOpportunityAccess(portal.LoginString);
            var opp = new Opportunity { ParentKey = customer.Key, Objective = { Value = "Rail deal" } };
            opps.Insert(opp);
            opps.AddPartnerLink(opp.Key, portal.VisitorKey, false, "");
            var plan = new OpportunityStrategy { Name = { Value = "Rail plan" } };
            var step = new OpportunityStep { Name = { Value = "Demo" } };
            var activity = new OpportunityActivity { Name = { Value = "Book the demo room" }, EffortSeconds = { Value = 3600 } };
            activity.ActivityTask.Text.Value = "Ask facilities";
            activity.ActivityTask.DateTime.Value = "2026-03-02 10:00:00";
            step.Activities.Add(activity);
            plan.Steps.Add(step);
            opps.UpdateOpportunityStrategy(opp, plan);
            OpportunityStep storedStep = opps.ReadOpportunityStrategy(opp.Key).Steps.Single();
            OpportunityActivity stored = storedStep.Activities.Single();
            Assert.Equal("Ask facilities", stored.ActivityTask.Text.Value);

            var b = portal.Visiting();
            Check(b.Get("Dialogs/TabbedDialogs/Tabs/Strategies.aspx?mode=edit&key=" + Uri.EscapeDataString(opp.Key)));
            var page = b.Get("Dialogs/TabbedDialogs/Tabs/Strategy/StrategyActivity.aspx?key=" + Uri.EscapeDataString(stored.Key));
            Check(page);
            Assert.Equal("Book the demo room", Browser.Value(page, "ActivityName"));
            Assert.Contains("Ask facilities", page.Body);
            var tree = b.Get("Dialogs/TabbedDialogs/Tabs/Strategy/StrategyTreeView.aspx?mode=view&key=" + Uri.EscapeDataString(opp.Key));
            Check(tree);
            Assert.Contains("addActivityToStep(\"" + storedStep.Key + "\", \"" + stored.Key + "\",\"Book the demo room", tree.Body);
            Check(b.Get("Dialogs/TabbedDialogs/Tabs/Strategy/StrategyHiddenFrame.aspx"));
        }
        /// <summary>The send e-mail dialog, opened with no entry, mails the recipients typed into its To field.</summary>
        [Fact]
        public void SendEmailMailsTheRecipientsTypedIntoTo()
        {
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            User web = users.ReadList("", 0).Cast<User>().Single(u => u.UserId.Value == "WEBUSER");
            web.Details.EmailAddress.Value = "web@example.test";
            users.Update(web);
            using (var smtp = new Valraria.Tests.FakeSmtp())
            {
                SaveMailSetting("SmtpServer", 0, "127.0.0.1");
                SaveMailSetting("SmtpServerPort", smtp.Port, "");
                try
                {
                    var b = portal.Visiting();
                    var first = b.Get("Dialogs/EmailDialog/SendEmail.aspx");
                    Check(first);
                    var form = b.Post(first, Fields(("fakePostback", "postback")));   // the page posts itself back at once
                    Check(form);
                    var sent = b.Post(form, Fields(("fieldTo", "ann@example.test"), ("fieldSubject", "Fares"), ("fieldBody", "The new fares."), ("btnSend", "Send")));
                    Check(sent);
                    Assert.Contains("The message has been sent.", sent.Body);
                    Assert.Contains(smtp.Messages, m => m.Contains("ann@example.test") && m.Contains("Fares"));
                }
                finally
                {
                    SaveMailSetting("SmtpServer", 0, "");
                }
            }
        }

        /// <summary>Sets the address book's mail setting keyCode (application MA_EMPLOYEE).</summary>
        void SaveMailSetting(string keyCode, int number, string text)
        {
            ConfigSettingAccess access = portal.Master.CreateConfigSettingAccess(portal.LoginString);
            ConfigSetting setting = access.ReadList(MxSearchString.MakeAND(MxSearchString.MakeEQ("ApplicationCode", "MA_EMPLOYEE"), MxSearchString.MakeEQ("KeyCode", keyCode)))
                .Cast<ConfigSetting>().FirstOrDefault(s => (s.TaskCode.Value ?? "") == "");
            bool added = setting == null;
            if (added)
            {
                setting = new ConfigSetting();
                setting.ApplicationCode.Value = "MA_EMPLOYEE";
                setting.KeyCode.Value = keyCode;
            }
            setting.IntegerValue.Value = number;
            setting.StringValue.Value = text;
            if (added) access.Insert(setting); else access.Update(setting);
        }

        /// <summary>The strategy tree marks an open activity as overdue once its date plus its effort (in seconds) has passed.</summary>
        [Fact]
        public void StrategyTreeMarksAnActivityPastItsEffortOverdue()
        {
            var customer = new Company { CompanyName = { Value = "Tram Co" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(customer);
            OpportunityAccess opps = portal.Master.CreateOpportunityAccess(portal.LoginString);
            var opp = new Opportunity { ParentKey = customer.Key, Objective = { Value = "Tram deal" } };
            opps.Insert(opp);
            opps.AddPartnerLink(opp.Key, portal.VisitorKey, false, "");
            var plan = new OpportunityStrategy { Name = { Value = "Tram plan" } };
            var step = new OpportunityStep { Name = { Value = "Call" } };
            var activity = new OpportunityActivity { Name = { Value = "Call the depot" }, EffortSeconds = { Value = 3600 } };
            activity.ActivityTask.DateTime.Value = DateTime.Today.AddDays(-1).AddHours(10).ToString("yyyy-MM-dd HH:mm:ss");
            step.Activities.Add(activity);
            plan.Steps.Add(step);
            opps.UpdateOpportunityStrategy(opp, plan);
            OpportunityActivity stored = opps.ReadOpportunityStrategy(opp.Key).Steps.Single().Activities.Single();

            var b = portal.Visiting();
            Check(b.Get("Dialogs/TabbedDialogs/Tabs/Strategies.aspx?mode=edit&key=" + Uri.EscapeDataString(opp.Key)));
            var tree = b.Get("Dialogs/TabbedDialogs/Tabs/Strategy/StrategyTreeView.aspx?mode=view&key=" + Uri.EscapeDataString(opp.Key));
            Check(tree);
            string line = tree.Body.Split('\n').Single(l => l.Contains("addActivityToStep(") && l.Contains(stored.Key));
            Assert.EndsWith(",\"2\",\"modifyActivity\");", line.Trim());
        }
        /// <summary>The activities tab of an entry lists, once appointments are shown, an appointment of the entry.</summary>
        [Fact]
        public void ActivitiesTabListsTheEntrysAppointment()
        {
            var entry = new Individual { FirstName = { Value = "Ada" }, LastName = { Value = "Ames" } };
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(entry);
            var a = new Appointment { Text = { Value = "Site visit at Ames" }, ParentKey = { Value = entry.Key },
                DateTime = { Value = DateTime.Today.AddHours(10).ToString("yyyy-MM-dd HH:mm:ss") }, DurationMinutes = { Value = 60 } };
            portal.Master.CreateAppointmentAccess(portal.LoginString).Insert(a);

            var b = portal.Visiting();
            var page = b.Get("Dialogs/TabbedDialogs/Tabs/Activities.aspx?mode=edit&key=" + Uri.EscapeDataString(entry.Key));
            Check(page);
            Assert.DoesNotContain("Site visit at Ames", page.Body);
            var shown = b.Post(page, Fields(("__EVENTTARGET", "ActivitiesGrid"), ("__EVENTARGUMENT", "FILTER:ShowAppts"), ("ShowAppts", "on")));
            Check(shown);
            Assert.Contains("Site visit at Ames", shown.Body);
        }

        /// <summary>The properties of an entry that was deleted meanwhile open with empty fields.</summary>
        [Fact]
        public void PropertiesOfADeletedEntryOpenEmpty()
        {
            AbEntryAccess entries = portal.Master.CreateAbEntryAccess(portal.LoginString);
            var company = new Company { CompanyName = { Value = "Closed Co" } };
            entries.Insert(company);
            entries.Delete(company.Key);
            var page = portal.Visiting().Get("Dialogs/TabbedDialogs/ABProperties.aspx?key=" + Uri.EscapeDataString(company.Key));
            Check(page);
            Assert.Equal("", Browser.Value(page, "fieldType") ?? "");
        }

        /// <summary>With no session (one that expired) the default note dialog closes, telling its opener so.</summary>
        [Fact]
        public void DefaultNoteWithoutASessionCloses()
        {
            var page = new Browser(portal.BaseUrl).Get("Dialogs/DefaultNote.aspx?type=abentry");
            Check(page);
            Assert.Contains("sessionexpired", page.Body);
        }
    }
}
