/*
 * Declares an inventory-specific exception whose constructors each hand their arguments unchanged
 * to the InventoryException base, so it adds no state of its own and differs from the base only by
 * its type, which lets callers catch it separately.
 */
using System;
using System.Runtime.Serialization;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.Localization;
using System.Resources;
namespace BrariVan.Business.Inventory
{
    #region --> InvalidAssetException <--

    [Serializable]
    public class InvalidAssetException : InventoryException
    {
        #region Constructor

        public InvalidAssetException() 
            : base() 
        {
        }
        public InvalidAssetException(ErrorCode code, params object[] parameters)
            : base(code, parameters)
        {
        }
        public InvalidAssetException(Exception wrappedException, ErrorCode code, 
            params object[] parameters)
            : base(wrappedException, code, parameters) 
        {
        }
        public InvalidAssetException(Exception wrappedException)
            : base(wrappedException) 
        {
        }
        /// <summary>
        /// Follows the serialization constructor pattern for [Serializable] exceptions, so the base
        /// can rebuild a serialized instance from SerializationInfo and StreamingContext.
        /// </summary>
        protected InvalidAssetException(SerializationInfo info, 
            StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }

    #endregion
}
