/*
 * Turns quarantine items into Content objects, optionally attaching the access rights of each
 * item's location, and logs how long the conversion took. Access results are cached per location
 * key, so items sharing a location trigger one check, and CreateGeminiId turns the numeric key
 * into the identifier that check takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using ObjAccess.Poco;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public static class QuarantineItemExtensions
    {
        public static List<Content> ToContentList(this ICollection<QuarantineItem> items, bool addAccessRights, ICurrentUserService currentUserService, ISecurityContextManager securityContextManager, WebClientConfiguration configurationWebClient, IControllerServicesAccessChecker accessChecker)
        {
            var timestamp = Stopwatch.GetTimestamp();
            try
            {
                var user = currentUserService.GetCurrentUser();
                // Maps a location key to its access right; a null value records that no rights
                // were attached, so later items with that key skip the check too. For keys "5",
                // "5", "7" only two checks run.
                var locationKey2Ar = new Dictionary<string, AccessRight>();
                using (var context = securityContextManager.GetSecurityContextReadOnly(user))
                {
                    // ToList forces the deferred Select while the security context is still open
                    // and before the finally block measures time.
                    return items.Select(i =>
                    {
                        // Multi-tenant display applies only when configured and the user is
                        // neither owner master nor master.
                        var multiTenant = configurationWebClient.MultiTenant && !currentUserService.IsUserOwnerMaster() && !currentUserService.IsMaster();

                        var content = new Content(i, multiTenant);

                        var locationKey = i.LocationKey;
                        if (locationKey2Ar.TryGetValue(locationKey, out var ar))
                        {
                            content.Access = ar;
                            return content;
                        }

                        // Rights are attached only when requested, the check passes and it yields
                        // a non-null access object, which Fill copies into one AccessRight shared
                        // by every item at that location.
                        if (addAccessRights && accessChecker.CheckAccess(CreateGeminiId(locationKey), LocationBase.ClassSchema, out var access) && (object) access != null)
                        {
                            var accessRight = new AccessRight();
                            accessRight.Fill(access, true);
                            locationKey2Ar[locationKey] = accessRight;
                            content.Access = accessRight;
                            return content;
                        }

                        locationKey2Ar[locationKey] = null;
                        content.Access = null;
                        return content;
                    }).ToList();
                }
            }
            finally
            {
                var endTimestamp = Stopwatch.GetTimestamp();
                var elapsedTicks = endTimestamp - timestamp;
                // Stopwatch ticks are scaled into TimeSpan ticks; the logged value is truncated to
                // whole milliseconds and is written even when conversion throws.
                var elapsed = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(QuarantineItemExtensions).GetMethod("ToContentList", new Type[] {typeof(ICollection<QuarantineItem>), typeof(bool), typeof(ICurrentUserService), typeof(ISecurityContextManager), typeof(WebClientConfiguration), typeof(IControllerServicesAccessChecker) }), (long) elapsed.TotalMilliseconds);
            }
        }

        private static string CreateGeminiId(string locationKey)
        {
            // A key that is not a valid long makes long.Parse throw, aborting the whole
            // conversion.
            var key = long.Parse(locationKey);
            return FileSystemLocation.ClassSchema.CreateGeminiId(key);
        }

        public static ItemIdentifier ToItemIdentifier(this QuarantineItem item)
        {
            return new ItemIdentifier(item);
        }

        public static List<ItemIdentifier> ToItemIdentifierList(this IEnumerable<QuarantineItem> item)
        {
            return item.Select(x => x.ToItemIdentifier()).ToList();
        }
    }
}
