using System;

namespace Valraria.Data
{
    /// <summary>
    /// A member of an appointment: a user, a resource or a location, by key, with what a calendar
    /// shows of it.
    /// </summary>
    public partial class AppMember : MxAbObject
    {
        public string Id;
        public string ColorRef;
        public int LegendCheck;
        public string DisplayRsvp;
        public string DisplayName;

        public AppMember()
        {
        }

        /// <summary>
        /// The member of that key (a user, resource or location).
        /// </summary>
        public AppMember(string key)
        {
            Key = key;
        }
    }
}
