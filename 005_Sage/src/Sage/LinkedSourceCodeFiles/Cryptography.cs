/*
 * Encrypts a string by turning it into UTF-8 bytes, transforming them in one final block and
 * returning Base64 text; decryption runs the same steps in reverse. Both directions build the
 * algorithm through CreateAlgorithm with its default settings, so a string decrypts only with the
 * same algorithm, key and IV it was encrypted with.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Sage.LinkedSourceCodeFiles
{
    /// <summary>
    /// Symmetric encryption of strings: UTF-8 text through the chosen algorithm, carried as Base64.
    /// </summary>
    internal static class Cryptography
    {
        public static string EncryptString(string rawData, CryptoAlgorithm algorithm, byte[] key, byte[] iv)
        {
            using (SymmetricAlgorithm alg = CreateAlgorithm(algorithm))
            using (ICryptoTransform transform = alg.CreateEncryptor(key, iv))
            {
                byte[] raw = Encoding.UTF8.GetBytes(rawData);
                // TransformFinalBlock processes the whole buffer in one call, so no stream is
                // needed.
                return Convert.ToBase64String(transform.TransformFinalBlock(raw, 0, raw.Length));
            }
        }

        public static string DecryptString(string encryptedData, CryptoAlgorithm algorithm, byte[] key, byte[] iv)
        {
            using (SymmetricAlgorithm alg = CreateAlgorithm(algorithm))
            using (ICryptoTransform transform = alg.CreateDecryptor(key, iv))
            {
                // Convert.FromBase64String throws a FormatException when the input is not valid
                // Base64.
                byte[] encrypted = Convert.FromBase64String(encryptedData);
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(encrypted, 0, encrypted.Length));
            }
        }

        private static SymmetricAlgorithm CreateAlgorithm(CryptoAlgorithm algorithm)
        {
            switch (algorithm)
            {
                case CryptoAlgorithm.DES: return SymmetricAlgorithm.Create(CryptoAlgorithmName.DES);
                case CryptoAlgorithm.RC2: return SymmetricAlgorithm.Create(CryptoAlgorithmName.RC2);
                case CryptoAlgorithm.Rijndael: return SymmetricAlgorithm.Create(CryptoAlgorithmName.Rijndael);
                case CryptoAlgorithm.TripleDES: return SymmetricAlgorithm.Create(CryptoAlgorithmName.TripleDES);
                // Any enum value not listed above, such as one cast from an integer, lands here.
                default: throw new ArgumentException("No algorithm given.", "algorithm");
            }
        }
    }
}
