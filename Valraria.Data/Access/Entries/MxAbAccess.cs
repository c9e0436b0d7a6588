namespace Valraria.Data
{
    /// <summary>
    /// The members every access offers, for callers without a login string: it works for the
    /// latest login of this process. Made with a login string, it is the base of the accesses
    /// that callers treat as one (AddressAccess).
    /// </summary>
    public class MxAbAccess : MxAccess
    {
        public MxAbAccess()
        {
        }

        internal MxAbAccess(MxSession session) : base(session)
        {
        }
    }
}
