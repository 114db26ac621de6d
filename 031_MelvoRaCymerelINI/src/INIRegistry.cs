/*
 * Implements the IINI settings interface on the Windows registry. Each INI section becomes a
 * subkey path under one root path in one hive, and each INI key becomes a named value inside that
 * subkey. Every accessor joins the root path with the caller's section and passes it, together
 * with the hive handle and the 32/64-bit view flag, to WinRegistryApi, which opens and closes the
 * key on every call. Booleans and enums are stored as integers through GetLong and SetLong, and
 * string lists as one joined string through GetString and SetString. All fields are readonly, so
 * there is no state to load or flush between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MelvoRa.Cymerel.INI
{
    /// <summary>
    /// Registry-backed IINI: sections map to subkeys below the root path in _section, and keys map
    /// to value names.
    /// </summary>
    public class INIRegistry : IINI
    {
        public enum RegistryHive
        {
            HKLM,
            HKCU,
            HKCR
        }

        /// <summary>
        /// Kept so that CreateNewSubIni can build a child instance in the same hive.
        /// </summary>
        private readonly RegistryHive _hive;
        /// <summary>
        /// Predefined hive handle chosen by the constructor and passed to every WinRegistryApi
        /// call; it stays zero if the hive is not one of the three switch cases.
        /// </summary>
        private readonly nuint        _key;
        /// <summary>
        /// Root subkey path that every section name is appended to; GetPath returns it as given.
        /// </summary>
        private readonly string       _section;
        /// <summary>
        /// Passed on every call so that WinRegistryApi picks the 32-bit registry view when true and
        /// the 64-bit view when false.
        /// </summary>
        private readonly bool         _use32BitHive;

        public INIRegistry(RegistryHive hive, string section, bool use32BitHive)
        {
            _use32BitHive = use32BitHive;
            _hive         = hive;
            _section      = section;
            // Translates the public enum into the native predefined handle; an enum value outside
            // these cases matches no branch and leaves _key at its default of zero.
            switch (_hive)
            {
                case RegistryHive.HKLM:
                    _key = WinRegistryApi.RegHive.HKEY_LOCAL_MACHINE;
                    break;

                case RegistryHive.HKCU:
                    _key = WinRegistryApi.RegHive.HKEY_CURRENT_USER;
                    break;

                case RegistryHive.HKCR:
                    _key = WinRegistryApi.RegHive.HKEY_CLASSES_ROOT;
                    break;
            }
        }

        private string BuildRegPath(string section)
        {
            // On Windows, root "Software\App" and section "Net" give "Software\App\Net"; an empty
            // section gives back the root path unchanged.
            return Path.Combine(_section, section);
        }

        public bool GetBool(string section, string key, bool defaultValue)
        {
            bool nothing;
            return GetBool(section, key, defaultValue, out nothing);
        }

        public bool GetBool(string section, string key, bool defaultValue, out bool defaultUsed)
        {
            // The default is mapped to 1 or 0 so that GetLong can return it unchanged when the
            // value is missing.
            var val = 0;
            if (defaultValue)
            {
                val = 1;
            }

            long intValue = GetLong(section, key, val, out defaultUsed);
            // Any nonzero stored number reads as true, so a stored 5 returns true and only 0
            // returns false.
            if (intValue == 0)
            {
                return false;
            }

            return true;
        }

        public string GetString(string section, string key, string defaultValue)
        {
            bool nothing;
            return GetString(section, key, defaultValue, out nothing);
        }

        public string GetString(string section, string key, string defaultValue, out bool defaultUsed)
        {
            defaultUsed = false;
            // WinRegistryApi returns null when the key or value is missing or the value is not a
            // string type; all of these cases fall back to defaultValue.
            string output = WinRegistryApi.GetKeyValueAsString(_key, BuildRegPath(section), key, _use32BitHive);
            if (output == null)
            {
                defaultUsed = true;
                output      = defaultValue;
            }

            return output;
        }

        public bool GetStringList(string section, string key, string separator, out List<string> result)
        {
            result = new List<string>();
            // The empty-string default matters only for the defUsed check; a missing value is
            // reported by returning false with an empty list.
            string value = GetString(section, key, string.Empty, out bool defUsed);
            if (defUsed)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(value))
            {
                // Empty pieces are dropped, so "a;;b" split on ";" gives ["a", "b"], and a stored
                // empty string gives true with an empty list.
                result.AddRange(value.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries));
            }

            return true;
        }

        public long GetLong(string section, string key, long defaultValue)
        {
            bool nothing;
            return GetLong(section, key, defaultValue, out nothing);
        }

        public long GetLong(string section, string key, long defaultValue, out bool defaultUsed)
        {
            defaultUsed = false;
            // Null means the key could not be opened or the value could not be read as a DWORD or
            // QWORD, so a string stored under this name yields defaultValue.
            long? output = WinRegistryApi.GetKeyValueAsLong(_key, BuildRegPath(section), key, _use32BitHive);
            if (output == null)
            {
                defaultUsed = true;
                return defaultValue;
            }

            return output.Value;
        }

        public T GetEnum<T>(string section, string key, T defaultValue)
        {
            bool nothing;
            return GetEnum(section, key, defaultValue, out nothing);
        }

        public T GetEnum<T>(string section, string key, T defaultValue, out bool defaultUsed)
        {
            // The default enum is widened through Convert.ToInt64 so GetLong can return it; the
            // result then goes through Convert.ToInt32, which throws OverflowException when the
            // stored number is outside the Int32 range.
            var intValue = Convert.ToInt32(GetLong(section, key, Convert.ToInt64(defaultValue), out defaultUsed));
            if (!defaultUsed)
            {
                // Only a value actually read from the registry goes through
                // Util.Services.EnumFromInt; when the value is missing, defaultValue is returned
                // as it is.
                return Util.Services.EnumFromInt(intValue, defaultValue);
            }

            return defaultValue;
        }

        public bool SetBool(string section, string key, bool value)
        {
            // Booleans are written as 1 or 0 through SetLong, which matches GetBool's rule that
            // nonzero means true.
            if (value)
            {
                return SetLong(section, key, 1);
            }
            else
            {
                return SetLong(section, key, 0);
            }
        }

        /// <summary>
        /// Writes a string value; on the native path the subkey is created first if it does not
        /// exist.
        /// </summary>
        public bool SetString(string section, string key, string value) { return WinRegistryApi.SetKeyValueAsString(_key, BuildRegPath(section), key, value, _use32BitHive); }

        public bool SetStringList(string section, string key, string separator, List<string> value)
        {
            // A null or empty list writes nothing and returns false, so no empty string ever
            // replaces an existing value.
            if (value is not { Count: > 0 })
            {
                return false;
            }

            // ["a", "b"] joined with ";" is stored as "a;b", which GetStringList splits back with
            // the same separator.
            return SetString(section, key, string.Join(separator, value));
        }

        /// <summary>
        /// On the native path the value is stored as a DWORD, so the long must fit in an Int32, or
        /// Convert.ToInt32 throws.
        /// </summary>
        public bool SetLong(string section, string key, long value) { return WinRegistryApi.SetKeyValueAsLong(_key, BuildRegPath(section), key, value, _use32BitHive); }

        /// <summary>
        /// Lists the subkeys directly under the root path itself, not under a combined section
        /// path.
        /// </summary>
        public string[] GetSections() { return WinRegistryApi.GetSectionNames(_key, _section, _use32BitHive); }

        /// <summary>
        /// Returns the value names in the section's subkey; the native path returns null when the
        /// subkey cannot be opened or has no values.
        /// </summary>
        public string[] GetKeys(string section) { return WinRegistryApi.GetKeyNames(_key, BuildRegPath(section), _use32BitHive); }

        public bool RemoveValue(string section, string key) { return WinRegistryApi.DeleteKey(_key, BuildRegPath(section), key, _use32BitHive); }

        /// <summary>
        /// True when the combined subkey can be opened for reading.
        /// </summary>
        public bool ExistSection(string section) { return WinRegistryApi.ExistsSection(_key, BuildRegPath(section), _use32BitHive); }

        /// <summary>
        /// Creates the subkey without writing any value; the native path does this by calling the
        /// string setter with an empty key.
        /// </summary>
        public bool CreateSection(string section) { return WinRegistryApi.CreateSection(_key, BuildRegPath(section), _use32BitHive); }

        public bool RemoveSection(string section) { return WinRegistryApi.DeleteSection(_key, BuildRegPath(section), _use32BitHive); }

        public bool ExistKey(string section, string key) { return WinRegistryApi.ExistsKey(_key, BuildRegPath(section), key, _use32BitHive); }

        /// <summary>
        /// The child shares hive and view, and its root is this root plus section, so its sections
        /// nest one level deeper.
        /// </summary>
        public IINI CreateNewSubIni(string section) { return new INIRegistry(_hive, BuildRegPath(section), _use32BitHive); }

        /// <summary>
        /// Each Get and Set call goes directly to the registry, so there is nothing to load, save
        /// or remove here.
        /// </summary>
        public void Read() { }

        public void Write() { }

        public void Remove() { }

        public string GetPath() { return _section; }
    }
}
