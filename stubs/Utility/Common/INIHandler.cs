// Stand-in for the maker's INI helpers (BrariVan.Utility.Common): the bytes of a system configuration section are
// written to a temporary INI file, read and changed there, and read back as bytes.
using System;
using System.IO;

namespace BrariVan.Utility.Common
{
    public static class INIHandler
    {
        public static INIWrapper ConvertByteArrayToFile(string fileName, byte[] content)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "-" + Path.GetFileName(fileName));
            File.WriteAllBytes(path, content ?? new byte[0]);
            return new INIWrapper(path);
        }

        public static byte[] ConvertINIFileToByteArray(INIWrapper wrapper)
        {
            return File.ReadAllBytes(wrapper.FileName);
        }
    }
}
