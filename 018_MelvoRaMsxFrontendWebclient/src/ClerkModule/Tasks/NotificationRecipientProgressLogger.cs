/*
 * Counts the notification recipients handled by the cleanup task and writes progress to both the
 * task report and the logger. Users, groups and unhandled types each have their own counter. Every
 * Log call first increments the matching counter, then checks whether a progress line is due, and
 * then adds its own message.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks
{
    public class NotificationRecipientProgressLogger
    {

        /// <summary>
        /// Fixed when the logger is created, so recipients added to the collection later are not
        /// counted.
        /// </summary>
        private readonly int _notificationRecipientsTotal;
        private readonly ILogger<NotificationRecipientProgressLogger> _logger;
        private readonly IReport _report;
        private int _recipientGroupsProcessed;
        private int _recipientUsersProcessed;
        private int _unprocessedTypeProcessed;

        public NotificationRecipientProgressLogger(ILogger<NotificationRecipientProgressLogger> logger, IReport report, SellenorDBCollection<Clerk.NotificationRecipient> notificationRecipients)
        {
            _logger = logger;
            _report = report;
            _notificationRecipientsTotal = notificationRecipients.Count;

        }
        private void IncreaseUserProcessed()
        {
            _recipientUsersProcessed += 1;
            LogProgress();
        }

        private void IncreaseGroupProcessed()
        {
            _recipientGroupsProcessed += 1;
            LogProgress();
        }

        private void IncreaseUnprocessed()
        {
            _unprocessedTypeProcessed += 1;
            LogProgress();
        }

        public void LogUserNotFound(Clerk.NotificationRecipientUser user)
        {
            // A user that was not found still counts as processed, so the final progress line is
            // reached.
            IncreaseUserProcessed();

            // Nothing is removed here: the message only reports the object that would be affected.
            _report.Add($"User with OID '{user.DirectoryIdentifier}' was no longer found in directory. Would remove user object with GeminiID '{user.GeminiID}'.");
            _logger.LogWarning("User with OID '{UserDirectoryIdentifier}' was no longer found in directory. Would remove user object with GeminiID '{UserGeminiId}'.",
                user.DirectoryIdentifier, user.GeminiID);
        }

        public void LogUserProcessed(Clerk.NotificationRecipientUser user)
        {
            IncreaseUserProcessed();

            // IsChanged is read after the update, so it reflects whether the copied values
            // produced a change. This line is written only to the verbose report.
            _report.AddVerbose(user.IsChanged
                ? $"User with OID '{user.DirectoryIdentifier}' processed with value updates."
                : $"User with OID '{user.DirectoryIdentifier}' processed without value updates.");
        }

        public void LogGroupNotFound(Clerk.NotificationRecipientGroup group)
        {
            IncreaseGroupProcessed();

            _report.Add($"Group with OID '{group.DirectoryIdentifier}' was no longer found in directory. Would remove group object with GeminiID '{group.GeminiID}'.");
            _logger.LogWarning("Group with OID '{GroupDirectoryIdentifier}' was no longer found in directory. Would remove group object with GeminiID '{GroupGeminiId}'.",
                group.DirectoryIdentifier, group.GeminiID);
        }

        public void LogGroupProcessed(Clerk.NotificationRecipientGroup group)
        {
            IncreaseGroupProcessed();

            _report.AddVerbose(group.IsChanged
                ? $"Group with OID '{group.DirectoryIdentifier}' processed with value updates."
                : $"Group with OID '{group.DirectoryIdentifier}' processed without value updates.");
        }

        public void LogUnprocessedType(Clerk.NotificationRecipient notificationRecipient)
        {
            // Recipients of unhandled types also count toward the progress total.
            IncreaseUnprocessed();

            _report.Add($"Unprocessed notification recipient of type '{notificationRecipient.GetType().Name}'");
        }

        private int NumberOfProccesNotificationRecipients()
        {
            // The sum of all three counters, which is compared against the total.
            return _recipientUsersProcessed + _recipientGroupsProcessed + _unprocessedTypeProcessed;
        }

        /// <summary>
        /// Writes a line at every multiple of 100 and once more at the end. For example, with a
        /// total of 250 it writes at 100, 200 and 250; with a total of 200 it writes at 100 and 200
        /// only once each. With no recipients this is never called.
        /// </summary>
        private void LogProgress()
        {
            var numberOfProcessed = NumberOfProccesNotificationRecipients();
            var division100 = numberOfProcessed % 100 == 0;
            var allProcessed = numberOfProcessed == _notificationRecipientsTotal;

            if (division100 || allProcessed)
            {
                _report.Add($"Processed {numberOfProcessed} of {_notificationRecipientsTotal} notification recipients.");
                _logger.LogInformation("Processed {AlreadyProcessed} of {NotificationRecipientsTotal} notification recipients.", numberOfProcessed, _notificationRecipientsTotal);

            }
        }
    }
}
