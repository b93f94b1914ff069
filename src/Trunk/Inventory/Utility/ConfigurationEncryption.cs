using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BrariVan.Core.Configuration;

namespace BrariVan.Business.Inventory
{
    /// <summary>
    /// The component's key for the secrets that its configuration keeps: random bytes made on first use and kept in
    /// the configuration folder, so that each installation has its own and the assembly holds none. Text is
    /// encrypted with AES (the random IV leads the encrypted bytes) and Base64-encoded.
    /// </summary>
    internal static class ConfigurationEncryption
    {
        #region Constants
        private const string _keyFileName = "BrariVan.Business.Inventory.key";
        #endregion

        #region Methods
        /// <summary>
        /// Gets the component's key, making it on first use.
        /// </summary>
        internal static byte[] Key()
        {
            string path = Path.Combine(RampComponentConfiguration.ConfigurationFolder, _keyFileName);
            if (!File.Exists(path))
            {
                File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(32));
            }
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Encrypts the text; empty text stays empty.
        /// </summary>
        internal static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                return Convert.ToBase64String(aes.IV.Concat(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV)).ToArray());
            }
        }

        /// <summary>
        /// Undoes Encrypt.
        /// </summary>
        internal static string Decrypt(string encryptedText)
        {
            byte[] encrypted = Convert.FromBase64String(encryptedText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                return Encoding.UTF8.GetString(aes.DecryptCbc(encrypted.AsSpan(16), encrypted.AsSpan(0, 16)));
            }
        }
        #endregion
    }
}
