using System;

namespace Jalvetia.Obvono.Core.Utilities.Security
{
    /// <summary>
    /// Allow to encrypt
    /// </summary>
    public interface IEncryption
    {
        /// <summary>
        /// Encrypt an array of byte.
        /// </summary>
        /// <param name="clearBytes">Byte array to be encrypted</param>
        /// <returns>Encrypted byte array</returns>
        byte[] EncryptBytes(byte[] clearBytes);
        
        /// <summary>
        /// Decrypt an array of byte.
        /// </summary>
        /// <param name="cryptBytes">Byte array to be decrypted</param>
        /// <returns>Decrypted byte array</returns>
        byte[] DecryptBytes(byte[] cryptBytes);
    }
}
