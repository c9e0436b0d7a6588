using System.Linq;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// Notes, tasks and appointments through the running service.
    /// </summary>
    [Collection("service")]
    public class ActivitiesTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        readonly ServiceFixture service;
        public ActivitiesTests(ServiceFixture service) { this.service = service; }

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        static XElement[] Strings(params string[] items) => items.Select(i => new XElement(Ns + "anyType",
            new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute(Xsi + "type", "xsd:string"), i)).ToArray();

        string UserKey(string login) => (string)service.Soap.Call("TaskAccessGetLoggedInUserKey", ("sLoginString", login)).Element(Ns + "ReturnValue");

        [Fact]
        public void A_note_is_added_to_a_company_and_listed_with_the_company_s_notes()
        {
            string login = service.NewAddressBookLogin("ActA", out string book, "ANN"), ann = service.Login(book, "ANN");
            var acme = new Company();
            acme.CompanyName.Value = "Acme";
            new AddressBookMaster().CreateAbEntryAccess(login).Insert(acme);   // the service has no web method that adds an entry
            string company = acme.Key;
            SoapClient soap = service.Soap;

            XElement inserted = soap.Call("NoteAccessInsert", ("sLoginString", login),
                ("pNote", new object[] { Field("Category", "Call"), Field("Text", "Asked for an offer") }), ("sParentKey", company));
            Assert.Equal("true", Result(inserted));
            string noteKey = (string)inserted.Element(Ns + "pNote").Element(Ns + "Key");
            Assert.Equal(UserKey(login), (string)inserted.Element(Ns + "pNote").Element(Ns + "Owner").Element(Ns + "Value"));

            XElement list = soap.Call("NoteAccessReadList", ("sLoginString", login), ("sSearchString", "KEY(\"" + company + "\")"), ("iMaxRecords", 0));
            Assert.Equal("true", Result(list));
            XElement note = list.Element(Ns + "ReturnValue").Elements(Ns + "Note").Single();
            Assert.Equal(noteKey, (string)note.Element(Ns + "Key"));
            Assert.Equal("Asked for an offer", (string)note.Element(Ns + "Text").Element(Ns + "Value"));
            Assert.Equal("1", (string)soap.Call("NoteAccessReadNoteCount", ("sLoginString", login), ("parentKey", company)).Element(Ns + "ReturnValue"));

            XElement orphan = soap.Call("NoteAccessInsert", ("sLoginString", login), ("pNote", Field("Text", "nowhere")), ("sParentKey", ""));
            Assert.Equal("false", Result(orphan));
        }

        [Fact]
        public void A_task_is_created_reassigned_to_another_user_and_listed_as_that_user_s()
        {
            string login = service.NewAddressBookLogin("ActA", out string book, "ANN"), ann = service.Login(book, "ANN");
            string annKey = UserKey(ann);
            SoapClient soap = service.Soap;

            XElement inserted = soap.Call("TaskAccessInsert", ("sLoginString", login),
                ("pTask", new object[] { Field("DateTime", "2031-03-04 09:00:00"), Field("Priority", "A"), Field("Text", "Send the offer") }),
                ("sParentKey", ""), ("sSecondaryKey", ""));
            Assert.Equal("true", Result(inserted));
            string taskKey = (string)inserted.Element(Ns + "pTask").Element(Ns + "Key");

            XElement reassigned = soap.Call("TaskAccessReassign", ("sLoginString", login), ("pTask", new XElement(Ns + "Key", taskKey)), ("sUserKey", annKey));
            Assert.Equal("true", Result(reassigned));
            Assert.Equal(annKey, (string)reassigned.Element(Ns + "pTask").Element(Ns + "Owner").Element(Ns + "Value"));

            XElement list = soap.Call("TaskAccessReadList", ("sLoginString", ann), ("sSearchString", "EQ(Owner,\"" + annKey + "\")"), ("iMaxRecords", 0));
            Assert.Equal("true", Result(list));
            XElement task = list.Element(Ns + "ReturnValue").Elements(Ns + "Task").Single();
            Assert.Equal(taskKey, (string)task.Element(Ns + "Key"));
            Assert.Equal("Send the offer", (string)task.Element(Ns + "Text").Element(Ns + "Value"));
            Assert.Equal("true", (string)task.Element(Ns + "IsModifiable"));
        }

        [Fact]
        public void An_appointment_is_booked_with_two_users_and_read_back_by_date_range()
        {
            string login = service.NewAddressBookLogin("ActA", out string book, "ANN"), ann = service.Login(book, "ANN");
            string masterKey = UserKey(login), annKey = UserKey(ann);
            SoapClient soap = service.Soap;

            XElement booked = soap.Call("AppointmentAccessQuickInsert", ("sLoginString", login), ("dateTime", "2031-03-04 10:00:00"),
                ("durationMinutes", 60), ("subject", "Review"), ("userKeyList", Strings(masterKey, annKey)), ("locationKeyOrString", "Room 1"),
                ("description", "Agenda"), ("isPrivate", false), ("isCompleted", false), ("priority", "A"), ("icon", 0),
                ("alarmLeadMinutes", 15), ("notificationLeadMinutes", 0));
            Assert.Equal("true", Result(booked));
            string key = (string)booked.Element(Ns + "ReturnValue");

            string annsKey = (string)soap.Call("AppointmentAccessTranslateKeyForUser", ("sLoginString", login), ("sKey", key), ("sUserId", "ANN"))
                .Element(Ns + "ReturnValue");
            Assert.NotEqual(key, annsKey);
            Assert.Equal(new[] { key, annsKey }, soap.Call("AppointmentAccessGetAppointmentKeysAffected", ("sLoginString", login), ("appointmentKey", key),
                ("bForAllGroup", true), ("bForAllRecurring", false)).Element(Ns + "ReturnValue").Elements().Select(e => (string)e));
            Assert.Equal("true", (string)soap.Call("AppointmentAccessIsTheSameAppointment", ("Key1", key), ("Key2", annsKey)).Element(Ns + "ReturnValue"));
            Assert.Equal("Agenda", (string)soap.Call("AppointmentAccessGetDescription", ("sLoginString", ann), ("appointmentKey", annsKey)).Element(Ns + "ReturnValue"));

            // The service reads no appointments by date; the library does, under the service's login string.
            AppointmentAccess appointments = new AddressBookMaster().CreateAppointmentAccess(ann);
            Assert.Equal(new[] { annsKey }, appointments.ReadListSpecial("", annKey, "", "2031-03-04", "2031-03-04", false, 0).Select(a => a.Key));
            Assert.Empty(appointments.ReadListSpecial("", annKey, "", "2031-03-05", "2031-03-06", false, 0));
        }
    }
}
