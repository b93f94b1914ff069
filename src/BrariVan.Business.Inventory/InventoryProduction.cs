namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// The production instance that <see cref="InventoryFactory"/> creates: an interceptor over a new secure delegator.
    /// </summary>
    public class InventoryProduction : InventoryInterceptor
    {
        public InventoryProduction()
        {
            // Each production instance gets its own new delegator, never a shared one.
            SecureDelegator = new InventorySecureDelegator();
        }
    }
}
