using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    /// <summary>
    /// Wrapper class building a data structure where all item IDs whose
    /// quarantine ID appears are grouped into the quarantine ID keys of
    /// a dictionary.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Used in a quarantine item resend (individually)
    /// operation, as the server can only handle quarantines from
    /// a single store, i.e. a resend has to be done individually.
    /// </para>
    /// <para>
    /// This class builds a dictionary like follows:
    /// <list type="bullet">
    /// <item>all item IDs occurring per quarantine ID are recorded</item>
    /// <item>for resending the items of one quarantine, all IDs recorded
    ///       for that quarantine are sent in one operation</item>
    /// <item>when done, the next quarantine is selected to send the items,
    ///       i.e. resend happens quarantine-by-quarantine</item>
    /// </list>
    /// </para>
    /// </remarks>
    public sealed class ServerList
    {
        /// <summary>
        /// Maps each quarantine key to the semicolon-separated item keys recorded for it, e.g. "a"
        /// then "b" under "Q1" gives "a;b".
        /// </summary>
        private readonly IDictionary<string, string> _locations = new Dictionary<string, string>();
        public ICollection<string> LocationKeys { get { return _locations.Keys; } }
        public string this[string locationKey] { get { return _locations[locationKey]; } }
        internal int ItemCount { get; private set; }

        /// <summary>
        /// Adding the same item key twice appends it twice and counts it twice; no duplicate check
        /// is made.
        /// </summary>
        internal void Add(string locationKey, string itemKey)
        {
            string val;
            if (_locations.TryGetValue(locationKey, out val))
                _locations[locationKey] = val + ";" + itemKey;
            else
                _locations[locationKey] = itemKey;

            // Counts every Add call, so it is the total of item keys across all quarantines, not
            // the number of quarantines.
            ItemCount++;
        }
    }
}
