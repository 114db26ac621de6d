/*
 * Turns field text into a Base64 string made of the IV followed by the AES cipher bytes, and turns
 * it back again. One key is derived in the constructor and shared by both directions. Decrypt
 * reads the IV from the front of the decoded bytes, so it accepts only strings in the layout that
 * Encrypt writes.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Password based field encryption: AES with a key hashed from the password and an IV taken from
    /// the text's keyed hash, written before the cipher text; the result is Base64. Equal texts give
    /// equal cipher texts, so encrypted columns can be searched with encrypted filter values.
    /// </summary>
    public class SellenorDBCryptPassword : SellenorDBICrypt
    {
        /// <summary>
        /// SHA-256 digest of the password bytes, 32 bytes long, so AES runs with a 256-bit key; the
        /// same bytes also key the HMAC that makes the IV.
        /// </summary>
        private readonly byte[] _key;

        /// <summary>
        /// A null password is treated like an empty one, so both constructors always produce a key.
        /// </summary>
        public SellenorDBCryptPassword(string password) : this(Encoding.UTF8.GetBytes(password ?? string.Empty))
        {
        }

        public SellenorDBCryptPassword(byte[] password)
        {
            using (var sha = SHA256.Create())
            {
                _key = sha.ComputeHash(password ?? new byte[0]);
            }
        }

        /// <summary>
        /// On success data is replaced by the Base64 result and true is returned; on null input or
        /// a CryptographicException it returns false and data is left unchanged.
        /// </summary>
        public bool Encrypt(ref string data)
        {
            if (data == null)
            {
                return false;
            }

            try
            {
                using (var aes = Aes.Create())
                using (var ms = new MemoryStream())
                {
                    var plain = Encoding.UTF8.GetBytes(data);
                    aes.Key = _key;
                    using (var hmac = new HMACSHA256(_key))
                    {
                        // AES has a 128-bit block, so the IV is the first 16 of the 32 HMAC bytes.
                        var iv = new byte[aes.BlockSize / 8];
                        Array.Copy(hmac.ComputeHash(plain), iv, iv.Length);
                        aes.IV = iv;
                    }
                    // The IV goes into the stream before the CryptoStream wraps it, so it forms
                    // the first block that Decrypt splits off.
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        // Disposing the CryptoStream flushes the final padded block into ms, so
                        // ms.ToArray below sees the complete output.
                        cs.Write(plain, 0, plain.Length);
                    }

                    data = Convert.ToBase64String(ms.ToArray());
                    return true;
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>
        /// Decodes the Base64 text, uses its first block as the IV and decrypts the rest; null,
        /// malformed Base64, too-short input or a CryptographicException return false and leave
        /// data untouched.
        /// </summary>
        public bool Decrypt(ref string data)
        {
            try
            {
                var cipher = Convert.FromBase64String(data);
                using (var aes = Aes.Create())
                {
                    var iv = new byte[aes.BlockSize / 8];
                    // Example: an encrypted empty string is 16 IV bytes plus one 16-byte padding
                    // block, 32 bytes in all; fewer than 16 bytes cannot hold an IV.
                    if (cipher.Length < iv.Length)
                    {
                        return false;
                    }

                    Array.Copy(cipher, iv, iv.Length);
                    aes.Key = _key;
                    aes.IV = iv;
                    using (var decryptor = aes.CreateDecryptor())
                    {
                        var plain = decryptor.TransformFinalBlock(cipher, iv.Length, cipher.Length - iv.Length);
                        data = Encoding.UTF8.GetString(plain);
                        return true;
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is CryptographicException || e is ArgumentNullException)
            {
                return false;
            }
        }
    }
}
