/*
 * Carries out release-to-mailbox and resend actions on quarantined mail items through remote
 * clients picked for the current tenant. Items are grouped by location, and one working client is
 * asked for. Each location is checked for access and then sent to that client as a single
 * semicolon-joined key list. If a call fails at the transport level, the processor asks for
 * another client and retries the same location. It stops early, marking leftover items bad, when
 * no client remains. Successful and failed item identifiers build up in two lists that form the
 * ActionResult. Only the successful ones reach the change log.
 */
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using TC;
using static MelvoRa.Msx.Frontend.Webclient.Quarantines.QuarantineItemExtensions;
using static MethodTimer.MethodTimerHelper;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    /// <summary>
    /// Runs quarantine actions through a client from the current tenant's client factory, failing
    /// over to the next client when a call cannot reach its server.
    /// </summary>
    public class MultiTenantRemotingActionProcessor : RemotingActionProcessor
    {
        /// <summary>
        /// Shared by both action methods. SetPrimaryServerNames primes it with the items' servers.
        /// Each later Create call returns a client wrapper with Client and ServerName, or null once
        /// none is left.
        /// </summary>
        private readonly IWorkingClientForCurrentTenantFactory _workingClientForCurrentTenantFactory;

        public MultiTenantRemotingActionProcessor(
            ILogger<MultiTenantRemotingActionProcessor> logger,
            string username,
            bool accessCheckNeeded,
            IRemotingClientFactory remotingClientFactory,
            IMailDataCompressor mailDataCompressor,
            IChangeLogService changeLogService,
            WebClientConfiguration configurationWebClient,
            IAccessService accessService,
            IControllerServicesAccessChecker controllerServicesAccessChecker,
            IWorkingClientForCurrentTenantFactory workingClientForCurrentTenantFactory,
            ICurrentUserService currentUserService)
            : base(
                logger,
                username,
                accessCheckNeeded,
                remotingClientFactory,
                mailDataCompressor,
                changeLogService,
                configurationWebClient,
                accessService,
                controllerServicesAccessChecker,
                currentUserService)
        {
            _workingClientForCurrentTenantFactory = workingClientForCurrentTenantFactory;
        }

        /// <summary>
        /// Releases items back to mailboxes, one remote call per location. The result's good list
        /// holds items the server accepted. The bad list holds items refused for access, named in a
        /// fault message, or left over when no client could be reached.
        /// </summary>
        protected override ActionResult ReleaseToMailboxInternal(
            ICollection<QuarantineItem> items,
            bool forceInbox,
            bool move,
            SellenorRFLSchemaElement seAcc,
            bool allowAnonymous,
            QuarantineType quarantineType)
        {
            // Raw Stopwatch timestamp; the finally block turns the difference into milliseconds
            // for the method timer log, even on early return or exception.
            var sw = Stopwatch.GetTimestamp();
            try
            {
                // Dictionary from location key to that location's items; ExtractIdentifiers later
                // looks items up in it by key.
                var locations = items.GroupItemsByLocation();

                var goodItems = new ItemIdentifier.List();
                var badItems = new ItemIdentifier.List();

                // The distinct server names of the items make the factory prefer the servers that
                // hold them.
                var servernames = items.ServerNamesDistinct();

                // Use servernames from relevant items to find a client ready to serve this.
                _workingClientForCurrentTenantFactory.SetPrimaryServerNames(servernames);
                var workingClient = _workingClientForCurrentTenantFactory.Create();

                // No server found. Unable to resend any item.
                if (workingClient == null)
                {
                    LogNoServerAvailable();

                    // With no client at all, every item, whatever its location, is reported as
                    // failed and no change log entry is written.
                    var all = items.ToItemIdentifierList();
                    badItems.AddRange(all);

                    return new ActionResult(goodItems, badItems);
                }

                // Case-insensitive set of locations whose outcome is settled. When failover runs
                // out of clients, items in locations not in this set are reported as remaining.
                var processedLocationKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                foreach (var loc in locations)
                {
                    var locationKey = loc.Key;
                    // Joins the location's item keys with ';', e.g. keys "a" and "b" give "a;b".
                    // ExtractIdentifiers splits on the same separator.
                    var itemKeyList = string.Join(";", loc.Value.ItemKeys());

                    // Check overall quarantines access. Exclude quarantine from operation if missing (even if user has explicit access to some items).
                    if (seAcc != null && !HasAccess(locationKey, seAcc))
                    {
                        LogItemsCouldNotResentAccessDenied(itemKeyList, locationKey);

                        // Every item of the denied location goes into the bad list, and the
                        // location is skipped without any remote call.
                        var ids = ExtractIdentifiers(locations, locationKey, itemKeyList);
                        badItems.AddRange(ids);

                        continue;
                    }

                    // Don't move items in case of missing access right DeleteItem.
                    if (move && !HasAccess(locationKey, ObjAccess.AR_LocationBase.MemberSchema.DeleteItem))
                    {
                        LogItemWillNotDeletedInsufficientPermissions(itemKeyList, locationKey);
                        move = false;
                    }

                    // The Try method returns false only on CommunicationException or WebException.
                    // In that case nothing was recorded for this location, so it is retried
                    // unchanged on the next client. The loop ends once a call returns true or the
                    // factory yields null.
                    while (!TryReleaseToMailbox(workingClient.Client, locationKey, itemKeyList, forceInbox, move, locations, workingClient.ServerName, goodItems, processedLocationKeys, badItems))
                    {
                        // Get another working client in case the call fails
                        workingClient = _workingClientForCurrentTenantFactory.Create();
                        if (workingClient == null)
                        {
                            // Items whose location key is not in processedLocationKeys, compared
                            // case-insensitively, are reported as failed when no client is left.
                            var remainingIdentifiers = GetRemainingIdentifiers(items, processedLocationKeys);
                            LogNoServerLeft(remainingIdentifiers);

                            badItems.AddRange(remainingIdentifiers);

                            return new ActionResult(goodItems, badItems);
                        }
                    }
                }

                // The change log gets only the items the server accepted, written once after every
                // location has been handled.
                ChangeLogService.AddReleaseToMailbox(goodItems.Items, quarantineType);
                return new ActionResult(goodItems, badItems);
            }
            finally
            {
                var stop = Stopwatch.GetTimestamp();
                var rawElapsed = stop - sw;
                // TimestampToTicks, from the static MethodTimerHelper import, scales the raw
                // Stopwatch difference into TimeSpan ticks.
                var stopwatchElapsed = new TimeSpan((long)(TimestampToTicks * rawElapsed));
                // Logs the elapsed whole milliseconds against the running method, identified by
                // reflection.
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)stopwatchElapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Resends items to recipients or an injection target, using the same grouping, access
        /// checks and client failover as ReleaseToMailboxInternal. The change log entry chosen
        /// depends on resendAction, and direction is passed into that entry.
        /// </summary>
        protected override ActionResult ResendInternal(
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
            DirectionOption direction = DirectionOption.Inbox)
        {
            var sw = Stopwatch.GetTimestamp();
            try
            {
                // Materialized once so that every location's call and the change log see the same
                // recipients; a null sequence stays null.
                var recipientsList = recipients?.ToList();
                var locations = items.GroupItemsByLocation();

                var goodItems = new ItemIdentifier.List();
                var badItems = new ItemIdentifier.List();

                var servernames = items.ServerNamesDistinct();

                // Use servernames from relevant items to find a client ready to serve this.
                _workingClientForCurrentTenantFactory.SetPrimaryServerNames(servernames);
                var workingClient = _workingClientForCurrentTenantFactory.Create();

                // No server found. Unable to resend any item.
                if (workingClient == null)
                {
                    LogNoServerAvailable();

                    var all = items.ToItemIdentifierList();
                    badItems.AddRange(all);

                    return new ActionResult(goodItems, badItems);
                }

                // Resolved once before the loop, so every location and the change log use the same
                // target.
                var injectTarget = GetInjectTarget(injectTo);
                var processedLocationKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                foreach (var loc in locations)
                {
                    var locationKey = loc.Key;
                    var itemKeyList = string.Join(";", loc.Value.ItemKeys());

                    // Check overall quarantines access. Exclude quarantine from operation if missing (even if user has explicit access to some items).
                    if (seAcc != null && !HasAccess(locationKey, seAcc))
                    {
                        LogItemsCouldNotResentAccessDenied(itemKeyList, locationKey);

                        var ids = ExtractIdentifiers(locations, locationKey, itemKeyList);
                        badItems.AddRange(ids);

                        continue;
                    }

                    // Don't move items in case of missing access right DeleteItem.
                    if (move && !HasAccess(locationKey, ObjAccess.AR_LocationBase.MemberSchema.DeleteItem))
                    {
                        LogItemWillNotDeletedInsufficientPermissions(itemKeyList, locationKey);
                        move = false;
                    }

                    // Same retry contract as the release loop: false means a transport failure, so
                    // the same location is retried on a freshly created client.
                    while (!TryResendMultipleItems(recipientsList, move, extendSubject, workingClient.Client, locationKey, itemKeyList, injectTarget, locations, workingClient.ServerName, goodItems, processedLocationKeys, badItems, processingBehaviour))
                    {
                        // Get another working client in case the call fails
                        workingClient = _workingClientForCurrentTenantFactory.Create();
                        if (workingClient == null)
                        {
                            var remainingIdentifiers = GetRemainingIdentifiers(items, processedLocationKeys);
                            LogNoServerLeft(remainingIdentifiers);

                            badItems.AddRange(remainingIdentifiers);

                            return new ActionResult(goodItems, badItems);
                        }
                    }
                }

                // Runs only when the loop finished without running out of clients; the early
                // return above writes no change log entry.
                AddChangelogEntries(goodItems, recipientsList, quarantineType, resendAction, direction, injectTarget);
                return new ActionResult(goodItems, badItems);
            }
            finally
            {
                var stop = Stopwatch.GetTimestamp();
                var rawElapsed = stop - sw;
                var stopwatchElapsed = new TimeSpan((long)(TimestampToTicks * rawElapsed));
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)stopwatchElapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Uses the requested target only when Root.ValidateInjectionTarget accepts it, and
        /// otherwise the configured WebClientConfiguration.InjectTo. For example, a rejected
        /// injectTo yields the configured value.
        /// </summary>
        private long GetInjectTarget(long injectTo)
        {
            long injectTarget = ConfigurationWebClient.InjectTo;
            if (Root.ValidateInjectionTarget(injectTo))
            {
                injectTarget = injectTo;
            }

            return injectTarget;
        }

        /// <summary>
        /// Writes one change log entry for the accepted items, with a call that depends on
        /// resendAction. Release, ReleaseWithSubject and ResendWithSubject leave out recipients. An
        /// action not listed in the switch writes nothing.
        /// </summary>
        private void AddChangelogEntries(ItemIdentifier.List goodItems, IReadOnlyCollection<string> recipients, QuarantineType quarantineType, ResendAction resendAction, DirectionOption direction, long injectTarget)
        {
            var sw = Stopwatch.GetTimestamp();
            try
            {
                // The numeric target is cast straight to the enum, so the value must match a
                // Root.InjectionTarget member.
                var injectionTarget = (Root.InjectionTarget)injectTarget;
                switch (resendAction)
                {
                    case ResendAction.Resend:
                        ChangeLogService.AddResendQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    recipients,
                                    quarantineType,
                                    direction);
                        break;

                    case ResendAction.ResendToMe:
                        ChangeLogService.AddResendToMeQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    recipients,
                                    quarantineType,
                                    direction);
                        break;

                    case ResendAction.Release:
                        ChangeLogService.AddReleaseQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    quarantineType,
                                    direction);
                        break;

                    case ResendAction.ResendToOwner:
                        ChangeLogService.AddResendToOwnerQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    recipients,
                                    quarantineType,
                                    direction);
                        break;

                    case ResendAction.ReleaseWithSubject:
                        ChangeLogService.AddReleaseWithSubjectQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    quarantineType,
                                    direction);
                        break;

                    case ResendAction.ResendWithSubject:
                        ChangeLogService.AddResendWithSubjectQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    quarantineType,
                                    direction);
                        break;

                    case ResendAction.ResendToMeWithInjectionTarget:
                        ChangeLogService.AddResendToMeWithInjectionTargetQuarantineItems(
                                    goodItems.Items,
                                    injectionTarget,
                                    recipients,
                                    quarantineType,
                                    direction);
                        break;
                }
            }
            finally
            {
                var stop = Stopwatch.GetTimestamp();
                var rawElapsed = stop - sw;
                var stopwatchElapsed = new TimeSpan((long)(TimestampToTicks * rawElapsed));
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)stopwatchElapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Sends one location's key list to a single client and records the outcome. It returns
        /// true when the outcome is settled, either full success or a server-side fault. It returns
        /// false, recording nothing, when the server could not be reached, so the caller can fail
        /// over.
        /// </summary>
        private bool TryReleaseToMailbox(
            Client client,
            string locationKey,
            string itemKeyList,
            bool ForceInbox,
            bool move,
            Dictionary<string, List<QuarantineItem>> locations,
            string servername,
            ItemIdentifier.List goodItems,
            HashSet<string> processedLocationKeys,
            ItemIdentifier.List badItems)
        {
            var sw = Stopwatch.GetTimestamp();
            try
            {
                var result = false;
                try
                {
                    // If this call returns without throwing, every key in the list counts as
                    // successful.
                    client.ReleaseToMailbox(locationKey, itemKeyList, ForceInbox, move);
                    var ids = ExtractIdentifiers(locations, locationKey, itemKeyList);
                    goodItems.AddRange(ids);

                    Logger.LogDebug("All items have been resent succesfully.");
                    processedLocationKeys.Add(locationKey);
                    result = true;
                }
                catch (FaultException ex)
                {
                    LogItemCouldNotRelesent(locationKey, servername, ex);

                    // The fault message is read as a ';'-separated list of item keys; items of
                    // this location matching those keys become bad.
                    var badIds = ExtractIdentifiers(locations, locationKey, ex.Message);
                    badItems.AddRange(badIds);

                    // The keys that ExtractItemKeys returns from the original list and the fault
                    // message are recorded as successful for this location.
                    var fixedItemKeyList = ExtractItemKeys(itemKeyList, ex.Message);
                    var goodIds2 = ExtractIdentifiers(locations, locationKey, fixedItemKeyList);
                    goodItems.AddRange(goodIds2);

                    processedLocationKeys.Add(locationKey);
                    result = true;
                }
                catch (CommunicationException ex)
                {
                    LogServerNotAvailable(locationKey, itemKeyList, servername, ex);
                    result = false;
                }
                catch (System.Web.Services.Protocols.SoapException ex)
                {
                    // A SOAP fault is handled like a FaultException: the message's keys are bad,
                    // the keys from ExtractItemKeys are good, and true is returned.
                    LogItemCouldNotRelesent(locationKey, servername, ex);

                    var badIds = ExtractIdentifiers(locations, locationKey, ex.Message);
                    badItems.AddRange(badIds);

                    var fixedItemKeyList = ExtractItemKeys(itemKeyList, ex.Message);
                    var goodIds = ExtractIdentifiers(locations, locationKey, fixedItemKeyList);
                    goodItems.AddRange(goodIds);

                    result = true;
                }
                catch (System.Net.WebException ex)
                {
                    LogServerNotAvailable(locationKey, itemKeyList, servername, ex);
                    result = false;
                }

                return result;
            }
            finally
            {
                var stop = Stopwatch.GetTimestamp();
                var rawElapsed = stop - sw;
                var stopwatchElapsed = new TimeSpan((long)(TimestampToTicks * rawElapsed));
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)stopwatchElapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Resends one location's items through a single client. The true/false contract and
        /// exception handling are the same as TryReleaseToMailbox, but the remote call is
        /// CallResendMultipleItems with recipients, injection target, subject and processing
        /// options.
        /// </summary>
        private bool TryResendMultipleItems(
            IReadOnlyCollection<string> recipients,
            bool move,
            bool extendSubject,
            Client client,
            string locationKey,
            string itemKeyList,
            long injectTarget,
            Dictionary<string, List<QuarantineItem>> locations,
            string servername,
            ItemIdentifier.List goodItems,
            HashSet<string> processedLocationKeys,
            ItemIdentifier.List badItems,
            ProcessingBehaviour processingBehaviour)
        {
            var sw = Stopwatch.GetTimestamp();
            try
            {
                var result = false;
                try
                {
                    // If this call returns without throwing, the whole key list counts as resent.
                    CallResendMultipleItems(client, locationKey, itemKeyList, injectTarget, recipients, move, extendSubject, processingBehaviour);
                    var ids = ExtractIdentifiers(locations, locationKey, itemKeyList);
                    goodItems.AddRange(ids);

                    Logger.LogDebug("All items have been resent succesfully.");
                    processedLocationKeys.Add(locationKey);
                    result = true;
                }
                catch (FaultException ex)
                {
                    LogItemCouldNotRelesent(locationKey, servername, ex);

                    // As in the release path, the fault message is split on ';' to find this
                    // location's failed items.
                    var badIds = ExtractIdentifiers(locations, locationKey, ex.Message);
                    badItems.AddRange(badIds);

                    var fixedItemKeyList = ExtractItemKeys(itemKeyList, ex.Message);
                    var goodIds = ExtractIdentifiers(locations, locationKey, fixedItemKeyList);
                    goodItems.AddRange(goodIds);

                    processedLocationKeys.Add(locationKey);
                    result = true;
                }
                catch (CommunicationException ex)
                {
                    // Returning false without recording anything lets the caller try the same
                    // location on the next client.
                    LogServerNotAvailable(locationKey, itemKeyList, servername, ex);
                    result = false;
                }
                catch (System.Web.Services.Protocols.SoapException ex)
                {
                    LogItemCouldNotRelesent(locationKey, servername, ex);

                    var badIds = ExtractIdentifiers(locations, locationKey, ex.Message);
                    badItems.AddRange(badIds);

                    var fixedItemKeyList = ExtractItemKeys(itemKeyList, ex.Message);
                    var goodIds = ExtractIdentifiers(locations, locationKey, fixedItemKeyList);
                    goodItems.AddRange(goodIds);

                    result = true;
                }
                catch (System.Net.WebException ex)
                {
                    LogServerNotAvailable(locationKey, itemKeyList, servername, ex);
                    result = false;
                }
                return result;
            }
            finally
            {
                var stop = Stopwatch.GetTimestamp();
                var rawElapsed = stop - sw;
                var stopwatchElapsed = new TimeSpan((long)(TimestampToTicks * rawElapsed));
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)stopwatchElapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Turns a ';'-separated key string into identifiers of matching items in one location. For
        /// example, "A;;b" splits into "A" and "b" and matches items keyed "a" or "B". An empty
        /// string matches nothing.
        /// </summary>
        private static IEnumerable<ItemIdentifier> ExtractIdentifiers(
            IReadOnlyDictionary<string, List<QuarantineItem>> locations,
            string locationKey,
            string itemKeyList)
        {
            var sw = Stopwatch.GetTimestamp();
            try
            {
                var itemKeys = itemKeyList.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                // The location key is matched case-insensitively. First throws
                // InvalidOperationException if no location matches.
                var loc = locations.First(l => string.Equals(locationKey, l.Key, StringComparison.OrdinalIgnoreCase));

                // Only items whose ItemKey is in the split list, compared case-insensitively, are
                // returned; keys with no matching item are dropped silently.
                return loc.Value
                    .Where(qi => itemKeys.Contains(qi.ItemKey, StringComparer.OrdinalIgnoreCase))
                    .ToItemIdentifierList();
            }
            finally
            {
                var stop = Stopwatch.GetTimestamp();
                var rawElapsed = stop - sw;
                var stopwatchElapsed = new TimeSpan((long)(TimestampToTicks * rawElapsed));
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)stopwatchElapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Returns identifiers for items whose LocationKey is not among the processed keys, or for
        /// all items when processedLocKeys is null.
        /// </summary>
        private static IReadOnlyCollection<ItemIdentifier> GetRemainingIdentifiers(ICollection<QuarantineItem> qiList, IEnumerable<string> processedLocKeys)
        {
            return qiList.Where(qi => processedLocKeys == null || !processedLocKeys.Contains(qi.LocationKey)).ToItemIdentifierList();
        }

        private void LogNoServerAvailable()
        {
            // Logged once when the factory yields no client before any location is tried.
            Logger.LogWarning("No items could not be resent from any quarantine (no server was found to process).");
        }

        private void LogNoServerLeft(IReadOnlyCollection<ItemIdentifier> remainingIdentifiers)
        {
            // Logs how many items were added to the bad list when failover ran out of clients.
            Logger.LogError("No server left to resend remaining {RemainingIdentifierCount} item(s)", remainingIdentifiers.Count);
        }

        private void LogItemWillNotDeletedInsufficientPermissions(string itemKeyList, string locationKey)
        {
            // The move flag has already been cleared for this location, so the items are still
            // sent but kept in quarantine.
            Logger.LogWarning("Item(s) {ItemKeyList} will not be deleted from quarantine {LocationKey} (permission denied). Will be resent w/o deleting anyway.", itemKeyList, locationKey);
        }

        private void LogItemsCouldNotResentAccessDenied(string itemKeyList, string locationKey)
        {
            Logger.LogWarning("Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey}(access was denied).", itemKeyList, locationKey);
        }

        private void LogServerNotAvailable(string locationKey, string itemKeyList, string servername, Exception ex)
        {
            // Passes the exception for its stack trace and also its message as a structured field,
            // along with the server that failed.
            Logger.LogWarning(ex, "Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey} using server {Servername}: Details: {ExceptionMessage}", itemKeyList, locationKey, servername, ex.Message);
        }

        private void LogItemCouldNotRelesent(string locationKey, string servername, Exception ex)
        {
            // The exception message fills the item-key slot, since the fault message carries the
            // failed item keys.
            Logger.LogWarning(ex, "Item(s) {ExceptionMessage} could not be resent from quarantine {LocationKey} using server {Servername}.", ex.Message, locationKey, servername);
        }
    }
}
