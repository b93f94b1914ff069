// Stand-in for the maker's business objects (BrariVan.Core.BOM.Inventory): audits, the audit queue, audited files and software.
using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    public class Audit : BusinessObject
    {
        public int AssetId { get; set; }
        public DateTime Date { get; set; }
        public bool IsLicensed { get; set; }
        public PropertyValueCollection PropertyValues { get; set; } = new PropertyValueCollection();
    }

    public class AuditType : BusinessObject
    {
    }

    public class AuditTypeCollection : List<AuditType>
    {
    }

    public class AuditQueue : BusinessObject
    {
        public bool IsProcessed { get; set; }
    }

    public class AuditHistoryPurgeQueueEntry : BusinessObject
    {
        public int AssetId { get; set; }
    }

    public class AuditedFile : BusinessObject
    {
        public int AssetId { get; set; }
        public int FileId { get; set; }
        public bool IsLicensed { get; set; }
        public SoftwareStatusCategorization SoftwareStatusCategorization { get; set; }
    }

    public class AuditedFileCollection : List<AuditedFile>
    {
    }

    public class AuditedSoftware : BusinessObject
    {
        public int AssetId { get; set; }
        public int ProgramId { get; set; }
        public bool IsLicensed { get; set; }
    }

    public enum SoftwareStatusCategorization
    {
        Unclassified,
        Authorized,
        Unauthorized
    }
}
