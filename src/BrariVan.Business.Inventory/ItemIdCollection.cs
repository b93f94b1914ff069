using System;
using System.Collections.Generic;
using BrariVan.Utility.Common;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Defines the int based collection necessary for batch item transferring.
    /// </summary>
    public class ItemIdCollection : List<Int32>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ItemIdCollection type.
        /// </summary>
        /// <returns>Default constructor.</returns>
        public ItemIdCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ItemIdCollection type using the specified
        /// collection.
        /// </summary>
        /// <param name="source">Collection of items to be transferred.</param>
        /// <returns>New instance.</returns>
        public ItemIdCollection(IEnumerable<Int32> source)
            : base(source)
        {
        }

        #endregion

        /// <summary>
        /// This gives a readable list of the ids for logs and error messages. The exact format
        /// comes from StringUtility.StringFromCollection.
        /// </summary>
        public override string ToString()
        {
            return StringUtility.StringFromCollection(this);
        }
    }
}
