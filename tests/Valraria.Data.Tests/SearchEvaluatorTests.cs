using System.Collections.Generic;
using Valraria.Data;
using Xunit;

namespace Valraria.Data.Tests
{
    public class SearchEvaluatorTests
    {
        private static Company NewCompany(string key, string name)
        {
            Company company = new Company();
            company.Key = key;
            company.CompanyName.Value = name;
            return company;
        }

        private static bool Matches(string searchString, MxAbObject obj, ISearchContext context = null)
        {
            return SearchEvaluator.Parse(searchString).Matches(obj, context);
        }

        [Theory]
        [InlineData("plain")]
        [InlineData("say \"hi\", (then) 'bye'")]
        [InlineData(@"C:\dir\ 50% _x_ ")]
        [InlineData("")]
        public void Quoting_RoundTripsAnyValue(string value)
        {
            Company company = NewCompany("k" + value, value);
            Assert.True(Matches(MxSearchString.MakeEQ("CompanyName", value), company));
            Assert.False(Matches(MxSearchString.MakeEQ("CompanyName", value + "!"), company));
            Assert.True(Matches(MxSearchString.MakeKEY("k" + value), company));
            Assert.True(Matches(MxSearchString.MakeLIST("other", "k" + value), company));
        }

        [Fact]
        public void HandWrittenForms_AreRead()
        {
            Company company = NewCompany("k1", "Acme");
            company.LeadStatus.Value = 3;
            Assert.True(Matches("EQ(\"CompanyName\",\"acme\")", company));
            Assert.True(Matches("and( eq(LeadStatus, 3) , KEY(k1) )", company));
            Assert.True(Matches("RANGE(LeadStatus, '1','5')", company));
            Assert.True(Matches("   ", company));
            Assert.True(Matches(null, company));
        }

        [Fact]
        public void AndOr_NestAndLeaveOutEmptyOperands()
        {
            Company company = NewCompany("k1", "Acme");
            company.Creator.Value = "ann";
            string either = MxSearchString.MakeOR(MxSearchString.MakeEQ("Creator", "bob"), MxSearchString.MakeEQ("Creator", "ANN"));
            Assert.True(Matches(MxSearchString.MakeAND(MxSearchString.MakeEQ("CompanyName", "Acme"), either), company));
            Assert.False(Matches(MxSearchString.MakeAND(MxSearchString.MakeEQ("CompanyName", "Other"), either), company));
            Assert.False(Matches(MxSearchString.MakeOR(new[] { MxSearchString.MakeEQ("Creator", "bob"), MxSearchString.MakeKEY("k2") }), company));

            string one = MxSearchString.MakeEQ("Creator", "ann");
            Assert.Equal(one, MxSearchString.MakeAND("", one, null));
            Assert.Equal("", MxSearchString.MakeOR(null, ""));
            Assert.True(Matches("AND()", company));
            Assert.False(Matches("OR()", company));
        }

        [Fact]
        public void Like_UsesSqlWildcardsIgnoringCase()
        {
            Company company = NewCompany("k1", "Acme Tools.");
            Assert.True(Matches(MxSearchString.MakeLIKE("CompanyName", "acme%"), company));
            Assert.True(Matches(MxSearchString.MakeLIKE("CompanyName", "%T_OLS_"), company));
            Assert.False(Matches(MxSearchString.MakeLIKE("CompanyName", "acme"), company));
            Assert.False(Matches(MxSearchString.MakeLIKE("CompanyName", "Acme.Tools%"), company));
            Assert.True(Matches(MxSearchString.MakeNLIKE("CompanyName", "x%"), company));
        }

        [Fact]
        public void Range_ComparesNumbersDatesOrText()
        {
            Company company = NewCompany("k1", "m");
            company.LeadStatus.Value = 9;
            company.CreationDate.Value = "2024-05-01 13:00:00";
            Assert.True(Matches(MxSearchString.MakeRANGE("LeadStatus", "2", "10"), company));         // as text "9" > "10"
            Assert.False(Matches(MxSearchString.MakeRANGE("LeadStatus", "10", ""), company));
            Assert.True(Matches(MxSearchString.MakeRANGE("LeadStatus", "", "9"), company));           // open low bound
            Assert.True(Matches(MxSearchString.MakeRANGE("CompanyName", "a", "N"), company));         // text, ignoring case
            Assert.True(Matches(MxSearchString.MakeRANGE("CreationDate", "2024-05-01", "2024-05-01"), company)); // whole day
            Assert.False(Matches(MxSearchString.MakeRANGE("CreationDate", "2024-05-02", ""), company));
            Assert.True(Matches(MxSearchString.MakeNRANGE("LeadStatus", "10", "20"), company));
        }

        [Fact]
        public void MissingAndEmptyFields()
        {
            Company company = NewCompany("k1", "");
            Assert.False(Matches(MxSearchString.MakeEQ("NoSuchField", "x"), company));
            Assert.True(Matches(MxSearchString.MakeNEQ("NoSuchField", "x"), company));
            Assert.False(Matches(MxSearchString.MakeEQ("NoSuchField", MxSearchString.NoValueAssignedCode), company));
            Assert.True(Matches(MxSearchString.MakeEQ("CompanyName", MxSearchString.NoValueAssignedCode), company));
            Assert.False(Matches(MxSearchString.MakeEQ("Territory", "x"), company));
            company.CompanyName.Value = "Acme";
            Assert.True(Matches(MxSearchString.MakeNEQ("CompanyName", MxSearchString.NoValueAssignedCode), company));
        }

