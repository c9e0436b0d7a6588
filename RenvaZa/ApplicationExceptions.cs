using System;
using Valraria;

namespace RenvaZa
{
    public class LoginInputException : Exception
    {
        public LoginInputException(string sMessage)
            : base(sMessage)
        {
        }
    }
    
    /// <summary>
    /// Generic exception to be thrown when a session-dependent operation is performed but an instance of the Session is not present.
    /// </summary>
    public class SessionExpiredException : Exception
    {
        public SessionExpiredException()
            : base("Your session has timed out.")
        {
        }
    }

    public class InvalidEntryTypeException : Exception
    {
        public InvalidEntryTypeException()
            : base("Unable to determine the current EntryType value in GetParentKeyByEntryType method.")
        {
        }
    }

    /// <summary>
    /// Exception thrown by RenvaZa.Preferences.KeyFields.EntryTypeUdfList when an additional user-defined field does not fit into the key fields list.
    /// </summary>
    public class KeyFieldListIsFullException : Exception
    {
        /// <summary>
        /// Limit is put into the message, so a limit of 10 reads "a maximum of 10 user-defined
        /// fields".
        /// </summary>
        public KeyFieldListIsFullException(int Limit)
            : base("Each key fields list can contain a maximum of " + Limit + " user-defined fields.")
        {
        }
    }

    public class InvalidAlarmLeadValueException : Exception
    {
        /// <summary>
        /// The given text becomes the exception message unchanged.
        /// </summary>
        public InvalidAlarmLeadValueException(string errMsg)
            : base(errMsg)                        
        {
        }
    }
}
