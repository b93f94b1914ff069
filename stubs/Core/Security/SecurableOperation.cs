// Stand-in for the maker's security framework (BrariVan.Core.Security): a named operation of a security domain
// that credentials are allowed or refused.
using System.Security;
using BrariVan.Core.Credential;

namespace BrariVan.Core.Security
{
    public enum SecurableOperationPermission
    {
        Unrestricted
    }

    public enum SecurableDataPermission
    {
        View,
        Add,
        Edit,
        Delete
    }

    public class SecurableOperation
    {
        public SecurableOperation(string domain, string name, string displayName, SecurableOperationPermission defaultPermission)
        {
            FullName = domain + "." + name;
            DefaultPermission = defaultPermission;
        }

        public string FullName { get; private set; }

        public SecurableOperationPermission DefaultPermission { get; private set; }

        /// <summary>Throws a SecurityException unless the credentials are allowed this operation.</summary>
        public void Demand(SecurityCredentials credentials)
        {
            if (credentials == null || !credentials.IsAllowed(this))
            {
                throw new SecurityException("Operation " + FullName + " refused to " + (credentials == null ? "anonymous" : credentials.UserName) + ".");
            }
        }
    }

    public class AddOnTheFlySecurableOperation : SecurableOperation
    {
        public AddOnTheFlySecurableOperation(string domain, string name, string displayName, SecurableOperationPermission defaultPermission)
            : base(domain, name, displayName, defaultPermission)
        {
        }
    }
}
