/*
 * Carries out quarantine actions on mail items by calling the remote quarantine server named in
 * each item. Each call goes through a client built for that server with the processor's user name.
 * Batch actions (block, delete, label, copy) group items by server and then by location, and check
 * one location access right per group. They then send the group's ";"-joined item keys either in
 * one call or in one call per key, and sort the items into successful and failed lists.
 * Single-item reads run null, concealment, access and server-name checks before one remote read.
 * Resend and release paths only choose parameters and hand off to the abstract ResendInternal that
 * subclasses supply.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Cymerel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Web.Services.Protocols;
using Microsoft.Extensions.Logging;
using ObjAccess;
using TC;
using Client = MelvoRa.Mail.Msx.Remoting.Client;
using ItemDetails = MelvoRa.Msx.Frontend.Serializing.ItemDetails;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

/// <summary>
/// Shared base for the remoting processors. Subclasses supply ResendInternal and
/// ReleaseToMailboxInternal. Access checks, grouping, remote calls and change logging for the other
/// actions live here and reach subclasses through the protected members.
/// </summary>
[DebuggerDisplay("Remoting processor")]
public abstract class RemotingActionProcessor : IActionProcessor, IActionProcessorRemoting
{
    /// <summary>
    /// Status domain passed to every ExceptionForbidden and to the two-argument ExceptionNotFound
    /// thrown in this class.
    /// </summary>
    private const string StatusDomain = "Direct Remoting";
    /// <summary>
    /// When false, HasAccess grants every right without consulting the access checker, so all
    /// location checks in this class pass.
    /// </summary>
    private readonly bool _accessCheckNeeded;
    private readonly IAccessService _accessService;
    private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
    private readonly ICurrentUserService _currentUserService;
    private readonly IMailDataCompressor _mailDataCompressor;
    /// <summary>
    /// Written here for block, label and copy successes; protected, so subclasses can use it as
    /// well.
    /// </summary>
    protected readonly IChangeLogService ChangeLogService;
    protected readonly WebClientConfiguration ConfigurationWebClient;
    protected readonly ILogger Logger;
    /// <summary>
    /// Used by CreateRemotingClient for every server connection; protected, so subclasses can reach
    /// it too.
    /// </summary>
    protected readonly IRemotingClientFactory RemotingClientFactory;
    /// <summary>
    /// User name handed to the client factory for every server connection and sent as the
    /// requesting user in forwarded requests.
    /// </summary>
    protected readonly string Username;
    /// <summary>
    /// Separator used both to split item key lists and fault messages and to join recipients before
    /// they are sent, so all three must use the same character.
    /// </summary>
    internal const string DefaultItemListSplitChar = ";";

    /// <summary>
    /// Only stores the dependencies; no remote call or check happens until an action method runs,
    /// and none of the arguments is checked for null here.
    /// </summary>
    protected RemotingActionProcessor(
        ILogger logger,
        string username,
        bool accessCheckNeeded,
        IRemotingClientFactory remotingClientFactory,
        IMailDataCompressor mailDataCompressor,
        IChangeLogService changeLogService,
        WebClientConfiguration configurationWebClient,
        IAccessService accessService,
        IControllerServicesAccessChecker controllerServicesAccessChecker,
        ICurrentUserService currentUserService)
    {
        Logger = logger;
        ConfigurationWebClient = configurationWebClient;
        _accessService = accessService;
        _controllerServicesAccessChecker = controllerServicesAccessChecker;
        _currentUserService = currentUserService;
        Username = username;
        _accessCheckNeeded = accessCheckNeeded;
        RemotingClientFactory = remotingClientFactory;
        _mailDataCompressor = mailDataCompressor;
        ChangeLogService = changeLogService;
    }

    /// <summary>
    /// Resends items to the single given recipient under the RequestItem right rather than
    /// ReleaseItem. Move is off, anonymous access is off, and the caller's processing behaviour is
    /// kept; the outcome comes entirely from the subclass's ResendInternal.
    /// </summary>
    public Serializing.ActionResult ResendItemsToMe(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, long injectTo = -1, bool extendSubject = false)
    {
        // Elapsed time is logged in the finally block, so it is recorded also when ResendInternal
        // throws.
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            return ResendInternal(
                items,
                new[] { recipient },
                injectTo,
                false,
                extendSubject,
                AR_LocationBase.MemberSchema.RequestItem,
                false,
                quarantineType,
                ResendAction.ResendToMe,
                processingBehaviour);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Same arguments as ResendItemsToMe, except that the subject is never extended and the action
    /// is ResendToOwner; this entry point is not timed.
    /// </summary>
    public Serializing.ActionResult ResendItemsToOwner(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, long injectTo = -1)
    {
        return ResendInternal(
            items,
            new[] { recipient },
            injectTo,
            false,
            false,
            AR_LocationBase.MemberSchema.RequestItem,
            false,
            quarantineType,
            ResendAction.ResendToOwner,
            processingBehaviour);
    }

    /// <summary>
    /// Resends to an arbitrary recipient list under the ReleaseItem right, always with ProcessAsync
    /// because the method takes no processing behaviour. The action becomes ResendWithSubject when
    /// extendSubject is set and Resend otherwise.
    /// </summary>
    public Serializing.ActionResult ResendItemsTo(ICollection<QuarantineItem> items, IEnumerable<string> recipients, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, Serializing.DirectionOption direction = Serializing.DirectionOption.Outbox)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            return ResendInternal(
                items,
                recipients,
                injectTo,
                move,
                extendSubject,
                AR_LocationBase.MemberSchema.ReleaseItem,
                false,
                quarantineType,
                extendSubject ? ResendAction.ResendWithSubject : ResendAction.Resend,
                ProcessingBehaviour.ProcessAsync,
                direction
            );
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Passes null recipients, which CallResendMultipleItems turns into an empty recipient string
    /// if they reach it. Example: extendSubject true gives ReleaseWithSubject, and false gives
    /// Release.
    /// </summary>
    public Serializing.ActionResult ReleaseItems(ICollection<QuarantineItem> items, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, Serializing.DirectionOption direction = Serializing.DirectionOption.Outbox)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            return ResendInternal(
                items,
                null,
                injectTo,
                move,
                extendSubject,
                AR_LocationBase.MemberSchema.ReleaseItem,
                false,
                quarantineType,
                extendSubject ? ResendAction.ReleaseWithSubject : ResendAction.Release,
                processingBehaviour,
                direction
                );
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Delegates to the subclass with the ReleaseItem right and anonymous access off; forceInbox
    /// and move are passed through unchanged.
    /// </summary>
    public Serializing.ActionResult ReleaseToMailbox(ICollection<QuarantineItem> items, bool forceInbox, bool move, QuarantineType quarantineType)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            return ReleaseToMailboxInternal(
                items,
                forceInbox,
                move,
                AR_LocationBase.MemberSchema.ReleaseItem,
                false,
                quarantineType);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Subclass hook for releasing into mailboxes; it receives the access right to check as seAcc.
    /// </summary>
    protected abstract Serializing.ActionResult ReleaseToMailboxInternal(ICollection<QuarantineItem> items, bool forceInbox, bool move, SellenorRFLSchemaElement seAcc, bool allowAnonymous, QuarantineType quarantineType);

    /// <summary>
    /// Like ResendItemsToMe, but with the injection target passed in, the action
    /// ResendToMeWithInjectionTarget and always ProcessAsync; not timed.
    /// </summary>
    public Serializing.ActionResult ResendToMeWithInjectionTarget(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, long injectTo)
    {
        return ResendInternal(
            items,
            new[] { recipient },
            injectTo,
            false,
            false,
            AR_LocationBase.MemberSchema.RequestItem,
            false,
            quarantineType,
            ResendAction.ResendToMeWithInjectionTarget,
            ProcessingBehaviour.ProcessAsync
        );
    }

    /// <summary>
    /// Blocks items group by group. Items without a server name fail at once, and each location
    /// group needs the BlockItem right. A remote fault may mark only part of a group as failed.
    /// Change log entries are written only after all groups are done and only for successful items.
    /// An exception outside the four caught types leaves the loop, so then no entry is logged and
    /// no result is returned.
    /// </summary>
    public Serializing.ActionResult BlockItems(ICollection<QuarantineItem> items, string comment, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            // Identifiers collected across all servers; the same two lists feed both the returned
            // result and the change log.
            ItemIdentifier.List failedItems = new();
            ItemIdentifier.List successfulItems = new();
            // ItemList is indexed first by server name and then by location key, giving one
            // ";"-separated key string per group.
            ItemList itemList = new(items);

            // Items that carry no server name end up under a null or empty server key, which is
            // why that case is checked before any client is made.
            foreach (string serverName in itemList.ServerNames)
            {
                // The item did not know a servername.
                if (string.IsNullOrEmpty(serverName))
                {
                    // Extracting with only the server name yields every identifier in that group,
                    // and all of them count as failed.
                    var invalidItems = itemList.ExtractIdentifiers(serverName);
                    Logger.LogError("Cannot block {InvalidItemsCount} item(s): ServerName is not set in item(s) (no server can be contacted)",
                        invalidItems.Count);
                    failedItems.AddRange(invalidItems);
                    continue;
                }

                /* Create a remoting client for the server that has been seen in the items. */
                Client client = this.CreateRemotingClient(serverName);

                /* Get a dictionary of locations (locationKey), items (itemkeylist) on this server. */
                foreach (string locationKey in itemList[serverName].LocationKeys)
                {
                    // A ";"-separated key string such as "11;12" is what the access failure, the
                    // remote call and all the extractions below work with.
                    string itemKeyList = itemList[serverName][locationKey];
                    // The access check runs per location before any remote call. A denied location
                    // never reaches the server and all its items fail, while other locations on
                    // the same server still go through.
                    if (!this.HasAccess(locationKey, AR_LocationBase.MemberSchema.BlockItem))
                    {
                        Logger.LogWarning("Item(s) {itemKeyList} could not be blocked in quarantine {locationKey} server {servername} (access was denied).", itemKeyList, locationKey, serverName);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        continue;
                    }

                    try
                    {
                        // Call the remoting service to block the items.
                        CallBlockMultipleItems(client, locationKey, itemKeyList, comment, processingBehaviour);
                        // Reaching this line means the call threw nothing. The boolean from
                        // CallBlockMultipleItems is not looked at, so every key in the group
                        // counts as blocked.
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        Logger.LogDebug("All items have been blocked succesfully.");
                    }
                    catch (FaultException faultException)
                    {
                        // FaultException must be caught before CommunicationException, which it
                        // derives from in WCF, or the compiler rejects the later handler. Here the
                        // fault message is read as the ";"-separated list of keys the server
                        // denied.
                        Logger.LogWarning(faultException, "Item(s) {ExceptionMessage} could not be blocked in quarantine {LocationKey} server {Servername}.",
                            faultException.Message, locationKey, serverName);

                        // The quarantine may have responded with a list of items that were denied.
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, faultException.Message));

                        // Determine if there were any items that successfully got blocked by the quarantine.
                        var successfulItemKeys = ExtractItemKeys(itemKeyList, faultException.Message);
                        // Example: for group "11;12;13" and fault message "12", ExtractItemKeys
                        // returns 11 and 13, which are recorded as blocked next to the failed 12.
                        // A message that names none of the keys leaves all three in the successful
                        // list.
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, successfulItemKeys));
                    }
                    catch (CommunicationException ex)
                    {
                        // Other transport failures give no partial answer, so the whole group is
                        // marked failed.
                        Logger.LogWarning(ex, "Item(s) {ExceptionMessage} could not be blocked in quarantine {LocationKey} server {Servername}.",
                            ex.Message, locationKey, serverName);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (SoapException soapEx)
                    {
                        // SOAP faults are handled like FaultException: the message is taken as the
                        // denied keys, and the rest of the group counts as blocked.
                        Logger.LogWarning(soapEx, "Item(s) {ExceptionMessage} could not be blocked in quarantine {LocationKey} server {Servername}.",
                            soapEx.Message, locationKey, serverName);

                        // The quarantine may have responded with a list of items that were denied.
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, soapEx.Message));

                        // Determine if there were any items that successfully got blocked by the quarantine.
                        var successfulItemKeys = ExtractItemKeys(itemKeyList, soapEx.Message);
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, successfulItemKeys));
                    }
                    catch (WebException ex)
                    {
                        // Web errors are logged at error level with the key list and mark the
                        // whole group failed.
                        Logger.LogError(ex, "Item(s) {ItemKeyList} could not be blocked in quarantine {LocationKey} server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, serverName, ex.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                }
            }

            // One change log entry per successful identifier, with the caller's comment and
            // quarantine type, written only after all remote calls.
            foreach (var item in successfulItems.Items)
            {
                ChangeLogService.AddBlockQuarantineItem(item, comment, quarantineType);
            }

            Logger.LogInformation("Block request for {RequestedBlockCount} items. {GoodItemsCount} good, {BadItemsCount} bad.",
                items.Count, successfulItems.Count, failedItems.Count);

            // This method always passes null as the third ActionResult argument.
            return new Serializing.ActionResult(successfulItems, failedItems, null);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Subclass hook behind every resend and release entry point. It gets the recipients (null for
    /// a plain release), the access right to check, the ResendAction chosen by the caller and the
    /// direction, which defaults to Outbox.
    /// </summary>
    protected abstract Serializing.ActionResult ResendInternal(
        ICollection<QuarantineItem> items,
        IEnumerable<string> recipients,
        long injectTo,
        bool move,
        bool extendSubject,
        SellenorRFLSchemaElement seAcc,
        bool allowAnonymous,
        QuarantineType quarantineType,
        ResendAction resendAction,
        ProcessingBehaviour processingBehaviour,
        Serializing.DirectionOption direction = Serializing.DirectionOption.Outbox);

    /// <summary>
    /// Sends one location's resend as a single ResendMultipleItems call under ProcessAsync, or as
    /// one ResendItemSync call per key for any other behaviour. In the per-key case the result is
    /// always true, and the first call that throws stops the remaining keys.
    /// </summary>
    protected static bool CallResendMultipleItems(Client client, string locationKey, string itemKeyList, long injectTo, IReadOnlyCollection<string> recipients, bool move, bool extendSubject,
        ProcessingBehaviour processingBehaviour)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            // Example: recipients "a@x" and "b@y" become "a@x;b@y". Null recipients become "",
            // because joining a single empty entry yields an empty string, and an empty list also
            // yields "".
            var recipientString = string.Join(DefaultItemListSplitChar, recipients ?? [string.Empty]);
            if (processingBehaviour != ProcessingBehaviour.ProcessAsync)
            {
                // RemoveEmptyEntries drops gaps, so "11;;12;" still produces only the keys 11 and
                // 12.
                var itemKeys = itemKeyList.Split([DefaultItemListSplitChar], StringSplitOptions.RemoveEmptyEntries);
                foreach (string itemKey in itemKeys)
                {
                    client.ResendItemSync(locationKey, itemKey, injectTo, recipientString, move, extendSubject);
                }

                return true;
            }
            else
            {
                // In the batch case the result is whatever the remote service returns for the
                // whole list.
                return client.ResendMultipleItems(locationKey, itemKeyList, injectTo, recipientString, move, extendSubject);
            }
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Same split between one batch call and per-key sync calls as CallResendMultipleItems.
    /// BlockItems ignores the returned value, so only a thrown exception marks a failure.
    /// </summary>
    private static bool CallBlockMultipleItems(Client client, string locationKey, string itemKeyList, string comment, ProcessingBehaviour processingBehaviour)
    {
        // for each item from the list call BlockItemSync. The remoting service BlockMultipleItems is not return on error 
        // but returns true if at least one item can be blocked
        if (processingBehaviour != ProcessingBehaviour.ProcessAsync)
        {
            // Example: "11;12" under any behaviour other than ProcessAsync calls BlockItemSync for
            // 11 and then for 12. If the call for 11 throws, 12 is never tried, and BlockItems
            // sorts the group by the exception type.
            var itemKeys = itemKeyList.Split([DefaultItemListSplitChar], StringSplitOptions.RemoveEmptyEntries);
            foreach (string itemKey in itemKeys)
            {
                client.BlockItemSync(locationKey, itemKey, comment);
            }

            return true;
        }

        return client.BlockMultipleItems(locationKey, itemKeyList, comment);
    }


    /// <summary>
    /// Extracts item keys from a full set of IDs that have not been reported as successful in "failures".
    /// </summary>
    /// <param name="fullList">the full list</param>
    /// <param name="listToExtract">failures</param>
    /// <returns>a ";" seperated list of IDs</returns>
    internal static string ExtractItemKeys(string fullList, string listToExtract)
    {
        // Duplicates in the full list collapse in the set, so each key comes back at most once, in
        // set order. Example: full list "11;12;12;13" with failures "12" returns 11 and 13 joined
        // by ";". An empty full list returns "", and a null argument makes Split throw
        // NullReferenceException.
        var fullSet = new HashSet<string>(fullList.Split([DefaultItemListSplitChar], StringSplitOptions.RemoveEmptyEntries));
        var extractList = listToExtract.Split([DefaultItemListSplitChar], StringSplitOptions.RemoveEmptyEntries);
        var extractSet = new HashSet<string>(extractList);

        // Removes every key that the failure list names; names that are not in the full list have
        // no effect.
        fullSet.RemoveWhere(x => extractSet.Contains(x));

        return string.Join(DefaultItemListSplitChar, fullSet);
    }

    /// <summary>
    /// Returns only the body excerpt of an item, after four checks in this order: null item,
    /// concealment, the ViewInMonitor right on the item's location, and a server name. Transport
    /// exceptions from ViewItem are not caught here and reach the caller.
    /// </summary>
    public string GetBody(QuarantineItem item)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            if (item == null)
            {
                throw new ItemNotFoundException();
            }

            // Concealment is checked before location access, so a concealed item is forbidden even
            // to users who may view the location.
            if (ConcealData(item))
            {
                throw new ExceptionForbidden(StatusDomain, "Not allowed to get body");
            }

            if (!HasAccess(item.LocationKey, AR_LocationBase.MemberSchema.ViewInMonitor))
            {
                throw new ExceptionForbidden(StatusDomain, $"Not allowed to access location '{item.LocationName}'");
            }

            if (string.IsNullOrEmpty(item.ServerName))
            {
                throw new ExceptionNotFound("Cannot get body: ServerName is not set in item (no server can be contacted)");
            }

            // ViewItem answers with the item as XML; a null answer is reported as missing item
            // details.
            string xmlStream = CreateRemotingClient(item.ServerName).ViewItem(item.LocationKey, item.ItemKey);
            if (xmlStream == null)
            {
                throw new ItemDetailsNotFoundException(item);
            }

            // Only the first LocItemDetails entity in the loaded context is used; a context
            // without one gives null and the same not-found exception.
            var ctx = RemotingContextHelper.CreateContextFromXml(xmlStream);

            LocItemDetails itemDetails = GetFirstElement<LocItemDetails>(ctx);

            if (itemDetails == null)
            {
                throw new ItemDetailsNotFoundException(item);
            }

            return itemDetails.BodyExcerpt;
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Runs the same checks and remote read as GetBody but returns the processing history instead
    /// of the body excerpt.
    /// </summary>
    public string GetProcessingHistory(QuarantineItem item)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            if (item == null)
            {
                throw new ItemNotFoundException();
            }

            if (ConcealData(item))
            {
                throw new ExceptionForbidden(StatusDomain, "Not allowed to get processing history");
            }

            if (!HasAccess(item.LocationKey, AR_LocationBase.MemberSchema.ViewInMonitor))
            {
                throw new ExceptionForbidden(StatusDomain, $"Not allowed to access location '{item.LocationName}'");
            }

            if (string.IsNullOrEmpty(item.ServerName))
            {
                throw new ExceptionNotFound("Cannot get body: ServerName is not set in item (no server can be contacted)");
            }

            string xmlStream = CreateRemotingClient(item.ServerName).ViewItem(item.LocationKey, item.ItemKey);
            if (xmlStream == null)
            {
                throw new ItemDetailsNotFoundException(item);
            }

            var ctx = RemotingContextHelper.CreateContextFromXml(xmlStream);

            LocItemDetails itemDetails = GetFirstElement<LocItemDetails>(ctx);

            if (itemDetails == null)
            {
                throw new ItemDetailsNotFoundException(item);
            }

            // The history is rendered with Environment.NewLine as the separator argument, so line
            // endings follow the host platform.
            return itemDetails.ProcessingHistory.AsString(Environment.NewLine);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Deletes items with the same grouping, fault handling and partial-success parsing as
    /// BlockItems, but checks the DeleteItem right and writes no change log entries.
    /// </summary>
    public Serializing.ActionResult DeleteItems(ICollection<QuarantineItem> items, ProcessingBehaviour processingBehaviour, Serializing.DirectionOption direction = Serializing.DirectionOption.Outbox)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            ItemIdentifier.List failedItems = new();
            ItemIdentifier.List successfulItems = new();
            // group the quarantine items by server
            ItemList itemList = new(items);
            foreach (string serverName in itemList.ServerNames)
            {

                // the item did not know a servername
                if (string.IsNullOrEmpty(serverName))
                {
                    // All items without a server name are reported as failed in one step, without
                    // any remote call.
                    IReadOnlyList<ItemIdentifier> invalidItems = itemList.ExtractIdentifiers(serverName);
                    Logger.LogError("Cannot delete {InvalidItemsCount} item(s): ServerName is not set in item(s) (no server can be contacted)",
                        invalidItems.Count);
                    failedItems.AddRange(invalidItems);
                    continue;
                }


                /* create a remoting client for the server that has been seen in the items */
                Client client = CreateRemotingClient(serverName);

                /* get a dictionary of locations (locationKey), items (itemkeylist) on this server */
                foreach (string locationKey in itemList[serverName].LocationKeys)
                {
                    string itemKeyList = itemList[serverName][locationKey];

                    // A denied location fails all its keys without a remote call, and the loop
                    // moves on to the next location.
                    if (!HasAccess(locationKey, AR_LocationBase.MemberSchema.DeleteItem))
                    {
                        Logger.LogWarning("Item(s) {ItemKeyList} could not be deleted from quarantine {LocationKey} server {Servername} (access was denied).",
                            itemKeyList, locationKey, serverName);

                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        continue;
                    }

                    /* call the remoting service to delete the items */
                    try
                    {
                        CallDeleteMultipleItems(client, locationKey, itemKeyList, processingBehaviour);
                        // Success is recorded for the whole group whenever CallDeleteMultipleItems
                        // returns without throwing; its boolean is discarded.
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        Logger.LogDebug("All items have been deleted succesfully.");
                    }
                    catch (FaultException faultException)
                    {
                        // As in BlockItems, FaultException is caught before its base
                        // CommunicationException, and its message is read as the denied keys.
                        Logger.LogWarning(faultException, "Item(s) {ExceptionMessage} could not be deleted from quarantine {LocationKey} server {Servername}.",
                            faultException.Message, locationKey, serverName);

                        // the quarantine may have responded with a list of items that were denied
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, faultException.Message));

                        // determine if there were any items that successfully got deleted by the quarantine
                        var successfulItemKeys = ExtractItemKeys(itemKeyList, faultException.Message);
                        // Example: group "21;22" with fault message "22" records 22 as failed and
                        // 21 as deleted.
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, successfulItemKeys));
                    }
                    catch (CommunicationException ex)
                    {
                        // Other communication errors fail the whole group.
                        Logger.LogWarning(ex, "Item(s) {ExceptionMessage} could not be deleted from quarantine {LocationKey} server {Servername}.",
                            ex.Message, locationKey, serverName);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (SoapException soapEx)
                    {
                        Logger.LogWarning(soapEx, "Item(s) {ExceptionMessage} could not be deleted from quarantine {LocationKey} server {Servername}.",
                            soapEx.Message, locationKey, serverName);

                        // the quarantine may have responded with a list of items that were denied
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, soapEx.Message));

                        // determine if there were any items that successfully got deleted by the quarantine
                        var successfulItemKeys = ExtractItemKeys(itemKeyList, soapEx.Message);
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, successfulItemKeys));
                    }
                    catch (WebException ex)
                    {
                        // Web errors fail the whole group as well and are logged at error level.
                        Logger.LogError(ex, "Item(s) {ItemKeyList} could not be deleted from quarantine {LocationKey} server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, serverName, ex.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                }
            }

            // Returns the two collected lists with null as the third ActionResult argument.
            return new Serializing.ActionResult(successfulItems, failedItems, null);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// For any behaviour other than ProcessAsync it calls DeleteItemSync once per key and returns
    /// true after the last one. A key whose call throws stops the rest. Under ProcessAsync one
    /// DeleteMultipleItems call covers the list.
    /// </summary>
    private static bool CallDeleteMultipleItems(Client client, string locationKey, string itemKeyList, ProcessingBehaviour processingBehaviour)
    {
        /* for each item from the list call DeleteItemSync. The remoting service DeleteMultipleItems is not return on error but returns true if at least one item is deleted */
        if (processingBehaviour != ProcessingBehaviour.ProcessAsync)
        {
            var itemKeys = itemKeyList.Split([DefaultItemListSplitChar], StringSplitOptions.RemoveEmptyEntries);
            foreach (string itemKey in itemKeys)
            {
                client.DeleteItemSync(locationKey, itemKey);
            }

            return true;
        }
        else
        {
            return client.DeleteMultipleItems(locationKey, itemKeyList);
        }
    }

    /// <summary>
    /// Sets one label on all items, checking the DeleteItem right per location. Every fault type
    /// fails the whole group here, because the message is only logged and never parsed for keys.
    /// Successful items then get a label change log entry.
    /// </summary>
    public Serializing.ActionResult SetLabel(IEnumerable<QuarantineItem> items, string label, QuarantineType quarantineType)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();
        try
        {
            ItemIdentifier.List failedItems = new();
            ItemIdentifier.List successfulItems = new();
            // group the quarantine items by server
            ItemList itemList = new(items);
            foreach (string serverName in itemList.ServerNames)
            {
                // the item did not know a servername
                if (string.IsNullOrEmpty(serverName))
                {
                    IReadOnlyList<ItemIdentifier> invalidItems = itemList.ExtractIdentifiers(serverName);
                    Logger.LogError("Cannot set label for {InvalidItemsCount} item(s): ServerName is not set in item(s) (no server can be contacted)",
                        invalidItems.Count);
                    failedItems.AddRange(invalidItems);

                    continue;
                }

                /* create a remoting client for the server that has been seen in the items */
                Client client = CreateRemotingClient(serverName);
                /* get a dictionary of locations (locationKey), items (itemkeylist) on this server */
                foreach (string locationKey in itemList[serverName].LocationKeys)
                {
                    string itemKeyList = itemList[serverName][locationKey];

                    // The label change is gated on the DeleteItem right of the item's location.
                    if (!HasAccess(locationKey, AR_LocationBase.MemberSchema.DeleteItem))
                    {
                        Logger.LogWarning("Could not set label for item(s) {ItemKeyList} in quarantine {LocationKey} server {Servername} (access was denied).",
                            itemKeyList, locationKey, serverName);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        continue;
                    }

                    try
                    {
                        // One SetLabels call covers the whole key list; this method has no per-key
                        // sync path.
                        client.SetLabels(locationKey, itemKeyList, label);
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        Logger.LogDebug("Label has succesfully been set for all items.");
                    }
                    catch (FaultException faultEx)
                    {
                        // The fault handlers in this method log at error level and treat the group
                        // as a unit.
                        Logger.LogError(faultEx, "Label was not set for item(s) {ItemKeyList} in quarantine {LocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, serverName, faultEx.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (CommunicationException ex)
                    {
                        Logger.LogError(ex, "Label was not set for item(s) {ItemKeyList} in quarantine {LocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, serverName, ex.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (SoapException soapEx)
                    {
                        Logger.LogError(soapEx, "Label was not set for item(s) {ItemKeyList} in quarantine {LocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, serverName, soapEx.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (WebException ex)
                    {
                        Logger.LogError(ex, "Label was not set for item(s) {ItemKeyList} in quarantine {LocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, serverName, ex.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                }
            }

            // Change log entries are written after all servers are done, one per successful
            // identifier, with the label and quarantine type.
            foreach (var item in successfulItems.Items)
            {
                ChangeLogService.AddLabel(item, label, quarantineType);
            }

            return new Serializing.ActionResult(successfulItems, failedItems, null);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Copies each group into targetLocation through the client of that group's server. A group
    /// goes through only when both its own location and the target grant the DeleteItem right, and
    /// any fault fails the whole group.
    /// </summary>
    public Serializing.ActionResult CopyItems(IEnumerable<QuarantineItem> items, string targetLocation, QuarantineType quarantineType)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();
        try
        {
            ItemIdentifier.List failedItems = new();
            ItemIdentifier.List successfulItems = new();
            // group the quarantine items by server
            ItemList itemList = new(items);
            foreach (string serverName in itemList.ServerNames)
            {
                // the item did not know a servername
                if (string.IsNullOrEmpty(serverName))
                {
                    IReadOnlyList<ItemIdentifier> invalidItems = itemList.ExtractIdentifiers(serverName);
                    Logger.LogError("Cannot copy {InvalidItemsCount} item(s): ServerName is not set in item(s) (no server can be contacted)",
                        invalidItems.Count);
                    failedItems.AddRange(invalidItems);
                    continue;
                }


                /* create a remoting client for the server that has been seen in the items */
                Client client = CreateRemotingClient(serverName);
                /* get a dictionary of locations (locationKey), items (itemkeylist) on this server */
                foreach (string locationKey in itemList[serverName].LocationKeys)
                {
                    string itemKeyList = itemList[serverName][locationKey];

                    // With checks on, HasAccess parses both keys as numbers. A non-numeric
                    // targetLocation therefore throws out of the whole method rather than failing
                    // one group, and the target is rechecked for every group.
                    if (!HasAccess(locationKey, AR_LocationBase.MemberSchema.DeleteItem) || !HasAccess(targetLocation, AR_LocationBase.MemberSchema.DeleteItem))
                    {
                        Logger.LogWarning("Could not copy item(s) {ItemKeyList} from quarantine {SourceLocationKey} to {TargetLocationKey} on server {Servername} (access was denied).",
                            itemKeyList, locationKey, targetLocation, serverName);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        continue;
                    }

                    try
                    {
                        // The two false flags and the empty string are passed the same way for
                        // every copy.
                        client.CopyLocationItems(locationKey, targetLocation, itemKeyList, false, false, string.Empty);
                        successfulItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));

                        Logger.LogDebug("All items on server {servername} have sucessfully been copied.", serverName);
                    }
                    catch (FaultException faultEx)
                    {
                        Logger.LogError(faultEx, "Could not copy item(s) {ItemKeyList} from quarantine {SourceLocationKey} to {TargetLocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, targetLocation, serverName, faultEx.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (CommunicationException ex)
                    {
                        Logger.LogError(ex, "Could not copy item(s) {ItemKeyList} from quarantine {SourceLocationKey} to {TargetLocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, targetLocation, serverName, ex.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (SoapException soapEx)
                    {
                        Logger.LogError(soapEx, "Could not copy item(s) {ItemKeyList} from quarantine {SourceLocationKey} to {TargetLocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, targetLocation, serverName, soapEx.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                    catch (WebException ex)
                    {
                        Logger.LogError(ex, "Could not copy item(s) {ItemKeyList} from quarantine {SourceLocationKey} to {TargetLocationKey} on server {Servername}: Details: {ExceptionMessage}",
                            itemKeyList, locationKey, targetLocation, serverName, ex.Message);
                        failedItems.AddRange(itemList.ExtractIdentifiers(serverName, locationKey, itemKeyList));
                    }
                }
            }

            // One change log entry per successful identifier, recording the target location.
            foreach (var item in successfulItems.Items)
            {
                ChangeLogService.AddCopyQuarantineItem(item, targetLocation, quarantineType);
            }

            return new Serializing.ActionResult(successfulItems, failedItems, null);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Builds item details from one remote ViewItem call made through GetDetailsInternal, which
    /// also performs the null, access and server-name checks. Recipients, sender, subject, flags
    /// and insert date are always filled. Everything else is added only when ConcealData does not
    /// require hiding.
    /// </summary>
    public Serializing.ItemDetails GetDetails(QuarantineItem item)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            (LocItem locItem, LocItemDetails itemDetails) = GetDetailsInternal(item);

            // Recipients come from splitting the details' recipient string on the schema's own
            // SplitChar with empty parts removed, so a trailing separator adds no empty entry.
            ItemDetails result = new()
            {
                Recipients = new List<string>(itemDetails.MailRecipients.Split([LocItemDetails.MemberSchema.MailRecipients.SplitChar], StringSplitOptions.RemoveEmptyEntries)),
                Sender = locItem.MailFrom,
                Subject = locItem.Subject,
                Flags = locItem.Flags,
                InsertDate = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(locItem.InsertDate)
            };

            // Concealment is checked after the remote fetch, so a concealed item still costs a
            // server round trip and returns the basic fields only.
            if (ConcealData(item))
            {
                return result;
            }

            result.Body = itemDetails.BodyExcerpt;
            result.ResendHistory = itemDetails.ResentHistory.AsString(Environment.NewLine);
            result.ProcessingHistory = itemDetails.ProcessingHistory.AsString(Environment.NewLine);
            result.Description = locItem.Description;
            result.JobDisplayName = locItem.JobDisplayName;
            result.AttachmentNames = locItem.AttachmentInfo;
            result.Attachments = locItem.Attachments;
            result.Deleted = locItem.Deleted;
            result.Label = locItem.Label;
            result.Label2 = locItem.Label2;
            // The last-resent date is converted with GetPocoDateTime like the insert date above.
            result.LastResentDate = MelvoRa.Gemini.Poco.Services.GetPocoDateTime(locItem.LastResentDate);
            result.ReasonCode = locItem.ReasonCode;
            result.ReviewStatus = locItem.ReviewStatus;
            result.ServerName = locItem.ServerName;
            result.Size = locItem.Size;
            result.SmptFrom = locItem.SMTP_From;
            result.SmtpTo = locItem.SMTP_To;

            return result;
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Returns an item's attachment list. A concealed item yields an AttachmentList built from null
    /// instead of an error, unlike GetAttachment, which throws Forbidden.
    /// </summary>
    public Serializing.AttachmentList GetAttachmentList(QuarantineItem item)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            if (ConcealData(item))
            {
                return new Serializing.AttachmentList(null);
            }

            if (item == null)
            {
                throw new ItemNotFoundException();
            }

            if (!HasAccess(item.LocationKey, AR_LocationBase.MemberSchema.ViewInMonitor))
            {
                throw new ExceptionForbidden(StatusDomain, $"Not allowed to access location '{item.LocationName}'");
            }

            if (string.IsNullOrEmpty(item.ServerName))
            {
                throw new ExceptionNotFound("Cannot get attachment list: ServerName is not set in item (no server can be contacted)");
            }

            // One GetAttachmentListEx call; its answer is wrapped without further checks.
            return new Serializing.AttachmentList(CreateRemotingClient(item.ServerName).GetAttachmentListEx(item.LocationKey, item.ItemKey));
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Fetches one attachment's bytes by id after the null, concealment, access and server-name
    /// checks. A null answer from GetAttachmentMtom becomes ExceptionNotFound naming the id and the
    /// server.
    /// </summary>
    public byte[] GetAttachment(QuarantineItem item, string attachmentid)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            if (item == null)
            {
                throw new ItemNotFoundException();
            }

            if (ConcealData(item))
            {
                throw new ExceptionForbidden(StatusDomain, "Not allowed to get attachment");
            }

            if (!HasAccess(item.LocationKey, AR_LocationBase.MemberSchema.ViewInMonitor))
            {
                throw new ExceptionForbidden(StatusDomain, $"Not allowed to access location '{item.LocationName}'");
            }

            if (string.IsNullOrEmpty(item.ServerName))
            {
                throw new ExceptionNotFound("Cannot get attachment: ServerName is not set in item (no server can be contacted)");
            }

            byte[] attachment = CreateRemotingClient(item.ServerName).GetAttachmentMtom(item.LocationKey, item.ItemKey, attachmentid);
            if (attachment == null)
            {
                throw new ExceptionNotFound(StatusDomain, $"Attachment with ID {attachmentid} was not found on server {item.ServerName}!");
            }

            return attachment;
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Reads the raw mail with ReadItemMtom, then fetches the item details in a second remote call.
    /// It hands the raw bytes, the item, the LocItem and the details to the compressor and returns
    /// the compressor's output.
    /// </summary>
    public byte[] GetMailData(QuarantineItem item)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            if (ConcealData(item))
            {
                throw new ExceptionForbidden(StatusDomain, "Not allowed to get mail data");
            }

            if (item == null)
            {
                throw new ItemNotFoundException();
            }

            if (!HasAccess(item.LocationKey, AR_LocationBase.MemberSchema.ViewInMonitor))
            {
                throw new ExceptionForbidden(StatusDomain, $"Not allowed to access location '{item.LocationName}'");
            }

            if (string.IsNullOrEmpty(item.ServerName))
            {
                throw new ExceptionNotFound("Cannot get mail data: ServerName is not set in item (no server can be contacted)");
            }

            byte[] stream = CreateRemotingClient(item.ServerName).ReadItemMtom(item.LocationKey, item.ItemKey);
            if (stream == null)
            {
                throw new ExceptionNotFound(StatusDomain, $"Mail with ID {item.ItemKey} in Location {item.LocationKey} was not found on server {item.ServerName}!");
            }

            // GetDetailsInternal repeats the access and server-name checks and throws
            // ItemDetailsNotFoundException when details cannot be read, so mail data is returned
            // only when both remote reads succeed.
            var (value, details) = GetDetailsInternal(item);

            return _mailDataCompressor.Compress(stream, item, value, details);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Forwards a request string to the named server with the fixed label "User Request" and the
    /// processor's user name; no access or server-name check happens here.
    /// </summary>
    public void ForwardSendRecentlyAddedRequest(long version, string serverName, string requestString)
    {
        Client client = CreateRemotingClient(serverName);

        string result = client.ForwardUserRequest(version, requestString, string.Empty, "User Request", Username);
        // A null, empty or whitespace answer is taken as failure and raised as
        // ExceptionServerError.
        if (string.IsNullOrWhiteSpace(result))
        {
            throw new ExceptionServerError("Forwarding request failed.");
        }
    }

    /// <summary>
    /// Decides whether an item's content must be hidden from the current user. Only items of the
    /// admin class chosen by the MultiTenant setting, with Direction equal to 2, are affected. For
    /// those, the user needs the ViewOutboxConfidential permission of Perm_AdminQuarantine.
    /// Example: in a multi-tenant setup, a QuarantineViewAdmin item with Direction 2 returns true
    /// for a user whose access is anything but Allowed.
    /// </summary>
    public bool ConcealData(QuarantineItem item)
    {
        string className = ConfigurationWebClient.MultiTenant
            ? QuarantineViewAdmin.ClassSchema.ClassName
            : QuarantineItemAdmin.ClassSchema.ClassName;

        if (item.ClassName != className || item.Direction != 2)
        {
            return false;
        }

        User user = _currentUserService.GetCurrentUser();
        // Any Access value other than Allowed counts as denied; the out value is discarded.
        bool access = _accessService.GetAccessByPermissionSchema(user, Perm_AdminQuarantine.ClassSchema, Perm_AdminQuarantine.MemberSchema.ViewOutboxConfidential, out _)
                      == ObjAccess.Root.Access.Allowed;

        return !access;
    }

    /// <summary>
    /// Checks one access right on a location. Example: with checks on, "42" is parsed to 42, turned
    /// into a Gemini id by FileSystemLocation's schema and passed with the right to the access
    /// checker. A key like "abc" throws FormatException and an out-of-range number throws
    /// OverflowException; both reach the calling action.
    /// </summary>
    protected bool HasAccess(string locationKey, SellenorRFLSchemaElement seAcc)
    {
        Stopwatch totalMeasurement = Stopwatch.StartNew();

        try
        {
            // With checks off no parsing happens, so any location key passes.
            if (!_accessCheckNeeded)
            {
                return true;
            }

            long locationKeyAsLong = long.Parse(locationKey);
            string geminiId = FileSystemLocation.ClassSchema.CreateGeminiId(locationKeyAsLong);

            return _controllerServicesAccessChecker.IsAccessAllowedBySchemaElement(geminiId, FileSystemLocation.ClassSchema, seAcc);
        }
        finally
        {
            totalMeasurement.Stop();
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), totalMeasurement.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// Shared by GetDetails and GetMailData. It runs the null, ViewInMonitor access and server-name
    /// checks, reads the item XML, and returns the first LocItem and the first LocItemDetails found
    /// in it.
    /// </summary>
    private (LocItem locItem, LocItemDetails itemDetails) GetDetailsInternal(QuarantineItem item)
    {
        if (item == null)
        {
            throw new ItemNotFoundException();
        }

        if (!HasAccess(item.LocationKey, AR_LocationBase.MemberSchema.ViewInMonitor))
        {
            throw new ExceptionForbidden(StatusDomain, $"Not allowed to access location '{item.LocationName}'");
        }

        if (string.IsNullOrEmpty(item.ServerName))
        {
            throw new ExceptionNotFound("Cannot get details: ServerName is not set in item (no server can be contacted)");
        }

        Client client = CreateRemotingClient(item.ServerName);

        string xmlStream = null;

        // The four transport exception types are logged and swallowed, leaving xmlStream null.
        // Callers then get ItemDetailsNotFoundException instead of the transport error, while
        // other exception types still propagate.
        try
        {
            xmlStream = client.ViewItem(item.LocationKey, item.ItemKey);

            this.Logger.LogDebug("Item details of item {ItemKey} in location {LocationName} have been retrieved succesfully.", item.ItemKey, item.LocationName);
        }
        catch (FaultException faultEx)
        {
            this.Logger.LogError(faultEx, "Item details of item {ItemKey} in location {LocationName} could not be retrieved: Details: {ExceptionMessage}",
                item.ItemKey, item.LocationName, faultEx.Message);
        }
        catch (CommunicationException ex)
        {
            this.Logger.LogError(ex, "Item details of item {ItemKey} in location {LocationName} could not be retrieved: Details: {ExceptionMessage}",
                item.ItemKey, item.LocationName, ex.Message);
        }
        catch (SoapException soapEx)
        {
            this.Logger.LogError(soapEx, "Item details of item {ItemKey} in location {LocationName} could not be retrieved: Details: {ExceptionMessage}",
                item.ItemKey, item.LocationName, soapEx.Message);
        }
        catch (WebException wex)
        {
            this.Logger.LogError(wex, "Item details of item {ItemKey} in location {LocationName} could not be retrieved: Details: {ExceptionMessage}",
                item.ItemKey, item.LocationName, wex.Message);
        }

        if (xmlStream == null)
        {
            throw new ItemDetailsNotFoundException(item);
        }

        // Both entities come from the same context, so one ViewItem answer supplies the item row
        // and its details.
        var ctx = RemotingContextHelper.CreateContextFromXml(xmlStream);
        LocItem result = GetFirstElement<LocItem>(ctx);
        LocItemDetails itemDetails = GetFirstElement<LocItemDetails>(ctx);

        if (itemDetails == null)
        {
            throw new ItemDetailsNotFoundException(item);
        }

        return (result, itemDetails);
    }

    /// <summary>
    /// Every remote call in this class goes through here and carries the processor's Username. The
    /// factory is asked once per server in the batch loops and once per call in the single-item
    /// reads.
    /// </summary>
    private Client CreateRemotingClient(string serverName)
    {
        return RemotingClientFactory.CreateRemotingClient(serverName, Username);
    }

    /// <summary>
    /// LoadEntities fills col and reports how many entities of type T the context holds. Zero gives
    /// null; otherwise the first one is returned, so with two LocItemDetails entries the one at
    /// index 0 is used.
    /// </summary>
    private static T GetFirstElement<T>(SellenorDBContext ctx) where T : SellenorDBEntity, new()
    {
        if (ctx.LoadEntities(out SellenorDBCollection<T> col) == 0)
        {
            return null;
        }

        return col[0];
    }

    /// <summary>
    /// Tells ResendInternal which entry point started the resend; ResendItemsTo and ReleaseItems
    /// choose the WithSubject variants when extendSubject is set.
    /// </summary>
    protected enum ResendAction
    {
        Resend,
        ResendToMe,
        Release,
        ResendToOwner,
        ReleaseWithSubject,
        ResendWithSubject,
        ResendToMeWithInjectionTarget
    }
}
