using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace WebService.Tests
{
    /// <summary>
    /// Notes, tasks and appointments through the running service.
    /// </summary>
    [Collection("service")]
    public class ActivitiesATests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        readonly ServiceFixture service;
        public ActivitiesATests(ServiceFixture service) { this.service = service; }

        static string Result(XElement response) => (string)response.Elements().First(e => e.Name.LocalName.EndsWith("Result"));

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        static XElement[] Strings(params string[] items) => items.Select(i => new XElement(Ns + "anyType",
            new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"), new XAttribute(Xsi + "type", "xsd:string"), i)).ToArray();

        /// <summary>A new address book with MASTER and, made by a partial reset (the service's only way to a second user), ANN.
        /// Returns MASTER's login string; ann gets ANN's.</summary>
        string Login(out string book, out string ann)
        {
            book = "ActA" + Guid.NewGuid().ToString("N").Substring(0, 8);
            SoapClient soap = service.Soap;
            Assert.Equal("true", Result(soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", book), ("dbName", book.ToLowerInvariant()),
                ("dbServer", "(local)"), ("dbCollation", ""), ("dbUser", ""), ("password", ""))));
            foreach (string user in new[] { "MASTER", "ANN" })
                Assert.Equal("true", Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", book),
                    ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("resetUser", user), ("resetPwd", "secret"), ("isPartialReset", user != "MASTER"))));
            ann = (string)soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", "ANN"), ("sPassword", "secret"),
                ("bAdminAuthentication", false)).Element(Ns + "ReturnValue");
            return (string)soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", "MASTER"), ("sPassword", "secret"),
                ("bAdminAuthentication", false)).Element(Ns + "ReturnValue");
        }

        string UserKey(string login) => (string)service.Soap.Call("TaskAccessGetLoggedInUserKey", ("sLoginString", login)).Element(Ns + "ReturnValue");

        [Fact]
        public void A_note_is_added_to_a_company_and_listed_with_the_company_s_notes()
        {
            string book, ann;
            string login = Login(out book, out ann);
            string company = Library.InsertCompany(service.DataFolder, book.ToLowerInvariant(), "Acme");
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
            string book, ann;
            string login = Login(out book, out ann);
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
            string book, ann;
            string login = Login(out book, out ann);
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
            Assert.Equal(new[] { annsKey }, Library.AppointmentKeys(service.DataFolder, ann, annKey, "2031-03-04", "2031-03-04"));
            Assert.Empty(Library.AppointmentKeys(service.DataFolder, ann, annKey, "2031-03-05", "2031-03-06"));
        }

        /// <summary>
        /// The data library of the running service, called in this process on the service's data folder for what the
        /// service offers no web method for.
        /// </summary>
        static class Library
        {
            static Assembly data;

            static Assembly Data(string dataFolder)
            {
                Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", dataFolder);
                if (data == null)
                {
                    string dir = Path.GetDirectoryName(new Uri(typeof(Library).Assembly.CodeBase).LocalPath);
                    while (dir != null && !File.Exists(Path.Combine(dir, "WebService", "bin", "Valraria.Data.dll")))
                        dir = Path.GetDirectoryName(dir);
                    Assert.NotNull(dir);
                    data = Assembly.LoadFrom(Path.Combine(dir, "WebService", "bin", "Valraria.Data.dll"));
                }
                return data;
            }

            /// <summary>A company stored in the address book's database; returns its key.</summary>
            public static string InsertCompany(string dataFolder, string dbName, string name)
            {
                Assembly asm = Data(dataFolder);
                Type storeType = asm.GetType("Valraria.Data.MxStore", true);
                object store = storeType.GetMethod("ForDatabase", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { dbName });
                object company = Activator.CreateInstance(asm.GetType("Valraria.Data.Company", true));
                foreach (string field in new[] { "CompanyName", "FullName" })
                {
                    object text = company.GetType().GetField(field).GetValue(company);
                    text.GetType().GetField("Value").SetValue(text, name);
                }
                return (string)storeType.GetMethod("Insert", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(store, new object[] { company, null });
            }

            /// <summary>The keys of a user's appointments between two dates, read with a login string of the service.</summary>
            public static string[] AppointmentKeys(string dataFolder, string login, string userKey, string from, string to)
            {
                Assembly asm = Data(dataFolder);
                object master = Activator.CreateInstance(asm.GetType("Valraria.Data.AddressBookMaster", true));
                object access = master.GetType().GetMethod("CreateAppointmentAccess").Invoke(master, new object[] { login });
                MethodInfo read = access.GetType().GetMethods().Single(m => m.Name == "ReadListSpecial" && m.GetParameters().Length == 7);
                var list = (System.Collections.IEnumerable)read.Invoke(access, new object[] { "", userKey, "", from, to, false, 0 });
                return list.Cast<object>().Select(a => (string)a.GetType().GetField("Key").GetValue(a)).ToArray();
            }
        }
    }
}
