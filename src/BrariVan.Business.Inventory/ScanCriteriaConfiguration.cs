namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the scan criteria tab of the component configuration; the component neither reads nor sets a value of it.
    /// </summary>
    public class ScanCriteriaConfiguration
    {
        /// <summary>
        /// Internal, so only this assembly creates it; it holds no state.
        /// </summary>
        internal ScanCriteriaConfiguration()
        {
        }
    }
}
