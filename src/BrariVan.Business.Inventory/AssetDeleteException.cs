using System;
using BrariVan.Utility.Common.Logging;
using BrariVan.Framework.ErrorHandling;
using System.Runtime.Serialization;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    #region AssetDeleteException
    /// <summary>
    /// Represents errors that occur while deleting assets by their ids.
    /// </summary>
    [Serializable]
    public class AssetDeleteException : InventoryException
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public AssetDeleteException() { }
        /// <summary>
        /// Initializes a new instance of this class with the specified <see cref="ErrorCode"/> and additional string parameters.
        /// </summary>
        /// <param name="code"><see cref="ErrorCode"/> that identifies the exception.</param>
        /// <param name="parameters">Parameters to be sent to embedded wrapped exception.</param>
        public AssetDeleteException(ErrorCode code, params object[] parameters) : base(code, parameters) { }
        /// <summary>
        /// Initializes a new instance of this class with the specified <see cref="ErrorCode"/>, wrapped exception, and additional string parameters.
        /// </summary>
        /// <param name="wrappedException">Exception which was called and received this exception.</param>
        /// <param name="code"><see cref="ErrorCode"/> that identifies the exception.</param>
        /// <param name="parameters">Parameters to be sent to embedded wrapped exception.</param>
        public AssetDeleteException(Exception wrappedException, ErrorCode code, params object[] parameters) : base(wrappedException, code, parameters) { }
        /// <summary>
        /// Initializes a new instance of this class with a wrapped exception.
        /// </summary>
        /// <param name="wrappedException"><see cref="Exception"/> which will be wrapped.</param>
        public AssetDeleteException(Exception wrappedException) : base(wrappedException) { }

        /// <summary>
        /// Initializes a new instance of this class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
        protected AssetDeleteException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion		        
    }
    #endregion
}
