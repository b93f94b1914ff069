using System;
using BrariVan.Framework.ErrorHandling;
using System.Runtime.Serialization;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Defines an exception thrown by Inventory methods when a PropertyValue
    /// is invalid.
    /// </summary>
    [Serializable]
    public class InvalidPropertyValueException : InventoryException
    {
        #region Constructors

        /// <summary>
        /// This form carries no ErrorCode or message parameters. Whatever the base class reports
        /// for it is all a handler gets.
        /// </summary>
        public InvalidPropertyValueException()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="InvalidPropertyValueException"/> maintaining the specified inputs.
        /// </summary>
        /// <param name="code">The error code to use when handling this <see cref="Exception"/>.</param>
        /// <param name="parameters">The list of parameters to use when generating the user-friendly message.</param>
        public InvalidPropertyValueException(ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="InvalidPropertyValueException"/> maintaining the specified inputs.
        /// </summary>
        /// <param name="wrappedException">The Exception containing the original error message or condition.</param>
        /// <param name="code">The error code to use when handling this <see cref="Exception"/>.</param>
        /// <param name="parameters">The list of parameters to use when generating the user-friendly message.</param>
        public InvalidPropertyValueException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(wrappedException, code, parameters)
        {
        }

        /// <summary>
        /// This wraps an inner exception without an ErrorCode, so the base class decides which code
        /// and message are reported.
        /// </summary>
        public InvalidPropertyValueException(Exception wrappedException)
            : base(wrappedException)
        {
        }

        /// <summary>
        /// The [Serializable] exception needs this constructor. Runtime serialization calls it to
        /// rebuild the instance, and removing it breaks deserialization.
        /// </summary>
        protected InvalidPropertyValueException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion Constructors
    }
}
