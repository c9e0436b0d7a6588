using System.Linq;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;
using static WebService.Tests.SoapClient;

namespace WebService.Tests
{
    /// <summary>
    /// Opportunities, campaigns and teams through the running service. The service has
    /// no web method that adds an entry, a user, an opportunity, a team or a campaign's account
    /// (the portals add them through the data library), so those are added by the service's own
    /// data library, on the service's data folder.
    /// </summary>
    [Collection("service")]
    public class SalesTests
    {
        static readonly XNamespace Ns = SoapClient.Ns;
        readonly ServiceFixture service;
        readonly SoapClient soap;
        public SalesTests(ServiceFixture service) { this.service = service; soap = service.Soap; }

        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));
        static string Value(XElement record, string field) => (string)record.Element(Ns + field).Element(Ns + "Value");

        static readonly AddressBookMaster Master = new AddressBookMaster();

        /// <summary>A company added with the data library; returns its key.</summary>
        static string AddCompany(string login, string name)
        {
            var company = new Company();
            company.CompanyName.Value = name;
            Master.CreateAbEntryAccess(login).Insert(company);
            return company.Key;
        }

        [Fact]
        public void An_opportunity_of_a_company_gets_a_stage_a_completion_reason_and_a_competitor()
        {
            string login = service.NewAddressBookLogin("Sales");
            string company = AddCompany(login, "Fjord Shipping"), rival = AddCompany(login, "Rival Lines");
            var tenFerries = new Opportunity { ParentKey = company };
            tenFerries.Objective.Value = "Ten ferries";
            Master.CreateOpportunityAccess(login).Insert(tenFerries);
            string opportunity = tenFerries.Key;

            XElement stage = soap.Call("OpportunityAccessInsertOpportunityStage", ("sLoginString", login),
                ("pStage", new object[] { Field("Name", "Proposal"), Field("From", 40), Field("To", 60), Field("Order", 2) }));
            Assert.Equal("true", Result(stage));
            Assert.False(string.IsNullOrEmpty((string)stage.Element(Ns + "pStage").Element(Ns + "Key")));
            XElement reason = soap.Call("OpportunityAccessInsertOpportunityCompletionReason", ("sLoginString", login),
                ("pReason", new object[] { Field("Name", "Price"), Field("StatusId", 11) }));
            Assert.Equal("true", Result(reason));
            XElement linked = soap.Call("OpportunityAccessAddCompetitorLink", ("sLoginString", login), ("pParentKey", opportunity),
                ("sCompetitorKey", rival), ("bReplace", false), ("sDescription", "cheaper"));
            Assert.Null(linked.Element(Ns + "errMsg"));

            string[] ids = opportunity.Split('-');
            XElement found = soap.Call("OpportunityAccessReadOpportunityKeyFromIds", ("sLoginString", login),
                ("dataMachineId", ids[0]), ("sequenceNumber", ids[1]));
            Assert.Equal(opportunity, (string)found.Element(Ns + "ReturnValue"));
            Assert.Equal("Proposal", Value(soap.Call("OpportunityAccessReadOpportunityStageList", ("sLoginString", login))
                .Element(Ns + "ReturnValue").Elements().Single(), "Name"));
            Assert.Equal("Price", (string)soap.Call("OpportunityAccessGetReasonListForStatus", ("sLoginString", login), ("status", 4))
                .Element(Ns + "ReturnValue").Elements().Single().Element(Ns + "DisplayValue"));
            Assert.Equal("true", Result(soap.Call("OpportunityAccessDeleteCompetitorLink", ("sLoginString", login), ("pParentKey", opportunity), ("sCompetitorKey", rival))));
            Assert.Equal("false", Result(soap.Call("OpportunityAccessDeleteCompetitorLink", ("sLoginString", login), ("pParentKey", opportunity), ("sCompetitorKey", rival))));
        }

        [Fact]
        public void A_campaign_is_created_and_gets_an_account()
        {
            string login = service.NewAddressBookLogin("Sales");
            XElement inserted = soap.Call("CampaignAccessInsert", ("sLoginString", login), ("pCampaign", new object[] { Field("Name", "Spring mailing") }));
            Assert.Equal("true", Result(inserted));
            string campaign = (string)inserted.Element(Ns + "pCampaign").Element(Ns + "Key");
            Assert.Equal("1", Value(inserted.Element(Ns + "pCampaign"), "CampaignId"));

            string company = AddCompany(login, "Harbour Ltd");
            Master.CreateCampaignAccountAccess(login).Insert(new CampaignAccount { ParentKey = campaign, ClientKey = company });

            XElement accounts = soap.Call("CampaignAccountAccessReadList", ("sLoginString", login),
                ("sSearchString", "EQ(ParentKey,\"" + campaign + "\")"), ("iMaxRecords", 0));
            Assert.Equal("true", Result(accounts));
            Assert.Equal("Harbour Ltd", Value(accounts.Element(Ns + "ReturnValue").Elements().Single(), "ClientName"));
            XElement campaigns = soap.Call("CampaignAccessReadList", ("sLoginString", login), ("sSearchString", "EQ(Name,\"Spring mailing\")"), ("iMaxRecords", 0));
            Assert.Equal(campaign, (string)campaigns.Element(Ns + "ReturnValue").Elements().Single().Element(Ns + "Key"));
        }

        [Fact]
        public void A_team_gets_two_members_and_a_leader()
        {
            string login = service.NewAddressBookLogin("Sales");
            var north = new SalesTeam();
            north.Name.Value = "North";
            Master.CreateTeamAccess(login).Insert(north);
            string team = north.Key;
            var user = new User();
            user.UserId.Value = "ANN";
            string ann = AddressBookMaster.Session(login).Store.Insert(user);   // no access adds a user: straight in the address book
            string master = (string)soap.Call("OpportunityAccessGetLoggedInUserKey", ("sLoginString", login)).Element(Ns + "ReturnValue");

            XElement leader = soap.Call("TeamAccessAddTeamMember", ("sLoginString", login), ("teamKey", team), ("userKey", master),
                ("userName", "Master"), ("role", "Leader"), ("right", "Edit"));
            Assert.Equal("true", Result(leader));
            Assert.Equal("true", Result(soap.Call("TeamAccessAddTeamMember", ("sLoginString", login), ("teamKey", team), ("userKey", ann),
                ("userName", "Ann"), ("role", "Member"), ("right", "Audit"))));

            XElement[] members = soap.Call("TeamAccessGetTeamMemberList", ("sLoginString", login), ("teamKey", team))
                .Element(Ns + "ReturnValue").Elements().ToArray();
            Assert.Equal(new[] { "Master", "Ann" }, members.Select(m => (string)m.Element(Ns + "UserName")));
            Assert.Equal(new[] { "Leader", "Member" }, members.Select(m => (string)m.Element(Ns + "MemberRole")));
            Assert.Equal("true", (string)soap.Call("TeamAccessIsMemberOf", ("sLoginString", login), ("teamKey", team), ("userKey", ann)).Element(Ns + "ReturnValue"));
            Assert.Equal(2, soap.Call("OpportunityAccessReadUserList", ("sLoginString", login), ("sSalesTeamKey", team)).Element(Ns + "ReturnValue").Elements().Count());
            Assert.Equal("North", (string)soap.Call("OpportunityAccessReadSalesTeamList", ("sLoginString", login))
                .Element(Ns + "ReturnValue").Elements().Single().Element(Ns + "DisplayValue"));
        }
    }
}
