/*
 * Hashes the UTF-8 bytes of a string with SHA-256 and returns the 32-byte digest as a 44-character
 * Base64 string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class HashingHelper
    {
        public static string CreateSha256Hash(string str)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            byte[] hash = SHA256.Create().ComputeHash(bytes);
            return Convert.ToBase64String(hash);
        }
    }
}
