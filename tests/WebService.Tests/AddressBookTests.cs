using System.Linq;
using System.Xml.Linq;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// The foundation's jobs through the running service: address books made, logged in to and
    /// listed; the licence check; a factory method.
    /// </summary>
    [Collection("service")]
    public class AddressBookTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        readonly ServiceFixture service;
        public AddressBookTests(ServiceFixture service) { this.service = service; }

        [Fact]
        public void A_new_address_book_is_created_initialized_logged_in_to_and_listed()
        {
            SoapClient soap = service.Soap;
            XElement created = soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", "Sales"), ("dbName", "sales"),
                ("dbServer", "(local)"), ("dbCollation", "NOCASE"), ("dbUser", "sa"), ("password", "x"));
            Assert.Equal("true", Result(created));
            Assert.Equal("Sales", (string)created.Element(Ns + "ReturnValue"));
            Assert.Equal("true", Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", "Sales"),
                ("dbName", "sales"), ("dbServer", "(local)"), ("resetUser", "MASTER"), ("resetPwd", "secret"), ("isPartialReset", false))));

            XElement login = soap.Call("AddressBookMasterLogin", ("sAddressBookKey", "Sales"), ("sUserId", "MASTER"),
                ("sPassword", "secret"), ("bAdminAuthentication", true));
            Assert.Equal("true", Result(login));
            Assert.False(string.IsNullOrEmpty((string)login.Element(Ns + "ReturnValue")));

            XElement wrong = soap.Call("AddressBookMasterLogin", ("sAddressBookKey", "Sales"), ("sUserId", "MASTER"),
                ("sPassword", "guess"), ("bAdminAuthentication", false));
            Assert.Equal("false", Result(wrong));
            Assert.False(string.IsNullOrEmpty((string)wrong.Element(Ns + "errMsg").Element(Ns + "Message")));

            XElement books = soap.Call("GlobalAccessReadAddressBookList");
            Assert.Contains("Sales", books.Descendants(Ns + "Name").Select(n => (string)n.Element(Ns + "Value")));
            Assert.Equal("Sales", (string)soap.Call("AddressBookMasterGetCurrentAddressBookName").Element(Ns + "ReturnValue"));
        }

        [Fact]
        public void The_licence_check_refuses()
        {
            XElement check = service.Soap.Call("GlobalAccessCheckValrariaEnabled");
            Assert.Equal("false", Result(check));
            Assert.Contains("licence", (string)check.Element(Ns + "errMsg").Element(Ns + "Message"));
        }

        [Fact]
        public void A_factory_method_gives_a_new_contact_with_its_fields()
        {
            XElement made = service.Soap.Call("CreateNewContact");
            Assert.Equal("true", Result(made));
            XElement contact = made.Element(Ns + "NewContact");
            Assert.Equal("LastName", (string)contact.Element(Ns + "LastName").Element(Ns + "FieldName"));
            Assert.Null(made.Element(Ns + "errMsg"));
        }
    }
}
