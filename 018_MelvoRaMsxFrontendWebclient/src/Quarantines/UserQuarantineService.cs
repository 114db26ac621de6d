/*
 * Serves the current user's own quarantine. Each call gets the current user and turns them into a
 * UserIdentifier through the factory, and that identifier scopes every query against the
 * quarantine database. Reads such as lists, details, attachments and filtered pages come from the
 * database and are converted to client content. Actions such as delete, resend, release and
 * release to mailbox go to an action processor created per call. The processor's SuccessIds then
 * decide which database rows are deleted or stamped with a request date. Most methods time
 * themselves in a try/finally and send the elapsed milliseconds to the method time logger.
 */
using System;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using Microsoft.Extensions.Options;
using MethodTimer;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using System.Reflection;
using System.Diagnostics;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;


using static QuarantineItemExtensions;

/// <summary>
/// Provides functionality to query the user-quarantine and invoke actions on quarantine-items.
/// </summary>
public class UserQuarantineService : IUserQuarantineService
{
    private static readonly char[] RecipientsSeparators = [';', ','];
    /// <summary>
    /// Passed to the resend and release processor calls and to the delete change log entries, so
    /// they record the work under this quarantine type.
    /// </summary>
    private static readonly QuarantineType QuarantineType = QuarantineType.UserQuanrantine;
    /// <summary>
    /// Domain under which delete, resend and release statuses are sent through the response status
    /// helper.
    /// </summary>
    private const string StatusDomain = "USER";

    private readonly ILogger<UserQuarantineService> _logger;
    private readonly ICurrentUserService _currentUserService;
    private readonly IActionProcessorsFactory _processorsFactory;
    /// <summary>
    /// Per-user index used for every read and updated after actions. Each call into it first turns
    /// the User into a UserIdentifier through _userIdentifierFactory.
    /// </summary>
    private readonly IQuarantineDatabase<TC.QuarantineItem> _quarantineDatabase;
    private readonly IChangeLogService _changeLogService;
    /// <summary>
    /// Its UseDataCollector, MultiTenant, role and remoting settings pick the branches taken in
    /// many methods below.
    /// </summary>
    private readonly WebClientConfiguration _webClientConfiguration;
    /// <summary>
    /// Second database of the same interface. Only DeleteItems uses it, to remove successful outbox
    /// deletions for all users when the data collector is enabled.
    /// </summary>
    private readonly IQuarantineDatabase<TC.QuarantineItem> _adminQuarantineDatabase;
    private readonly IControllerServicesAccessChecker _accessChecker;
    private readonly IAccessService _accessService;
    private readonly IUserIdentifierFactory _userIdentifierFactory;
    private readonly IResponseStatusHelper _responseStatusHelper;
    private readonly ISecurityContextManager _securityContextManager;

    /// <summary>
    /// Initializes a new instance of <see cref="UserQuarantineService"/>.
    /// </summary>
    public UserQuarantineService(ILogger<UserQuarantineService> logger,
                                 ICurrentUserService currentUserService,
                                 IActionProcessorsFactory processorsFactory,
                                 IQuarantineDatabase<TC.QuarantineItem> quarantineDatabase,
                                 IChangeLogService changeLogService,
                                 IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
                                 IQuarantineDatabase<TC.QuarantineItem> adminQuarantienDatabase,
                                 IControllerServicesAccessChecker accessChecker,
                                 IAccessService accessService,
                                 IUserIdentifierFactory userIdentifierFactory,
                                 IResponseStatusHelper responseStatusHelper,
                                 ISecurityContextManager securityContextManager)
    {
        _logger = logger;
        _currentUserService = currentUserService;
        _processorsFactory = processorsFactory;
        _quarantineDatabase = quarantineDatabase;
        _changeLogService = changeLogService;
        // Only the value current at construction is stored, so option reloads after that are not
        // seen by this instance.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _adminQuarantineDatabase = adminQuarantienDatabase;
        _accessChecker = accessChecker;
        _accessService = accessService;
        _userIdentifierFactory = userIdentifierFactory;
        _responseStatusHelper = responseStatusHelper;
        _securityContextManager = securityContextManager;
    }

