using System.Linq;
using System.Net;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;

namespace Employee.Tests
{
    [Collection("portal")]
    public class FieldNumberTests
    {
        readonly PortalFixture portal;
        public FieldNumberTests(PortalFixture portal) { this.portal = portal; }

        /// <summary>Mail merge names user-defined fields by TypeId ("U.&lt;TypeId&gt;"): two text fields of an entry
        /// merge as their own values, each field having its own number.</summary>
        [Fact]
        public void MergeGivesEachTextFieldItsOwnValue()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            Individual person = new Individual();
            person.LastName.Value = "Twofields";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            string[] values = { "Red", "Blue" };
            foreach (string value in values)
            {
                UdfSetupAlphanumeric setup = new UdfSetupAlphanumeric { ForAbEntry = true };
                setup.Name.Value = "Colour" + value;
                udfs.UdfSetupInsert(setup);
                udfs.Insert(new MxString { Key = setup.Key, Value = value }, person.Key);
            }
            int[] typeIds = values.Select(v => udfs.ReadUdfDefinitionList(person.Key).Cast<UdfDefinition>().Single(d => d.FieldName == "Colour" + v).TypeId).ToArray();

            string xml = new PortalClient(portal.BaseUrl).Get("Services/Merge.aspx?LoginString=" + WebUtility.UrlEncode(portal.LoginString)
                + "&key=" + person.Key + "&listOfFields=U." + typeIds[0] + ",U." + typeIds[1]);
            XElement entry = XElement.Parse(xml).Element("AbEntry");
            Assert.True(entry != null, xml);
            Assert.Equal(values, typeIds.Select(t => WebUtility.HtmlDecode((string)entry.Attribute("U." + t))));
        }
    }
}
