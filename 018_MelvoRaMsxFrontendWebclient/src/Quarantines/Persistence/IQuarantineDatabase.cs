/*
 * Provides typed data access to quarantine entries of a SellenorDBEntity type, with each call
 * scoped by a UserIdentifier. Filtered and keyed lookups return entries. Fill methods put
 * quarantine ids, servers, job types, job names and labels into lists that the caller supplies.
 * Batch updates on item id lists return an int.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence
{
    public interface IQuarantineDatabase<T>
        where T : SellenorDBEntity
    {
        SellenorDbListTotal<T> GetFilteredItems(UserIdentifier user, ClientFilter filter);

        /// <summary>
        /// Looks up one entry by its id string; the overload below finds it by server, location key
        /// and item key instead, and both default to the inbox direction.
        /// </summary>
        T GetItem(
            UserIdentifier user,
            string idStr, 
            DirectionOption direction = DirectionOption.Inbox);

        T GetItem(
            UserIdentifier user, 
            string server,
            string locationKey, 
            string itemKey, 
            DirectionOption direction= DirectionOption.Inbox);

        List<T> GetItems(UserIdentifier user, string[] ids, DirectionOption direction = DirectionOption.Inbox);

        void FillQuarantineIds(UserIdentifier user, List<QuarantineIdentifier> quarantines);

        void FillServers(UserIdentifier user, List<string> servers);

        void FillJobTypes(UserIdentifier user, List<JobType> jobTypes);

        void FillJobNames(UserIdentifier user, List<string> jobNames);

        void FillLabels(UserIdentifier user, List<string> labels);

        ICollection<ItemIdentifier> GetAllItemIds(UserIdentifier user, string locationId, string hostId);

        int DeleteItems(UserIdentifier user, ItemIdentifier.List ids);

        int DeleteItemsForAll(UserIdentifier user, ItemIdentifier.List ids);

        int SetSEForAll(UserIdentifier user, ItemIdentifier.List ids, SellenorRFLSchemaElement se, object val);

        int ChangeReviewStatusToBlocked(UserIdentifier user, ItemIdentifier.List ids);

        int ChangeReviewStatusToReleased(UserIdentifier user, ItemIdentifier.List ids);

        int ChangeLabel(UserIdentifier user, ItemIdentifier.List ids, string label);

        /// <summary>
        /// Takes ids as an array, recipients as a separate sequence and a timestamp;
        /// ignoreUserIdentifier stays false unless a caller passes true.
        /// </summary>
        int SetLastRequestDate(UserIdentifier user, string[] idCol, IEnumerable<string> recipients, SellenorDateTime now, bool ignoreUserIdentifier = false);
    }
}
