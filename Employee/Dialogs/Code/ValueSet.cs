using System;
using System.Collections;

namespace Valraria.Employee
{
    /// <summary>
    /// The search conditions on one field (as SearchStringParser reads them from a search
    /// string): its values or ranges, equal or not equal, all to match or one of them.
    /// </summary>
    [Serializable]
    public partial class ValueSet
    {
        public string FieldName;
        public bool IsEqual = true;
        public bool IsRange;
        public bool IsAbEntryKey;
        public bool DoMatchAll;
        public int MaxFieldID;

        /// <summary>The values (ValueRange) of the conditions.</summary>
        public ArrayList Values = new ArrayList();

        private readonly string m_FieldCode;
        private readonly int m_MaxFieldType;

        public ValueSet(MaxField maxField)
        {
            MaxFieldID = maxField.ID;
            m_MaxFieldType = maxField.Type;
            FieldName = maxField.Label;
            m_FieldCode = maxField.Key;
            IsAbEntryKey = maxField.IsAbEntryKey;
            InitKind(maxField);
        }

        /// <summary>The field's key as it was given (without the UDF form).</summary>
        public string FieldCodeClean
        {
            get { return m_FieldCode; }
        }

        public int Count
        {
            get { return Values.Count; }
        }

        /// <summary>All the values to match (true) or one of them.</summary>
        public void SetConditions(bool bMatchAll)
        {
            DoMatchAll = bMatchAll;
        }

        public void Add(object from, object to)
        {
            Values.Add(new ValueRange(from, to));
        }
    }

    /// <summary>One value, or a range from From to To, of a ValueSet.</summary>
    [Serializable]
    public partial class ValueRange
    {
        public object From;
        public object To;

        public ValueRange(object from, object to)
        {
            From = from;
            To = to;
        }

        /// <summary>From without the quotes (double, or single as the value-set dialog writes them) around a value.</summary>
        public string NonQuotedFrom
        {
            get { return Convert.ToString(NonQuoted(From)); }
        }

        public string NonQuotedTo
        {
            get { return Convert.ToString(NonQuoted(To)); }
        }

        private static object NonQuoted(object value)
        {
            string text = value as string;
            if (text != null && text.Length >= 2 && (text[0] == '"' || text[0] == '\'') && text[text.Length - 1] == text[0])
                return text.Substring(1, text.Length - 2);
            return value;
        }
    }
}
