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

        /// <summary>
        /// Decrypts a file written by the old Mac version. Its own key is not in the first commit,
        /// so it reads with the same key as Decrypt.
        /// </summary>
        public static string OldMacVersionDecrypt(string encryptedText)
        {
            return Decrypt(encryptedText);
        }

        /// <summary>
        /// The text's UTF-8 bytes as base 64.
        /// </summary>
        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Upper-case hexadecimal SHA-1 of the text's UTF-8 bytes.
        /// </summary>
        public static string Sha1Hash(string text)
        {
            using (SHA1 sha1 = SHA1.Create())
                return ToHex(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// The text's ASCII codes written as hexadecimal, two digits a character ("A1" gives "4131").
        /// </summary>
        public static string GetHexFromAsciiFromString(string text)
        {
            return ToHex(Encoding.ASCII.GetBytes(text));
        }

        /// <summary>
        /// RSA (PKCS#1 v1.5) encryption of the text's UTF-8 bytes with a public key given as its
        /// XML form; the result is base 64.
        /// </summary>
        public static string EncryptRSA(string text, string publicKeyXml)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKeyXml);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
            }
        }

        /// <summary>
        /// RSA (PKCS#1 v1.5) encryption of the text's UTF-8 bytes with a public key given as its
        /// modulus and exponent in hexadecimal; the result is hexadecimal.
        /// </summary>
        public static string EncryptRSA(string text, string modulusHex, string exponentHex)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(new RSAParameters { Modulus = FromHex(modulusHex), Exponent = FromHex(exponentHex) });
                return ToHex(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
            }
        }

        private static string ToHex(byte[] data)
        {
            var hex = new StringBuilder();
            foreach (byte value in data)
                hex.Append(value.ToString("X2"));
            return hex.ToString();
        }

        private static byte[] FromHex(string hex)
        {
            if (hex.Length % 2 == 1)
                hex = "0" + hex;
            var data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return data;
        }
    }
}
