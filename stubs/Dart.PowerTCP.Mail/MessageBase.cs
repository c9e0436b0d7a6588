// Stand-in for more of the PowerTCP Mail library (Dart.PowerTCP.Mail), which no package registry serves:
// the message base that a mailbox's messages are read through (the Employee e-mail dialog ViewEntry),
// and the address list a caller fills itself (MailAddresses, the Employee send e-mail dialog), which is
// the same list the message header gives; either may be taken as an ArrayList of its addresses.
using System.Collections;

namespace Dart.PowerTCP.Mail
{
    /// <summary>A message as it is held somewhere (a mailbox): the message itself.</summary>
    public abstract class MessageBase
    {
        public MessageStream Message { get { return ReadMessage(); } }

        protected abstract MessageStream ReadMessage();
    }

    public partial class ImapMessage : MessageBase
    {
        protected override MessageStream ReadMessage()
        {
            return Message;
        }
    }

    public partial class MailAddressCollection
    {
        /// <summary>An empty list.</summary>
        public MailAddressCollection() : this("") { }

        /// <summary>Adds the address "Name &lt;user@host&gt;" or "user@host".</summary>
        public void Add(string text)
        {
            AddText(text);
        }

        public static explicit operator ArrayList(MailAddressCollection list)
        {
            return new ArrayList(list.addresses);
        }
    }

    /// <summary>A list of addresses the caller adds to.</summary>
    public class MailAddresses : MailAddressCollection
    {
    }
}
