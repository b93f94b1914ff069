namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Represents the remote control user interaction tab of the component configuration; the component neither reads nor sets a value of it.
    /// </summary>
    public class RemoteControlUserInteractionConfiguration
    {
        /// <summary>
        /// Internal, so only this assembly creates it; it holds no state.
        /// </summary>
        internal RemoteControlUserInteractionConfiguration()
        {
        }
    }
}
