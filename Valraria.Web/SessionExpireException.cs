using System;

namespace Valraria.Web
{
    /// <summary>A request came after the session that held the login had ended.</summary>
    public partial class SessionExpireException : Exception
    {
        public SessionExpireException() : base("Your session has timed out.") { }
    }
}
