using System.Linq;
using System.Xml.Linq;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    [Collection("service")]
    public class UserRightsTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        readonly ServiceFixture service;
        public UserRightsTests(ServiceFixture service) { this.service = service; }

        [Fact]
        public void A_users_rights_read_through_the_service_are_passed_back_to_it()
        {
            string login = service.NewAddressBookLogin("Rights", out string book, "ANNA");
            string anna = (string)service.Soap.Call("UserAccessGetLoggedInUserKey", ("sLoginString", service.Login(book, "ANNA"))).Element(Ns + "ReturnValue");
            XElement read = service.Soap.Call("UserAccessGetUserPrivilegeRights", ("sLoginString", login), ("userKey", anna));
            Assert.Equal("true", Result(read));

            XElement updated = service.Soap.Call("UserAccessUpdateUserRights", ("sLoginString", login), ("userKey", anna),
                ("rightList", read.Element(Ns + "ReturnValue").Elements().ToArray()));
            Assert.True("true" == Result(updated), (string)updated.Descendants(Ns + "Message").FirstOrDefault());
            Assert.Equal(read.Element(Ns + "ReturnValue").Elements().Count(), updated.Element(Ns + "rightList").Elements().Count());
        }
    }
}
