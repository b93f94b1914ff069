/*
 * Plain data holder that pairs an audit mode id with a metadata id and carries a localized name
 * set separately; its shape matches AssetInfoPrompt field for field.
 */
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// This class helps to get task available validations from 
    /// audit mode dictionary
    /// </summary>
    public class AuditMode
    {


        public string AuditModeLocalizedName
        {
            get { return _auditModeLocalizedName; }
            set { _auditModeLocalizedName = value; }
        }

        public int AuditModeID
        {
            get { return _auditModeID; }
            set { _auditModeID = value; }
        }

        public int AuditModeMetadataId
        {
            get { return _auditModeMetadataId; }
            set { _auditModeMetadataId = value; }
        }

        #region constructor
        /// <summary>
        /// Leaves both ids at zero and the name null.
        /// </summary>
        public AuditMode()
        {

        }

        /// <summary>
        /// Only the two ids are set; the localized name stays null until assigned.
        /// </summary>
        public AuditMode(int auditModeMetadataId, int auditModeID)
        {
            AuditModeMetadataId = auditModeMetadataId;
            AuditModeID = auditModeID;
        }
        #endregion

        private string _auditModeLocalizedName;
        private int _auditModeID;
        private int _auditModeMetadataId;
    }
}
