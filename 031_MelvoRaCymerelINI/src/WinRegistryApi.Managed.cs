// Stand-in for the advapi32 registry calls where they don't exist (Mono on Linux): the same helpers
// over Mono's own registry (Microsoft.Win32.RegistryKey, kept in files by Mono).
using System;
using System.Linq;
using Microsoft.Win32;

namespace MelvoRa.Cymerel.INI
{
    internal partial class WinRegistryApi
    {
        /// <summary>
        /// True only when the Mono.Runtime type can be loaded and the platform reports Unix, so
        /// Mono on Windows gives false.
        /// </summary>
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null && Environment.OSVersion.Platform == PlatformID.Unix;

        /// <summary>
        /// Every helper opens its section's key, runs one action through Use, and returns a fixed
        /// fallback when the key is absent, so a missing section reads as null, false or an empty
        /// array.
        /// </summary>
        private static class Managed
        {
            private static RegistryKey Open(nuint inHive, string section, bool use32BitHive, bool create)
            {
                // Only current user and classes root are mapped by name; any other hive value, not
                // just local machine, opens LocalMachine.
                var hive = inHive == RegHive.HKEY_CURRENT_USER ? RegistryHive.CurrentUser
                         : inHive == RegHive.HKEY_CLASSES_ROOT ? RegistryHive.ClassesRoot : RegistryHive.LocalMachine;
                var root = RegistryKey.OpenBaseKey(hive, use32BitHive ? RegistryView.Registry32 : RegistryView.Registry64);
                // Path.Combine joins with '/' here; the registry separates with '\'.
                var path = (section ?? string.Empty).Replace('/', '\\');
                // With create, CreateSubKey makes every missing key along the path; without it,
                // OpenSubKey opens for writing and gives null for a missing path, which Use turns
                // into the fallback.
                return create ? root.CreateSubKey(path) : root.OpenSubKey(path, true);
            }

            /// <summary>
            /// The key is disposed when the action returns or throws; a null key skips the action
            /// entirely.
            /// </summary>
            private static T Use<T>(RegistryKey key, Func<RegistryKey, T> action, T absent)
            {
                if (key == null)
                    return absent;
                using (key)
                    return action(key);
            }

            internal static string GetKeyValueAsString(nuint inHive, string section, string key, bool use32BitHive)
            {
                // Only string values come back; a value of another kind, such as a DWORD, gives
                // null through the as cast.
                return Use(Open(inHive, section, use32BitHive, false), k => k.GetValue(key) as string, null);
            }

            internal static long? GetKeyValueAsLong(nuint inHive, string section, string key, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, false), k =>
                {
                    var value = k.GetValue(key);
                    // Accepts DWORD (int) and QWORD (long) values, widening an int; a string such
                    // as "42" is not parsed and gives null.
                    return value is int || value is long ? Convert.ToInt64(value) : (long?)null;
                }, null);
            }

            internal static bool SetKeyValueAsString(nuint inHive, string section, string key, string value, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, true), k =>
                {
                    // An empty key name writes nothing but still creates the section and returns
                    // true, which is how CreateSection makes an empty section.
                    if (!string.IsNullOrEmpty(key))
                        k.SetValue(key, value ?? string.Empty, RegistryValueKind.String);
                    return true;
                }, false);
            }

            internal static bool SetKeyValueAsLong(nuint inHive, string section, string key, long value, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, true), k =>
                {
                    k.SetValue(key, value, RegistryValueKind.QWord);
                    return true;
                }, false);
            }

            internal static bool DeleteKey(nuint inHive, string section, string key, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, false), k =>
                {
                    // A missing value returns false here, because DeleteValue would throw for a
                    // name that does not exist.
                    if (k.GetValue(key) == null)
                        return false;
                    k.DeleteValue(key);
                    return true;
                }, false);
            }

            internal static bool ExistsKey(nuint inHive, string section, string key, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, false), k => k.GetValue(key) != null, false);
            }

            internal static string[] GetKeyNames(nuint inHive, string section, bool use32BitHive)
            {
                // The unnamed default value appears with an empty name and is dropped; a missing
                // section gives null, unlike GetSectionNames, which gives an empty array.
                return Use(Open(inHive, section, use32BitHive, false), k => k.GetValueNames().Where(n => n.Length > 0).ToArray(), null);
            }

            internal static bool CreateSection(nuint inHive, string section, bool use32BitHive)
            {
                return SetKeyValueAsString(inHive, section, string.Empty, string.Empty, use32BitHive);
            }

            internal static bool DeleteSection(nuint inHive, string section, bool use32BitHive)
            {
                if (!ExistsSection(inHive, section, use32BitHive))
                    return false;
                var path = section.Replace('/', '\\');
                // Splits at the last backslash: "App/Sub/Leaf" gives parent "App\Sub" and leaf
                // "Leaf", while a top-level "App" gives parent "" (the hive root) and leaf "App".
                var parent = path.Contains('\\') ? path.Substring(0, path.LastIndexOf('\\')) : string.Empty;
                return Use(Open(inHive, parent, use32BitHive, false), k =>
                {
                    // DeleteSubKey removes only a key without subkeys and throws for one that has
                    // them; false keeps a leaf that has vanished meanwhile from throwing.
                    k.DeleteSubKey(path.Substring(path.LastIndexOf('\\') + 1), false);
                    return true;
                }, false);
            }

            internal static string[] GetSectionNames(nuint inHive, string section, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, false), k => k.GetSubKeyNames(), Array.Empty<string>());
            }

            internal static bool ExistsSection(nuint inHive, string section, bool use32BitHive)
            {
                return Use(Open(inHive, section, use32BitHive, false), k => true, false);
            }
        }
    }
}
