using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of notes, tasks, appointments and resources.
    /// </summary>
    [Collection("library")]
    public class ActivitiesAccessTests
    {
        private readonly LibraryFixture fixture;

        public ActivitiesAccessTests(LibraryFixture fixture)
        {
            this.fixture = fixture;
        }

        private static MxStore Store
        {
            get { return MxStore.ForDatabase(LibraryFixture.DbName); }
        }

        private string AdminKey
        {
            get { return fixture.Master.CreateNoteAccess(fixture.LoginString).GetLoggedInUserKey(); }
        }

        private static string NewCompany(string name)
        {
            Company company = new Company();
            company.CompanyName.Value = name;
            company.FullName.Value = name;
            return Store.Insert(company);
        }

        /// <summary>
        /// A user without rights, logged in; returns the login string.
        /// </summary>
        private string NewUser(out string userKey, Action<User> setup = null)
        {
            User user = new User();
            user.UserId.Value = "U" + Guid.NewGuid().ToString("N").Substring(0, 8);
            user.DisplayName = user.UserId.Value;
            if (setup != null)
                setup(user);
            userKey = Store.Insert(user);
            AddressBookMaster.SetPassword(Store, user, "pw");
            return fixture.Master.Login(LibraryFixture.BookName, user.UserId.Value, "pw", false);
        }

        private static Note NewNote(string parentKey, string text)
        {
            Note note = new Note(parentKey);
            note.Text.Value = text;
            return note;
        }

        #region Notes

        [Fact]
        public void Notes_AreListedAndCountedByTheirParent()
        {
            NoteAccess notes = fixture.Master.CreateNoteAccess(fixture.LoginString);
            string acme = NewCompany("Acme"), other = NewCompany("Other");
            Note first = NewNote(acme, "called");
            notes.Insert(first);
            notes.Insert(NewNote(acme, "met"));
            notes.Insert(NewNote(other, "elsewhere"));

            NoteList ofAcme = notes.ReadList(MxSearchString.MakeKEY(acme));
            Assert.Equal(new[] { "called", "met" }, ofAcme.Select(n => n.Text.Value));
            Assert.Equal(2, notes.ReadNoteCount(acme));
            Assert.Equal(AdminKey, first.Owner.Value);
            Assert.Equal(AdminKey, first.Creator.Value);
            Assert.True(first.RecordId.Value > 0);
            Assert.Single(notes.ReadList(MxSearchString.MakeAND(MxSearchString.MakeKEY(acme), MxSearchString.MakeLIKE("Text", "me%"))));
            Assert.Equal("called", notes.ReadList(MxSearchString.MakeKEY(first.Key)).Single().Text.Value);
            Assert.Single(notes.ReadList(MxSearchString.MakeKEY(acme), 1));
        }

        [Fact]
        public void Notes_NeedAnExistingParentAndText()
        {
            NoteAccess notes = fixture.Master.CreateNoteAccess(fixture.LoginString);
            Assert.Throws<MxException>(() => notes.Insert(NewNote(null, "orphan")));
            Assert.Throws<MxException>(() => notes.Insert(NewNote("1-999999", "nowhere")));
            Assert.Throws<MxException>(() => notes.Insert(NewNote(NewCompany("Blank"), " ")));
        }

        [Fact]
        public void NoteUpdate_KeepsWhatWasNotSentAndWhatTheLibraryOwns()
        {
            NoteAccess notes = fixture.Master.CreateNoteAccess(fixture.LoginString);
            Note note = NewNote(NewCompany("Keep"), "first");
            note.Category.Value = "Sales";
            notes.Insert(note);

            Note change = new Note();
            change.ResetKey(note.Key);
            change.Text.Value = "second";
            change.Creator.Value = "someone else";
            notes.Update(change);

            Assert.Equal("second", change.Text.Value);
            Assert.Equal("Sales", change.Category.Value);
            Assert.Equal(note.Creator.Value, change.Creator.Value);
            Assert.Equal(note.RecordId.Value, change.RecordId.Value);
        }

        [Fact]
        public void Notes_AreReadAndChangedAsRightsAndReadAccessAllow()
        {
            NoteAccess admin = fixture.Master.CreateNoteAccess(fixture.LoginString);
            string company = NewCompany("Private");
            Note open = NewNote(company, "for all");
            admin.Insert(open);
            Note mine = NewNote(company, "for me");
            mine.ReadAccess.Value = AdminKey;
            admin.Insert(mine);

            string annKey;
            NoteAccess ann = fixture.Master.CreateNoteAccess(NewUser(out annKey));
            Assert.Equal(new[] { "for all" }, ann.ReadList(MxSearchString.MakeKEY(company)).Select(n => n.Text.Value));
            Assert.Equal(1, ann.ReadNoteCount(company));
            Assert.Throws<MxException>(() => ann.Insert(NewNote(company, "mine")));
            Assert.Throws<MxException>(() => ann.Delete(open.Key));

            string bobKey;
            NoteAccess bob = fixture.Master.CreateNoteAccess(NewUser(out bobKey, u => { u.Rights.NoteInsert.Value = true; u.Rights.NoteDelete.Value = true; }));
            Note bobs = NewNote(company, "bob's");
            bob.Insert(bobs);
            bob.Delete(bobs.Key);
            Assert.Equal(2, admin.ReadNoteCount(company));
        }

        [Fact]
        public void DefaultNotes_AreKeptPerUserAndKind()
        {
            NoteAccess notes = fixture.Master.CreateNoteAccess(fixture.LoginString);
            string annKey;
            NoteAccess ann = fixture.Master.CreateNoteAccess(NewUser(out annKey));

            DefaultNote fresh = notes.ReadDefaultCSCaseNote(annKey);
            Assert.Null(fresh.Key);
            Assert.Equal(annKey, fresh.Owner.Value);

            fresh.Text.Value = "Case: ";
            notes.SetDefaultCSCaseNote(fresh, annKey);
            Assert.NotNull(fresh.Key);
            DefaultNote again = new DefaultNote();
            again.Category.Value = "Support";
            notes.SetDefaultCSCaseNote(again, annKey);
            Assert.Equal(fresh.Key, again.Key);
            Assert.Equal("Case: ", again.Text.Value);

            DefaultNote read = ann.ReadDefaultCSCaseNote("");
            Assert.Equal(fresh.Key, read.Key);
            Assert.Equal("Support", read.Category.Value);
            Assert.Null(ann.ReadDefaultOpportunityNote(annKey).Key);
            Assert.Throws<MxException>(() => ann.SetDefaultCampaignNote(new DefaultNote(), AdminKey));
            Assert.Throws<MxException>(() => notes.ReadDefaultAbEntryNote("1-424242"));

            // A note made from the default starts with its values; the caller's own win.
            string company = NewCompany("Templated");
            Note note = new Note(company, read);
            note.Text.Value = "Case: printer";
            notes.Insert(note);
            Assert.Equal("Support", note.Category.Value);
            Assert.NotEqual(read.Key, note.Key);
            Assert.Empty(notes.ReadList(MxSearchString.MakeKEY(read.Key)));
        }

        #endregion

        #region Tasks

        private static Task NewTask(string parentKey, string secondaryKey, string text, DateTime when)
        {
            Task task = new Task(parentKey, secondaryKey);
            task.Text.Value = text;
            task.DateTime.SetValue(when);
            return task;
        }

        [Fact]
        public void Tasks_BelongToTheirRecordsAndMoveBetweenUsers()
        {
            TaskAccess tasks = fixture.Master.CreateTaskAccess(fixture.LoginString);
            string company = NewCompany("Tasks Inc"), contact = NewCompany("Tasks Contact");
            Task task = NewTask(company, contact, "send offer", new DateTime(2031, 3, 4, 9, 0, 0));
            tasks.Insert(task);
            Assert.Equal(AdminKey, task.Owner.Value);
            Assert.True(task.IsModifiable);

            Assert.Single(tasks.ReadList(MxSearchString.MakeKEY(company)));
            Assert.Single(tasks.ReadList(MxSearchString.MakeKEY(contact)));
            Assert.Equal(1, tasks.ReadTaskCount(company));

            string annKey;
            string annLogin = NewUser(out annKey);
            Task reassign = new Task();
            reassign.ResetKey(task.Key);
            reassign.Priority.Value = "A";
            tasks.Reassign(reassign, annKey);
            Assert.Equal(annKey, reassign.Owner.Value);
            Assert.Equal("send offer", reassign.Text.Value);

            TaskList annsTasks = fixture.Master.CreateTaskAccess(annLogin).ReadList(MxSearchString.MakeEQ("Owner", annKey));
            Assert.Equal("A", annsTasks.Single().Priority.Value);
            Assert.Throws<MxException>(() => tasks.Reassign(reassign, company));
        }

        [Fact]
        public void Tasks_AreChangedOnlyByOwnerCreatorOrAdministrator()
        {
            TaskAccess admin = fixture.Master.CreateTaskAccess(fixture.LoginString);
            Task task = NewTask(NewCompany("Guarded"), null, "mine", new DateTime(2031, 3, 4, 9, 0, 0));
            admin.Insert(task);

            string annKey;
            TaskAccess ann = fixture.Master.CreateTaskAccess(NewUser(out annKey));
            Task read = ann.ReadList(MxSearchString.MakeKEY(task.Key)).Single();
            Assert.False(read.IsModifiable);
            read.Completed.Value = 1;
            Assert.Throws<MxException>(() => ann.Update(read));
            Assert.Throws<MxException>(() => ann.Delete(task.Key));

            Task own = NewTask(null, null, "ann's", new DateTime(2031, 3, 4, 10, 0, 0));
            ann.Insert(own);
            own.Completed.Value = 1;
            ann.Update(own);
            ann.Delete(own.Key);
            Assert.Throws<MxException>(() => ann.Insert(NewTask(null, null, "", DateTime.Now)));
        }

        [Fact]
        public void CarryForward_BringsUnfinishedTasksToToday()
        {
            string annKey;
            string login = NewUser(out annKey);
            TaskAccess tasks = fixture.Master.CreateTaskAccess(login);
            tasks.Insert(NewTask(null, null, "late", DateTime.Today.AddDays(-3).AddHours(9)));
            Task done = NewTask(null, null, "done", DateTime.Today.AddDays(-2).AddHours(9));
            done.Completed.Value = 1;
            tasks.Insert(done);
            tasks.Insert(NewTask(null, null, "today", DateTime.Today.AddHours(11)));
            string today = MxSearchString.MakeAND(MxSearchString.MakeEQ("Owner", annKey),
                MxSearchString.MakeRANGE("DateTime", DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd")));

            Assert.False(tasks.CarryForward);
            Assert.Equal(new[] { "today" }, tasks.ReadList(today).Select(t => t.Text.Value));
            tasks.SetCarryForwardFlag(true);
            Assert.Equal(new[] { "late", "today" }, tasks.ReadList(today).Select(t => t.Text.Value));

            TaskAccess later = fixture.Master.CreateTaskAccess(login);
            Assert.True(later.CarryForward);
            later.CarryForward = false;
            Assert.Single(later.ReadList(today));
        }

        #endregion

        #region Appointments

        private string Book(AppointmentAccess access, string when, int minutes, string subject, params string[] userKeys)
        {
            return access.QuickInsert(when, minutes, subject, new ArrayList(userKeys), null, null, null, null, null, null,
                false, false, "B", 0, 0, 0);
        }

        [Fact]
        public void GroupAppointments_GiveEachUserARecordOfTheSameOccurrence()
        {
            AppointmentAccess appts = fixture.Master.CreateAppointmentAccess(fixture.LoginString);
            string annKey;
            string annLogin = NewUser(out annKey);
            string annId = Store.Read<User>(annKey).UserId.Value;
            string company = NewCompany("Meeting Co");
            string key = appts.QuickInsert("2031-03-04 10:00:00", 90, "review", new ArrayList { AdminKey, annKey }, new ArrayList { company },
                null, null, null, null, "agenda", false, false, "A", 2, 15, 0);

            Appointment mine = appts.ReadListSpecial(key, "", "", "", "", false, 0).Single();
            Assert.Equal(LibraryFixture.AdminId, mine.OwnerId.Value);
            Assert.Equal("2031-03-04 11:30:00", mine.EndDateTime.Value);
            Assert.Equal("2031-03-04 09:45:00", mine.LeadDateTime.Value);
            Assert.Equal(1, mine.IsGroup.Value);
            Assert.Equal(new[] { AdminKey, annKey }, mine.Users.Select(u => u.Key));
            Assert.Equal(new object[] { company }, mine.AbEntryKeys.ToArray());
            Assert.Equal("agenda", appts.GetDescription(key));

            string annsKey = appts.TranslateKeyForUser(key, annId);
            Assert.NotEqual(key, annsKey);
            Assert.True(AppointmentAccess.IsTheSameAppointment(key, annsKey));
            Assert.Equal(new object[] { key, annsKey }, appts.GetAppointmentKeysAffected(key, true, false).ToArray());
            Assert.Equal(new object[] { key }, appts.GetAppointmentKeysAffected(key, false, false).ToArray());
            Assert.Equal(1, appts.ReadAppointmentCount(company));

            AppointmentAccess ann = fixture.Master.CreateAppointmentAccess(annLogin);
            Assert.Equal(annsKey, ann.ReadListSpecial("", annKey, "", "2031-03-04", "2031-03-04", false, 0).Single().Key);
            Assert.Equal(annsKey, ann.ReadListSpecial("", annKey, "", "2031-03-04 11:00:00", "2031-03-05", false, 0).Single().Key);
            Assert.Empty(ann.ReadListSpecial("", annKey, "", "2031-03-05", "2031-03-06", false, 0));
            Assert.Empty(ann.ReadListSpecial("", annKey, "", "2031-03-01", "2031-03-04 09:59:00", false, 0));
            Assert.Throws<MxException>(() => ann.MarkComplete(new ArrayList { key }));

            ann.Delete(annsKey, false, false);
            Appointment left = appts.ReadListSpecial(key, "", "", "", "", false, 0).Single();
            Assert.Equal(0, left.IsGroup.Value);
            Assert.Equal(new[] { AdminKey }, left.Users.Select(u => u.Key));
            Assert.False(AppointmentAccess.IsTheSameAppointment(key, company));
        }

        [Fact]
        public void RecurringSets_AreBookedChangedAndRemovedTogether()
        {
            AppointmentAccess appts = fixture.Master.CreateAppointmentAccess(fixture.LoginString);
            Appointment daily = new Appointment();
            daily.Text.Value = "stand-up";
            daily.DateTime.Value = "2031-03-07 09:00:00";
            daily.DurationMinutes.Value = 15;
            daily.IsRecurring.Value = 1;
            daily.RecurringFrequency.Value = 1;
            daily.RecurringOccurrences.Value = 3;
            daily.RecurringSkipWeekend.Value = 1;
            appts.Insert(daily);

            ArrayList set = appts.ReadLinkKeyListForRecurringSet(daily.Key, LibraryFixture.AdminId);
            Assert.Equal(3, set.Count);
            AppointmentList booked = appts.ReadListSpecial("", AdminKey, "", "2031-03-07", "2031-03-11", false, 0);
            Assert.Equal(new[] { "2031-03-07 09:00:00", "2031-03-10 09:00:00", "2031-03-11 09:00:00" },
                booked.Where(a => a.Text.Value == "stand-up").Select(a => a.DateTime.Value));
            Assert.False(AppointmentAccess.IsTheSameAppointment((string)set[0], (string)set[1]));

            appts.SetDescription((string)set[1], "daily", true);
            Assert.Equal("daily", appts.GetDescription((string)set[2]));

            Appointment later = booked.First(a => a.Key == (string)set[1]);
            later.DateTime.Value = "2031-03-10 09:30:00";
            later.Text.Value = "stand-up (late)";
            appts.Update(later, false, true);
            Assert.Equal(new[] { "2031-03-07 09:30:00", "2031-03-10 09:30:00", "2031-03-11 09:30:00" },
                appts.ReadListSpecial("", AdminKey, "", "2031-03-07", "2031-03-11", false, 0)
                    .Where(a => a.Text.Value == "stand-up (late)").Select(a => a.DateTime.Value));

            appts.Delete((string)set[0], false, true);
            Assert.Empty(appts.ReadListSpecial("", AdminKey, "", "2031-03-07", "2031-03-11", false, 0).Where(a => a.Text.Value.StartsWith("stand-up")));

            Appointment endless = new Appointment();
            endless.Text.Value = "never";
            endless.DateTime.Value = "2031-03-07 09:00:00";
            endless.IsRecurring.Value = 1;
            endless.RecurringFrequency.Value = 2;
            Assert.Throws<MxException>(() => appts.Insert(endless));
        }

        [Fact]
        public void Alarms_AreSnoozedTurnedOffAndEndWithCompletion()
        {
            AppointmentAccess appts = fixture.Master.CreateAppointmentAccess(fixture.LoginString);
            string withAlarm = appts.QuickInsert("2031-04-01 14:00:00", 30, "call", null, null, null, null, null, null, null,
                false, false, "", 0, 10, 0);
            string without = Book(appts, "2031-04-01 15:00:00", 30, "quiet");

            appts.SnoozeAlarms(new ArrayList { withAlarm }, new DateTime(2031, 4, 1, 13, 55, 0));
            Assert.Equal("2031-04-01 13:55:00", appts.ReadListSpecial(withAlarm, "", "", "", "", false, 0).Single().SnoozeEndDateTime.Value);
            Assert.Throws<MxException>(() => appts.SnoozeAlarms(new ArrayList { without }, new DateTime(2031, 4, 1, 14, 55, 0)));

            appts.TurnOffAlarm(new ArrayList { withAlarm });
            Appointment off = appts.ReadListSpecial(withAlarm, "", "", "", "", false, 0).Single();
            Assert.Equal(0, off.Alarm.Value);
            Assert.True(string.IsNullOrEmpty(off.SnoozeEndDateTime.Value));

            appts.MarkComplete(new ArrayList { without });
            Assert.Equal(new[] { withAlarm }, appts.ReadListSpecial("", AdminKey, "", "2031-04-01", "2031-04-01", true, 0).Select(a => a.Key));
            Assert.Throws<MxException>(() => Book(appts, "not a date", 30, "bad"));
            Assert.Throws<MxException>(() => Book(appts, "2031-04-01 15:00:00", -5, "bad"));
        }

        [Fact]
        public void Holidays_AreReadWithinTheRange()
        {
            foreach (string day in new[] { "2032-01-01", "2032-12-25" })
            {
                Option holiday = new Option();
                holiday.OptionListId = AppointmentAccess.HolidayOptionListId;
                holiday.FieldValue = day;
                holiday.DisplayValue = "holiday " + day;
                Store.Insert(holiday);
            }
            AppointmentAccess appts = fixture.Master.CreateAppointmentAccess(fixture.LoginString);
            Assert.Equal(new[] { "2032-01-01" }, appts.GetHolidays("2032-01-01", "2032-06-30").Select(h => h.FieldValue));
            Assert.Equal(2, appts.GetHolidays("2032-01-01", "").Count);
            Assert.Throws<MxException>(() => appts.GetHolidays("soon", ""));
        }

        #endregion

        #region Resources

        [Fact]
        public void ResourcesAndLocations_AreNamedOnceBookedAndLeftWhenRemoved()
        {
            ResourceAccess resources = fixture.Master.CreateResourceAccess(fixture.LoginString);
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 6);
            resources.InsertLocation("Room " + suffix);
            resources.InsertResource("Beamer " + suffix);
            Assert.Throws<MxException>(() => resources.InsertLocation("room " + suffix));
            resources.InsertResource("Room " + suffix);
            Resource room = resources.GetLocationList().Single(l => l.Name.Value == "Room " + suffix);
            Resource beamer = fixture.Master.CreateAppointmentAccess(fixture.LoginString).GetAllResources()
                .Where(m => m.DisplayName == "Beamer " + suffix).Select(m => resources.GetResource(m.Key)).Single();
            Assert.Throws<MxException>(() => resources.GetResource(room.Key));
            Assert.Throws<MxException>(() => resources.Insert(new Resource { Name = { Value = "typeless" } }));

            AppointmentAccess appts = fixture.Master.CreateAppointmentAccess(fixture.LoginString);
            string inRoom = appts.QuickInsert("2031-05-02 10:00:00", 60, "demo", null, null, room.Key, new ArrayList { beamer.Key }, null, null, null,
                false, false, "", 0, 0, 0);
            string outside = appts.QuickInsert("2031-05-02 12:00:00", 60, "lunch", null, null, "The Diner", null, null, null, null,
                false, false, "", 0, 0, 0);
            Appointment demo = appts.ReadListSpecial(inRoom, "", "", "", "", false, 0).Single();
            Assert.Equal(room.Key, demo.Locations.Single().Key);
            Assert.Equal(beamer.Key, demo.Resources.Single().Key);
            Assert.Equal("The Diner", appts.ReadListSpecial(outside, "", "", "", "", false, 0).Single().Locations.Single().DisplayName);
            Assert.Throws<MxException>(() => appts.QuickInsert("2031-05-02 10:00:00", 60, "x", null, null, null, new ArrayList { room.Key }, null, null, null,
                false, false, "", 0, 0, 0));

            string annKey;
            ResourceAccess ann = fixture.Master.CreateResourceAccess(NewUser(out annKey));
            Assert.Throws<MxException>(() => ann.InsertResource("Mine " + suffix));
            Assert.Throws<MxException>(() => ann.Delete(beamer));

            Resource renamed = new Resource();
            renamed.ResetKey(beamer.Key);
            renamed.Name.Value = "Projector " + suffix;
            resources.Update(renamed);
            Assert.Equal(ResourceType.Resources, renamed.Type);
            Assert.Equal("Projector " + suffix, appts.ReadListSpecial(inRoom, "", "", "", "", false, 0).Single().Resources.Single().DisplayName);
            resources.Delete(renamed);
            Assert.Empty(appts.ReadListSpecial(inRoom, "", "", "", "", false, 0).Single().Resources);
        }

        #endregion
    }
}
