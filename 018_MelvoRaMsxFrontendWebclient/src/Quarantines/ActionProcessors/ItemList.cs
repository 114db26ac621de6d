/*
 * Indexes a batch of quarantine items in three ways, all built only in the constructor. Items are
 * grouped per server into a ServerList of location and item keys, stored under a composite
 * server#location#item key for single lookups, and grouped by location key. Lookups by server, by
 * composite key and by location each read their own index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    [DebuggerDisplay("{_items.Count} items in {LocationCount} locations on {ServerNames.Count} servers")]
    public sealed class ItemList
    {
        public ItemList(IEnumerable<QuarantineItem> items)
        {
            foreach (QuarantineItem item in items)
            {
                if (!_servers.TryGetValue(item.ServerName, out var serverList))
                {
                    serverList = new ServerList();
                    _servers[item.ServerName] = serverList;
                }
                serverList.Add(item.LocationKey, item.ItemKey);

                // Two items with the same server, location and item keys share one composite key,
                // so the later one replaces the earlier here. The by-location list below still
                // receives both.
                var key = CreateKey(item);
                _items[key] = item;

                if (!_itemsByLocation.TryGetValue(item.LocationKey, out var itemsInLocation))
                {
                    itemsInLocation = new List<QuarantineItem>();
                    _itemsByLocation[item.LocationKey] = itemsInLocation;
                }
                itemsInLocation.Add(item);
            }
        }

        public ICollection<string> ServerNames => _servers.Keys;

        /// <summary>
        /// This uses the dictionary's exact, case-sensitive key match, so an unknown server name
        /// throws KeyNotFoundException; GetItem below behaves the same.
        /// </summary>
        public ServerList this[string servername] => _servers[servername];

        public QuarantineItem GetItem(string servername, string locationKey, string itemKey)
        {
            var key = CreateKey(servername, locationKey, itemKey);
            return _items[key];
        }

        public IEnumerable<QuarantineItem> GetItems(string servername)
        {
            // Unlike the indexer and GetItem, this scans every item and ignores case, so "MX1"
            // also matches items stored under "mx1".
            return _items.Values.Where(qi => string.Equals(qi.ServerName, servername, StringComparison.InvariantCultureIgnoreCase));
        }

        private static string CreateKey(QuarantineItem item)
        {
            return CreateKey(item.ServerName, item.LocationKey, item.ItemKey);
        }

        private static string CreateKey(string servername, string locationKey, string itemKey)
        {
            // The three parts are joined with '#', so server "a", location "5" and item "9" give
            // "a#5#9".
            return servername + "#" + locationKey + "#" + itemKey;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int LocationCount
        {
            get
            {
                int count = 0;
                foreach (var server in _servers.Values)
                {
                    // This sums per server, so a location key that appears on two servers is
                    // counted twice.
                    count += server.LocationKeys.Count;
                }
                return count;
            }
        }

        public ICollection<string> LocationKeys => _itemsByLocation.Keys;

        /// <summary>
        /// An unknown location key throws KeyNotFoundException. The internal list itself is
        /// returned, so changes to it show up in later calls.
        /// </summary>
        public List<QuarantineItem> GetItemsByLocation(string locationKey)
        {
            return _itemsByLocation[locationKey];
        }

        private readonly IDictionary<string, ServerList> _servers = new Dictionary<string, ServerList>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IDictionary<string, QuarantineItem> _items = new Dictionary<string, QuarantineItem>();

        private readonly Dictionary<string, List<QuarantineItem>> _itemsByLocation = new Dictionary<string, List<QuarantineItem>>();
    }
}
