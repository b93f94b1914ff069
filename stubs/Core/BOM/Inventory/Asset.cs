// Stand-in for the maker's business objects (BrariVan.Core.BOM.Inventory): assets, their light views and permissions.
using System;
using System.Collections.Generic;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.Inventory
{
    public class Asset : BusinessObject
    {
        public string Name { get; set; }
        public AssetType AssetType { get; set; }
        public PropertyValueCollection PropertyValues { get; set; } = new PropertyValueCollection();
        public LocationInfo Location { get; set; }
        public UserInfo User { get; set; }
        public DepartmentInfo Department { get; set; }
        public DepartmentNumberInfo DepartmentNumber { get; set; }
        public string CompanyUniqueAssetId { get; set; }
        public bool ScheduledAuditEligible { get; set; }
        public bool IsIgnored { get; set; }
        public bool RemoteControlEnabled { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsRetired { get; set; }
        public DateTime? RetiredDate { get; set; }
    }

    /// <summary>The light view of an Asset.</summary>
    public class AssetInfo : BusinessObject
    {
        public string Name { get; set; }
    }

    public class AssetCollection : List<Asset>
    {
    }

    public class AssetInfoCollection : List<AssetInfo>
    {
    }

    public class AssetInfoIdCollection : List<int>
    {
    }

    /// <summary>What one user may do to one asset.</summary>
    public class AssetPermission : BusinessObject
    {
        public int AssetId { get; set; }
        public int UserId { get; set; }
        public bool CanDelete { get; set; }
    }

    public class AssetPermissionCollection : List<AssetPermission>
    {
    }

    public class AssetAutoLogEntry : AutoLogEntry
    {
        public int AssetId { get; set; }
    }

    public class AssetAutoLogEntryCollection : List<AssetAutoLogEntry>
    {
    }
}
