// Stand-in for the maker's security framework (BrariVan.Core.Security): the set of operations a component secures.
using System.Collections.Generic;
using BrariVan.Core.Localization;

namespace BrariVan.Core.Security
{
    public abstract class ComponentSecurableOperations
    {
        private readonly List<SecurableOperation> _operations = new List<SecurableOperation>();

        protected static readonly Localizer Localizer = new Localizer();

        protected void AddOperation(SecurableOperation operation)
        {
            _operations.Add(operation);
        }

        protected static SecurableOperation CreateOperation(string domain, string name, string displayName, SecurableOperationPermission defaultPermission)
        {
            return new SecurableOperation(domain, name, displayName, defaultPermission);
        }

        protected static AddOnTheFlySecurableOperation CreateAddOnTheFlyOperation(string domain, string name, string displayName, SecurableOperationPermission defaultPermission)
        {
            return new AddOnTheFlySecurableOperation(domain, name, displayName, defaultPermission);
        }
    }
}
