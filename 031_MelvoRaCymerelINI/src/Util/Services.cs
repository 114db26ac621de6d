using System;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Net;
using System.Text;

namespace MelvoRa.Cymerel.Util
{
    public static class Services
    {
        /// <summary>
        /// The folder of this assembly's file.
        /// </summary>
        public static string AssemblyDirectory => Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

        /// <summary>
        /// The file name with each character that a file name may not hold replaced.
        /// </summary>
        public static string BeautifyFilename(string fileName, char replacement)
        {
            return string.Join(replacement.ToString(), fileName.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Enum value of T for value, or defaultValue if T defines no such value.
        /// </summary>
        public static T EnumFromInt<T>(int value, T defaultValue)
        {
            return Enum.IsDefined(typeof(T), value) ? (T)Enum.ToObject(typeof(T), value) : defaultValue;
        }

        /// <summary>
        /// Bytes as hex digits: upper case unless lowerCase.
        /// </summary>
        public static string ToHexString(byte[] data, bool lowerCase)
        {
            return lowerCase ? ToHexString(data, string.Empty, string.Empty, true).ToLowerInvariant() : ToHexString(data, string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Bytes as hex digits, each byte behind prefix and between bytes the separator.
        /// </summary>
        public static string ToHexString(byte[] data, string prefix, string separator, bool upperCase)
        {
            if (data == null)
                return string.Empty;
            var format = upperCase ? "X2" : "x2";
            return string.Join(separator, data.Select(b => prefix + b.ToString(format)));
        }

        /// <summary>
        /// Bytes of a hex string; white space, "-" and a "0x" prefix are skipped.
        /// </summary>
        public static byte[] FromHexString(string hex)
        {
            if (string.IsNullOrEmpty(hex))
                return new byte[0];
            if (hex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                hex = hex.Substring(2);
            var digits = new string(hex.Where(Uri.IsHexDigit).ToArray());
            var result = new byte[digits.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = Convert.ToByte(digits.Substring(2 * i, 2), 16);
            return result;
        }

        public static byte[] FromBase64String(string text)
        {
            return string.IsNullOrEmpty(text) ? new byte[0] : Convert.FromBase64String(text);
        }

        /// <summary>
        /// The string form of binary data (hex digits); ToBinary reads it back.
        /// </summary>
        public static string FromBinary(byte[] data)
        {
            return ToHexString(data, false);
        }

        public static byte[] ToBinary(string text)
        {
            return FromHexString(text);
        }

        /// <summary>
        /// True for an empty name, ".", "localhost", a loopback address, or this machine's name.
        /// </summary>
        public static bool IsLocalhost(string server)
        {
            if (string.IsNullOrWhiteSpace(server) || server == "." || string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase))
                return true;
            if (string.Equals(server, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(server, Dns.GetHostName(), StringComparison.OrdinalIgnoreCase))
                return true;
            return IPAddress.TryParse(server, out var address) && IPAddress.IsLoopback(address);
        }
    }
}
