/*
 * Serves external program (engine) records to the web client by reading, filtering, templating,
 * creating, updating and deleting them through two injected controller services, one for external
 * programs and one for antivirus engines. The constructor builds and registers a schema set once,
 * then derives which engine schemata and which job schemata count as allowed. Read methods pass
 * the controller a sort selector, a bulk loader that preloads referenced schemata, and paired
 * allow/deny callbacks that hide templates and disallowed schemata. Create and update run a
 * display name duplicate check after export, and both delete paths register return code maps as
 * deleted. All work runs synchronously and is wrapped in completed tasks.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TC;
using TC.Poco;
using Services = TC.Poco.Services;
using ExternalProgram = TC.Poco.ExternalProgram;
using EPAntivirus = TC.Poco.EPAntivirus;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
    public class ExternalProgramsService : IExternalProgramsService
    {
        /// <summary>
        /// Schemata derived from ExternalProgram, minus NotAllowedTypes and minus antivirus
        /// subclasses outside AllowedVirusScanners. It is a lazy LINQ query, so every Contains call
        /// in the access checks runs the filter again over the schema set.
        /// </summary>
        private readonly IEnumerable<SellenorRFLSchema> _allowedEngineSchemata;
        /// <summary>
        /// Every schema derived from JobBase; GetAvailableEnginesForJob rejects any job name that
        /// matches none of these.
        /// </summary>
        private readonly IEnumerable<SellenorRFLSchema> _allowedJobSchemata;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly IControllerServices<ExternalProgram, TC.ExternalProgram> _externalProgramsService;

        private readonly IControllerServices<EPAntivirus, TC.EPAntivirus> _virusScannerService;

        private readonly ILogger<ExternalProgramsService> _logger;

        /// <summary>
        /// Maps a job class name to the scanner schemata that job may use. For example,
        /// JobWDVirusAdvanced admits only EPAVSavapi2, and JobWDVirusSandbox admits only
        /// EPAVSophos4. A job that has no key here gets no engines.
        /// </summary>
        private static readonly Dictionary<string, SellenorRFLSchema[]> JobToEngineMap =
            new Dictionary<string, SellenorRFLSchema[]>
            {
                {
                    TC.JobWDVirus.ClassSchema.ClassName,
                    new[] {TC.EPAVSavapi2.ClassSchema, TC.EPAVMcAfee3.ClassSchema, TC.EPAVSophos3.ClassSchema}
                },
                {TC.JobWDVirusAdvanced.ClassSchema.ClassName, new[] {TC.EPAVSavapi2.ClassSchema}},
                {TC.JobWDVirusSandbox.ClassSchema.ClassName, new[] {TC.EPAVSophos4.ClassSchema}}
            };

        /// <summary>
        /// The antivirus schemata that stay selectable; the constructor drops every other
        /// EPAntivirus subclass from the allowed engines.
        /// </summary>
        private static readonly IEnumerable<SellenorRFLSchema> AllowedVirusScanners = new[]
        {
            TC.EPAVSavapi2.ClassSchema, TC.EPAVSophos4.ClassSchema, TC.EPAVSophos3.ClassSchema,
            TC.EPAVMcAfee3.ClassSchema
        };

        /// <summary>
        /// Schemata never offered as engines, including the abstract-looking base classes
        /// ExternalProgram and EPAntivirus themselves.
        /// </summary>
        private static readonly IEnumerable<SellenorRFLSchema> NotAllowedTypes = new[]
        {
            TC.ExternalProgram.ClassSchema, TC.EPAntivirus.ClassSchema, TC.EPAVKaspersky.ClassSchema,
            TC.EPDCC.ClassSchema,
            TC.EPGAPI.ClassSchema,
            TC.EPGAPIAnalyzer.ClassSchema, TC.EPGAPIArchiver.ClassSchema, TC.EPGAPIConverter.ClassSchema,
            TC.EPGAPITeacher.ClassSchema, TC.EPIDGard.ClassSchema, TC.EPPDFCrypt.ClassSchema,
            TC.EPSASI.ClassSchema, TC.EPSpace.ClassSchema, TC.EPXBlock.ClassSchema
        };

        public ExternalProgramsService(ILogger<ExternalProgramsService> logger,
            IControllerServices<TC.Poco.ExternalProgram, TC.ExternalProgram> externalProgramsService,
            IToolConfigurationDependencyManager dependencyManager,
            IControllerServices<TC.Poco.EPAntivirus, TC.EPAntivirus> virusScannerService)
        {
            _logger = logger;
            _externalProgramsService = externalProgramsService;
            _dependencyManager = dependencyManager;
            _virusScannerService = virusScannerService;
            // The set is registered with Root before the derivation queries below run over its
            // schemata.
            var schemaSet = SellenorRFLSchemaSet.Create();
            Root.RegisterSchema(schemaSet);
            // Collects the antivirus subclasses that are not in AllowedVirusScanners, which are
            // the ones subtracted next. A scanner listed in AllowedVirusScanners is skipped here
            // and so stays allowed.
            var avAllowed = schemaSet.Schemata.Where(schema =>
                schema.IsDerivedFrom(TC.EPAntivirus.ClassSchema.ClassName) &&
                schema != TC.EPAntivirus.ClassSchema && !AllowedVirusScanners.Contains(schema));

            // Except uses set semantics, so the result also has no duplicate schemata.
            _allowedEngineSchemata = schemaSet.Schemata.Where(schema =>
                    schema.IsDerivedFrom(TC.ExternalProgram.ClassSchema.ClassName) &&
                    !NotAllowedTypes.Contains(schema))
                .Except(avAllowed)
                .Except(NotAllowedTypes);

            _allowedJobSchemata = schemaSet.Schemata.Where(schema => schema.IsDerivedFrom(TC.JobBase.ClassSchema.ClassName));
        }

        /// <summary>
        /// A null or blank schemaName lists every non-template program. A name limits the list to
        /// instances whose schema derives from it and is itself an allowed engine schema. Results
        /// are sorted by display name.
        /// </summary>
        public Task<SellenorList<ExternalProgram>> GetAllAsync(string schemaName = null,
            CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.LogDebug("Get external programs. Schema='{EngineSchema}'.", schemaName);
            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBSort.S(TC.ExternalProgram.MemberSchema.DisplayName));

            var result = _externalProgramsService.GetFiltered(selector, parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences(schemaName);
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                // The allow and deny callbacks are exact complements for each entity, so every row
                // is decided either way.
                parameters.AlwaysAllowAccess = e => CheckAllowAccess(e, schemaName);
                parameters.AlwaysDenyAccess = e => CheckAlwaysDenyAccess(e, schemaName);
            });
            _logger.LogDebug("#{EnginesCount} external programs(s) found of schema '{EngineSchema}'.",
                result.Count,
                schemaName);

            return Task.FromResult(result);
        }

        /// <summary>
        /// Lists antivirus engines usable by the given job: the job name must match an allowed job
        /// schema, and each engine must be an allowed, non-template EPAntivirus whose schema
        /// matches one of the job's JobToEngineMap entries.
        /// </summary>
        public Task<SellenorList<TC.Poco.ExternalProgram>> GetAvailableEnginesForJob(string jobSchemaname,
            CancellationToken cancellationToken = default)
        {
            // An unknown job schema name throws before any query runs.
            if (_allowedJobSchemata.FirstOrDefault(s => s.IsRFLType(jobSchemaname)) == null)
            {
                throw new ArgumentNullException($"Schema {jobSchemaname} is not allowed");
            }

            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBSort.S(TC.ExternalProgram.MemberSchema.DisplayName));

            var avResult = _virusScannerService.GetFiltered(selector, parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences(TC.EPAntivirus.ClassSchema.ClassName);
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                // For example, for JobWDVirusSandbox an EPAVSophos4 engine passes, while an
                // EPAVSavapi2 engine fails the map check and is denied by the next callback.
                parameters.AlwaysAllowAccess = e => CheckAllowAccess(e, TC.EPAntivirus.ClassSchema.ClassName) &&
                    JobToEngineMap.TryGetValue(jobSchemaname, out var engines) &&
                    engines.Any(s => e.Schema.IsRFLType(s));
                parameters.AlwaysDenyAccess = e => CheckAlwaysDenyAccess(e, TC.EPAntivirus.ClassSchema.ClassName) ||
                    !JobToEngineMap.TryGetValue(jobSchemaname, out var engines) ||
                    !engines.Any(s => e.Schema.IsRFLType(s));
            });

            // Each antivirus poco is cast to the external program poco type; the cast succeeds
            // only where that type is a base of it.
            return Task.FromResult(avResult.Entities.Cast<TC.Poco.ExternalProgram>().ToSellenorList());
        }

        /// <summary>
        /// Loads one program by ID, hiding only templates, with no schema restriction and with the
        /// dependencies of every allowed engine preloaded.
        /// </summary>
        public Task<ExternalProgram> GetAsync(long id,
            CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.LogDebug("Get single external program with id {ID}", id);

            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBSort.S(TC.ExternalProgram.MemberSchema.DisplayName));

            var result = _externalProgramsService.GetSingle(id, parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences();
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.AlwaysAllowAccess = e => CheckAllowAccess(e);
                parameters.AlwaysDenyAccess = e => CheckAlwaysDenyAccess(e);
            });


            _logger.LogDebug("External program with id {ID} found .", id);

            return Task.FromResult(result);
        }

        /// <summary>
        /// Builds an unsaved entity of the given schema, copies it into a new poco, and then sets
        /// the timeout to 90, replacing any value taken from the entity.
        /// </summary>
        public Task<ExternalProgram> GetTemplate(SellenorRFLSchema schema, CancellationToken cancellationToken = default)
        {
            _logger.LogDebug("Get template for schema {EngineSchema}", schema.ClassName);

            var templateEngine = Services.CreateEntityBySchema<TC.ExternalProgram>(
                null,
                schema) as TC.ExternalProgram;
            var engine = new ExternalProgram();
            engine.Fill(templateEngine, false);
            engine.TimeOut = 90;

            // The comparison is on the exact EPPdfCrypt2 schema, so subclasses do not get the
            // extra default.
            if (schema == TC.EPPdfCrypt2.ClassSchema)
            {
                FillPdfCrypt2Template(engine);
            }

            return Task.FromResult(engine);
        }


        private static void FillPdfCrypt2Template(ExternalProgram poco)
        {
            poco.PathFilename = "tk_pdfcrypt2.dll";
        }


        /// <summary>
        /// Creates a program of the given schema. Once the poco has been exported into the entity,
        /// its display name goes to CheckForExistingEntity as a duplicate check.
        /// </summary>
        public Task<ExternalProgram> CreateAsync(SellenorRFLSchema schema, ExternalProgram poco,
            CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.LogDebug("Create external program");

            var result = _externalProgramsService.CreateSingleBySchema(schema, poco, parameters =>
            {
                parameters.AfterEntityExport = geminiType =>
                {
                    geminiType.DBContext.CheckForExistingEntity(
                        new SellenorDBField(TC.ExternalProgram.MemberSchema.DisplayName, geminiType.DisplayName));
                };
            });

            _logger.LogDebug("External program with id {ID} created.", result.ID);

            return Task.FromResult(result);
        }

        /// <summary>
        /// Updating needs the Edit right. The duplicate name check also receives the entity's own
        /// ObjectID, which the create path does not pass.
        /// </summary>
        public Task<ExternalProgram> UpdateAsync(long id, ExternalProgram poco,
            CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.LogDebug("Create external program");

            var result = _externalProgramsService.UpdateSingle(id, poco, parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameters.AfterEntityExport = geminiType =>
                {
                    geminiType.DBContext.CheckForExistingEntity(
                        new SellenorDBField(TC.ExternalProgram.MemberSchema.DisplayName, geminiType.DisplayName),
                        geminiType.ObjectID);
                };
            });

            _logger.LogDebug("External program with id {ID} created.", result.ID);

            return Task.FromResult(result);
        }

        /// <summary>
        /// Deleting needs the Delete right; NotifyDependentObjects is hooked in before the delete.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.LogDebug("Delete external program with id {ID}", id);

            _externalProgramsService.DeleteSingle(id, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });

            _logger.LogDebug("External program with id {ID} delted.", id);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Same rights and notification as the single delete, applied to a batch; the controller's
        /// DeleteMultipleResult is returned unchanged.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
            CancellationToken cancellationToken = new CancellationToken())
        {
            _logger.LogDebug("Delete multiple external programs");

            var result = _externalProgramsService.DeleteMulti(ids, parameters =>
            {
                parameters.NotifyBeforeDelete = NotifyDependentObjects;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });

            _logger.LogDebug("Multiple External programs delted.");

            return Task.FromResult(result);
        }

        /// <summary>
        /// With a schema name, an entity is allowed only if it is not a template, derives from that
        /// schema, and has an allowed engine schema. For example, an EPAVKaspersky entity fails
        /// because NotAllowedTypes keeps it out of the allowed engines. Without a name, only
        /// templates are excluded.
        /// </summary>
        private bool CheckAllowAccess(TC.ExternalProgram e, string schemaName = null)
        {
            if (!string.IsNullOrWhiteSpace(schemaName))
            {
                return !e.IsTemplate && e.Schema.IsDerivedFrom(schemaName) && _allowedEngineSchemata.Contains(e.Schema);
            }

            return !e.IsTemplate;
        }

        /// <summary>
        /// The exact negation of CheckAllowAccess for the same arguments, so the pair never both
        /// hold for an entity.
        /// </summary>
        private bool CheckAlwaysDenyAccess(TC.ExternalProgram e, string schemaName = null)
        {
            if (!string.IsNullOrWhiteSpace(schemaName))
            {
                return e.IsTemplate || !e.Schema.IsDerivedFrom(schemaName) ||
                       !_allowedEngineSchemata.Contains(e.Schema);
            }

            return e.IsTemplate;
        }

        /// <summary>
        /// Without a schema name, dependencies for every allowed engine schema are queued. With a
        /// name, only that schema's dependency is queued, and only if the manager returns one.
        /// Several fixed schemata are then always added.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences(string schemaName = null)
        {
            var bulkLoader = new BulkLoaderRemoting(Root.RegisterSchema);
            if (string.IsNullOrWhiteSpace(schemaName))
            {
                var dependencies = _allowedEngineSchemata.Select(s => _dependencyManager.ForSchema(s)).ToList();
                bulkLoader.Dependencies.AddRange(dependencies);
            }
            else
            {
                var dependency = _dependencyManager.ForSchema(schemaName);
                if (dependency != null)
                {
                    bulkLoader.Dependencies.Add(dependency);
                }
            }

            _logger.LogDebug("Preload schema dependencie(s): {PreloadDependencies}",
                bulkLoader.Dependencies.Select(e => e.Schema.ClassName));


            // 112.8158: Add dependencies to 'external program'
            bulkLoader.Add(TC.ProxyServer.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadSchema}", TC.ProxyServer.ClassSchema.ClassName);


            // 115.9528: Add dependencies in case we need to fill a 'pdf crypt 2' template.
            bulkLoader.Add(TC.ExternalProgram.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadSchema}", TC.ExternalProgram.ClassSchema.ClassName);

            // 112.7273: Add dependencies for job usage.
            bulkLoader.Add(TC.JobBase.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadSchema}", TC.JobBase.ClassSchema.ClassName);


            // 112.7067: Add dependencies for 'url scan engine'.
            bulkLoader.Add(TC.EPUrlScan.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadSchema}", TC.EPUrlScan.ClassSchema.ClassName);

            bulkLoader.Add(TC.MN_JOWDUS_EPUS.ClassSchema);
            _logger.LogDebug("Preload schema: {PreloadSchema}", TC.MN_JOWDUS_EPUS.ClassSchema.ClassName);

            return bulkLoader;
        }

        /// <summary>
        /// Used by both delete paths: it registers the ReturnCodeMaps member of external programs
        /// as deleted in the change collector before the removal runs.
        /// </summary>
        private static void NotifyDependentObjects(IChangeCollector clob, TC.ExternalProgram ep)
        {
            clob.AddDeletedMulti(TC.ExternalProgram.MemberSchema.ReturnCodeMaps, false);
        }
    }
}
