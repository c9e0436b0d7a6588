using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// The rules of the sales accesses: opportunities with their reasons, competitors, stages and
    /// strategies; campaign accounts; territories and their alignment; teams and their members.
    /// </summary>
    [Collection("library")]
    public class SalesAccessTests
    {
        private readonly LibraryFixture fixture;
        private readonly MxStore store;

        public SalesAccessTests(LibraryFixture fixture)
        {
            this.fixture = fixture;
            store = AddressBookMaster.Session(fixture.LoginString).Store;
        }

        private static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private Company NewCompany(string name)
        {
            Company company = new Company();
            company.CompanyName.Value = Unique(name);
            store.Insert(company);
            return company;
        }

        private User NewUser(string id, string password = null)
        {
            User user = new User();
            user.UserId.Value = Unique(id).Replace(" ", "");
            user.DisplayName = user.UserId.Value;
            store.Insert(user);
            if (password != null)
                AddressBookMaster.SetPassword(store, user, password);
            return user;
        }

        [Fact]
        public void Opportunity_NeedsAnEntry_AndAReasonOfItsCompletedStatus_WhichThenCannotBeDeleted()
        {
            OpportunityAccess access = fixture.Master.CreateOpportunityAccess(fixture.LoginString);
            Company company = NewCompany("Buyer");

            Opportunity orphan = new Opportunity();
            orphan.Objective.Value = "No entry";
            Assert.Throws<MxException>(() => access.Insert(orphan));

            OpportunityCompletionReason price = new OpportunityCompletionReason();
            price.Name.Value = Unique("Price");
            price.StatusId.Value = 11;   // lost
            access.InsertOpportunityCompletionReason(price);
            OpportunityCompletionReason inProgress = new OpportunityCompletionReason();
            inProgress.Name.Value = Unique("Busy");
            inProgress.StatusId.Value = OpportunityAccess.StatusInProgress;
            Assert.Throws<MxException>(() => access.InsertOpportunityCompletionReason(inProgress));
            Option option = access.GetReasonListForStatus(4).Single(o => o.Key == price.Key);

            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = company.Key;
            opportunity.Objective.Value = "Sell";
            opportunity.Status.Value = 3;
            opportunity.Reason.Value = int.Parse(option.FieldValue);
            Assert.Throws<MxException>(() => access.Insert(opportunity));   // a reason of "lost" for a won one

            opportunity.Status.Value = 4;
            access.Insert(opportunity);
            Opportunity stored = access.ReadList(MxSearchString.MakeKEY(opportunity.Key)).Single();
            Assert.Equal(company.Key, store.ParentOf(stored.Key));
            Assert.Equal(company.CompanyName.Value, stored.ParentName.Value);
            Assert.Equal(price.Name.Value, stored.ReasonName.Value);
            Assert.False(string.IsNullOrEmpty(stored.CloseDate.Value));

            Assert.True(access.IsCompletionReasonActive(price.Key));
            Assert.Throws<MxException>(() => access.DeleteOpportunityCompletionReason(price));
            access.Delete(opportunity.Key);
            Assert.False(access.IsCompletionReasonActive(price.Key));
            access.DeleteOpportunityCompletionReason(price);
            Assert.Empty(access.GetReasonListForStatus(4).Where(o => o.Key == price.Key));
        }

        [Fact]
        public void Competitors_AreOtherEntries_ReplacedOnRequest_AndReadWithTheirComments()
        {
            OpportunityAccess access = fixture.Master.CreateOpportunityAccess(fixture.LoginString);
            Company buyer = NewCompany("Buyer"), rival = NewCompany("Rival"), other = NewCompany("Other");
            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = buyer.Key;
            opportunity.Objective.Value = "Win";
            access.Insert(opportunity);

            Assert.Throws<MxException>(() => access.AddCompetitorLink(opportunity.Key, buyer.Key, false, "self"));
            access.AddCompetitorLink(opportunity.Key, other.Key, false, "cheap");
            access.AddCompetitorLink(opportunity.Key, rival.Key, true, "strong");
            Hashtable comments = null;
            AbEntryList competitors = access.ReadCompetitorList(opportunity.Key, ref comments);
            Assert.Equal(new[] { rival.Key }, competitors.Select(c => c.Key));
            Assert.Equal("strong", comments[rival.Key]);

            access.DeleteCompetitorLink(opportunity.Key, rival.Key);
            Assert.Throws<MxException>(() => access.DeleteCompetitorLink(opportunity.Key, rival.Key));
            Assert.Empty(access.ReadCompetitorList(opportunity.Key, ref comments));
        }

        [Fact]
        public void Stages_AreRangesWithin0To100_OverlapsAndGapsAreFound_SystemStagesStay()
        {
            OpportunityAccess access = fixture.Master.CreateOpportunityAccess(fixture.LoginString);
            OpportunityStage wrong = new OpportunityStage();
            wrong.Name.Value = Unique("Backwards");
            wrong.From.Value = 60;
            wrong.To.Value = 40;
            Assert.Throws<MxException>(() => access.InsertOpportunityStage(wrong));

            OpportunityStageList list = new OpportunityStageList();
            foreach (int[] range in new[] { new[] { 0, 50 }, new[] { 40, 70 }, new[] { 71, 100 } })
            {
                OpportunityStage stage = new OpportunityStage();
                stage.Name.Value = "S" + range[0];
                stage.From.Value = range[0];
                stage.To.Value = range[1];
                list.Add(stage);
            }
            bool incomplete = true;
            access.ValidateOpportunityStages(list, ref incomplete);
            Assert.False(incomplete);
            Assert.Equal(new[] { true, true, false }, list.Select(s => s.IsOverlapping));
            list.RemoveAt(2);
            access.ValidateOpportunityStages(list, ref incomplete);
            Assert.True(incomplete);

            OpportunityStage system = new OpportunityStage();
            system.Name.Value = Unique("Closed");
            system.From.Value = 100;
            system.To.Value = 100;
            system.IsSystemStage.Value = true;
            store.Insert(system);
            Assert.Throws<MxException>(() => access.DeleteOpportunityStage(system));
            Assert.Contains(access.ReadOpportunityStageList(), s => s.Key == system.Key);
        }

        [Fact]
        public void LibraryStrategies_AreListedByWhetherTheyHaveSteps()
        {
            OpportunityAccess access = fixture.Master.CreateOpportunityAccess(fixture.LoginString);
            OpportunityStrategy planned = new OpportunityStrategy(), empty = new OpportunityStrategy();
            planned.Name.Value = Unique("Planned");
            empty.Name.Value = Unique("Empty");
            store.Insert(planned);
            store.Insert(empty);
            for (int i = 0; i < 2; i++)
            {
                OpportunityStep step = new OpportunityStep();
                step.Name.Value = "Step " + i;
                store.Insert(step, planned.Key);
            }

            Assert.Equal(2, access.ReadOpportunityStepCount(planned.Key));
            Assert.Contains(access.ReadLibraryOpportunityStrategyList(true, false), o => o.FieldValue == planned.Key);
            Assert.DoesNotContain(access.ReadLibraryOpportunityStrategyList(true, false), o => o.FieldValue == empty.Key);
            Assert.Contains(access.ReadLibraryOpportunityStrategyList(false, true), o => o.FieldValue == empty.Key);
            Assert.Equal(0, access.ReadOpportunityStepCount(empty.Key));
            Assert.Throws<MxException>(() => access.ReadOpportunityStepCount(NewCompany("Not a strategy").Key));
        }

        [Fact]
        public void CampaignAccount_BelongsToACampaign_AnEntryOnce_NamedAfterIt()
        {
            CampaignAccess campaigns = fixture.Master.CreateCampaignAccess(fixture.LoginString);
            CampaignAccountAccess accounts = fixture.Master.CreateCampaignAccountAccess(fixture.LoginString);
            Campaign campaign = new Campaign();
            campaign.Name.Value = Unique("Spring");
            campaigns.Insert(campaign);
            Campaign twin = new Campaign();
            twin.Name.Value = campaign.Name.Value.ToUpperInvariant();
            Assert.Throws<MxException>(() => campaigns.Insert(twin));

            Company company = NewCompany("Target");
            CampaignAccount loose = new CampaignAccount();
            loose.ClientKey = company.Key;
            Assert.Throws<MxException>(() => accounts.Insert(loose));

            CampaignAccount account = new CampaignAccount();
            account.ParentKey = campaign.Key;
            account.ClientKey = company.Key;
            accounts.Insert(account);
            CampaignAccount again = new CampaignAccount();
            again.ParentKey = campaign.Key;
            again.ClientKey = company.Key;
            Assert.Throws<MxException>(() => accounts.Insert(again));

            CampaignAccount read = accounts.ReadList(MxSearchString.MakeEQ("ParentKey", campaign.Key)).Single();
            Assert.Equal(company.CompanyName.Value, read.ClientName.Value);
            Assert.Contains(campaign.Key, store.Linked(CampaignAccountAccess.CampaignMemberLink, null, company.Key));
            accounts.Delete(read.Key);
            Assert.Empty(store.Linked(CampaignAccountAccess.CampaignMemberLink, null, company.Key));
        }

        [Fact]
        public void Territories_KeepTheirOrder_AndAlignEntriesByTheirSearchStrings()
        {
            TerritoryAccess access = fixture.Master.CreateTerritoryAccess(fixture.LoginString);
            string city = Unique("Town");
            Territory north = new Territory(), rest = new Territory(), other = new Territory();
            north.Name.Value = Unique("North");
            rest.Name.Value = Unique("Rest");
            rest.CatchAll.Value = true;
            access.Insert(north);
            access.Insert(rest);
            other.Name.Value = Unique("Other");
            other.CatchAll.Value = true;
            Assert.Throws<MxException>(() => access.Insert(other));
            Assert.Throws<MxException>(() => access.SaveSearchStringForTerritory(north.Key, "EQ(City"));
            access.SaveSearchStringForTerritory(north.Key, MxSearchString.MakeEQ("CompanyName", "Northwind " + city));

            access.MoveUp(rest.Key);
            Assert.True(access.ReadList("").Select(t => t.Key).ToList().IndexOf(rest.Key) < access.ReadList("").Select(t => t.Key).ToList().IndexOf(north.Key));
            access.MoveDown(rest.Key);

            Company northwind = NewCompany("ignored"), elsewhere = NewCompany("ignored"), managed = NewCompany("ignored");
            northwind.CompanyName.Value = "Northwind " + city;
            elsewhere.CompanyName.Value = "Elsewhere " + city;
            managed.CompanyName.Value = "Managed " + city;
            managed.TerritoryStatus.Value = TerritoryAccess.StatusSetByManager;
            foreach (Company c in new[] { northwind, elsewhere, managed })
                store.Update(c);

            access.AlignAbEntryList(MxSearchString.MakeLIKE("CompanyName", "%" + city), false, false);
            int retrieved = 0, aligned = 0, unassigned = 0, skipped = 0, failed = 0;
            access.ReadAlignStats(ref retrieved, ref aligned, ref unassigned, ref skipped, ref failed);
            Assert.Equal(new[] { 3, 2, 0, 1, 0 }, new[] { retrieved, aligned, unassigned, skipped, failed });
            Assert.Equal(north.Key, store.Read<Company>(northwind.Key).Territory.Value);
            Assert.Equal(rest.Key, store.Read<Company>(elsewhere.Key).Territory.Value);
            Assert.True(string.IsNullOrEmpty(store.Read<Company>(managed.Key).Territory.Value));

            access.Delete(north.Key);
            Assert.Equal("", store.Read<Company>(northwind.Key).Territory.Value);
            access.Delete(rest.Key);
        }

        [Fact]
        public void Teams_HaveOneLeader_TakeGroupsAndTeams_AndOnlyTheirLeaderOrAnAdministratorChangesThem()
        {
            TeamAccess access = fixture.Master.CreateTeamAccess(fixture.LoginString);
            SalesTeam team = new SalesTeam(), other = new SalesTeam();
            team.Name.Value = Unique("East");
            other.Name.Value = Unique("West");
            access.Insert(team);
            access.Insert(other);
            User ann = NewUser("ann", "pw"), bob = NewUser("bob"), cid = NewUser("cid");

            access.AddTeamMember(team.Key, ann.Key, null, TeamMemberRoles.Leader, TeamMemberRights.Edit);
            access.AddTeamMember(team.Key, bob.Key, "Bobby", TeamMemberRoles.Leader, TeamMemberRights.Audit);
            Assert.Equal(TeamMemberRoles.Member, access.GetTeamMember(team.Key, ann.Key).MemberRole);
            access.SetTeamLeader(team.Key, ann.Key);
            Assert.Equal(new[] { ann.Key }, access.GetTeamMemberList(team.Key).Where(m => m.MemberRole == TeamMemberRoles.Leader).Select(m => m.User));
            Assert.Throws<MxException>(() => access.AddTeamMember(team.Key, bob.Key, null, TeamMemberRoles.Member, TeamMemberRights.Edit));

            Group group = new Group();
            group.Name.Value = Unique("Group");
            store.Insert(group);
            store.Link(MxAccess.GroupMemberLink, group.Key, bob.Key);
            store.Link(MxAccess.GroupMemberLink, group.Key, cid.Key);
            Assert.Equal(new[] { bob.Key, cid.Key }, access.AddMembersFromGroup(other.Key, group.Key).Select(m => m.User));
            Assert.Equal(new[] { cid.Key }, access.AddMembersFromTeam(team.Key, other.Key).Select(m => m.User));
            Assert.Equal(new[] { bob.Key, cid.Key }, access.RemoveMembersInGroup(team.Key, group.Key).Select(m => m.User));
            Assert.DoesNotContain(access.GetTeamAvailableUserList(team.Key), r => r.Key == ann.Key);

            TeamAccess annAccess = fixture.Master.CreateTeamAccess(fixture.Master.Login(LibraryFixture.BookName, ann.UserId.Value, "pw", false));
            annAccess.AddTeamMember(team.Key, bob.Key, null, TeamMemberRoles.Member, TeamMemberRights.Standard);
            Assert.Throws<MxException>(() => annAccess.AddTeamMember(other.Key, ann.Key, null, TeamMemberRoles.Member, TeamMemberRights.Edit));
            Assert.Throws<MxException>(() => annAccess.Delete(team.Key));
        }
    }
}
