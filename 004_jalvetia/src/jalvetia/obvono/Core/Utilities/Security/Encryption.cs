/*
 * Encrypts and decrypts byte arrays with AES-256, deriving the key and IV once from pass and salt
 * texts with PBKDF2 at 32768 iterations. Because both come only from those texts, an instance
 * built with the same texts decrypts another instance's output. Null or empty input yields an
 * empty array in both directions. A failed decryption is logged and also yields an empty array.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Jalvetia.Obvono.Core.Utilities.Security
{
    public class Encryption : IEncryption
    {
        private readonly Aes _aes;

        public Encryption(string passText, string saltText)
        {
            var passBytes = Encoding.UTF8.GetBytes(passText);
            var saltBytes = Encoding.UTF8.GetBytes(saltText);
            var rfc2898DeriveBytes = new Rfc2898DeriveBytes(passBytes, saltBytes, 32768);

            _aes = new AesManaged { KeySize = 256 };

            _aes.Key = rfc2898DeriveBytes.GetBytes(_aes.KeySize / 8);
            // The IV takes the next 16 bytes (BlockSize 128 / 8) of the same derivation after the
            // 32 key bytes, so swapping these two calls would change both values.
            _aes.IV = rfc2898DeriveBytes.GetBytes(_aes.BlockSize / 8);
        }

        public byte[] EncryptBytes(byte[] clearBytes)
        {
            if (clearBytes == null || clearBytes.Length == 0)
            {
                return new byte[0];
            }

            byte[] encryptedBytes = null;
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, _aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(clearBytes, 0, clearBytes.Length);
                    // Closing the CryptoStream writes the final padded block before ToArray is
                    // called, so 20 input bytes become 32 and 16 bytes also become 32.
                    cs.Close();
                }

                encryptedBytes = ms.ToArray();
            }

            return encryptedBytes;
        }

        public byte[] DecryptBytes(byte[] cryptBytes)
        {
            if (cryptBytes == null || cryptBytes.Length == 0)
            {
                return new byte[0];
            }

            byte[] clearBytes = null;
            try
            {
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, _aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cryptBytes, 0, cryptBytes.Length);
                        cs.Close();
                    }

                    // ToArray still works after the CryptoStream has closed the MemoryStream.
                    clearBytes = ms.ToArray();
                }

                return clearBytes;
            }
            catch (Exception ex)
            {
                Logging.ObvonoLogger.Log.Error(ex, "Unable to decrypt data!");
                return new byte[0];
            }
        }      
    }
}
