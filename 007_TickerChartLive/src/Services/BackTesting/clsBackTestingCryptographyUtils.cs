/*
 * Encrypts and decrypts strings with 128-bit Rijndael (AES block size) in CBC mode with PKCS7
 * padding, turning text into UTF-8 bytes and ciphertext into Base64 through ConversionUtils. One
 * key string, set once by the static constructor, feeds every call. Each public call builds a
 * fresh cipher object from that key, so no cipher state carries over between calls. Decrypt
 * reverses Encrypt only when both use the same key string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using Common;

namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// أدوات تشفير بيانات الإختبار
    /// </summary>
    public class clsBackTestingCryptographyUtils
    {
        #region [Static Variables]

        /// <summary>
        /// المفتاح السري
        /// </summary>
        private static readonly string secretKey;

        #endregion [Static Variables]

        /// <summary>
        /// Runs once before the class is first used, so every Encrypt and Decrypt call derives its
        /// key from the same stored string.
        /// </summary>
        static clsBackTestingCryptographyUtils()
        {
            secretKey = bv.ajj.tE1kD1vbB(849007752 ^ 847518226);
        }

        #region [Private Static Functions]

        /// <summary>
        /// إنشاء أداة التشفير
        /// </summary>
        /// <param name="secretKey"></param>
        /// <returns></returns>
        private static RijndaelManaged GetRijndaelManaged(String secretKey)
        {
            // The key is always 16 bytes. A shorter UTF-8 key is padded with zero bytes and a
            // longer one is cut: a 5-byte key gets 11 zero bytes added, and a 20-byte key keeps
            // only its first 16.
            Byte[] keyBytes = new Byte[16];
            Byte[] secretKeyBytes = Encoding.UTF8.GetBytes(secretKey);
            Array.Copy(secretKeyBytes, keyBytes, Math.Min(keyBytes.Length, secretKeyBytes.Length));
            // The same 16 bytes serve as both Key and IV, so the ciphertext carries no IV and
            // decryption needs only the key string.
            return new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                KeySize = 128,
                BlockSize = 128,
                Key = keyBytes,
                IV = keyBytes
            };
        }

        /// <summary>
        /// تشفير البايتات
        /// </summary>
        /// <param name="plainBytes"></param>
        /// <param name="rijndaelManaged"></param>
        /// <returns></returns>
        private static byte[] Encrypt(byte[] plainBytes, RijndaelManaged rijndaelManaged)
        {
            // PKCS7 always adds padding, so the output length is the input length rounded up to
            // the next multiple of 16: 10 bytes give 16, 16 bytes give 32, and empty input gives
            // one 16-byte block.
            return rijndaelManaged.CreateEncryptor().TransformFinalBlock(plainBytes, 0, plainBytes.Length);
        }

        /// <summary>
        /// فك التشفير
        /// </summary>
        /// <param name="encryptedData"></param>
        /// <param name="rijndaelManaged"></param>
        /// <returns></returns>
        private static byte[] Decrypt(byte[] encryptedData, RijndaelManaged rijndaelManaged)
        {
            // Throws CryptographicException when the input length is not a multiple of 16 or the
            // padding does not check out, as happens with a different key.
            return rijndaelManaged.CreateDecryptor().TransformFinalBlock(encryptedData, 0, encryptedData.Length);
        }

        #endregion [Private Static Functions]

        #region [Static Functions]

        /// <summary>
        /// Encrypts a string
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public static String Encrypt(String plainText)
        {
            // A null plainText makes Encoding.UTF8.GetBytes throw before any encryption takes
            // place.
            return ConversionUtils.ToBase64String(Encrypt(Encoding.UTF8.GetBytes(plainText), GetRijndaelManaged(secretKey)));
        }

        /// <summary>
        /// Decrypts a string
        /// </summary>
        /// <param name="encryptedText"></param>
        /// <returns></returns>
        public static String Decrypt(String encryptedText)
        {
            var encryptedBytes = ConversionUtils.ToByteArrayFromBase64String(encryptedText);
            return Encoding.UTF8.GetString(Decrypt(encryptedBytes, GetRijndaelManaged(secretKey)));
        }

        #endregion [Static Functions]
    }
}
