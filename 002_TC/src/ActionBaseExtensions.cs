/*
 * Decides whether an action may be removed, using GetJobForAction to walk from the action through
 * its Sequence to the job that the sequence's schema relates to. The removal rules then differ by
 * whether JobBaseExtensions.IsTransportJob reports a transport chain.
 */
namespace TC
{
    using System;
    using System.Linq;

    using MelvoRa.Gemini;
    using MelvoRa.Gemini.ToolConfiguration;

    public static class ActionBaseExtensions
    {
        public static bool IsRemovableAction(this ActionBase action)
        {
            if (action is ActionSequence)
            {
                return false;
            }

            var job = action.GetJobForAction();
            // A null job, as for an action without a sequence, falls to the non-transport rules
            // below, because null == true is false.
            if (job?.IsTransportJob() == true)
            {
                // Each type listed here also appears in IsAllowedAction's transport list.
                if (action is ActionCopyToLocation || action is ActionCopyToMailbox || action is ActionDelete || action is ActionUserlist
                    || action is ActionSubjectExtension)
                {
                    return false;
                }

                var notification = action as ActionNotification;
                // A notification with RecipientsType 1, 2 or 3 stays; any other value, such as 4,
                // is removable.
                return notification == null ||
                       !new[] { 1L, 2L, 3L }.Contains(
                           notification.RecipientsType);
            }
            if (action is ActionCopyToLocation || action is ActionDelete || action is ActionReplaceData || action is ActionReplaceItem
                || action is ActionSubjectExtension)
            {
                return false;
            }

            var n = action as ActionNotification;
            // Outside transport jobs only RecipientsType 1 blocks removal, so a type 2
            // notification is removable here but not in a transport job.
            return n == null ||
                   !new[] { 1L }.Contains(n.RecipientsType);
        }

        /// <summary>
        /// Gets the action's job.
        /// It can be null, when the action is a sequence, or when the sequence is embedded.
        /// </summary>
        /// <param name="action">The action for which the job relationship is requested.</param>
        /// <returns>The related job.</returns>
        public static JobBase GetJobForAction(this ActionBase action)
        {
            if (action is ActionSequence)
            {
                return null;
            }

            var sequence = action.Sequence;
            if (sequence == null)
            {
                return null;
            }

            // Every relation element whose target schema is JobBase or a subtype is tried in
            // schema order, and the first non-null job wins.
            var schemaElementsOfJob = sequence.Schema.RelationElements.Where(se => se.RelatedSchema.IsRFLType(JobBase.ClassSchema));
            foreach (var jobReference in schemaElementsOfJob)
            {
                JobBase job;
                jobReference.GetData(sequence, out job);
                if (job != null)
                {
                    return job;
                }
            }

            return null;
        }
    }
}
