/*
 * Reads, creates, updates and deletes key manager (EPKMS) configurations through a controller
 * service. It also builds an unsaved template, and lists the enabled key managers and their key
 * rings. Each public method first sets up a parameters callback with a bulk loader, access rights
 * and hooks. It then makes one synchronous controller call and wraps the result in a completed
 * task. Reads share the same allow and deny predicates, tenant users get an override-preparation
 * hook, and every returned EPKMS poco goes through PostProcessEpKmsPoco. Create and update adjust
 * the incoming poco for multi-tenant mode and check display names for duplicates, and deletes
 * refuse negative IDs before removing references.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;
using ObjAccess;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using Microsoft.Extensions.Options;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
    public class KeyManagerService : IKeyManagerService
    {
        private readonly IControllerServices<TC.Poco.EPKMS, TC.EPKMS> _keyManagerControllerServices;
        private readonly IControllerServices<TC.Poco.PGPExeOptions, TC.PGPExeOptions> _pgpExeOptionControllerServices;
        private readonly IControllerServices<TC.Poco.ExternalProgram, TC.EPWinCert> _epWinCertControllerServices;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ICurrentUserService _currentUserService;
        private readonly WebClientConfiguration _webClientConfiguration;

        public KeyManagerService(
            IControllerServices<TC.Poco.EPKMS, TC.EPKMS> keyManagerControllerServices,
            IControllerServices<TC.Poco.PGPExeOptions, TC.PGPExeOptions> pgpExeOptionControllerServices,
            IControllerServices<TC.Poco.ExternalProgram, TC.EPWinCert> epWinCertControllerServices,
            IToolConfigurationDependencyManager dependencyManager,
            ICurrentUserService currentUserService, IOptionsMonitor<WebClientConfiguration> webClientConfigurationOptionsMonitor)
        {
            _keyManagerControllerServices = keyManagerControllerServices;
            _pgpExeOptionControllerServices = pgpExeOptionControllerServices;
            _epWinCertControllerServices = epWinCertControllerServices;
            _dependencyManager = dependencyManager;
            _currentUserService = currentUserService;
            // Only the value current at construction is kept, so the multi-tenant check in this
            // instance does not see settings the monitor reloads later.
            _webClientConfiguration = webClientConfigurationOptionsMonitor.CurrentValue;
        }

        /// <summary>
        /// Loads every key manager in the order set by GetSorter. The overrideOptions value matters
        /// only for tenant users, where it reaches PrepareForOverride before each poco is filled.
        /// </summary>
        public Task<SellenorList<TC.Poco.EPKMS>> GetAllAsync(TC.Poco.OverrideOption? overrideOptions = default, CancellationToken cancellationToken = default)
        {
            var retValue = _keyManagerControllerServices.GetFiltered(GetSorter(), parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences(_dependencyManager);
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;

                // The two predicates are exact negations of each other. An entity that is not a
                // template and whose schema passes IsRFLType against EPKMS satisfies the allow
                // check, and any other entity satisfies the deny check.
                parameters.AlwaysAllowAccess = CheckAllowAccess;
                parameters.AlwaysDenyAccess = CheckAlwaysDenyAccess;

                // The fill hook is attached only for tenant users, so other callers get pocos
                // filled without PrepareForOverride.
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (_, poco) => GetBeforePocoFillCallback(poco, overrideOptions);
                }

                parameters.AfterPocoCreation = (_, poco) => PostProcessEpKmsPoco(poco);
            });
            return Task.FromResult(retValue);
        }

        /// <summary>
        /// Same configuration as GetAllAsync but for one id, so the single entity goes through the
        /// same predicates, tenant hook and post-processing.
        /// </summary>
        public Task<TC.Poco.EPKMS> GetAsync(long id, TC.Poco.OverrideOption? overrideOptions = default, CancellationToken cancellationToken = default)
        {
            var retValue = _keyManagerControllerServices.GetSingle(id, parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences(_dependencyManager);
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
                parameters.AlwaysAllowAccess = CheckAllowAccess;
                parameters.AlwaysDenyAccess = CheckAlwaysDenyAccess;
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (_, poco) => GetBeforePocoFillCallback(poco, overrideOptions);
                }
                parameters.AfterPocoCreation = (_, poco) => PostProcessEpKmsPoco(poco);
            });
            return Task.FromResult(retValue);
        }

        public Task<TC.Poco.EPKMS> CreateAsync(TC.Poco.EPKMS epKeyManagerCreate, CancellationToken cancellationToken = default)
        {
            if (epKeyManagerCreate == null) throw new ArgumentNullException(nameof(epKeyManagerCreate));

            _dependencyManager.ForSchema(TC.EPKMS.ClassSchema.ClassName);
            var currentTokenType = _currentUserService.GetCurrentTokenType();
            // The multi-tenant adjustment changes the caller's poco before CreateSingle sees it.
            // The stored entity therefore reflects ConfigureForMultitenant and, for master tokens,
            // ResetForMasterConfig.
            ConfigureKeyManagerForMultitenant(_webClientConfiguration, epKeyManagerCreate, currentTokenType);
            var retValue = _keyManagerControllerServices.CreateSingle(TC.EPKMS.ClassSchema.ClassName, epKeyManagerCreate, parameters =>
            {
                // With no object id to exclude, any existing key manager that already has this
                // DisplayName counts as a duplicate.
                parameters.AfterEntityExport = (entity) => CheckForExistingEntity(entity);
                parameters.Bulk = PreloadPossibleReferences(_dependencyManager);
                parameters.AfterPocoCreation = (_, poco) => PostProcessEpKmsPoco(poco);
            });
            return Task.FromResult(retValue);
        }

        public Task<TC.Poco.EPKMS> UpdateAsync(long id, TC.Poco.EPKMS epKeyManager, CancellationToken cancellationToken = default)
        {
            var currentTokenType = _currentUserService.GetCurrentTokenType();
            // The incoming poco is adjusted for multi-tenant mode before UpdateSingle, the same
            // way as on create.
            ConfigureKeyManagerForMultitenant(_webClientConfiguration, epKeyManager, currentTokenType);
            var retValue = _keyManagerControllerServices.UpdateSingle(id, epKeyManager, parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences(_dependencyManager);
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                if (_currentUserService.IsTenant())
                {
                    // For tenants, the loaded entity and the incoming poco pass through
                    // UpdateAfterLoadCallback, which may attach an Override wrapper to the poco.
                    parameters.AfterLoad = (entity) => UpdateAfterLoadCallback(entity, epKeyManager);
                }
                // Passing id excludes the entity being updated, so saving id 7 under its unchanged
                // DisplayName does not collide with itself.
                parameters.AfterEntityExport = (entity) => CheckForExistingEntity(entity, id);
                parameters.AfterPocoCreation = (_, poco) => PostProcessEpKmsPoco(poco);
            });
            return Task.FromResult(retValue);
        }

        /// <summary>
        /// Clears KeyManager_Ref on the poco's KeyRing. Any poco that is not an EPKMS, or that has
        /// no KeyRing, is left as it is, which covers a template built without matching PGP
        /// options.
        /// </summary>
        private static void PostProcessEpKmsPoco(PocoEntity paramPoco)
        {
            if (paramPoco is TC.Poco.EPKMS poco && poco.KeyRing != null)
            {
                poco.KeyRing.KeyManager_Ref = null;
            }
        }

        /// <summary>
        /// BeforeDelete runs for each entity: CheckForDependencies comes first, so a refused
        /// default engine throws before RemoveReferences touches its references.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            var retValue = _keyManagerControllerServices.DeleteMulti(ids, parameter =>
            {
                parameter.BeforeDelete = delegate (TC.EPKMS epKeyManager)
                {
                    CheckForDependencies(epKeyManager);
                    _dependencyManager.RemoveReferences(epKeyManager);
                };
                parameter.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.FromResult(retValue);
        }

        /// <summary>
        /// Single-id form of the multi delete, with the same guard and reference removal, returning
        /// a completed task without a result object.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            _keyManagerControllerServices.DeleteSingle(id, parameter =>
            {
                parameter.BeforeDelete = delegate (TC.EPKMS epKeyManager)
                {
                    CheckForDependencies(epKeyManager);
                    _dependencyManager.RemoveReferences(epKeyManager);
                };
                parameter.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds an unsaved EPKMS from fixed updater settings and two new web service definitions.
        /// It also uses a copy of the PGP options matched by the filter below and a copy of the
        /// most recently modified EPWinCert.
        /// </summary>
        public Task<TC.Poco.EPKMS> GetTemplateAsync(CancellationToken cancellationToken = default)
        {
            // All temporary instances and copies are placed in this memory context, so the
            // template is assembled from copies rather than from the loaded entities.
            var tempContext = SellenorDBDatabase.CreateMemoryContext();

            //TC.UpdateInfo
            var updateInfo = Contexts.CreateTemporaryInstance<TC.UpdateInfo>(tempContext);
            updateInfo.NoUseCheck = true;
            updateInfo.UpdateTimeout = 900;
            updateInfo.UpdateInterval = 3600;
            updateInfo.UpdateParameter = "Update";
            updateInfo.CanDownload = true;
            updateInfo.Download = true;
            updateInfo.DaysBeforeOld = 5;
            updateInfo.ProxySetting = 2;
            updateInfo.UpdateHandler = 1;
            updateInfo.UpdateCheck = true;

            //TC.PGPExeOptions
            TC.PGPExeOptions pgpExeOptions = null;
            // With OR binding, a PGPExeOptions entity matches when either its ID or its MasterID
            // equals -3.
            var pgpFilter = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            pgpFilter.AddNode(TC.PGPExeOptions.MemberSchema.ID.CreateFilter(-3));
            pgpFilter.AddNode(TC.PGPExeOptions.MemberSchema.MasterID.CreateFilter(-3));
            var pgpExeOption = _pgpExeOptionControllerServices.GetSingle(pgpFilter, (parameters) =>
            {
                // The copy is made in BeforePocoCreation. If nothing matches, pgpExeOptions stays
                // null and the template's KeyRing is null.
                parameters.BeforePocoCreation = (e) =>
                {
                    pgpExeOptions = Contexts.CopyToContext(tempContext, e);
                    // Only the copy is changed here, and the loaded source entity keeps its own
                    // IsTemplate value.
                    pgpExeOptions.IsTemplate = false;

                    // associate key value map with keyRing
                    var keyValueMapCopy = Contexts.CopyToContext(tempContext, e.KeyValueMap);
                    // Each copied key/value entry is pointed at the copied options, so the copied
                    // map refers to the copy instead of the source.
                    foreach (var keyValuePgp in keyValueMapCopy)
                    {
                        keyValuePgp.PGPOptions = pgpExeOptions;
                    }
                };
                parameters.Bulk = GetBulkLoader();
            });

            //TC.EPWinCert
            TC.EPWinCert smimeCache = null;
            // Limit 1 with a descending LastModDate sort picks the most recently modified
            // EPWinCert. If there is none, smimeCache stays null.
            var winCertSelector = new SellenorDBSelector(true) { Limit = 1 };
            winCertSelector.AddNode(TC.EPWinCert.MemberSchema.LastModDate.CreateSorterDesc());
            var epWinCert = _epWinCertControllerServices.GetFiltered(winCertSelector, parameter =>
            {
                parameter.BeforePocoCreation = (e) =>
                {
                    smimeCache = Contexts.CopyToContext(tempContext, e, 0, true);
                };
            });

            var epKms = Contexts.CreateTemporaryInstance<TC.EPKMS>(tempContext);
            epKms.PathFilename = @"kms\tk_kms.dll";
            epKms.TimeOut = 90;
            epKms.Updater = updateInfo;
            epKms.WebService = Contexts.CreateTemporaryInstance<TC.WebServiceDefinition>(tempContext);
            epKms.WebServicePrivate = Contexts.CreateTemporaryInstance<TC.WebServiceDefinition>(tempContext);
            epKms.KeyRing = pgpExeOptions;
            epKms.SMIMECache = smimeCache;

            // Fill turns the temporary entity into the returned poco, and PostProcessEpKmsPoco
            // then clears KeyManager_Ref as it does for stored key managers.
            var epKmsPoco = new TC.Poco.EPKMS();
            epKmsPoco.Fill(epKms, true);
            PostProcessEpKmsPoco(epKmsPoco);

            return Task.FromResult(epKmsPoco);
        }

        /// <summary>
        /// Returns reference objects for enabled key managers. They are collected into retval by
        /// BeforePocoCreation during the GetFiltered call, and only this list is returned.
        /// </summary>
        public Task<List<TC.Poco.EPKMS.ReferenceObject>> GetActiveKeymanagers(CancellationToken cancellationToken)
        {
            var retval  = new List<TC.Poco.EPKMS.ReferenceObject>();

            // GetSorter hands out a new selector on each call, so adding the Enabled filter here
            // does not affect other queries.
            var searchSelector = GetSorter();
            searchSelector.AddNode(TC.ExternalProgram.MemberSchema.Enabled.CreateFilter(true));

            _keyManagerControllerServices.GetFiltered(searchSelector, parameters =>
            {
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;

                parameters.AlwaysAllowAccess = CheckAllowAccess;
                parameters.AlwaysDenyAccess = CheckAlwaysDenyAccess;

                parameters.BeforePocoCreation = (e) =>
                {
                    retval.Add(new TC.Poco.EPKMS.ReferenceObject(e));
                };
            });
            return Task.FromResult(retval);
        }

        /// <summary>
        /// Lists the KeyRing of each enabled key manager with UsePgpCache set. Each matching key
        /// manager adds one entry, so a key ring shared by two of them appears twice.
        /// </summary>
        public Task<List<TC.Poco.PGPExeOptions.ReferenceObject>> GetPgpExeOptions(CancellationToken cancellationToken)
        {
            var retval = new List<TC.Poco.PGPExeOptions.ReferenceObject>();

            var searchSelector = GetSorter();
            searchSelector.AddNode(TC.ExternalProgram.MemberSchema.Enabled.CreateFilter(true));
            searchSelector.AddNode(TC.EPKMS.MemberSchema.UsePgpCache.CreateFilter(true));

            _keyManagerControllerServices.GetFiltered(searchSelector, parameters =>
            {
                parameters.Bulk = PreloadPossibleReferences(_dependencyManager);
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;

                parameters.AlwaysAllowAccess = CheckAllowAccess;
                parameters.AlwaysDenyAccess = CheckAlwaysDenyAccess;

                parameters.BeforePocoCreation = e =>
                {
                    retval.Add(new TC.Poco.PGPExeOptions.ReferenceObject(e.KeyRing));
                };
            });
            return Task.FromResult(retval);
        }
        #region private methods

        private static bool CheckAllowAccess(TC.EPKMS e)
        {
            return !e.IsTemplate && (e.Schema.IsRFLType(TC.EPKMS.ClassSchema));
        }

        private bool CheckAlwaysDenyAccess(TC.EPKMS e)
        {
            // By De Morgan this is exactly !CheckAllowAccess. For example, a template EPKMS gives
            // false there and true here.
            return e.IsTemplate || (!e.Schema.IsRFLType(TC.EPKMS.ClassSchema));
        }

        /// <summary>
        /// checks if an entity with the same displayname already exists
        /// </summary>
        /// <param name="epKeyManager"></param>
        /// <param name="objectId">null means create new object</param>
        private static void CheckForExistingEntity(TC.EPKMS epKeyManager, long? objectId = null)
        {
            // Builds a DisplayName field match and lets the entity's own DBContext run the check,
            // leaving objectId out of the comparison when one is given.
            epKeyManager.DBContext.CheckForExistingEntity(new SellenorDBField(TC.EPKMS.MemberSchema.DisplayName, epKeyManager.DisplayName), excludeObjectid: objectId);
        }

        /// <summary>
        /// checks if the entity is the default engine (negative ID),
        /// which must not be deleted
        /// </summary>
        /// <param name="epKeyManager"></param>
        private static void CheckForDependencies(TC.EPKMS epKeyManager)
        {
            // Example: ID -1 throws an ExceptionStatusCode with 412 Precondition Failed, while ID
            // 0 or any positive ID passes.
            if (epKeyManager.ID < 0)
            {
                throw new ExceptionStatusCode(HttpStatusCode.PreconditionFailed, $"Key Manager engine '{epKeyManager.DisplayName}' cannot be deleted, it is the default engine (ID='{epKeyManager.ID}').");
            }
        }

        /// <summary>
        /// Does nothing unless MultiTenant is on. Then every token type gets
        /// ConfigureForMultitenant, and master tokens also get ResetForMasterConfig afterwards.
        /// </summary>
        private static void ConfigureKeyManagerForMultitenant(WebClientConfiguration webClientConfiguration, TC.Poco.EPKMS epKeyManager, ObjAccess.Root.TokenType tokenType)
        {
            if (!webClientConfiguration.MultiTenant)
            {
                return;
            }

            epKeyManager.ConfigureForMultitenant();

            if (tokenType == ObjAccess.Root.TokenType.Master)
            {
                epKeyManager.ResetForMasterConfig();
            }
        }

        /// <summary>
        /// customized callback used for OverrideOption
        /// </summary>
        /// <param name="poco"></param>
        /// <param name="overrideOptions"></param>
        private static void GetBeforePocoFillCallback(PocoEntity poco, TC.Poco.OverrideOption? overrideOptions)
        {
            // Pocos of any other type are ignored, and a null overrideOptions is passed through
            // unchanged.
            if (!(poco is TC.Poco.EPKMS epKeyManager))
            {
                return;
            }
            epKeyManager.PrepareForOverride(overrideOptions);
        }

        /// <summary>
        /// Loader for the template's PGP options lookup. Unlike PreloadPossibleReferences, it
        /// declares only the PGPExeOptions dependency and registers no extra schemas.
        /// </summary>
        private IBulkLoader GetBulkLoader()
        {
            return new BulkLoaderRemoting(TC.Root.RegisterSchema)
            {
                Dependencies =
                {
                    _dependencyManager.ForSchema<TC.PGPExeOptions>()
                }
            };
        }
        /// <summary>
        /// A new loader on each call, so every controller call gets its own. It declares EPKMS and
        /// PGPExeOptions dependencies and registers the ProxyServer and ExternalProgram schemas
        /// with null.
        /// </summary>
        private static BulkLoaderRemoting PreloadPossibleReferences(IToolConfigurationDependencyManager dependencyManager)
        {
            var bulkLoaderRemoting = new BulkLoaderRemoting(TC.Root.RegisterSchema)
            {
                Dependencies =
                {
                    dependencyManager.ForSchema<TC.EPKMS>(),
                    dependencyManager.ForSchema<TC.PGPExeOptions>()
                }
            };
            bulkLoaderRemoting.Add(TC.ProxyServer.ClassSchema, null);
            bulkLoaderRemoting.Add(TC.ExternalProgram.ClassSchema, null);
            return bulkLoaderRemoting;
        }

        /// <summary>
        /// customized callback for the OverrideOption function
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="poco"></param>
        private static void UpdateAfterLoadCallback(TC.EPKMS entity, TC.Poco.EPKMS poco)
        {
            // Non-master entities leave the poco untouched. Master entities always get
            // PrepareForOverride, and only those with AllowOverride also get an Override.
            if (!entity.IsMasterEntity())
            {
                return;
            }
            poco.PrepareForOverride();

            if (!entity.AllowOverride)
            {
                return;
            }

            // The constructor flag is true when the loaded entity has no Override yet. The wrapper
            // imports the poco and is then assigned back to that same poco.
            var retention = new TC.Poco.EPKMSOverride(entity.Override == null);
            retention.Import(poco);
            poco.Override = retention;
        }

        /// <summary>
        /// Returns a new selector sorting on the DisplayName member declared on ExternalProgram,
        /// which the EPKMS queries use for ordering.
        /// </summary>
        private static SellenorDBSelector GetSorter()
        {
            var sorter = new SellenorDBSelector(true);
            sorter.AddNode(SellenorDBSort.S(TC.ExternalProgram.MemberSchema.DisplayName, true));

            return sorter;
        }
        #endregion
    }
}
