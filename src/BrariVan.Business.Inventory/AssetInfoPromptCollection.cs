using System.Collections.Generic;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Collection of asset info prompt
    /// </summary>
    public class AssetInfoPromptCollection : List<AssetInfoPrompt>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AssetInfoPromptCollection() { }
    }
}
