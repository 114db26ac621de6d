/*
 * Builds ItemIdentifier lists from an ItemList, either for all items of one server or for the
 * items named in a semicolon-separated key string within one location.
 */
using MelvoRa.Msx.Frontend.Serializing;
using System;
using System.Collections.Generic;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    public static class ItemListExtensions
    {
        private const string DefaultSplitChar = ";";

        public static List<ItemIdentifier> ExtractIdentifiers(this ItemList list, string servername)
        {
            return list.GetItems(servername).ToItemIdentifierList();
        }

        public static List<ItemIdentifier> ExtractIdentifiers(this ItemList list, string servername, string locationKey, string itemKeyStr)
        {
            // Empty segments are dropped, so "a;;b;" yields keys a and b. A key not in the list
            // makes GetItem throw.
            return itemKeyStr.Split(new[] { DefaultSplitChar }, StringSplitOptions.RemoveEmptyEntries)
                .Select(itemKey => list.GetItem(servername, locationKey, itemKey))
                .ToItemIdentifierList();
        }
    }
}
