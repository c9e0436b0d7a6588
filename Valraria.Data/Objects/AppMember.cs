using System;

namespace Valraria.Data
{
    public class AppMember : MxAbObject
    {
        public string Id;
        public string ColorRef;
        public int LegendCheck;
        public string DisplayRsvp;
        public string DisplayName;

        public AppMember()
        {
        }
    }
}
