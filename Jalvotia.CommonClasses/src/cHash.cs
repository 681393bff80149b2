using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Hashes ids and encrypts the credentials kept in the options file.
    /// </summary>
    public class cHash
    {
        /// <summary>
        /// MD5 of the UTF-8 text: 32 lower-case hex digits, or with asGuid the same 16 bytes as a
        /// GUID string. The same text always gives the same hash.
        /// </summary>
        public static string HashString(string input, bool asGuid = false)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
                if (asGuid)
                {
                    return new Guid(hash).ToString();
                }
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        // The key is bound to the signed-in account, so an options file copied to another
        // account cannot be read there.
        private static byte[] GetKey()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes("Jalvotia|" + Environment.UserName));
            }
        }

        /// <summary>
        /// AES-CBC with a fresh IV stored in front of the cipher text, so the same text encrypts
        /// differently every time. With keepEncrypted, text that already decrypts is returned as it
        /// is, so saving the options again does not encrypt the stored values twice.
        /// </summary>
        public static string EncryptStringToBase64_Aes(string plainText, bool keepEncrypted)
        {
            if (keepEncrypted)
            {
                try
                {
                    DecryptStringFromBase64_Aes(plainText);
                    return plainText;
                }
                catch (Exception)
                {
                    // Not cipher text of this key: encrypt it.
                }
            }
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        public static string DecryptStringFromBase64_Aes(string cipherText)
        {
            byte[] data = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = GetKey();
                byte[] iv = new byte[16];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
