using System;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Defines a series of error codes, as well as default error messages, for managing
    /// Inventory-related exceptions.
    /// </summary>
    [Serializable]
    public sealed class InventoryErrorCode : ErrorCode
    {
        /// <summary>
        /// Represents the following exception
        /// <name>AssetCannotBeCopied</name>
        /// <description>Defines an exception specific to operations which
        ///              cannot copy an Asset instance.</description>
        /// <code>Business.Inventory.001</code>
        /// <defaultMessage>The specified Asset cannot be copied because it has been audited with a licensed Audit.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("The specified Asset cannot be copied because it has been audited with a licensed Audit.")]
        public static readonly InventoryErrorCode
            AssetCannotBeCopied = new InventoryErrorCode("Business.Inventory.001");


        /// <summary>
        /// Represents the following exception
        /// <name>AssetPropertyDefinitionIsNotPropertyCategoryKey</name>
        /// <description>Defines an exception specific to methods which
        ///              encounter an AssetPropertyDefinition instance that
        ///              cannot be cast to a PropertyCategoryKey instance
        ///              as expected.</description>
        /// <code>Business.Inventory.002</code>
        /// <defaultMessage>An AssetPropertyDefinition that is not a PropertyCategoryKey was passed to a method expecting an instance that is a PropertyCategoryKey.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An AssetPropertyDefinition that is not a PropertyCategoryKey was passed to a method expecting an instance that is a PropertyCategoryKey.")]
        public static readonly InventoryErrorCode
            AssetPropertyDefinitionIsNotPropertyCategoryKey = new InventoryErrorCode("Business.Inventory.002");

        /// <summary>
        /// Represents the following exception
        /// <name>PropertyValueNotFound</name>
        /// <description>Defines an exception specific to operations
        ///              which rely upon the existence of a PropertyValue instance.</description>
        /// <code>Business.Inventory.003</code>
        /// <defaultMessage>The specified PropertyValue ({0}) was not found.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("The specified PropertyValue ({0}) was not found.")]
        public static readonly InventoryErrorCode
            PropertyValueNotFound = new InventoryErrorCode("Business.Inventory.003");

        /// <summary>
        /// Represents the following exception
        /// <name>ErrorGettingPropertyValue</name>
        /// <description>Defines an exception specific to operations
        ///              which get a PropertyValue.</description>
        /// <code>Business.Inventory.004</code>
        /// <defaultMessage>An error occurred when getting a PropertyValue instance.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred when getting a PropertyValue instance.")]
        public static readonly InventoryErrorCode
            ErrorGettingPropertyValue = new InventoryErrorCode("Business.Inventory.004");


        /// <summary>
        /// Represents the following exception
        /// <name>NoPropertyValueFoundWithGroupId</name>
        /// <description>Defines an exception specific to operations which
        ///              encounter no matching PropertyValue instance
        ///              with the specified Group ID.</description>
        /// <code>Business.Inventory.005</code>
        /// <defaultMessage>A PropertyValue was expected with a specified Group ID but was not found.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("A PropertyValue was expected with a specified Group ID but was not found.")]
        public static readonly InventoryErrorCode
            NoPropertyValueFoundWithGroupId = new InventoryErrorCode("Business.Inventory.005");

        /// <summary>
        /// Represents the following exception
        /// <name>GroupIdIsNull</name>
        /// <description>Defines an exception specific to operations which
        ///              encounter a PropertyValue instance with a null GroupID
        ///              when not expected.</description>
        /// <code>Business.Inventory.006</code>
        /// <defaultMessage>The GroupID was null for the specified PropertyValue ({0}).</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("The GroupID was null for the specified PropertyValue ({0}).")]
        public static readonly InventoryErrorCode
            GroupIdIsNull = new InventoryErrorCode("Business.Inventory.006");

        /// <summary>
        /// Represents the following exception
        /// <name>ProductNotFound</name>
        /// <description>Defines an exception specific to operations
        ///              which rely upon the existence of a Product instance.</description>
        /// <code>Business.Inventory.007</code>
        /// <defaultMessage>The specified Product was not found.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("The specified Product was not found.")]
        public static readonly InventoryErrorCode
            ProductNotFound = new InventoryErrorCode("Business.Inventory.007");

        /// <summary>
        /// Represents the following exception
        /// <name>ProductAlreadyExists</name>
        /// <description>Defines an exception specific to operations
        ///              which attempt to persist a Product instance which
        ///              contains common data with another existing Product instance.</description>
        /// <code>Business.Inventory.008</code>
        /// <defaultMessage>A product of description: {0} and type {1} already exists.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("A product of description: {0} and type {1} already exists.")]
        public static readonly InventoryErrorCode
            ProductAlreadyExists = new InventoryErrorCode("Business.Inventory.008");

        /// <summary>
        /// <name>UnexpectedBatchAssetDeleteRowCount</name>
        /// <description>Defines an exception specific to operations
        ///              with unexpected batch delete row counts. </description>
        /// <code>Business.Inventory.009</code>
        /// <defaultMessage>An unexpected row count was observed When deleting a batch of Assets.  Expected {0} deleted row(s) but actually deleted {1} row(s).</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An unexpected row count was observed When deleting a batch of Assets.  Expected {0} deleted row(s) but actually deleted {1} row(s).")]
        public static readonly InventoryErrorCode
            UnexpectedBatchAssetDeleteRowCount = new InventoryErrorCode("Business.Inventory.009");

        /// <summary>
        /// <name>UnexpectedBatchTransferItemsRowCount</name>
        /// <description>Defines an exception specific to operations
        ///              with unexpected batch transfer row counts. </description>
        /// <code>Business.Inventory.010</code>
        /// <defaultMessage>An unexpected row count was observed When transferring a batch of Items.  Expected {0} transferred Item(s) but actually transferred {1} Item(s).</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An unexpected row count was observed When transferring a batch of Items.  Expected {0} transferred Item(s) but actually transferred {1} Item(s).")]
        public static readonly InventoryErrorCode
            UnexpectedBatchTransferItemsRowCount = new InventoryErrorCode("Business.Inventory.010");

        /// <summary>
        /// <name>DeleteAssetType</name>
        /// <description>Defines an exception specific to delete Assetr Type of an Asset. </description>
        /// <code>Business.Inventory.011</code>
        /// <defaultMessage>An error occurred while deleting an Asset Type.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while deleting an Asset Type.")]
        public static readonly InventoryErrorCode
            DeleteAssetType = new InventoryErrorCode("Business.Inventory.011");


        /// <summary>
        /// <name>LicenseAssetsForFile</name>
        /// <description>Defines an exception specific to license Asset for file. </description>
        /// <code>Business.Inventory.012</code>
        /// <defaultMessage>An error occurred while licensing assets for a file.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while licensing assets for a file.")]
        public static readonly InventoryErrorCode
            LicenseAssetsForFile = new InventoryErrorCode("Business.Inventory.012");

        /// <summary>
        /// <name>LicenseAssetsForProgram</name>
        /// <description>Defines an exception specific to license Asset for program. </description>
        /// <code>Business.Inventory.013</code>
        /// <defaultMessage>An error occurred while licensing assets for a file.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while licensing assets for a file.")]
        public static readonly InventoryErrorCode
            LicenseAssetsForProgram = new InventoryErrorCode("Business.Inventory.013");

        /// <summary>
        /// <name>LicenseFilesForAsset</name>
        /// <description>Defines an exception specific to license files for Asset. </description>
        /// <code>Business.Inventory.014</code>
        /// <defaultMessage>An error occurred while licensing assets for a file.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while licensing assets for a file.")]
        public static readonly InventoryErrorCode
            LicenseFilesForAsset = new InventoryErrorCode("Business.Inventory.014");

        /// <summary>
        /// <name>LicenseProgramsForAsset</name>
        /// <description>Defines an exception specific to license programs for Asset. </description>
        /// <code>Business.Inventory.015</code>
        /// <defaultMessage>An error occurred while licensing assets for a file.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while licensing assets for a file.")]
        public static readonly InventoryErrorCode
            LicenseProgramsForAsset = new InventoryErrorCode("Business.Inventory.015");

        /// <summary>
        /// <name>LockingAssets</name>
        /// <description>Defines an exception specific to locking assets</description>
        /// <code>Business.Inventory.016</code>
        /// <defaultMessage>An error occurred while trying to lock assets.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while trying to lock assets.")]
        public static readonly InventoryErrorCode
            LockingAssets = new InventoryErrorCode("Business.Inventory.016");

        /// <summary>
        /// <name>BatchUpdateAssetError</name>
        /// <description>Defines an exception specific to updating assets</description>
        /// <code>Business.Inventory.017</code>
        /// <defaultMessage>An error occurred while trying to update the {0} of a batch of Assets to the new value: {1}.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while trying to update the {0} of a batch of Assets to the new value: {1}.")]
        public static readonly InventoryErrorCode
            BatchUpdateAssetError = new InventoryErrorCode("Business.Inventory.017");

        /// <summary>
        /// <name>MergeScannedDeviceFailed</name>
        /// <description>Defines an exception specific so show message and details when failed merge device in inventory</description>
        /// <code>Business.Inventory.018</code>
        /// <defaultMessage>An error occurred while trying to merge a scanned device.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An error occurred while trying to merge a scanned device.")]
        public static readonly InventoryErrorCode
            MergeScannedDeviceFailed = new InventoryErrorCode("Business.Inventory.018");

        /// <summary>
        /// <name>SystemAssetTypeIsNotChangeable</name>
        /// <description>Defines an exception specific to Asset update if the Asset is audited and if asset type is changed.</description>
        /// <code>Business.Inventory.019</code>
        /// <defaultMessage>System Type for the Asset can't be changed, because Asset was audited.</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("System Type for the Asset can't be changed, because Asset was audited.")]
        public static readonly InventoryErrorCode
            SystemAssetTypeIsNotChangeable = new InventoryErrorCode("Business.Inventory.019");

        /// <summary>
        /// <name>UnexpectedBatchAssetRetireRowCount</name>
        /// <description>Defines an exception specific to operations
        ///              with unexpected batch retire row counts. </description>
        /// <code>Business.Inventory.020</code>
        /// <defaultMessage>An unexpected row count was observed When retiring a batch of Assets.  Expected {0} retired row(s) but actually retired {1} row(s).</defaultMessage>
        /// </summary>
        [DefaultErrorMessage("An unexpected row count was observed When retiring a batch of Assets.  Expected {0} retired row(s) but actually retired {1} row(s).")]
        public static readonly InventoryErrorCode
            UnexpectedBatchAssetRetireRowCount = new InventoryErrorCode("Business.Inventory.020");


        /// <summary>
        /// The constructor is private, so the only instances are the static fields above and
        /// callers always refer to a code through them. Each code string follows the
        /// Business.Inventory.NNN pattern and a new entry needs the next unused number. The default
        /// message comes from the DefaultErrorMessage attribute on the field. Its {0} and {1}
        /// placeholders are filled from the parameters passed to the exception constructor, so a
        /// code with placeholders needs that many parameters.
        /// </summary>
        private InventoryErrorCode(String code)
            : base(code)
        {
        }
    }
}
