using System.Collections.Generic;
using BrariVan.Utility.CodeGeneration;
using System.Security;


namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Collection of audit mode
    /// </summary>
    public class AuditModeCollection : List<AuditMode>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AuditModeCollection() { }
    }
}
