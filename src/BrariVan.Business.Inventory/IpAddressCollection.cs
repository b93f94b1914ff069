using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Collection of IpAddresses
    /// </summary>
    public class IpAddressCollection : Collection<IpAddress>
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IpAddressCollection"/> class.
        /// </summary>
        public IpAddressCollection()
        {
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
            StringBuilder sb = new StringBuilder();
            foreach (IpAddress ipAddress in this)
            {
                sb.AppendFormat("{0}", ipAddress.ToString());
                sb.Append(";");
            }
            if (sb.Length > 0)
            {
                // Drops the trailing ";". An empty collection skips this and gives "".
                sb.Remove(sb.Length - 1, 1);
            }
            return sb.ToString();
        }
        #endregion
    }
}
