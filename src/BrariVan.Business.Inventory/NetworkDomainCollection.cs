/*
 * Holds network domain login entries and converts them to and from comma-separated text using
 * StringUtility's ANSI-quoting helpers. A NetworkDomain is built from one entry's text and written
 * back by ToString. NetworkDomainCollection quotes each entry's text again and joins the results,
 * producing the value NetworkDomainConfigurationHandler stores.
 */
using System.Collections.ObjectModel;
using System.Text;

namespace BrariVan.Business.Inventory
{
    public class NetworkDomain
    {
        private string _domainName;
        private string _loginName;
        private string _password;

        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                _domainName = value;
            }
        }

        public string LoginName
        {
            get
            {
                return _loginName;
            }
            set
            {
                _loginName = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        /// <summary>
        /// A null or empty string leaves all three fields null. Otherwise the text is split into
        /// quoted items and the first three are unquoted into domain, login and password, so fewer
        /// than three items throws IndexOutOfRangeException.
        /// </summary>
        public NetworkDomain(string domainInfo)
        {
            if (!string.IsNullOrEmpty(domainInfo))
            {
                string[] domainInfoParsedArray = BrariVan.Utility.Common.StringUtility.AnsiQuotedStringToArray(domainInfo);
                _domainName = BrariVan.Utility.Common.StringUtility.FromAnsiQuotedString( domainInfoParsedArray[0]);
                _loginName = BrariVan.Utility.Common.StringUtility.FromAnsiQuotedString( domainInfoParsedArray[1]);
                _password = BrariVan.Utility.Common.StringUtility.FromAnsiQuotedString( domainInfoParsedArray[2]);
            }
        }

        /// <summary>
        /// Produces three quoted values joined by commas, the form the constructor parses.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2}", BrariVan.Utility.Common.StringUtility.ToAnsiQuotedString(DomainName), BrariVan.Utility.Common.StringUtility.ToAnsiQuotedString(LoginName), BrariVan.Utility.Common.StringUtility.ToAnsiQuotedString(Password));
        }
    }

    public class NetworkDomainCollection : Collection<NetworkDomain>
    {
        public NetworkDomainCollection()
            : base()
        {
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (NetworkDomain domain in this)
            {
                builder.Append(BrariVan.Utility.Common.StringUtility.ToAnsiQuotedString(domain.ToString()));
                builder.Append(",");
            }
            // Removes the trailing comma; an empty collection yields an empty string.
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - 1, 1);
            }
            return builder.ToString();
        }
    }
}
