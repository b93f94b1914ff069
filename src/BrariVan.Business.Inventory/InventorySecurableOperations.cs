/*
 * Defines the Inventory domain's securable operations as static fields and registers them on one
 * shared instance reached through Instance. Each field is built from the domain name, an operation
 * name and display text looked up in Localizer by a numeric metadata ID, all with Unrestricted
 * permission. Static initializers run in declaration order, so the domain name and IDs are set
 * before the operations, and the instance is created last, after every operation exists.
 */
using BrariVan.Core.Security;
using BrariVan.Core.Localization;

namespace BrariVan.Business.Inventory
{
    public class InventorySecurableOperations : ComponentSecurableOperations
    {
        #region Operations

        /// <summary>
        /// Registers the eight operations declared below. This only works because _instance is
        /// initialized after those static fields, so none of them is still null here.
        /// </summary>
        protected InventorySecurableOperations()
        {

            AddOperation(AddAsset);
            AddOperation(ViewAsset);
            AddOperation(EditAsset);
            AddOperation(DeleteAsset);
            AddOperation(AddOnTheFlyAssetType);
            AddOperation(AddOnTheFlyProductType);
            AddOperation(AddOnTheFlyMasterItem);
            AddOperation(Audit);
        }

        /// <summary>
        /// Must stay above the operation fields, because their initializers read it and would
        /// otherwise see null.
        /// </summary>
        protected static readonly string SecurityDomain = "Inventory";

        /// <summary>
        /// These IDs are only keys for Localizer display text, not operation names; like
        /// SecurityDomain, they must be declared before the fields that use them.
        /// </summary>
        static readonly int MetadataIDAddOnFlyAssetType = 1937;

        static readonly int MetadataIDAddOnFlyProductType = 1938;

        static readonly int MetadataIDAddAsset = 1945;
        static readonly int MetadataIDDeleteAsset = 1946;
        static readonly int MetadataIDModifyAsset = 1947;
        static readonly int MetadataIDViewAsset = 1948;

        static readonly int MetadataIDAddOnTheFlyMasterItem = 3903;


        static readonly int MetadataIDAuditing   = 1309;

        /// <summary>
        /// The three add-on-the-fly operations go through CreateAddOnTheFlyOperation with literal
        /// names, unlike the data operations further down.
        /// </summary>
        public static readonly AddOnTheFlySecurableOperation AddOnTheFlyProductType = CreateAddOnTheFlyOperation(SecurityDomain,
                                                                                                                 "AddOnTheFlyProductType",
                                                                                                                 Localizer[MetadataIDAddOnFlyProductType], 
                                                                                                                 SecurableOperationPermission.Unrestricted);

        public static readonly AddOnTheFlySecurableOperation AddOnTheFlyMasterItem = CreateAddOnTheFlyOperation(SecurityDomain,
                                                                                                                "AddOnTheFlyMasterItem",
                                                                                                                Localizer[MetadataIDAddOnTheFlyMasterItem],
                                                                                                                SecurableOperationPermission.Unrestricted);

        public static readonly AddOnTheFlySecurableOperation AddOnTheFlyAssetType = CreateAddOnTheFlyOperation(SecurityDomain,
                                                                                                               "AddOnTheFlyAssetType",
                                                                                                               Localizer[MetadataIDAddOnFlyAssetType],
                                                                                                               SecurableOperationPermission.Unrestricted);                                                                                                             

        /// <summary>
        /// The operation name comes from the enum member via ToString, so View yields "View" and
        /// the names stay tied to SecurableDataPermission.
        /// </summary>
        public static readonly SecurableOperation ViewAsset = CreateOperation(SecurityDomain,
           SecurableDataPermission.View.ToString(),
           Localizer[MetadataIDViewAsset],
           SecurableOperationPermission.Unrestricted);

        public static readonly SecurableOperation AddAsset = CreateOperation(SecurityDomain,
                 SecurableDataPermission.Add.ToString(),
                 Localizer[MetadataIDAddAsset],
                 SecurableOperationPermission.Unrestricted);

        public static readonly SecurableOperation EditAsset = CreateOperation(SecurityDomain,
                 SecurableDataPermission.Edit.ToString(),
                 Localizer[MetadataIDModifyAsset],
                 SecurableOperationPermission.Unrestricted);

        public static readonly SecurableOperation DeleteAsset = CreateOperation(SecurityDomain,
                  SecurableDataPermission.Delete.ToString(),
                  Localizer[MetadataIDDeleteAsset],
                  SecurableOperationPermission.Unrestricted);

        /// <summary>
        /// Audit has a literal name because it is not one of the SecurableDataPermission data
        /// operations.
        /// </summary>
        public static readonly SecurableOperation Audit = CreateOperation(SecurityDomain,
           "Audit",
           Localizer[MetadataIDAuditing],
           SecurableOperationPermission.Unrestricted);

        #endregion

        #region Instance

        public static InventorySecurableOperations Instance
        {
            get
            {
                return _instance;

            }
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Eagerly created and declared last so its constructor runs after every operation field is
        /// assigned; declared earlier, AddOperation would receive nulls.
        /// </summary>
        private static InventorySecurableOperations _instance = new InventorySecurableOperations();
        #endregion
    }
}
