/*
 * Marks quarantined content that the signed-in user may not release because they sent it
 * themselves, where the item's location forbids release by its sender. Both public entry points
 * pass a location key and a sender address into one private check. That check first gets the IDs
 * of review locations with the NoReleaseBySender option, taken from the disallowed-sender cache or
 * else loaded from the store and written back to the cache. It then compares the sender with the
 * current user's addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public static class SenderFilter
    {
        /// <summary>
        /// Only ever sets ReleaseForbidden to true and never clears it, then returns the same
        /// collection so calls can be chained.
        /// </summary>
        public static ICollection<Content> MarkForbidden(this ICollection<Content> data, ICurrentUserService currentUserService, ITransactionFactory transactionFactory, IDisallowedSenderCache disallowedSenderCache)
        {
            foreach (Content c in data)
            {
                if (!c.IsSenderAllowedToRelease(currentUserService, transactionFactory, disallowedSenderCache))
                {
                    c.ReleaseForbidden = true;
                }
            }

            return data;
        }

        private static bool IsSenderAllowedToRelease(this Content content, ICurrentUserService currentUserService, ITransactionFactory transactionFactory, IDisallowedSenderCache disallowedSenderCache)
        {
            // For Content, the QuarantineId serves as the location key that is matched against the
            // disallowed location IDs.
            return IsSenderAllowedToRelease(content.QuarantineId, content.Sender, currentUserService, transactionFactory, disallowedSenderCache);
        }

        public static bool IsSenderAllowedToRelease(this TC.QuarantineItem quarantineItem, ICurrentUserService currentUserService, ITransactionFactory transactionFactory, IDisallowedSenderCache disallowedSenderCache)
        {
            return IsSenderAllowedToRelease(quarantineItem.LocationKey, quarantineItem.Sender, currentUserService, transactionFactory, disallowedSenderCache);
        }

        private static bool IsSenderAllowedToRelease(string locationKey, string sender, ICurrentUserService currentUserService, ITransactionFactory transactionFactory, IDisallowedSenderCache disallowedSenderCache)
        {
            // The user's addresses are compared ignoring case, and the set is rebuilt on each
            // call, so once per item in MarkForbidden.
            IEnumerable<string> emails = currentUserService.GetCurrentUser().AllEmail
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase);

            // Release is allowed if any one of the three conditions holds. For example, if
            // location "L1" is disallowed, the sender is "Bob@x" and the user owns "bob@x", all
            // three fail, so the result is false.
            return !GetDisallowSender(transactionFactory, disallowedSenderCache).Contains(locationKey) || //location does not forbid release by sender
                    string.IsNullOrEmpty(sender) || //empty sender: all users can release
                    !emails.Contains(sender); //sender is not current user
        }

        private static IEnumerable<string> GetDisallowSender(ITransactionFactory transactionFactory, IDisallowedSenderCache disallowedSenderCache)
        {
            // On a cache hit no query runs; on a miss the list is built and stored with Set.
            if (disallowedSenderCache.TryGet(out List<string>? disallowedSenders)) 
                return disallowedSenders;
            // Keeps only review locations whose options forbid release by sender, and turns each
            // ID into a string so it can be compared with location keys.
            disallowedSenders = GetReviewerLocations(transactionFactory)
                .Where(qi => qi.ReviewOptions.NoReleaseBySender)
                .Select(qi => qi.ID.ToString())
                .ToList();
            disallowedSenderCache.Set(disallowedSenders);
            
            return disallowedSenders;
        }

        private static SellenorDBCollection<TC.LocationBase> GetReviewerLocations(ITransactionFactory transactionFactory)
        {
            SellenorDBSelector selector = new(true);
            selector.AddNode(SellenorDBFilter.F(TC.LocationBase.MemberSchema.LocType, TC.Root.LocationType.Review));
            // Asks for ReviewOptions to be loaded with each location, which the NoReleaseBySender
            // filter above reads.
            ReferenceResolving refRes = new() { ReferencedSchemataToAdd = { [TC.LocationBase.ClassSchema] = new [] { TC.ReviewOptions.ClassSchema } } };
            transactionFactory.CreateReadonlyContextTC(refRes).LoadEntities(out SellenorDBCollection<TC.LocationBase> qt, selector);
            return qt;
        }
    }
}
