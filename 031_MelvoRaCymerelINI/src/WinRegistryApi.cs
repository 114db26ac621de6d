/*
 * Wraps the advapi32 registry functions behind static methods that take a hive handle, a subkey
 * path, a value name and a 32/64-bit view flag. Each public entry point sends the call to Managed
 * when OnMono is true, and otherwise to a private Internal method that calls the native API. The
 * Internal methods follow one pattern: open or create the subkey with the required access plus the
 * WOW64 view bit, run one query, enumeration, write or delete, and close the handle in a finally
 * block. Failures do not throw; they come back as null, an empty array or false, depending on the
 * method. Strings are read and written as REG_SZ and numbers are written as REG_DWORD, while reads
 * accept both DWORD and QWORD.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace MelvoRa.Cymerel.INI
{
    /// <summary>
    ///     https://docs.microsoft.com/en-us/windows/win32/api/winreg/
    /// </summary>
    internal partial class WinRegistryApi
    {
        /// <summary>
        /// Every native call here is checked against this one code; any other return is treated as
        /// failure.
        /// </summary>
        private const int    ERROR_SUCCESS      = 0;
        /// <summary>
        /// Buffer sizes for subkey names and value data; data longer than the buffer makes the
        /// query fail, so the value reads as missing.
        /// </summary>
        private const uint   MAX_KEY_SIZE       = 1024;
        private const uint   MAX_VALUE_SIZE     = 1024;
        /// <summary>
        /// Size of the name buffer for value enumeration, also passed in as the starting name
        /// length.
        /// </summary>
        private const uint   MAX_VALUE_NAME_SIZE = 1024;
        /// <summary>
        /// Native handles of the predefined root keys, passed as hKey to open, create and delete
        /// calls.
        /// </summary>
        internal static class RegHive
        {
            internal static readonly nuint HKEY_LOCAL_MACHINE = 0x80000002;
            internal static readonly nuint HKEY_CURRENT_USER = 0x80000001;
            internal static readonly nuint HKEY_CLASSES_ROOT = 0x80000000;
        }

        #region advapi32

        //https://docs.microsoft.com/en-us/windows/win32/api/winreg/nf-winreg-regopenkeyexw

        [Flags]
        private enum RegOption
        {
            /// <summary>
            /// Only NonVolatile is passed, which makes keys created by RegCreateKeyEx persist in
            /// the registry.
            /// </summary>
            NonVolatile = 0,
            Volatile    = 0x00000001,
            CreateLink  = 0x00000002,
            BackupRestore = 0x00000004,
            OpenLink    = 0x00000008
        }


        /// <summary>
        /// Access rights are combined with | at each call site; exactly one of WOW64_32Key or
        /// WOW64_64Key is added to choose the registry view.
        /// </summary>
        private enum RegSAM
        {
            QueryValue        = 0x00000001,
            SetValue          = 0x00000002,
            CreateSubKey      = 0x00000004,
            EnumerateSubKeys  = 0x00000008,
            Notify            = 0x00000010,
            CreateLink        = 0x00000020,
            WOW64_32Key       = 0x00000200,
            WOW64_64Key       = 0x00000100,
            WOW64_Res         = 0x00000300,
            Read              = 0x00020019,
            Write             = 0x00020006,
            Execute           = 0x00020019,
            AllAccess         = 0x000f003f
        }
        /// <summary>
        /// Filled by RegCreateKeyEx to tell whether the key was created or already existed; every
        /// caller discards it.
        /// </summary>
        private enum RegResult
        {
            CreatedNewKey     = 0x00000001,
            OpenedExistingKey = 0x00000002
        }

        /// <summary>
        /// The opened handle comes back in phkResult, and each caller closes it in its finally
        /// block.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegOpenKeyEx(nuint          hKey,
                                               string         lpSubKey,
                                               RegOption      ulOptions,
                                               RegSAM         samDesired,
                                               out nuint   phkResult);

        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegCloseKey(nuint hKey);

        /// <summary>
        /// String-buffer overload: lpType returns the stored value kind, and lpcbData goes in as
        /// the buffer size in bytes and comes back as the number of bytes written.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueEx(nuint            hKey,
                                                  string           lpValueName,
                                                  int              lpReserved,
                                                  ref RegistryValueKind  lpType,
                                                  StringBuilder    lpData,
                                                  ref uint         lpcbData);

        /// <summary>
        /// Numeric overload: the data is written straight into a long, so at most 8 bytes can be
        /// received.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueEx(nuint           hKey,
                                                  string          lpValueName,
                                                  int             lpReserved,
                                                  ref RegistryValueKind lpType,
                                                  ref long        lpData,
                                                  ref uint        lpcbData);


        /// <summary>
        /// Opens the subkey, creating it and any missing parent keys when needed, and returns the
        /// handle in phkResult.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegCreateKeyEx(
            nuint            hKey,
            string           lpSubKey,
            int              lpReserved,
            string           lpClass,
            RegOption        Options,
            RegSAM           samDesired,
            nint             lpSecurityAttributes,
            out nuint        phkResult,
            out RegResult    lpDisposition);

        /// <summary>
        /// Declared with CharSet.Unicode, so the data string is marshaled as UTF-16 and rawDataLength
        /// is a byte count including the terminator.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegSetValueEx(
            nuint                hKey,
            string               valueName,
            nint                 reserved,
            RegistryValueKind    type,
            string               data,
            int                  rawDataLength);

        /// <summary>
        /// DWORD overload: passes a 4-byte int by reference as the value data.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true)]
        private static extern int RegSetValueEx(
            nuint                hKey,
            string               valueName,
            nint                 reserved,
            RegistryValueKind    type,
            ref int              data,
            int                  rawDataLength);

        /// <summary>
        /// Returns the name of the subkey at index; lpcbName goes in as the buffer size in
        /// characters.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegEnumKeyEx(
            nuint   hKey,
            uint    index,
            StringBuilder lpName,
            ref uint lpcbName,
            nint    reserved,
            nint    lpClass,
            nint    lpcbClass,
            out long lpftLastWriteTime);


        /// <summary>
        /// Returns the name of the value at dwIndex; type and data are not requested, so those
        /// pointers are zero.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern uint RegEnumValue(
            nuint hKey, uint dwIndex, StringBuilder lpValueName, ref uint lpcValueName,            nint lpReserved,            nint lpType,            nint lpData, nint lpcbData);

        /// <summary>
        /// Used only for the subkey count; the value count is discarded and the other outputs are
        /// not requested.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegQueryInfoKey(nuint hkey, StringBuilder lpClass, nint lpcbClass, nint lpReserved, out uint lpcSubKeys, nint lpcbMaxSubKeyLen, nint lpcbMaxClassLen, out uint lpcValues, nint lpcbMaxValueNameLen, nint lpcbMaxValueLen, nint lpcbSecurityDescriptor, nint lpftLastWriteTime);

        /// <summary>
        /// Deletes the named subkey in the view chosen by samDesired; the key must have no subkeys
        /// of its own.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegDeleteKeyEx(nuint hkey, string lpSubKey, RegSAM samDesired, nint Reserved);

        [DllImport("Advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int RegDeleteValue(nuint hkey, string Value);

        #endregion advapi32

        /// <summary>
        /// The bool becomes the WOW64 access bit here, and each wrapper below repeats this mapping
        /// before calling its Internal method.
        /// </summary>
        internal static string GetKeyValueAsString(nuint inHive, string section, string key, bool use32BitHive) { return OnMono ? Managed.GetKeyValueAsString(inHive, section, key, use32BitHive) : GetKeyValueAsStringInternal(inHive, section, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key, key); }

        internal static long? GetKeyValueAsLong(nuint inHive, string section, string key, bool use32BitHive) { return OnMono ? Managed.GetKeyValueAsLong(inHive, section, key, use32BitHive) : GetKeyValueAsLongInternal(inHive, section, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key, key); }

        internal static bool SetKeyValueAsString(nuint inHive, string section, string key, string value, bool use32BitHive) { return OnMono ? Managed.SetKeyValueAsString(inHive, section, key, value, use32BitHive) : SetKeyValueAsStringInternal(inHive, section, key, value, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static bool SetKeyValueAsLong(nuint inHive, string section, string key, long value, bool use32BitHive) { return OnMono ? Managed.SetKeyValueAsLong(inHive, section, key, value, use32BitHive) : SetKeyValueAsLongInternal(inHive, section, key, value, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static bool DeleteKey(nuint inHive, string section, string key, bool use32BitHive) { return OnMono ? Managed.DeleteKey(inHive, section, key, use32BitHive) : DeleteKeyInternal(inHive, section, key, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static bool ExistsKey(nuint inHive, string section, string key, bool use32BitHive) { return OnMono ? Managed.ExistsKey(inHive, section, key, use32BitHive) : ExistsKeyInternal(inHive, section, key, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static string[] GetKeyNames(nuint inHive, string section, bool use32BitHive) { return OnMono ? Managed.GetKeyNames(inHive, section, use32BitHive) : GetKeyNamesInternal(inHive, section, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        /// <summary>
        /// An empty key makes SetKeyValueAsStringInternal only create or open the subkey and skip
        /// writing any value.
        /// </summary>
        internal static bool CreateSection(nuint inHive, string section, bool use32BitHive) { return OnMono ? Managed.CreateSection(inHive, section, use32BitHive) : SetKeyValueAsStringInternal(inHive, section, string.Empty, string.Empty, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static bool DeleteSection(nuint inHive, string section, bool use32BitHive) { return OnMono ? Managed.DeleteSection(inHive, section, use32BitHive) : DeleteSectionInternal(inHive, section, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static string[] GetSectionNames(nuint inHive, string section, bool use32BitHive) { return OnMono ? Managed.GetSectionNames(inHive, section, use32BitHive) : GetSectionNamesInternal(inHive, section, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }

        internal static bool ExistsSection(nuint inHive, string section, bool use32BitHive) { return OnMono ? Managed.ExistsSection(inHive, section, use32BitHive) : ExistsSectionInternal(inHive, section, use32BitHive ? RegSAM.WOW64_32Key : RegSAM.WOW64_64Key); }
        //https://docs.microsoft.com/en-us/windows/win32/sysinfo/enumerating-registry-subkeys?redirectedfrom=MSDN

        #region internal api

        private static string GetKeyValueAsStringInternal(nuint inHive, string section, RegSAM in32Or64Key, string key)
        {
            // Starts at zero so the finally block closes only a handle that an open call actually
            // returned.
            nuint hOut = UIntPtr.Zero;

            try
            {
                // Query-only access is enough to read a single value.
                int retcodeRegOpenKey = RegOpenKeyEx(inHive, section, RegOption.NonVolatile,
                                                     RegSAM.QueryValue | in32Or64Key, out hOut);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return null;
                }

                RegistryValueKind lpType = RegistryValueKind.Unknown;
                // 1024 bytes on entry; a value with more data than this makes the query fail, so
                // null is returned.
                var               dataLen = MAX_VALUE_SIZE;

                var valueResult = new StringBuilder(Convert.ToInt32(dataLen));

                retcodeRegOpenKey = RegQueryValueEx(hOut, key, 0, ref lpType, valueResult, ref dataLen);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return null;
                }

                // Only REG_SZ and REG_EXPAND_SZ are returned; an expand string comes back as
                // stored, with its variables unexpanded, and any other kind reads as null.
                switch (lpType)
                {
                    case RegistryValueKind.ExpandString:
                    case RegistryValueKind.String:
                        return valueResult.ToString();
                    default:
                        return null;
                }
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        private static long? GetKeyValueAsLongInternal(nuint inHive, string section, RegSAM in32Or64Key, string key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                int retcodeRegOpenKey = RegOpenKeyEx(inHive, section, RegOption.NonVolatile,
                                                     RegSAM.QueryValue | in32Or64Key, out hOut);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return null;
                }

                // Kind is read back from the query and checked afterwards, so no type is assumed.
                var               lpType = RegistryValueKind.Unknown;
                // Eight bytes allow a QWORD; larger data makes the query fail and the method
                // returns null.
                uint              dataLen = 8;
                // Starts at zero because a DWORD fills only the low 4 bytes, so on little-endian
                // Windows a stored 7 reads back as exactly 7.
                long              retValue = 0;

                retcodeRegOpenKey = RegQueryValueEx(hOut, key, 0, ref lpType, ref retValue, ref dataLen);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return null;
                }

                // Only numeric kinds count; a string value read into this buffer returns null even
                // if the call succeeds.
                if (lpType == RegistryValueKind.DWord || lpType == RegistryValueKind.QWord)
                {
                    return retValue;
                }

                return null;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        private static bool SetKeyValueAsStringInternal(nuint inHive, string section, string key, string value, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                // Full access is requested because the key may have to be created and then
                // written; the disposition is not used.
                int retcodeRegCreateKey =
                    RegCreateKeyEx(inHive, section, 0, string.Empty, RegOption.NonVolatile,
                                   RegSAM.AllAccess | in32Or64Key, IntPtr.Zero,
                                   out hOut, out RegResult _);
                if (retcodeRegCreateKey != ERROR_SUCCESS)
                {
                    return false;
                }

                // Write
                if (!string.IsNullOrEmpty(key))
                {
                    // The length is in bytes and includes the terminating null character: "abc"
                    // gives (3 + 1) * 2 = 8.
                    int retcodeRegSetValue = RegSetValueEx(hOut, key, IntPtr.Zero, RegistryValueKind.String, value,
                                                           Convert.ToInt32((value.Length + 1) * sizeof(char)));
                    if (retcodeRegSetValue != ERROR_SUCCESS)
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        private static bool SetKeyValueAsLongInternal(nuint inHive, string section, string key, long value, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                int retcodeRegCreateKey =
                    RegCreateKeyEx(inHive, section, 0, string.Empty, RegOption.NonVolatile,
                                   RegSAM.AllAccess | in32Or64Key, IntPtr.Zero,
                                   out hOut, out RegResult _);
                if (retcodeRegCreateKey != ERROR_SUCCESS)
                {
                    return false;
                }

                // Write
                if (!string.IsNullOrEmpty(key))
                {
                    // The long is narrowed to Int32 so it can be stored as a 4-byte DWORD; values
                    // outside that range throw OverflowException before anything is written.
                    var iten = Convert.ToInt32(value);
                    int retcodeRegSetValue = RegSetValueEx(hOut, key, IntPtr.Zero, RegistryValueKind.DWord, ref iten, 4);
                    if (retcodeRegSetValue != ERROR_SUCCESS)
                    {
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        private static bool DeleteSectionInternal(nuint inHive, string section, RegSAM in32Or64Key)
        {
            //https://docs.microsoft.com/en-us/windows/win32/api/winreg/nf-winreg-regdeletekeyexw
            int retcodeRegOpenKey = RegDeleteKeyEx(inHive, section, in32Or64Key, IntPtr.Zero);
            // Works on the key path directly, with no handle to open or close.
            return retcodeRegOpenKey == ERROR_SUCCESS;
        }

        private static string[] GetKeyNamesInternal(nuint inHive, string section, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                //https://docs.microsoft.com/en-us/windows/win32/api/winreg/nf-winreg-regenumvaluea
                long retcodeRegOpenKey = RegOpenKeyEx(inHive, section, RegOption.NonVolatile, RegSAM.QueryValue | in32Or64Key | RegSAM.Read, out hOut);
                // Fails when the subkey is missing or access is denied, and then null is returned,
                // the same result as a subkey with no values.
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return null;
                }

                uint index = 0;
                var names  = new StringCollection();
                while (true)
                {
                    // Reset on every pass because RegEnumValue overwrites it with the length of
                    // the returned name.
                    uint dataLen = MAX_VALUE_NAME_SIZE;
                    var  result  = new StringBuilder(Convert.ToInt32(dataLen));

                    // Indexes go up from 0; the first failing call, such as the one that runs past
                    // the last value, ends the loop.
                    retcodeRegOpenKey = RegEnumValue(hOut, index, result, ref dataLen, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                    if (retcodeRegOpenKey != ERROR_SUCCESS)
                    {
                        break;
                    }

                    names.Add(result.ToString());
                    index++;
                }

                // No values gives null rather than an empty array; INIRegistryServices checks for
                // null before it loops.
                if (names.Count <= 0)
                {
                    return null;
                }

                var names2 = new string[names.Count];
                names.CopyTo(names2, 0);
                return names2;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }


        private static string[] GetSectionNamesInternal(nuint inHive, string section, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                //https://docs.microsoft.com/de-de/windows/win32/api/winreg/nf-winreg-regenumkeyexw
                long retcodeRegOpenKey = 0;

                // Unlike GetKeyNamesInternal, an unreadable subkey gives an empty array here,
                // never null.
                retcodeRegOpenKey = RegOpenKeyEx(inHive, section, RegOption.NonVolatile,
                                                 RegSAM.QueryValue | in32Or64Key | RegSAM.Read, out hOut);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return Array.Empty<string>();
                }

                // The subkey count is read once before enumerating; keys added or removed during
                // the loop are not picked up.
                retcodeRegOpenKey = RegQueryInfoKey(hOut, null, IntPtr.Zero, IntPtr.Zero,
                                                    out uint count,             //number of subkeys
                                                    IntPtr.Zero, IntPtr.Zero,
                                                    out uint _, IntPtr.Zero, IntPtr.Zero,
                                                    IntPtr.Zero, IntPtr.Zero);

                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    //nothing found
                    return Array.Empty<string>();
                }

                // A count of zero returns without enumerating, leaving the same empty result as a
                // failed open.
                if (count <= 0)
                {
                    //it has no subkeys
                    return Array.Empty<string>();
                }

                var result = new List<string>();
                for (uint i = 0; i < count; i++)
                {
                    // Reset on every pass because RegEnumKeyEx overwrites it with the length of
                    // the returned name.
                    uint dataLen = MAX_KEY_SIZE;
                    var  output  = new StringBuilder(Convert.ToInt32(dataLen));

                    // The first failing index stops the loop, so the names collected before that
                    // point are still returned.
                    retcodeRegOpenKey = RegEnumKeyEx(hOut, i, output, ref dataLen, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out long _);
                    if (retcodeRegOpenKey != ERROR_SUCCESS)
                    {
                        break;
                    }

                    result.Add(output.ToString());
                }

                return result.ToArray();
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        private static bool DeleteKeyInternal(nuint inHive, string section, string key, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                // SetValue access is the right that RegDeleteValue needs on the opened key.
                int retcodeRegOpenKey = RegOpenKeyEx(inHive, section, RegOption.NonVolatile,
                                                     RegSAM.SetValue | in32Or64Key, out hOut);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return false;
                }

                // Returns false when the value does not exist or cannot be removed; only success
                // returns true.
                retcodeRegOpenKey = RegDeleteValue(hOut, key);
                return retcodeRegOpenKey == ERROR_SUCCESS;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        private static bool ExistsKeyInternal(nuint inHive, string section, string key, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                int retcodeRegOpenKey = RegOpenKeyEx(inHive, section, RegOption.NonVolatile,
                                                     RegSAM.QueryValue | in32Or64Key, out hOut);
                if (retcodeRegOpenKey != ERROR_SUCCESS)
                {
                    return false;
                }

                var               lpType  = RegistryValueKind.Unknown;
                var               dataLen = MAX_VALUE_SIZE;
                var               result  = new StringBuilder(Convert.ToInt32(dataLen));

                // Only success is checked; the data and kind read into the buffer are discarded.
                retcodeRegOpenKey = RegQueryValueEx(hOut, key, 0, ref lpType, result, ref dataLen);
                return retcodeRegOpenKey == ERROR_SUCCESS;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }


        private static bool ExistsSectionInternal(nuint inHive, string section, RegSAM in32Or64Key)
        {
            nuint hOut = UIntPtr.Zero;

            try
            {
                const RegSAM rsReadMask = RegSAM.Read;
                int          retcode    = RegOpenKeyEx(inHive, section, RegOption.NonVolatile, rsReadMask | in32Or64Key, out hOut);
                // Existence is tested only by opening the subkey for reading, so a key the process
                // cannot read also reports false.
                return retcode == ERROR_SUCCESS;
            }
            finally
            {
                if (UIntPtr.Zero != hOut)
                {
                    RegCloseKey(hOut);
                }
            }
        }

        #endregion internal api
    }
}
