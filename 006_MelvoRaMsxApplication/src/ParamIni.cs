/*
 * Provides one process-wide IINI for the parameter INI file kept in the license folder. The static
 * constructor runs once, before the first use of Instance, and picks an INIFile when the file
 * exists at that moment or an EmptyINI otherwise. Instance is therefore never null, and callers
 * need not check for a missing file. A file created later is not picked up during the same process
 * lifetime.
 */
using MelvoRa.Cymerel.INI;
using MelvoRa.Msx.Application.Strings;
using System;
using System.Collections.Generic;
using System.IO;

namespace MelvoRa.Msx.Application
{
    public class ParamINI
    {
        static ParamINI()
        {
            ConfigINI ini = new ConfigINI(null);
            // The folder comes from a fresh ConfigINI, and the file name comes from the
            // application string constants.
            string paramIniPath = Path.Combine(ini.LicenseFolder, Strings.Application.ParamIni.Filename);
            if (!string.IsNullOrEmpty(paramIniPath) && File.Exists(paramIniPath))
            {
                Instance = new INIFile(paramIniPath, default(SectionHandling));
                return;
            }
            Instance = new EmptyINI();
        }

        public static IINI Instance { get; }

        #region Helper classes

        /// <summary>
        /// Empty implementation for an absent file. Every getter returns the caller's default,
        /// existence checks report false, and listings return empty arrays. Every setter or remover
        /// returns false without storing anything, so a value written and then read back still
        /// comes out as the default.
        /// </summary>
        protected class EmptyINI : IINI
        {
            public IINI CreateNewSubIni(string section)
            {
                throw new NotImplementedException();
            }

            public bool CreateSection(string section)
            {
                return false;
            }

            public bool ExistKey(string section, string key)
            {
                return false;
            }

            public bool ExistSection(string section)
            {
                return false;
            }

            public bool GetBool(string section, string key, bool defaultValue)
            {
                return defaultValue;
            }

            public bool GetBool(string section, string key, bool defaultValue, out bool defaultUsed)
            {
                // The default is always reported as used, since nothing is ever read from a file.
                defaultUsed = true;
                return GetBool(section, key, defaultValue);
            }

            public T GetEnum<T>(string section, string key, T defaultValue)
            {
                return defaultValue;
            }

            public T GetEnum<T>(string section, string key, T defaultValue, out bool defaultUsed)
            {
                defaultUsed = true;
                return GetEnum<T>(section, key, defaultValue);
            }

            public string[] GetKeys(string section)
            {
                return new string[] { };
            }

            public long GetLong(string section, string key, long defaultValue)
            {
                return defaultValue;
            }

            public long GetLong(string section, string key, long defaultValue, out bool defaultUsed)
            {
                defaultUsed = true;
                return GetLong(section, key, defaultValue);
            }

            /// <summary>
            /// There is no backing file, so the path is empty.
            /// </summary>
            public string GetPath()
            {
                return string.Empty;
            }

            public string[] GetSections()
            {
                return new string[] { };
            }

            public string GetString(string section, string key, string defaultValue)
            {
                return defaultValue;
            }

            public string GetString(string section, string key, string defaultValue, out bool defaultUsed)
            {
                defaultUsed = true;
                return GetString(section, key, defaultValue);
            }

            public bool GetStringList(string section, string key, string separator, out List<string> result)
            {
                // Returns false together with an empty, non-null list, so callers may iterate the
                // result without a null check.
                result = new List<string>();
                return false;
            }

            public void Read()
            {
                throw new NotImplementedException();
            }

            public void Remove()
            {
                throw new NotImplementedException();
            }

            public bool RemoveSection(string section)
            {
                return false;
            }

            public bool RemoveValue(string section, string key)
            {
                return false;
            }

            /// <summary>
            /// Nothing is kept, so a later GetBool for the same key still returns the caller's
            /// default.
            /// </summary>
            public bool SetBool(string section, string key, bool value)
            {
                return false;
            }

            public bool SetLong(string section, string key, long value)
            {
                return false;
            }

            public bool SetString(string section, string key, string value)
            {
                return false;
            }

            public bool SetStringList(string section, string key, string separator, List<string> value)
            {
                return false;
            }

            public void Write()
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
