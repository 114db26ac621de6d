/*
 * Sends quarantine release and resend requests to remote servers for a single tenant. The incoming
 * items are grouped by server name and then by quarantine location, and each location's item keys
 * go to that server's remoting client in one call. Before the call, a per-location access check
 * either skips the location or downgrades a move to a non-move. Each item ends in the success list
 * or the invalid list, including partial failures reported through fault messages. Only the
 * successes are written to the change log before the combined ActionResult is returned.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Web.Services.Protocols;
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Serializing;
using Microsoft.Extensions.Logging;
using TC;
using ActionResult = MelvoRa.Msx.Frontend.Serializing.ActionResult;
using QuarantineItem = TC.QuarantineItem;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    public class SingleTenantRemotingActionProcessor : RemotingActionProcessor
    {
        /// <summary>
        /// Adds no state of its own: every dependency is handed to RemotingActionProcessor, and the
        /// protected members used below (Logger, Username, RemotingClientFactory, ChangeLogService,
        /// ConfigurationWebClient) come from it.
        /// </summary>
        public SingleTenantRemotingActionProcessor(ILogger<SingleTenantRemotingActionProcessor> logger, string username, bool accessCheckNeeded, IRemotingClientFactory remotingClientFactory, IMailDataCompressor mailDataCompressor, IChangeLogService changeLogService, WebClientConfiguration configurationWebClient, IAccessService accessService, IControllerServicesAccessChecker controllerServicesAccessChecker, ICurrentUserService currentUserService) :
            base(logger, username, accessCheckNeeded, remotingClientFactory, mailDataCompressor, changeLogService, configurationWebClient, accessService, controllerServicesAccessChecker, currentUserService)
        {

        }

        #region Protected Methods
        /// <summary>
        /// Releases the items into their mailboxes, one remote call per server and location pair. A
        /// failure at one location does not stop the loop, so the result can mix successes and
        /// invalid items from several servers.
        /// </summary>
        protected override ActionResult ReleaseToMailboxInternal(ICollection<QuarantineItem> items, bool forceInbox, bool move, SellenorRFLSchemaElement seAcc, bool allowAnonymous, QuarantineType quarantineType)
        {
            // These two lists collect the outcome of every location and become the two halves of
            // the returned ActionResult.
            ItemIdentifier.List invalidItems = new ItemIdentifier.List();
            ItemIdentifier.List successItems = new ItemIdentifier.List();
            // Grouping happens here: ServerNames yields each distinct server, and itemList[server]
            // exposes that server's location keys, each mapped to one string holding all the item
            // keys for that location.
            ItemList itemList = new ItemList(items);
            foreach (string server in itemList.ServerNames)    // Loop over server names
            {
                // Items without a server name cannot be routed anywhere, so all identifiers
                // grouped under the empty or null name are marked invalid at once and no client is
                // created for them.
                if (string.IsNullOrEmpty(server))
                {
                    var itemsServerMissing = itemList.ExtractIdentifiers(server);
                    Logger.LogError("Cannot resend {InvalidItemsCount} item(s): ServerName is not set in item(s) (no server can be contacted)", itemsServerMissing.Count);
                    invalidItems.AddRange(itemsServerMissing);
                    continue;
                }
                // One client is created per server and reused for all of that server's locations;
                // exceptions thrown here are not caught by the per-location handlers below.
                Client remote = RemotingClientFactory.CreateRemotingClient(server, Username, allowAnonymous);
                foreach (string locationKey in itemList[server].LocationKeys)    // Send releaseToMailbox (but only for one quarantine as the processor can only handles one store)
                {
                    string itemKeyList = itemList[server][locationKey];
                    // A null seAcc skips this extra right check entirely. When access is denied,
                    // every item of this location is marked invalid and the server is not called.
                    if (seAcc != null && !HasAccess(locationKey, seAcc))
                    {
                        Logger.LogWarning("Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey} server {Servername} (access was denied).", itemKeyList, locationKey, server);
                        invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                    }
                    else
                    {
                        bool moveItems = move;
                        // A move without the DeleteItem right on the location does not reject the
                        // items: they are still released, only with moveItems set to false. The
                        // local copy keeps the caller's move value unchanged for the next
                        // location.
                        if (moveItems && !HasAccess(locationKey, ObjAccess.AR_LocationBase.MemberSchema.DeleteItem))
                        {
                            Logger.LogWarning("Item(s) {ItemKeyList} could not be deleted from quarantine {LocationKey} server {Servername}", itemKeyList, locationKey, server);
                            moveItems = false;
                        }
                        try
                        {
                            remote.ReleaseToMailbox(locationKey, itemKeyList, forceInbox, moveItems);
                            // The call returned normally, so every key sent for this location
                            // counts as released.
                            successItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                            Logger.LogDebug("All items have been resent succesfully.");
                        }
                        catch (FaultException fex)
                        {
                            // A fault is read as a partial failure, with the message text treated
                            // as the keys that failed; the remaining keys of the location still
                            // count as released.
                            Logger.LogWarning(fex, "Item(s) {ExceptionMessage} could not be resent from quarantine " +
                                                    "{LocationKey} server {Servername}.", fex.Message, locationKey, server);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, fex.Message));
                            var goodItems = ExtractItemKeys(itemKeyList, fex.Message);
                            successItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, goodItems));
                        }
                        catch (CommunicationException comex)
                        {
                            // FaultException derives from CommunicationException, so the fault
                            // handler above must stay first. Other communication errors give no
                            // per-item detail, so the whole location is marked invalid.
                            Logger.LogError(comex, "Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey}" +
                                                    " server {Servername}: Details: {ExceptionMessage}",
                                                    itemKeyList, locationKey, server, comex.Message);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                        }
                        catch (SoapException soapex)
                        {
                            // Handled like the fault case: the SOAP message supplies the failed
                            // keys, and ExtractItemKeys returns the rest of itemKeyList as
                            // released.
                            Logger.LogWarning(soapex, "Item(s) {ExceptionMessage} could not be resent from quarantine {LocationKey} server {Servername}.",
                                                      soapex.Message, locationKey, server);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, soapex.Message));
                            var goodItems = ExtractItemKeys(itemKeyList, soapex.Message);
                            successItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, goodItems));
                        }
                        catch (WebException webex)
                        {
                            // A transport-level failure likewise marks every key of this location
                            // invalid.
                            Logger.LogError(webex, "Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey} server" +
                                                   " {Servername}: Details: {ExceptionMessage}",
                                                   itemKeyList, locationKey, server, webex.Message);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                        }
                    }
                }   // End locations loop
            }   // End server loop
            // Only successful items are logged, once, after all servers have been processed. An
            // exception escaping the loops, such as one from client creation, skips this entry.
            ChangeLogService.AddReleaseToMailbox(successItems.Items, quarantineType);
            return new ActionResult(successItems, invalidItems, null);
        }

        /// <summary>
        /// Resends the items with the same server and location grouping, access checks and error
        /// sorting as ReleaseToMailboxInternal, but goes through CallResendMultipleItems and
        /// records the change log according to resendAction.
        /// </summary>
        protected override ActionResult ResendInternal(ICollection<QuarantineItem> items, IEnumerable<string> recipients, long injectTo, bool move, bool extendSubject, SellenorRFLSchemaElement seAcc, bool allowAnonymous, QuarantineType quarantineType, RemotingActionProcessor.ResendAction resendAction, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Outbox)
        {
            // Recipients are enumerated once so that every location call and the change log see
            // the same list; a null sequence stays null.
            var recipientsMaterialized = recipients?.ToList();
            // Example: if Root.ValidateInjectionTarget rejects the passed injectTo, the configured
            // default is used for every call and is also the target written to the change log.
            long injectTarget = ConfigurationWebClient.InjectTo; // Use default value if no value is chosen
            if (Root.ValidateInjectionTarget(injectTo)) // Overwrite default value if a valid one is selected
                injectTarget = injectTo;
            ItemIdentifier.List invalidItems = new ItemIdentifier.List();
            ItemIdentifier.List goodItems = new ItemIdentifier.List();
            ItemList itemList = new ItemList(items);
            foreach (string server in itemList.ServerNames)     // Do loop over server names
            {
                if (string.IsNullOrEmpty(server))
                {
                    var itemsServerMissing = itemList.ExtractIdentifiers(server);
                    Logger.LogError("Cannot resend {InvalidItemsCount} item(s): ServerName is not set in item(s) (no server can be contacted)", itemsServerMissing.Count);
                    invalidItems.AddRange(itemsServerMissing);
                    continue;
                }
                // As in the release path, one client per server, shared by all of that server's
                // locations.
                Client remote = RemotingClientFactory.CreateRemotingClient(server, Username, allowAnonymous);
                foreach (string locationKey in itemList[server].LocationKeys)    // Send resend (but only for one quarantine as the processor can only handles one store)
                {
                    string itemKeyList = itemList[server][locationKey];
                    // Same rule as for release: with a non-null seAcc, a denied location is marked
                    // invalid as a whole and is not sent.
                    if (seAcc != null && !HasAccess(locationKey, seAcc))
                    {
                        Logger.LogWarning("Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey} server {Servername} (access was denied).", itemKeyList, locationKey, server);
                        invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                    }
                    else
                    {
                        bool moveItems = move;
                        // Without the DeleteItem right the resend still happens, but not as a
                        // move.
                        if (moveItems && !HasAccess(locationKey, ObjAccess.AR_LocationBase.MemberSchema.DeleteItem))
                        {
                            Logger.LogWarning("Item(s) {ItemKeyList} could not be deleted from quarantine {LocationKey} server {Servername}", itemKeyList, locationKey, server);
                            moveItems = false;
                        }
                        try
                        {
                            // The validated or default injectTarget and the materialized
                            // recipients are passed unchanged for every location.
                            CallResendMultipleItems(remote, locationKey, itemKeyList, injectTarget, recipientsMaterialized,
                                                    moveItems, extendSubject, processingBehaviour);
                            goodItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                            Logger.LogDebug("All items have been resent succesfully.");
                        }
                        catch (FaultException fex)
                        {
                            Logger.LogWarning(fex, "Item(s) {ExceptionMessage} could not be resent from quarantine {LocationKey} server {Servername}.",
                                fex.Message, locationKey, server);
                            // The fault message is split into failed keys; ExtractItemKeys yields
                            // the rest of itemKeyList as succeeded.
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, fex.Message));
                            var gItems = ExtractItemKeys(itemKeyList, fex.Message);
                            goodItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, gItems));
                        }
                        catch (CommunicationException comex)
                        {
                            // Must stay after the FaultException handler, because FaultException
                            // is a subclass; here the whole location fails.
                            Logger.LogError(comex, "Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey} " +
                                "server {Servername}: Details: {ExceptionMessage}",
                                itemKeyList, locationKey, server, comex.Message);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                        }
                        catch (SoapException soapex)
                        {
                            // Partial failure: the message names the failed keys, and the
                            // remainder of itemKeyList is counted as resent.
                            Logger.LogWarning(soapex, "Item(s) {ExceptionMessage} could not be resent from quarantine {LocationKey} server {Servername}.", soapex.Message, locationKey, server);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, soapex.Message));
                            var gItems = ExtractItemKeys(itemKeyList, soapex.Message);
                            goodItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, gItems));
                        }
                        catch (WebException webex)
                        {
                            // A web error gives no per-item detail, so every key of the location
                            // is invalid.
                            Logger.LogError(webex, "Item(s) {ItemKeyList} could not be resent from quarantine {LocationKey} server {Servername}: Details: {ExceptionMessage}", itemKeyList, locationKey, server, webex.Message);
                            invalidItems.AddRange(itemList.ExtractIdentifiers(server, locationKey, itemKeyList));
                        }
                    }
                }   // End locations loop
            }   // End server loop
            // The change log receives only the resent items, together with the injection target
            // actually used rather than the one requested.
            AddChangelogEntries(goodItems, recipientsMaterialized, quarantineType, resendAction, direction, injectTarget);
            return new ActionResult(goodItems, invalidItems, null);
        }

        /// <summary>
        /// Chooses the change log call that matches resendAction. Release, ReleaseWithSubject and
        /// ResendWithSubject are logged without recipients, and a value matching no case writes
        /// nothing.
        /// </summary>
        private void AddChangelogEntries(ItemIdentifier.List goodItems, IReadOnlyCollection<string> recipientsMaterialized, QuarantineType quarantineType, ResendAction resendAction, DirectionOption direction, long injectTarget)
        {
            // The timing is logged in the finally block, so it is recorded even when a change log
            // call throws.
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // injectTarget was either accepted by Root.ValidateInjectionTarget or taken from
                // configuration, so it is cast here without a further check.
                var injectionTarget = (Root.InjectionTarget) injectTarget;
                switch (resendAction)
                {
                    case ResendAction.Resend:
                        ChangeLogService.AddResendQuarantineItems(goodItems.Items, injectionTarget, recipientsMaterialized, quarantineType, direction);
                        break;
                    case ResendAction.ResendToMe:
                        ChangeLogService.AddResendToMeQuarantineItems(goodItems.Items, injectionTarget, recipientsMaterialized, quarantineType, direction);
                        break;
                    case ResendAction.Release:
                        ChangeLogService.AddReleaseQuarantineItems(goodItems.Items, injectionTarget, quarantineType, direction);
                        break;
                    case ResendAction.ResendToOwner:
                        ChangeLogService.AddResendToOwnerQuarantineItems(goodItems.Items, injectionTarget, recipientsMaterialized, quarantineType, direction);
                        break;
                    case ResendAction.ReleaseWithSubject:
                        ChangeLogService.AddReleaseWithSubjectQuarantineItems(goodItems.Items, injectionTarget, quarantineType, direction);
                        break;
                    case ResendAction.ResendWithSubject:
                        ChangeLogService.AddResendWithSubjectQuarantineItems(goodItems.Items, injectionTarget, quarantineType, direction);
                        break;
                    case ResendAction.ResendToMeWithInjectionTarget:
                        ChangeLogService.AddResendToMeWithInjectionTargetQuarantineItems(goodItems.Items, injectionTarget, recipientsMaterialized, quarantineType, direction);
                        break;
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        #endregion
    }
}
