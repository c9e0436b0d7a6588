using System;

namespace Valraria.Data
{
    /// <summary>
    /// The one error the library raises; callers show ErrorMessage and keep ErrorDetail for support.
    /// </summary>
    [Serializable]
    public class MxException : Exception
    {
        public string ErrorMessage;
        public string ErrorDetail;

        public MxException(string errorMessage, string errorDetail)
            : base(errorMessage)
        {
            ErrorMessage = errorMessage;
            ErrorDetail = errorDetail;
        }

        public MxException(string errorMessage)
            : this(errorMessage, string.Empty)
        {
        }
    }
}
