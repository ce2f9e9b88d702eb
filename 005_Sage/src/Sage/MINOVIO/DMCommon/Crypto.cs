using System.Reflection; //Assembly
using System.Security.Cryptography;
using Sage.LinkedSourceCodeFiles;

namespace Sage.MINOVIO.DMCommon
{
    /// <summary>
    /// Contains common crytography functions for the Document Management module.
    /// </summary>
    static internal class Crypto
    {
        #region Public Methods

        /// <summary>
        /// Encrypts a string.
        /// </summary>
        /// <param name="rawData">Data to be encrypted.</param>
        /// <returns>Encrypted data.</returns>
        static public string GetEncryptedString(string rawData)
        {
            // DES key must be 8 bytes long & use the same publickeytoken as the calling assembly
            byte[] keyStrong = Assembly.GetCallingAssembly().GetName().GetPublicKeyToken();

            // The key is the public key token of the assembly that called this method. A string
            // therefore decrypts only through a call from an assembly with the same token.
            return Cryptography.EncryptString(rawData, 
                CryptoAlgorithm.DES, keyStrong, EncryptionIV);
        }

        /// <summary>
        /// Decrypts a string.
        /// </summary>
        /// <param name="encryptedData">Data to be decrypted.</param>
        /// <returns>Decrypted data.</returns>
        static public string GetDecryptedString(string encryptedData)
        {
            // DES key must be 8 bytes long & use the same publickeytoken as the calling assembly
            byte[] keyStrong = Assembly.GetCallingAssembly().GetName().GetPublicKeyToken();

            // Decryption needs the same key and IV as encryption, so it must be called from an
            // assembly whose token matches the one that encrypted.
            return Cryptography.DecryptString(encryptedData, 
                CryptoAlgorithm.DES, keyStrong, EncryptionIV);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Consistent Initialization Vector for cryptography.
        /// </summary>
        static private byte[] EncryptionIV
        {
            get
            {
                // A new array is returned on every get, so no caller can alter the IV used by
                // later calls.
                return new byte[] { 0x5c, 0x10, 0x6f, 0xb4, 0x18, 0x40, 0xd8, 0xee };
            }
        }

        #endregion Private Methods
    }
}
