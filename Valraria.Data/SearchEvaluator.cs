using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
    /// <summary>
    /// What a search needs beyond the object's own fields: favorite lists, notes and documents.
    /// </summary>
    internal interface ISearchContext
    {
        bool IsInFavoriteList(string favoriteListKey, string objectKey);   // FLIST
        IEnumerable<MxAbObject> NotesOf(string objectKey);                  // WNOTE / NWNOTE (Note objects)
        IEnumerable<MxAbObject> DocumentsOf(string objectKey);              // WDOC / NWDOC (Document objects)
        IEnumerable<string> UdfValuesOf(string objectKey, string fieldKey); // OP(UDF,"key",...): the value, a table field's chosen item keys
    }

    /// <summary>
    /// The one evaluator of search strings as MxSearchString builds them: OP(arg,"value",...).
    /// Operators: AND, OR (conditions); EQ, NEQ, LIKE, NLIKE (field, value); RANGE, NRANGE (field,
    /// low, high), where the field may be UDF,"field key" (a user-defined or detail field); KEY (key);
    /// LIST (keys); FLIST (favorite list key); WNOTE, NWNOTE (text, start, end, types, creator, owner);
    /// WDOC, NWDOC (the same, or text, start, end, name, minimum size in KB, creator, owner, category).
    /// Operator names ignore case; a value is "quoted" or 'quoted' with the quote doubled inside, or
    /// bare text up to the next ',' or ')', trimmed.
    /// </summary>
    internal sealed class SearchEvaluator
    {
        private readonly SearchNode m_Root;

        private SearchEvaluator(SearchNode root)
        {
            m_Root = root;
        }

        /// <summary>
        /// The parsed condition; null when the search string was empty (everything matches).
        /// </summary>
        internal SearchNode Root { get { return m_Root; } }

        /// <summary>
        /// Null, empty or white space matches everything; text that is not a search string throws
        /// MxException.
        /// </summary>
        public static SearchEvaluator Parse(string searchString)
        {
            if (searchString == null || searchString.Trim().Length == 0)
                return new SearchEvaluator(null);
            return new SearchEvaluator(new SearchParser(searchString).ParseAll());
        }

        public bool Matches(MxAbObject obj, ISearchContext context)
        {
            if (m_Root == null)
                return true;
            if (obj == null)
                return false;
            return m_Root.Matches(new SearchFieldView(obj), context);
        }

        internal static MxException SearchError(string message, string detail)
        {
            return new MxException("Invalid search string: " + message, detail);
        }

        /// <summary>
        /// Throws MxException when a non-empty date argument is not a date.
        /// </summary>
        internal static void CheckDate(string text, string what)
        {
            DateTime date;
            bool dateOnly;
            if (!string.IsNullOrEmpty(text) && text.Trim().Length > 0 && !TryDate(text, out date, out dateOnly))
                throw SearchError(what + " is not a date", "\"" + text + "\"");
        }

        internal static bool TryNumber(string text, out double number)
        {
            number = 0;
            return text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        }

        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF"
        };

        /// <summary>
        /// Stored dates ("yyyy-MM-dd HH:mm:ss") and other invariant forms; dateOnly when the text
        /// names a day without a time.
        /// </summary>
        internal static bool TryDate(string text, out DateTime date, out bool dateOnly)
        {
            date = DateTime.MinValue;
            dateOnly = false;
            if (text == null)
                return false;
            string trimmed = text.Trim();
            if (trimmed.Length == 0 || trimmed.IndexOfAny(new char[] { '-', '/', '.', ':' }) < 0)
                return false;
            if (!DateTime.TryParseExact(trimmed, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                && !DateTime.TryParse(trimmed, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                return false;
            dateOnly = date.TimeOfDay == TimeSpan.Zero && trimmed.IndexOf(':') < 0;
            return true;
        }

        /// <summary>
        /// SQL-style pattern: % any text, _ one character; case is ignored.
        /// </summary>
        internal static Regex LikePattern(string pattern)
        {
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in pattern ?? "")
            {
                if (c == '%')
                    regex.Append(".*");
                else if (c == '_')
                    regex.Append('.');
                else
                    regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            return new Regex(regex.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }

        /// <summary>
        /// Whether a value lies within low..high, both inclusive; an empty bound is open. Each side
        /// compares as numbers when both parse as numbers, as dates when both parse as dates (a
        /// high bound without a time takes in its whole day), else as text ignoring case.
        /// </summary>
        internal static bool InRange(string value, string low, string high)
        {
            if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
                return false;
            if (!IsOpen(low) && Compare(value, low, false) < 0)
                return false;
            if (!IsOpen(high) && Compare(value, high, true) > 0)
                return false;
            return true;
        }

        private static bool IsOpen(string bound)
        {
            return bound == null || bound.Trim().Length == 0;
        }

        private static int Compare(string value, string bound, bool upper)
        {
            double a, b;
            if (TryNumber(value, out a) && TryNumber(bound, out b))
                return a.CompareTo(b);
            DateTime da, db;
            bool valueDateOnly, boundDateOnly;
            if (TryDate(value, out da, out valueDateOnly) && TryDate(bound, out db, out boundDateOnly))
            {
                if (upper && boundDateOnly)
                    db = db.AddDays(1).AddTicks(-1);
                return da.CompareTo(db);
            }
            return string.Compare(value.Trim(), bound.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// An object's fields by name for one evaluation: stored names, FieldNames and "Key". Unlike
    /// GetFieldValue it tells a field without a value from a field the object doesn't have.
    /// </summary>
    internal sealed partial class SearchFieldView
    {
        private readonly MxAbObject m_Object;
        private Dictionary<string, string> m_Values;

        public SearchFieldView(MxAbObject obj)
        {
            m_Object = obj;
        }

        public string Key { get { return m_Object.Key; } }

        public bool TryGet(string name, out string value)
        {
            value = null;
            if (name == null)
                return false;
            if (string.Equals(name, "Key", StringComparison.OrdinalIgnoreCase))
            {
                value = m_Object.Key;
                return true;
            }
            if (m_Values == null)
                m_Values = m_Object.GetValues();
            if (m_Values.TryGetValue(name, out value))
                return true;
            foreach (KeyValuePair<string, MxField> field in m_Object.Fields())
            {
                if (string.Equals(field.Value.FieldName, name, StringComparison.OrdinalIgnoreCase))
                {
                    value = field.Value.StoredValue;
                    return true;
                }
            }
            value = null;
            return false;
        }

        public string Get(string name)
        {
            string value;
            return TryGet(name, out value) ? value : null;
        }
    }

    internal abstract class SearchNode
    {
        public abstract bool Matches(SearchFieldView obj, ISearchContext context);

        protected static ISearchContext Need(ISearchContext context, string op)
        {
            if (context == null)
                throw new MxException("The search needs data that is not available here.", op + " has no search context");
            return context;
        }
    }

    /// <summary>
    /// AND / OR of any number of conditions; AND() matches everything, OR() nothing.
    /// </summary>
    internal sealed class SearchGroup : SearchNode
    {
        public readonly bool IsAnd;
        public readonly List<SearchNode> Operands;

        public SearchGroup(bool isAnd, List<SearchNode> operands)
        {
            IsAnd = isAnd;
            Operands = operands;
        }

        public override bool Matches(SearchFieldView obj, ISearchContext context)
        {
            foreach (SearchNode operand in Operands)
            {
                bool match = operand.Matches(obj, context);
                if (IsAnd && !match)
                    return false;
                if (!IsAnd && match)
                    return true;
            }
            return IsAnd;
        }
    }

    internal enum SearchCompareKind
    {
        Equal,
        Like,
        Range
    }

    /// <summary>
    /// EQ / NEQ, LIKE / NLIKE, RANGE / NRANGE on one field. A field the object doesn't have never
    /// matches the plain form and always the negated one. Udf: Field is a user-defined field's key;
    /// the plain form matches when one of its values (a table field's chosen items) does.
    /// </summary>
    internal sealed partial class SearchCompare : SearchNode
    {
        public readonly SearchCompareKind Kind;
        public readonly bool Negate;
        public readonly string Field;
        public readonly string Value;     // EQ, LIKE; RANGE: low bound
        public readonly string High;      // RANGE: high bound
        public bool Udf;
        private readonly Regex m_Like;

        public SearchCompare(SearchCompareKind kind, bool negate, string field, string value, string high)
        {
            Kind = kind;
            Negate = negate;
            Field = field;
            Value = value;
            High = high;
            if (kind == SearchCompareKind.Like)
                m_Like = SearchEvaluator.LikePattern(value);
        }

        public override bool Matches(SearchFieldView obj, ISearchContext context)
        {
            if (string.Equals(Field, EmailAddressesField, StringComparison.OrdinalIgnoreCase))
                return AnyEmailAddressMatches(obj) != Negate;
            if (Udf)
                return Need(context, "UDF").UdfValuesOf(obj.Key, Field).DefaultIfEmpty(null).Any(Test) != Negate;
            string value;
            if (!obj.TryGet(Field, out value))
                return Negate;
            return Test(value) != Negate;
        }

        private bool Test(string value)
        {
            switch (Kind)
            {
                case SearchCompareKind.Equal:
                    if (string.Equals(Value, MxSearchString.NoValueAssignedCode, StringComparison.OrdinalIgnoreCase))
                        return string.IsNullOrEmpty(value);
                    return string.Equals(value ?? "", Value ?? "", StringComparison.OrdinalIgnoreCase);
                case SearchCompareKind.Like:
                    return m_Like.IsMatch(value ?? "");
                default:
                    return SearchEvaluator.InRange(value, Value, High);
            }
        }
    }

    /// <summary>
    /// KEY(k) and LIST(k1,k2,...): the object's key is one of them.
    /// </summary>
    internal sealed partial class SearchKeys : SearchNode
    {
        public readonly List<string> Keys;

        public SearchKeys(List<string> keys)
        {
            Keys = keys;
        }

        public override bool Matches(SearchFieldView obj, ISearchContext context)
        {
            if (NamesTheKindOf(obj))
                return true;
            if (obj.Key == null)
                return false;
            foreach (string key in Keys)
                if (string.Equals(key, obj.Key, StringComparison.Ordinal))
                    return true;
            return false;
        }
    }

    /// <summary>
    /// FLIST(k): the object is in the favorite list k.
    /// </summary>
    internal sealed class SearchFavoriteList : SearchNode
    {
        public readonly string FavoriteListKey;

        public SearchFavoriteList(string favoriteListKey)
        {
            FavoriteListKey = favoriteListKey;
        }

        public override bool Matches(SearchFieldView obj, ISearchContext context)
        {
            return obj.Key != null && Need(context, "FLIST").IsInFavoriteList(FavoriteListKey, obj.Key);
        }
    }

    /// <summary>
    /// WNOTE / WDOC: the object has a note (document) that passes every filter given; NWNOTE /
    /// NWDOC: it has none. Empty arguments filter nothing.
    /// </summary>
    internal sealed class SearchAttachment : SearchNode
    {
        public readonly bool Documents;
        public readonly bool Negate;
        private readonly Regex m_Text;
        private readonly string m_Start;
        private readonly string m_End;
        private readonly List<string> m_Types = new List<string>();
        private readonly string m_Creator;
        private readonly string m_Owner;
        private readonly Regex m_Name;
        private readonly double m_MinimumKBytes;
        private readonly string m_Category;

        /// <summary>
        /// Arguments: text, start, end, types, creator, owner; documents also take the page's form
        /// text, start, end, name, minimum size (KB), creator, owner, category.
        /// </summary>
        public SearchAttachment(bool documents, bool negate, List<string> args)
        {
            Documents = documents;
            Negate = negate;
            bool longForm = documents && args.Count > 6;
            string[] a = new string[longForm ? 8 : 6];
            for (int i = 0; i < a.Length; i++)
                a[i] = i < args.Count && args[i] != null && args[i].Trim().Length > 0 ? args[i].Trim() : null;

            m_Text = a[0] == null ? null : SearchEvaluator.LikePattern("%" + a[0] + "%");
            SearchEvaluator.CheckDate(a[1], "the start date");
            SearchEvaluator.CheckDate(a[2], "the end date");
            m_Start = a[1];
            m_End = a[2];
            if (longForm)
            {
                m_Name = a[3] == null ? null : SearchEvaluator.LikePattern("%" + a[3] + "%");
                if (a[4] != null && !SearchEvaluator.TryNumber(a[4], out m_MinimumKBytes))
                    throw SearchEvaluator.SearchError("the minimum size is not a number", "\"" + a[4] + "\"");
                m_Creator = a[5];
                m_Owner = a[6];
                m_Category = a[7];
            }
            else
            {
                if (a[3] != null)
                    foreach (string type in a[3].Split(new char[] { ',', ';', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        m_Types.Add(type);
                m_Creator = a[4];
                m_Owner = a[5];
            }
        }

        public override bool Matches(SearchFieldView obj, ISearchContext context)
        {
            ISearchContext search = Need(context, Documents ? "WDOC" : "WNOTE");
            bool found = false;
            if (obj.Key != null)
            {
                IEnumerable<MxAbObject> items = Documents ? search.DocumentsOf(obj.Key) : search.NotesOf(obj.Key);
                if (items != null)
                {
                    foreach (MxAbObject item in items)
                    {
                        if (item != null && ItemMatches(new SearchFieldView(item)))
                        {
                            found = true;
                            break;
                        }
                    }
                }
            }
            return found != Negate;
        }

        private bool ItemMatches(SearchFieldView item)
        {
            if (m_Text != null)
            {
                string[] textFields = Documents ? new string[] { "Description", "LongDescription", "NoteText" } : new string[] { "Text" };
                bool any = false;
                foreach (string field in textFields)
                    any = any || m_Text.IsMatch(item.Get(field) ?? "");
                if (!any)
                    return false;
            }
            if ((m_Start != null || m_End != null) && !SearchEvaluator.InRange(item.Get("DateTime"), m_Start, m_End))
                return false;
            if (m_Types.Count > 0)
            {
                string type = item.Get("Type");
                string typeName = Documents ? null : item.Get("TypeName");
                bool any = false;
                foreach (string t in m_Types)
                    any = any || string.Equals(t, type, StringComparison.OrdinalIgnoreCase) || string.Equals(t, typeName, StringComparison.OrdinalIgnoreCase);
                if (!any)
                    return false;
            }
            if (m_Creator != null && !string.Equals(m_Creator, item.Get("Creator"), StringComparison.OrdinalIgnoreCase))
                return false;
            if (m_Owner != null && !string.Equals(m_Owner, item.Get("Owner"), StringComparison.OrdinalIgnoreCase))
                return false;
            if (m_Name != null && !m_Name.IsMatch(item.Get("Description") ?? ""))
                return false;
            if (m_MinimumKBytes > 0)
            {
                double bytes;
                if (!SearchEvaluator.TryNumber(item.Get("DocumentBytes"), out bytes) || bytes < m_MinimumKBytes * 1024)
                    return false;
            }
            if (m_Category != null && !string.Equals(m_Category, item.Get("Category"), StringComparison.OrdinalIgnoreCase))
                return false;
            return true;
        }
    }

    /// <summary>
    /// Reads one search string into SearchNodes; any fault throws MxException naming the place.
    /// </summary>
    internal sealed class SearchParser
    {
        private readonly string m_Text;
        private int m_Pos;

        public SearchParser(string text)
        {
            m_Text = text;
        }

        public SearchNode ParseAll()
        {
            SearchNode node = ParseCondition();
            SkipSpace();
            if (m_Pos < m_Text.Length)
                throw Error("unexpected text after the end");
            return node;
        }

        private SearchNode ParseCondition()
        {
            SkipSpace();
            int start = m_Pos;
            while (m_Pos < m_Text.Length && char.IsLetter(m_Text[m_Pos]))
                m_Pos++;
            string op = m_Text.Substring(start, m_Pos - start).ToUpperInvariant();
            if (op.Length == 0)
                throw Error("an operator was expected");
            SkipSpace();
            if (m_Pos >= m_Text.Length || m_Text[m_Pos] != '(')
                throw Error("'(' was expected after " + op);
            m_Pos++;

            if (op == "AND" || op == "OR")
                return new SearchGroup(op == "AND", ParseOperands());

            int argsAt = m_Pos;
            List<string> args = ParseValues();
            bool udf = Regex.IsMatch(op, "^N?(EQ|LIKE|RANGE)$") && args.Count == (op.EndsWith("RANGE") ? 4 : 3) && string.Equals(args[0], "UDF", StringComparison.OrdinalIgnoreCase);
            if (udf)
                args.RemoveAt(0);
            switch (op)
            {
                case "EQ":
                case "NEQ":
                    Count(op, args, 2, 2, argsAt);
                    // A '%' in an EQ value is a wildcard, as in LIKE (the knowledge-base search's EQ(NAME,"%word")).
                    return new SearchCompare(args[1].IndexOf('%') >= 0 ? SearchCompareKind.Like : SearchCompareKind.Equal, op == "NEQ", Field(op, args, argsAt), args[1], null) { Udf = udf };
                case "LIKE":
                case "NLIKE":
                    Count(op, args, 2, 2, argsAt);
                    return new SearchCompare(SearchCompareKind.Like, op == "NLIKE", Field(op, args, argsAt), args[1], null) { Udf = udf };
                case "RANGE":
                case "NRANGE":
                    Count(op, args, 3, 3, argsAt);
                    return new SearchCompare(SearchCompareKind.Range, op == "NRANGE", Field(op, args, argsAt), args[1], args[2]) { Udf = udf };
                case "KEY":
                    Count(op, args, 1, 1, argsAt);
                    return new SearchKeys(args);
                case "LIST":
                    return new SearchKeys(args);
                case "FLIST":
                    Count(op, args, 1, 1, argsAt);
                    return new SearchFavoriteList(args[0]);
                case "WNOTE":
                case "NWNOTE":
                    Count(op, args, 1, 6, argsAt);
                    return new SearchAttachment(false, op == "NWNOTE", args);
                case "WDOC":
                case "NWDOC":
                    Count(op, args, 1, 8, argsAt);
                    return new SearchAttachment(true, op == "NWDOC", args);
            }
            m_Pos = start;
            throw Error("unknown operator " + op);
        }

        /// <summary>
        /// Conditions up to the closing ')'; empty places (",," or a trailing ",") are left out.
        /// </summary>
        private List<SearchNode> ParseOperands()
        {
            List<SearchNode> operands = new List<SearchNode>();
            while (true)
            {
                SkipSpace();
                if (m_Pos >= m_Text.Length)
                    throw Error("')' is missing");
                char c = m_Text[m_Pos];
                if (c == ')')
                {
                    m_Pos++;
                    return operands;
                }
                if (c == ',')
                {
                    m_Pos++;
                    continue;
                }
                operands.Add(ParseCondition());
                SkipSpace();
                if (m_Pos < m_Text.Length && m_Text[m_Pos] != ',' && m_Text[m_Pos] != ')')
                    throw Error("',' or ')' was expected");
            }
        }

        private List<string> ParseValues()
        {
            List<string> values = new List<string>();
            SkipSpace();
            if (m_Pos < m_Text.Length && m_Text[m_Pos] == ')')
            {
                m_Pos++;
                return values;
            }
            while (true)
            {
                values.Add(ParseValue());
                SkipSpace();
                if (m_Pos >= m_Text.Length)
                    throw Error("')' is missing");
                char c = m_Text[m_Pos++];
                if (c == ')')
                    return values;
                if (c != ',')
                {
                    m_Pos--;
                    throw Error("',' or ')' was expected");
                }
            }
        }

        private string ParseValue()
        {
            SkipSpace();
            if (m_Pos < m_Text.Length && (m_Text[m_Pos] == '"' || m_Text[m_Pos] == '\''))
            {
                char quote = m_Text[m_Pos];
                int start = m_Pos++;
                StringBuilder value = new StringBuilder();
                while (true)
                {
                    if (m_Pos >= m_Text.Length)
                    {
                        m_Pos = start;
                        throw Error("a quoted value is not closed");
                    }
                    char c = m_Text[m_Pos++];
                    if (c == quote)
                    {
                        if (m_Pos < m_Text.Length && m_Text[m_Pos] == quote)
                        {
                            value.Append(quote);
                            m_Pos++;
                            continue;
                        }
                        return value.ToString();
                    }
                    value.Append(c);
                }
            }
            int from = m_Pos;
            while (m_Pos < m_Text.Length && m_Text[m_Pos] != ',' && m_Text[m_Pos] != ')')
                m_Pos++;
            return m_Text.Substring(from, m_Pos - from).Trim();
        }

        private void Count(string op, List<string> args, int min, int max, int at)
        {
            if (args.Count < min || args.Count > max)
            {
                m_Pos = at;
                string wanted = min == max ? min.ToString(CultureInfo.InvariantCulture) : min + " to " + max;
                throw Error(op + " takes " + wanted + " values, not " + args.Count);
            }
        }

        private string Field(string op, List<string> args, int at)
        {
            if (args[0].Length == 0)
            {
                m_Pos = at;
                throw Error(op + " has no field name");
            }
            return args[0];
        }

        private void SkipSpace()
        {
            while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos]))
                m_Pos++;
        }

        private MxException Error(string message)
        {
            return SearchEvaluator.SearchError(message, "at position " + m_Pos + " of " + m_Text);
        }
    }
}
