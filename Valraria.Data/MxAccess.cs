using System;
using System.Collections.Generic;

namespace Valraria.Data
{
    /// <summary>
    /// Base of the access classes: the logged-in session they work for, and what every one of them
    /// offers about it.
    /// </summary>
    public class MxAccess
    {
        internal readonly MxSession Session;
        public bool PopulateFieldLabels = true;

        internal MxAccess(MxSession session)
        {
            Session = session;
        }

        internal MxStore Store
        {
            get { return Session.Store; }
        }

        public string GetLoggedInUserKey()
        {
            return Session.UserKey;
        }
    }

    public enum FetchStrategy
    {
        None = 0
    }
}
