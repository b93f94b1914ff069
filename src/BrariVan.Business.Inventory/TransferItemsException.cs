using System;
using System.Runtime.Serialization;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Defines an exception that is thrown when an error or condition is encountered while transfering Items.
    /// </summary>
    [Serializable]
    public class TransferItemsException : InventoryException
    {
        #region Initialize(s)

        /// <summary>
        /// This form carries no ErrorCode or message parameters. Handlers that look at the code to
        /// tell transfer failures apart get nothing from it.
        /// </summary>
        public TransferItemsException()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="TransferItemsException"/> maintaining the specified inputs.
        /// </summary>
        /// <param name="code">The error code to use when handling this <see cref="Exception"/>.</param>
        /// <param name="parameters">The list of parameters to use when generating the user-friendly message.</param>
        public TransferItemsException(ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="TransferItemsException"/> maintaining the specified inputs.
        /// </summary>
        /// <param name="wrappedException">The Exception containing the original error message or condition.</param>
        /// <param name="code">The error code to use when handling this <see cref="Exception"/>.</param>
        /// <param name="parameters">The list of parameters to use when generating the user-friendly message.</param>
        public TransferItemsException(Exception wrappedException, ErrorCode code, params object[] parameters)
            : base(wrappedException, code, parameters)
        {
        }

        /// <summary>
        /// This wraps an inner exception without an ErrorCode. The base class decides what is
        /// reported, so the row-count codes such as UnexpectedBatchTransferItemsRowCount are not
        /// set by this form.
        /// </summary>
        public TransferItemsException(Exception wrappedException)
            : base(wrappedException)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="TransferItemsException"/> from serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> containing the serialized data.</param>
        /// <param name="context">The <see cref="StreamingContext"/> in which to deserialize this instance.</param>
        protected TransferItemsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
