namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// MAC OS Server connection type.
    /// </summary>
    public enum MacAuditServerConnectionType
    {
        /// <summary>
        /// SOAP protocol.
        /// </summary>
        SOAP = 0,

        /// <summary>
        /// AFP protocol.
        /// </summary>
        AFP = 1,

        /// <summary>
        /// SMB protocol.
        /// </summary>
        SMB = 2
    }
}
