/*
 * Runs a background task that pushes each user's Clerk absence policy onto that user's
 * non-template absences, then reports what it touched. RunTask loads every user in one Clerk
 * transaction and looks up a one-time or periodic policy once per user and policy type. It tests
 * each policy on in-memory copies through CanApplyPolicy before ApplyPolicyToAbsence or
 * ApplyPolicyToAbsenceOneTime copy template values onto the real absence. ReplacePolicy then
 * refreshes the absence's effective policy. After the transaction commits, the change-log entries
 * are written, and the per-user AppliedPolicy records are serialized to JSON as the task result.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Linq;
using System.IO;

using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using ExceptionNotImplemented = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotImplemented;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using ObjAccess;
using Autofac;
using MelvoRa.Cymerel;
using Clerk;
using DBSchema;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks
{
    /// <summary>
    /// This class represents a task, which applies the policies to the users.
    /// </summary>
    public class ApplyPolicyTask : TaskRunner
    {
        /// <inheritdoc />
        public ApplyPolicyTask(string redirectUri, bool verbose, int waitTime, ITasksService tasksService, Authentication.User runAsUser)
            : base(new Parameters("Apply Clerk policy", DBSchema.Root.TaskType.Clerk_ApplyPolicy, redirectUri, runAsUser) { Verbose = verbose, WaitTimeSeconds = waitTime }, tasksService)
        { }

        /// <summary>
        /// Holds one detached set of entities: the absence, the policy and the policy template, all
        /// copied into the same in-memory context, so a policy can be tried without touching the
        /// transaction's entities.
        /// </summary>
        private sealed class Copy
        {
            /// <summary>
            /// Copy of the user's absence, with its EffectivePolicy cleared.
            /// </summary>
            public Absence Absence { get; set; }
            /// <summary>
            /// Copy of the policy, which is the object that ApplyPolicyToAbsence reads its
            /// per-member flags from during the trial.
            /// </summary>
            public PolicyAbsence Policy { get; set; }
            /// <summary>
            /// Copy of the policy's template absence, which supplies the target values.
            /// </summary>
            public Absence Template { get; set; }
        }

        /// <inheritdoc />
        protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope)
        {
            // Both services are checked before any database work, so a missing argument fails
            // before a transaction is opened.
            if (tasksService == null)
            {
                throw new System.ArgumentNullException(nameof(tasksService));
            }
            if (taskLifetimeScope is null)
            {
                throw new System.ArgumentNullException(nameof(taskLifetimeScope));
            }
            // Every service comes from the task's own lifetime scope, not from the constructor, so
            // each run resolves its own instances.
            var transactionFactory = taskLifetimeScope.Resolve<ITransactionFactory>();
            var clerkAbsenceService = taskLifetimeScope.Resolve<IClerkAbsenceService>();
            var sessionDataEncyptor = taskLifetimeScope.Resolve<ISessionDataEncyptor>();
            var directoryInitParametersFactory = taskLifetimeScope.Resolve<IDirectoryInitParametersFactory>();
            var directoryServicesManager = taskLifetimeScope.Resolve<IDirectoryServicesManager>();

            // AppliedPolicy records are created in this separate in-memory context, so they are
            // never part of the Clerk transaction and are only serialized at the end.
            var taskContext = SellenorDBDatabase.CreateMemoryContext();
            var appliedPolicies = new SellenorDBCollection<AppliedPolicy>(); 
            // Taken once, so every AppliedPolicy record from one run carries the same application
            // date.
            SellenorDateTime applicationDate = SellenorDateTime.Now;

            using (var transaction = transactionFactory.CreateTransactionClerk(true))
            {
                var ctxClerk = transaction.Context;
                int countUsers = 0;
                int countAbsences = 0;
                report.Add("Started...");
                Stopwatch runTime = Stopwatch.StartNew();
                // Called after each user and each absence as well, so progress is pushed to the
                // task service while the run is in progress.
                UpdateTaskData(report, tasksService);
                var changeLogEntries = new List<IChangeLogEntry>();

                DirectoryInitParameters directoryInitParameters = directoryInitParametersFactory.CreateInstance();
                IAccessDirectory accessDirectory = DirectoryServices.GetDirectory(directoryInitParameters);

                // Directory parameters stored on the task take precedence, and the manager's
                // defaults are used only when the task has none.
                var additionalParameters = taskParameter.DirectoryParameters ?? directoryServicesManager.GetAdditionalParameters();

                // Loads every NotificationRecipientUser in the Clerk context, and each one is
                // visited in turn.
                ctxClerk.LoadEntities(out SellenorDBCollection<NotificationRecipientUser> users);
                foreach (var user in users)
                {
                    // The two flags decide at the end of the user whether the user's detailed
                    // report goes into the main report or is shrunk to one verbose line.
                    bool someAbsenceHasBeenChanged = false;
                    bool someAbsenceCannotBeChanged = false;
                    Report userReport = new Report(true, string.Empty);
                    userReport.Add($"Processing user '{user.DisplayName}'...");
                    // Caches the policy lookup per policy class for this user only. A null result
                    // is stored as well, so a missing policy or a missing directory user is looked
                    // up only once for each absence type.
                    Dictionary<string, PolicyAbsence> appliedPoliciesToUser = new Dictionary<string, PolicyAbsence>();

                    // Template absences are excluded, so only the user's real absences are
                    // changed.
                    var abs = user.AbsencesAbsentee.Where(e => !e.IsTemplate).ToList();
                    // Users without real absences are skipped before an AppliedPolicy is created,
                    // and they are not added to countUsers.
                    if (!abs.Any())
                    {
                        UpdateTaskData(report, tasksService);
                        continue;
                    }
                    // One record per user, filled in as absences are handled. It is kept only if
                    // at least one absence had a policy applied.
                    AppliedPolicy appliedPolicy = Contexts.CreateInstance<AppliedPolicy>(taskContext);
                    appliedPolicy.ApplicationDate = applicationDate;
                    appliedPolicy.AffectedUser = user.DisplayName;
                    appliedPolicy.AffectedUserIdentifier = user.DirectoryIdentifier;
                    foreach (var absence in abs)
                    {
                        Report absenceReport = new Report(true, string.Empty);
                        absenceReport.Add($"Processing absence '{absence.DisplayName}'...");
                        // The change-log object is created before any edit, so it can capture the
                        // absence's state before the policy is applied.
                        ChangeLogObject chg = new ChangeLogObject(absence, ObjAccess.Root.ChangeType.Edit);
                        bool changed;
                        bool policyApplied;
                        switch (absence)
                        {
                            case AbsenceOneTime oneTime:
                                PolicyAbsenceOneTime policyOneTime;
                                // The first one-time absence triggers the directory and policy
                                // lookup, and later one-time absences of the same user reuse the
                                // cached result.
                                if (appliedPoliciesToUser.ContainsKey(PolicyAbsenceOneTime.ClassSchema.ClassName))
                                {
                                    policyOneTime = (PolicyAbsenceOneTime)appliedPoliciesToUser[PolicyAbsenceOneTime.ClassSchema.ClassName];
                                }
                                else
                                {
                                    policyOneTime = GetPolicyForUser<PolicyAbsenceOneTime>(user, AbsenceOneTime.ClassSchema, ctxClerk, additionalParameters, report, clerkAbsenceService, directoryInitParameters, accessDirectory, sessionDataEncyptor);
                                    appliedPoliciesToUser[PolicyAbsenceOneTime.ClassSchema.ClassName] = policyOneTime;
                                    if (policyOneTime != null)
                                    {
                                        // The policy name is recorded only at the first lookup,
                                        // which is the only time the value can change.
                                        appliedPolicy.AppliedPolicyOneTime = policyOneTime.DisplayName;
                                    }
                                }
                                // With no policy, nothing is copied from a template, but
                                // ReplacePolicy below still runs with a null policy.
                                if (policyOneTime == null)
                                {
                                    changed = false;
                                    policyApplied = false;
                                }
                                else
                                {
                                    // A trial run on copies. If validation of the would-be result
                                    // fails, the real absence is left as it is.
                                    if (!CanApplyPolicy(oneTime, policyOneTime, policyOneTime.Template, absenceReport, clerkAbsenceService))
                                    {
                                        // A rejected absence still counts toward the absence
                                        // total, but it skips ReplacePolicy, the change log and
                                        // AffectedAbsences.
                                        countAbsences++;
                                        absenceReport.Add($"Processing absence '{absence.DisplayName}' stopped.");
                                        UpdateTaskData(report, tasksService);
                                        userReport.Add(absenceReport, " ");
                                        someAbsenceCannotBeChanged = true;
                                        // Moves on to the next absence of the same user. The rest
                                        // of this iteration, including ReplacePolicy, is skipped.
                                        continue;
                                    }
                                    ReportDelegate repDel = new ReportDelegate(absenceReport, "# ");
                                    // Copies the template values onto the real absence. The result
                                    // tells whether any member actually changed.
                                    changed = ApplyPolicyToAbsenceOneTime(chg, oneTime, policyOneTime, repDel);
                                    policyApplied = true;
                                }
                                // Runs whether or not member values changed, so the absence's
                                // effective policy is brought in line with the current policy in
                                // both cases.
                                ReplacePolicy(chg, absence, policyOneTime, clerkAbsenceService);
                                break;
                            case AbsencePeriodic periodic:
                                PolicyAbsencePeriodic policy;
                                // Same caching and lookup as the one-time branch, keyed by the
                                // periodic policy class name.
                                if (appliedPoliciesToUser.ContainsKey(PolicyAbsencePeriodic.ClassSchema.ClassName))
                                {
                                    policy = (PolicyAbsencePeriodic)appliedPoliciesToUser[PolicyAbsencePeriodic.ClassSchema.ClassName];
                                }
                                else
                                {
                                    policy = GetPolicyForUser<PolicyAbsencePeriodic>(user, AbsencePeriodic.ClassSchema, ctxClerk, additionalParameters, report, clerkAbsenceService, directoryInitParameters, accessDirectory, sessionDataEncyptor);
                                    appliedPoliciesToUser[PolicyAbsencePeriodic.ClassSchema.ClassName] = policy;
                                    if (policy != null)
                                    {
                                        appliedPolicy.AppliedPolicyPeriodic = policy.DisplayName;
                                    }
                                }
                                if (policy == null)
                                {
                                    changed = false;
                                    policyApplied = false;
                                }
                                else
                                {
                                    // The periodic case uses the same trial as the one-time case.
                                    // Only the shared members are checked, because the periodic
                                    // apply method adds no members of its own.
                                    if (!CanApplyPolicy(periodic, policy, policy.Template, absenceReport, clerkAbsenceService))
                                    {
                                        countAbsences++;
                                        absenceReport.Add($"Processing absence '{absence.DisplayName}' stopped.");
                                        UpdateTaskData(report, tasksService);
                                        userReport.Add(absenceReport, " ");
                                        someAbsenceCannotBeChanged = true;
                                        continue;
                                    }
                                    ReportDelegate repDel = new ReportDelegate(absenceReport, "#");
                                    changed = ApplyPolicyToAbsencePeriodic(chg, periodic, policy, repDel);
                                    policyApplied = true;
                                }
                                ReplacePolicy(chg, absence, policy, clerkAbsenceService);
                                break;
                            default:
                                // Any other absence type stops the whole task. The exception
                                // leaves the using block before transaction.Execute, so nothing
                                // from this run is committed.
                                throw new ExceptionNotImplemented($"Absence schema {absence.Schema.ClassName} is not implemented.");
                        }
                        // Only absences with real changes produce a change-log entry. AddChanges
                        // records the state after the edit next to the state captured at creation.
                        if (changed)
                        {
                            chg.AddChanges(absence);
                            changeLogEntries.Add(chg);
                            someAbsenceHasBeenChanged = true;
                            userReport.AddVerbose(absenceReport, " ");
                            absenceReport.Add($"Processing absence '{absence.DisplayName}' done.");
                        }
                        else
                        {
                            userReport.AddVerbose($"Absence '{absence.DisplayName}' was not changed.");
                        }
                        // An absence counts as affected whenever a policy was applied, even if no
                        // member value differed from the template.
                        if (policyApplied)
                        {
                            appliedPolicy.AffectedAbsences.Add(absence.DisplayName);
                        }
                        countAbsences++;
                        UpdateTaskData(report, tasksService);
                    }
                    // Users whose absences all had no policy or were all rejected leave no
                    // AppliedPolicy in the result.
                    if (appliedPolicy.AffectedAbsences.Count != 0)
                    {
                        appliedPolicies.Add(appliedPolicy);
                    }
                    // The detailed user report goes into the main report only when something
                    // changed or was rejected. Otherwise a single verbose line is written.
                    if (someAbsenceHasBeenChanged || someAbsenceCannotBeChanged)
                    {
                        userReport.Add($"Processing user '{user.DisplayName}' done.");
                        report.Add(userReport, "# ");
                    }
                    else
                    {
                        report.AddVerbose($"User '{user.DisplayName}' has no changed absences of {user.AbsencesAbsentee.Count}.");
                    }
                    countUsers++;
                }
                // All absence and effective-policy edits across all users are committed together
                // at this point.
                transaction.Execute();
                // Change logs are written only after the commit has returned, so an exception from
                // Execute leaves no log entries.
                changeLogService.AddChangeLogs(changeLogEntries);
                report.Add($"Finished. Seen {countUsers} user(s), {countAbsences} absence(s). Time taken :{MelvoRa.Cymerel.SellenorDuration.AsString(runTime.Elapsed, true, true)}");
            }
            // Runs after the transaction is disposed and hands the JSON list of AppliedPolicy
            // records to the task service as the task's result data.
            FinishTaskData(Serialize(appliedPolicies), report, tasksService);
        }

        /// <summary>
        /// The periodic case has no members of its own, so it only passes the policy's template to
        /// the shared routine.
        /// </summary>
        private static bool ApplyPolicyToAbsencePeriodic(IChangeCollector clob, AbsencePeriodic abs, PolicyAbsencePeriodic pol, IReport rep)
        {
            return ApplyPolicyToAbsence(clob, abs, pol, pol.Template, rep);
        }

        /// <summary>
        /// Walks every member that policies control. A policy flag of 2 leaves that member alone,
        /// and any other value makes the absence take the template's value if it differs. Relation
        /// members are registered with the change collector before they are reassigned, so the log
        /// can show their old target. Returns true if at least one member was overwritten.
        /// </summary>
        private static bool ApplyPolicyToAbsence(IChangeCollector clob, Absence abs, PolicyAbsence pol, Absence tpl, IReport rep)
        {
            bool changed = false;
            // Enum-valued members are only logged in verbose mode and are not registered with the
            // collector as relations.
            if (pol.NotifySender != 2)
            {
                if (abs.NotifySender != tpl.NotifySender)
                {
                    rep.AddVerbose($"Reset NotifySender to {(Clerk.Root.SenderNotificationMode)tpl.NotifySender}");
                    abs.NotifySender = tpl.NotifySender;
                    changed = true;
                }
            }
            if (pol.SenderNotification != 2)
            {
                if (abs.SenderNotification != tpl.SenderNotification)
                {
                    WriteChangeToReport("SenderNotification", abs.SenderNotification, tpl.SenderNotification, rep);
                    // The before-state is registered before the assignment, so the collector still
                    // sees the old recipient.
                    clob.SetBeforeRelationSingle(Absence.MemberSchema.SenderNotification, true);
                    abs.SenderNotification = tpl.SenderNotification;
                    changed = true;
                }
            }
            if (pol.ForwardToDeputy != 2)
            {
                if (abs.ForwardToDeputy != tpl.ForwardToDeputy)
                {
                    rep.AddVerbose($"Reset ForwardToDeputy to {(Clerk.Root.ForwardMode)tpl.ForwardToDeputy}");
                    abs.ForwardToDeputy = tpl.ForwardToDeputy;
                    changed = true;
                }
            }
            if (pol.DeputyNotification != 2)
            {
                if (abs.DeputyNotification != tpl.DeputyNotification)
                {
                    WriteChangeToReport("DeputyNotification", abs.DeputyNotification, tpl.DeputyNotification, rep);
                    clob.SetBeforeRelationSingle(Absence.MemberSchema.DeputyNotification, true);
                    abs.DeputyNotification = tpl.DeputyNotification;
                    changed = true;
                }
            }
            if (pol.Deputy != 2)
            {
                if (abs.Deputy != tpl.Deputy)
                {
                    WriteChangeToReport("Deputy", abs.Deputy, tpl.Deputy, rep);
                    clob.SetBeforeRelationSingle(Absence.MemberSchema.Deputy, true);
                    abs.Deputy = tpl.Deputy;
                    changed = true;
                }
            }
            // Rules are compared as a set. Any difference replaces all of the absence's rules with
            // the template's rules, and single rules are never patched.
            if (pol.Rules != 2)
            {
                // Registered even when the rules later turn out equal, so the collector always has
                // the before-state for the rules relation.
                clob.SetBeforeRelationMulti(Absence.MemberSchema.Rules, false);
                var absRules = abs.Rules;
                var tplRules = tpl.Rules;
                // Example: the absence has 3 rules and the template has 2. The counts differ, so
                // all 3 are deleted and the template's 2 are assigned without any further
                // comparison.
                if (absRules.Count != tplRules.Count)
                {
                    foreach (var rule in absRules)
                    {
                        // Deletion goes through the policy's context, which is the context the
                        // absence lives in during both the trial and the real run.
                        pol.DBContext.DeleteEntity(rule);
                    }
                    abs.Rules = tplRules;
                    changed = true;
                }
                else
                {
                    // Both lists are sorted by Priority in place before they are zipped, so the
                    // comparison does not depend on load order.
                    SellenorDBSelector sort = new SellenorDBSelector(true);
                    sort.AddNode(SellenorDBSort.S(Rule.MemberSchema.Priority, true));
                    absRules.Apply(sort);
                    tplRules.Apply(sort);
                    // Example: two rules on each side with priorities 1 and 2. If the pair with
                    // priority 2 differs, every absence rule is deleted and replaced. The break
                    // stops the loop so the replacement happens only once.
                    foreach (var p in absRules.Zip(tplRules, (r1, r2) => new KeyValuePair<Rule, Rule>(r1, r2)))
                    {
                        if (!Entities.IsEqual(p.Key, p.Value, true))
                        {
                            foreach (var rule in absRules)
                            {
                                pol.DBContext.DeleteEntity(rule);
                            }
                            abs.Rules = tplRules;
                            changed = true;
                            break;
                        }
                    }
                }
            }
            if (pol.SenderNotificationExternal != 2)
            {
                if (abs.SenderNotificationExternal != tpl.SenderNotificationExternal)
                {
                    WriteChangeToReport("SenderNotificationExternal", abs.SenderNotificationExternal, tpl.SenderNotificationExternal, rep);
                    clob.SetBeforeRelationSingle(Absence.MemberSchema.SenderNotificationExternal, true);
                    abs.SenderNotificationExternal = tpl.SenderNotificationExternal;
                    changed = true;
                }
            }
            if (pol.NotificationFrequency != 2)
            {
                if (abs.NotificationFrequency != tpl.NotificationFrequency)
                {
                    rep.AddVerbose($"Reset NotificationFrequency to {(Clerk.Root.NotificationMode)tpl.NotificationFrequency}");
                    abs.NotificationFrequency = tpl.NotificationFrequency;
                    changed = true;
                }
            }
            // Timezone is compared as a plain value, and the template's value is written as it is.
            if (pol.Timezone != 2)
            {
                if (abs.Timezone != tpl.Timezone)
                {
                    rep.AddVerbose($"Reset Timezone to '{tpl.Timezone}'");
                    abs.Timezone = tpl.Timezone;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Copies an absence into the given context together with every related entity that the
        /// policy members and the validation may read, so the copy resolves its relations without
        /// the original context.
        /// </summary>
        private static Absence CopyAbsenceAndDependencies(SellenorDBContext ctx, Absence abs)
        {
            var copy = ctx.CopyToContext(abs);
            // Cleared so the trial copy does not carry the absence's current effective policy into
            // the checks.
            copy.EffectivePolicy = null;
            ctx.CopyToContext(abs.SenderNotification);
            ctx.CopyToContext(abs.DeputyNotification);
            ctx.CopyToContext(abs.Absentee);
            ctx.CopyToContext(abs.Deputy);
            ctx.CopyToContext(abs.VIPs);
            // Each rule's recipient is copied along with the rule, so rule comparison and
            // reference checks on the copy can reach it.
            foreach (var rule in abs.Rules)
            {
                ctx.CopyToContext(rule);
                ctx.CopyToContext(rule.Recipient);
            }
            ctx.CopyToContext(abs.SenderNotificationExternal);
            // One-time absences have two more notification relations that
            // ApplyPolicyToAbsenceOneTime may change, so they are copied too.
            if (abs is AbsenceOneTime oneTime)
            {
                ctx.CopyToContext(oneTime.SenderNotificationRetro);
                ctx.CopyToContext(oneTime.SenderNotificationRetroExternal);
            }
            return copy;
        }

        /// <summary>
        /// Writes one verbose line for a changed recipient relation. A null before-value is shown
        /// as NULL, and a null after-value produces a removal line.
        /// </summary>
        private static void WriteChangeToReport(string name, NotificationRecipient before, NotificationRecipient after, IReport rep)
        {
            string beforeName = before != null ? $"'{before.DisplayName}'" : "NULL";
            if (after != null)
            {
                rep.AddVerbose($"Reset {name} from {beforeName} to {after.DisplayName}");
            }
            else
            {
                // The removal line formats the old recipient object itself rather than its
                // DisplayName.
                rep.AddVerbose($"Removed {before} as {name}.");
            }
        }

        /// <summary>
        /// Same report format as the recipient overload, for notification template relations.
        /// </summary>
        private static void WriteChangeToReport(string name, NotificationTpl before, NotificationTpl after, IReport rep)
        {
            string beforeName = before != null ? $"'{before.DisplayName}'" : "NULL";
            if (after != null)
            {
                rep.AddVerbose($"Reset {name} from {beforeName} to '{after.DisplayName}'");
            }
            else
            {
                rep.AddVerbose($"Removed {before} as {name}.");
            }
        }

        /// <summary>
        /// Applies the shared members first and then the four retroactive members that only
        /// one-time absences and their policies have. The flag value 2 has the same skip meaning as
        /// in the shared routine.
        /// </summary>
        private static bool ApplyPolicyToAbsenceOneTime(IChangeCollector clob, AbsenceOneTime abs, PolicyAbsenceOneTime pol, IReport rep)
        {
            var tpl = pol.Template;
            // The shared result is kept and may still be set to true by the retroactive members
            // below.
            bool changed = ApplyPolicyToAbsence(clob, abs, pol as PolicyAbsence, tpl, rep);
            if (pol.NotifyRetroactiveSender != 2)
            {
                if (abs.NotifyRetroactiveSender != tpl.NotifyRetroactiveSender)
                {
                    rep.AddVerbose($"Reset NotifyRetroactiveSender to {tpl.NotifyRetroactiveSender}");
                    abs.NotifyRetroactiveSender = tpl.NotifyRetroactiveSender;
                    changed = true;
                }
            }
            if (pol.ForwardRetroactiveDeputy != 2)
            {
                if (abs.ForwardRetroactiveDeputy != tpl.ForwardRetroactiveDeputy)
                {
                    rep.AddVerbose($"Reset ForwardRetroactiveDeputy to {tpl.ForwardRetroactiveDeputy}");
                    abs.ForwardRetroactiveDeputy = tpl.ForwardRetroactiveDeputy;
                    changed = true;
                }
            }
            if (pol.SenderNotificationRetro != 2)
            {
                if (abs.SenderNotificationRetro != tpl.SenderNotificationRetro)
                {
                    WriteChangeToReport("SenderNotificationRetro", abs.SenderNotificationRetro, tpl.SenderNotificationRetro, rep);
                    // The before-state is registered before the assignment, like the shared
                    // relation members.
                    clob.SetBeforeRelationSingle(AbsenceOneTime.MemberSchema.SenderNotificationRetro, true);
                    abs.SenderNotificationRetro = tpl.SenderNotificationRetro;
                    changed = true;
                }
            }
            if (pol.SenderNotificationRetroExternal != 2)
            {
                if (abs.SenderNotificationRetroExternal != tpl.SenderNotificationRetroExternal)
                {
                    WriteChangeToReport("SenderNotificationRetroExternal", abs.SenderNotificationRetroExternal, tpl.SenderNotificationRetroExternal, rep);
                    clob.SetBeforeRelationSingle(AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, true);
                    abs.SenderNotificationRetroExternal = tpl.SenderNotificationRetroExternal;
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Converts the AppliedPolicy entities to their Clerk POCO type and writes them as indented
        /// JSON through Newtonsoft.Json. The returned string is what the task stores as its result.
        /// </summary>
        private static string Serialize(IEnumerable<AppliedPolicy> col)
        {
            var list = PocoEntity.Import<Clerk.Poco.AppliedPolicy, AppliedPolicy>(col);
            using (TextWriter tw = new StringWriter())
            {
                var serializer = Newtonsoft.Json.JsonSerializer.Create();
                serializer.Formatting = Newtonsoft.Json.Formatting.Indented;
                serializer.Serialize(tw, list);
                // The writer is flushed before ToString, so all serialized text is in the returned
                // string.
                tw.Flush();
                return tw.ToString();
            }
        }

        /// <summary>
        /// Brings the absence's effective policy in line with the given policy. If both exist and
        /// share a schema, the existing object is updated in place. Otherwise the old one is
        /// deleted and a copy of the new policy is created in the absence's context.
        /// </summary>
        private static void ReplacePolicy(IChangeCollector clob, Absence abs, PolicyAbsence pol, IClerkAbsenceService clerkAbsenceService)
        {
            // Both collector calls come before any change, so the log keeps the old effective
            // policy as a child object.
            clob.SetBeforeRelationSingle(Absence.MemberSchema.EffectivePolicy, false);
            clob.CreateSingleChild(Absence.MemberSchema.EffectivePolicy, false);
            var absPol = abs.EffectivePolicy;
            // Example: an existing periodic effective policy and a periodic policy are updated in
            // place. A one-time policy, or a null on either side, takes the else branch.
            if (absPol is not null && pol is not null && absPol.Schema == pol.Schema)
            {
                clerkAbsenceService.UpdatePolicyData(pol, absPol);
            }
            else
            {
                abs.DBContext.DeleteEntity(abs.EffectivePolicy);
                abs.EffectivePolicy = clerkAbsenceService.CopyPolicy(abs.DBContext, pol);
            }
        }

        /// <summary>
        /// Each call uses a fresh memory context, so a trial apply and its rule deletions never
        /// reach the Clerk transaction or another absence's trial.
        /// </summary>
        private static Copy PrepareAbsence(Absence abs, PolicyAbsence pol, Absence tpl)
        {
            var ctxMem = SellenorDBDatabase.CreateMemoryContext();
            return new Copy
            {
                Absence = CopyAbsenceAndDependencies(ctxMem, abs),
                Policy = ctxMem.CopyToContext(pol),
                Template = CopyAbsenceAndDependencies(ctxMem, tpl)
            };
        }

        /// <summary>
        /// Returns true without validation when the policy would change nothing. Otherwise it
        /// applies the policy to detached copies and runs the service's value and reference checks
        /// on the result. Only ExceptionBadRequest turns into false with a message in the given
        /// report. Any other exception is passed on.
        /// </summary>
        private bool CanApplyPolicy(Absence abs, PolicyAbsence pol, Absence tpl, IReport rep, IClerkAbsenceService clerkAbsenceService)
        {
            // The detailed lines of the trial are written to this local report and the local
            // change-log object, both of which are discarded, so only a failure message reaches
            // the caller.
            Report writeReport = new Report(false, string.Empty);
            ChangeLogObject chg = new ChangeLogObject(abs, ObjAccess.Root.ChangeType.Edit);

            var prepared = PrepareAbsence(abs, pol, tpl);
            if (!ApplyPolicyToAbsence(chg, prepared.Absence, prepared.Policy, prepared.Template, writeReport))
            {
                return true;
            }
            try
            {
                // The checks see the absence as it would look after the policy is applied,
                // together with the copied policy.
                clerkAbsenceService.CheckValues(prepared.Absence, prepared.Policy);
                clerkAbsenceService.CheckReferences(prepared.Absence);
            }
            catch (ExceptionBadRequest e)
            {
                rep.Add($"Cannot apply policy to absence: {e.Description}");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up the user in the directory by its stored identifier and asks the absence service
        /// for the user's policy of type T. If the user is not found, a warning goes into the main
        /// task report and null is returned.
        /// </summary>
        private T GetPolicyForUser<T>(NotificationRecipientUser user, SellenorRFLSchema schema, SellenorDBContext ctx,
            IAdditionalParameters directoryParameters, Report report, IClerkAbsenceService clerkAbsenceService,
            ITenantParameters tenantParameters, IAccessDirectory accessDirectory,
            ISessionDataEncyptor sessionDataEncyptor) where T : PolicyAbsence, new()
        {
            // The directory lookup is what the per-user cache in RunTask saves: at most one lookup
            // per policy type per user.
            var directoryUser = accessDirectory.GetDirectoryUserByIdentifier(user.DirectoryIdentifier, directoryParameters);
            if (directoryUser == null)
            {
                report.Add($"WARN: User '{user.DisplayName}' no longer in directory. Not applying any {typeof(T).Name}.");
                return null;
            }
            // Builds an Authentication.User from the directory entry, so the service resolves the
            // policy with the user's directory data rather than the stored Clerk record.
            var abUser = new Authentication.User(directoryUser, tenantParameters, sessionDataEncyptor);
            return clerkAbsenceService.GetPolicyForUser<T>(abUser, schema, ctx);
        }
    }
}
