using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace calneVo
{
    /// <summary>
    /// Encrypts text with a pass phrase (AES-256-CBC, key from PBKDF2 with a random salt), and
    /// holds the number wrappers its callers name. Output is Base64 of salt, IV and cipher text.
    /// </summary>
    public static class StringCipher
    {
        private const int KeyBytes = 32;
        private const int SaltBytes = 32;
        private const int IvBytes = 16;
        private const int Iterations = 1000;

        /// <summary>Separates the fields of one record of decrypted user data.</summary>
        public const string DataSeparator = "|";

        public static string Encrypt(string plainText, string passPhrase)
        {
            byte[] salt = RandomBytes(SaltBytes);
            byte[] iv = RandomBytes(IvBytes);
            byte[] plain = Encoding.UTF8.GetBytes(plainText);
            using (var password = new Rfc2898DeriveBytes(passPhrase, salt, Iterations))
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(password.GetBytes(KeyBytes), iv))
            using (var memoryStream = new MemoryStream())
            {
                memoryStream.Write(salt, 0, salt.Length);
                memoryStream.Write(iv, 0, iv.Length);
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plain, 0, plain.Length);
                    cryptoStream.FlushFinalBlock();
                }
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            byte[] all = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[SaltBytes];
            byte[] iv = new byte[IvBytes];
            Buffer.BlockCopy(all, 0, salt, 0, SaltBytes);
            Buffer.BlockCopy(all, SaltBytes, iv, 0, IvBytes);
            using (var password = new Rfc2898DeriveBytes(passPhrase, salt, Iterations))
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(password.GetBytes(KeyBytes), iv))
            using (var memoryStream = new MemoryStream(all, SaltBytes + IvBytes, all.Length - SaltBytes - IvBytes))
            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
            using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static byte[] RandomBytes(int count)
        {
            byte[] bytes = new byte[count];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            return bytes;
        }

        #region call wrappers named by other classes' callers

        /// <summary>Called once the string tables are set up; there is nothing more to prepare.</summary>
        internal static void Ⴅ()
        {
        }

        internal static double Ⴈ(double value, int salt, int key)
        {
            // Selector 0 gives the absolute value, 3 the rounded value.
            switch ((key ^ salt) - 108)
            {
            case 0:
                return Math.Abs(value);
            case 3:
                return Math.Round(value);
            default:
                return value;
            }
        }

        internal static TimeSpan ႳႷ(DateTime first, DateTime second, int salt, char key)
        {
            return first - second;
        }

        #endregion
    }
}
