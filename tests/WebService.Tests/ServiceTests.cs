using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// Cases, knowledge-base articles and news items through the running service. The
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

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        [Fact]
        public void A_case_opened_for_a_contact_moves_to_an_assign_status_and_keeps_its_solution_note()
        {
            string login = service.NewAddressBookLogin("Service");
            XElement saved = soap.Call("CSCaseAccessSaveStatusAvbailability", ("sLoginString", login),
                ("CaseStatus", Field("Name", "In progress")), ("ForAssign", true), ("ForEscalate", true), ("ForResolve", false));
            Assert.Equal("true", Result(saved));
            string statusKey = (string)saved.Element(Ns + "CaseStatus").Element(Ns + "Key");
            XElement status = soap.Call("CSCaseAccessReadStatusOptionListForAssign", ("sLoginString", login))
                .Element(Ns + "ReturnValue").Elements().Single(o => (string)o.Element(Ns + "DisplayValue") == "In progress");
            Assert.Equal(statusKey, (string)status.Element(Ns + "Key"));
            Assert.Equal("In progress", (string)status.Element(Ns + "DisplayValue"));

            var master = new AddressBookMaster();
            AbEntryAccess entries = master.CreateAbEntryAccess(login);
            var company = new Company();
            company.CompanyName.Value = "Fjord Shipping";
            entries.Insert(company);
            var contact = new Contact();
            contact.ParentKey.Value = company.Key;
            contact.LastName.Value = "Berg";
            entries.Insert(contact);
            CSCaseAccess cases = master.CreateCSCaseAccess(login);
            var oCase = new CSCase();
            oCase.ContactKey.Value = contact.Key;
            cases.Insert(oCase, "Printer", "Hardware");
            oCase.Status.Value = int.Parse((string)status.Element(Ns + "FieldValue"));
            cases.Update(oCase);

            Assert.Equal("true", Result(soap.Call("CSCaseAccessSetSolutionNote", ("sLoginString", login), ("sCSCaseKey", oCase.Key), ("sSolutionNote", "New toner."))));
            Assert.Equal("New toner.", (string)soap.Call("CSCaseAccessGetSolutionNote", ("sLoginString", login), ("sCSCaseKey", oCase.Key)).Element(Ns + "ReturnValue"));
            XElement productAndCategory = soap.Call("CSCaseAccessReadProductAndCategory", ("sLoginString", login), ("sCSCaseKey", oCase.Key), ("sProduct", ""), ("sCategory", ""));
            Assert.Equal("Printer", (string)productAndCategory.Element(Ns + "sProduct"));
            CSCase read = cases.ReadList("KEY(\"" + oCase.Key + "\")").Single();
            Assert.Equal("In progress", read.StatusName.Value);
            Assert.Equal("Fjord Shipping", read.ParentName.Value);

            Assert.Equal("true", Result(soap.Call("CSCaseAccessDelete", ("sLoginString", login), ("sKey", oCase.Key))));
            XElement gone = soap.Call("CSCaseAccessGetSolutionNote", ("sLoginString", login), ("sCSCaseKey", oCase.Key));
            Assert.Equal("false", Result(gone));
            Assert.NotNull(gone.Element(Ns + "errMsg").Element(Ns + "Message"));
        }

        [Fact]
        public void An_article_is_added_found_by_a_search_string_and_downloaded()
        {
            string login = service.NewAddressBookLogin("Service");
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
            string login = service.NewAddressBookLogin("Service");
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
