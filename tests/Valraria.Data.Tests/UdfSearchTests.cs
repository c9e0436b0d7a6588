using System;
using System.Linq;
using Xunit;

namespace Valraria.Data.Tests
{
    /// <summary>
    /// Search conditions on a user-defined field as the External advanced search writes them:
    /// OP(UDF, "field key", ...).
    /// </summary>
    [Collection("library")]
    public class UdfSearchTests
    {
        readonly LibraryFixture library;

        public UdfSearchTests(LibraryFixture library)
        {
            this.library = library;
        }

        [Fact]
        public void An_entry_is_found_by_its_text_and_table_field_values()
        {
            UdfAccess udfs = library.Master.CreateUdfAccess(library.LoginString);
            AbEntryAccess entries = library.Master.CreateAbEntryAccess(library.LoginString);
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            UdfSetupAlphanumeric text = new UdfSetupAlphanumeric { ForAbEntry = true };
            text.Name.Value = "Text" + tag;
            udfs.UdfSetupInsert(text);
            UdfSetupTable table = new UdfSetupTable { ForAbEntry = true };
            table.Name.Value = "Table" + tag;
            table.Items.Add(new UdfSetupTableItem { Name = { Value = "Red" } });
            table.Items.Add(new UdfSetupTableItem { Name = { Value = "Blue" } });
            udfs.UdfSetupInsert(table);
            MxStore store = MxSession.Find(library.LoginString).Store;
            Company found = new Company(), other = new Company();
            found.CompanyName.Value = "Found" + tag;
            other.CompanyName.Value = "Other" + tag;
            store.Insert(found);
            store.Insert(other);
            udfs.Insert(new MxString { Key = text.Key, Value = "alpha " + tag }, found.Key);
            udfs.Insert(new MxString { Key = text.Key, Value = "beta" }, other.Key);
            MxTable chosen = new MxTable { Key = table.Key };
            chosen.Items.Add(new Option { Key = table.Items[1].Key });
            udfs.Insert(chosen, found.Key);

            Func<string, string[]> names = search => entries.ReadList(MxSearchString.MakeAND(search, MxSearchString.MakeLIKE("CompanyName", "%" + tag)))
                .Cast<AbEntry>().Select(e => e.Key).OrderBy(k => k == found.Key ? 0 : 1).ToArray();
            Assert.Equal(new[] { found.Key }, names("EQ(UDF, \"" + text.Key + "\", \"alpha " + tag + "\")"));
            Assert.Equal(new[] { found.Key }, names("LIKE(UDF, \"" + text.Key + "\", \"AL%\")"));
            Assert.Equal(new[] { other.Key }, names("NLIKE(UDF, \"" + text.Key + "\", \"al%\")"));
            Assert.Equal(new[] { found.Key }, names("EQ(UDF,\"" + table.Key + "\",\"" + table.Items[1].Key + "\")"));
            Assert.Empty(names("EQ(UDF,\"" + table.Key + "\",\"" + table.Items[0].Key + "\")"));
            Assert.Equal(new[] { found.Key, other.Key }, names("NEQ(UDF,\"" + table.Key + "\",\"" + table.Items[0].Key + "\")"));
        }
    }
}
