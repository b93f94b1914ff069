using System;
using System.IO;
using BrariVan.Core.DataAccess;
using Xunit;

namespace BrariVan.Business.Inventory.Tests
{
    /// <summary>
    /// The tests that use the process-wide in-memory store and configuration folder; they run one at a time.
    /// </summary>
    [CollectionDefinition("Store", DisableParallelization = true)]
    public class StoreCollection
    {
        /// <summary>
        /// This is the folder made by the previous Reset, and it is deleted by the next one. The
        /// last folder stays behind.
        /// </summary>
        private static string _folder;

        /// <summary>
        /// Empties the store and points the configuration at a fresh copy of the shipped configuration folder.
        /// </summary>
        /// <returns>The folder of the copy.</returns>
        public static string Reset()
        {
            DBSession.ClearStore();
            if (_folder != null && Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
            // A new GUID each call gives a folder name of 32 hex digits that no earlier run uses.
            string folder = _folder = Path.Combine(Path.GetTempPath(), "brarivan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only top-level files are copied, and subfolders are skipped.
            foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Configuration")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            // The environment variable is process-wide, which is why this collection never runs
            // alongside others.
            Environment.SetEnvironmentVariable("BRARIVAN_CONFIGURATION_PATH", folder);
            return folder;
        }
    }
}
