/*
 * Refreshes Clerk notification recipients from the directory inside one Clerk transaction. Users
 * and groups get their display name and e-mail address copied from their directory entry, and
 * users also get their telephone. Each user's absences are renumbered, and recipients of any other
 * type are only reported. Afterwards every periodic absence is switched to use its start date. A
 * progress logger counts each recipient, a backup is taken before the commit when enabled and
 * something changed, and the task is finished only after the transaction is disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Clerk;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks
{
    public class ClerkConfigCleanupTask : TaskRunner
    {
        /// <summary>
        /// Defaults to true through the constructor. When false, changes are committed without a
        /// backup.
        /// </summary>
        private readonly bool _createBackup;

        public ClerkConfigCleanupTask(string redirectUri, bool verbose, int waitTime, ITasksService tasksService, User runAsUser, bool createBackup = true) : base(
            new Parameters("Run Clerk Config Cleanup Task", DBSchema.Root.TaskType.Clerk_ConfigCleanup, redirectUri, runAsUser)
            {
                Verbose = verbose,
                WaitTimeSeconds = waitTime
            }, tasksService)
        {
            _createBackup = createBackup;
        }

        protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope)
        {
            var transactionFactory = taskLifetimeScope.Resolve<ITransactionFactory>();
            var directoryServicesManager = taskLifetimeScope.Resolve<IDirectoryServicesManager>();
            var progressLogFactory = taskLifetimeScope.Resolve<NotificationRecipientProgressLoggerFactory>();

            // Start must come before the context is used, and Execute commits all edits made in
            // this block at once.
            using (var transaction = transactionFactory.CreateTransactionClerk(false))
            {
                transaction.Start();
                var context = transaction.Context;

                context.LoadEntities(out SellenorDBCollection<Clerk.NotificationRecipient> notificationRecipients);
                // The logger is built from the loaded collection, so its total equals the number
                // of recipients iterated below.
                var progressLogger = progressLogFactory.Create(report, notificationRecipients);
                var directory = directoryServicesManager.GetSearchDirectory();

                foreach (var notificationRecipient in notificationRecipients)
                {
                    switch (notificationRecipient)
                    {
                        case NotificationRecipientUser notificationRecipientUser:
                            UpdateNotificationRecipientUser(directory, notificationRecipientUser, progressLogger);
                            // Renumbering happens even when the directory lookup failed, because
                            // it does not depend on the user's directory entry.
                            ResetPriorities(notificationRecipientUser.AbsencesAbsentee);
                            break;
                        case NotificationRecipientGroup notificationRecipientGroup:
                            NotificationRecipientGroup(directory, notificationRecipientGroup, progressLogger);
                            break;
                        default:
                            progressLogger.LogUnprocessedType(notificationRecipient);
                            break;
                    }
                }

                context.LoadEntities(out SellenorDBCollection<AbsencePeriodic> periodicAbsences);
                foreach (var periodicAbsence in periodicAbsences)
                {
                    // The flag is set unconditionally on every periodic absence.
                    using (new SellenorDBEntity.KeepValueIfUnchanged(periodicAbsence))
                    {
                        periodicAbsence.UseStartDate = true;
                    }
                }

                // The change check runs after all edits, so the backup is skipped when no entity
                // ended up changed.
                if (_createBackup && context.HasChangedEntities())
                {
                    transaction.Backup();
                }

                transaction.Execute();
            }

            // Called after the using block, so the transaction is already disposed when the task
            // is reported as finished.
            FinishTaskData(null, report, tasksService);
        }

        /// <summary>
        /// Renumbers priorities from 1 in OrderByClassNameAndPriority order. For example, three
        /// absences of one class with priorities 5, 9 and 12 become 1, 2 and 3. An empty collection
        /// returns immediately.
        /// </summary>
        private static void ResetPriorities(IReadOnlyCollection<Absence> allAbsences)
        {
            if (!allAbsences.Any())
            {
                return;
            }

            long newPriority = 1;
            foreach (var absence in allAbsences.OrderByClassNameAndPriority())
            {
                using (new SellenorDBEntity.KeepValueIfUnchanged(absence))
                {
                    absence.Priority = newPriority++;
                }
            }
        }

        private static void NotificationRecipientGroup(IAccessDirectory dir, NotificationRecipientGroup group, NotificationRecipientProgressLogger progressLogger)
        {
            var directoryGroup = dir.GetGroupByIdentifier(group.DirectoryIdentifier, null);
            // A group missing from the directory is left unchanged and only reported.
            if (directoryGroup == null)
            {
                progressLogger.LogGroupNotFound(group);
                return;
            }

            // The new values are written inside a KeepValueIfUnchanged scope for the group. The
            // IsChanged flag that LogGroupProcessed reads afterwards decides which message is
            // reported.
            using (new SellenorDBEntity.KeepValueIfUnchanged(group))
            {
                group.DisplayName = directoryGroup.DisplayName;
                group.EmailAddress = directoryGroup.MainEmailAddress;
            }

            progressLogger.LogGroupProcessed(group);
        }

        private static void UpdateNotificationRecipientUser(IAccessDirectory dir, NotificationRecipientUser user, NotificationRecipientProgressLogger progressLogger)
        {
            var directoryUser = dir.GetUserByIdentifier(user.DirectoryIdentifier);
            if (directoryUser == null)
            {
                // A user missing from the directory is left unchanged and only reported.
                progressLogger.LogUserNotFound(user);
                return;
            }

            using (new SellenorDBEntity.KeepValueIfUnchanged(user))
            {
                user.DisplayName = directoryUser.DisplayName;
                user.EmailAddress = directoryUser.MainEmailAddress;
                user.Telephone = directoryUser.Telephone;

                // Additional addresses are fetched from the directory only for users who have
                // absences as absentee.
                if (user.AbsencesAbsentee.Count != 0)
                {
                    user.AdditionalEmailAddresses = new SellenorWStringArray(dir.GetEmailAddressesByUserIdentifier(user.DirectoryIdentifier, null));
                }
            }

            progressLogger.LogUserProcessed(user);
        }
    }
}
