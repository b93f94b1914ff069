// Stand-in for the maker's business objects (BrariVan.Core.BOM.Barcode): links between barcode tags and assets.
using System;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Core.BOM.Barcode
{
    public class AssetTagLink : BusinessObject
    {
        public int AssetId { get; set; }
        public string BarCode { get; set; }
        public int CaptureLogId { get; set; }
        public int TechnicianId { get; set; }
        public DateTime ScanDate { get; set; }
        public bool IsMatched { get; set; }
        public bool IsApplied { get; set; }
        public string DeviceId { get; set; }
        public LocationInfo Location { get; set; }
    }
}