        [Theory]
        [InlineData("EQ(CompanyName,\"x\"")]
        [InlineData("EQ(CompanyName,\"x)")]
        [InlineData("EQ(CompanyName)")]
        [InlineData("EQ(,x)")]
        [InlineData("FOO(CompanyName,x)")]
        [InlineData("EQ(CompanyName,x) EQ(a,b)")]
        [InlineData("AND(EQ(a,b) EQ(c,d))")]
        [InlineData("\"x\"")]
        [InlineData("WNOTE(\"t\",\"not a date\")")]
        public void BadSyntax_ThrowsMxException(string searchString)
        {
            MxException error = Assert.Throws<MxException>(() => SearchEvaluator.Parse(searchString));
            Assert.False(string.IsNullOrEmpty(error.ErrorDetail));
        }

        [Fact]
        public void Make_RejectsNoFieldOrBadDate()
        {
            Assert.Throws<MxException>(() => MxSearchString.MakeEQ(" ", "x"));
            Assert.Throws<MxException>(() => MxSearchString.MakeWNOTE("t", "someday", "", "", "", ""));
        }

        private sealed class FakeContext : ISearchContext
        {
            public IEnumerable<string> UdfValuesOf(string objectKey, string fieldKey) { return new string[0]; }
            public readonly Dictionary<string, List<MxAbObject>> Notes = new Dictionary<string, List<MxAbObject>>();

            public bool IsInFavoriteList(string favoriteListKey, string objectKey)
            {
                return favoriteListKey == "fav" && objectKey == "k1";
            }

            public IEnumerable<MxAbObject> NotesOf(string objectKey)
            {
                List<MxAbObject> notes;
                return Notes.TryGetValue(objectKey, out notes) ? notes : new List<MxAbObject>();
            }

            public IEnumerable<MxAbObject> DocumentsOf(string objectKey)
            {
                return new List<MxAbObject>();
            }
        }

        [Fact]
        public void FavoriteListsAndNotes_ComeFromTheContext()
        {
            FakeContext context = new FakeContext();
            Note note = new Note();
            note.Text.Value = "Called about the Renewal";
            note.DateTime.Value = "2024-03-10 09:30:00";
            note.Type.Value = 2;
            note.Creator.Value = "ann";
            context.Notes["k1"] = new List<MxAbObject> { note };
            Company withNote = NewCompany("k1", "Acme");
            Company without = NewCompany("k2", "Other");

            Assert.True(Matches(MxSearchString.MakeFLIST("fav"), withNote, context));
            Assert.False(Matches(MxSearchString.MakeFLIST("fav"), without, context));
            Assert.True(Matches(MxSearchString.MakeWNOTE("renewal", "2024-03-01", "2024-03-10", "1,2", "ANN", ""), withNote, context));
            Assert.False(Matches(MxSearchString.MakeWNOTE("renewal", "2024-03-11", "", "", "", ""), withNote, context));
            Assert.False(Matches(MxSearchString.MakeWNOTE("", "", "", "3", "", ""), withNote, context));
            Assert.False(Matches(MxSearchString.MakeWNOTE("", "", "", "", "", ""), without, context));
            Assert.True(Matches(MxSearchString.MakeNWNOTE("renewal", "", "", "", "", ""), without, context));
            Assert.Throws<MxException>(() => Matches(MxSearchString.MakeFLIST("fav"), withNote, null));
        }

        private sealed class Recorder : MxSearchString
        {
            public readonly List<string> Calls = new List<string>();

            public Recorder(string searchString)
            {
                InitString(searchString);
                SetFiltersGeneric();
            }

            protected override string VerifyField(string FieldName, int dummy)
            {
                return FieldName.StartsWith("udf") ? null : FieldName.ToUpperInvariant();
            }

            protected override void DoStartFilter(int iType) { Calls.Add("start " + iType); }
            protected override void DoEndFilter() { Calls.Add("end"); }
            protected override void DoKeyFilter(string sKeyValue) { Calls.Add("key " + sKeyValue); }
            protected override void DoEqualFilter(string sFriendlyField, string sField, string sSearch, bool bNeg) { Calls.Add("eq " + sFriendlyField + " " + sField + " " + sSearch + " " + bNeg); }
            protected override void DoLikeFilterUDF(string sFieldKey, string sSearch, bool bNeg) { Calls.Add("likeudf " + sFieldKey + " " + sSearch); }
            protected override void DoRangeFilter(string sFriendlyField, string sField, string sMin, string sMax, bool bNeg) { Calls.Add("range " + sField + " " + sMin + " " + sMax + " " + bNeg); }
        }

        [Fact]
        public void Subclass_WalksConditionsInOrder()
        {
            string search = MxSearchString.MakeAND(
                MxSearchString.MakeNEQ("Status", "a\"b"),
                MxSearchString.MakeOR(MxSearchString.MakeLIKE("udf7", "x%"), MxSearchString.MakeNRANGE("Age", "1", "")),
                MxSearchString.MakeKEY("k9"));
            Assert.Equal(new[] { "start 1", "eq Status STATUS a\"b True", "start 2", "likeudf udf7 x%", "range AGE 1  True", "end", "key k9", "end" },
                new Recorder(search).Calls);
        }
    }
}
