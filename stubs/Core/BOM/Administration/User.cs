// Stand-in for the maker's business objects (BrariVan.Core.BOM.Administration): users, locations and departments.
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Administration
{
    public class User : BusinessObject
    {
        public string Name { get; set; }
        public int LocationId { get; set; }
        public int DepartmentId { get; set; }
        public int DepartmentNumberId { get; set; }
    }

    /// <summary>The light view of a User.</summary>
    public class UserInfo : BusinessObject
    {
        public string Name { get; set; }
        public int LocationId { get; set; }
        public int DepartmentId { get; set; }
        public int DepartmentNumberId { get; set; }
    }

    public class LocationInfo : BusinessObject
    {
        public string Name { get; set; }
    }

    public class LocationInfoCollection : List<LocationInfo>
    {
    }

    public class DepartmentInfo : BusinessObject
    {
        public string Name { get; set; }
    }

    public class DepartmentInfoCollection : List<DepartmentInfo>
    {
    }

    /// <summary>A department number, which belongs to a department.</summary>
    public class DepartmentNumberInfo : BusinessObject
    {
        public int DepartmentId { get; set; }
    }

    public class DepartmentNumberInfoCollection : List<DepartmentNumberInfo>
    {
    }
}
