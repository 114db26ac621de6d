/*
 * Serves the admin quarantine endpoints: it reads quarantined rows for the current user from a
 * quarantine store and hands release, resend, delete, label and mailbox actions to an action
 * processor. It then brings the local stores in line with the IDs the processor reports as
 * successful. Public methods start from the current user and build a user identifier that scopes
 * every store query. Rows are loaded either by ID or by a client filter, and several filter-based
 * variants turn the filtered rows into an ID list and call the ID-based variant, so those rows are
 * read twice. After bulk actions the processor's status code and description are forwarded under
 * the ADMIN domain. The private helpers that delete, relabel or stamp rows return early unless the
 * data collector is enabled, and many methods time their body in try/finally and log it against a
 * method found by reflection.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util.Extensions.Chunks;
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using TC;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public class AdminQuarantineService : IAdminQuarantineService
{
    /// <summary>
    /// Domain tag passed with each status code this class forwards through _responseStatusHelper.
    /// </summary>
    private static readonly string StatusDomain = "ADMIN";
    /// <summary>
    /// Quarantine kind handed to processor calls that take one and to the change log; every such
    /// call here uses the admin kind.
    /// </summary>
    private static readonly QuarantineType QuarantineType = QuarantineType.AdminQuarantine;

    private readonly ILogger<AdminQuarantineService> _logger;

    private readonly ICurrentUserService _currentUserService;
    /// <summary>
    /// Asked for a processor on every CreateActionProcessor call.
    /// </summary>
    private readonly IActionProcessorsFactory _processorsFactory;

    /// <summary>
    /// Main store for admin quarantine rows; all reads go through it, scoped by the identifier
    /// built from the current user.
    /// </summary>
    private readonly IQuarantineDatabase<QuarantineItem> _quarantineDatabase;
    private readonly IRemotingClientFactory _remotingClientFactory;
    /// <summary>
    /// Receives deleted items from DeleteItems and Delete only; releases, resends and label changes
    /// are not written to the change log here.
    /// </summary>
    private readonly IChangeLogService _changeLogService;
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly IControllerServicesAccessChecker _accessChecker;
    private readonly IAccessService _accessService;
    private readonly IUserIdentifierFactory _userIdentifierFactory;
    private readonly IResponseStatusHelper _responseStatusHelper;
    private readonly ISecurityContextManager _securityContextManager;
    /// <summary>
    /// Supplies the tool server list that PurgeQuarantine contacts one by one.
    /// </summary>
    private readonly IControllerServices<ToolServer4Statistics, TC.ToolServer> _toolServer4StatisticsService;
    /// <summary>
    /// Second store of the same interface type; it is touched only when rows are deleted or
    /// relabelled, so both stores stay in step on those two actions.
    /// </summary>
    private readonly IQuarantineDatabase<QuarantineItem> _userQuarantineDatabase;


    /// <summary>
    /// All dependencies are injected; the two IQuarantineDatabase parameters share one type, so
    /// they are told apart only by position.
    /// </summary>
    public AdminQuarantineService(
        ILogger<AdminQuarantineService> logger,
        ICurrentUserService currentUserService,
        IActionProcessorsFactory processorsFactory,
        IControllerServices<ToolServer4Statistics, TC.ToolServer> toolServer4StatisticsService,
        IQuarantineDatabase<QuarantineItem> quarantineDatabase,
        IQuarantineDatabase<QuarantineItem> userQuarantineDatabase,
        IRemotingClientFactory remotingClientFactory,
        IChangeLogService changeLogService,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        IControllerServicesAccessChecker accessChecker,
        IAccessService accessService,
        IUserIdentifierFactory userIdentifierFactory,
        IResponseStatusHelper responseStatusHelper,
        ISecurityContextManager securityContextManager)
    {
        _logger = logger;
        _currentUserService = currentUserService;
        _processorsFactory = processorsFactory;
        _toolServer4StatisticsService = toolServer4StatisticsService;
        _quarantineDatabase = quarantineDatabase;
        _userQuarantineDatabase = userQuarantineDatabase;
        _remotingClientFactory = remotingClientFactory;
        _changeLogService = changeLogService;
        // CurrentValue is read once here, so settings changed after construction are not seen by
        // this instance.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _accessChecker = accessChecker;
        _accessService = accessService;
        _userIdentifierFactory = userIdentifierFactory;
        _responseStatusHelper = responseStatusHelper;
        _securityContextManager = securityContextManager;
    }

    /// <summary>
    /// Returns true only when the permission schema lookup for the admin quarantine delete member
    /// yields Allowed; any other access value gives false, and the out value is discarded.
    /// </summary>
    private bool IsDeleteAllowed(User user)
    {
        return ObjAccess.Root.Access.Allowed == _accessService.GetAccessByPermissionSchema(user, ObjAccess.Perm_AdminQuarantine.ClassSchema, ObjAccess.PermissionQuarantine.MemberSchema.Delete, out _);
    }

    /// <summary>
    /// Loads the row in the user's scope and lets a processor built for the username extract the
    /// attachment bytes; GetItem throws ExceptionNotFound first when the ID is unknown, so the
    /// processor only ever receives a found row.
    /// </summary>
    public byte[] GetAttachment(string itemId, string attachmentId)
    {
        var user = _currentUserService.GetCurrentUser();
        var item = GetItem(user, itemId);
        _logger.LogDebug(item != null ? "Item found." : "Item not found.");
        return CreateActionProcessor(user.Username).GetAttachment(item, attachmentId);
    }

    /// <summary>
    /// Same lookup as GetAttachment; the processor lists the attachments of the found row.
    /// </summary>
    public AttachmentList GetAttachmentList(string itemId)
    {
        var user = _currentUserService.GetCurrentUser();
        var item = GetItem(user, itemId);
        _logger.LogDebug(item != null ? "Item found." : "Item not found.");
        return CreateActionProcessor(user.Username).GetAttachmentList(item);
    }

    /// <summary>
    /// Same lookup as GetAttachment, but timed: the finally block runs even when GetItem throws, so
    /// failed lookups are logged with their duration too.
    /// </summary>
    public ItemDetails GetDetails(string itemId)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var item = GetItem(user, itemId);
            _logger.LogDebug(item != null ? "Item found." : "Item not found.");
            return CreateActionProcessor(user.Username).GetDetails(item);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            // Stopwatch timestamps are not TimeSpan ticks on every platform, so the raw difference
            // is scaled by MethodTimerHelper.TimestampToTicks before the TimeSpan is built; only
            // whole milliseconds are logged.
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            // The method is found by name and parameter types; if this signature changes the
            // lookup must change with it, or GetMethod returns null.
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("GetDetails", [typeof(string)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    public ContentItemList ListItemsFiltered(RequestQuarByFilter param)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            // The request is turned into a client filter and applied inside the store, which
            // returns the matching rows as Entities together with a TotalCount.
            var clientFilter = ClientFilter.Create(param);
            var itemsAndCount = _quarantineDatabase.GetFilteredItems(userIdentifier, clientFilter);

            // Multi-tenant mode skips the per-item permission check only for tenant users;
            // single-tenant mode skips it unless CheckQuarantineAccessViaRemoting is set. Example:
            // MultiTenant false and CheckQuarantineAccessViaRemoting true give false, so
            // ToContentList is asked to check each row.
            var skipPermissionCheck = _webClientConfiguration.MultiTenant
                ? user.IsTenant()
                : !_webClientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting;
            _logger.LogDebug("{ItemsCount} item(s) found.", itemsAndCount.Count);
            var content = itemsAndCount.Entities.ToContentList(
                skipPermissionCheck, _currentUserService, _securityContextManager, _webClientConfiguration,
                _accessChecker);
            // The list carries the store's TotalCount, not the number of rows converted to
            // content.
            var result = new ContentItemList(itemsAndCount.TotalCount, content);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ListItemsFiltered", [typeof(RequestQuarByFilter)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Lists the quarantine locations visible to a user; a caller may pass the user to act for,
    /// otherwise the current user is used, and the store fills the list in place.
    /// </summary>
    public QuarantineIdentifierList ListLocations(User? activeIdentifier = null)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = activeIdentifier ?? _currentUserService.GetCurrentUser();
            var list = new List<QuarantineIdentifier>();
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.FillQuarantineIds(userIdentifier, list);

            var result = new QuarantineIdentifierList(list);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ListLocations", [typeof(User)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Unlike most actions here, the processor is created with the user's email rather than the
    /// username; version, server and request string are passed on unchanged.
    /// </summary>
    public void ForwardSendRecentlyAddedRequest(long version, string server, string requestString)
    {
        var user = _currentUserService.GetCurrentUser();
        var proc = CreateActionProcessor(user.Email);
        proc.ForwardSendRecentlyAddedRequest(version, server, requestString);
    }

    /// <summary>
    /// The count given is the number of content entries returned, not the number of IDs requested.
    /// </summary>
    public ContentItemList GetItemsByIds(RequestQuarByIds param)
    {
        var user = _currentUserService.GetCurrentUser();
        var items = GetItems(user, param.ItemIds);

        _logger.LogDebug("{ItemsCount} item(s) found.", items.Count);
        return new ContentItemList(items.Count, items);
    }

    /// <summary>
    /// Same lookup as GetAttachment; the processor returns the raw mail bytes of the found row.
    /// </summary>
    public byte[] GetMailData(string itemId)
    {
        var user = _currentUserService.GetCurrentUser();
        var item = GetItem(user, itemId);
        _logger.LogDebug(item != null ? "Item found." : "Item not found.");
        return CreateActionProcessor(user.Username).GetMailData(item);
    }

    /// <summary>
    /// Deletes the requested rows through the processor, removes the successful ones from both
    /// local stores, records them in the change log and forwards the processor status.
    /// </summary>
    public IActionResult DeleteItems(RequestQuarByIds param,
        DirectionOption direction = DirectionOption.All)
    {
        var user = _currentUserService.GetCurrentUser();
        var items = GetQuarantineItems(user, param.ItemIds);
        // Only an empty lookup reaches the else branch; when just some IDs are found, the found
        // rows are processed.
        if (items.Count > 0)
        {
            _logger.LogDebug("{ItemsCount} item(s) found.", items.Count);
            // The processor call always receives All. The caller's direction
            // only reaches the change log below.
            var result = CreateActionProcessor(user.Username).DeleteItems(
                items, ProcessingBehaviour.ProcessAsync, DirectionOption.All);
            // Local rows are removed only for IDs the processor reports as successful, so failed
            // rows stay in the stores.
            DeleteItems(user, result.SuccessIds);
            var successItems = result.SuccessIds.Select(i => i.QItem);
            _changeLogService.AddDeleteQuarantineItems(successItems, QuarantineType, direction);
            // The processor's own status code and description are forwarded, even when some items
            // failed.
            _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{ProcessSuccessCount} item(s) deleted. {ProcessFailedCount} item(s) failed.",
                result.SuccessIds.Count, result.FailedIds.Count);
            return result;
        }
        else
        {
            // Answers 400 under the ADMIN domain, and every requested ID is returned as failed.
            _responseStatusHelper.SendErrorCode((int)HttpStatusCode.BadRequest, StatusDomain,
                "Could not find ALL requested IDs. Nothing done.");
            return ActionResult.Failed(param.ItemIds);
        }
    }

    /// <summary>
    /// Resolves the filter to row IDs, then goes through DeleteItems, which loads the rows again by
    /// ID; the filter's direction is handed on and ends up only in the change log.
    /// </summary>
    public IActionResult DeleteItemsByFilter(RequestQuarByFilter param)
    {
        var user = _currentUserService.GetCurrentUser();
        var itemsAndCount = GetFilteredQuarantineItems(user, ClientFilter.Create(param));
        var itemIds = new RequestQuarByIds
        {
            Ids = itemsAndCount.Entities.Select(x => x.ID.ToString())
        };
        return DeleteItems(itemIds, param.FilterOptions.Direction);
    }

    /// <summary>
    /// Passes the optional location and host keys straight to the store, which returns the item IDs
    /// visible to the user.
    /// </summary>
    public ItemIdentifierList ListItemIds(string? locationId = null, string? hostId = null)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            var itemsAndCount = _quarantineDatabase.GetAllItemIds(userIdentifier, locationId, hostId);

            _logger.LogDebug("{ItemsCount} item(s) found.", itemsAndCount.Count);
            var result = new ItemIdentifierList(itemsAndCount);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ListItemIds", [typeof(string), typeof(string)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// The four list methods from here share one pattern: build the user identifier, let the store
    /// fill an empty list in place, then wrap it in the response type.
    /// </summary>
    public JobTypeList ListJobTypes()
    {
        var user = _currentUserService.GetCurrentUser();
        var list = new List<JobType>();
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.FillJobTypes(userIdentifier, list);

        var result = new JobTypeList(list);
        return result;
    }

    public JobNameList ListJobNames()
    {
        var user = _currentUserService.GetCurrentUser();
        var list = new List<string>();
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.FillJobNames(userIdentifier, list);

        var result = new JobNameList(list);
        return result;
    }

    public LabelList ListLabels()
    {
        var user = _currentUserService.GetCurrentUser();
        var list = new List<string>();
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.FillLabels(userIdentifier, list);

        var result = new LabelList(list);
        return result;
    }

    public ServerIdentifierList ListServers()
    {
        var user = _currentUserService.GetCurrentUser();
        var list = new List<string>();
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.FillServers(userIdentifier, list);

        var result = new ServerIdentifierList(list);
        return result;
    }

    public void PurgeQuarantine(string locationKey)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            // Only null is rejected here; an empty or whitespace key goes on to the location
            // check.
            if (locationKey == null)
            {
                throw new ExceptionBadRequest("Location key missing");
            }

            var user = _currentUserService.GetCurrentUser();
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            // The key must be one of the locations the user identifier allows, else 403 is raised
            // before any server is contacted.
            if (!userIdentifier.AllowedLocations.Contains(locationKey))
            {
                throw new ExceptionForbidden("Not allowed to access location with key " + locationKey);
            }

            // Each tool server is addressed by its IP address, or by its name when the IP is null
            // or whitespace; for example a server with an empty IPAddress and Name srv1 is
            // contacted as srv1.
            var servers =
                _toolServer4StatisticsService.GetAll(null).Entities.Select(t =>
                    string.IsNullOrWhiteSpace(t.IPAddress) ? t.Name : t.IPAddress);

            var failedServers = new List<string>();

            // Every server is tried even after a failure; only exceptions thrown by PurgeLocation
            // are collected, while one thrown by CreateRemotingClient leaves the loop and the
            // method.
            foreach (string server in servers)
            {
                var client = _remotingClientFactory.CreateRemotingClient(server);
                try
                {
                    client.PurgeLocation(locationKey);
                }
                catch (Exception)
                {
                    failedServers.Add(server);
                }
            }

            // Any failed server turns the whole call into 409 Conflict naming all failed servers
            // joined by "; ", for example a; b when two fail; purges already done on other servers
            // stay done.
            if (failedServers.Count != 0)
            {
                throw new ExceptionStatusCode(HttpStatusCode.Conflict,
                    $"Could not request purge on following server(s): {string.Join("; ", failedServers)}");
            }
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("PurgeQuarantine", [typeof(string)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Releases the found rows through the remoting processor with the caller's direction and
    /// encrypt flag, then removes the successful ones from the local stores.
    /// </summary>
    public IActionResult ReleaseItems(RequestQuarByIds param,
        DirectionOption direction = DirectionOption.All, bool encrypt = false)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            _logger.LogDebug("{ItemsRequestedCount} item(s) requested.", param.ItemIds.Length);
            var items = GetQuarantineItems(user, param.ItemIds);

            // Unlike DeleteItems, an empty lookup here only logs and returns every requested ID as
            // failed, without sending a status code.
            if (items != null && items.Count > 0)
            {
                _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);
                // The cast throws InvalidCastException if the factory returns a processor that
                // does not implement IActionProcessorRemoting.
                var result = ((IActionProcessorRemoting)CreateActionProcessor(user.Username)).ReleaseItems(
                    items, -1, true, encrypt, QuarantineType, ProcessingBehaviour.ProcessAsync, direction);
                // Released rows are deleted from both local stores rather than given a
                // last-request date.
                DeleteItems(user, result.SuccessIds);
                _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

                _logger.LogDebug("{ProcessSuccessCount} item(s) released. {ProcessFailedCount} item(s) failed.", result.SuccessIds.Count, result.FailedIds.Count);
                return result;
            }

            _logger.LogDebug("Requested items were not found!");
            return ActionResult.Failed(param.ItemIds);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            // Default parameters still count in the signature, so all three parameter types are
            // needed for GetMethod to match.
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ReleaseItems",
                [typeof(RequestQuarByIds), typeof(DirectionOption), typeof(bool)]), (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Resolves the filter to IDs and calls ReleaseItems with the filter's direction, leaving
    /// encrypt at false; both methods log their own timing, so the inner time is part of the outer
    /// one.
    /// </summary>
    public IActionResult ReleaseItemsByFilter(RequestQuarByFilter param)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var itemsAndCount = GetFilteredQuarantineItems(user, ClientFilter.Create(param));
            var itemIds = new RequestQuarByIds
            {
                Ids = itemsAndCount.Entities.Select(x => x.ID.ToString())
            };
            return ReleaseItems(itemIds, param.FilterOptions.Direction);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ReleaseItemsByFilter", [typeof(RequestQuarByFilter)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Sends copies of the found rows to the current user's email and stamps the successful rows
    /// with a last-request date.
    /// </summary>
    public IActionResult ResendItemsToMe(RequestQuarByIds param)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var items = GetQuarantineItems(user, param.ItemIds);
            // An empty lookup returns all requested IDs as failed without any status code.
            if (items == null || !items.Any())
            {
                return ActionResult.Failed(param.ItemIds);
            }

            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items != null ? items.Count : 0);
            var proc = CreateActionProcessor(user.Username);
            var result = new ActionResult(null, null);
            // Rows go to the processor in slices sized by QuarantineProcessChunkSize, one remoting
            // call per slice, and each slice's outcome is merged into the single result started
            // empty above.
            foreach (var itemChunk in items.Chunk(_webClientConfiguration.QuarantineProcessChunkSize))
            {
                // The processor is built for the username while the copies go to the user's email
                // address.
                var chunkResult = ((IActionProcessorRemoting)proc).ResendItemsToMe(
                    itemChunk, user.Email,
                    QuarantineType, ProcessingBehaviour.ProcessAsync, -1, false);

                result.Add(chunkResult);
            }

            // Successful rows get the current time as request date with the user's email as
            // recipient; this step does nothing when the data collector is off.
            UpdateItems(user, result.SuccessIds, [user.Email], SellenorDateTime.Now, false);
            _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{ProcessSuccessCount} item(s) resent to me. {ProcessFailedCount} item(s) failed.",
                result.SuccessIds.Count, result.FailedIds.Count);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ResendItemsToMe", [typeof(RequestQuarByIds)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Filter-based entry that funnels into ResendItemsToMe, which loads the rows again by ID; the
    /// filter's direction is not passed on.
    /// </summary>
    public IActionResult ResendItemsToMeByFilter(RequestQuarByFilter param)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var itemsAndCount = GetFilteredQuarantineItems(user, ClientFilter.Create(param));
            var itemIds = new RequestQuarByIds
            {
                Ids = itemsAndCount.Entities.Select(x => x.ID.ToString())
            };
            return ResendItemsToMe(itemIds);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ResendItemsToMeByFilter", [typeof(RequestQuarByFilter)]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Loads rows by ID and hands them, with the caller's release options and direction, to
    /// ReleaseInternal.
    /// </summary>
    public IActionResult ReleaseItemsAdvanced(RequestQuarByIdsAdvanced param,
        DirectionOption direction = DirectionOption.All)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var items = GetQuarantineItems(user, param.ItemIds);
            var result = ReleaseInternal(user, items, param.ReleaseOptions, direction);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ReleaseItemsAdvanced", [typeof(RequestQuarByIdsAdvanced), typeof(DirectionOption)]), (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Passes the filtered rows straight to ReleaseInternal without a second lookup by ID, using
    /// the filter's direction.
    /// </summary>
    public IActionResult ReleaseItemsAdvancedByFilter(RequestQuarByFilterAdvanced param)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var itemsAndCount = GetFilteredQuarantineItems(user, ClientFilter.Create(param));
            var result = ReleaseInternal(user, itemsAndCount.Entities, param.ReleaseOptions,
                param.FilterOptions.Direction);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ReleaseItemsAdvancedByFilter", [typeof(RequestQuarByFilterAdvanced)]), (long)timeTaken.TotalMilliseconds);
        }
    }

    public IActionResult SetLabel(RequestQuarByIdsLabel param)
    {
        // A null, empty or whitespace label is rejected with 400 before any lookup.
        if (string.IsNullOrWhiteSpace(param.Label))
        {
            throw new ExceptionBadRequest("New label must be given (may be empty)");
        }

        var user = _currentUserService.GetCurrentUser();
        _logger.LogDebug("{RequestedItemsCount} item(s) requested.", param.ItemIds.Length);
        var items = GetQuarantineItems(user, param.ItemIds);

        if (items != null && items.Count > 0)
        {
            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);
            // The processor applies the label first; only its success IDs are then relabelled in
            // both local stores.
            var result = CreateActionProcessor(user.Username).SetLabel(items, param.Label, QuarantineType);
            SetLabel(user, result.SuccessIds, param.Label);
            _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{ProcessSuccessCount} item(s) labeled. {ProcessFailedCount} item(s) failed.",
                result.SuccessIds.Count, result.FailedIds.Count);
            return result;
        }

        _logger.LogDebug("Requested items were not found!");
        return ActionResult.Failed(param.ItemIds);
    }

    /// <summary>
    /// isMtAdmin is true in single-tenant mode whatever the token, and in multi-tenant mode only
    /// for a Master token. Example: MultiTenant true with a non-Master token gives false.
    /// </summary>
    public IActionProcessor CreateActionProcessor(string username)
    {
        var isMtAdmin = !_webClientConfiguration.MultiTenant ||
                        _currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Master;

        var actionProcessor = _processorsFactory.CreateActionProcessor(username, isMtAdmin);
        return actionProcessor;
    }

    /// <summary>
    /// Looks up one row by server, location and item key across all directions, scoped to the
    /// current user; unlike GetItem, it raises no exception of its own and returns whatever the
    /// store returns.
    /// </summary>
    public QuarantineItem GetQuarantineItem(string server, string locationKey, string itemKey)
    {
        var user = _currentUserService.GetCurrentUser();
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        return _quarantineDatabase.GetItem(userIdentifier, server, locationKey, itemKey, DirectionOption.All);
    }

    /// <summary>
    /// Every ID-based action loads its rows here, always with DirectionOption.All, so a caller's
    /// direction never narrows which rows are found.
    /// </summary>
    public ICollection<QuarantineItem> GetQuarantineItems(User user, string[] ids)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            var items = _quarantineDatabase.GetItems(userIdentifier, ids, DirectionOption.All);

            return items;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("GetQuarantineItems", [typeof(User), typeof(string[])]),
                (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Resends one item to the current user's email, synchronously when UserRequestSync is set;
    /// injectTo is passed through to the processor.
    /// </summary>
    public void ResendToLoggedInUser(QuarantineItem item, long injectTo)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var proc = CreateActionProcessor(user.Email);
            var itemsToBeResent = new List<QuarantineItem>() { item };
            var processingBehaviour = _webClientConfiguration.RemotingConfiguration.UserRequestSync
                ? ProcessingBehaviour.ProcessSync
                : ProcessingBehaviour.ProcessAsync;
            var result = ((IActionProcessorRemoting)proc).ResendItemsToMe(itemsToBeResent, user.Email,
                QuarantineType, processingBehaviour, injectTo, false);
            // An unsuccessful result throws ExceptionServerError, so nothing is written to the
            // store when the resend fails.
            if (!result.Successful)
            {
                throw new ExceptionServerError("Item was NOT resent");
            }

            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            // The date is written straight to the store, not through UpdateItems, so it is stored
            // even when the data collector is off.
            _quarantineDatabase.SetLastRequestDate(userIdentifier, result.SuccessIds.Ids, new[] { user.Email }, SellenorDateTime.Now, false);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ResendToLoggedInUser", [typeof(QuarantineItem), typeof(long)]), (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Releases one item to the given injection target, always asynchronously and for all
    /// directions; on success the row is stamped with the current time and no recipients instead of
    /// being deleted.
    /// </summary>
    public void Release(QuarantineItem item, long injectTo)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var proc = CreateActionProcessor(user.Username);
            var itemsToBeReleased = new List<QuarantineItem>() { item };
            var result = ((IActionProcessorRemoting)proc).ReleaseItems(itemsToBeReleased,
                injectTo, false, false, QuarantineType, ProcessingBehaviour.ProcessAsync,
                DirectionOption.All);
            if (!result.Successful)
            {
                throw new ExceptionServerError("Item was NOT released");
            }

            UpdateItems(user, result.SuccessIds, null, SellenorDateTime.Now, false);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("Release", [typeof(QuarantineItem), typeof(long)]), (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Deletes one item, synchronously when UserRequestSync is set; a failure throws before any
    /// local change, and a success removes the row from both stores and writes it to the change
    /// log.
    /// </summary>
    public void Delete(QuarantineItem item)
    {
        var user = _currentUserService.GetCurrentUser();
        var proc = CreateActionProcessor(user.Username);
        var itemsToBeReleased = new List<QuarantineItem>() { item };
        var processingBehaviour = _webClientConfiguration.RemotingConfiguration.UserRequestSync
            ? ProcessingBehaviour.ProcessSync
            : ProcessingBehaviour.ProcessAsync;
        var result = proc.DeleteItems(itemsToBeReleased, processingBehaviour, DirectionOption.All);
        if (!result.Successful)
        {
            throw new ExceptionServerError("Item was NOT deleted");
        }

        DeleteItems(user, result.SuccessIds);

        var successItems = result.SuccessIds.Select(i => i.QItem);
        // The change log records this single delete under Inbox, whatever direction the
        // processor was given.
        _changeLogService.AddDeleteQuarantineItems(successItems, QuarantineType, DirectionOption.Inbox);
    }

    /// <summary>
    /// On success the row is removed from both stores; a failure throws before any local change.
    /// </summary>
    public void ReleaseItem(QuarantineItem item, bool extendSubject)
    {
        var user = _currentUserService.GetCurrentUser();
        var proc = CreateActionProcessor(user.Username);
        var itemsToBeReleased = new List<QuarantineItem>() { item };
        var processingBehaviour = _webClientConfiguration.RemotingConfiguration.UserRequestSync
            ? ProcessingBehaviour.ProcessSync
            : ProcessingBehaviour.ProcessAsync;
        // This always targets Inbox, and extendSubject is passed in the position the bulk
        // release uses for encrypt.
        var result = ((IActionProcessorRemoting)proc).ReleaseItems(itemsToBeReleased, -1, true, extendSubject, QuarantineType, processingBehaviour,
            DirectionOption.Inbox);
        if (!result.Successful)
        {
            throw new ExceptionServerError("Item was NOT released");
        }

        DeleteItems(user, result.SuccessIds);
    }

    public void ReleaseItemToMailbox(QuarantineItem item, bool forceInbox)
    {
        // Only ItemType 1 may go to a mailbox, per the error below; other types fail with 400
        // before a processor is built.
        if (item.ItemType != 1)
        {
            throw new ExceptionBadRequest("Only email items can be released to mailbox");
        }

        var user = _currentUserService.GetCurrentUser();
        var proc = CreateActionProcessor(user.Username);
        var itemsToBeReleased = new List<QuarantineItem>() { item };
        // The third argument is fixed to true here and in the bulk mailbox release.
        var result = proc.ReleaseToMailbox(itemsToBeReleased, forceInbox, true, QuarantineType);
        if (!result.Successful)
        {
            throw new ExceptionServerError("Item was NOT released");
        }

        DeleteItems(user, result.SuccessIds);
    }

    /// <summary>
    /// Loads rows by ID and releases them to the mailbox through the shared internal helper.
    /// </summary>
    public IActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false)
    {
        var user = _currentUserService.GetCurrentUser();
        var items = GetQuarantineItems(user, param.ItemIds);

        return ReleaseItemsToMailboxInternal(user, items, forceInbox);
    }

    /// <summary>
    /// Filter-based twin that hands the filtered rows to the helper without a second lookup by ID.
    /// </summary>
    public IActionResult ReleaseItemsToMailboxByFilter(RequestQuarByFilter param, bool forceInbox = false)
    {
        var user = _currentUserService.GetCurrentUser();
        var itemsAndCount = GetFilteredQuarantineItems(user, ClientFilter.Create(param));

        return ReleaseItemsToMailboxInternal(user, itemsAndCount.Entities, forceInbox);
    }

    /// <summary>
    /// Returns the filtered rows with their total count; private methods need the NonPublic and
    /// Instance binding flags in the timing lookup, else GetMethod returns null.
    /// </summary>
    private SellenorDbListTotal<QuarantineItem> GetFilteredQuarantineItems(User user, ClientFilter param)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            var itemsAndCount = _quarantineDatabase.GetFilteredItems(userIdentifier, param);
            return itemsAndCount;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("GetFilteredQuarantineItems", BindingFlags.NonPublic | BindingFlags.Instance, null, [typeof(User), typeof(ClientFilter)], null), (long)timeTaken.TotalMilliseconds);
        }
    }

    private ActionResult ReleaseInternal(User user, ICollection<QuarantineItem> items, ReleaseOptions options,
        DirectionOption direction = DirectionOption.All)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            // Null or empty input returns a failed result; for null input the ID list passed on is
            // null as well.
            if (items == null || items.Count == 0)
            {
                return ActionResult.Failed(items?.Select(i => i.ID.ToString()));
            }

            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items != null ? items.Count : 0);
            var proc = CreateActionProcessor(user.Username);
            // DeliverOriginal sends an empty recipient list, otherwise the option's recipients are
            // used; for example DeliverOriginal false with two recipients passes those two.
            var recipients = options.DeliverOriginal ? Array.Empty<string>() : options.Recipients;
            // All release options go to the processor, DeleteItems included, before any permission
            // check.
            var result = ((IActionProcessorRemoting)proc).ResendItemsTo(
                items, recipients, options.InjectionTarget, options.DeleteItems,
                options.ExtendSubject, QuarantineType, direction);
            // The permission check uses a fresh current-user read rather than the user parameter.
            var objuser = _currentUserService.GetCurrentUser();
            // Rows are dropped locally only when deletion was requested and the user holds the
            // delete permission; otherwise the success IDs are stamped with the current time and
            // the recipients used. Example: DeleteItems true without the permission stamps the
            // rows.
            if (options.DeleteItems && IsDeleteAllowed(objuser))
            {
                DeleteItems(user, result.SuccessIds);
            }
            else
            {
                UpdateItems(user, result.SuccessIds, recipients, SellenorDateTime.Now, false);
            }

            _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{ProcessSuccessCount} item(s) released. {ProcessFailedCount} item(s) failed.",
                result.SuccessIds.Count, result.FailedIds.Count);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ReleaseInternal", BindingFlags.NonPublic | BindingFlags.Instance, null, [typeof(User), typeof(ICollection<QuarantineItem>), typeof(ReleaseOptions), typeof(DirectionOption)], null), (long)timeTaken.TotalMilliseconds);
        }
    }

    private ActionResult ReleaseItemsToMailboxInternal(User user, ICollection<QuarantineItem> items,
        bool forceInbox = false)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            // Empty or null input fails with a null ID list.
            if (items == null || items.Count == 0)
            {
                return ActionResult.Failed(null);
            }

            // One row whose ItemType isn't 1 fails the whole batch with all its IDs, and nothing
            // is sent.
            if (items.Any(i => i.ItemType != 1))
            {
                return ActionResult.Failed(items?.Select(i => i.ID.ToString()));
            }

            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);
            var proc = CreateActionProcessor(user.Username);
            // Successful IDs are then deleted locally and the processor status is forwarded.
            var result = proc.ReleaseToMailbox(items, forceInbox, true, QuarantineType);

            DeleteItems(user, result.SuccessIds);
            _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{ProcessSuccessCount} item(s) released to mailbox. {ProcessFailedCount} item(s) failed.",
                result.SuccessIds.Count, result.FailedIds.Count);
            return result;
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("ReleaseItemsToMailboxInternal", BindingFlags.NonPublic | BindingFlags.Instance, null, [typeof(User), typeof(ICollection<QuarantineItem>), typeof(bool)], null), (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Returns a non-null row or throws ExceptionNotFound naming the ID, so callers never get null
    /// from it.
    /// </summary>
    private QuarantineItem? GetItem(User user, string rowId)
    {
        var userIdentifiert = _userIdentifierFactory.CreateUserIdentifier(user);
        return _quarantineDatabase.GetItem(userIdentifiert, rowId, DirectionOption.All) ?? throw new ExceptionNotFound("Could not find item for ID " + rowId);
    }

    /// <summary>
    /// In multi-tenant mode every row skips the permission check; in single-tenant mode it is
    /// skipped unless CheckQuarantineAccessViaRemoting is set. Unlike ListItemsFiltered, tenant
    /// status plays no part.
    /// </summary>
    private ICollection<Content> GetItems(User user, string[] ids)
    {
        var items = GetQuarantineItems(user, ids);
        var skipPermissionCheck = _webClientConfiguration.MultiTenant ||
                                  !_webClientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting;
        var content = items.ToContentList(
            skipPermissionCheck, _currentUserService, _securityContextManager, _webClientConfiguration,
            _accessChecker);
        return content;
    }

    /// <summary>
    /// Does nothing when the data collector is off; otherwise removes the IDs from the main store
    /// and then from the second store.
    /// </summary>
    private void DeleteItems(User user, ItemIdentifier.List items)
    {
        if (!_webClientConfiguration.UseDataCollector)
        {
            return;
        }

        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.DeleteItemsForAll(userIdentifier, items);
        _userQuarantineDatabase.DeleteItemsForAll(userIdentifier, items);
    }

    /// <summary>
    /// Stamps the given IDs with a last-request date and recipients in the main store only, and
    /// does nothing when the data collector is off; ignoreUserIdentifier is passed on as given, and
    /// every caller here passes false.
    /// </summary>
    private void UpdateItems(User user, ItemIdentifier.List items, IEnumerable<string> recipients, SellenorDateTime now, bool ignoreUserIdentifier)
    {
        long numTicks = Stopwatch.GetTimestamp();
        try
        {
            if (!_webClientConfiguration.UseDataCollector)
            {
                return;
            }

            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.SetLastRequestDate(userIdentifier, items.Ids, recipients, now, ignoreUserIdentifier);
        }
        finally
        {
            long elapsed = Stopwatch.GetTimestamp() - numTicks;
            TimeSpan timeTaken = new((long)(MethodTimerHelper.TimestampToTicks * elapsed));
            MethodTimeLogger.Log(typeof(AdminQuarantineService).GetMethod("UpdateItems", BindingFlags.NonPublic | BindingFlags.Instance, null,
                [typeof(User), typeof(ItemIdentifier.List), typeof(IEnumerable<string>), typeof(SellenorDateTime), typeof(bool)], null), (long)timeTaken.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Applies the label to both stores, but only when the data collector is on.
    /// </summary>
    private void SetLabel(User user, ItemIdentifier.List items, string label)
    {
        if (!_webClientConfiguration.UseDataCollector)
        {
            return;
        }

        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.ChangeLabel(userIdentifier, items, label);
        _userQuarantineDatabase.ChangeLabel(userIdentifier, items, label);
    }
}
