/*
 * Orders tasks chronologically by parsing each task's date-time string and comparing tick counts;
 * a string DateTime.Parse cannot read makes the comparison throw FormatException.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.Wireless.Comparers
{
    public class TaskComparer : IComparer
    {
        public int Compare(object x, object y) 
        {
            return Compare((Task) x, (Task) y);
        }

        private int Compare(Task x, Task y)
        {
            return (Comparer.DefaultInvariant.Compare(DateTime.Parse(x.DateTime.Value).Ticks, DateTime.Parse(y.DateTime.Value).Ticks));
        }
    }    
}
