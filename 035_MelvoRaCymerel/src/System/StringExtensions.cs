using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using MelvoRa.Cymerel;

namespace System
{
    public static class StringExtensions
    {
        /// <summary>
        /// A null collection gives an empty array with ";" as split string, because the constructor
        /// returns early on null and drops null elements.
        /// </summary>
        public static SellenorWStringArray ToSellenorWStringArray(this IEnumerable<string> collection)
        {
            return new SellenorWStringArray(collection);
        }

        /// <summary>
        /// Compares ordinally, char by char, starting at offset. An offset equal to the length is
        /// allowed, and then only an empty start matches.
        /// </summary>
        public static bool StartsWith(this string str, int offset, string start)
        {
            if (string.IsNullOrEmpty(str)) throw new ArgumentException("Value cannot be null or empty.", nameof(str));
            if (offset > str.Length) throw new ArgumentOutOfRangeException(nameof(offset), "String index larger than string length");

            // This bound keeps str[offset + i] inside the string for every char of start.
            if (start.Length > str.Length - offset) return false;

            return !start.Where((char t, int i) => str[offset + i] != t).Any();
        }

        /// <summary>
        /// Each char is taken as one byte, keeping only its low 8 bits, and the bytes are decoded
        /// with enc. For example, chars 0xC3 0xA4 decoded as UTF-8 give "ä". This is the inverse of
        /// ConvertToCharset.
        /// </summary>
        public static string ConvertFromCharset(this string str, Encoding enc)
        {
            if (str == null) return null;

            var latin1 = str.ToCharArray();

            var array = new byte[latin1.Length];
            for (var i = 0; i < latin1.Length; i++)
            {
                array[i] = (byte) latin1[i];
            }

            return enc.GetString(array);
        }

        /// <summary>
        /// Encodes with enc and stores each byte as one char in the range 0–255, so the result's
        /// length equals the byte count.
        /// </summary>
        public static string ConvertToCharset(this string str, Encoding enc)
        {
            if (str == null) return null;

            var array = enc.GetBytes(str);

            var latin1 = new char[array.Length];
            for (var i = 0; i < array.Length; i++)
            {
                latin1[i] = (char) array[i];
            }

            return new string(latin1);
        }

        public static SecureString ToSecureString(this string str)
        {
            var secureStr = new SecureString();

            foreach (var c in str) secureStr.AppendChar(c);

            return secureStr;
        }

        /// <summary>
        /// Checks if this instance contains the given substring using the given <see cref="StringComparison"/> option.
        /// This is same as str.Contains(value, StringComparison.InvariantCultureIgnoreCase) in .NET >= 5.
        /// See https://msdn.microsoft.com/library/system.string.contains(v=vs.110).aspx for more information.
        /// </summary>
        /// <param name="str">The string instance</param>
        /// <param name="value">The given substring</param>
        /// <param name="stringComparison">The <see cref="StringComparison"/> options</param>
        /// <returns>True, if the string contains the given substring otherwise false</returns>
        public static bool Contains(this string str, string value, StringComparison stringComparison)
        {
            // A null str yields false, because the lifted comparison of null with 0 is false.
            return str?.IndexOf(value, stringComparison) >= 0;
        }

        /// <summary>
        /// Removes all last \0 bytes.
        /// </summary>
        /// <param name="value">The given string instance.</param>
        /// <returns>A new string instance with all last \0 bytes removed</returns>
        public static string TrimEndNulByte(this string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            return value.TrimEnd('\0');
        }

        /// <summary>
        /// Checks, if a string only contains ASC II chars
        /// </summary>
        /// <param name="value">The given string instance</param>
        /// <returns>True, if the string only contains ASC II chars otherwise false</returns>
        public static bool IsAscii(this string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Any char at or above 0x80 takes two or more UTF-8 bytes, so the byte count then
            // exceeds the length.
            return value.Length == Encoding.UTF8.GetByteCount(value);
        }

        /// <summary>
        /// Checks LDIF encoding for a given string value.<br/>
        /// There is no official specification for a file which contains LDIF's, but it is not allowed:<br/>
        /// <br/>
        /// - to start with colon, space or lesser<br/>
        /// - any line end chars<br/>
        /// - any "\0" bytes<br/>
        /// - non ASCII strings
        /// </summary>
        /// <param name="value">The given string instance</param>
        /// <returns>True, if encoding is found otherwise false</returns>
        public static bool IsLdifEncodingRequired(this string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            if (string.IsNullOrEmpty(value))
                return false;

            return value.StartsWith(":")
                   || value.StartsWith(" ")
                   || value.StartsWith("<")
                   || value.Contains(Environment.NewLine)
                   || value.Contains("\n")
                   || value.Contains("\r")
                   || value.Contains("\0")
                   || !value.IsAscii();
        }
		
        /// <summary>
        /// The result begins with the separator that follows "name:" in an LDIF line. ": " plus
        /// Base64 gives "name:: ...", and " " plus the value gives "name: ...". An empty value
        /// gives " ".
        /// </summary>
        public static string EncodeForLdif(this string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            // Only trailing NULs are removed, so "abc\0" is written plain while an embedded NUL
            // still forces Base64.
            value = value.TrimEndNulByte(); // Remove trailing NUL bytes.

            if (value.IsLdifEncodingRequired())
            {
                return ": " + Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
            }

            return " " + value;
        }
    }
}
