using System.Collections.Generic;
using BrariVan.Core.BOM;
using BrariVan.Core.DataAccess;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents a collection of Asset record ids.
    /// </summary>
    public class AssetIdCollection : List<int>
    {
        /// <summary>
        /// Intializes a new instance of this class.
        /// </summary>
        public AssetIdCollection() { }        
    }
}
