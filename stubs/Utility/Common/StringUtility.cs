// Stand-in for the maker's string helpers (BrariVan.Utility.Common): CSV-style "ANSI quoting" of the saved domain
// lists and comma-joined id lists.
using System.Collections.Generic;
using System.Text;

namespace BrariVan.Utility.Common
{
    public static class StringUtility
    {
        /// <summary>Returns the value unchanged unless it holds a comma or a double quote; then quotes it, doubling inner quotes.</summary>
        public static string ToAnsiQuotedString(string value)
        {
            if (value == null || (value.IndexOf(',') < 0 && value.IndexOf('"') < 0))
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>Undoes ToAnsiQuotedString.</summary>
        public static string FromAnsiQuotedString(string value)
        {
            if (value == null || value.Length < 2 || value[0] != '"' || value[value.Length - 1] != '"')
            {
                return value;
            }
            return value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
        }

        /// <summary>Splits on the commas outside double quotes; the parts keep their quotes.</summary>
        public static string[] AnsiQuotedStringToArray(string value)
        {
            List<string> parts = new List<string>();
            StringBuilder part = new StringBuilder();
            bool quoted = false;
            foreach (char c in value)
            {
                if (c == ',' && !quoted)
                {
                    parts.Add(part.ToString());
                    part.Clear();
                    continue;
                }
                if (c == '"')
                {
                    quoted = !quoted;
                }
                part.Append(c);
            }
            parts.Add(part.ToString());
            return parts.ToArray();
        }

        public static string StringFromCollection(List<int> values)
        {
            return string.Join(",", values);
        }
    }
}
