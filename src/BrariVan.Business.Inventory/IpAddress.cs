using System;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// IpAddress object 
    /// </summary>
    public class IpAddress
    {
        #region Constants
        const int _fromIndex = 0;
        const int _toIndex = 1;
        #endregion

        #region Member Variables
        private string _singleIP;
        private string _fromRange;
        private string _toRange;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the single IP for the scan option.
        /// </summary>
        /// <value>The single IP.</value>
        public string SingleIP
        {
            get { return _singleIP; }
            set { _singleIP = value; }
        }
        /// <summary>
        /// Gets or sets the from range for the scan option.
        /// </summary>
        /// <value>The from range.</value>
        public string FromRange
        {
            get { return _fromRange; }
            set { _fromRange = value; }
        }
        /// <summary>
        /// Gets or sets the to range for the scan option.
        /// </summary>
        /// <value>The to range.</value>
        public string ToRange
        {
            get { return _toRange; }
            set { _toRange = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IpAddress"/> class.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        public IpAddress(string ipAddress)
        {
            string[] ranges = ipAddress.Split(new string[] { "-" }, StringSplitOptions.None);
            if (ranges.Length > 1)
            {
                FromRange = ranges[_fromIndex];
                ToRange = ranges[_toIndex];
            }
            else
            {
                // Without a "-" the whole text is taken as one address, so an empty string gives
                // an empty SingleIP.
                SingleIP = ipAddress;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Returns null unless exactly one form is filled in. For example, a range with an
            // empty half gives null. The two conditions cannot both hold.
            string value = null;
            if (!string.IsNullOrEmpty(SingleIP) && string.IsNullOrEmpty(FromRange) && string.IsNullOrEmpty(ToRange))
            {
                value = string.Format("{0}", SingleIP);
            }
            if (string.IsNullOrEmpty(SingleIP) && !string.IsNullOrEmpty(FromRange) && !string.IsNullOrEmpty(ToRange))
            {
                value = string.Format("{0}-{1}", FromRange, ToRange);
            }
            return value;
        }
        #endregion
    }
}
