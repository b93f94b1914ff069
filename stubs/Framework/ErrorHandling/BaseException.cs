// Stand-in for the maker's error handling (BrariVan.Framework.ErrorHandling): an exception that carries an ErrorCode
// and its default message formatted with the exception's parameters.
using System;
using System.Runtime.Serialization;

namespace BrariVan.Framework.ErrorHandling
{
    [Serializable]
    public class BaseException : Exception
    {
        public BaseException()
        {
        }

        public BaseException(ErrorCode code, params object[] parameters)
            : this(null, code, parameters)
        {
        }

        public BaseException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(FormatMessage(code, parameters), wrappedException)
        {
            ErrorCode = code;
        }

        public BaseException(Exception wrappedException)
            : base(wrappedException.Message, wrappedException)
        {
        }

        protected BaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ErrorCode ErrorCode { get; private set; }

        private static string FormatMessage(ErrorCode code, object[] parameters)
        {
            string message = code.DefaultMessage;
            return parameters == null || parameters.Length == 0 ? message : string.Format(message, parameters);
        }
    }
}
