/*
 * Removes registry values whose names match a pattern, in one subkey and then recursively in every
 * subkey below it. RemoveParameter carries the pattern, the match mode, case sensitivity and
 * whether to stop after the first removal. RemoveValuesInSection filters and deletes values
 * through a temporary INIRegistry, and its return value tells RemoveRegValRecursive whether to go
 * down into the children of that subkey.
 */
using System;
using System.IO;

namespace MelvoRa.Cymerel.INI
{
    public class INIRegistryServices
    {
        /// <summary>
        /// Chooses how a value name is compared with RemoveParameter.KeyToRemove.
        /// </summary>
        public enum EMatch
        {
            StartsWith,
            EndsWith,
            Exact,
            Contains
        }

        /// <summary>
        /// Immutable options for one removal pass; the same instance is passed down through every
        /// level of the recursion.
        /// </summary>
        public class RemoveParameter
        {
            public RemoveParameter(bool stopOnFirstHit, EMatch match, string keyToRemove, bool compareIgnoreCase)
            {
                StopOnFirstHit    = stopOnFirstHit;
                Match             = match;
                KeyToRemove       = keyToRemove;
                CompareIgnoreCase = compareIgnoreCase;
            }

            public bool   StopOnFirstHit { get; }
            public string KeyToRemove    { get; }
            public EMatch Match          { get; }

            public bool CompareIgnoreCase { get; }
        }

        /// <summary>
        /// Returns false only after a match is removed while StopOnFirstHit is set, which tells the
        /// caller to skip the subkeys below; a missing or value-less subkey returns true.
        /// </summary>
        private static bool RemoveValuesInSection(INIRegistry.RegistryHive hive, string path, string section, bool use32BitHive, RemoveParameter Params)
        {
            var  ini  = new INIRegistry(hive, path, use32BitHive);
            // The names are copied into an array first, so deleting values inside the loop does
            // not change the sequence being walked.
            var  keys = ini.GetKeys(section);
            bool result;
            if (keys != null)
            {
                result = false;
                foreach (string key in keys)
                {
                    switch (Params.Match)
                    {
                        case EMatch.EndsWith:
                            // Each mode picks ordinal comparison, ignoring case when
                            // CompareIgnoreCase is set, so "LogPath" ends with "path" only when
                            // case is ignored.
                            result = key.EndsWith(Params.KeyToRemove, Params.CompareIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
                            break;

                        case EMatch.StartsWith:
                            result = key.StartsWith(Params.KeyToRemove, Params.CompareIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
                            break;

                        case EMatch.Exact:
                            result = key.Equals(Params.KeyToRemove, Params.CompareIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
                            break;

                        case EMatch.Contains:
                            // string.Contains(string) compares ordinally and with case, so
                            // CompareIgnoreCase does not change this mode.
                            result = key.Contains(Params.KeyToRemove);
                            break;
                    }

                    if (result)
                    {
                        // remove this registry key
                        ini.RemoveValue(section, key);
                        if (Params.StopOnFirstHit)
                        {
                            // Stops only this subkey and the subkeys below it; a caller looping
                            // over sibling subkeys still goes on to the next sibling.
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Depth-first: for path "Software\A" and section "B" with subkeys C and D, values are
        /// removed in A\B, then in A\B\C and its subkeys, then in A\B\D.
        /// </summary>
        public static void RemoveRegValRecursive(INIRegistry.RegistryHive hive, string path, string section, bool use32BitHive, RemoveParameter Params)
        {
            if (RemoveValuesInSection(hive, path, section, use32BitHive, Params))
            {
                var ini      = new INIRegistry(hive, Path.Combine(path, section), use32BitHive);
                // The native path returns an empty array, not null, when the subkey cannot be
                // opened or has no children, which is what the Length check relies on.
                var sections = ini.GetSections();
                if (sections.Length == 0)
                {
                    return;
                }

                foreach (string sec in sections)
                {
                    // GetPath returns path combined with section, so each child is addressed
                    // relative to the subkey just processed.
                    RemoveRegValRecursive(hive, ini.GetPath(), sec, use32BitHive, Params);
                }
            }
        }
    }
}
