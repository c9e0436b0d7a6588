using System.IO;
using System.Net;
using Employee.Tests;
using Valraria.Data;
using Xunit;

namespace Employee.Dialogs.Tests
{
    [Collection("portal")]
    public class CampaignTests
    {
        readonly PortalFixture portal;
        public CampaignTests(PortalFixture portal) { this.portal = portal; }

        // The first commit has no campaign dialog page that hosts the basic info tab: a test-only page of the
        // test copy of the web root is that dialog, showing the campaign of the key in the tab.
        const string CampaignHost = @"<%@ Page Language=""C#"" Inherits=""Valraria.Web.UI.MaxTabbedCampaignDialog"" %>
<script runat=""server"">
protected override void LoadContent()
{
    CurrentEntry = campAccess.ReadList(Valraria.Data.MxSearchString.MakeKEY(Request[""key""]), 1)[0];
    Content = (Valraria.Web.UI.MaxContentControl)LoadControl(""~/Dialogs/TabbedDialogs/Tabs/CampaignBasicInfo.ascx"");
    Content.ID = ""Content"";
    TabContent.Controls.Add(Content);
}
</script>
<html><body><form id=""Form1"" runat=""server""></form></body></html>
";

        Campaign NewCampaign(string name)
        {
            Campaign campaign = new Campaign();
            campaign.Name.Value = name;
            campaign.Description.Value = "Spring mailing";
            campaign.Budget.Value = 1200;
            portal.Master.CreateCampaignAccess(portal.LoginString).Insert(campaign);
            return campaign;
        }

        [Fact]
        public void PrintViewShowsTheCampaign()
        {
            Campaign campaign = NewCampaign("Printed campaign");
            PortalClient client = portal.LoggedIn();
            string html = client.Get("Dialogs/TabbedDialogs/CampaignPrintView.aspx?key=" + WebUtility.UrlEncode(campaign.Key));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains(">Printed campaign<") && html.Contains(">Spring mailing<") && !html.Contains("Exception"), html);
        }

        [Fact]
        public void BasicInfoTabShowsTheCampaign()
        {
            Campaign campaign = NewCampaign("Tabbed campaign");
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(portal.DataFolder), "Employee", "TestCampaignDialog.aspx"), CampaignHost);
            PortalClient client = portal.LoggedIn();
            string html = client.Get("TestCampaignDialog.aspx?key=" + WebUtility.UrlEncode(campaign.Key));
            Assert.True(client.Status == HttpStatusCode.OK && html.Contains(">Tabbed campaign<") && html.Contains(">Spring mailing<") && !html.Contains("Exception"), html);
        }
    }
}
