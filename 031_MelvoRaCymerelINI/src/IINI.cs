/*
 * Declares the contract for settings kept as named sections of key/value pairs. Typed getters for
 * string, bool, long and enum each take a fallback value, and a second overload of each adds an
 * out flag named defaultUsed. Setters and removals return a bool, while Read, Write and Remove
 * take no section, so they act on the whole store.
 */
using System.Collections.Generic;

namespace MelvoRa.Cymerel.INI
{
    /// <summary>
    /// Sections of key/value settings, stored in an INI file or in the registry.
    /// </summary>
    public interface IINI
    {
        IINI CreateNewSubIni(string section);
        bool CreateSection(string section);
        bool ExistKey(string section, string key);
        bool ExistSection(string section);
        bool GetBool(string section, string key, bool defaultValue);
        bool GetBool(string section, string key, bool defaultValue, out bool defaultUsed);
        T GetEnum<T>(string section, string key, T defaultValue);
        T GetEnum<T>(string section, string key, T defaultValue, out bool defaultUsed);
        string[] GetKeys(string section);
        long GetLong(string section, string key, long defaultValue);
        long GetLong(string section, string key, long defaultValue, out bool defaultUsed);
        string GetPath();
        string[] GetSections();
        string GetString(string section, string key, string defaultValue);
        string GetString(string section, string key, string defaultValue, out bool defaultUsed);
        /// <summary>
        /// Unlike the other getters, GetStringList takes no fallback value; it returns a bool and
        /// hands the list back through an out parameter, and SetStringList takes the separator to
        /// join with.
        /// </summary>
        bool GetStringList(string section, string key, string separator, out List<string> result);
        void Read();
        void Remove();
        bool RemoveSection(string section);
        bool RemoveValue(string section, string key);
        bool SetBool(string section, string key, bool value);
        bool SetLong(string section, string key, long value);
        bool SetString(string section, string key, string value);
        bool SetStringList(string section, string key, string separator, List<string> value);
        void Write();
    }
}
