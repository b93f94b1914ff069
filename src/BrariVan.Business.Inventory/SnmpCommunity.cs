namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// An SNMP community name used by asset discovery.
    /// </summary>
    public class SnmpCommunity
    {
        #region Member Variables
        /// <summary>
        /// The name is kept exactly as given, including null or empty. ToString returns it
        /// unchanged, and that text is what the collection saves.
        /// </summary>
        private readonly string _name;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SnmpCommunity"/> class.
        /// </summary>
        /// <param name="name">The community name.</param>
        public SnmpCommunity(string name)
        {
            _name = name;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the community name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
        #endregion
    }
}
