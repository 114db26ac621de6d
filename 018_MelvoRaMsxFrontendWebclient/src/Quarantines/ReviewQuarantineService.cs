/*
 * Runs a reviewer's quarantine actions for the signed-in user. Most calls resolve the current
 * user, turn it into a user identifier and look up inbox items in the quarantine database. The
 * items then go to an action processor that reads details and attachments or blocks, releases or
 * resends them. Release paths wrap the processor in a FilterSenderActionProcessor that also uses
 * the disallowed-sender cache. Batch methods report the backend status under the "REVIEWER" domain
 * and return the ActionResult. Single-item methods throw a server error when the action is
 * unsuccessful, and the database is updated only after a block or release.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MethodTimer;
using ActionResult = MelvoRa.Msx.Frontend.Serializing.ActionResult;
using TC;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public class ReviewQuarantineService : IReviewQuarantineService
{
    /// <summary>
    /// Passed to every processor action so the backend handles these items as review quarantine
    /// rather than another quarantine type.
    /// </summary>
    private static readonly QuarantineType QuarantineType = QuarantineType.ReviewQuarantine;
    /// <summary>
    /// Domain sent along with each batch action's status code and description to the response
    /// status helper.
    /// </summary>
    private const string StatusDomain = "REVIEWER";
    private readonly ILogger<ReviewQuarantineService> _logger;
    private readonly ICurrentUserService _currentUserService;
    private readonly IActionProcessorsFactory _processorsFactory;
    private readonly IQuarantineDatabase<QuarantineItem> _quarantineDatabase;
    private readonly ITransactionFactory _transactionFactory;
    private readonly WebClientConfiguration _configurationWebClient;
    private readonly IControllerServicesAccessChecker _accessChecker;
    private readonly IUserIdentifierFactory _userIdentifierFactory;
    private readonly IResponseStatusHelper _responseStatusHelper;
    private readonly ISecurityContextManager _securityContextManager;
    private readonly IDisallowedSenderCache _disallowedSenderCache;

    public ReviewQuarantineService(ILogger<ReviewQuarantineService> logger,
        ICurrentUserService currentUserService,
        IActionProcessorsFactory processorsFactory,
        IQuarantineDatabase<QuarantineItem> quarantineDatabase,
        ITransactionFactory transactionFactory,
        IOptionsMonitor<WebClientConfiguration> configurationWebClient,
        IControllerServicesAccessChecker accessChecker,
        IUserIdentifierFactory userIdentifierFactory,
        IResponseStatusHelper responseStatusHelper,
        ISecurityContextManager securityContextManager,
        IDisallowedSenderCache disallowedSenderCache)
    {
        _logger = logger;
        _currentUserService = currentUserService;
        _processorsFactory = processorsFactory;
        _quarantineDatabase = quarantineDatabase;
        _transactionFactory = transactionFactory;
        // The options value is read once here, so this instance keeps the configuration object it
        // got at construction for all later calls.
        _configurationWebClient = configurationWebClient.CurrentValue;
        _accessChecker = accessChecker;
        _userIdentifierFactory = userIdentifierFactory;
        _responseStatusHelper = responseStatusHelper;
        _securityContextManager = securityContextManager;
        _disallowedSenderCache = disallowedSenderCache;
    }

    public byte[] GetAttachment(string itemId, string attachmentId)
    {
        // GetItem throws ExceptionNotFound when no inbox item matches, so the processor below only
        // ever gets an item that was found.
        var user = _currentUserService.GetCurrentUser();

        var item = GetItem(user, itemId);
        _logger.LogDebug(item != null ? "Item found." : "Item not found.");

        // The processor is keyed on the username and created with the access check, as every
        // processor in this class is.
        var processor = CreateActionProcessor(user.Username);
        return processor.GetAttachment(item, attachmentId);
    }

    [Time]
    public AttachmentList GetAttachmentList(string itemId)
    {
        var user = _currentUserService.GetCurrentUser();

        var item = GetItem(user, itemId);
        _logger.LogDebug(item != null ? "Item found." : "Item not found.");

        var processor = CreateActionProcessor(user.Username);
        return processor.GetAttachmentList(item);
    }

    [Time]
    public ItemDetails GetDetails(string itemId)
    {
        var user = _currentUserService.GetCurrentUser();

        var item = GetItem(user, itemId);

        var processor = CreateActionProcessor(user.Username);
        return processor.GetDetails(item);
    }

    [Time]
    public ContentItemList ListItemsFiltered(RequestQuarByFilter param)
    {
        var user = _currentUserService.GetCurrentUser();
        // The request parameters are turned into a ClientFilter, and paging and sender marking
        // happen in GetFilteredItems.
        var result = GetFilteredItems(user, ClientFilter.Create(param));
        _logger.LogDebug("{ItemsFoundCount} item(s) found.", result.ItemCount);
        return result;
    }

    [Time]
    public QuarantineIdentifierList ListLocations(User? activeIdentifier = null)
    {
        // A caller-supplied user replaces the signed-in user, so locations can be listed for that
        // identity without changing the current user.
        var user = activeIdentifier ?? _currentUserService.GetCurrentUser();
        var quarantines = new List<QuarantineIdentifier>();
        FillQuarantineIds(user, quarantines);
        return new QuarantineIdentifierList(quarantines);
    }

    public void ForwardSendRecentlyAddedRequest(long version, string server, string requestString)
    {
        // kann nicht pro Mailadresse gemacht werden, da aus dem requestString schwer die Mailadressen heraus zu extrahieren sind
        var user = _currentUserService.GetCurrentUser();
        // Unlike most methods here, the processor is keyed on the user's email address instead of
        // the username.
        var processor = CreateActionProcessor(user.Email);
        processor.ForwardSendRecentlyAddedRequest(version, server, requestString);
    }

    [Time]
    public ActionResult? BlockItems(RequestQuarByIdsWithComment param)
    {
        var user = _currentUserService.GetCurrentUser();
        var qItems = GetQuarantineItems(user, param.ItemIds);
        // An empty ID list, or IDs that yield no items, return null without contacting the
        // backend.
        if (qItems is not { Count: > 0 })
        {
            return null;
        }

        //backend
        var processorResult = CreateActionProcessor(user.Username)
            .BlockItems(qItems, param.Comment, QuarantineType, ProcessingBehaviour.ProcessAsync);
        // The status is reported before the database step, and an unsuccessful batch still reaches
        // BlockItemsInDatabase, which changes only SuccessIds.
        _responseStatusHelper.SendErrorCode(processorResult.StatusCode, StatusDomain, processorResult.StatusDescription);
        _logger.LogDebug("{ProcessedSuccessCount} items blocked. {ProcessedFailedCount} items failed.",
            processorResult.SuccessIds.Count, processorResult.FailedIds.Count);

        //database
        BlockItemsInDatabase(processorResult, user);
        return processorResult;
    }

    [Time]
    public ActionResult? ReleaseItems(RequestQuarByIds param)
    {
        var user = _currentUserService.GetCurrentUser();
        var qItems = GetQuarantineItems(user, param.ItemIds);
        if (qItems is not { Count: > 0 })
        {
            return null;
        }

        //backend
        var processorResult = ((IActionProcessorRemoting)new FilterSenderActionProcessor(
            CreateActionProcessor(user.Username), _currentUserService, _transactionFactory, _disallowedSenderCache))
            .ReleaseItems(qItems, injectTo: -1, false, false, QuarantineType, ProcessingBehaviour.ProcessAsync);
        _responseStatusHelper.SendErrorCode(processorResult.StatusCode, StatusDomain, processorResult.StatusDescription);
        _logger.LogDebug("{ProcessedSuccessCount} items released. {ProcessedFailedCount} items failed.",
            processorResult.SuccessIds.Count, processorResult.FailedIds.Count);

        //database
        ReleaseItemsInDatabase(processorResult, user);
        return processorResult;
    }

    [Time]
    public ActionResult? ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false)
    {
        var user = _currentUserService.GetCurrentUser();
        var qItems = GetQuarantineItems(user, param.ItemIds);
        if (qItems is not { Count: > 0 })
        {
            // Unlike the other batch methods, having no items gives a failed ActionResult rather
            // than null.
            return ActionResult.Failed();
        }

        // The whole batch is refused before any backend call if even one item has an ItemType
        // other than 1, matching the email-only rule in the message.
        if (qItems.Any(item => item.ItemType != 1L))
        {
            throw new ExceptionBadRequest("Only email items can be released to mailbox");
        }

        //backend
        var processorResult = new FilterSenderActionProcessor(CreateActionProcessor(user.Username),
            _currentUserService, _transactionFactory, _disallowedSenderCache)
            .ReleaseToMailbox(qItems, forceInbox, false, QuarantineType);
        _responseStatusHelper.SendErrorCode(processorResult.StatusCode, StatusDomain, processorResult.StatusDescription);
        _logger.LogDebug("{ProcessedSuccessCount} items released to mailbox. {ProcessedFailedCount} items failed.",
            processorResult.SuccessIds.Count, processorResult.FailedIds.Count);

        //database
        ReleaseItemsInDatabase(processorResult, user);
        return processorResult;
    }

    [Time]
    public ActionResult? ResendItemsToMe(RequestQuarByIds param)
    {
        var user = _currentUserService.GetCurrentUser();
        var qItems = GetQuarantineItems(user, param.ItemIds);
        if (qItems is not { Count: > 0 })
        {
            return null;
        }

        //backend
        var actionResult = CreateActionProcessor(user.Username)
            .ResendItemsToMe(qItems, user.Email, QuarantineType, ProcessingBehaviour.ProcessAsync, injectTo: -1);
        _responseStatusHelper.SendErrorCode(actionResult.StatusCode, StatusDomain, actionResult.StatusDescription);

        return actionResult;
    }

    public QuarantineItem GetQuarantineItem(string server, string locationKey, string itemKey)
    {
        var user = _currentUserService.GetCurrentUser();
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        // The item is located by server, location key and item key in the inbox direction, and the
        // database result is returned without a null check.
        return _quarantineDatabase.GetItem(userIdentifier, server, locationKey, itemKey, DirectionOption.Inbox);
    }

    public void ResendToLoggedInUser(QuarantineItem item, long injectTo)
    {
        var user = _currentUserService.GetCurrentUser();
        // The processor is keyed on email, and the single item is wrapped in a list because the
        // processor works on collections.
        var processor = CreateActionProcessor(user.Email);
        var qItems = new List<QuarantineItem> { item };
        // Configuration decides the mode: with UserRequestSync true the resend runs as
        // ProcessSync, otherwise as ProcessAsync.
        var processingBehaviour = _configurationWebClient.RemotingConfiguration.UserRequestSync
            ? ProcessingBehaviour.ProcessSync
            : ProcessingBehaviour.ProcessAsync;
        var actionResult = processor.ResendItemsToMe(qItems, user.Email, QuarantineType, processingBehaviour, injectTo);
        if (!actionResult.Successful)
        {
            throw new ExceptionServerError("Item was NOT resent");
        }

        // When the data collector is on, the last request date is stamped only on the IDs the
        // backend reported as successful, with the user's email as the recipient.
        if (_configurationWebClient.UseDataCollector)
        {
            var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
            _quarantineDatabase.SetLastRequestDate(userIdentifier, actionResult.SuccessIds.Ids,
                [user.Email], SellenorDateTime.Now);
        }
    }

    public void Release(QuarantineItem item, long injectTo)
    {
        var user = _currentUserService.GetCurrentUser();

        //backend
        var processor = new FilterSenderActionProcessor(
            CreateActionProcessor(user.Username), _currentUserService, _transactionFactory, _disallowedSenderCache);
        var qItems = new List<QuarantineItem> { item };
        var processingBehaviour = _configurationWebClient.RemotingConfiguration.UserRequestSync
            ? ProcessingBehaviour.ProcessSync
            : ProcessingBehaviour.ProcessAsync;
        // Unlike the batch release, injectTo comes from the caller, and the sync or async mode
        // follows configuration.
        var actionResult = ((IActionProcessorRemoting)processor).ReleaseItems(qItems, injectTo, false, false, QuarantineType, processingBehaviour);
        if (!actionResult.Successful)
        {
            throw new ExceptionServerError("Item was NOT released");
        }

        //database
        ReleaseItemsInDatabase(actionResult, user);
    }

    public void ReleaseToMailbox(QuarantineItem item)
    {
        // The type check runs before the user is resolved, so a non-email item is rejected without
        // any backend or database work.
        if (item.ItemType != 1L)
        {
            throw new ExceptionBadRequest("Only email items can be released to mailbox");
        }

        var user = _currentUserService.GetCurrentUser();

        //backend
        var processor = new FilterSenderActionProcessor(CreateActionProcessor(user.Username),
            _currentUserService, _transactionFactory, _disallowedSenderCache);
        var qItems = new List<QuarantineItem> { item };
        // No processing mode is passed here, unlike the other single-item actions.
        var actionResult = processor.ReleaseToMailbox(qItems, false, false, QuarantineType);
        if (!actionResult.Successful)
        {
            throw new ExceptionServerError("Item was NOT released");
        }

        //database
        ReleaseItemsInDatabase(actionResult, user);
    }

    /// <summary>
    /// Uses a fixed comment text for the block, and the database is marked blocked only after the
    /// backend reports success.
    /// </summary>
    public void Block(QuarantineItem item)
    {
        var user = _currentUserService.GetCurrentUser();

        //backend
        var processor = CreateActionProcessor(user.Username);
        var qItems = new List<QuarantineItem> { item };
        var processingBehaviour = _configurationWebClient.RemotingConfiguration.UserRequestSync
            ? ProcessingBehaviour.ProcessSync
            : ProcessingBehaviour.ProcessAsync;
        var actionResult =
            processor.BlockItems(qItems, "(blocked by user request)", QuarantineType, processingBehaviour);
        if (!actionResult.Successful)
        {
            throw new ExceptionServerError("Item was NOT blocked");
        }

        //database
        BlockItemsInDatabase(actionResult, user);
    }

    #region private

    /// <summary>
    /// Does nothing when the data collector is disabled, and otherwise marks only the successful
    /// IDs as blocked, so failed items keep their review status.
    /// </summary>
    [Time]
    private void BlockItemsInDatabase(ActionResult processorResult, User user)
    {
        if (!_configurationWebClient.UseDataCollector)
        {
            return;
        }

        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.ChangeReviewStatusToBlocked(userIdentifier, processorResult.SuccessIds);
    }

    /// <summary>
    /// Same pattern as the blocked variant: skipped without the data collector, and only SuccessIds
    /// change to released.
    /// </summary>
    [Time]
    private void ReleaseItemsInDatabase(ActionResult processorResult, User user)
    {
        if (!_configurationWebClient.UseDataCollector)
        {
            return;
        }

        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.ChangeReviewStatusToReleased(userIdentifier, processorResult.SuccessIds);
    }

    /// <summary>
    /// Looks up a single inbox item by its row ID and converts a missing result into
    /// ExceptionNotFound that names the ID, so callers never get null.
    /// </summary>
    private QuarantineItem GetItem(User user, string rowId)
    {
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);

        var item = _quarantineDatabase.GetItem(userIdentifier, rowId, DirectionOption.Inbox)
                   ?? throw new ExceptionNotFound("Could not find item for ID " + rowId);
        return item;
    }

    /// <summary>
    /// The argument is whatever identity the caller passes, which is the username in most methods
    /// and the email in the resend and forward paths.
    /// </summary>
    private IActionProcessor CreateActionProcessor(string username)
    {
        // Every processor from this service runs with the access check, including read-only calls
        // such as details and attachments.
        return _processorsFactory.CreateActionProcessor(username, accessCheckNeeded: true);
    }

    /// <summary>
    /// Reads one filtered page from the database, converts it to content items and marks disallowed
    /// senders before wrapping the result.
    /// </summary>
    [Time]
    private ContentItemList GetFilteredItems(User user, ClientFilter filter)
    {
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);

        var items = _quarantineDatabase.GetFilteredItems(userIdentifier, filter);

        // The check runs in multi-tenant mode or when access is not checked through remoting. For
        // example, with MultiTenant false and CheckQuarantineAccessViaRemoting true, checkBoLogon
        // ends up false.
        bool checkBoLogon = _configurationWebClient.MultiTenant;
        if (!checkBoLogon)
        {
            checkBoLogon = !_configurationWebClient.RoleConfiguration.CheckQuarantineAccessViaRemoting;
        }

        var list = items.Entities.ToContentList(checkBoLogon, _currentUserService,
            _securityContextManager, _configurationWebClient, _accessChecker);

        // The return value is not used, so any marking lands in the list itself before it is
        // wrapped.
        SenderFilter.MarkForbidden(list, _currentUserService, _transactionFactory, _disallowedSenderCache);

        // The total comes from the database query, not from the length of this page, so the caller
        // can page through the full match count.
        return new ContentItemList(items.TotalCount, list);
    }

    /// <summary>
    /// Adds the identifiers to the list the caller supplies instead of returning a new one.
    /// </summary>
    private void FillQuarantineIds(User user, List<QuarantineIdentifier> quarantines)
    {
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        _quarantineDatabase.FillQuarantineIds(userIdentifier, quarantines);
    }

    [Time]
    private ICollection<QuarantineItem> GetQuarantineItems(User user, string[] ids)
    {
        var userIdentifier = _userIdentifierFactory.CreateUserIdentifier(user);
        // Queried in the inbox direction, like GetItem, and the batch methods treat an empty or
        // null result as having no items.
        return _quarantineDatabase.GetItems(userIdentifier, ids, DirectionOption.Inbox);
    }

    #endregion private
}
