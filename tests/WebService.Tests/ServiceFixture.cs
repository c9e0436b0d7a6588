using System;
using System.Linq;
using System.Xml.Linq;
using Valraria.Tests;
using Xunit;

namespace WebService.Tests
{
    /// <summary>The program as ./run starts it, on a free PORT and a fresh data folder; stopped by ./run stop. The data
    /// library, called in this process for what the service has no web method for, works on the same folder.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        readonly ServerFixture server = new ServerFixture("valraria-test-", "WebService", false);
        public string DataFolder => server.DataFolder;
        public string ServiceUrl => server.BaseUrl + "WebService/ValrariaWebServiceData.asmx";
        public SoapClient Soap => new SoapClient(ServiceUrl);

        public ServiceFixture()
        {
            server.Start("WebService/ValrariaWebServiceData.asmx?WSDL");
        }

        /// <summary>A new address book (prefix and 8 hex digits; its database the name in lower case) made and initialized
        /// with MASTER, and with each user given by a partial reset, all with password "secret"; returns MASTER's login string.</summary>
        public string NewAddressBookLogin(string prefix, out string book, params string[] users)
        {
            book = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
            SoapClient soap = Soap;
            Assert.Equal("true", SoapClient.Result(soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", book),
                ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("dbCollation", ""), ("dbUser", ""), ("password", ""))));
            foreach (string user in new[] { "MASTER" }.Concat(users))
                Assert.Equal("true", SoapClient.Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", book),
                    ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("resetUser", user), ("resetPwd", "secret"), ("isPartialReset", user != "MASTER"))));
            return Login(book, "MASTER");
        }

        public string NewAddressBookLogin(string prefix) => NewAddressBookLogin(prefix, out _);

        /// <summary>The login string of a user (password "secret") of the address book, logged in over SOAP.</summary>
        public string Login(string book, string userId)
        {
            XElement login = Soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", userId), ("sPassword", "secret"),
                ("bAdminAuthentication", false));
            Assert.Equal("true", SoapClient.Result(login));
            return (string)login.Element(SoapClient.Ns + "ReturnValue");
        }

        public void Dispose() => server.Dispose();
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }
}
