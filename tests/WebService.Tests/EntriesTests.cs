using System.Linq;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// Address book entries through the running service. The service has no web method
    /// that adds an entry (the portals add them through the data library), so the entries are
    /// added by the service's own data library, on the service's data folder.
    /// </summary>
    [Collection("service")]
    public class EntriesTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        readonly ServiceFixture service;
        readonly SoapClient soap;
        public EntriesTests(ServiceFixture service) { this.service = service; soap = service.Soap; }

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        /// <summary>
        /// Adds a company and a contact under it with the service's data library; returns their keys.
        /// </summary>
        static string[] AddCompanyWithContact(string login, string companyName, string lastName)
        {
            AbEntryAccess access = new AddressBookMaster().CreateAbEntryAccess(login);
            var company = new Company();
            company.CompanyName.Value = companyName;
            access.Insert(company);
            var contact = new Contact();
            contact.ParentKey.Value = company.Key;
            contact.LastName.Value = lastName;
            access.Insert(contact);
            return new[] { company.Key, contact.Key };
        }

        [Fact]
        public void A_company_and_its_contact_are_found_by_search_strings_changed_and_deleted()
        {
            string login = service.NewAddressBookLogin("Entries");
            string[] keys = AddCompanyWithContact(login, "Fjord Shipping", "Berg");

            XElement companies = soap.Call("AbEntryAccessReadCompanyOnlyList", ("sLoginString", login),
                ("sSearchString", "EQ(CompanyName,\"Fjord Shipping\")"), ("iMaxRecords", 10));
            Assert.Equal("true", Result(companies));
            Assert.Equal(keys[0], (string)companies.Element(Ns + "ReturnValue").Elements().Single().Element(Ns + "Key"));

            string contactSearch = (string)soap.Call("AbEntryAccessComposeSearchStringForContactList", ("sLoginString", login), ("parentKey", keys[0])).Element(Ns + "ReturnValue");
            XElement contact = soap.Call("AbEntryAccessReadContactOnlyList", ("sLoginString", login), ("sSearchString", contactSearch), ("iMaxRecords", 0))
                .Element(Ns + "ReturnValue").Elements().Single();
            Assert.Equal(keys[1], (string)contact.Element(Ns + "Key"));
            Assert.Equal("Fjord Shipping", (string)contact.Element(Ns + "CompanyName").Element(Ns + "Value"));

            // The company's address is added, and one of its fields changed.
            XElement inserted = soap.Call("AddressAccessInsert", ("sLoginString", login),
                ("pAddress", new object[] { Field("City", "Bergen"), Field("Country", "Norway") }), ("sParentKey", keys[0]));
            Assert.Equal("true", Result(inserted));
            string addressKey = (string)soap.Call("AbEntryAccessReadAddressList", ("sLoginString", login), ("sAbEntryKey", keys[0]))
                .Element(Ns + "ReturnValue").Elements().Single().Element(Ns + "Key");
            XElement updated = soap.Call("AddressAccessUpdate", ("sLoginString", login),
                ("pAddress", new object[] { new XElement(Ns + "Key", addressKey), Field("City", "Oslo") }));
            Assert.Equal("true", Result(updated));
            Assert.Equal("Norway", (string)updated.Element(Ns + "pAddress").Element(Ns + "Country").Element(Ns + "Value"));
            XElement address = soap.Call("AbEntryAccessReadAddressList", ("sLoginString", login), ("sAbEntryKey", keys[0])).Element(Ns + "ReturnValue").Elements().Single();
            Assert.Equal("Oslo", (string)address.Element(Ns + "City").Element(Ns + "Value"));

            Assert.Equal("true", Result(soap.Call("AbEntryAccessDelete", ("sLoginString", login), ("sKey", keys[0]))));
            Assert.Empty(soap.Call("AbEntryAccessReadContactOnlyList", ("sLoginString", login), ("sSearchString", contactSearch), ("iMaxRecords", 0))
                .Element(Ns + "ReturnValue").Elements());
            XElement again = soap.Call("AbEntryAccessDelete", ("sLoginString", login), ("sKey", keys[0]));
            Assert.Equal("false", Result(again));
            Assert.NotNull(again.Element(Ns + "errMsg").Element(Ns + "Message"));
        }

        [Fact]
        public void Startup_view_recent_entries_and_portal_password_are_kept_for_the_login()
        {
            string login = service.NewAddressBookLogin("Entries", out string book);
            string[] keys = AddCompanyWithContact(login, "Harbour Ltd", "Dahl");

            Assert.Equal("false", (string)soap.Call("AbEntryAccessDefaultStartupViewExists", ("sLoginString", login)).Element(Ns + "ReturnValue"));
            Assert.Equal("true", Result(soap.Call("AbEntryAccessSetDefaultStartupViewEmptyList", ("sLoginString", login))));
            Assert.Equal("EMPTYLIST", (string)soap.Call("AbEntryAccessReadDefaultStartupViewOption", ("sLoginString", login)).Element(Ns + "ReturnValue"));
            Assert.Equal("true", Result(soap.Call("AbEntryAccessAddToRecentEntryList", ("sLoginString", login), ("sKey", keys[1]))));
            Assert.Equal("false", Result(soap.Call("AbEntryAccessAddToRecentEntryList", ("sLoginString", login), ("sKey", "1-999999"))));

            Assert.Equal("true", Result(soap.Call("AbEntryAccessChangeExternalPassword", ("sLoginString", login), ("sAbEntryKey", keys[0]),
                ("sOldPassword", ""), ("sNewPassword", "harbour"))));
            Assert.Equal("false", Result(soap.Call("AbEntryAccessChangeExternalPassword", ("sLoginString", login), ("sAbEntryKey", keys[0]),
                ("sOldPassword", ""), ("sNewPassword", "other"))));

            XElement unknown = soap.Call("AbEntryAccessReadDefaultStartupView", ("sLoginString", "nobody@" + book.ToLowerInvariant()));
            Assert.Equal("false", Result(unknown));
        }
    }
}
