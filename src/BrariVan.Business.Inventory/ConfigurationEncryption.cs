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
        /// Encrypts the bytes; the random IV leads the result.
        /// </summary>
        internal static byte[] Encrypt(byte[] content)
        {
            // Aes.Create defaults to CBC with PKCS7 padding and a fresh random 16-byte IV. The
            // output is the IV followed by the padded ciphertext, so 5 bytes in give 32 bytes out.
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                return aes.IV.Concat(aes.EncryptCbc(content, aes.IV)).ToArray();
            }
        }

        /// <summary>
        /// Undoes Encrypt(byte[]).
        /// </summary>
        internal static byte[] Decrypt(byte[] encryptedContent)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key();
                // Bytes 0–15 are read as the IV and the rest as ciphertext. Input shorter than 16
                // bytes throws.
                return aes.DecryptCbc(encryptedContent.AsSpan(16), encryptedContent.AsSpan(0, 16));
            }
        }

        /// <summary>
        /// Encrypts the text; empty text stays empty.
        /// </summary>
        internal static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                // Null and empty text are returned as given, without encryption or Base64.
                return text;
            }
            return Convert.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Undoes Encrypt(string).
        /// </summary>
        internal static string Decrypt(string encryptedText)
        {
            return Encoding.UTF8.GetString(Decrypt(Convert.FromBase64String(encryptedText)));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the component's key, making it on first use.
        /// </summary>
        private static byte[] Key()
        {
            // 32 random bytes give an AES-256 key. The file is created on the first call; deleting
            // or replacing it leaves everything encrypted earlier unreadable.
            string path = Path.Combine(RampComponentConfiguration.ConfigurationFolder, _keyFileName);
            if (!File.Exists(path))
            {
                File.WriteAllBytes(path, RandomNumberGenerator.GetBytes(32));
            }
            return File.ReadAllBytes(path);
        }
        #endregion
    }
}
