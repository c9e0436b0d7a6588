using System;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// Users, groups and rights through the running service: a group's members, a user's
    /// effective rights after a privilege is given, a user's time zone.
    /// </summary>
    [Collection("service")]
    public class UsersTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        readonly ServiceFixture service;
        public UsersTests(ServiceFixture service) { this.service = service; }

        /// <summary>A new address book whose administrator MASTER is logged in, with a user for each id given
        /// (InitializeAddressBook with a partial reset adds one); gives the login string and the users' keys.</summary>
        (string login, string[] users) NewBook(params string[] userIds)
        {
            string login = service.NewAddressBookLogin("Users", out string book, userIds);
            return (login, userIds.Select(id => (string)service.Soap.Call("UserAccessGetLoggedInUserKey", ("sLoginString", service.Login(book, id)))
                .Element(Ns + "ReturnValue")).ToArray());
        }

        [Fact]
        public void A_group_with_two_users_lists_them_as_its_members()
        {
            SoapClient soap = service.Soap;
            var (login, users) = NewBook("ANNA", "BORIS");
            XElement inserted = soap.Call("GroupAccessInsert", ("sLoginString", login),
                ("group", new XElement(Ns + "Name", new XElement(Ns + "Value", "Sales team"))));
            Assert.Equal("true", Result(inserted));
            string groupKey = (string)inserted.Element(Ns + "group").Element(Ns + "Key");
            foreach (string user in users)
                Assert.Equal("true", Result(soap.Call("GroupAccessAddGroupMember", ("sLoginString", login), ("groupKey", groupKey), ("userKey", user))));

            XElement members = soap.Call("GroupAccessGetGroupMemberList", ("sLoginString", login), ("groupKey", groupKey));
            Assert.Equal("true", Result(members));
            Assert.Equal(users, members.Descendants(Ns + "GroupMember").Select(m => (string)m.Element(Ns + "User")));
            Assert.Equal(new[] { "ANNA", "BORIS" }, members.Descendants(Ns + "GroupMember").Select(m => (string)m.Element(Ns + "UserName")));
            Assert.All(members.Descendants(Ns + "GroupMember"), m => Assert.Equal(groupKey, (string)m.Element(Ns + "Group")));
        }

        [Fact]
        public void A_privilege_given_to_a_user_shows_in_its_effective_rights()
        {
            SoapClient soap = service.Soap;
            var (login, users) = NewBook("ANNA");
            Func<string> export = () => (string)soap.Call("UserAccessGetUserRights", ("sLoginString", login), ("userKey", users[0]))
                .Descendants(Ns + "RightCode").Single(c => (string)c == "AllowExport").Parent.Element(Ns + "Access");
            Assert.Equal("Deny", export());

            XElement given = soap.Call("RightAccessInsert", ("sLoginString", login), ("ownerKey", users[0]),
                ("right", new object[] { new XAttribute(Xsi + "type", "SecurityPrivilege"),
                    new XElement(Ns + "Access", "Grant"), new XElement(Ns + "RightCode", "AllowExport") }));
            Assert.Equal("true", Result(given));
            Assert.False(string.IsNullOrEmpty((string)given.Element(Ns + "right").Element(Ns + "Key")));

            Assert.Equal("Grant", export());
        }

        [Fact]
        public void A_users_time_zone_is_changed_and_read_back()
        {
            SoapClient soap = service.Soap;
            var (login, users) = NewBook("ANNA");
            Assert.Equal("true", Result(soap.Call("UserAccessUpdateUtcOffset", ("sLoginString", login), ("userKey", users[0]),
                ("timeZone", "(GMT-05:00) Eastern Time"), ("utcOffset", -5.0), ("alwaysUseSDT", true))));

            Assert.Equal("(GMT-05:00) Eastern Time", (string)soap.Call("UserAccessReadUtcTimeZone", ("sLoginString", login), ("userKey", users[0])).Element(Ns + "ReturnValue"));
            Assert.Equal(-5.0, (double)soap.Call("UserAccessReadUtcOffset", ("sLoginString", login), ("userKey", users[0])).Element(Ns + "ReturnValue"));
            Assert.True((bool)soap.Call("UserAccessReadAlwaysUseDST", ("sLoginString", login), ("userKey", users[0])).Element(Ns + "ReturnValue"));
        }
    }
}
