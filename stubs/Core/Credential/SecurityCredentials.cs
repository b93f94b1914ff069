// Stand-in for the maker's sign-in service (BrariVan.Core.Credential): a signed-in user (id, name) and the
// operations refused to that user. An operation that is not named falls to its default permission.
using System.Collections.Generic;
using BrariVan.Core.Security;

namespace BrariVan.Core.Credential
{
    public class SecurityCredentials
    {
        private readonly List<string> _refusedOperations;

        public SecurityCredentials(int userId, string userName, params string[] refusedOperations)
        {
            UserId = userId;
            UserName = userName;
            _refusedOperations = new List<string>(refusedOperations);
        }

        public int UserId { get; private set; }

        public string UserName { get; private set; }

        /// <summary>Whether the user may run the operation (its full name, e.g. "Inventory.Edit", may be refused).</summary>
        public bool IsAllowed(SecurableOperation operation)
        {
            if (_refusedOperations.Contains(operation.FullName))
            {
                return false;
            }
            return operation.DefaultPermission == SecurableOperationPermission.Unrestricted;
        }
    }
}
