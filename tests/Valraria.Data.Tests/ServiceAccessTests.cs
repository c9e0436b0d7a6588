using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Valraria.Tests;
using Xunit;

namespace Valraria.Data.Tests
{
    [Collection("library")]
    public class ServiceAccessTests
    {
        private readonly LibraryFixture fixture;
        private readonly MxStore store = MxStore.ForDatabase(LibraryFixture.DbName);

        public ServiceAccessTests(LibraryFixture fixture)
        {
            this.fixture = fixture;
        }

        private CSCaseAccess Cases(string login = null) { return fixture.Master.CreateCSCaseAccess(login ?? fixture.LoginString); }

        private Contact NewContact(string last, string email = null)
        {
            Contact contact = new Contact();
            contact.LastName.Value = last;
            contact.FullName.Value = "Pat " + last;
            contact.EmailAddress1.Value = email;
            store.Insert(contact);
            return contact;
        }

        private UdfSetupTableItem NewStatus(string name, bool assign, bool escalate, bool resolve)
        {
            UdfSetupTableItem status = new UdfSetupTableItem();
            status.Name.Value = name + Guid.NewGuid().ToString("N").Substring(0, 6);
            Cases().SaveStatusAvbailability(status, assign, escalate, resolve);
            return status;
        }

        private static int Id(Option option) { return int.Parse(option.FieldValue); }

        /// <summary>A logged-in user who is no administrator, with the given rights.</summary>
        private string LoginAs(Action<User.RightsClass> rights)
        {
            User user = new User();
            user.UserId.Value = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            user.DisplayName = user.UserId.Value;
            rights(user.Rights);
            store.Insert(user);
            AddressBookMaster.SetPassword(store, user, "pw");
            return fixture.Master.Login(LibraryFixture.BookName, user.UserId.Value, "pw", false);
        }

        [Fact]
        public void Case_OpenedForContact_MovesToAssignStatus_KeepsSolutionNote()
        {
            Contact contact = NewContact("Case");
            UdfSetupTableItem open = NewStatus("Open", true, true, false);
            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = contact.Key;
            oCase.Subject.Value = "Printer jams";
            Cases().Insert(oCase);

            Option assign = Cases().ReadStatusOptionListForAssign().Single(o => o.Key == open.Key);
            oCase.Status.Value = Id(assign);
            Cases().Update(oCase);
            Cases().SetSolutionNote(oCase.Key, "Replaced the roller.");

            CSCase read = Cases().ReadList(MxSearchString.MakeKEY(oCase.Key)).Single();
            Assert.Equal(Id(assign), read.Status.Value);
            Assert.Equal(open.Name.Value, read.StatusName.Value);
            Assert.Equal("Pat Case", read.ContactName.Value);
            Assert.Equal(fixture.Master.CreateCSCaseAccess(fixture.LoginString).GetLoggedInUserKey(), read.CaseOwner.Value);
            Assert.Equal("Replaced the roller.", Cases().GetSolutionNote(read));
            Cases().Delete(oCase.Key);
            Assert.Empty(Cases().ReadList(MxSearchString.MakeKEY(oCase.Key)));
        }

