/*
 * Parses and rebuilds organisational unit entries, each holding a unit name, user name, password
 * and optional full path; the Visual Basic TextFieldParser handles the comma splitting.
 * OrganizationUnit reads one entry's text, and its ToString writes the entry back in the same
 * doubled-quote form. OrganizationUnitsCollection wraps each entry in quotes and joins them with
 * commas.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace BrariVan.Business.Inventory
{
    public class OrganizationUnit
    {
        private string _organizationalUnitName;
        private string _userName;
        private string _password;
        private string _organizationalUnitFullPath;

        public string OrganizationalUnitName
        {
            get
            {
                return _organizationalUnitName;
            }
            set
            {
                _organizationalUnitName = value;
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

        public string OrganizationalUnitFullPath
        {
            get
            {
                return _organizationalUnitFullPath;
            }
            set
            {
                _organizationalUnitFullPath = value;
            }
        }

        public OrganizationUnit(string orgUnitsInfo)
        {
            if (!string.IsNullOrEmpty(orgUnitsInfo))
            {
                // A name wrapped in doubled quotes loses one quote at each end, so TextFieldParser
                // sees an ordinary quoted field: ""Sales East"",bob,pw becomes "Sales
                // East",bob,pw.
                if (orgUnitsInfo.Substring(0, 2) == "\"\"")
                {
                    orgUnitsInfo = orgUnitsInfo.Remove(orgUnitsInfo.IndexOf("\"\""), 1);
                    orgUnitsInfo = orgUnitsInfo.Remove(orgUnitsInfo.IndexOf("\"\""), 1);
                }

                // Any doubled quote left after position 0 starts the full path. The path is cut
                // out together with its leading comma and kept with its doubled quotes:
                // ,""OU=Sales,DC=corp"" is removed and stored as ""OU=Sales,DC=corp"".
                if (orgUnitsInfo.IndexOf("\"\"") > 0)
                {
                    _organizationalUnitFullPath = orgUnitsInfo.Substring(orgUnitsInfo.IndexOf("\"\""), orgUnitsInfo.Length - orgUnitsInfo.IndexOf("\"\""));
                    orgUnitsInfo = orgUnitsInfo.Remove(orgUnitsInfo.IndexOf("\"\"") - 1, _organizationalUnitFullPath.Length + 1);
                }

                string[] ouInfoArray = GetCommaDelimitedStrings(orgUnitsInfo);

                // Only exactly three fields set the name, user and password; any other count
                // leaves all three null.
                if (ouInfoArray.Length == 3)
                {
                    _organizationalUnitName = ouInfoArray[0];
                    _userName = ouInfoArray[1];
                    _password = ouInfoArray[2];
                }
            }
        }

        private string[] GetCommaDelimitedStrings(string ouInfo)
        {
            TextReader textReader = new StringReader(ouInfo);
            TextFieldParser tfp = new TextFieldParser(textReader);

            tfp.TextFieldType = FieldType.Delimited;
            tfp.SetDelimiters(",");

            return tfp.ReadFields();
        }

        public override string ToString()
        {
            // Names containing a space or comma get their doubled quotes back, matching what the
            // constructor strips; the path is written exactly as stored.
            string ouName = OrganizationalUnitName != null && (OrganizationalUnitName.Contains(" ") || OrganizationalUnitName.Contains(",")) ? "\"\"" + OrganizationalUnitName + "\"\"" : OrganizationalUnitName;
            return string.Format("{0},{1},{2},{3}", ouName, UserName, Password, OrganizationalUnitFullPath);
        }
    }

    public class OrganizationUnitsCollection : Collection<OrganizationUnit>
    {
        public OrganizationUnitsCollection()
            : base()
        {
        }

        public override string ToString()
        {
            StringBuilder builter = new StringBuilder();
            foreach (OrganizationUnit ou in this)
            {
                // Each entry is wrapped in single quotes and the trailing comma is removed below;
                // an empty collection gives an empty string.
                builter.AppendFormat("\"{0}\"", ou.ToString());
                builter.Append(",");
            }
            if (builter.Length > 0)
            {
                builter.Remove(builter.Length - 1, 1);
            }
            return builter.ToString();
        }
    }
}
