// Stand-in for the maker's business objects (BrariVan.Core.BOM.Inventory): files, installed software and their types.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    public class File : BusinessObject
    {
        public string Name { get; set; }
    }

    public class FileCollection : List<File>
    {
    }

    public class InstalledSoftware : BusinessObject
    {
        public string Name { get; set; }
        public string Version { get; set; }
    }

    public class InstalledSoftwareCollection : List<InstalledSoftware>
    {
    }

    /// <summary>How many audited installations of one file (its id) there are.</summary>
    public class InstalledFileCount : BusinessObject
    {
        public int LicensedCount { get; set; }
        public int UnlicensedCount { get; set; }
    }

    /// <summary>How many audited installations of one program (its id) there are.</summary>
    public class InstalledSoftwareCount : BusinessObject
    {
        public int LicensedCount { get; set; }
        public int UnlicensedCount { get; set; }
    }

    public class SoftwareType : BusinessObject
    {
    }

    public class SoftwareTypeCollection : List<SoftwareType>
    {
    }

    public class SoftwareStatusType : BusinessObject
    {
    }

    public class SoftwareStatusTypeCollection : List<SoftwareStatusType>
    {
    }

    public class ApplicationServiceVersion : BusinessObject
    {
    }

    public class ApplicationServiceVersionCollection : List<ApplicationServiceVersion>
    {
    }

    public class ApplicationServiceInstallation : BusinessObject
    {
        public int AssetId { get; set; }
    }

    public class ApplicationServiceInstallationCollection : List<ApplicationServiceInstallation>
    {
    }
}
