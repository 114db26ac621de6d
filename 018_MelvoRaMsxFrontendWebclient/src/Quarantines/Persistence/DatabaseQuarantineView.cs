/*
 * Reads and changes quarantined mail items stored in a database, either scoped to the current
 * user's identifiers or across all users, depending on the generic item type. Listing methods
 * build column collectors and hand them to the base class's GetUniqueListOfColumn, while delete
 * and change methods first load matching items through inherited helpers and then write through
 * the items' shared database context. Single-item reads pass through three checks in order:
 * visible locations, then the item's location, then the user's direction role. The filter helpers
 * at the end turn a DirectionOption and a list of user ids into selector brackets over the
 * Direction, Recipients and Sender columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Util.Extensions.Chunks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence
{
    public partial class DatabaseQuarantineView<T> : QuarantineDatabaseInternalBase<TC.QuarantineItem>
        where T : TC.QuarantineItem, new()
    {
        /// <summary>
        /// Holds the CurrentValue read once in the constructor, so later configuration reloads do
        /// not change the chunk size used here.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Only used to build StatusDomain, which labels the collectors created by the Fill
        /// methods.
        /// </summary>
        private readonly string _name;
        private const long UncategorizedDirection = 0;

        /// <summary>
        /// Direction 0 means uncategorized. The Inbox and All brackets treat it as inbound.
        /// </summary>
        private readonly SellenorDBFilterNode _uncategorizedDirectionFilter =
            F(TC.QuarantineItem.MemberSchema.Direction, UncategorizedDirection);

        /// <summary>
        /// Matches rows whose Direction equals the inbound flag alone; the combined
        /// inbound-and-outbound value is matched by a separate node.
        /// </summary>
        private readonly SellenorDBFilterNode _inboundDirectrionFilter =
            F(TC.QuarantineItem.MemberSchema.Direction, TC.Root.QuarantineViewDirection.InboundFlag);

        private readonly SellenorDBFilterNode _outboundDirectionFilter =
            F(TC.QuarantineItem.MemberSchema.Direction, TC.Root.QuarantineViewDirection.OutboundFlag);

        /// <summary>
        /// Matches rows flagged both inbound and outbound; CreateDirectionFilter adds this node to
        /// every bracket, so such rows appear in the Inbox, Outbox and All views alike.
        /// </summary>
        private readonly SellenorDBFilterNode _inboundAndOutboundDirectionFilter =
            F(TC.QuarantineItem.MemberSchema.Direction,
                (int)(TC.Root.QuarantineViewDirection.InboundFlag | TC.Root.QuarantineViewDirection.OutboundFlag));

        public DatabaseQuarantineView(
            ILogger<DatabaseQuarantineView<T>> logger,
            string name,
            Gemini.ToolConfiguration.DatabaseConnection connection,
            ITransactionFactory transactionFactory,
            ICurrentUserService currentUserService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
            : base(logger, transactionFactory, connection)
        {
            _name = name;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _currentUserService = currentUserService;
        }

        /// <summary>
        /// Creates a new T on each access just to read its schema, so every collector gets the
        /// schema of the concrete view type.
        /// </summary>
        private static Gemini.SellenorRFLSchema Schema => new T().Schema;
        private string StatusDomain => "Quarantine view DB (" + _name + ")";

        /// <summary>
        /// Adds the distinct job display names to the caller's list without clearing it first. When
        /// users are disregarded an empty identifier list is passed, so the recipients column does
        /// not narrow the collection.
        /// </summary>
        public override void FillJobNames(UserIdentifier user, List<string> jobNames)
        {
            SimpleStringQuarantineCollector jobNamesCollector = new SimpleStringQuarantineCollector(StatusDomain)
            {
                Schema = Schema,
                ColumnToCollect = TC.QuarantineItem.MemberSchema.JobDisplayName,
                IdentifierColumn = TC.QuarantineItem.MemberSchema.Recipients,
                UserIdentifiers = DisregardUser ? Enumerable.Empty<string>() : user.Identifiers
            };

            GetUniqueListOfColumn(jobNamesCollector);
            jobNames.AddRange(jobNamesCollector.Values);
        }

        /// <summary>
        /// Same collection pattern as FillJobNames, but JobTypesQuarantineCollector also receives
        /// the logger, and its collected values are JobType entries rather than strings.
        /// </summary>
        public override void FillJobTypes(UserIdentifier user, List<JobType> jobTypes)
        {
            JobTypesQuarantineCollector jobTypesCollector = new JobTypesQuarantineCollector(Logger, StatusDomain)
            {
                Schema = Schema,
                ColumnToCollect = TC.QuarantineItem.MemberSchema.JobType,
                IdentifierColumn = TC.QuarantineItem.MemberSchema.Recipients,
                UserIdentifiers = DisregardUser ? Enumerable.Empty<string>() : user.Identifiers
            };

            GetUniqueListOfColumn(jobTypesCollector);
            jobTypes.AddRange(jobTypesCollector.Values);
        }

        /// <summary>
        /// Collects distinct labels with the same recipient scoping as the other Fill methods and
        /// appends them to the given list.
        /// </summary>
        public override void FillLabels(UserIdentifier user, List<string> labels)
        {
            SimpleStringQuarantineCollector labelCollector = new SimpleStringQuarantineCollector(StatusDomain)
            {
                Schema = Schema,
                ColumnToCollect = TC.QuarantineItem.MemberSchema.Label,
                IdentifierColumn = TC.QuarantineItem.MemberSchema.Recipients,
                UserIdentifiers = DisregardUser ? Enumerable.Empty<string>() : user.Identifiers
            };

            GetUniqueListOfColumn(labelCollector);
            labels.AddRange(labelCollector.Values);
        }

        /// <summary>
        /// Logs at debug level and includes the user's identifiers only when the view is
        /// user-scoped.
        /// </summary>
        private void LogExceptionForFillQuarantineIds(UserIdentifier user, Exception ex)
        {
            if (DisregardUser)
            {
                Logger.LogDebug(ex,
                    "Error getting quarantine list. Reason: {ExceptionMessage}",
                    ex.Message);
            }
            else
            {
                Logger.LogDebug(ex,
                    "Error getting quarantine list for user IDs {@UserIdentifiers}. Reason: {ExceptionMessage}",
                    user.Identifiers,
                    ex.Message);
            }
        }

        /// <summary>
        /// An empty result is logged as a warning and a non-empty one as information with its
        /// count; user identifiers are added only in the user-scoped view.
        /// </summary>
        private void LogResultSizeForFillQuarantineIds(UserIdentifier user,
            List<QuarantineIdentifier> result)
        {
            if (result.Count == 0)
            {
                if (DisregardUser)
                {
                    Logger.LogWarning("No quarantines found.");
                }
                else
                {
                    Logger.LogWarning(
                        "No quarantines found for user IDs {@UserIdentifiers}.",
                        user.Identifiers.ToList());
                }
            }
            else
            {
                if (DisregardUser)
                {
                    Logger.LogInformation("{QuarantinesFoundCount} quarantines found.",
                        result.Count);
                }
                else
                {
                    Logger.LogInformation(
                        "{QuarantinesFoundCount} quarantines found for user IDs {@UserIdentifiers}.",
                        result.Count,
                        user.Identifiers);
                }
            }
        }

        /// <summary>
        /// Picks one of four debug messages from two tests: whether the location array is empty and
        /// whether users are disregarded.
        /// </summary>
        private void LogUsedFiltersForFillQuarantineIds(UserIdentifier user, string[] allowedLocations)
        {
            if (allowedLocations.Length != 0)
            {
                if (DisregardUser)
                {
                    Logger.LogDebug("Quarantines are filtered.");
                }
                else
                {
                    Logger.LogDebug("Quarantines are filtered for user IDs {@UserIdentifiers}.",
                        user.Identifiers.ToList());
                }
            }
            else
            {
                if (DisregardUser)
                {
                    Logger.LogDebug(
                        "Quarantines are filtered. Allowed quarantine IDs are: {@AllowedLocations}",
                        allowedLocations.ToList());                    
                }
                else
                {
                    Logger.LogDebug(
                        "Quarantines are filtered for user IDs {@UserIdentifiers}. Allowed quarantine IDs are: {@AllowedLocations}",
                        user.Identifiers, allowedLocations);
                }
            }
        }

        /// <summary>
        /// Only items whose SMTP_From matches one of the user's identifiers, compared
        /// case-insensitively, are kept, so the return value can be smaller than ids.Count.
        /// </summary>
        public override int DeleteItems(UserIdentifier user, ItemIdentifier.List ids)
        {
            List<TC.LocItem> items = GetAllItemsByItems(user, ids.Items)
                .FindAll(item => user.Identifiers.Contains(item.SMTP_From, StringComparer.OrdinalIgnoreCase));

            if (items.Count == 0)
            {
                return 0;
            }

            // All loaded items are written through the context of the first item, which is why the
            // empty case has to return before this line.
            Gemini.SellenorDBContext context = items[0].DBContext;

            foreach (TC.LocItem item in items)
            {
                // The item row is kept and only marked Deleted, while its mail data rows are
                // removed outright.
                item.Deleted = true;
                context.UpdateEntity(item);

                // The LIKE pattern is the item's MailFile followed by a wildcard, so every mail
                // data row whose UniqueId starts with that value is loaded and deleted.
                SellenorDBSelector bodiesSelector = new SellenorDBSelector(Binding.OR);
                bodiesSelector.AddNode(F(TC.LocItemMailData.MemberSchema.UniqueId,
                    item.MailFile + "%", Compare.LIKE, false));

                context.LoadEntities(out SellenorDBCollection<TC.LocItemMailData> bodies, bodiesSelector);
                foreach (TC.LocItemMailData body in bodies)
                {
                    context.DeleteEntity(body);    
                }
            }

            Logger.LogInformation(
                "{ItemsDeletedCount} item(s) deleted ({ItemsRequestedCount} requested for all).",
                items.Count, ids.Count);
            return items.Count;
        }

        /// <summary>
        /// Unlike DeleteItems, this does not check the sender, so every item that
        /// GetAllItemsByItems returns for the ids is marked deleted.
        /// </summary>
        public override int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids)
        {
            if (ids.Count == 0)
            {
                return 0;
            }

            List<TC.LocItem> items = GetAllItemsByItems(user, ids.Items);

            if (items.Count == 0)
            {
                return 0;
            }

            SellenorDBContext context = items[0].DBContext;

            // Each chunk is handled as one unit: its items are marked and updated together, and
            // one OR selector with one LIKE prefix node per item loads all of that chunk's mail
            // data rows in a single query.
            foreach (TC.LocItem[] itemChunk in items.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
            {
                foreach (TC.LocItem item in itemChunk)
                {
                    item.Deleted = true;
                }

                context.UpdateEntities(itemChunk);

                SellenorDBSelector bodiesSelector = new SellenorDBSelector(Binding.OR);
                bodiesSelector.AddNodes(itemChunk.Select(li => F(TC.LocItemMailData.MemberSchema.UniqueId,
                    li.MailFile + "%", Compare.LIKE, false)));
                context.LoadEntities(out SellenorDBCollection<TC.LocItemMailData> bodies, bodiesSelector);

                foreach (TC.LocItemMailData body in bodies)
                {
                    context.DeleteEntity(body);
                }
            }

            Logger.LogInformation(
                "{ItemsDeletedCount} item(s) deleted ({ItemsRequestedCount} requested for all).",
                items.Count, ids.Count);
            // Returns the number of loaded items, not the number of ids requested; ids that load
            // no item are not counted.
            return items.Count;
        }

        public override ICollection<ItemIdentifier> GetAllItemIds(UserIdentifier user, string locationId,
            string hostId)
        {
            // No period, count or offset is passed, so only location and host narrow the result.
            ClientFilter filter = ClientFilter.Create(null, locationId, hostId, null, null, DirectionOption.All);
            // The filtered entities are turned into item identifiers; no direction limit applies
            // because DirectionOption.All is passed.
            return GetFilteredItems(user, filter).Entities.ToItemIdentifierList();
        }

        /// <summary>
        /// Returns null instead of throwing for every rejection: an id that is not a long (for
        /// example "abc"), a user-scoped view with no visible locations, an unknown id, a location
        /// outside the visible ones, or a user with no matching role for the direction.
        /// </summary>
        public override TC.QuarantineItem? GetItem(UserIdentifier user, string idStr,
            DirectionOption direction = DirectionOption.Inbox)
        {
            if (!long.TryParse(idStr, out long id))
            {
                return null;
            }

            string[] allowedLocations = GetVisibleLocations(user);

            // A user-scoped view with no visible locations gets nothing; when users are
            // disregarded, an empty location list instead skips the location check further down.
            if (!DisregardUser && allowedLocations.Length == 0)
            {
                Logger.LogWarning(
                    "Item with ID {ItemId} NOT found for user IDs {@UserIdentifiers}.",
                    id, user.Identifiers4View.ToList());
                return null;
            }

            T item;
            // The database handle is disposed right after loading, while the loaded item keeps its
            // own context for later use in PostProcess.
            using (var db = OpenDatabase())
            {
                SellenorDBContext context = db.DB.CreateContext();
                context.LoadEntityByID(out item, id);
            }

            if (item == null)
            {
                return null;
            }

            // Location keys are compared case-insensitively against the visible list.
            if (allowedLocations.Length != 0 &&
                !allowedLocations.Contains(item.LocationKey, StringComparer.OrdinalIgnoreCase))
            {
                Logger.LogWarning(
                    "Quarantine '{LocationKey}' is not accessable by user '{@UserIdentifiers}'.",
                    item.LocationKey, user.Identifiers4View.ToList());
                return null;
            }

            // Evaluated even when users are disregarded, so an unsupported direction still throws
            // ArgumentOutOfRangeException here.
            bool isForUser = ValidateIfForUser(item, user, direction);
            if (!DisregardUser && !isForUser)
            {
                return null;
            }

            PostProcess(user, item);
            return item;
        }

        /// <summary>
        /// Only the three named directions are accepted; any other value throws.
        /// </summary>
        private static bool ValidateIfForUser(TC.QuarantineItem item, UserIdentifier user,
            DirectionOption direction)
        {
            switch (direction)
            {
                // Inbox stands for the inbound view, so the user must be one of the recipients.
                case DirectionOption.Inbox: //this is for inbound
                    return IsUserRecipient(item, user);
                case DirectionOption.Outbox: //this is for outbound
                    return IsUserSender(item, user);
                case DirectionOption.All: //this is if you use the ticket-dialog
                    return IsUserRecipient(item, user) ||
                           IsUserSender(item, user);
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }
        }

        /// <summary>
        /// The sender must match one of the user's view identifiers exactly, ignoring case.
        /// </summary>
        private static bool IsUserSender(TC.QuarantineItem item, UserIdentifier user)
        {
            return user.Identifiers4View.Contains(item.Sender, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Splits the stored recipient string on the schema's separator and drops empty parts, so a
        /// leading, trailing or doubled separator adds no blank recipient; with two recipients, a
        /// match on either one is enough.
        /// </summary>
        private static bool IsUserRecipient(TC.QuarantineItem item, UserIdentifier user)
        {
            return item.Recipients.Split(new[] { TC.QuarantineItem.MemberSchema.Recipients.SplitChar },
                StringSplitOptions.RemoveEmptyEntries).Any(recipient =>
                user.Identifiers4View.Contains(recipient,
                    StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Sets the label column to the given value through SetSEForAll and returns that method's
        /// count.
        /// </summary>
        public override int ChangeLabel(UserIdentifier user, ItemIdentifier.List ids, string label)
        {
            return SetSEForAll(user, ids, TC.QuarantineItem.MemberSchema.Label, label);
        }

        public override int ChangeReviewStatusToBlocked(UserIdentifier user, ItemIdentifier.List ids)
        {
            // Review status is written as the enum value cast to long, matching the column's
            // numeric storage.
            return SetSEForAll(user, ids, TC.QuarantineItem.MemberSchema.ReviewStatus,
                (long)TC.Root.ReviewStatus.Blocked);
        }

        public override int ChangeReviewStatusToReleased(UserIdentifier user, ItemIdentifier.List ids)
        {
            return SetSEForAll(user, ids, TC.QuarantineItem.MemberSchema.ReviewStatus,
                (long)TC.Root.ReviewStatus.Released);
        }

        /// <summary>
        /// These two flags always have opposite values: only the QuarantineViewUser type is scoped
        /// to the current user, and only that type ignores the allowed-locations list.
        /// </summary>
        public override bool IgnoreAllowedLocations => typeof(T) == typeof(TC.QuarantineViewUser);
        public override bool DisregardUser => typeof(T) != typeof(TC.QuarantineViewUser);

        /// <summary>
        /// Fills LastRequestDate and LocationType on items that have a resend record; items without
        /// one are left unchanged. The context is taken from the first item and used for every
        /// lookup.
        /// </summary>
        private void PostProcessQuarantineViewUser(UserIdentifier user,
            SellenorDBCollection<T> items)
        {
            // A user with no view identifiers is treated as a server error, since the resend
            // lookups are keyed on the user.
            if (user.Identifiers4View.Length == 0)
            {
                throw new ExceptionServerError("User '" + user.DisplayName +
                                               "' has no identifier to load LastRequestedDate");
            }

            Dictionary<string, long> locTypes = CreateLocationTypeMap(GetConfiguredQuarantines());
            SellenorDBContext context = items[0].DBContext;

            foreach ((T item, TC.LocItemResend resend) in items
                .Select(i => GetItemAndResend(user, i, context)).Where(t => t.Item2 != null))
            {
                item.LastRequestDate = resend.LastRequestDate;
                // Locations missing from the configured map get LocationType 0.
                item.LocationType =
                    locTypes.TryGetValue(item.LocationKey, out long locType) ? locType : 0L;
            }
        }

        /// <summary>
        /// Single-item version of the collection overload: a null item is ignored, then the same
        /// identifier check, resend lookup and location type mapping follow.
        /// </summary>
        private void PostProcessQuarantineViewUser(UserIdentifier user, T item)
        {
            if (item == null)
            {
                return;
            }

            if (user.Identifiers4View.Length == 0)
            {
                throw new ExceptionServerError("User '" + user.DisplayName +
                                               "' has no identifier to load LastRequestedDate");
            }

            Dictionary<string, long> locTypes = CreateLocationTypeMap(GetConfiguredQuarantines());
            SellenorDBContext context = item.DBContext;


            (_, TC.LocItemResend? resend) = GetItemAndResend(user, item, context);
            if (resend == null)
            {
                return;
            }

            item.LastRequestDate = resend.LastRequestDate;
            item.LocationType = locTypes.TryGetValue(item.LocationKey, out long locType) ? locType : 0L;
        }

        /// <summary>
        /// Keys are the location ObjectIDs as strings with case-insensitive lookup; ToDictionary
        /// throws an ArgumentException if two locations share an ObjectID.
        /// </summary>
        private static Dictionary<string, long> CreateLocationTypeMap(SellenorDBCollection<TC.LocationBase> knownLocations)
        {
            return knownLocations
                .ToDictionary(x => x.ObjectID.ToString(), x => x.LocType, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Builds an OR bracket of exact Direction matches. Inbox matches 0 or inbound, Outbox
        /// matches outbound, and All matches 0, inbound or outbound; every bracket also matches the
        /// combined value. So for Outbox a row matches when its Direction is the outbound flag or
        /// the inbound-and-outbound value, and never 0.
        /// </summary>
        private SellenorDBFilter.Bracket CreateDirectionFilter(DirectionOption direction)
        {
            var bracket = SellenorDBFilter.OR;

            switch (direction)
            {
                case DirectionOption.Inbox:
                {
                    bracket.AddNode(_uncategorizedDirectionFilter);
                    bracket.AddNode(_inboundDirectrionFilter);
                    break;
                }
                case DirectionOption.Outbox:
                {
                    bracket.AddNode(_outboundDirectionFilter);
                    break;
                }
                case DirectionOption.All:
                {
                    bracket.AddNode(_uncategorizedDirectionFilter);
                    bracket.AddNode(_inboundDirectrionFilter);
                    bracket.AddNode(_outboundDirectionFilter);
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
            }

            bracket.AddNode(_inboundAndOutboundDirectionFilter);

            return bracket;
        }

        /// <summary>
        /// With no user ids only the direction bracket is added. Otherwise Inbox and Outbox add an
        /// AND of the direction bracket with an ISIN test on Recipients or Sender, and All adds an
        /// OR of the two ISIN tests.
        /// </summary>
        private void AddUserIdFilters(SellenorDBSelector quarantineIdsSelector, string[] userIdsToFilter,
            DirectionOption direction)
        {
            if (!userIdsToFilter.Any())
            {
                SellenorDBFilter.Bracket bracket = CreateDirectionFilter(direction);

                quarantineIdsSelector.AddNode(bracket);
            }
            else
            {
                switch (direction)
                {
                    case DirectionOption.Inbox:
                    {
                        SellenorDBFilter.Bracket directionCondition = CreateDirectionFilter(DirectionOption.Inbox);
                        SellenorDBFilter.Bracket bracket = SellenorDBFilter.AND;

                        // The ids are joined with the recipients column's own separator into one
                        // ISIN value; for two ids the value is both ids with that separator
                        // between them.
                        SellenorDBFilterNode recipients = F(TC.QuarantineItem.MemberSchema.Recipients,
                            string.Join(TC.QuarantineItem.MemberSchema.Recipients.SplitChar, userIdsToFilter),
                            Compare.ISIN, false);

                        bracket.AddNode(directionCondition);
                        bracket.AddNode(recipients);

                        quarantineIdsSelector.AddNode(bracket);
                        break;
                    }
                    case DirectionOption.Outbox:
                    {
                        SellenorDBFilter.Bracket directionCondition = CreateDirectionFilter(DirectionOption.Outbox);
                        SellenorDBFilter.Bracket bracket = SellenorDBFilter.AND;
            
                        // Uses the Sender column's separator, which can differ from the one used
                        // for Recipients.
                        SellenorDBFilterNode sender = F(TC.QuarantineItem.MemberSchema.Sender,
                            string.Join(TC.QuarantineItem.MemberSchema.Sender.SplitChar, userIdsToFilter),
                            Compare.ISIN, false);
            
                        bracket.AddNode(directionCondition);
                        bracket.AddNode(sender);
            
                        quarantineIdsSelector.AddNode(bracket);
                        break;
                    }
                    case DirectionOption.All:
                    {
                        // With user ids, All applies no direction bracket. A row matches if
                        // any id is among its recipients or is its sender.
                        SellenorDBFilterNode recipients = F(TC.QuarantineItem.MemberSchema.Recipients,
                            string.Join(TC.QuarantineItem.MemberSchema.Recipients.SplitChar, userIdsToFilter),
                            Compare.ISIN, false);

                        SellenorDBFilterNode sender = F(TC.QuarantineItem.MemberSchema.Sender,
                            string.Join(TC.QuarantineItem.MemberSchema.Sender.SplitChar, userIdsToFilter),
                            Compare.ISIN, false);

                        SellenorDBFilter.Bracket userFilter = SellenorDBFilter.OR;
                        userFilter.AddNode(recipients);
                        userFilter.AddNode(sender);

                        quarantineIdsSelector.AddNode(userFilter);
                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
                }

                // Runs only in the branch with user ids, after the user node has been added to the
                // selector, so it acts on the whole filter that now includes the ISIN nodes.
                SellenorDBDatabaseDBServices.ReplaceSearchPatterns(quarantineIdsSelector.Filter);
            }
        }
    }
}
