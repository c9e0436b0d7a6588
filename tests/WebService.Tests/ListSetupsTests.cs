using System.Linq;
using System.Xml.Linq;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// Favourite lists and column setups through the service: an entry kept in a favourite list, a column setup saved and
    /// read back.
    /// </summary>
    [Collection("service")]
    public class ListSetupsTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";
        readonly ServiceFixture service;
        public ListSetupsTests(ServiceFixture service) { this.service = service; }

        static XElement Text(string name, string value) => new XElement(Ns + name, new XElement(Ns + "Value", value));

        /// <summary>An ArrayList of keys as SOAP carries it: untyped elements that name their type.</summary>
        static XElement[] Keys(params string[] keys) => keys.Select(k => new XElement(Ns + "anyType",
            new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XAttribute(XNamespace.Xmlns + "xsd", Xsd), new XAttribute(Xsi + "type", "xsd:string"), k)).ToArray();

        [Fact]
        public void An_entry_added_to_a_favourite_list_is_read_back()
        {
            string login = service.NewAddressBookLogin("EntB");
            SoapClient soap = service.Soap;
            XElement campaign = soap.Call("CampaignAccessInsert", ("sLoginString", login), ("pCampaign", Text("Name", "Spring mailing")));
            Assert.Equal("true", Result(campaign));
            string entry = (string)campaign.Element(Ns + "pCampaign").Element(Ns + "Key");

            XElement inserted = soap.Call("FavoriteListAccessInsert", ("sLoginString", login), ("pFavoriteList", Text("Name", "Hot prospects")), ("sKeyToSpecifyType", ""));
            Assert.Equal("true", Result(inserted));
            string list = (string)inserted.Element(Ns + "pFavoriteList").Element(Ns + "Key");

            Assert.Equal("true", Result(soap.Call("FavoriteListAccessAddEntriesToFavoriteList", ("sLoginString", login),
                ("sFavoriteListKey", list), ("pListOfEntryKeys", Keys(entry)))));

            XElement members = soap.Call("FavoriteListAccessReadListOfDbIdSeqNo", ("sLoginString", login), ("pKeyList", Keys(list)));
            Assert.Equal("true", Result(members));
            Assert.Equal(new[] { entry }, members.Element(Ns + "ReturnValue").Elements().Select(e => (string)e));
            Assert.Equal("1", (string)soap.Call("FavoriteListAccessGetNumberOfVisibleCampaigns", ("sLoginString", login),
                ("sFavoriteListKey", list), ("ReturnValue", 0)).Element(Ns + "ReturnValue"));

            XElement lists = soap.Call("FavoriteListAccessReadList", ("sLoginString", login), ("sSearchString", ""), ("iMaxRecords", 0));
            Assert.Contains("Hot prospects", lists.Element(Ns + "ReturnValue").Elements().Select(l => (string)l.Element(Ns + "DisplayName")));
        }

        [Fact]
        public void A_column_setup_is_saved_and_read_back()
        {
            string login = service.NewAddressBookLogin("EntB");
            SoapClient soap = service.Soap;
            XElement inserted = soap.Call("ColumnSetupAccessInsert", ("sLoginString", login),
                ("pColumnSetup", new[] { Text("Name", "Phone view"), Text("ObjectType", "1") }));
            Assert.Equal("true", Result(inserted));
            string key = (string)inserted.Element(Ns + "pColumnSetup").Element(Ns + "Key");

            XElement update = soap.Call("ColumnSetupAccessUpdate", ("sLoginString", login),
                ("pColumnSetup", new object[] { Text("Name", "Phone and e-mail view"), new XElement(Ns + "Key", key) }));
            Assert.Equal("true", Result(update));

            XElement setups = soap.Call("ColumnSetupAccessReadAbEntryColumnSetupList", ("sLoginString", login));
            XElement setup = setups.Element(Ns + "ReturnValue").Elements().Single(s => (string)s.Element(Ns + "Key") == key);
            Assert.Equal("Phone and e-mail view", (string)setup.Element(Ns + "Name").Element(Ns + "Value"));
            Assert.Equal("1", (string)setup.Element(Ns + "ObjectType").Element(Ns + "Value"));
            Assert.Empty(soap.Call("ColumnSetupAccessReadOpportunityColumnSetupList", ("sLoginString", login)).Element(Ns + "ReturnValue").Elements());

            XElement columns = soap.Call("ColumnSetupAccessReadColumnList", ("sLoginString", login), ("sColumnSetupKey", key), ("bStripProblemColumns", true));
            Assert.Equal("true", Result(columns));
        }
    }
}
