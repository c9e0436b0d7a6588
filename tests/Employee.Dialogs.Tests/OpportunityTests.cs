using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class OpportunityTests
    {
        readonly PortalFixture portal;

        public OpportunityTests(PortalFixture portal)
        {
            this.portal = portal;
            UserAccess users = portal.Master.CreateUserAccess(portal.LoginString);
            RightList grants = new RightList();
            grants.Add(new SecurityPermissions { RightCode = RightCodePermissions.Opportunities, Read = RightValues.Grant, Insert = RightValues.Grant, Modify = RightValues.Grant, Delete = RightValues.Grant });
            users.UpdateUserRights(users.ReadLoggedInUser().Key, grants);
        }

        /// <summary>The opportunity dialog opens for an opportunity made through the data library, its notes tab (chosen) offering the
        /// opportunity-note categories.</summary>
        [Fact]
        public void OpportunityDialogOpens()
        {
            Individual person = new Individual();
            person.LastName.Value = "Prospect";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            Opportunity opportunity = new Opportunity();
            opportunity.ParentKey = person.Key;
            opportunity.Objective.Value = "Dialog deal";
            portal.Master.CreateOpportunityAccess(portal.LoginString).Insert(opportunity);

            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            UdfSetupTableItem category = new UdfSetupTableItem();
            category.Name.Value = "Follow-up";
            udfs.UdfSetupTableItemInsert(udfs.ReadOpportunityNoteCategoryUdfSetup().Key, ref category);

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/TabbedDialogs/Opportunity.aspx?key=" + WebUtility.UrlEncode(opportunity.Key);
            var form = DialogForm.Read(client.Get(url));
            form["__EVENTTARGET"] = "WindowTabs";
            form["__EVENTARGUMENT"] = "notes";
            string html = client.Post(url, DialogForm.Encode(form));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains(">Follow-up<") && !html.Contains("Exception"), html);
        }

        /// <summary>The common-fields search with the same day as From and To lists the opportunities that close that day.</summary>
        [Fact]
        public void CommonFieldsSearchOfOneDayListsThatDaysOpportunities()
        {
            Individual person = new Individual();
            person.LastName.Value = "Closer";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            OpportunityAccess opportunities = portal.Master.CreateOpportunityAccess(portal.LoginString);
            foreach (string day in new[] { "17", "20" })
            {
                Opportunity opportunity = new Opportunity();
                opportunity.ParentKey = person.Key;
                opportunity.Objective.Value = "Closing on the " + day;
                opportunity.CloseDate.Value = "2031-05-" + day;
                opportunities.Insert(opportunity);
            }
            portal.AddColumnSetup(ColumnSetup.ObjectTypeType.OPPORTUNITY, "*Default Opportunity View", "Objective");

            PortalClient client = portal.LoggedIn();
            string url = "Dialogs/OpportunityRelated/SearchCommonFields.aspx";
            var form = DialogForm.Read(client.Get(url));
            form["FieldCloseDateFrom"] = "2031-05-17";
            form["FieldCloseDateTo"] = "2031-05-17";
            form["OkButton"] = "OK";
            string done = client.Post(url, DialogForm.Encode(form));
            Assert.True(done.Contains("window.close"), done);
            string list = client.Get("Content/Opportunities.aspx");
            Assert.True(list.Contains("Closing on the 17") && !list.Contains("Closing on the 20"), list);
        }
    }
}
