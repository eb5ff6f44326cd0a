/*
 * Encrypts strings with DES, using a key and IV given as ASCII text, and returns Base64; Decrypt
 * reverses it.
 */
namespace XmlSettings
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    public class PasswordCipher
    {
        private byte[] key;
        private byte[] iv;

        public PasswordCipher(string key, string iv)
        {
            // DES needs an 8-byte key and an 8-byte IV, so each string must be 8 ASCII characters
            // or creating the transform fails.
            this.key = Encoding.ASCII.GetBytes(key);
            this.iv = Encoding.ASCII.GetBytes(iv);
        }

        public string Encrypt(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
                return Convert.ToBase64String(des.CreateEncryptor(this.key, this.iv).TransformFinalBlock(data, 0, data.Length));
            }
        }

        public string Decrypt(string text)
        {
            // Null or empty input decrypts to an empty string without using the cipher. Encrypt of
            // null or empty still yields one padded block as Base64.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor(this.key, this.iv).TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
