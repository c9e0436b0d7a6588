namespace Valraria.Wireless
{
    public partial class SessionTimeout
    {
        /// <summary>The session's string manager, when the session still has one.</summary>
        private RenvaZa.StrResourceMgr m_StrMgr;
    }
}