        [Fact]
        public void CaseInsert_NeedsContactAndKnownStatus_TakesDefaultsAndResolution()
        {
            CSCase noContact = new CSCase();
            Assert.Throws<MxException>(() => Cases().Insert(noContact));
            noContact.ContactKey.Value = "1-999999";
            Assert.Throws<MxException>(() => Cases().Insert(noContact));

            Contact contact = NewContact("Rules");
            CSCase unknownStatus = new CSCase();
            unknownStatus.ContactKey.Value = contact.Key;
            unknownStatus.Status.Value = 987654;
            Assert.Throws<MxException>(() => Cases().Insert(unknownStatus));

            UdfSetupTableItem open = NewStatus("New", true, false, false);
            UdfSetupTableItem closed = NewStatus("Closed", false, false, true);
            int openId = CSCaseAccess.StatusId(open), closedId = CSCaseAccess.StatusId(closed);
            Cases().SetCSCaseDefaultStatus(openId);
            Cases().SetCSCaseDefaultResponseTime(2, "d");
            try
            {
                CSCase oCase = new CSCase();
                oCase.ContactKey.Value = contact.Key;
                Cases().Insert(oCase);
                Assert.Equal(openId, oCase.Status.Value);
                Assert.InRange(DateTime.Parse(oCase.DeadlineDate.Value, System.Globalization.CultureInfo.InvariantCulture) - DateTime.Now, TimeSpan.FromHours(47), TimeSpan.FromHours(48));
                Assert.True(string.IsNullOrEmpty(oCase.ResolvedDate.Value));

                oCase.Status.Value = closedId;
                Cases().Update(oCase);
                Assert.False(string.IsNullOrEmpty(oCase.ResolvedDate.Value));
                oCase.Status.Value = openId;
                Cases().Update(oCase);
                Assert.True(string.IsNullOrEmpty(oCase.ResolvedDate.Value));
                Assert.Contains(Cases().ReadStatusOptionListForResolve(), o => Id(o) == closedId);
                Assert.DoesNotContain(Cases().ReadStatusOptionListForAssign(), o => Id(o) == closedId);
            }
            finally
            {
                Cases().SetCSCaseDefaultStatus(0);
                Cases().SetCSCaseDefaultResponseTime(0, "D");
            }
            Assert.Equal("", Cases().GenerateDeadlineDateByResponseTimePreference());
            Assert.Throws<MxException>(() => Cases().SetCSCaseDefaultResponseTime(1, "Y"));
            Assert.Throws<MxException>(() => Cases().SetCSCaseDefaultStatus(987654));
        }

        [Fact]
        public void CaseSettings_AreAdministrators_AndKeepStatusFromDirectChange()
        {
            Contact contact = NewContact("Settings");
            UdfSetupTableItem first = NewStatus("First", true, false, false);
            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = contact.Key;
            Cases().Insert(oCase);

            Cases().SetCSCaseStatusModifiable(false);
            try
            {
                oCase.Status.Value = CSCaseAccess.StatusId(first);
                Assert.Throws<MxException>(() => Cases().Update(oCase));
            }
            finally
            {
                Cases().SetCSCaseStatusModifiable(true);
            }

            string rep = LoginAs(r => { r.CustomerServiceRepresentative.Value = true; r.CustomerServiceRead.Value = true; });
            Assert.Throws<MxException>(() => Cases(rep).SetCSCaseStatusModifiable(false));
            Assert.Throws<MxException>(() => Cases(rep).SaveStatusAvbailability(first, true, true, true));
            Assert.Throws<MxException>(() => Cases(rep).Delete(oCase.Key));
            Assert.Single(Cases(rep).ReadList(MxSearchString.MakeKEY(oCase.Key)));

            string repKey = Cases(rep).GetLoggedInUserKey();
            Assert.Contains(Cases().ReadCSRepresentativesList(), o => o.FieldValue == repKey);
            Assert.DoesNotContain(Cases().ReadCSManagersList(), o => o.FieldValue == repKey);

            // A default entry is the user's own; an administrator may set another's.
            DefaultCSCaseEntry entry = Cases(rep).ReadDefaultCSCaseEntry(repKey);
            Assert.Null(entry.Key);
            entry.Subject.Value = "Call back";
            Cases().SetDefaultCSCaseEntry(entry, repKey);
            Assert.Equal("Call back", Cases(rep).ReadDefaultCSCaseEntry(repKey).Subject.Value);
            Assert.Throws<MxException>(() => Cases(rep).ReadDefaultCSCaseEntry(Cases().GetLoggedInUserKey()));
            Assert.Empty(Cases().ReadList(MxSearchString.MakeKEY(entry.Key)));
        }

