/*
 * Classifies a job by its chain and decides which action kinds the job accepts. IsTransportJob
 * compares the chain's class key with three chain schemas, and IsAllowedAction uses that result to
 * choose one of two allow-lists.
 */
namespace TC
{
    using System;
    using System.Linq;

    using MelvoRa.Gemini.ToolConfiguration;

    public static class JobBaseExtensions
    {
        public static bool IsAllowedAction(this JobBase job, ActionBase action)
        {
            if (job.IsTransportJob())
            {
                if (action is ActionCopyToLocation || action is ActionCopyToMailbox || action is ActionDelete || action is ActionUserlist
                    || action is ActionSubjectExtension || action is ActionRunExternalProgram
                     || action is ActionMailTag || action is ActionXHeader || action is ActionReRoute
                     || action is ActionRemoveHeader || action is ActionCopyToLocation2 || action is ActionStopProcessing)
                {
                    return true;
                }

                var notification = action as ActionNotification;
                if (notification != null)
                {
                    // In transport jobs a notification is allowed only with RecipientsType 1 to 4,
                    // so type 5, for example, gives false.
                    return new[] { 1L, 2L, 3L, 4L }.Contains(
                        notification.RecipientsType);
                }
            }
            else
            {
                if (action is ActionCopyToLocation || action is ActionDelete || action is ActionReplaceData || action is ActionReplaceItem
                    || action is ActionSubjectExtension || action is ActionRunExternalProgram || action is ActionCopyToLocation2 || action is ActionStopProcessing)
                {
                    return true;
                }

                var notification = action as ActionNotification;
                if (notification != null)
                {
                    // Other jobs accept a notification only with RecipientsType 1 or 4, so type 2
                    // is refused here, though a transport job accepts it.
                    return new[] { 1L, 4L }.Contains(
                        notification.RecipientsType);
                }
            }

            // An action that is in neither list and is not a notification is refused.
            return false;
        }

        public static bool IsTransportJob(this JobBase job)
        {
            return job.Chain.ClassKey == ChainTransport.ClassSchema.ClassKey
                   || job.Chain.ClassKey == ChainMasterTrsprtAft.ClassSchema.ClassKey
                   || job.Chain.ClassKey == ChainMasterTrsprtBef.ClassSchema.ClassKey;
        }
    }
}
