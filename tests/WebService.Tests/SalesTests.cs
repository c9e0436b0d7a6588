using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

namespace WebService.Tests
{
    /// <summary>
    /// Opportunities, campaigns and teams through the running service (issue 6). The service has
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

        static string Result(XElement response) => (string)response.Elements().First(e => e.Name.LocalName.EndsWith("Result"));
        static XElement Field(string name, object value) => new XElement(Ns + name, new XElement(Ns + "Value", value));
        static string Value(XElement record, string field) => (string)record.Element(Ns + field).Element(Ns + "Value");

        string Login(out string book)
        {
            book = "Sales" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal("true", Result(soap.Call("AddressBookMasterCreateAddressBookDB", ("addressBookName", book), ("dbName", book.ToLowerInvariant()),
                ("dbServer", "(local)"), ("dbCollation", ""), ("dbUser", ""), ("password", ""))));
            Assert.Equal("true", Result(soap.Call("AddressBookMasterInitializeAddressBook", ("dsnName", ""), ("addrBookName", book),
                ("dbName", book.ToLowerInvariant()), ("dbServer", "(local)"), ("resetUser", "MASTER"), ("resetPwd", "secret"), ("isPartialReset", false))));
            XElement login = soap.Call("AddressBookMasterLogin", ("sAddressBookKey", book), ("sUserId", "MASTER"), ("sPassword", "secret"), ("bAdminAuthentication", false));
            Assert.Equal("true", Result(login));
            return (string)login.Element(Ns + "ReturnValue");
        }

        [Fact]
        public void An_opportunity_of_a_company_gets_a_stage_a_completion_reason_and_a_competitor()
        {
            string book, login = Login(out book);
            Library library = new Library(service, book);
            string company = library.Insert("AbEntry", library.New("Company", ("CompanyName", "Fjord Shipping")));
            string rival = library.Insert("AbEntry", library.New("Company", ("CompanyName", "Rival Lines")));
            string opportunity = library.Insert("Opportunity", library.New("Opportunity", ("ParentKey", company), ("Objective", "Ten ferries")));

            XElement stage = soap.Call("OpportunityAccessInsertOpportunityStage", ("sLoginString", login),
                ("pStage", new object[] { Field("Name", "Proposal"), Field("From", 40), Field("To", 60), Field("Order", 2) }));
            Assert.Equal("true", Result(stage));
            Assert.False(string.IsNullOrEmpty((string)stage.Element(Ns + "pStage").Element(Ns + "Key")));
            XElement reason = soap.Call("OpportunityAccessInsertOpportunityCompletionReason", ("sLoginString", login),
                ("pReason", new object[] { Field("Name", "Price"), Field("StatusId", 4) }));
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
            string book, login = Login(out book);
            XElement inserted = soap.Call("CampaignAccessInsert", ("sLoginString", login), ("pCampaign", new object[] { Field("Name", "Spring mailing") }));
            Assert.Equal("true", Result(inserted));
            string campaign = (string)inserted.Element(Ns + "pCampaign").Element(Ns + "Key");
            Assert.Equal("1", Value(inserted.Element(Ns + "pCampaign"), "CampaignId"));

            Library library = new Library(service, book);
            string company = library.Insert("AbEntry", library.New("Company", ("CompanyName", "Harbour Ltd")));
            library.Insert("CampaignAccount", library.New("CampaignAccount", ("ParentKey", campaign), ("ClientKey", company)));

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
            string book, login = Login(out book);
            Library library = new Library(service, book);
            string team = library.Insert("Team", library.New("SalesTeam", ("Name", "North")));
            string ann = library.StoreInsert(library.New("User", ("UserId", "ANN")));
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

        /// <summary>
        /// The service's data library, loaded from its bin folder and logged in to the address book
        /// as MASTER, for what no web method adds.
        /// </summary>
        sealed class Library
        {
            readonly Assembly data;
            readonly object master;
            readonly string login;

            public Library(ServiceFixture service, string book)
            {
                Environment.SetEnvironmentVariable("VALRARIA_DATA_FOLDER", service.DataFolder);
                string root = Path.GetDirectoryName(new Uri(typeof(SalesTests).Assembly.CodeBase).LocalPath);
                while (!File.Exists(Path.Combine(root, "run")))
                    root = Path.GetDirectoryName(root);
                data = Assembly.LoadFrom(Path.Combine(root, "WebService", "bin", "Valraria.Data.dll"));
                master = data.CreateInstance("Valraria.Data.AddressBookMaster");
                login = (string)Invoke(master, "Login", book, "MASTER", "secret", false);
            }

            /// <summary>A new library object; each value goes to the field's Value, or to a plain field.</summary>
            public object New(string type, params (string field, object value)[] values)
            {
                object obj = data.CreateInstance("Valraria.Data." + type);
                foreach (var (field, value) in values)
                {
                    FieldInfo info = obj.GetType().GetField(field);
                    object mxField = info.GetValue(obj);
                    if (info.FieldType == typeof(string))
                        info.SetValue(obj, value);
                    else
                        mxField.GetType().GetField("Value").SetValue(mxField, value);
                }
                return obj;
            }

            /// <summary>Inserts through the access of that name; returns the new key.</summary>
            public string Insert(string access, object obj)
            {
                Invoke(Invoke(master, "Create" + access + "Access", login), "Insert", obj);
                return (string)obj.GetType().GetField("Key").GetValue(obj);
            }

            /// <summary>Stores an object that no access adds (a user) straight in the address book.</summary>
            public string StoreInsert(object obj)
            {
                const BindingFlags inside = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                object session = data.GetType("Valraria.Data.AddressBookMaster").GetMethod("Session", inside).Invoke(null, new object[] { login });
                object store = session.GetType().GetField("Store", inside).GetValue(session);
                store.GetType().GetMethod("Insert", inside).Invoke(store, new object[] { obj, null });
                return (string)obj.GetType().GetField("Key").GetValue(obj);
            }

            static object Invoke(object target, string method, params object[] args) =>
                target.GetType().GetMethods().First(m => m.Name == method && m.GetParameters().Length == args.Length
                    && m.GetParameters().Select((p, i) => p.ParameterType.IsInstanceOfType(args[i]) || args[i] == null).All(ok => ok)).Invoke(target, args);
        }
    }
}
