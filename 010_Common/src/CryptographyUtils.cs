using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    public static class CryptographyUtils
    {
        // The key and vector that the program's own saved secrets are encrypted with.
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("TickerChartLive.Settings.Key.256");
        private static readonly byte[] Vector = Encoding.ASCII.GetBytes("TickerChart.IV16");

        /// <summary>
        /// Lower-case hexadecimal MD5 of the bytes.
        /// </summary>
        public static string ComputeMD5(byte[] data)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                var hex = new StringBuilder();
                foreach (byte value in md5.ComputeHash(data))
                    hex.Append(value.ToString("x2"));
                return hex.ToString();
            }
        }

        /// <summary>
        /// MD5 of the text's UTF-8 bytes.
        /// </summary>
        public static string ComputeMD5(string text)
        {
            return ComputeMD5(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// AES encryption of the text, as base 64; null and "" are returned as they are.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return plainText;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, Vector))
            {
                byte[] plain = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        /// <summary>
        /// The reverse of Encrypt; null and "" are returned as they are.
        /// </summary>
        public static string Decrypt(string encryptedText)
        {
            if (string.IsNullOrEmpty(encryptedText))
                return encryptedText;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(Key, Vector))
            {
                byte[] encrypted = Convert.FromBase64String(encryptedText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
            }
        }
    }
}