    /// <inheritdoc/>
    public byte[] GetAttachment(string itemId, string attachmentId)
    {
        // Not timed, unlike most methods here. GetItem throws ExceptionNotFound rather than
        // returning null, so the processor below is only reached with an existing item.
        var user = _currentUserService.GetCurrentUser();
        var item = GetItem(user, itemId);
        _logger.LogDebug(item != null ? "Item found." : "Item not found.");

        // Attachment bytes come from a processor created for the user's Username, given the found
        // item and the attachment ID.
        return CreateActionProcessor(user.Username).GetAttachment(item, attachmentId);
    }


    /// <inheritdoc/>
    public Serializing.AttachmentList GetAttachmentList(string itemId)
    {
        // Timestamp taken before the work. The finally block runs on return and on exceptions
        // alike, so failed calls are timed too.
        long start = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var item = GetItem(user, itemId);
            _logger.LogDebug(item != null ? "Item found." : "Item not found.");

            return CreateActionProcessor(user.Username).GetAttachmentList(item);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;
            // Scales the timestamp difference to TimeSpan ticks with the helper's factor. The
            // logged value is TotalMilliseconds cast to long, which truncates: 12.9 ms is logged
            // as 12.
            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            // Type.GetMethod with a parameter-type array searches public methods only, so the
            // array must match this method's signature exactly. After a signature change, the
            // lookup returns null instead of this method.
            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetAttachmentList), new[] { typeof(string) }), (long)duration.TotalMilliseconds);
        }

    }


    /// <inheritdoc/>
    public Serializing.ItemDetails GetDetails(string itemId)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            var user = _currentUserService.GetCurrentUser();
            var item = GetItem(user, itemId);
            _logger.LogDebug(item != null ? "Item found." : "Item not found.");

            // Details are built by a processor created for the user's Username, for an item that
            // GetItem searched in all directions.
            return CreateActionProcessor(user.Username).GetDetails(item);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetDetails), new[] { typeof(string) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public Serializing.ContentItemList ListItemsFiltered(Serializing.RequestQuarByFilter param)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            User user = _currentUserService.GetCurrentUser();
            // ClientFilter.Create turns the request parameters into the filter for
            // GetFilteredItems, which also converts the rows to client content.
            Serializing.ContentItemList items = GetFilteredItems(user, ClientFilter.Create(param));
            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.ItemCount);

            return items;
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;
            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ListItemsFiltered), new[] { typeof(Serializing.RequestQuarByFilter) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public Serializing.QuarantineIdentifierList ListLocations(User? activeIdentifier = null)
    {
        // An explicit user lets a caller list locations for someone other than the current user;
        // null falls back to the current user.
        User user = activeIdentifier ?? _currentUserService.GetCurrentUser();

        var quarantines = new List<Serializing.QuarantineIdentifier>();
        // The database fills the list in place, so it is created empty and wrapped only after
        // filling.
        FillQuarantineIds(user, quarantines);

        return new Serializing.QuarantineIdentifierList(quarantines);
    }


    /// <inheritdoc/>
    public void ForwardSendRecentlyAddedRequest(long version, string server, string requestString)
    {
        User user = _currentUserService.GetCurrentUser();
        // Here the processor is created for the user's Email rather than Username. Version, server
        // and request string are forwarded unchanged.
        CreateActionProcessor(user.Email).ForwardSendRecentlyAddedRequest(version, server, requestString);
    }

    /// <inheritdoc/>
    public Serializing.IActionResult DeleteItems(Serializing.RequestQuarByIds param, 
                                                 ProcessingBehaviour processingBehaviour, 
                                                 Serializing.DirectionOption direction = Serializing.DirectionOption.Inbox)
    {
        User user = _currentUserService.GetCurrentUser();
        // The collection holds only the items the database finds for this user in the given
        // direction.
        ICollection<TC.QuarantineItem> items = GetQuarantineItems(user, param.ItemIds, direction);

        // Only a null or empty lookup stops here, with status 400 and every requested ID failed.
        // When some IDs are found, processing continues with those alone.
        if (items is null || items.Count == 0)
        {
            _responseStatusHelper.SendErrorCode(400, StatusDomain, "Could not find ALL requested IDs. Nothing done.");
            return Serializing.ActionResult.Failed(param.ItemIds);
        }
        _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);
        // Wraps the found items as item identifiers for the overload below, which also receives
        // the direction.
        var itemsList = new Serializing.ItemIdentifier.List(items);
        // The status sent below is the result's: 207 when some found items were not deleted, 400
        // when none was, including when outbox deletion is denied.
        int deleted = DeleteItems(user, itemsList, processingBehaviour, out var result, direction);
        // The count in the status text is the number of rows the index database deleted, not the
        // processor's success count.
        var statusText = $"{deleted} items deleted from user quarantine index database.";
        _responseStatusHelper.SendErrorCode(result.StatusCode, StatusDomain, statusText);
        _logger.LogDebug("{DeletedItemsCount} item(s) deleted from user quarantine index database.", deleted);

        return result;
    }

    /// <inheritdoc/>
    public int DeleteItems(User user, 
                           Serializing.ItemIdentifier.List items, 
                           ProcessingBehaviour processingBehaviour, 
                           out Serializing.ActionResult result,
                           Serializing.DirectionOption direction = Serializing.DirectionOption.Inbox)
    {

        // When deletion is denied, 0 is returned and every item failed, without deleting or
        // logging any change.
        bool deleteOutboxNotAllowed = DeleteOutboxNotAllowed(user);
        // The permission check does not look at the direction, so it applies to Inbox deletes as
        // well.
        if (deleteOutboxNotAllowed)
        {
            result = new Serializing.ActionResult(null, items);
            return 0;
        }
        
        // The processor performs the deletion. Only its SuccessIds are carried on to the index,
        // the change log and the admin database.
        result = CreateActionProcessor(user.Username).DeleteItems(items.Items, 
                                                                  processingBehaviour, 
                                                                  direction);
        var successIds = result.SuccessIds;
    
        var ui = _userIdentifierFactory.CreateUserIdentifier(user);
        // The row count returned here becomes this method's return value, rather than
        // SuccessIds.Count.
        var deleted = _quarantineDatabase.DeleteItems(ui, successIds);
        
        // Projects each success back to its quarantine item. Select is lazy, so the items are
        // enumerated when the change log consumes them.
        var deletedItems = successIds.Select(i => i.QItem);
        // Add a delete change log entry for each quarantine item
        _changeLogService.AddDeleteQuarantineItems(deletedItems, QuarantineType, direction);
        
        // Only outbox deletions with the data collector enabled are also removed from the admin
        // database, for all users. Inbox deletions leave it untouched.
        if(_webClientConfiguration.UseDataCollector &&  direction == Serializing.DirectionOption.Outbox)
        {
            _adminQuarantineDatabase.DeleteItemsForAll(ui, successIds);
        }
        return deleted;
    }


    /// <inheritdoc/>
    public Serializing.ContentItemList GetItemsByIds(Serializing.RequestQuarByIds param)
    {
        User user = _currentUserService.GetCurrentUser();
        var items = GetItems(user, param.ItemIds);
        // The list count is the number of converted items, whereas GetFilteredItems uses the
        // query's total.
        return new Serializing.ContentItemList(items.Count, items);
    }


    /// <inheritdoc/>
    public Serializing.ItemIdentifierList ListItemIds(string? locationId = null, string? hostId = null)
    {
        User user = _currentUserService.GetCurrentUser();
        // Null locationId and hostId are passed straight through to the database query.
        ICollection<Serializing.ItemIdentifier> items = GetAllItemIds(user, locationId, hostId);
        _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);
        return new Serializing.ItemIdentifierList(items);
    }

    /// <summary>
    /// Returns true only when the access service answers Allowed for the injection-target
    /// permission. Any other access value sends ResendItemsToMe down the plain resend path, and the
    /// reason output is discarded.
    /// </summary>
    private bool IsResendToMeWithInjectionTargetAllowed(User user)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            return ObjAccess.Root.Access.Allowed == _accessService.GetAccessByPermissionSchema(
                                                                    user,
                                                                    ObjAccess.Perm_UserQuarantine.ClassSchema,
                                                                    ObjAccess.Perm_UserQuarantine.MemberSchema.RequestWithInjectionTarget,
                                                                    out _);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            // The method is private, so the reflection lookup needs NonPublic and Instance binding
            // flags; the public-only overload used elsewhere would not find it.
            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(IsResendToMeWithInjectionTargetAllowed),
                                                                 BindingFlags.Instance | BindingFlags.NonPublic,
                                                                 null,
                                                                 new[] { typeof(User) },
                                                                 null), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public Serializing.ActionResult ResendItemsToMe(Serializing.RequestQuarByIdsWithInjectionTarget param)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            User user = _currentUserService.GetCurrentUser();
            // Every identifier in this UserIdentifier is matched against each item's recipients
            // below.
            UserIdentifier userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            var items = GetQuarantineItems(user, param.ItemIds, Serializing.DirectionOption.Inbox);
            if (!items.Any(i => Array.Exists(userIdentifier.Identifiers, id => i.Recipients.Split(RecipientsSeparators).Contains(id, StringComparer.OrdinalIgnoreCase))))
            {
                return Serializing.ActionResult.Failed(param.ItemIds);
            }

            _logger.LogDebug("{ItemsFoundCount} item(s) found.", items.Count);

            IActionProcessor processor = CreateActionProcessor(user.Username);

            // The injection-target path needs both the permission and a target in the request, and
            // the target is cast to int. Otherwise items are resent asynchronously with injectTo
            // -1 and no subject extension.
            var result = IsResendToMeWithInjectionTargetAllowed(user) && param.InjectionTarget.HasValue
                ? processor.ResendToMeWithInjectionTarget(
                    items,
                    recipient: user.Email,
                    QuarantineType,
                    (int)param.InjectionTarget.Value)
                : processor.ResendItemsToMe(
                    items,
                    recipient: user.Email,
                    QuarantineType,
                    ProcessingBehaviour.ProcessAsync,
                    -1,
                    false);

            // Records the request date for the resent items. UpdateItems does this only when the
            // data collector is enabled.
            UpdateItems(user, result.SuccessIds, SellenorDateTime.Now);

            // The processor's status code and description are sent as the response status.
            _responseStatusHelper.SendErrorCode((int)result.StatusCode, StatusDomain, result.StatusDescription);
            _logger.LogDebug("{ProcessedSuccessCount} items resent to me. " +
                       "{ProcessedFailedCount} items failed.", result.SuccessIds.Count, result.FailedIds.Count);

            return result;
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ResendItemsToMe), new[] { typeof(Serializing.RequestQuarByIdsWithInjectionTarget) }), (long)duration.TotalMilliseconds);
        }
    }

    /// <inheritdoc/>
    public IActionProcessor CreateActionProcessor(string username)
    {
        // Every processor in this service comes from here with false as the second argument.
        // Callers pass either the Username or the Email as the name.
        return _processorsFactory.CreateActionProcessor(username, false);
    }

    /// <inheritdoc/>
    public TC.QuarantineItem GetQuarantineItem(string server, string locationKey, string itemKey, Serializing.DirectionOption direction = Serializing.DirectionOption.Inbox)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            User user = _currentUserService.GetCurrentUser();
            var ui = _userIdentifierFactory.CreateUserIdentifier(user);
            // No not-found check is made here, unlike GetItem, so the database's result is
            // returned as it is.
            return _quarantineDatabase.GetItem(ui, server, locationKey, itemKey, direction);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetQuarantineItem), new[] { typeof(string), typeof(string), typeof(string), typeof(Serializing.DirectionOption) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public ICollection<TC.QuarantineItem> GetQuarantineItems(User user, string[] ids, Serializing.DirectionOption direction = Serializing.DirectionOption.Inbox)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            var ui = _userIdentifierFactory.CreateUserIdentifier(user);
            // Timed lookup used by the delete, resend and GetItems paths to fetch items scoped to
            // the user and direction.
            return _quarantineDatabase.GetItems(ui, ids, direction);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetQuarantineItems), new[] { typeof(User), typeof(string[]), typeof(Serializing.DirectionOption) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public TC.QuarantineItem GetItem(User user, string rowId)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            var ui = _userIdentifierFactory.CreateUserIdentifier(user);
            // Searches all directions. A missing item throws ExceptionNotFound naming the row ID,
            // so callers such as GetDetails never receive null.
            return _quarantineDatabase.GetItem(ui, rowId, Serializing.DirectionOption.All) ?? throw new ExceptionNotFound("Could not find item for ID " + rowId);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetItem), new[] { typeof(User), typeof(string) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public Serializing.ContentItemList GetFilteredItems(User user, ClientFilter filter)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            var result = _quarantineDatabase.GetFilteredItems(ui, filter);

            // In multi-tenant mode the flag is whether the user is a tenant. Otherwise it is true
            // when CheckQuarantineAccessViaRemoting is off, so single-tenant with the check on
            // gives false. QuarantineAccessViaRemoting instead is true for every user when
            // multi-tenant.
            bool noSecurityContext = _webClientConfiguration.MultiTenant
                ? user.IsTenant()
                : !_webClientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting;

            var items = result.Entities.ToContentList(noSecurityContext,  _currentUserService, _securityContextManager, _webClientConfiguration, _accessChecker);
            // The list count is the query's TotalCount, not the number of converted entities.
            return new Serializing.ContentItemList(result.TotalCount, items);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetFilteredItems), new[] { typeof(User), typeof(ClientFilter) }), (long)duration.TotalMilliseconds);
        }
    }

    /// <inheritdoc/>
    public void UpdateItems(User user, Serializing.ItemIdentifier.List items, SellenorDateTime now)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            // Without the data collector nothing is stored; the finally block still logs the time
            // of this early return.
            if (!_webClientConfiguration.UseDataCollector)
                return;

            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            // Every given item gets the same timestamp, with a one-element array holding the
            // user's Email.
            _quarantineDatabase.SetLastRequestDate(ui, items.Ids, [user.Email], now);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(UpdateItems), new[] { typeof(User), typeof(Serializing.ItemIdentifier.List), typeof(SellenorDateTime) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public void FillQuarantineIds(User user, List<Serializing.QuarantineIdentifier> quarantines)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.FillQuarantineIds(ui, quarantines);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(FillQuarantineIds), new[] { typeof(User), typeof(List<Serializing.QuarantineIdentifier>) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public void ResendToLoggedInUser(TC.QuarantineItem item, long injectTo, bool extendSubject = false)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            User user = _currentUserService.GetCurrentUser();
            // Created for the user's Email, as in ForwardSendRecentlyAddedRequest.
            IActionProcessor processor = CreateActionProcessor(user.Email);

            var items = new List<TC.QuarantineItem> { item };
            // ResendItemsToMe always resends asynchronously, but this path follows the
            // UserRequestSync setting.
            ProcessingBehaviour processingBehaviour = _webClientConfiguration.RemotingConfiguration.UserRequestSync
                ? ProcessingBehaviour.ProcessSync
                : ProcessingBehaviour.ProcessAsync;

            Serializing.ActionResult result = processor.ResendItemsToMe(items,
                                                                        recipient: user.Email,
                                                                        QuarantineType,
                                                                        processingBehaviour,
                                                                        injectTo,
                                                                        extendSubject);
            
            // Any unsuccessful result throws before the database is touched, so no request date is
            // written for a failed resend.
            if (!result.Successful)
            {
                throw new ExceptionServerError("Item was NOT resent");
            }

            if (!_webClientConfiguration.UseDataCollector)
                return;

            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            // Writes the request date directly rather than through UpdateItems, under the same
            // data collector guard.
            _quarantineDatabase.SetLastRequestDate(ui, result.SuccessIds.Ids, [user.Email], SellenorDateTime.Now);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ResendToLoggedInUser), new[] { typeof(TC.QuarantineItem), typeof(long), typeof(bool) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public Serializing.IActionResult ReleaseItems(Serializing.RequestQuarByIds param, bool extendSubject)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            User user = _currentUserService.GetCurrentUser();
            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            // Only outbox items are loaded for release.
            var items = _quarantineDatabase.GetItems(ui, param.ItemIds, Serializing.DirectionOption.Outbox);
            // Release proceeds when at least one loaded item has a sender matching one of the
            // user's identifiers. An empty list fails every requested ID.
            if (!ItemContainsSenderOfUserIdentifier(items, ui))
            {
                return Serializing.ActionResult.Failed(param.ItemIds);
            }

            // The item's own injection target is not used here; -1 is passed, the items are moved
            // and processing is always asynchronous.
            var result = CreateActionProcessor(user.Username).ReleaseItems(items,
                                                                    injectTo: -1, 
                                                                    move: true, 
                                                                    extendSubject, 
                                                                    QuarantineType,
                                                                    ProcessingBehaviour.ProcessAsync,
                                                                    Serializing.DirectionOption.Outbox);
            // Released items leave the user's index only when the data collector is enabled, and
            // only their SuccessIds are removed.
            if (_webClientConfiguration.UseDataCollector)
            {
                _quarantineDatabase.DeleteItems(ui, result.SuccessIds);
            }
            _responseStatusHelper.SendErrorCode((int)result.StatusCode, StatusDomain, result.StatusDescription);

            _logger.LogDebug("{Count} item(s) found.", items.Count);
            _logger.LogDebug("{Succeeded} items resent to me. {Failed} items failed.", result.SuccessIds.Count, result.FailedIds.Count);


            return result;
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ReleaseItems), new[] { typeof(Serializing.RequestQuarByIds), typeof(bool) }), (long)duration.TotalMilliseconds);
        }
    }


    /// <inheritdoc/>
    public void ReleaseItem(TC.QuarantineItem item, long injectTo, bool extendSubject)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            User user = _currentUserService.GetCurrentUser();
            IActionProcessor processor = CreateActionProcessor(user.Username);

            var items = new List<TC.QuarantineItem> { item };
            // The single-item release honours the caller's injectTo and the UserRequestSync
            // setting, unlike the batch ReleaseItems.
            ProcessingBehaviour processingBehaviour = _webClientConfiguration.RemotingConfiguration.UserRequestSync
                ? ProcessingBehaviour.ProcessSync
                : ProcessingBehaviour.ProcessAsync;

            Serializing.ActionResult result = processor.ReleaseItems(items,
                                                                       injectTo, 
                                                                       true, 
                                                                       extendSubject,
                                                                       QuarantineType,
                                                                       processingBehaviour,
                                                                       Serializing.DirectionOption.Outbox);

            // A failed release throws, so the database deletion below is skipped.
            if (!result.Successful)
            {
                throw new ExceptionServerError("Item was NOT released");
            }

            if (!_webClientConfiguration.UseDataCollector)
                return;

            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.DeleteItems(ui, result.SuccessIds);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ReleaseItem), new[] { typeof(TC.QuarantineItem), typeof(long), typeof(bool) }), (long)duration.TotalMilliseconds);
        }
    }

    /// <inheritdoc/>
    public void ReleaseToMailbox(TC.QuarantineItem item, bool forceInbox)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            // An item whose ItemType is not 1 is rejected with a bad request before any processor
            // is created.
            if (item.ItemType != 1)
            {
                throw new ExceptionBadRequest("Only email items can be released to mailbox");
            }

            User user = _currentUserService.GetCurrentUser();
            IActionProcessor processor = CreateActionProcessor(user.Username);

            var items = new List<TC.QuarantineItem> { item };

            // True is passed as the move argument, matching the batch mailbox release.
            Serializing.ActionResult result = processor.ReleaseToMailbox(items, forceInbox, true, QuarantineType);

            if (!result.Successful)
            {
                throw new ExceptionServerError("Item was NOT released");
            }

            if (!_webClientConfiguration.UseDataCollector)
                return;

            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.DeleteItems(ui, result.SuccessIds);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ReleaseToMailbox), new[] { typeof(TC.QuarantineItem), typeof(bool) }), (long)duration.TotalMilliseconds);
        }
    }

    /// <inheritdoc/>
    public Serializing.IActionResult ReleaseItemsToMailbox(Serializing.RequestQuarByIds param, bool forceInbox)
    {
        User user = _currentUserService.GetCurrentUser();
        UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
        // Only outbox items found for this user take part in the release.
        var items = _quarantineDatabase.GetItems(ui, param.ItemIds, Serializing.DirectionOption.Outbox);
        if (!ItemContainsSenderOfUserIdentifier(items, ui))
        {
            return Serializing.ActionResult.Failed(param.ItemIds);
        }

        // The shared internal method checks item types, releases the items and cleans the index.
        return ReleaseItemsToMailboxInternal(user, items, forceInbox);
    }


    /// <inheritdoc/>
    public Serializing.IActionResult ReleaseItemsToMailboxByFilter(Serializing.RequestQuarByFilter param, bool forceInbox)
    {
        User user = _currentUserService.GetCurrentUser();

        UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
        ClientFilter filter = ClientFilter.Create(param);
        // The matching entities are materialised into a list, so the sender check and the release
        // work on the same items.
        var items = _quarantineDatabase.GetFilteredItems(ui, filter).Entities.ToList();
        if (!ItemContainsSenderOfUserIdentifier(items, ui))
        {
            // A filter-based failure carries no IDs, since the request named none.
            return Serializing.ActionResult.Failed();
        }

        return ReleaseItemsToMailboxInternal(user, items, forceInbox);
    }

    /// <summary>
    /// Checks whether deleting outbox items is denied for the given user.
    /// </summary>
    /// <param name="user">The <see cref="User"/> to check for Remoting access.</param>
    /// <returns><c>true</c> if deleting is not allowed, otherwise <c>false</c>.</returns>
    private bool DeleteOutboxNotAllowed(User user)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            // Only check access if we are not using the datacollector,
            // a user has always access to his datacollector database
            if (!_webClientConfiguration.UseDataCollector)
            {
                // Any access value other than Allowed denies the delete.
                return ObjAccess.Root.Access.Allowed != _accessService.GetAccessByPermissionSchema(
                                                                    user,
                                                                    ObjAccess.Perm_UserQuarantine.ClassSchema,
                                                                    ObjAccess.Perm_UserQuarantine.MemberSchema.DeleteOutbox,
                                                                    out _);
            }

            return false;
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(DeleteOutboxNotAllowed),
                                                                         BindingFlags.NonPublic | BindingFlags.Instance,
                                                                         null,
                                                                         new[] { typeof(User) },
                                                                         null), (long)duration.TotalMilliseconds);
        }
    }

    /// <summary>
    /// True when multi-tenant or when remoting access checks are switched off; single-tenant with
    /// CheckQuarantineAccessViaRemoting on gives false. GetItems passes it to ToContentList as the
    /// flag.
    /// </summary>
    private bool QuarantineAccessViaRemoting =>
        _webClientConfiguration.MultiTenant || !_webClientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting;

    private static bool ItemContainsSenderOfUserIdentifier(List<TC.QuarantineItem> items, UserIdentifier userIdentifier)
    {
        // True if at least one item's Sender equals one of the identifiers, ignoring case. An
        // empty list gives false, which the callers turn into a failed result.
        return items.Exists(i => userIdentifier.Identifiers.Contains(i.Sender, StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Gets the quarantine items for the given <see cref="Serializing.ItemIdentifier"/>s.
    /// </summary>
    /// <param name="user">The <see cref="User"/> to check for Remoting access.</param>
    /// <param name="ids">The list of requested ids.</param>
    /// <returns>List of found quarantine items.</returns>
    private ICollection<Serializing.Content> GetItems(User user, string[] ids)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            // Inbox items only, converted with QuarantineAccessViaRemoting as the flag, whereas
            // GetFilteredItems computes its own flag.
            return GetQuarantineItems(user, ids, Serializing.DirectionOption.Inbox).ToContentList(QuarantineAccessViaRemoting, _currentUserService, _securityContextManager,_webClientConfiguration, _accessChecker);
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(GetItems),
                                                                         BindingFlags.NonPublic | BindingFlags.Instance,
                                                                         null,
                                                                         new[] { typeof(User), typeof(string[]) },
                                                                         null), (long)duration.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Gets all quarantine items for the given <see cref="User"/>.
    /// </summary>
    /// <param name="user">The <see cref="User"/>.</param>
    /// <param name="locationId">The location key to restrict the query to.</param>
    /// <param name="hostId">The host key to restrict the query to.</param>
    /// <returns>List of found quarantine item ids.</returns>
    private ICollection<Serializing.ItemIdentifier> GetAllItemIds(User user, string? locationId, string? hostId)
    {
        // Not timed; hands the query to the database with the user's identifier.
        UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
        return _quarantineDatabase.GetAllItemIds(ui, locationId, hostId);
    }

    private Serializing.ActionResult ReleaseItemsToMailboxInternal(User user, List<TC.QuarantineItem> items, bool forceInbox)
    {
        long start = Stopwatch.GetTimestamp();
        try
        {
            // The processor is created before the empty check, so it is built even when nothing
            // will be released.
            IActionProcessor processor = CreateActionProcessor(user.Username);

            // Null or empty input fails without IDs and without calling the processor.
            if (items == null || items.Count == 0)
            {
                return Serializing.ActionResult.Failed();
            }

            // A single item with an ItemType other than 1 rejects the whole batch, and nothing is
            // released.
            if (items.Exists(i => i.ItemType != 1))
            {
                throw new ExceptionBadRequest("Only email items can be released to mailbox");
            }

            // The processor is always called with move true for mailbox release.
            Serializing.ActionResult result = processor.ReleaseToMailbox(items, forceInbox, move: true, QuarantineType);
            // Once the processor has run, callers get either a successful result or an exception
            // from here.
            if (!result.Successful)
            {
                throw new ExceptionServerError("Items were NOT released");
            }
            if (!_webClientConfiguration.UseDataCollector)
            {
                return result;
            }
            // With the data collector enabled, the released SuccessIds are deleted from the user's
            // index before the same result is returned.
            UserIdentifier ui = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.DeleteItems(ui, result.SuccessIds);
            return result;
        }
        finally
        {
            long end = Stopwatch.GetTimestamp();
            long diff = end - start;

            TimeSpan duration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * diff));

            MethodTimeLogger.Log(typeof(UserQuarantineService).GetMethod(nameof(ReleaseItemsToMailboxInternal),
                                                                         BindingFlags.Instance | BindingFlags.NonPublic,
                                                                         null,
                                                                         new[] { typeof(User), typeof(List<TC.QuarantineItem>), typeof(bool) },
                                                                         null), (long)duration.TotalMilliseconds);
        }
    }
}
