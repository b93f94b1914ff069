// Stand-in for the maker's INI helpers (BrariVan.Utility.Common): a temporary INI file whose sections and keys are
// read and written in place.
using System;
using System.Collections.Generic;
using System.IO;

namespace BrariVan.Utility.Common
{
    /// <summary>
    /// An INI file on disk: "[section]" lines, "key=value" lines below them; names are case-insensitive.
    /// </summary>
    public class INIWrapper
    {
        private readonly string _fileName;

        internal INIWrapper(string fileName)
        {
            _fileName = fileName;
        }

        internal string FileName
        {
            get { return _fileName; }
        }

        /// <summary>The value, or an empty string when the section or key is missing.</summary>
        public string GetINIValue(string section, string key)
        {
            List<string> lines = new List<string>(File.ReadAllLines(_fileName));
            int index = FindKey(lines, section, key);
            return index < 0 ? string.Empty : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>The value as an int, or 0 when it is missing or not a number.</summary>
        public int GetINIInt(string section, string key)
        {
            int value;
            int.TryParse(GetINIValue(section, key), out value);
            return value;
        }

        public void WriteINIValue(string section, string key, string value)
        {
            List<string> lines = new List<string>(File.ReadAllLines(_fileName));
            string line = key + "=" + value;
            int index = FindKey(lines, section, key);
            if (index >= 0)
            {
                lines[index] = line;
            }
            else
            {
                int start = FindSection(lines, section);
                if (start < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(line);
                }
                else
                {
                    int end = start + 1;
                    while (end < lines.Count && !IsSection(lines[end]))
                    {
                        end++;
                    }
                    while (end > start + 1 && lines[end - 1].Trim().Length == 0)
                    {
                        end--;
                    }
                    lines.Insert(end, line);
                }
            }
            File.WriteAllLines(_fileName, lines);
        }

        public void DeleteTemporaryINIFile()
        {
            File.Delete(_fileName);
        }

        private static bool IsSection(string line)
        {
            return line.TrimStart().StartsWith("[");
        }

        private static int FindSection(List<string> lines, string section)
        {
            return lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int start = FindSection(lines, section);
            for (int i = start + 1; start >= 0 && i < lines.Count && !IsSection(lines[i]); i++)
            {
                int equals = lines[i].IndexOf('=');
                if (equals > 0 && string.Equals(lines[i].Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