        [Fact]
        public void CaseLookups_TemplatesIdsAndSyncIds()
        {
            Assert.False(Cases().IsCustomerNotificationTemplateDefinedForCSCaseEscalate());
            TemplateDocument template = new TemplateDocument();
            template.TemplateType.Value = "CSCaseCustomerEscalate";
            store.Insert(template);
            Assert.True(Cases().IsCustomerNotificationTemplateDefinedForCSCaseEscalate());
            Assert.False(Cases().IsUserNotificationTemplateDefinedForCSCaseEscalate());
            store.Delete(template.Key);

            CSCase oCase = new CSCase();
            oCase.ContactKey.Value = NewContact("Ids").Key;
            oCase.ProductName.Value = "ignored";
            Cases().Insert(oCase, "Printer", "Hardware");
            string product = null, category = null;
            Cases().ReadProductAndCategory(oCase.Key, ref product, ref category);
            Assert.Equal(new[] { "Printer", "Hardware" }, new[] { product, category });

            uint machine, sequence;
            MxStore.SplitKey(oCase.Key, out machine, out sequence);
            Assert.Equal(oCase.Key, Cases().ReadCSCaseKeyFromIds(machine, sequence));
            Assert.Throws<MxException>(() => Cases().ReadCSCaseKeyFromIds(machine, sequence + 100000));
            Assert.Equal(MxSearchString.MakeLIST(oCase.Key), Cases().GetSearchStringForMeciSyncIds("dev", new ArrayList { oCase.Key, "1-424242" }));
            Assert.Throws<MxException>(() => Cases().GetSearchStringForMeciSyncIds("dev", new ArrayList { "1-424242" }));
        }

        [Fact]
        public void Article_AddedFoundByText_DownloadedAndNumbersUnique()
        {
            ArticleAccess articles = fixture.Master.CreateArticleAccess(fixture.LoginString);
            Article text = new Article();
            text.Name.Value = "Resetting the router";
            text.Data.Value = "Hold the reset button for ten seconds.";
            articles.Insert(text);
            Assert.Equal(".txt", text.Extension.Value);
            Assert.False(string.IsNullOrEmpty(text.ArticleNumber.Value));

            Article file = new Article();
            articles.Insert(file, @"C:\docs\manual.pdf", new byte[] { 1, 2, 3 });
            Assert.Equal("manual", file.Name.Value);
            Assert.Equal(".pdf", file.Extension.Value);

            Assert.Equal(text.Key, articles.ReadList(MxSearchString.MakeLIKE("Data", "%reset button%")).Single().Key);
            Article dup = new Article();
            dup.Name.Value = "Other";
            dup.ArticleNumber.Value = text.ArticleNumber.Value;
            Assert.Throws<MxException>(() => articles.Insert(dup));

            string folder = Path.Combine(fixture.DataFolder, "download");
            Directory.CreateDirectory(folder);
            string path = articles.Download(file.Key, folder);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(path));
            articles.SetData(file.Key, "manual2.doc", new byte[] { 9 });
            Assert.NotEqual(path, articles.Download(file.Key, folder));
            Assert.Equal("Hold the reset button for ten seconds.", File.ReadAllText(articles.Download(text.Key, folder)));
            Assert.Throws<MxException>(() => articles.Download(text.Key, Path.Combine(folder, "missing")));
            articles.Delete(file.Key);
            Assert.Throws<MxException>(() => articles.Download(file.Key, folder));
        }

        [Fact]
        public void News_CurrentOnesListedNewestFirst_ImportanceChecked()
        {
            NewsItemAccess news = fixture.Master.CreateNewsItemAccess(fixture.LoginString);
            string context = "ctx" + Guid.NewGuid().ToString("N");
            NewsItem older = Item("Older", context, 1, DateTime.Now.AddDays(-2));
            NewsItem newer = Item("Newer", context, 3, DateTime.Now.AddDays(-1));
            NewsItem hidden = Item("Hidden", context, 0, DateTime.Now.AddDays(-1));
            NewsItem future = Item("Future", context, 2, DateTime.Now.AddDays(5));
            foreach (NewsItem item in new[] { older, newer, hidden, future })
                news.Insert(item);

            string current = MxSearchString.MakeAND(MxSearchString.MakeEQ("UserContext", context), MxSearchString.MakeNEQ("Importance", "0"),
                MxSearchString.MakeRANGE("ReleaseDate", "", DateTime.Now.ToString(MxDateTime.MxDateTimePattern)));
            Assert.Equal(new[] { "Newer", "Older" }, news.ReadList(current, 0).Select(i => i.Headline.Value).ToArray());
            Assert.Single(news.ReadList(current, 1));

            NewsItem wrong = Item("Too important", context, 6, DateTime.Now);
            Assert.Throws<MxException>(() => news.Insert(wrong));
            news.Delete(future.Key);
            Assert.Equal(3, news.ReadList(MxSearchString.MakeEQ("UserContext", context), 0).Count);
        }

