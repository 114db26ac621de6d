/*
 * Carries out quarantine actions (delete, relabel, copy, and reading body, history, details and
 * raw mail data) directly against the databases behind each quarantine location. Each action opens
 * a database per location through OpenDatabase, which picks either the location's item database or
 * its mail-data database. CreateSelector then picks the not-deleted rows of that location by ID,
 * and writes happen inside a transaction. An item row refers to its stored message through
 * MailFile, which prefixes the UniqueId of rows in the mail-data database, so deleting and copying
 * touch both databases. Batch actions return an ActionResult that splits requested items into good
 * and bad lists, and they log items that were not found.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelvoRa.Cymerel.Util.Extensions.Chunks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;
using TC;
using static MelvoRa.Cymerel.Util.StringTools;
using static MelvoRa.Gemini.Contexts;
using static MelvoRa.Gemini.SellenorDBFilter;
using static MelvoRa.Gemini.SellenorDBSort;
using static MelvoRa.Msx.Frontend.Webclient.Commons.DatabaseConnectionExtensions;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

/// <summary>
/// Holds no per-call state; every method opens and disposes its own database handles, so one
/// instance can serve successive requests.
/// </summary>
public class DatabaseProcessor
{
    /// <summary>
    /// Passed as the domain of the ExceptionForbidden thrown by the read methods when ConcealData
    /// refuses access.
    /// </summary>
    private const string Domain = "Direct Database (impl)";
    private readonly IAccessRightsService _accessRightsService;
    private readonly ILocationCache _locationCache;
    private readonly IAccessService _accessService;
    private readonly IChangeLogService _changeLogService;
    private readonly WebClientConfiguration _configurationWebClient;
    private readonly ICurrentUserService _currentUserService;
    private readonly IDatabaseConfiguration _databaseConfiguration;
    private readonly ILogger<DatabaseProcessor> _logger;
    private readonly IMailDataCompressor _mailDataCompressor;

    public DatabaseProcessor(
        ILogger<DatabaseProcessor> logger,
        WebClientConfiguration configurationWebClient,
        IMailDataCompressor mailDataCompressor,
        IDatabaseConfiguration databaseConfiguration,
        ICurrentUserService currentUserService,
        IChangeLogService changeLogService,
        IAccessRightsService accessRightsService,
        ILocationCache locationCache,
        IAccessService accessService
    )
    {
        _logger = logger;
        _configurationWebClient = configurationWebClient;
        _mailDataCompressor = mailDataCompressor;
        _databaseConfiguration = databaseConfiguration;
        _currentUserService = currentUserService;
        _changeLogService = changeLogService;
        _accessRightsService = accessRightsService;
        _locationCache = locationCache;
        _accessService = accessService;
    }

    /// <summary>
    /// Marks items as deleted per location and then removes their stored mail data. Items in
    /// locations the user may not delete from go to the bad list. Items not found in their location
    /// are reported as good, because they are already absent from the quarantine.
    /// </summary>
    public ActionResult DeleteItems(
        ItemsByLocation ibl,
        DirectionOption direction = DirectionOption.Inbox
    )
    {
        var failItems = new ItemIdentifier.List();
        var deletedItems = new ItemIdentifier.List();

        // Despite its name, this keeps the locations where IsDeleteItemsAllowedOnLocation returns
        // true, so it holds the locations the user may delete from.
        var itemsByLocationNotAllowed = ibl
            .Where(pair => IsDeleteItemsAllowedOnLocation(pair.Key, direction))
            .ToDictionary(pair => pair.Key, pair => pair.Value);

        // Every location left after removing the permitted ones is refused, and all of its items
        // are put on the bad list without opening any database.
        foreach (var item in ibl
            .Except(itemsByLocationNotAllowed)
            .ToDictionary(pair => pair.Key, pair => pair.Value)
            .SelectMany(keyValuePair => keyValuePair.Value)
        )
        {
            _logger.LogError(@"Item {QuarantineItemObjectID} was not deleted because user has no right to delete from that quarantine", item.ObjectID);
            failItems.Add(item);
        }

        // Each permitted location is processed in two stages. The first stage soft-deletes the
        // item rows in the item database. The second stage deletes the matching mail-data rows in
        // the separate mail-data database.
        foreach (var itemKvp in itemsByLocationNotAllowed)
        {
            // Collects one prefix filter per deleted item so that the mail-data rows can be
            // removed after the item transaction has been committed.
            var filterNodes = new HashSet<SellenorDBFilterNode>();

            QuarantineInfo info;
            using (var database = OpenDatabase(itemKvp.Key, false, out info))
            {
                using (var dbTrans = database.DB.CreateTransaction())
                {
                    var dbContext = database.DB.CreateContext();
                    var locationKey = itemKvp.Key;

                    // Splits the item list of this location into groups of
                    // QuarantineProcessChunkSize for loading. For example, 250 items with a chunk
                    // size of 100 are loaded as groups of 100, 100 and 50, which keeps each OR
                    // list of IDs bounded.
                    foreach (var chunk in itemKvp.Value.Chunk(_configurationWebClient.QuarantineProcessChunkSize))
                    {
                        var selector = CreateSelector(locationKey, chunk);
                        dbContext.LoadEntities(out SellenorDBCollection<LocItem> mailItems, selector);

                        foreach (var locItem in mailItems)
                        {
                            // The selector only returns rows whose ID is one of this chunk's keys,
                            // so a match is found. Trim is applied because ItemKey is compared
                            // here as text against the numeric ID.
                            var quarantineItem = chunk.First(curr => curr.ItemKey.Trim() == locItem.ObjectID.ToString());

                            try
                            {
                                // The row is only flagged as deleted. CreateSelector filters on
                                // Deleted being false, so a flagged row is no longer found by any
                                // method in this class.
                                locItem.Deleted = true;
                                dbContext.UpdateEntity(locItem);

                                // Mail-data UniqueIds start with the item's MailFile, so a LIKE
                                // filter on MailFile followed by "%" matches every mail-data row
                                // stored for this message.
                                filterNodes.Add(F(LocItemMailData.MemberSchema.UniqueId, locItem.MailFile + "%", Compare.LIKE));

                                deletedItems.Add(quarantineItem);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(@"Item {LocItemObjectID} was not deleted from quarantine {LocationDisplayName}: Details: {ExceptionMessage}", locItem.ObjectID, info.DisplayName, ex.Message);
                                failItems.Add(quarantineItem);
                            }
                        }
                    }

                    // The commit covers every chunk of the location at once. Rows whose update
                    // threw are still listed as failed, while the others are committed together.
                    dbTrans.Commit();
                }
            }

            // Runs only if at least one item was flagged. It opens the mail-data database of the
            // same location, which is a different connection from the item database used above.
            if (filterNodes.Count != 0)
            {
                using (var database = OpenDatabase(itemKvp.Key, true, out info))
                {
                    // NOTE: At least in SQLite, we are running into crash on big data amounts
                    foreach (var chunk in filterNodes.Chunk(_configurationWebClient.QuarantineProcessChunkSize))
                    {
                        // The prefix filters of one chunk are ORed together, so each Delete call
                        // removes the mail data of up to QuarantineProcessChunkSize messages.
                        var deleteSelector = new SellenorDBSelector(Binding.OR);
                        deleteSelector.AddNodes(chunk);
                        database.DB.Delete(LocItemMailData.ClassSchema, deleteSelector);
                    }
                }
            }

            // Items requested for this location that ended up on neither list were not returned by
            // any load, meaning they are already deleted or do not exist.
            var missingItems = itemKvp.Value.Except(deletedItems.Items.Union(failItems.Items)).ToArray();
            if (missingItems.Length != 0)
            {
                var missingIds = string.Join(", ", missingItems.Select(qi => qi.ObjectID));

                _logger.LogError(@"Item(s) {MissingIds} not found in quarantine {LocationDisplayName}.", missingIds, info.DisplayName);
                // Unlike SetLabel and CopyItems, missing items are reported as deleted here, since
                // the goal of removing them is already met.
                deletedItems.AddRange(new ItemIdentifier.List(missingItems));
            }
        }

        _logger.LogInformation(@"Delete request for {DeletionRequestedCount} item(s). {GoodItemsCount} good, {BadItemsCount} bad.", ibl.Count, deletedItems.Count, failItems.Count);
        return new ActionResult(deletedItems, failItems, null);
    }

    /// <summary>
    /// Sets the Label field of each requested item, one transaction per location. Items that are
    /// not found or whose update throws go to the bad list.
    /// </summary>
    [SuppressMessage("ReSharper", "MergeIntoPattern")]
    [SuppressMessage("ReSharper", "ReplaceSubstringWithRangeIndexer")]
    [SuppressMessage("ReSharper", "ConvertIfStatementToNullCoalescingAssignment")]
    public ActionResult SetLabel(ItemsByLocation itemsByLocation, string label, QuarantineType quarantineType)
    {
        var failItems = new ItemIdentifier.List();
        var okItems = new ItemIdentifier.List();

        foreach (var itemKvp in itemsByLocation)
        {
            QuarantineInfo info;
            using (var database = OpenDatabase(itemKvp.Key, false, out info))
            {
                using (var dbTrans = database.DB.CreateTransaction())
                {
                    var dbContext = database.DB.CreateContext();
                    // All items of the location are loaded with a single selector, without
                    // splitting into chunks as DeleteItems does.
                    var selector = CreateSelector(itemKvp.Key, itemKvp.Value);
                    dbContext.LoadEntities(out SellenorDBCollection<LocItem> mailItems, selector);

                    foreach (var locItem in mailItems)
                    {
                        var quarantineItem = itemKvp.Value.First(curr => curr.ItemKey.Trim() == locItem.ObjectID.ToString());

                        try
                        {
                            locItem.Label = label;
                            dbContext.UpdateEntity(locItem);
                            okItems.Add(quarantineItem);
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError(@"Label was not set for item {LocItemObjectID} in quarantine {LocationDisplayName}: Details: {ExceptionMessage}", locItem.ObjectID, info.DisplayName, ex.Message);
                            failItems.Add(quarantineItem);
                        }
                    }

                    dbTrans.Commit();
                }
            }

            // Compares against okItems and failItems gathered over all locations so far. This
            // works because an item belongs to exactly one location key.
            var missingItems = itemKvp.Value.Except(okItems.Items.Union(failItems.Items)).ToList();
            if (missingItems.Count != 0)
            {
                var missingIds = string.Join(", ", missingItems.Select(qi => qi.ObjectID));

                _logger.LogError(@"Item(s) {MissingIds} not found in quarantine {LocationDisplayName}.", missingIds, info.DisplayName);
                failItems.AddRange(missingItems);
            }
        }

        _logger.LogInformation(@"Label request for {LabelRequestedCount} item(s). {GoodItemsCount} good, {BadItemsCount} bad.", itemsByLocation.Count, okItems.Count, failItems.Count);
        return new ActionResult(okItems, failItems, null);
    }

    /// <summary>
    /// Copies each requested item, together with its details and mail data, into the target
    /// location. Each item gets a new MailFile identifier and is written in its own pair of target
    /// transactions. A change-log entry is added for each item that succeeds.
    /// </summary>
    public ActionResult CopyItems(ItemsByLocation itemsByLocation, string targetLocation, QuarantineType quarantineType)
    {
        var failItems = new ItemIdentifier.List();
        var okItems = new ItemIdentifier.List();

        QuarantineInfo targetQInfo;
        QuarantineInfo mailDataQInfo;
        // Both target databases stay open for the whole request, while the source databases are
        // opened and closed once per source location.
        using (var targetDbWrite = OpenDatabase(targetLocation, false, out targetQInfo))
        using (var targetDbMailData = OpenDatabase(targetLocation, true, out mailDataQInfo))
        {
            foreach (var itemKvp in itemsByLocation)
            {
                QuarantineInfo sourceQInfo;
                using (var sourceDbWrite = OpenDatabase(itemKvp.Key, false, out sourceQInfo))
                using (var sourceDbMailData = OpenDatabase(itemKvp.Key, true, out mailDataQInfo))
                {
                    var sourceDbContext = sourceDbWrite.DB.CreateContext();

                    // Looks up the target location row by display name, taking the first row
                    // ordered by ID descending. All copies made in this source pass are linked to
                    // that row.
                    var targetDbSel = new SellenorDBSelector(true)
                    {
                        Limit = 1
                    };
                    targetDbSel.AddNode(S(SellenorDBEntity.MemberSchema.ID, false));
                    targetDbSel.AddNode(F(LocItemLocation.MemberSchema.DisplayName, targetQInfo.DisplayName));
                    var targetLoc = targetDbWrite.DB.CreateContext().GetSingleInstance<LocItemLocation>(targetDbSel);

                    // This context reads from the source mail-data database, and it is the only
                    // place the source's mail-data rows are read.
                    var sourceDbIterator = sourceDbMailData.DB.CreateContext();
                    var selector = CreateSelector(itemKvp.Key, itemKvp.Value);
                    sourceDbContext.LoadEntities(out SellenorDBCollection<LocItem> mailItems, selector);

                    foreach (var locItem in mailItems)
                    {
                        var quarantineItem = itemKvp.Value.First(curr => curr.ItemKey.Trim() == locItem.ObjectID.ToString());

                        try
                        {
                            using (var transWrite = targetDbWrite.DB.CreateTransaction())
                            {
                                using (var transMailData = targetDbMailData.DB.CreateTransaction())
                                {
                                    var writeDbContext = targetDbWrite.DB.CreateContext();
                                    var mailDataDbContext = targetDbMailData.DB.CreateContext();

                                    var mailDataSel = new SellenorDBSelector(true);
                                    // Finds all mail-data rows of this message by the same
                                    // MailFile prefix match that DeleteItems uses.
                                    mailDataSel.AddNode(F(LocItemMailData.MemberSchema.UniqueId, locItem.MailFile + "%", Compare.LIKE));

                                    sourceDbIterator.LoadEntities(out SellenorDBCollection<LocItemMailData> mailDatas, mailDataSel);

                                    // The new identifier replaces the source MailFile in both the
                                    // copied item and its mail-data UniqueIds, so the copy does
                                    // not share stored data with the original.
                                    var newMailUniqueId = CreateUniqueString();
                                    foreach (var mailData in mailDatas)
                                    {
                                        var newMailInstance = Contexts.CopyToContext(mailDataDbContext, mailData, 7L, true);
                                        // Only the MailFile part of the UniqueId is swapped and
                                        // any suffix is kept. For example, a source MailFile "abc"
                                        // with UniqueId "abc_1" yields the new identifier followed
                                        // by "_1".
                                        newMailInstance.UniqueId = newMailInstance.UniqueId.Replace(locItem.MailFile, newMailUniqueId);
                                        mailDataDbContext.UpdateEntity(newMailInstance);
                                    }

                                    // The copied item is re-pointed at the target: LocationKey and
                                    // Location change, and MailFile links it to the mail data
                                    // copied above.
                                    var locItemCopy = Contexts.CopyToContext(writeDbContext, locItem, 7L, true);
                                    locItemCopy.LocationKey = targetQInfo.ID;
                                    locItemCopy.Location = targetLoc;
                                    locItemCopy.MailFile = newMailUniqueId;
                                    writeDbContext.UpdateEntity(locItemCopy);

                                    // Details are copied as a separate entity and linked to the
                                    // copied item rather than to the source row.
                                    var itemDetailsCopy = Contexts.CopyToContext(writeDbContext, locItem.Details);
                                    itemDetailsCopy.Item = locItemCopy;
                                    writeDbContext.UpdateEntity(itemDetailsCopy);

                                    // The mail-data transaction is committed before the item
                                    // transaction. If committing the item transaction then throws,
                                    // the item is listed as failed while its mail-data copy stays
                                    // committed.
                                    transMailData.Commit();
                                }

                                transWrite.Commit();
                            }

                            okItems.Add(quarantineItem);

                            // The change log is written only after both commits succeed. If
                            // writing it throws, the catch below adds the item to the bad list as
                            // well, so it appears on both lists.
                            _changeLogService.AddCopyQuarantineItem(quarantineItem, targetLocation, quarantineType, DirectionOption.Inbox);
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError(@"Item {LocItemObjectID} in quarantine {SourceLocationDisplayName} was not copied to {TargetLocationDisplayName}: Details: {ExceptionMessage}", locItem.ObjectID, sourceQInfo.DisplayName, targetQInfo.DisplayName, ex.Message);
                            failItems.Add(quarantineItem);
                        }
                    }

                    // Items never loaded from this source location are listed as failed.
                    var missingItems = itemKvp.Value.Except(okItems.Items.Union(failItems.Items)).ToList();
                    if (missingItems.Count != 0)
                    {
                        var missingIds = string.Join(", ", missingItems.Select(qi => qi.ObjectID));

                        _logger.LogError(@"Item(s) {MissingIds} not found in quarantine {LocationDisplayName}.", missingIds, sourceQInfo.DisplayName);
                        failItems.AddRange(missingItems);
                    }
                }
            }
        }

        _logger.LogInformation(@"Copy request for {CopyRequestedCount} item(s). {GoodItemsCount} good, {BadItemsCount} bad.", itemsByLocation.Count, okItems.Count, failItems.Count);
        return new ActionResult(okItems, failItems, null);
    }

    /// <summary>
    /// Returns the stored body excerpt. It throws ExceptionForbidden when ConcealData applies to
    /// the item.
    /// </summary>
    public string GetBody(QuarantineItem item)
    {
        if (ConcealData(item))
        {
            throw new ExceptionForbidden(Domain, "Not allowed to get body");
        }

        var mailItem = GetMailItem(item);
        return mailItem.Details.BodyExcerpt;
    }

    /// <summary>
    /// Returns the processing history entries joined with the platform newline. It is refused under
    /// the same ConcealData rule as GetBody.
    /// </summary>
    public string GetProcessingHistory(QuarantineItem item)
    {
        if (ConcealData(item))
        {
            throw new ExceptionForbidden(Domain, "Not allowed to get processing history");
        }

        var mailItem = GetMailItem(item);
        return mailItem.Details.ProcessingHistory.AsString(Environment.NewLine);
    }

    /// <summary>
    /// Always returns the recipients, sender, subject, flags and insert date. Every other field is
    /// filled only when ConcealData allows it, so a concealed item yields a partial result instead
    /// of an exception.
    /// </summary>
    public ItemDetails GetDetails(QuarantineItem item)
    {
        var mailItem = GetMailItem(item);
        var mailItemDetails = mailItem.Details;

        var details = new ItemDetails
        {
            Recipients = new List<string>(mailItemDetails.MailRecipients.Split(new[]
            {
                LocItemDetails.MemberSchema.MailRecipients.SplitChar
            }, StringSplitOptions.RemoveEmptyEntries)),
            Sender = mailItem.MailFrom,
            Subject = mailItem.Subject,

            Flags = mailItem.Flags,
            InsertDate = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(mailItem.InsertDate)
        };

        // early return if data is concealed
        if (ConcealData(item))
        {
            // At this point the body, description, histories, attachments, labels, SMTP addresses
            // and the remaining fields are still unset.
            return details;
        }

        details.Body = mailItemDetails.BodyExcerpt;
        details.Description = mailItem.Description;

        details.ProcessingHistory = mailItemDetails.ProcessingHistory.AsString(Environment.NewLine);
        details.ResendHistory = mailItemDetails.ResentHistory.AsString(Environment.NewLine);

        details.JobDisplayName = mailItem.JobDisplayName;
        details.AttachmentNames = mailItem.AttachmentInfo;
        details.Attachments = mailItem.Attachments;
        details.Deleted = mailItem.Deleted;
        details.Label = mailItem.Label;
        details.Label2 = mailItem.Label2;
        details.LastResentDate = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(mailItem.LastResentDate);
        details.ReasonCode = mailItem.ReasonCode;
        details.ReviewStatus = mailItem.ReviewStatus;
        // In multi-tenant mode the server name is always left null.
        details.ServerName = _configurationWebClient.MultiTenant ? null : mailItem.ServerName;
        details.Size = mailItem.Size;
        details.SmptFrom = mailItem.SMTP_From;
        details.SmtpTo = mailItem.SMTP_To;

        return details;
    }

    /// <summary>
    /// Returns true only for items of the admin quarantine class in use (the view class in
    /// multi-tenant mode, the item class otherwise) whose Direction is 2, and only when the current
    /// user is not allowed the ViewOutboxConfidential permission. Any other item is never
    /// concealed.
    /// </summary>
    public bool ConcealData(QuarantineItem item)
    {
        var curClassName = _configurationWebClient.MultiTenant ? QuarantineViewAdmin.ClassSchema.ClassName : QuarantineItemAdmin.ClassSchema.ClassName;

        if (item.ClassName != curClassName || item.Direction != 2)
        {
            return false;
        }

        var user = _currentUserService.GetCurrentUser();

        return ObjAccess.Root.Access.Allowed != _accessService.GetAccessByPermissionSchema(user,  ObjAccess.Perm_AdminQuarantine.ClassSchema, ObjAccess.Perm_AdminQuarantine.MemberSchema.ViewOutboxConfidential, out _);
    }

    /// <summary>
    /// Returns the message's stored data, compressed together with item and detail information by
    /// the mail-data compressor. It is refused when ConcealData applies.
    /// </summary>
    public byte[] GetMailData(QuarantineItem item)
    {
        if (ConcealData(item))
        {
            throw new ExceptionForbidden(Domain, "Not allowed to access location '" + item.LocationName + "'");
        }

        var loc = GetMailItem(item);
        var locDetails = loc.Details;
        // GetMailDataObject loads the item row again in its own database session, so this call
        // opens two more databases in addition to the one opened by GetMailItem.
        var mailDataObj = GetMailDataObject(item);

        return _mailDataCompressor.Compress(mailDataObj.Data, item, loc, locDetails);
    }

    /// <summary>
    /// A master user may always delete. For Outbox, a single user-level DeleteOutbox permission
    /// applies to every location. Otherwise the DeleteItem right is checked on this specific
    /// location.
    /// </summary>
    private bool IsDeleteItemsAllowedOnLocation(string locationId, DirectionOption direction = DirectionOption.Inbox)
    {
        if (_currentUserService.IsMaster())
        {
            return true;
        }

        // The location key must be numeric. long.Parse throws on any other text, even for Outbox
        // requests, which do not use the resulting ID.
        var locationLongId = long.Parse(locationId);
        var geminiId = FileSystemLocation.ClassSchema.CreateGeminiId(locationLongId);

        var user = _currentUserService.GetCurrentUser();
        if (direction == DirectionOption.Outbox)
        {
            return ObjAccess.Root.Access.Allowed == _accessService.GetAccessByPermissionSchema(user, ObjAccess.Perm_UserQuarantine.ClassSchema, ObjAccess.Perm_UserQuarantine.MemberSchema.DeleteOutbox, out _);
        }

        return _accessRightsService.IsAccessAllowedBySchemaElement(geminiId, FileSystemLocation.ClassSchema, ObjAccess.AR_LocationBase.MemberSchema.DeleteItem);
    }

    /// <summary>
    /// Opens the item database (useMailDataDb false) or the mail-data database (true) for a
    /// location and returns it already open. The caller owns the returned handle and must dispose
    /// it.
    /// </summary>
    private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(string locationKey, bool useMailDataDb, out QuarantineInfo quarantineInfo)
    {
        // PERF: We do not need DbConnection CopyByReference. In quarantine processing in each method we will never write back the changed connection
        DatabaseConnection databaseConnection;

        // PERF to get quarantine items in cloud context, since locations are in trusted mode
        if (_configurationWebClient.MultiTenant &&  _currentUserService.GetCurrentUser().IsMaster())
        {
            // For a multi-tenant master user, the web client's own connection is used for both
            // database kinds, and the location cache is skipped. In this case the display name is
            // a fixed text instead of the location's name.
            databaseConnection = _configurationWebClient.DatabaseConfiguration.DatabaseConnectionWebClientRaw.GetDatabaseConnection();
            quarantineInfo = new QuarantineInfo(locationKey, "BADMAIL");
        }
        else
        {
            var loc = _locationCache.GetOrLoadLocation(locationKey);
            quarantineInfo = new QuarantineInfo(locationKey, loc.DisplayName);

            // A location can lack either database independently, so a request can succeed for item
            // data yet fail here for mail data.
            var databaseBasedConnection = useMailDataDb ? loc.MailDataDB : loc.ExternalDB;

            if (databaseBasedConnection == null)
            {
                throw new ExceptionNotFound($"Location '{quarantineInfo.DisplayName}' has no database assigned to it.");
            }

            databaseConnection = _databaseConfiguration.GetDatabaseConnection(databaseBasedConnection);
        }

        // The schema is registered before Open so that the entity types this class loads can be
        // mapped on the new database.
        var database = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(databaseConnection));
        database.DisplayName = @"Quarantine: " + quarantineInfo.DisplayName;
        database.CryptEngine = new SellenorDBCrypt();
        Root.RegisterSchema(database.SchemaSet);
        database.Open();

        return database;
    }

    /// <summary>
    /// Builds the filter used by every lookup: not deleted AND matching location key AND ID equal
    /// to any of the given keys. Rows already flagged by DeleteItems are therefore never selected
    /// again.
    /// </summary>
    private static SellenorDBSelector CreateSelector(string locationKey, IEnumerable<QuarantineItem> items)
    {
        var selector = new SellenorDBSelector(Binding.AND);

        selector.AddNode(F(LocItem.MemberSchema.Deleted, false));
        selector.AddNode(F(LocItem.MemberSchema.LocationKey, locationKey));

        // The OR bracket collects one ID node per item. For example, keys "12" and "40" give ID=12
        // OR ID=40 inside the AND.
        var idBracket = OR;

        foreach (var item in items)
        {
            // long.Parse accepts leading and trailing whitespace by default, so keys that callers
            // Trim before comparing still parse here.
            idBracket.AddNode(SellenorDBEntity.MemberSchema.ID, long.Parse(item.ItemKey));
        }

        selector.AddNode(idBracket);

        return selector;
    }

    /// <summary>
    /// Loads the item row from the item database to read its MailFile, then loads the mail-data row
    /// from the mail-data database. The two lookups use separate connections.
    /// </summary>
    private LocItemMailData GetMailDataObject(QuarantineItem item)
    {
        LocItem loc;
        using (var database = OpenDatabase(item.LocationKey, false, out _))
        {
            var context = database.DB.CreateContext();
            var selector = CreateSelector(item.LocationKey, new[] { item });
            loc = context.GetSingleInstance<LocItem>(selector);
        }

        using (var database = OpenDatabase(item.LocationKey, true, out _))
        {
            var context = database.DB.CreateContext();

            var uniqueId = loc.MailFile;

            var selector = new SellenorDBSelector(true);
            // This is an exact match on MailFile, unlike the prefix match used when deleting or
            // copying, so it returns only the row whose UniqueId equals MailFile.
            selector.AddNode(F(LocItemMailData.MemberSchema.UniqueId, uniqueId));
            var mailData = context.GetSingleInstance<LocItemMailData>(selector);

            return mailData;
        }
    }

    /// <summary>
    /// Loads the single not-deleted item row for the given item. GetBody, GetProcessingHistory,
    /// GetDetails and GetMailData all read from its Details or fields.
    /// </summary>
    private LocItem GetMailItem(QuarantineItem item)
    {
        using var database = OpenDatabase(item.LocationKey, false, out _);
        var context = database.DB.CreateContext();
        var selector = CreateSelector(item.LocationKey, new[] { item });
        var loc = context.GetSingleInstance<LocItem>(selector);

        return loc;
    }
}
