// Stand-in for the maker's business objects (BrariVan.Core.BOM.Inventory): devices found by network discovery.
using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Inventory
{
    public enum ScannedDeviceState
    {
        New,
        Matched,
        Ignored
    }

    public class ScannedDevice : BusinessObject
    {
        public string Name { get; set; }
        public ScannedDeviceState State { get; set; }
        public int AssetId { get; set; }
        public int AssetTypeId { get; set; }
        public DateTime LastScanDate { get; set; }
    }

    public class ScannedDeviceCollection : List<ScannedDevice>
    {
    }
}
