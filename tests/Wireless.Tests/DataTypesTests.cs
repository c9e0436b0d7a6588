using Valraria.Data;
using Xunit;

namespace Wireless.Tests
{
    public partial class ContentTests
    {
        [Fact]
        public void The_user_defined_fields_list_shows_a_table_fields_chosen_items_each_on_its_own_line()
        {
            Book b = NewBook();
            UdfAccess udfs = b.Master.CreateUdfAccess(b.Login);
            var colours = new UdfSetupTable { Name = { Value = "Colours" }, ForAbEntry = true, ParentFolder = { Value = "" } };
            colours.Items.Add(new UdfSetupTableItem { Name = { Value = "Crimson" } });
            colours.Items.Add(new UdfSetupTableItem { Name = { Value = "Teal" } });
            udfs.UdfSetupInsert(colours);
            var chosen = new MxTable { Key = colours.Key };
            foreach (UdfSetupTableItem item in colours.Items)
                chosen.Items.Add(new Option { Key = item.Key });
            udfs.Insert(chosen, b.Individual);
            var visitor = new Browser(portal);
            visitor.LogIn(b.Name);
            string page = "Content/ABook/Details.aspx?key=" + K(b.Individual);
            visitor.Post(page, visitor.Get(page), ("ViewUDFS", "ViewUDFS"));

            Browser.Answer list = visitor.Get("Content/UDFs/Default.aspx");

            Assert.True(list.Body.Contains(">Crimson<") && list.Body.Contains(">Teal<"), Text(list.Body));
        }
    }
}
