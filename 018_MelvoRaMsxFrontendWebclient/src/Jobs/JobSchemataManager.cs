/*
 * Builds the job and action schemata the web client offers from a freshly registered schema set,
 * once per instance. Job schemata are filtered by a block list, which the DevMode setting selects
 * at construction and which deprecated job types extend. Action schemata drop a fixed list.
 * JobSchemata exposes the remaining jobs read-only and ActionOrders a static ordering number per
 * action. CheckForDisallowedSchema throws ExceptionForbidden for a blocked job name, and
 * TryGetActionSchemata looks up an allowed action by name.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Options;
using ObjAccess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using static TC.SellenorRFLSchemaExtensions;


namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    public class JobSchemataManager
    {
        private readonly IEnumerable<SellenorRFLSchema> _actionSchemata;
        private readonly IEnumerable<string> _disallowedJobTypes;
        private readonly List<SellenorRFLSchema> _jobSchemata;

        /// <summary>
        /// Static ordering numbers per action schema; several actions share a value (10, 60), while
        /// ActionReRoute (1000) and ActionStopProcessing (1010) sit far above the rest.
        /// </summary>
        private static readonly Dictionary<SellenorRFLSchema, long> _actionOrders = new()
        {
            [TC.ActionCopyToLocation.ClassSchema] = 10,
            [TC.ActionCopyToLocation2.ClassSchema] = 70,
            [TC.ActionCopyToMailbox.ClassSchema] = 10,
            [TC.ActionDelete.ClassSchema] = 20,
            [TC.ActionRunExternalProgram.ClassSchema] = 30,
            [TC.ActionSubjectExtension.ClassSchema] = 40,
            [TC.ActionNotification.ClassSchema] = 50,
            [TC.ActionReplaceItem.ClassSchema] = 25,
            [TC.ActionMailTag.ClassSchema] = 60,
            [TC.ActionXHeader.ClassSchema] = 60,

            [TC.ActionReRoute.ClassSchema] = 1000,
            [TC.ActionUserlist.ClassSchema] = 5,
            [TC.ActionRemoveHeader.ClassSchema] = 60,
            [TC.ActionStopProcessing.ClassSchema] = 1010,
            [TC.ActionEventLog.ClassSchema] = 80,
        };

        private static readonly string[] DevModeDisallowedJobs = { TC.JobCheckServerProc.ClassSchema.ClassName, TC.JobCrypt.ClassSchema.ClassName, TC.JobCryptProImport.ClassSchema.ClassName, TC.JobHealthChecker.ClassSchema.ClassName, TC.JobPDFCrypt.ClassSchema.ClassName, TC.JobPostProcessing.ClassSchema.ClassName, TC.JobPostProcessingDBScan.ClassSchema.ClassName, TC.JobQuarantineResend.ClassSchema.ClassName, TC.JobTestBase.ClassSchema.ClassName, TC.JobUserRequest.ClassSchema.ClassName, TC.JobWDVirusFP.ClassSchema.ClassName, TC.JobArchive.ClassSchema.ClassName, TC.JobConvertBase.ClassSchema.ClassName, TC.JobPreSkipMail.ClassSchema.ClassName, TC.JobRPost.ClassSchema.ClassName };

        /// <summary>
        /// Regular mode blocks every DevMode name plus seven more; Union removes duplicates such as
        /// JobCryptProImport, which appears in both lists.
        /// </summary>
        private static readonly string[] RegularDisallowedJobs = DevModeDisallowedJobs
            .Union(new[] { TC.JobConnections.ClassSchema.ClassName, TC.JobConnectWorkflow.ClassSchema.ClassName, TC.JobCryptProImport.ClassSchema.ClassName, TC.JobRemoteProcess.ClassSchema.ClassName, TC.JobSharePoint.ClassSchema.ClassName, TC.JobTest.ClassSchema.ClassName, TC.JobTestFunction.ClassSchema.ClassName, TC.JobTestIniString.ClassSchema.ClassName })
            .ToArray();

        private static readonly SellenorRFLSchema[] DisallowedActions = new[]
        {
            TC.ActionAddReport.ClassSchema,
            TC.ActionReplaceItem.ClassSchema,
            TC.ActionSequence.ClassSchema,
            TC.ActionBlock.ClassSchema,
            TC.ActionReplaceData.ClassSchema,
            TC.ActionReturnFailure.ClassSchema,
            TC.ActionRunPowerShell.ClassSchema,
            TC.ActionRunScheduledTask.ClassSchema,
            TC.ActionSimpleBodyText.ClassSchema,
            TC.ActionVSAPI.ClassSchema,
        };

        public JobSchemataManager(IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            SellenorRFLSchemaSet schemaSet = SellenorRFLSchemaSet.Create();
            TC.Root.RegisterSchema(schemaSet);

            // DevMode is read once through CurrentValue, so later configuration changes leave this
            // instance's block list unchanged.
            string[] disallowedJobTypes = webClientConfiguration.CurrentValue.DevMode ? DevModeDisallowedJobs : RegularDisallowedJobs;

            List<SellenorRFLSchema> jobSchemataWithObsoletes = schemaSet.Schemata.GetJobSchematas().ToList();
            IEnumerable<string> deprecatedJobNames = jobSchemataWithObsoletes.GetDeprecated().GetClassNames();
            // Deprecated job types join the blocked list; the set is built with a case-insensitive
            // comparer, so later Contains calls on it ignore case.
            _disallowedJobTypes = new HashSet<string>(disallowedJobTypes.Union(deprecatedJobNames, StringComparer.CurrentCultureIgnoreCase), StringComparer.CurrentCultureIgnoreCase);
            // The blocked list is a set that is looked up on every Contains call,
            // here and in CheckForDisallowedSchema.
            _jobSchemata = jobSchemataWithObsoletes.Where(schema => !_disallowedJobTypes.Contains(schema.ClassName)).ToList();
            // Except uses the schemas' default equality comparer; ToList fixes the allowed action
            // list once for the instance's lifetime.
            _actionSchemata = schemaSet.Schemata.GetActionBaseSchematas().Except(DisallowedActions).ToList();
        }

        public IReadOnlyCollection<SellenorRFLSchema> JobSchemata => _jobSchemata.AsReadOnly();

        /// <summary>
        /// Each get wraps the shared static dictionary in a new read-only view, so callers cannot
        /// change the orders through it.
        /// </summary>
        public IReadOnlyDictionary<SellenorRFLSchema, long> ActionOrders => new ReadOnlyDictionary<SellenorRFLSchema, long>(_actionOrders);

        public void CheckForDisallowedSchema(string schemaname)
        {
            // The set's comparer ignores case, so a name differing from a blocked class name only
            // in letter case is refused too.
            if (_disallowedJobTypes.Contains(schemaname))
            {
                throw new ExceptionForbidden("No allowed to create object of schema '" + schemaname + "'.");
            }
        }

        public bool TryGetActionSchemata(string schemaname, out SellenorRFLSchema actionSchema)
        {
            // Linear search of the allowed actions only, ignoring case with the invariant culture;
            // blocked actions are never found and the first match wins.
            SellenorRFLSchema? schema = _actionSchemata.FirstOrDefault(s => string.Equals(s.ClassName, schemaname, StringComparison.InvariantCultureIgnoreCase));
            if (schema == null)
            {
                // The out value is null on failure, so callers must check the return value before
                // using it.
                actionSchema = null;
                return false;
            }
            else
            {
                actionSchema = schema;
                return true;
            }
        }
    }
}
