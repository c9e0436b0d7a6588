/*
 * Orders appointments earliest first by parsing each date-time string and comparing the resulting
 * ticks; no exception is caught here, so a parse failure reaches the caller of the sort.
 */
using Valraria.Data;
using System;
using System.Collections;


namespace Valraria.External.Content.MyWorkDay
{
    public class ApptComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            return Compare((Appointment)x, (Appointment)y);
        }
        private int Compare(Appointment x, Appointment y)
        {
            return Comparer.DefaultInvariant.Compare(System.DateTime.Parse(x.DateTime.Value).Ticks, System.DateTime.Parse(y.DateTime.Value).Ticks);
        }

    }
}
