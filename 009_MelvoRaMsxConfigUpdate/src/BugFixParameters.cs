using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.ConfigUpdate
{
    /// <summary>
    /// Parameter bag passed through DoBugFixParam to the update runner; keys are matched
    /// case-insensitively with the invariant culture, so "Name" and "NAME" address the same entry.
    /// </summary>
    public class BugFixParameters
    {
        // Non-COM visible dictionary for storing string params
        public Dictionary<string, string> Named { get; } = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
    }
}
