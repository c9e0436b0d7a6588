/*
 * Sorts news items by a score of importance minus age in days, highest score first; an item whose
 * score throws while being computed keeps -9999999 and so sorts near the end.
 */
using System;
using System.Collections;
using Valraria.Data;

namespace Valraria.External.Content.MyWorkDay
{
    public class AnnouncementsComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            NewsItem ni1 = (NewsItem)x;
            NewsItem ni2 = (NewsItem)y;
            int first = -9999999;
            int second = -9999999;
            try
            {
                // For example, importance 10 and a release 3.5 days ago give 6.5, which the cast
                // truncates to 6.
                first = (int)(ni1.Importance.Value - System.DateTime.Now.Subtract(DateTime.Parse(ni1.ReleaseDate.Value)).TotalDays);
            }
            catch (Exception) { }
            try
            {
                second = (int)(ni2.Importance.Value - System.DateTime.Now.Subtract(DateTime.Parse(ni2.ReleaseDate.Value)).TotalDays);
            }
            catch (Exception) { }
            // The arguments are swapped so that higher scores come first.
            return Comparer.DefaultInvariant.Compare(second, first);
        }
    }
}
