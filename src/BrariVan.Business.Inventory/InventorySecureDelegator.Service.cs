using BrariVan.Framework.Component;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Runs the Inventory operations for the interceptor: each operation first demands the credentials' permission
    /// for its <see cref="InventorySecurableOperations"/> operation, then does the work through the data access objects.
    /// </summary>
    public partial class InventorySecureDelegator : IInventorySecureDelegator
    {
        #region IComponentSecureDelegator Members

        private object _initData;

        /// <summary>
        /// Reports this component as "Inventory", together with the type name of
        /// InventoryProduction and the version of this assembly.
        /// </summary>
        public InstanceInformation GetInstanceInformation()
        {
            return new InstanceInformation("Inventory", typeof(InventoryProduction).FullName,
                typeof(InventorySecureDelegator).Assembly.GetName().Version.ToString());
        }

        public void OnInit(object initData)
        {
            _initData = initData;
        }

        /// <summary>
        /// Clears _assetComponents so nothing set up under the previous init data outlives the new
        /// data.
        /// </summary>
        public void OnReinit(object initData)
        {
            _initData = initData;
            _assetComponents = null;
        }

        public void OnRegister()
        {
            _assetComponents = null;
        }

        public void OnRelease()
        {
            _assetComponents = null;
        }

        public void OnDispose()
        {
            Dispose();
        }

        public void Dispose()
        {
            _initData = null;
            _assetComponents = null;
        }

        #endregion
    }
}
