using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel.Util.Extensions.Chunks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence.Collectors;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;
/// <summary>
/// Quarantine store for one item type T. T decides whether location and user filters apply, see
/// IgnoreAllowedLocations and DisregardUser.
/// </summary>
public partial class DatabaseQuarantineItem<T> : QuarantineDatabaseInternalBase<TC.QuarantineItem>
  where T : TC.QuarantineItem, new()
{
  /// <summary>
  /// Items with no direction category are stored as 0; they are included under Inbox and
  /// All.
  /// </summary>
  private const long UncategorizedDirection = 0;
  private readonly ICurrentUserService _currentUserService;
  private readonly WebClientConfiguration _webClientConfiguration;
  private readonly string _name;
  private readonly SellenorDBFilter.SellenorDBFilterNode _uncategorizedDirectionFilter = MelvoRa.Gemini.SellenorDBFilter.F(
    TC.QuarantineItem.MemberSchema.Direction,
    UncategorizedDirection
  );

  private readonly SellenorDBFilter.SellenorDBFilterNode _inboundDirectrionFilter = MelvoRa.Gemini.SellenorDBFilter.F(
    TC.QuarantineItem.MemberSchema.Direction,
    TC.Root.QuarantineViewDirection.InboundFlag
  );

  private readonly SellenorDBFilter.SellenorDBFilterNode _outboundDirectionFilter = MelvoRa.Gemini.SellenorDBFilter.F(
    TC.QuarantineItem.MemberSchema.Direction,
    TC.Root.QuarantineViewDirection.OutboundFlag
  );

  /// <summary>
  /// Value 3 stands for items that are both inbound and outbound. It is included in every direction
  /// filter built below.
  /// </summary>
  private readonly SellenorDBFilter.SellenorDBFilterNode _inboundAndOutboundDirectionFilter = MelvoRa.Gemini.SellenorDBFilter.F(
    TC.QuarantineItem.MemberSchema.Direction,
    3
  );

  public DatabaseQuarantineItem(
    ILogger<DatabaseQuarantineItem<T>> logger,
    string name,
    DatabaseConnection connection,
    ITransactionFactory transactionFactory,
    ICurrentUserService currentUserService,
    IOptionsMonitor<WebClientConfiguration> webClientConfiguration
  )
    : base(logger, transactionFactory, connection)
  {
    _name = name;
    _currentUserService = currentUserService;
    // The configuration value is read once here; later changes to the options do not reach this
    // instance.
    _webClientConfiguration = webClientConfiguration.CurrentValue;
  }

  private static SellenorRFLSchema Schema => new T().Schema;

  private string StatusDomain => $"Quarantine DB ({_name})";

  /// <summary>
  /// Gets the item with the specified identifier.
  /// </summary>
  /// <param name="user">The user asking for the item.</param>
  /// <param name="idStr">The identifier of the item to search.</param>
  /// <param name="direction">The direction of the quarantined item.</param>
  public override TC.QuarantineItem? GetItem(UserIdentifier user, string idStr, DirectionOption direction = DirectionOption.Inbox)
  {
    // IDs that are not numeric return null without opening the database.
    var parseResult = long.TryParse(idStr, out var id);

    if (!parseResult)
    {
      return null;
    }

    // An empty location list means AddLocationFilterNodes is called with no locations for types
    // that skip the location check.
    var locations = IgnoreAllowedLocations ? [] : user.AllowedLocations;

    using var database = OpenDatabase();
    var context = database.DB.CreateContext();
    var selector = new SellenorDBSelector(true);
    selector.AddNode(MelvoRa.Gemini.SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.ID, id));
    AddLocationFilterNodes(selector, locations);

    var identifiers = DisregardUser ? [] : user.Identifiers;
    AddUserIdFilters(selector, identifiers, direction);

    // A maximum of 0 means no cap on distinct items; the registrar only drops rows with the same
    // server/location/item key.
    context.Registrar = new UniqueRegistration(context, 0);
    context.LoadEntities<T>(out var items, selector);

    if (items.Count == 0)
    {
      Logger.LogWarning("Item with ID {ItemId} NOT found for user IDs {@UserIdentifiers}.", id, user.Identifiers);
    }

    return items.FirstOrDefault();
  }

  /// <summary>
  /// Gets the item with the specified identifier.
  /// </summary>
  /// <param name="user">The user asking for the item.</param>
  /// <param name="server">The server name of the item to search.</param>
  /// <param name="locationKey">The location key of the item to search.</param>
  /// <param name="itemKey">The item key of the item to search.</param>
  /// <param name="direction">The direction of the quarantined item.</param>
  public override TC.QuarantineItem? GetItem(
    UserIdentifier user,
    string server,
    string locationKey,
    string itemKey,
    DirectionOption direction = DirectionOption.Inbox
  )
  {
    var allowedLocations = IgnoreAllowedLocations ? [] : user.AllowedLocations;

    using var database = OpenDatabase();
    var context = database.DB.CreateContext();
    var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
    selector.AddNode(
      MelvoRa.Gemini.SellenorDBFilter.F(
        TC.QuarantineItem.MemberSchema.ServerName,
        server,
        MelvoRa.Gemini.SellenorDBFilter.Compare.EQ
      )
    );

    selector.AddNode(MelvoRa.Gemini.SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.LocationKey, locationKey));
    selector.AddNode(MelvoRa.Gemini.SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.ItemKey, itemKey));
    AddLocationFilterNodes(selector, allowedLocations);

    var identifiers = DisregardUser ? [] : user.Identifiers;
    AddUserIdFilters(selector, identifiers, direction);

    context.Registrar = new UniqueRegistration(context, 0);

    context.LoadEntities<T>(out var items, selector);

    if (items.Count == 0)
    {
      Logger.LogWarning("Item NOT found for user IDs {@UserIdentifiers}.", user.Identifiers.ToList());
    }

    // Several rows may match; only the first one after duplicate removal is returned.
    return items.Count == 0 ? null : items[0];
  }

  /// <summary>
  /// Get all of the supplied items from the database.
  /// </summary>
  /// <param name="user">The user data to use for filtering.</param>
  /// <param name="ids">The ids of the items to search for.</param>
  /// <param name="direction">The direction of the quarantined item.</param>
  /// <returns>The database items.</returns>
  public override List<TC.QuarantineItem> GetItems(UserIdentifier user, string[] ids, DirectionOption direction = DirectionOption.Inbox)
  {
    var rows = ConvertRowIds(ids);

    // Stops early when no ID could be converted, so no query is run without an ID condition.
    if (rows.Count == 0)
    {
      return [];
    }

    // Filter by the allowed locations and the user id filter for admin and inspector user.
    var locations = IgnoreAllowedLocations ? [] : user.AllowedLocations;
    var identifiers = DisregardUser ? [] : user.Identifiers;

    using var database = OpenDatabase();
    var items = new SellenorDBCollection<T>();

    var context = database.DB.CreateContext();
    context.Registrar = new UniqueRegistration(context, 0);

    // Loads IDs in chunks of the configured size to keep each query filter bounded. For example,
    // 2500 IDs with a chunk size of 1000 run three queries through one shared context.
    foreach (var rowsChunk in rows.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
    {
      var itemReturn = ExecuteLoadEntitiesForRows(rowsChunk, locations, identifiers, direction, context);
      items.Add(itemReturn);
    }

    // The found count can be lower than the requested count because of invalid IDs, access filters
    // or duplicates that were removed.
    Logger.LogDebug(
      "Found {FoundItemsCount} items of {RequestedItemsCount} IDs for user IDs {@UserIdentifiers}.",
      items.Count,
      ids.Length,
      user.Identifiers
    );

    return [.. items];
  }

  /// <summary>
  /// Fills an expression in the quarantine selector with user ids.
  /// </summary>
  /// <param name="quarantineIdsSelector">The quarantine selector.</param>
  /// <param name="userIdsToFilter">The user ids to filter.</param>
  /// <param name="direction">The direction of the messages to filter for.</param>
  private void AddUserIdFilters(SellenorDBSelector quarantineIdsSelector, string[] userIdsToFilter, DirectionOption direction)
  {
    // When there are no identifiers to match, for example for non-user item types, only the
    // direction limit is applied, with no recipient or sender condition.
    if (!userIdsToFilter.Any())
    {
      var bracketFilter = CreateDirectionFilter(direction);
      quarantineIdsSelector.AddNode(bracketFilter);
      return;
    }

    switch (direction)
    {
      // All user identifiers are joined with the column's split character into one MICARS
      // comparison, so a single node covers every alias of the user.
      case DirectionOption.Inbox:
        var directionFilterDefaultCase = CreateDirectionFilter(DirectionOption.Inbox);

        var userNameFilter = MelvoRa.Gemini.SellenorDBFilter.F(
          TC.QuarantineItem.MemberSchema.Recipients,
          string.Join(TC.QuarantineItem.MemberSchema.Recipients.SplitChar, userIdsToFilter),
          MelvoRa.Gemini.SellenorDBFilter.Compare.ISIN
        );

        // AND (
        //  (Direction = 0 or 1 or 3)
        //  AND
        //  (Recipients MICARSLIKE ID1;ID2;ID3;ID4;ID5)
        // )
        var resultFilterDefaultCase = MelvoRa.Gemini.SellenorDBFilter.AND;

        resultFilterDefaultCase.AddNode(directionFilterDefaultCase);
        resultFilterDefaultCase.AddNode(userNameFilter);

        quarantineIdsSelector.AddNode(resultFilterDefaultCase);
        break;
      // Incoming review matches on the sender rather than the recipients.
      case DirectionOption.Outbox:
        var directionFilterIncomingReviewCase = CreateDirectionFilter(DirectionOption.Outbox);

        var senderFilter = MelvoRa.Gemini.SellenorDBFilter.F(
          TC.QuarantineItem.MemberSchema.Sender,
          string.Join(TC.QuarantineItem.MemberSchema.Sender.SplitChar, userIdsToFilter),
          MelvoRa.Gemini.SellenorDBFilter.Compare.ISIN
        );

        // AND (
        //  (Direction = 2 or 3)
        //  AND
        //  (Sender MICARSLIKE ID1;ID2;ID3;ID4;ID5)
        // )
        var resultFilterIncomingReviewCase = MelvoRa.Gemini.SellenorDBFilter.AND;
        resultFilterIncomingReviewCase.AddNode(directionFilterIncomingReviewCase);
        resultFilterIncomingReviewCase.AddNode(senderFilter);

        quarantineIdsSelector.AddNode(resultFilterIncomingReviewCase);
        break;
      // Report mode matches the user as either recipient or sender and adds no direction condition
      // of its own. Callers without identifiers get the direction filter from the branch above
      // instead.
      case DirectionOption.All:
        var recipientsFilter = MelvoRa.Gemini.SellenorDBFilter.F(
          TC.QuarantineItem.MemberSchema.Recipients,
          string.Join(TC.QuarantineItem.MemberSchema.Recipients.SplitChar, userIdsToFilter),
          MelvoRa.Gemini.SellenorDBFilter.Compare.ISIN
        );

        var senderFilterReportEmailCase = MelvoRa.Gemini.SellenorDBFilter.F(
          TC.QuarantineItem.MemberSchema.Sender,
          string.Join(TC.QuarantineItem.MemberSchema.Sender.SplitChar, userIdsToFilter),
          MelvoRa.Gemini.SellenorDBFilter.Compare.ISIN
        );

        // OR (
        //  (Recipients MICARSLIKE ID1;ID2;ID3;ID4;ID5)
        //  OR
        //  (Sender MICARSLIKE ID1;ID2;ID3;ID4;ID5)
        // )
        var resultFilterReportEmailCase = MelvoRa.Gemini.SellenorDBFilter.OR;
        resultFilterReportEmailCase.AddNode(recipientsFilter);
        resultFilterReportEmailCase.AddNode(senderFilterReportEmailCase);

        quarantineIdsSelector.AddNode(resultFilterReportEmailCase);
        break;
      default:
        throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
    }

    // Runs after the user filter has been added so that the search patterns in the joined
    // identifier string are replaced. The no-identifier path returns before this point and never
    // reaches it.
    SellenorDBDatabaseDBServices.ReplaceSearchPatterns(quarantineIdsSelector.Filter);
  }

  /// <summary>
  /// Builds an OR bracket of the direction values allowed for the given option. Any value outside
  /// the three known options throws.
  /// </summary>
  private SellenorDBFilter.Bracket CreateDirectionFilter(DirectionOption direction)
  {
    // (Direction = 0) or (Direction = 1) or (Direction = 3)
    // (Direction = 2) or (Direction = 3)
    var directionFilter = SellenorDBFilter.OR;
    switch (direction)
    {
      case DirectionOption.Inbox:
        directionFilter.AddNode(_uncategorizedDirectionFilter);
        directionFilter.AddNode(_inboundDirectrionFilter);
        break;
      case DirectionOption.Outbox:
        directionFilter.AddNode(_outboundDirectionFilter);
        break;
      case DirectionOption.All:
        directionFilter.AddNode(_uncategorizedDirectionFilter);
        directionFilter.AddNode(_inboundDirectrionFilter);
        directionFilter.AddNode(_outboundDirectionFilter);
        break;
      default:
        throw new ArgumentOutOfRangeException(nameof(direction), direction, null);
    }

    // Direction 3 is added in every case, so items marked as both inbound and outbound match all
    // three options. With Inbox this gives (0 or 1 or 3); with Outbox (2 or 3); with
    // All (0, 1, 2 or 3).
    directionFilter.AddNode(_inboundAndOutboundDirectionFilter);
    return directionFilter;
  }

  /// <summary>
  /// Gets a list of all servers that the user has access to.
  /// </summary>
  /// <param name="user">The user to get the servers for.</param>
  /// <param name="servers">The server list to update.</param>
  public override void FillServers(UserIdentifier user, List<string> servers)
  {
    var serverCollector = new SimpleStringQuarantineCollector(StatusDomain)
    {
      Schema = Schema,
      ColumnToCollect = TC.QuarantineItem.MemberSchema.ServerName,
      IdentifierColumn = TC.QuarantineItem.MemberSchema.RecipientId,
      UserIdentifiers = DisregardUser ? [] : user.Identifiers
    };

    GetUniqueListOfColumn(serverCollector);
    servers.AddRange(serverCollector.Values);
  }

  /// <summary>
  /// Gets a list of all job types that the user has access to.
  /// </summary>
  /// <param name="user">The user to get the job types for.</param>
  /// <param name="jobTypes">The job type list to update.</param>
  public override void FillJobTypes(UserIdentifier user, List<JobType> jobTypes)
  {
    var jobTypeCollector = new JobTypesQuarantineCollector(Logger, StatusDomain)
    {
      Schema = Schema,
      ColumnToCollect = TC.QuarantineItem.MemberSchema.JobType,
      IdentifierColumn = TC.QuarantineItem.MemberSchema.RecipientId,
      UserIdentifiers = DisregardUser ? [] : user.Identifiers
    };

    GetUniqueListOfColumn(jobTypeCollector);
    jobTypes.AddRange(jobTypeCollector.Values);
  }

  /// <summary>
  /// Gets a list of all job names that the user has access to.
  /// </summary>
  /// <param name="user">The user to get the job names for.</param>
  /// <param name="jobNames">The job name list to update.</param>
  public override void FillJobNames(UserIdentifier user, List<string> jobNames)
  {
    var jobNamesCollector = new SimpleStringQuarantineCollector(StatusDomain)
    {
      Schema = Schema,
      ColumnToCollect = TC.QuarantineItem.MemberSchema.JobDisplayName,
      IdentifierColumn = TC.QuarantineItem.MemberSchema.RecipientId,
      UserIdentifiers = DisregardUser ? [] : user.Identifiers
    };

    GetUniqueListOfColumn(jobNamesCollector);
    jobNames.AddRange(jobNamesCollector.Values);
  }

  /// <summary>
  /// Gets a list of all labels that the user has access to.
  /// </summary>
  /// <param name="user">The user to get the labels for.</param>
  /// <param name="labels">The label list to update.</param>
  public override void FillLabels(UserIdentifier user, List<string> labels)
  {
    var labelCollector = new SimpleStringQuarantineCollector(StatusDomain)
    {
      Schema = Schema,
      ColumnToCollect = TC.QuarantineItem.MemberSchema.Label,
      IdentifierColumn = TC.QuarantineItem.MemberSchema.RecipientId,
      UserIdentifiers = DisregardUser ? [] : user.Identifiers
    };

    GetUniqueListOfColumn(labelCollector);
    labels.AddRange(labelCollector.Values);
  }

  /// <summary>
  /// Gets all item ids for a global quarantine.
  /// </summary>
  /// <param name="user">The user asking for the item ids.</param>
  /// <param name="locationId">The location identifier.</param>
  /// <param name="hostId">The host identifier.</param>
  /// <returns>A collection of item ids.</returns>
  public override ICollection<ItemIdentifier> GetAllItemIds(UserIdentifier user, string locationId, string hostId)
  {
    // Uses All so that items of every direction, where the user is either recipient or
    // sender, are returned for this location and host.
    return GetFilteredItems(user, ClientFilter.Create(null, locationId, hostId, null, null, DirectionOption.All)).Entities.ToItemIdentifierList();
  }

  /// <summary>
  /// Deletes the supplied items from the database.
  /// </summary>
  /// <param name="user">The user data to use for filtering.</param>
  /// <param name="ids">The items to delete from the database.</param>
  public override int DeleteItems(UserIdentifier user, ItemIdentifier.List ids)
  {
    var items = ids.Items;

    if (items.Count == 0)
    {
      return 0;
    }

    // All deletions use the context of the first item, which assumes every item in the list was
    // loaded through that same context. The returned count is the number of items in the list, not
    // a count confirmed by the database.
    var context = items[0].DBContext;

    foreach (var itemToDelete in items)
    {
      context.DeleteEntity(itemToDelete);
    }

    Logger.LogInformation("{ItemsDeletedCount} item(s) deleted ({ItemsRequestedCount} requested).", items.Count, ids.Count);

    return items.Count;
  }

  /// <summary>
  /// Deletes the supplied items and their associated items from the database.
  /// </summary>
  /// <param name="user">The user data to use for filtering.</param>
  /// <param name="ids">The items to use as reference to delete from the database.</param>
  public override int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids)
  {
    // The given items are first looked up again in this database by server, location and item key,
    // so related rows are deleted together with them. All deletes go through the first found
    // item's context.
    var items = GetAllItemsByItems(user, ids.Items);

    if (items.Count == 0)
    {
      return 0;
    }

    var context = items[0].DBContext;

    foreach (var itemToDelete in items)
    {
      context.DeleteEntity(itemToDelete);
    }

    Logger.LogInformation(
      "{ItemsDeletedCount} item(s) deleted ({ItemsRequestedCount} requested for all).",
      items.Count,
      ids.Count
    );

    return items.Count;
  }

  /// <summary>
  /// Changes the status of the supplied items to blocked.
  /// </summary>
  /// <param name="user">The user data to use for filtering.</param>
  /// <param name="ids">The items for which the status should be changed.</param>
  public override int ChangeReviewStatusToBlocked(UserIdentifier user, ItemIdentifier.List ids) =>
    SetSEForAll(user, ids, TC.QuarantineItem.MemberSchema.ReviewStatus, 1L);

  /// <summary>
  /// Changes the status of the supplied items to released.
  /// </summary>
  /// <param name="user">The user data to use for filtering.</param>
  /// <param name="ids">The items for which the status should be changed.</param>
  public override int ChangeReviewStatusToReleased(UserIdentifier user, ItemIdentifier.List ids) =>
    SetSEForAll(user, ids, TC.QuarantineItem.MemberSchema.ReviewStatus, 2L);

  /// <summary>
  /// Changes the label of the item to the one given.
  /// </summary>
  /// <param name="user">The user data to use for filtering.</param>
  /// <param name="ids">The items for which the label should be changed.</param>
  /// <param name="label">The new label.</param>
  public override int ChangeLabel(UserIdentifier user, ItemIdentifier.List ids, string? label) =>
    SetSEForAll(user, ids, TC.QuarantineItem.MemberSchema.Label, label!);

  /// <summary>
  /// Returns whether the allowed locations check should be performed.
  /// </summary>
  public override bool IgnoreAllowedLocations =>
    // inbound
    typeof(T) == typeof(TC.QuarantineItemUser) ||
    // pending
    (typeof(T) == typeof(TC.QuarantineItemAdmin) && _currentUserService.GetCurrentUser() is var currentUser && currentUser.IsFromForeignDirectory(_webClientConfiguration) && currentUser.OwnerType == ObjAccess.Root.TokenType.Master);

  /// <summary>
  /// Returns whether the user should be disregarded.
  /// </summary>
  public override bool DisregardUser => typeof(T) != typeof(TC.QuarantineItemUser);

  /// <summary>
  /// A single item is added as its own AND bracket, without a wrapping OR. An empty list adds no
  /// node, which leaves that selector with no item condition.
  /// </summary>
  private static void AddItemFilterNodes(SellenorDBSelector sel, List<TC.QuarantineItem> items)
  {
    if (!items.Any())
    {
      return;
    }

    if (items.Count == 1)
    {
      sel.AddNode(CreateFilterForItem(items[0]));
      return;
    }

    var outerBracket = SellenorDBFilter.OR;

    foreach (var item in items)
    {
      outerBracket.AddNode(CreateFilterForItem(item));
    }

    sel.AddNode(outerBracket);
  }

  private static SellenorDBFilter.Bracket CreateFilterForItem(TC.QuarantineItem item)
  {
    var bracket = SellenorDBFilter.AND;
    bracket.AddNode(
      MelvoRa.Gemini.SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.ServerName, item.ServerName, MelvoRa.Gemini.SellenorDBFilter.Compare.EQ)
    );

    bracket.AddNode(
      MelvoRa.Gemini.SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.LocationKey, item.LocationKey, MelvoRa.Gemini.SellenorDBFilter.Compare.EQ)
    );

    bracket.AddNode(
      MelvoRa.Gemini.SellenorDBFilter.F(TC.QuarantineItem.MemberSchema.ItemKey, item.ItemKey, MelvoRa.Gemini.SellenorDBFilter.Compare.EQ)
    );

    return bracket;
  }

  /// <summary>
  /// Loads the rows that match the given items by server, location and item key, limited to the
  /// allowed locations. This is done in chunks of the configured size, so one filter holds at most
  /// that many OR branches. No user or direction filter is applied here.
  /// </summary>
  private List<TC.QuarantineItem> GetAllItemsByItems(UserIdentifier user, List<TC.QuarantineItem> items)
  {
    if (!items.Any())
    {
      return [];
    }

    var locations = IgnoreAllowedLocations ? [] : user.AllowedLocations;

    // open temporary database connection for reading
    using var database = OpenDatabase();
    var context = database.DB.CreateContext();
    var collection = new SellenorDBCollection<T>();

    foreach (var chunkOfItems in items.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
    {
      collection.Add(ExecuteLoadEntitiesForQuarantineItems(chunkOfItems.ToList(), locations, context));
    }

    Logger.LogDebug(
      "Found {ItemsFoundCount} global items for {ItemsCount} personal items for user IDs {@UserIdentifiers}.",
      collection.Count,
      items.Count,
      user.Identifiers.ToList());

    return [.. collection];
  }

  private IEnumerable<T> ExecuteLoadEntitiesForQuarantineItems(List<TC.QuarantineItem> items, string[] allowedLocations, SellenorDBContext context)
  {
    var sel = new SellenorDBSelector(SellenorDBFilter.Binding.AND);

    AddItemFilterNodes(sel, items);
    AddLocationFilterNodes(sel, allowedLocations);

    context.LoadEntities<T>(out var resultCollection, sel);

    return resultCollection;
  }

  private SellenorDBCollection<T> ExecuteLoadEntitiesForRows(IEnumerable<long> rows, string[] allowedLocations, string[] identifiers, DirectionOption direction, SellenorDBContext context)
  {
    var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);

    AddRowIdNodes(selector, rows);
    AddLocationFilterNodes(selector, allowedLocations);
    AddUserIdFilters(selector, identifiers, direction);

    context.LoadEntities<T>(out SellenorDBCollection<T> collection, selector);

    return collection;
  }

  /// <summary>Gets the open database connection.</summary>
  private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase()
  {
    // prepare database
    var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(Connection));
    // The schema must be registered before Open, and the crypt engine is set right after opening,
    // before any entity is loaded through this connection.
    db.DisplayName = "Quarantine item (T)";
    TC.Root.RegisterSchema(db.SchemaSet);
    db.Open();
    db.CryptEngine = new MelvoRa.Gemini.SellenorDBCrypt();
    return db;
  }

  /// <summary>
  /// Registrar that removes duplicate rows for the same mail from a load. It stays on the context
  /// for all chunks of one call, so duplicates are also dropped across chunk boundaries.
  /// </summary>
  private sealed class UniqueRegistration : SellenorDBRegistrationDelegate
  {
    private readonly long _maxCount;

    private readonly IDictionary<string, int> _uniqueIds =
      new Dictionary<string, int>();

    public UniqueRegistration(SellenorDBRegistration parent, long maxCount)
      : base(parent)
    {
      // Negative limits are treated as zero, which means unlimited.
      _maxCount = Math.Max(maxCount, 0);
    }

    /// <summary>
    /// Registration is refused once the limit is reached or the key is empty. A key is recorded
    /// only in UseEntity, so a key already present there was let through once before.
    /// </summary>
    public override void RegisterEntity(SellenorDBEntity item, bool withNewId)
    {
      // check limit
      if (_maxCount > 0 && _uniqueIds.Count >= _maxCount)
      {
        return;
      }

      // skip entities with empty or already registered IDs
      var id = MakeUniqueId(item);

      if (string.IsNullOrWhiteSpace(id) || _uniqueIds.ContainsKey(id))
      {
        return;
      }

      base.RegisterEntity(item, withNewId);
    }

    /// <summary>
    /// Lets only the first entity seen for each server/location/item key through; later ones with
    /// the same key are only counted and rejected. With a maximum of zero, as every caller here
    /// passes, there is no limit on the number of distinct keys.
    /// </summary>
    public override bool UseEntity(SellenorDBEntity item)
    {
      // check limit
      if (_maxCount > 0 && _uniqueIds.Count >= _maxCount)
      {
        return false;
      }

      var id = MakeUniqueId(item);
      if (string.IsNullOrWhiteSpace(id))
      {
        return false;
      }

      if (!_uniqueIds.ContainsKey(id))
      {
        _uniqueIds[id] = 1;

        return true;
      }

      _uniqueIds[id]++;

      return false;
    }

    /// <summary>
    /// Builds the key that identifies one stored mail as "server*location*item", for example
    /// "srv1*loc7*42". Any entity that is not a quarantine item gets an empty key, so both methods
    /// above skip it.
    /// </summary>
    private static string MakeUniqueId(SellenorDBEntity item) => item is TC.QuarantineItem quarantineItem ? $"{quarantineItem.ServerName}*{quarantineItem.LocationKey}*{quarantineItem.ItemKey}" : string.Empty;
  }
}
