using System.Collections.ObjectModel;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Collection of SNMP communities, saved as their comma-separated names.
    /// </summary>
    public class SnmpCommunityCollection : Collection<SnmpCommunity>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SnmpCommunityCollection"/> class.
        /// </summary>
        public SnmpCommunityCollection()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the community names separated by commas.
        /// </summary>
        public override string ToString()
        {
            // Each community's ToString is joined with commas and no quoting, so a name that
            // contains a comma comes back as two communities on reload.
            return string.Join(",", this);
        }
        #endregion
    }
}
