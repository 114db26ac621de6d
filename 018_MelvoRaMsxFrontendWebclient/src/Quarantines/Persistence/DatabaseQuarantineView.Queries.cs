/*
 * Reads quarantine items for a user from the database view of T and writes changes to the LocItem
 * and LocItemResend rows behind it. Each query starts from a SellenorDBSelector that is narrowed
 * to the user's visible locations and, unless DisregardUser is set, to the user's view
 * identifiers. It then runs on a database that OpenDatabase creates and opens anew and that the
 * calling method disposes. Row id lists are split into chunks of QuarantineProcessChunkSize, each
 * with its own selector and query, and items of the QuarantineViewUser view pass through
 * PostProcessQuarantineViewUser before they are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util.Extensions.Chunks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;
using Microsoft.Extensions.Logging;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence
{
    /// <summary>
    /// Queries and writes of the quarantine view store: reads go to the view of T, writes to the
    /// LocItem rows and per-recipient LocItemResend rows behind it.
    /// </summary>
    public partial class DatabaseQuarantineView<T>
    {
        /// <summary>
        /// When users are filtered and no location is visible, an empty result comes back without
        /// opening the database; with DisregardUser the query runs anyway. The total comes from a
        /// second Count over Schema with the same selector, not from the number of items loaded.
        /// </summary>
        public override SellenorDbListTotal<TC.QuarantineItem> GetFilteredItems(UserIdentifier user, ClientFilter filter)
        {
            string[] locations = GetVisibleLocations(user);
            if (!DisregardUser && locations.Length == 0)
            {
                return new SellenorDbListTotal<TC.QuarantineItem>();
            }

            // With DisregardUser an empty identifier list is passed, so no recipient restriction
            // is built.
            ItemSelector selector = ItemSelector.CreateForQuarantineView(DisregardUser ? [] : user.Identifiers4View, locations, filter);
            using var db = OpenDatabase();
            SellenorDBContext context = db.DB.CreateContext();
            context.LoadEntities(out SellenorDBCollection<T> items, selector);
            long total = db.DB.Count(Schema, selector);
            PostProcess(user, items);
            return new SellenorDbListTotal<TC.QuarantineItem>(total, items);
        }

        /// <summary>
        /// Server name is compared with Compare.EQ, while location and item key use F's default
        /// comparison; LoadForUser then adds the location and user filters. Null comes back when a
        /// filtered user sees no location or no row matches, and the first loaded row when several
        /// match.
        /// </summary>
        public override TC.QuarantineItem? GetItem(UserIdentifier user, string server, string locationKey, string itemKey,
            DirectionOption direction = DirectionOption.Inbox)
        {
            var selector = new SellenorDBSelector(Binding.AND);
            selector.AddNode(F(TC.QuarantineItem.MemberSchema.ServerName, server, Compare.EQ));
            selector.AddNode(F(TC.QuarantineItem.MemberSchema.LocationKey, locationKey));
            selector.AddNode(F(TC.QuarantineItem.MemberSchema.ItemKey, itemKey));
            List<T> items = LoadForUser(user, selector, direction);
            return items.FirstOrDefault();
        }

        /// <summary>
        /// Each chunk needs a fresh selector because LoadForUser appends location and user nodes to
        /// the one it receives and opens its own database. With chunk size 100, 250 ids give three
        /// queries of 100, 100 and 50 ids, whose results are appended in chunk order.
        /// </summary>
        public override List<TC.QuarantineItem> GetItems(UserIdentifier user, string[] ids, DirectionOption direction = DirectionOption.Inbox)
        {
            IList<long> rows = ConvertRowIds(ids);
            var result = new List<TC.QuarantineItem>();
            foreach (long[] chunk in rows.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
            {
                var selector = new SellenorDBSelector(Binding.AND);
                AddRowIdNodes(selector, chunk);
                result.AddRange(LoadForUser(user, selector, direction));
            }

            return result;
        }

        /// <summary>
        /// Puts the entry built from the collector's Sum first and the per-location entries after
        /// it. Unlike the item reads, an empty allowed-location list does not end the call; the
        /// location filter is simply left out. The user filter always uses the Inbox direction. Any
        /// exception is logged with the user and rethrown, and a failure before the two additions
        /// leaves the caller's list untouched.
        /// </summary>
        public override void FillQuarantineIds(UserIdentifier user, List<QuarantineIdentifier> quarantines)
        {
            try
            {
                string[] allowedLocations = GetVisibleLocations(user);
                LogUsedFiltersForFillQuarantineIds(user, allowedLocations);
                // Configured quarantines come through a separate read-only context, not from the
                // view database opened below.
                var collector = new QuarantineIdsQuarantineCollector(GetConfiguredQuarantines());
                var selector = new SellenorDBSelector(Binding.AND);
                if (allowedLocations.Length != 0)
                {
                    AddLocationFilterNodes(selector, allowedLocations);
                }

                if (!DisregardUser)
                {
                    AddUserIdFilters(selector, user.Identifiers4View, DirectionOption.Inbox);
                }

                using var db = OpenDatabase();
                // IterateDistinct hands each distinct combination of the collector's Columns to
                // the collector; Locations and Sum are read from it afterwards.
                db.DB.IterateDistinct(collector, Schema, collector.Columns, selector);
                var result = collector.Locations.ToList();
                LogResultSizeForFillQuarantineIds(user, result);
                quarantines.Add(CreateAllQuarantine(collector.Sum));
                quarantines.AddRange(result);
            }
            catch (Exception ex)
            {
                LogExceptionForFillQuarantineIds(user, ex);
                throw;
            }
        }

        /// <summary>
        /// Server names are the distinct ServerName values of Schema, limited through the
        /// Recipients column to user.Identifiers rather than Identifiers4View; with DisregardUser
        /// the empty sequence leaves the query unrestricted. No location filter applies here.
        /// </summary>
        public override void FillServers(UserIdentifier user, List<string> servers)
        {
            var serverCollector = new SimpleStringQuarantineCollector(StatusDomain)
            {
                Schema = Schema,
                ColumnToCollect = TC.QuarantineItem.MemberSchema.ServerName,
                IdentifierColumn = TC.QuarantineItem.MemberSchema.Recipients,
                UserIdentifiers = DisregardUser ? Enumerable.Empty<string>() : user.Identifiers
            };

            GetUniqueListOfColumn(serverCollector);
            servers.AddRange(serverCollector.Values);
        }

        /// <summary>
        /// The view cannot be written, so the value goes to the element of the same name of the
        /// LocItem rows behind the items.
        /// </summary>
        public override int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val)
        {
            // When the user has visible locations, rows outside them are left out and not counted;
            // with none, no location restriction applies to this write.
            List<TC.LocItem> items = GetAllItemsByItems(user, ids.Items);
            if (items.Count == 0)
            {
                return 0;
            }

            // The element is looked up by name on the LocItem schema; the view element supplies
            // only the name.
            SellenorRFLSchemaElement target = TC.LocItem.ClassSchema.SE(se.Name);
            // GetAllItemsByItems loads every row through one context, so the first item's context
            // can update them all.
            SellenorDBContext context = items[0].DBContext;
            foreach (TC.LocItem item in items)
            {
                target.SetData(item, val);
                context.UpdateEntity(item);
            }

            return items.Count;
        }

        /// <summary>
        /// Writes the date into one LocItemResend row per item and recipient, creating the row when
        /// there is none yet.
        /// </summary>
        public override int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now,
            bool ignoreUserIdentifier)
        {
            // An empty id list returns 0 before any database is opened.
            IList<long> rows = ConvertRowIds(idCol);
            if (rows.Count == 0)
            {
                return 0;
            }

            int count = 0;
            using var db = OpenDatabase();
            SellenorDBContext context = db.DB.CreateContext();
            foreach (long[] chunk in rows.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
            {
                var selector = new SellenorDBSelector(Binding.AND);
                AddRowIdNodes(selector, chunk);
                // The recipient filter is skipped when ignoreUserIdentifier or DisregardUser is
                // set and otherwise uses the All direction, not Inbox; this path adds no location
                // filter.
                if (!ignoreUserIdentifier && !DisregardUser)
                {
                    AddUserIdFilters(selector, user.Identifiers4View, DirectionOption.All);
                }

                context.LoadEntities(out SellenorDBCollection<TC.LocItem> items, selector);
                foreach (TC.LocItem item in items)
                {
                    foreach (string recipient in recipients)
                    {
                        var resendSelector = new SellenorDBSelector(Binding.AND);
                        resendSelector.AddNode(F(TC.LocItemResend.MemberSchema.Item, item.ObjectID));
                        resendSelector.AddNode(F(TC.LocItemResend.MemberSchema.RecipientId, recipient, Compare.EQ, false));
                        context.LoadEntities(out SellenorDBCollection<TC.LocItemResend> resends, resendSelector);
                        // An existing row for the item and recipient is reused, otherwise one is
                        // created, so repeating the call for the same recipient updates that row
                        // instead of adding another.
                        TC.LocItemResend resend = resends.FirstOrDefault() ?? context.CreateInstance<TC.LocItemResend>();
                        resend.Item = item;
                        resend.RecipientId = recipient;
                        resend.LastRequestDate = now;
                        context.UpdateEntity(resend);
                    }

                    // The count is per LocItem, not per resend row: 2 items and 3 recipients write
                    // up to 6 rows and return 2, and an empty recipient list still counts each
                    // loaded item while writing nothing.
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// The user view sees the locations allowed for users, every other view the locations
        /// allowed for the account.
        /// </summary>
        private string[] GetVisibleLocations(UserIdentifier user)
        {
            return IgnoreAllowedLocations ? user.AllowedUserLocations : user.AllowedLocations;
        }

        /// <summary>
        /// Appends location and user nodes to the selector passed in, so a selector must not go
        /// through here twice. With DisregardUser and no locations the query runs without either
        /// filter; locations, when present, still restrict it.
        /// </summary>
        private List<T> LoadForUser(UserIdentifier user, SellenorDBSelector selector, DirectionOption direction)
        {
            string[] locations = GetVisibleLocations(user);
            if (!DisregardUser && locations.Length == 0)
            {
                return [];
            }

            if (locations.Length != 0)
            {
                AddLocationFilterNodes(selector, locations);
            }

            if (!DisregardUser)
            {
                AddUserIdFilters(selector, user.Identifiers4View, direction);
            }

            using var db = OpenDatabase();
            SellenorDBContext context = db.DB.CreateContext();
            context.LoadEntities(out SellenorDBCollection<T> items, selector);
            PostProcess(user, items);
            return [.. items];
        }

        private void PostProcess(UserIdentifier user, T item)
        {
            if (typeof(T) == typeof(TC.QuarantineViewUser))
            {
                PostProcessQuarantineViewUser(user, item);
            }
        }

        /// <summary>
        /// Only the QuarantineViewUser view is post-processed, and an empty collection skips the
        /// call.
        /// </summary>
        private void PostProcess(UserIdentifier user, SellenorDBCollection<T> items)
        {
            if (typeof(T) == typeof(TC.QuarantineViewUser) && items.Count > 0)
            {
                PostProcessQuarantineViewUser(user, items);
            }
        }

        private SellenorDBCollection<TC.LocationBase> GetConfiguredQuarantines()
        {
            SellenorDBContext context = TransactionFactory.CreateReadonlyContextTC();
            context.LoadEntities(out SellenorDBCollection<TC.LocationBase> locations);
            return locations;
        }

        /// <summary>
        /// The resend row of the item for the first of the user's view identifiers that has one.
        /// </summary>
        private (T, TC.LocItemResend?) GetItemAndResend(UserIdentifier user, T item, SellenorDBContext context)
        {
            var selector = new SellenorDBSelector(Binding.AND);
            selector.AddNode(F(TC.LocItemResend.MemberSchema.Item, item.ObjectID));
            // Identifiers are joined with the column's SplitChar, or ";" when it has none, and
            // matched with ISIN; identifiers a and b give a;b.
            selector.AddNode(F(TC.LocItemResend.MemberSchema.RecipientId,
                string.Join(TC.LocItemResend.MemberSchema.RecipientId.SplitChar ?? ";", user.Identifiers4View), Compare.ISIN, false));
            context.LoadEntities(out SellenorDBCollection<TC.LocItemResend> resends, selector);
            return (item, resends.FirstOrDefault());
        }

        /// <summary>
        /// The LocItem rows with the server, location and item keys of the given items, within the
        /// visible locations.
        /// </summary>
        private List<TC.LocItem> GetAllItemsByItems(UserIdentifier user, List<TC.QuarantineItem> items)
        {
            if (items.Count == 0)
            {
                return [];
            }

            string[] locations = GetVisibleLocations(user);
            using var db = OpenDatabase();
            SellenorDBContext context = db.DB.CreateContext();
            var result = new List<TC.LocItem>();
            foreach (TC.QuarantineItem[] chunk in items.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
            {
                var selector = new SellenorDBSelector(Binding.AND);
                Bracket itemsBracket = OR;
                // Each chunk becomes an OR of per-item AND brackets; a chunk of two items gives
                // (S1 and L1 and K1) or (S2 and L2 and K2).
                foreach (TC.QuarantineItem item in chunk)
                {
                    Bracket bracket = AND;
                    bracket.AddNode(F(TC.LocItem.MemberSchema.ServerName, item.ServerName, Compare.EQ));
                    bracket.AddNode(F(TC.LocItem.MemberSchema.LocationKey, item.LocationKey, Compare.EQ));
                    bracket.AddNode(F(TC.LocItem.MemberSchema.ItemKey, item.ItemKey, Compare.EQ));
                    itemsBracket.AddNode(bracket);
                }

                selector.AddNode(itemsBracket);
                // Unlike LoadForUser, an empty location list does not stop the query here, and no
                // recipient filter is added at all.
                if (locations.Length != 0)
                {
                    Bracket locationBracket = OR;
                    AddFilterNodes(locationBracket, TC.LocItem.MemberSchema.LocationKey, locations);
                    selector.AddNode(locationBracket);
                }

                context.LoadEntities(out SellenorDBCollection<TC.LocItem> found, selector);
                result.AddRange(found);
            }

            return result;
        }

        /// <summary>
        /// Fills the collector with the distinct values of its column, limited to the rows of its
        /// user identifiers when there are any.
        /// </summary>
        private void GetUniqueListOfColumn(QuarantineCollector collector)
        {
            // Without user identifiers the selector stays empty and every row of the schema
            // counts; each identifier adds an array-field search on IdentifierColumn using its
            // SplitChar or ";".
            var selector = new SellenorDBSelector(Binding.AND);
            if (collector.UserIdentifiers.Any())
            {
                Bracket bracket = OR;
                foreach (string id in collector.UserIdentifiers)
                {
                    AddSearchInArrayField(bracket, collector.IdentifierColumn, id, collector.IdentifierColumn.SplitChar ?? ";");
                }

                selector.AddNode(bracket);
                SellenorDBDatabaseDBServices.ReplaceSearchPatterns(selector.Filter);
            }

            using var db = OpenDatabase();
            db.DB.IterateDistinct(collector, collector.Schema, collector.Columns, selector);
        }

        /// <summary>
        /// Each call builds and opens a new database from the configuration for Connection, and the
        /// caller disposes it with using. The display name is the literal text containing T, not
        /// the type argument's name.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase()
        {
            var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(Connection));
            db.DisplayName = "Quarantine view (T)";
            TC.Root.RegisterSchema(db.SchemaSet);
            db.Open();
            db.CryptEngine = new SellenorDBCrypt();
            return db;
        }
    }
}
