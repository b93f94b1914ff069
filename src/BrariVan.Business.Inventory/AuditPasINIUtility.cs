/*
 * Holds four credentials read from an encrypted INI file and writes them back encrypted. The
 * constructor decrypts the bytes once and keeps the plain bytes in _iniContent. It turns them into
 * a temporary INI file through INIHandler and copies the Install and Share user names and
 * passwords into the properties. EncryptedFile starts again from those kept bytes, writes the
 * current property values over them and encrypts the result, so callers change the properties
 * between the two steps.
 */
using System;
using System.IO;
using BrariVan.Utility.Common;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// Reads and writes the credentials of the AuditPAS.ini file, which is kept encrypted with the component's key
    /// (see <see cref="ConfigurationEncryption"/>). Empty content reads as empty values.
    /// </summary>
    public class AuditPasINIUtility
    {
        #region Constants
        private const string _iniFileName = "AuditPAS.ini";
        private const string _installSectionName = "Install";
        private const string _shareSectionName = "Share";
        private const string _userNameKey = "UserName";
        private const string _passwordKey = "Password";
        #endregion

        #region Members
        /// <summary>
        /// Decrypted bytes as given to the constructor and never changed afterwards, so each call
        /// to EncryptedFile starts from the same content whatever the properties now hold.
        /// </summary>
        private readonly byte[] _iniContent;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="AuditPasINIUtility"/> class from the encrypted file.
        /// </summary>
        /// <param name="encryptedContent">The encrypted bytes of AuditPAS.ini.</param>
        public AuditPasINIUtility(byte[] encryptedContent)
        {
            _iniContent = Decrypt(encryptedContent);
            INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_iniFileName, _iniContent);
            try
            {
                InstallUserName = iniFile.GetINIValue(_installSectionName, _userNameKey);
                InstallPassword = iniFile.GetINIValue(_installSectionName, _passwordKey);
                ShareUserName = iniFile.GetINIValue(_shareSectionName, _userNameKey);
                SharePassword = iniFile.GetINIValue(_shareSectionName, _passwordKey);
            }
            finally
            {
                // The wrapper works on a temporary INI file; deleting it in finally removes that
                // plain-text copy even when a read throws.
                iniFile.DeleteTemporaryINIFile();
            }
        }
        #endregion

        #region Properties
        public string InstallUserName { get; set; }

        public string InstallPassword { get; set; }

        public string ShareUserName { get; set; }

        public string SharePassword { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the file with the current values, encrypted.
        /// </summary>
        public Stream EncryptedFile()
        {
            INIWrapper iniFile = INIHandler.ConvertByteArrayToFile(_iniFileName, _iniContent);
            try
            {
                iniFile.WriteINIValue(_installSectionName, _userNameKey, InstallUserName);
                iniFile.WriteINIValue(_installSectionName, _passwordKey, InstallPassword);
                iniFile.WriteINIValue(_shareSectionName, _userNameKey, ShareUserName);
                iniFile.WriteINIValue(_shareSectionName, _passwordKey, SharePassword);
                // The stream is built inside try, so the temporary file is deleted only after its
                // bytes have been read back and encrypted.
                return new MemoryStream(ConfigurationEncryption.Encrypt(INIHandler.ConvertINIFileToByteArray(iniFile)));
            }
            finally
            {
                iniFile.DeleteTemporaryINIFile();
            }
        }
        #endregion

        #region Private Methods
        private static byte[] Decrypt(byte[] encryptedContent)
        {
            // Null or empty input skips decryption, which reads a 16-byte IV from the start and
            // needs at least that many bytes.
            if (encryptedContent == null || encryptedContent.Length == 0)
            {
                return new byte[0];
            }
            return ConfigurationEncryption.Decrypt(encryptedContent);
        }
        #endregion
    }
}
