using System;
using System.Text;

namespace Valraria.Data
{
    /// <summary>
    /// Builds the search strings that every ReadList takes: OP(Field,"value",...), values quoted
    /// with an inner quote doubled, so any value comes back unchanged. A class that derives from it
    /// walks a search string: InitString reads it, SetFiltersGeneric calls the Do...Filter methods
    /// for its conditions in order.
    /// </summary>
    public class MxSearchString
    {
        /// <summary>
        /// Search value that stands for "the field has no value": EQ(Field, code) matches an empty
        /// field, NEQ(Field, code) a field with a value.
        /// </summary>
        public const string NoValueAssignedCode = "@NOVALUE@";

        /// <summary>
        /// What a page shows for NoValueAssignedCode, HTML-encoded.
        /// </summary>
        public const string NoValueAssignedValue = "&lt;No Value Assigned&gt;";

        private string m_SearchString;

        protected MxSearchString()
        {
        }

        public static string MakeEQ(string sFieldName, string sSearch)
        {
            return Condition("EQ", sFieldName, sSearch);
        }

        public static string MakeNEQ(string sFieldName, string sSearch)
        {
            return Condition("NEQ", sFieldName, sSearch);
        }

        /// <summary>
        /// SQL-style pattern: % any text, _ one character.
        /// </summary>
        public static string MakeLIKE(string sFieldName, string sSearch)
        {
            return Condition("LIKE", sFieldName, sSearch);
        }

        public static string MakeNLIKE(string sFieldName, string sSearch)
        {
            return Condition("NLIKE", sFieldName, sSearch);
        }

        /// <summary>
        /// Low..high, both inclusive; an empty bound is open.
        /// </summary>
        public static string MakeRANGE(string sFieldName, string sLowSearch, string sHighSearch)
        {
            return Condition("RANGE", sFieldName, sLowSearch, sHighSearch);
        }

        public static string MakeNRANGE(string sFieldName, string sLowSearch, string sHighSearch)
        {
            return Condition("NRANGE", sFieldName, sLowSearch, sHighSearch);
        }

        public static string MakeKEY(string sKey)
        {
            return "KEY(" + Quote(sKey) + ")";
        }

        /// <summary>
        /// Any of the keys; null or empty keys are left out.
        /// </summary>
        public static string MakeLIST(params string[] sKeys)
        {
            StringBuilder list = new StringBuilder("LIST(");
            bool first = true;
            if (sKeys != null)
            {
                foreach (string key in sKeys)
                {
                    if (string.IsNullOrEmpty(key))
                        continue;
                    if (!first)
                        list.Append(',');
                    list.Append(Quote(key));
                    first = false;
                }
            }
            return list.Append(')').ToString();
        }

        public static string MakeFLIST(string sFavoriteListKey)
        {
            return "FLIST(" + Quote(sFavoriteListKey) + ")";
        }

        /// <summary>
        /// All operands; empty ones are left out, one operand is returned as it is, none gives "".
        /// </summary>
        public static string MakeAND(params string[] sOperands)
        {
            return Group("AND", sOperands);
        }

        public static string MakeOR(params string[] sOperands)
        {
            return Group("OR", sOperands);
        }

