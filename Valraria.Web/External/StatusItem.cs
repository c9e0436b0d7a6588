/*
 * Counts how often one type string is offered and renders that count with a singular or plural
 * label.
 */
using System;

namespace Valraria.External
{
    /// <summary>
    /// Record the value and count of a single item in a possible set
    /// </summary>
    public class StatusItem
    {
        public string Type, Plural, Singular;
        public int Count;

        public StatusItem(string type, string singular, string plural)
        {
            Type = type;
            Plural = plural;
            Singular = singular;
            Count = 0;
        }

        /// <summary>
        /// Counts only an exact, case-sensitive match and returns whether it matched.
        /// </summary>
        public bool Add(string type)
        {
            if (Type == type) Count++;
            return Type == type;
        }

        public string Text
        {
            get
            {
                // Example: Count 3 with plural "cases" gives "3 cases"; Count 1 uses the singular
                // label; zero gives an empty string.
                if (Count == 0) return "";
                else if (Count == 1) return "1 " + Singular;
                else return Count + " " + Plural;
            }
        }
    }
}
