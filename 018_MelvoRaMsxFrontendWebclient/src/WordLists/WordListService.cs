/*
 * Serves word list reads, creation, updates and deletion by configuring the generic controller
 * services with hooks. Reads, updates and deletes mark templates for denial and require the view,
 * edit or delete right. For tenant users, reads prepare each poco for an override, and updates
 * attach an override built from the incoming data. Create and update reject a duplicate display
 * name, and delete refuses lists still referenced by wall jobs or spam criteria. All work runs
 * synchronously and is wrapped in completed tasks.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.WordLists
{
    public class WordListService : IWordListService
    {
        private readonly IToolConfigurationDependencyManager _objectDependencies;
        private readonly ILogger<WordListService> _logger;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Generic CRUD helper for the WordList entity and its poco; every public method delegates
        /// to it.
        /// </summary>
        private readonly IControllerServices<TC.Poco.WordList, TC.WordList> _wordListService;

        public WordListService(ILogger<WordListService> logger,
            ICurrentUserService currentUserService,
            IControllerServices<TC.Poco.WordList, TC.WordList> wordListService,
            IToolConfigurationDependencyManager objectDependencies)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _wordListService = wordListService;
            _objectDependencies = objectDependencies;
        }

        /// <summary>
        /// Builds a new ReferenceResolving on each access, so changes one call makes to it do not
        /// leak into another.
        /// </summary>
        private ReferenceResolving PreloadedReferences => new()
        {
            UseDependentSchemata = true,
            DependentSchemata =
            {
                [TC.WordList.ClassSchema] = _objectDependencies.ForSchema<TC.WordList>(),
            }
        };

        public Task<SellenorList<TC.Poco.WordList>> GetAllAsync(TC.Poco.OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default)
        {
            // The load runs synchronously inside this call, and the task is already completed when
            // it is returned.
            return Task.FromResult(_wordListService.GetAll(parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                // HideTemplates returns true for templates, and that marks them for
                // AlwaysDenyAccess.
                parameters.AlwaysDenyAccess = HideTemplates;
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;

                // Only tenant users get the override hook; everyone else receives the pocos as
                // loaded.
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (entity, poco) => GetBeforePocoFillCallback(entity, poco, overrideOptions);
                }

                parameters.Bulk = PreloadPossibleReferences();
            }));
        }

        public Task<TC.Poco.WordList> GetAsync(long id, TC.Poco.OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_wordListService.GetSingle(id, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess = HideTemplates;
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;

                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (entity, poco) => GetBeforePocoFillCallback(entity, poco, overrideOptions);
                }

                parameters.Bulk = PreloadPossibleReferences();
            }));
        }

        /// <summary>
        /// Registers six related schemata with a new bulk loader for each read, so that their
        /// entities can be loaded together.
        /// </summary>
        private BulkLoaderRemoting PreloadPossibleReferences()
        {
            var bulkLoader = new BulkLoaderRemoting(ObjAccess.Root.RegisterSchema);
            bulkLoader.Add(TC.JobBase.ClassSchema);
            bulkLoader.Add(TC.SpamCritBase.ClassSchema);
            bulkLoader.Add(TC.MNWord_JobCW.ClassSchema);
            bulkLoader.Add(TC.MNWord_CCWords.ClassSchema);
            bulkLoader.Add(TC.MNWordAllowed_JobCW.ClassSchema);
            bulkLoader.Add(TC.MNWord_DCWords.ClassSchema);
            return bulkLoader;
        }

        /// <summary>
        /// Only a TC.Poco.WordList is prepared, and any other poco type is left untouched.
        /// </summary>
        private static void GetBeforePocoFillCallback(TC.WordList entity, PocoEntity poco, TC.Poco.OverrideOption? overrideOptions)
        {
            if (poco is not TC.Poco.WordList wordList)
            {
                return;
            }

            wordList.PrepareForOverride(overrideOptions);
        }


        /// <summary>
        /// Runs only for tenant updates. Non-master entities are left alone. Master entities are
        /// prepared for override, and when overriding is allowed, an override is built from the
        /// incoming poco; it is marked transient when the entity has no stored override yet.
        /// </summary>
        private static void UpdateAfterLoadCallback(TC.WordList entity, TC.Poco.WordList poco)
        {
            if (!entity.IsMasterEntity())
            {
                return;
            }

            poco.PrepareForOverride();
            if (!entity.AllowOverride)
            {
                return;
            }

            var @override = new TC.Poco.WordListOverride(isTransient: entity.Override is null);
            @override.Import(poco);
            poco.Override = @override;
        }

        public Task<TC.Poco.WordList> CreateAsync(TC.Poco.WordList poco, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_wordListService.CreateSingle(poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                // Receives the entity after export, so the check sees the display name that is
                // about to be stored.
                parameters.AfterEntityExport = (wordList) =>
                {
                    wordList.DBContext.CheckForExistingEntity(new SellenorDBField(TC.WordList.MemberSchema.DisplayName, wordList.DisplayName));
                };

            }));

        }

        public Task<TC.Poco.WordList> UpdateAsync(long id, TC.Poco.WordList poco, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_wordListService.UpdateSingle(id, poco, parameters =>
            {
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess = HideTemplates;
                // Updates need the edit right instead of the view right, and templates are marked
                // for denial here just as on reads.
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;

                if (_currentUserService.IsTenant())
                {
                    parameters.AfterLoad = (wl) => UpdateAfterLoadCallback(wl, poco);
                }

                parameters.AfterEntityExport = (wordList) =>
                {
                    // Templates are rejected before the duplicate check runs.
                    if (wordList.IsTemplate)
                    {
                        throw new ExceptionBadRequest("Cannot change readonly word list");
                    }
                    // Unlike create, this passes the list's own ObjectID along with the name
                    // check.
                    wordList.DBContext.CheckForExistingEntity(new SellenorDBField(TC.WordList.MemberSchema.DisplayName, wordList.DisplayName), wordList.ObjectID);
                };
            }));
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            // Configured with the same hooks and delete right as the single delete below.
            return Task.FromResult(_wordListService.DeleteMulti(ids, parameters =>
            {
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess = HideTemplates;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            // Runs to completion before the completed task is returned.
            _wordListService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = CheckReferences;
                parameters.ReferenceResolving = PreloadedReferences;
                parameters.AlwaysDenyAccess = HideTemplates;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.CompletedTask;
        }

        public Task<IEnumerable<TC.Poco.WordList.ReferenceObject>> GetTemplateAsync(CancellationToken cancellationToken = default)
        {
            // The template lookup loads with this selector and returns only reference objects;
            // Select is deferred, so the projection runs when the caller enumerates it.
            var filter = new SellenorDBSelector(true);

            return Task.FromResult(_wordListService.GetFiltered(filter)
                .Entities
                .Select(poco => poco.AsReferenceObject()));
        }
        
        private static bool HideTemplates(TC.WordList wl)
        {
            return wl.IsTemplate;
        }

        /// <summary>
        /// Refuses deletion while the list is in use, checking wall jobs first. Example: with no
        /// wall jobs and 2 charset, 1 password and 0 word criteria, the count is 3 and the message
        /// reads "used in 3 spam criteria".
        /// </summary>
        private static void CheckReferences(TC.WordList wl)
        {
            var walljobsCount = wl.Walljobs.Count;
            if (walljobsCount != 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Could not delete word list '{wl.DisplayName}'. It is still used in {walljobsCount} wall job(s)");
            }

            var spamCritCount = wl.CharsetCrits.Count + wl.PassWordCrits.Count + wl.WordCrits.Count;
            if (spamCritCount != 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Could not delete word list '{wl.DisplayName}'. It is still used in {spamCritCount} spam criteria");
            }
        }
    }
}
