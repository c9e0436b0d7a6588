using System.Linq;
using System.Net;
using System.Xml.Linq;
using Valraria.Data;
using Xunit;

namespace Employee.Tests
{
    [Collection("portal")]
    public class MergeTests
    {
        readonly PortalFixture portal;
        public MergeTests(PortalFixture portal) { this.portal = portal; }

        [Fact]
        public void MergeAnswersTheFieldValuesOfAnEntry()
        {
            Individual person = new Individual();
            person.FirstName.Value = "Ada";
            person.LastName.Value = "Merger";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            var client = new PortalClient(portal.BaseUrl);
            string xml = client.Get("Services/Merge.aspx?LoginString=" + WebUtility.UrlEncode(portal.LoginString)
                + "&key=" + person.Key + "&listOfFields=FirstName,LastName,Nothing");
            XElement entry = XElement.Parse(xml).Element("AbEntry");
            Assert.True(entry != null, xml);
            Assert.Equal("Ada", Decode((string)entry.Attribute("FirstName")));
            Assert.Equal("Merger", Decode((string)entry.Attribute("LastName")));
            Assert.Equal("", (string)entry.Attribute("Nothing"));
        }

        [Fact]
        public void A_print_note_asked_for_with_a_login_string_and_no_session_is_stored_on_the_entry()
        {
            Individual person = new Individual();
            person.LastName.Value = "Printed";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);

            new PortalClient(portal.BaseUrl).Get("Services/Merge.aspx?LoginString=" + WebUtility.UrlEncode(portal.LoginString)
                + "&request=NotePrint&key=" + person.Key + "&note=Renewal%20letter");
            NoteList notes = portal.Master.CreateNoteAccess(portal.LoginString).ReadList(MxSearchString.MakeKEY(person.Key));
            Assert.Equal("Letter Printed: Renewal letter", Assert.Single(notes.Cast<Note>()).Text.Value);
        }

        [Fact]
        public void MergeAnswersAUserDefinedFieldThatADocumentNamesTwice()
        {
            UdfAccess udfs = portal.Master.CreateUdfAccess(portal.LoginString);
            Individual person = new Individual();
            person.LastName.Value = "Twicemerged";
            portal.Master.CreateAbEntryAccess(portal.LoginString).Insert(person);
            UdfSetupAlphanumeric setup = new UdfSetupAlphanumeric { ForAbEntry = true };
            setup.Name.Value = "Shade";
            udfs.UdfSetupInsert(setup);
            udfs.Insert(new MxString { Key = setup.Key, Value = "Teal" }, person.Key);

            // A field by folder and name ("schrxfbk" is the backslash between them), as the merge add-in names it.
            string xml = new PortalClient(portal.BaseUrl).Get("Services/Merge.aspx?LoginString=" + WebUtility.UrlEncode(portal.LoginString)
                + "&key=" + person.Key + "&listOfFields=LastName,UC.schrxfbkShade,UC.schrxfbkShade");
            XElement entry = XElement.Parse(xml).Element("AbEntry");
            Assert.True(entry != null, xml);
            Assert.Equal("Twicemerged", Decode((string)entry.Attribute("LastName")));
            Assert.Equal("Teal", Decode((string)entry.Attribute("UC.schrxfbkShade")));
        }

        // The service sends each character of a value as "&#xHHHH;" inside the attribute.
        static string Decode(string s) => WebUtility.HtmlDecode(s);
    }
}
