using System.Linq;
using System.Text.RegularExpressions;
using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        [Fact]
        public void View_actions_as_links_ticked_is_saved_as_on()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/MaxMobile/EditNavigationSettings.aspx";
            Browser.Answer form = visitor.Get(page);
            string box = Regex.Match(form.Body, "name=\"chkViewActionsAsLinks\" value=\"(\\d+)\"[^>]*/>[A-Za-z]").Groups[1].Value;

            Browser.Answer saved = visitor.Post(page, form, ("chkViewActionsAsLinks", box), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            ConfigSettingList settings = b.Master.CreateConfigSettingAccess(b.Login).ReadList(MxSearchString.MakeAND(
                MxSearchString.MakeEQ("ApplicationCode", "MA_WIRELESS"), MxSearchString.MakeEQ("KeyCode", "ViewActionsAsLinks")));
            Assert.Equal("On", Assert.Single(settings).StringValue.Value);
        }

        /// <summary>The value form and the delete page load once: one action list, one Yes and one No.</summary>
        [Fact]
        public void The_user_defined_field_value_form_saves_the_value_and_the_delete_page_asks_once()
        {
            Book b = NewBook();
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/UDFs/ModifyUDF.aspx?key=" + K(b.Udf) + "&parentKey=" + K(b.Individual);

            Browser.Answer saved = Submit(visitor, page, visitor.Get(page), ("alphaNumeric", "Chess"), ("btnOk", "OK"));

            Assert.True(saved.Status == 302, Text(saved.Body));
            UdfDefinition hobby = b.Master.CreateUdfAccess(b.Login).ReadUdfDefinitionAndUdfList(b.Individual, true).Cast<UdfDefinition>().Single(d => d.Key == b.Udf);
            Assert.Equal("Chess", ((MxString)hobby.Field).Value);
            Browser.Answer delete = visitor.Get("Content/UDFs/DeleteUDF.aspx?key=" + K(b.Udf) + "&parentKey=" + K(b.Individual));
            Assert.Equal(2, Regex.Matches(delete.Body, "<input type=\"radio\" name=\"rbSelection\"").Count);
        }
    }
}
