using System;
using System.Linq;
using External.Tests;
using Valraria.Data;
using Xunit;

namespace External.Dialogs.Tests
{
    [Collection("dialogs")]
    public class InterestsTests
    {
        readonly PortalFixture portal;
        public InterestsTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>Personalize finds the visitor's interests field by the partner portal's number (57996) and links
        /// its editor to that field.</summary>
        [Fact]
        public void PersonalizeLinksThePortalsInterestsField()
        {
            var page = portal.Visiting().Get("Dialogs/Preferences/Personalize.aspx?refmode=0");
            Assert.True(page.Status == 200, page.ToString());
            UdfDefinition interests = portal.Master.CreateUdfAccess(portal.LoginString).ReadUdfDefinitionList(portal.VisitorKey)
                .Cast<UdfDefinition>().Single(d => d.TypeId == 57996);
            Assert.Contains("dlgcontext=5&defkey=" + interests.Key, page.Body.Replace("&amp;", "&"));
        }
    }
}