        /// <summary>
        /// Entries with a note whose text contains sNoteText (% and _ wildcards), dated within
        /// sStartDate..sEndDate, of one of sTypes (type numbers or names, separated by commas), by
        /// sCreator, owned by sOwner; an empty argument filters nothing. A date that is not a date
        /// throws MxException.
        /// </summary>
        public static string MakeWNOTE(string sNoteText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner)
        {
            return Attachment("WNOTE", sNoteText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
        }

        public static string MakeNWNOTE(string sNoteText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner)
        {
            return Attachment("NWNOTE", sNoteText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
        }

        /// <summary>
        /// As MakeWNOTE, for documents: the text is looked for in the document's description, long
        /// description and note text.
        /// </summary>
        public static string MakeWDOC(string sDocText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner)
        {
            return Attachment("WDOC", sDocText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
        }

        public static string MakeNWDOC(string sDocText, string sStartDate, string sEndDate, string sTypes, string sCreator, string sOwner)
        {
            return Attachment("NWDOC", sDocText, sStartDate, sEndDate, sTypes, sCreator, sOwner);
        }

        /// <summary>
        /// Keeps a search string for SetFiltersGeneric, which reads it.
        /// </summary>
        protected void InitString(string SearchString)
        {
            m_SearchString = SearchString;
        }

        /// <summary>
        /// Calls the Do...Filter methods for the string given to InitString: DoStartFilter(1) for
        /// AND and (2) for OR, the operands, DoEndFilter; DoKeyFilter for each key of KEY and LIST;
        /// the field conditions with the field as written and as VerifyField returns it, or the UDF
        /// form (with the field key) for OP(UDF,"key",...) and when VerifyField returns nothing. FLIST,
        /// WNOTE and WDOC call none. A string that is not valid throws MxProcessSearchStringException.
        /// </summary>
        protected void SetFiltersGeneric()
        {
            SearchNode root;
            try { root = SearchEvaluator.Parse(m_SearchString).Root; }
            catch (MxException e) { throw new MxProcessSearchStringException(e.ErrorMessage, e.ErrorDetail); }
            if (root != null)
                Walk(root);
        }

        /// <summary>
        /// The field a condition names; null or empty makes it a UDF condition on that key.
        /// </summary>
        protected virtual string VerifyField(string FieldName, int dummy)
        {
            return FieldName;
        }

        protected virtual void DoStartFilter(int iType)
        {
        }

        protected virtual void DoEndFilter()
        {
        }

        protected virtual void DoKeyFilter(string sKeyValue)
        {
        }

        protected virtual void DoEqualFilter(string sFriendlyField, string sField, string sSearch, bool bNeg)
        {
        }

        protected virtual void DoEqualFilterUDF(string sFieldKey, string sSearch, bool bNeg)
        {
        }

        protected virtual void DoLikeFilter(string sFriendlyField, string sField, string sSearch, bool bNeg)
        {
        }

        protected virtual void DoLikeFilterUDF(string sFieldKey, string sSearch, bool bNeg)
        {
        }

        protected virtual void DoRangeFilter(string sFriendlyField, string sField, string sMin, string sMax, bool bNeg)
        {
        }

        protected virtual void DoRangeFilterUDF(string sFieldKey, string sMin, string sMax, bool bNeg)
        {
        }

        private void Walk(SearchNode node)
        {
            SearchGroup group = node as SearchGroup;
            if (group != null)
            {
                DoStartFilter(group.IsAnd ? 1 : 2);
                foreach (SearchNode operand in group.Operands)
                    Walk(operand);
                DoEndFilter();
                return;
            }
            SearchKeys keys = node as SearchKeys;
            if (keys != null)
            {
                foreach (string key in keys.Keys)
                    DoKeyFilter(key);
                return;
            }
            SearchCompare compare = node as SearchCompare;
            if (compare == null)
                return;
            string field = compare.Udf ? null : VerifyField(compare.Field, 0);
            bool udf = string.IsNullOrEmpty(field);
            switch (compare.Kind)
            {
                case SearchCompareKind.Equal:
                    if (udf)
                        DoEqualFilterUDF(compare.Field, compare.Value, compare.Negate);
                    else
                        DoEqualFilter(compare.Field, field, compare.Value, compare.Negate);
                    break;
                case SearchCompareKind.Like:
                    if (udf)
                        DoLikeFilterUDF(compare.Field, compare.Value, compare.Negate);
                    else
                        DoLikeFilter(compare.Field, field, compare.Value, compare.Negate);
                    break;
                case SearchCompareKind.Range:
                    if (udf)
                        DoRangeFilterUDF(compare.Field, compare.Value, compare.High, compare.Negate);
                    else
                        DoRangeFilter(compare.Field, field, compare.Value, compare.High, compare.Negate);
                    break;
            }
        }

        private static string Condition(string op, string field, params string[] values)
        {
            if (field == null || field.Trim().Length == 0)
                throw new MxException("A search condition needs a field name.", "Make" + op + " was given no field name");
            StringBuilder condition = new StringBuilder(op).Append('(').Append(FieldToken(field));
            foreach (string value in values)
                condition.Append(',').Append(Quote(value));
            return condition.Append(')').ToString();
        }

        private static string Group(string op, string[] operands)
        {
            StringBuilder group = new StringBuilder();
            string single = null;
            int count = 0;
            if (operands != null)
            {
                foreach (string operand in operands)
                {
                    if (operand == null || operand.Trim().Length == 0)
                        continue;
                    if (count > 0)
                        group.Append(',');
                    group.Append(operand);
                    single = operand;
                    count++;
                }
            }
            if (count == 0)
                return "";
            if (count == 1)
                return single;
            return op + "(" + group + ")";
        }

        private static string Attachment(string op, string text, string startDate, string endDate, string types, string creator, string owner)
        {
            SearchEvaluator.CheckDate(startDate, "the start date");
            SearchEvaluator.CheckDate(endDate, "the end date");
            return op + "(" + Quote(text) + "," + Quote(startDate) + "," + Quote(endDate) + "," + Quote(types) + ","
                + Quote(creator) + "," + Quote(owner) + ")";
        }

        /// <summary>
        /// A plain name (letters, digits, '_', '.') stays bare; any other is quoted.
        /// </summary>
        private static string FieldToken(string field)
        {
            foreach (char c in field)
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                    return Quote(field);
            return field;
        }

        private static string Quote(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "\"\"") + "\"";
        }
    }
}
