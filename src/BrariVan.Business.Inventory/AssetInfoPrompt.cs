/*
 * Plain data holder that pairs a prompt id with a metadata id and carries a localized display name
 * that callers set separately.
 */
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// This class helps to get task available validations from 
    /// asset info prompt dictionary
    /// </summary>
    public class AssetInfoPrompt
    {
        public string AssetInfoPromptLocalizedName
        {
            get { return _assetInfoPromptLocalizedName; }
            set { _assetInfoPromptLocalizedName = value; }
        }

        public int AssetInfoPromptID
        {
            get { return _assetInfoPromptID; }
            set { _assetInfoPromptID = value; }
        }

        public int AssetInfoPromptMetadataId
        {
            get { return _assetInfoPromptMetadataId; }
            set { _assetInfoPromptMetadataId = value; }
        }

        #region constructor
        /// <summary>
        /// Leaves both ids at zero and the name null; values are assigned later through the
        /// properties.
        /// </summary>
        public AssetInfoPrompt()
        {

        }

        /// <summary>
        /// Only the two ids are set here; the localized name stays null until it is assigned.
        /// </summary>
        public AssetInfoPrompt(int assetInfoPromptMetadataId, int assetInfoPromptID)
        {
            AssetInfoPromptMetadataId = assetInfoPromptMetadataId;
            AssetInfoPromptID = assetInfoPromptID;
        }
        #endregion

        private string _assetInfoPromptLocalizedName;
        private int _assetInfoPromptID;
        private int _assetInfoPromptMetadataId;
    }
}