        private static NewsItem Item(string headline, string context, int importance, DateTime release)
        {
            NewsItem item = new NewsItem();
            item.Headline.Value = headline;
            item.UserContext.Value = context;
            item.Importance.Value = importance;
            item.ReleaseDate.SetValue(release);
            return item;
        }

        [Fact]
        public void NewsAlerts_NeedMailServer_AndReachInterestedEntriesOnly()
        {
            UdfSetupTable interests = new UdfSetupTable();
            interests.Name.Value = "Interests";
            interests.ForAbEntry = true;
            interests.Contact.Value = true;
            store.Insert(interests);
            UdfSetupTableItem printers = new UdfSetupTableItem(), customer = new UdfSetupTableItem();
            printers.Name.Value = "Printers";
            customer.Name.Value = "Customer";
            store.Insert(printers, interests.Key);
            store.Insert(customer, interests.Key);
            Contact keen = NewContact("Keen", "keen@example.test"), other = NewContact("Other", "other@example.test");
            store.Link(UdfAccess.TableValueLink, keen.Key, printers.Key);
            store.Link(UdfAccess.TableValueLink, keen.Key, customer.Key);
            store.Link(UdfAccess.TableValueLink, other.Key, customer.Key);

            NewsItem item = Item("New printer driver", "ctx", 2, DateTime.Now);
            item.KeyWords.Value = "Scanners\r\nPrinters";
            NewsItemAccess news = fixture.Master.CreateNewsItemAccess(fixture.LoginString);
            int typeId = UdfAccess.CodeOf(interests.Key);
            Assert.Throws<MxException>(() => news.SendEmailAlerts(item, "news@example.test", "[News] ", "", "", "Customer", typeId));

            using (FakeSmtp smtp = new FakeSmtp())
            {
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", "127.0.0.1");
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", smtp.Port.ToString());
                try
                {
                    Assert.Throws<MxException>(() => news.SendEmailAlerts(item, "not an address", "", "", "", "Customer", typeId));
                    news.SendEmailAlerts(item, "news@example.test", "[News] ", "Hello", "Bye", "Customer", typeId);
                    news.SendEmailAlerts(item, "news@example.test", "[News] ", "Hello", "Bye", "Partner", typeId);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", null);
                    Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", null);
                }
                string message = smtp.Messages.Single();
                Assert.Contains("keen@example.test", message);
                Assert.Contains("[News] New printer driver", message);
                Assert.DoesNotContain("other@example.test", message);
            }
            store.Delete(interests.Key);
        }

        [Fact]
        public void Forgotten_credentials_are_mailed_through_the_configured_server_and_the_new_password_logs_in()
        {
            Individual person = new Individual();
            person.SetValue("LastName", "Forgetful");
            person.EmailAddress1.Value = "forgetful@example.test";
            person.PortalPin.Value = "4321";
            store.Insert(person);
            string loginId = "forget" + Guid.NewGuid().ToString("N").Substring(0, 6);
            fixture.Master.ExternalLoginCreate("MA_CUSTOMER", "", "", "Forgetful", "forgetful@example.test", "4321", loginId, "old");

            using (FakeSmtp smtp = new FakeSmtp())
            {
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", "127.0.0.1");
                Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", smtp.Port.ToString());
                try
                {
                    fixture.Master.EmailForgottenCredentials2("MA_CUSTOMER", "", "", LibraryFixture.BookName, "Forgetful", loginId,
                        "forgetful@example.test", "portal@example.test", "Your login", "Here it is.");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("VALRARIA_SMTP_SERVER", null);
                    Environment.SetEnvironmentVariable("VALRARIA_SMTP_PORT", null);
                }
                string message = smtp.Messages.Single();
                Assert.Contains("User ID: " + loginId, message);
                string password = message.Split(new[] { "Password: " }, StringSplitOptions.None)[1].Trim();
                string entryKey = null;
                Assert.NotNull(fixture.Master.ExternalLogin("MA_CUSTOMER", "", "", loginId, password, ref entryKey));
                Assert.Equal(person.Key, entryKey);
            }
        }
    }
}
