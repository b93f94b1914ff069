/*
 * Sets up an inventory with a few sample records and reads them back. Credentials are used both to
 * get the inventory component and to open one database session. The session is connected twice.
 * The first connection creates two asset types, a laptop asset, a monitor product type and a
 * product, then saves them. The second connection lists the asset types and reads the product and
 * laptop back.
 */
using System;
using BrariVan.Business.Inventory;
using BrariVan.Core.BOM.Inventory;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;

namespace InventoryHost
{
    /// <summary>
    /// The host's part: gets the Inventory component from its factory, opens a session and runs a few operations.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            SecurityCredentials credentials = new SecurityCredentials(1, "administrator");
            Inventory inventory = InventoryFactory.GetInstance(credentials);
            Console.WriteLine("Instance: " + InventoryFactory.GetInstanceInformation());

            DBSession session = DBSession.OpenNew(credentials);
            // Declared outside the first connection block so the second block can look the same
            // asset up again by its Id.
            Asset laptop;
            using (session.Connect())
            {
                AssetType computers = new AssetType { Name = "Computer", IsSystemType = true, IsComputer = true };
                inventory.PersistAssetType(session, computers);
                // The laptop type names the computer type as its Parent, which was persisted just
                // before it.
                AssetType laptops = new AssetType { Name = "Laptop", Parent = computers };
                inventory.PersistAssetType(session, laptops);
                laptop = inventory.BuildAsset(session, inventory.GetAssetTypeInfo(session, laptops.Id));
                laptop.Name = "LAPTOP-01";
                inventory.PersistAsset(session, laptop);
                ProductType monitors = new ProductType { Name = "Monitor" };
                inventory.PersistProductType(session, monitors);
                inventory.PersistProduct(session, new Product { Description = "Flat panel 24in", ProductType = monitors });
                // Saving happens while the first connection is still open, after every record has
                // been persisted.
                session.SaveChanges();
            }

            using (session.Connect())
            {
                foreach (AssetTypeInfo type in inventory.GetAllAssetTypeInfos(session))
                {
                    Console.WriteLine("Asset type {0}: {1}", type.Id, type.Name);
                }
                // Finds the product by the same description and product type name it was created
                // with.
                Product product = inventory.GetProduct(session, "Flat panel 24in", "Monitor");
                Console.WriteLine("Product {0}: {1} ({2})", product.Id, product.Description, product.ProductType.Name);
                Asset asset = inventory.GetAsset(session, laptop.Id);
                Console.WriteLine("Asset {0}: {1} ({2})", asset.Id, asset.Name, inventory.BuildAssetTypeName(asset.AssetType.Id));
            }
        }
    }
}
