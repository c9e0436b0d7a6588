using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace WebService.Tests
{
    /// <summary>
    /// Cases, knowledge-base articles and news items through the running service (issue 7). The
    /// service has no web method that adds or changes a case (the portals do that through the data
    /// library), so the contact and its case are added, and the case moved, by the service's own
    /// data library, on the service's data folder.
    /// </summary>
    [Collection("service")]
    public class ServiceTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        readonly ServiceFixture service;
        readonly SoapClient soap;
        public ServiceTests(ServiceFixture service) { this.service = service; soap = service.Soap; }

        static string Result(XElement response) => (string)response.Elements().First(e => e.Name.LocalName.EndsWith("Result"));
        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        string Login(out string book)
        {
            book = "Service" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("true", Result(soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", book), ("dbName", book.ToLowerInvariant()),
                ("dbServer", "(local)"), ("dbCollation", ""), ("dbUser", ""), ("password", ""))));
            Assert.Equal("true", Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", book),
                ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("resetUser", "MASTER"), ("resetPwd", "secret"), ("isPartialReset", false))));
            XElement login = soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", "MASTER"), ("sPassword", "secret"), ("bAdminAuthentication", false));
            Assert.Equal("true", Result(login));
            return (string)login.Element(Ns + "ReturnValue");
        }

        /// <summary>The service's data library, logged in to the address book as MASTER.</summary>
        (Assembly data, object master, string login) Library(string book)
        {
            Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", service.DataFolder);
            string root = Path.GetDirectoryName(new Uri(typeof(ServiceTests).Assembly.CodeBase).LocalPath);
            while (!File.Exists(Path.Combine(root, "run")))
                root = Path.GetDirectoryName(root);
            Assembly data = Assembly.LoadFrom(Path.Combine(root, "WebService", "bin", "Valraria.Data.dll"));
            object master = data.CreateInstance("Valraria.Data.AddressBookMaster");
            return (data, master, (string)Invoke(master, "Login", book, "MASTER", "secret", false));
        }

        static object Invoke(object target, string method, params object[] args) =>
            target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        static object MxField(object obj, string field) => obj.GetType().GetField(field).GetValue(obj);
        static void SetValue(object obj, string field, object value) => MxField(obj, field).GetType().GetField("Value").SetValue(MxField(obj, field), value);
        static object GetValue(object obj, string field) => MxField(obj, field).GetType().GetField("Value").GetValue(MxField(obj, field));
        static string KeyOf(object obj) => (string)obj.GetType().GetField("Key").GetValue(obj);

        [Fact]
        public void A_case_opened_for_a_contact_moves_to_an_assign_status_and_keeps_its_solution_note()
        {
            string book, login = Login(out book);
            XElement saved = soap.Call("CSCaseAccessSaveStatusAvbailability", ("sLoginString", login),
                ("CaseStatus", Field("Name", "In progress")), ("ForAssign", true), ("ForEscalate", true), ("ForResolve", false));
            Assert.Equal("true", Result(saved));
            string statusKey = (string)saved.Element(Ns + "CaseStatus").Element(Ns + "Key");
            XElement status = soap.Call("CSCaseAccessReadStatusOptionListForAssign", ("sLoginString", login))
                .Element(Ns + "ReturnValue").Elements().Single();
            Assert.Equal(statusKey, (string)status.Element(Ns + "Key"));
            Assert.Equal("In progress", (string)status.Element(Ns + "DisplayValue"));

            var (data, master, libraryLogin) = Library(book);
            object entries = Invoke(master, "CreateAbEntryAccess", libraryLogin);
            object company = data.CreateInstance("Valraria.Data.Company");
            SetValue(company, "CompanyName", "Fjord Shipping");
            Invoke(entries, "Insert", company);
            object contact = data.CreateInstance("Valraria.Data.Contact");
            SetValue(contact, "ParentKey", KeyOf(company));
            SetValue(contact, "LastName", "Berg");
            Invoke(entries, "Insert", contact);
            object cases = Invoke(master, "CreateCSCaseAccess", libraryLogin);
            object oCase = data.CreateInstance("Valraria.Data.CSCase");
            SetValue(oCase, "ContactKey", KeyOf(contact));
            Invoke(cases, "Insert", oCase, "Printer", "Hardware");
            SetValue(oCase, "Status", int.Parse((string)status.Element(Ns + "FieldValue")));
            Invoke(cases, "Update", oCase);

            Assert.Equal("true", Result(soap.Call("CSCaseAccessSetSolutionNote", ("sLoginString", login), ("sCSCaseKey", KeyOf(oCase)), ("sSolutionNote", "New toner."))));
            Assert.Equal("New toner.", (string)soap.Call("CSCaseAccessGetSolutionNote", ("sLoginString", login), ("sCSCaseKey", KeyOf(oCase))).Element(Ns + "ReturnValue"));
            XElement productAndCategory = soap.Call("CSCaseAccessReadProductAndCategory", ("sLoginString", login), ("sCSCaseKey", KeyOf(oCase)), ("sProduct", ""), ("sCategory", ""));
            Assert.Equal("Printer", (string)productAndCategory.Element(Ns + "sProduct"));
            object read = ((System.Collections.IEnumerable)Invoke(cases, "ReadList", "KEY(\"" + KeyOf(oCase) + "\")")).Cast<object>().Single();
            Assert.Equal("In progress", GetValue(read, "StatusName"));
            Assert.Equal("Fjord Shipping", GetValue(read, "ParentName"));

            Assert.Equal("true", Result(soap.Call("CSCaseAccessDelete", ("sLoginString", login), ("sKey", KeyOf(oCase)))));
            XElement gone = soap.Call("CSCaseAccessGetSolutionNote", ("sLoginString", login), ("sCSCaseKey", KeyOf(oCase)));
            Assert.Equal("false", Result(gone));
            Assert.NotNull(gone.Element(Ns + "errMsg").Element(Ns + "Message"));
        }

        [Fact]
        public void An_article_is_added_found_by_a_search_string_and_downloaded()
        {
            string login = Login(out _);
            XElement inserted = soap.Call("ArticleAccessInsert", ("sLoginString", login),
                ("pArticle", new object[] { Field("Name", "Cleaning the drum"), Field("KeyWords", "printer drum") }),
                ("sFilename", "drum.pdf"), ("pArray", Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-drum"))));
            Assert.Equal("true", Result(inserted));
            string key = (string)inserted.Element(Ns + "pArticle").Element(Ns + "Key");

            XElement found = soap.Call("ArticleAccessReadList", ("sLoginString", login), ("sSearchString", "LIKE(KeyWords,\"%drum%\")"), ("iMaxRecords", 0));
            XElement article = found.Element(Ns + "ReturnValue").Elements().Single();
            Assert.Equal(key, (string)article.Element(Ns + "Key"));
            Assert.Equal(".pdf", (string)article.Element(Ns + "Extension").Element(Ns + "Value"));

            string path = (string)soap.Call("ArticleAccessDownload", ("sLoginString", login), ("sKey", key), ("sPath", service.DataFolder)).Element(Ns + "ReturnValue");
            Assert.Equal("%PDF-drum", File.ReadAllText(path));
        }

        [Fact]
        public void News_items_are_added_and_the_current_ones_listed()
        {
            string login = Login(out _);
            string context = "ctx" + Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (var (headline, importance, days) in new[] { ("Old news", 2, -3), ("Fresh news", 4, -1), ("Hidden news", 0, -1), ("Coming soon", 3, 10) })
            {
                XElement item = soap.Call("NewsItemAccessInsert", ("sLoginString", login), ("pNewsItem", new object[] {
                    Field("Headline", headline), Field("UserContext", context), Field("Importance", importance),
                    Field("ReleaseDate", DateTime.Now.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss")) }));
                Assert.Equal("true", Result(item));
            }
            string current = "AND(EQ(UserContext,\"" + context + "\"),NEQ(Importance,\"0\"),RANGE(ReleaseDate,\"\",\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"))";
            XElement list = soap.Call("NewsItemAccessReadList", ("sLoginString", login), ("sSearchString", current), ("iMaxRecords", 0));
            Assert.Equal(new[] { "Fresh news", "Old news" },
                list.Element(Ns + "ReturnValue").Elements().Select(i => (string)i.Element(Ns + "Headline").Element(Ns + "Value")).ToArray());
        }
    }
}
