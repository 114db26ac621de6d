/*
 * Serves trailer policy jobs to the web client (listing, reading, the template, create, update,
 * activation, reordering and deletion) by handing each request to a generic controller service and
 * configuring it through a parameters callback. Each callback picks a bulk loader that decides
 * which related schemas are preloaded, sets DenyAccess as the visibility predicate, and attaches
 * hook lambdas that the pipeline runs at fixed stages: after load, after entity export, after
 * referenced objects, after all objects and before delete. Update and reorder share state between
 * stages through captured locals: the chain or the priorities seen at load are compared with the
 * final values. Every method runs synchronously and returns an already completed Task, so the
 * cancellation token reaches only the chain lookup. When the configuration is not multi-tenant,
 * server names are filled onto each returned poco.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Options;
using ObjAccess;
using static ObjAccess.Root;
using TC;
using TC.Poco;
using JobBase = TC.JobBase;
using ChainBase = TC.ChainBase;
using ToolServer = TC.ToolServer;
using AddressListNamed = TC.AddressListNamed;
using TrailerDocument = TC.TrailerDocument;
using TrailerAtta = TC.TrailerAtta;
using NotificationTPL = TC.NotificationTPL;
using LocationBase = TC.LocationBase;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs;

public class TrailerPolicyService : ITrailerPolicyService
{
    private readonly ICurrentUserService _currentUserService;

    /// <summary>
    /// These three services work on the same JobTrailer entity but map it to different DTO shapes:
    /// the full policy, the active flag only, and the priority only.
    /// </summary>
    private readonly IControllerServices<TrailerPolicy, JobTrailer> _jobTrailerPolicyService;
    private readonly IControllerServices<JobBase4SetActive, JobTrailer> _jobBase4SetActiveService;
    private readonly IControllerServices<TrailerPolicy4Reorder, JobTrailer> _jobTrailerPolicy4ReorderService;
    private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
    private readonly IToolConfigurationDependencyManager _dependencyManager;
    private readonly IChainsService _chainsService;
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly JobsService _jobsService;

    public TrailerPolicyService(ICurrentUserService currentUserService,
        IControllerServices<TrailerPolicy, JobTrailer> jobTrailerPolicyService,
        IControllerServices<JobBase4SetActive, JobTrailer> jobBase4SetActiveService,
        IControllerServices<TrailerPolicy4Reorder, JobTrailer> jobTrailerPolicy4ReorderService,
        IControllerServicesAccessChecker controllerServicesAccessChecker,
        IToolConfigurationDependencyManager dependencyManager,
        IChainsService chainsService,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
        JobsService jobsService
    )
    {
        _currentUserService = currentUserService;
        _jobTrailerPolicyService = jobTrailerPolicyService;
        _jobBase4SetActiveService = jobBase4SetActiveService;
        _jobTrailerPolicy4ReorderService = jobTrailerPolicy4ReorderService;
        _controllerServicesAccessChecker = controllerServicesAccessChecker;
        _dependencyManager = dependencyManager;
        _chainsService = chainsService;
        // Read once at construction, so a configuration change after this instance exists does not
        // alter its multi-tenant branch.
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _jobsService = jobsService;
    }

    /// <summary>
    /// Returns every job, ordered by the shared job sorter, that DenyAccess does not reject.
    /// Templates, priority -1 and chains not allowed for the token type are therefore left out.
    /// </summary>
    public Task<SellenorList<TrailerPolicy>> GetAllAsync(CancellationToken cancellationToken = default)
    {
        var jobs = _jobTrailerPolicyService.GetFiltered(_jobsService.GetJobSorter(), parameters =>
        {
            parameters.Bulk = CreateBulkLoaderForAll();
            parameters.AlwaysDenyAccess = DenyAccess;
            if (!_webClientConfiguration.MultiTenant)
            {
                // Runs only for non-multi-tenant setups; the poco is cast to TC.Poco.JobBase so
                // SetServerNames can copy server data from the entity.
                parameters.AfterPocoCreation = (jobNew, poco) => ((TC.Poco.JobBase)poco).SetServerNames(jobNew);
            }
        });

        return Task.FromResult(jobs);
    }

    /// <summary>
    /// Loads one job with the image-including dependency set, applying the same visibility rules as
    /// the list.
    /// </summary>
    public Task<TrailerPolicy> GetAsync(long id, CancellationToken cancellationToken = default)
    {
        var job = _jobTrailerPolicyService.GetSingle(id, parameters =>
        {
            parameters.Bulk = CreateBulkLoaderForGet();
            parameters.AlwaysDenyAccess = DenyAccess;
            if (!_webClientConfiguration.MultiTenant)
            {
                parameters.AfterPocoCreation = (jobNew, poco) => ((TC.Poco.JobBase)poco).SetServerNames(jobNew);
            }
        });

        return Task.FromResult(job);
    }

    /// <summary>
    /// Loads the one template job through the template-only selector. IgnoreObjectId is set because
    /// the lookup is by selector, not by id. DenyAccess is not applied here because it returns true
    /// for every template, which is exactly what this method loads.
    /// </summary>
    public Task<TrailerPolicy> GetTemplateAsync(CancellationToken cancellationToken = default)
    {
        var job = _jobTrailerPolicyService.GetSingle(_jobsService.GetOneJobTemplateOnlySelector(), parameters =>
        {
            parameters.IgnoreObjectId = true;
            parameters.Bulk = CreateBulkLoaderForGet();
            // Before mapping, the chain is reset for the current user and documents or attachments
            // the user may not view are dropped, so the template returned matches what this user
            // may see.
            parameters.BeforePocoCreation = jobTrailer =>
            {
                _jobsService.ResetChain(jobTrailer, _currentUserService);
                RemoveInvisibleDocumentsAndAttachments(jobTrailer);
            };
            if (!_webClientConfiguration.MultiTenant)
            {
                parameters.AfterPocoCreation = (jobNew, poco) => ((TC.Poco.JobBase)poco).SetServerNames(jobNew);
            }
        });

        return Task.FromResult(job);
    }

    public async Task<IEnumerable<TC.Poco.ChainBase.ReferenceObject>> GetChainsAsync(CancellationToken cancellationToken = default)
    {
        return await _chainsService.GetAllReferenceObjectsAsync(cancellationToken);
    }

    /// <summary>
    /// Master tokens get ResetForMasterConfig applied to the incoming DTO before anything else
    /// runs.
    /// </summary>
    public Task<TrailerPolicy> CreateAsync(TrailerPolicy job, CancellationToken cancellationToken = default)
    {
        if (_currentUserService.GetCurrentTokenType() == TokenType.Master)
        {
            job.ResetForMasterConfig();
        }

        var createdJob = _jobTrailerPolicyService.CreateSingle(job, parameters =>
        {
            parameters.Bulk = CreateBulkLoader4Create();
            parameters.CheckIfCreationPossible = true;
            // Order matters here: ResetChain runs before GetNextPriority, so the priority is
            // computed within the chain the job finally ends up in.
            parameters.AfterEntityExport = jobTrailer =>
            {
                // Passing null means there is no existing id to exclude from the duplicate check,
                // unlike update.
                _jobsService.CheckForExistingEntity(jobTrailer, null);

                _jobsService.FillPredefinedValues(jobTrailer);
                _jobsService.ResetChain(jobTrailer, _currentUserService);
                jobTrailer.Priority = _jobsService.GetNextPriority(jobTrailer, jobTrailer.Chain);
            };
            // Limits and the chain restriction are checked only after references are resolved,
            // because CheckChain reads job.Chain.Schema.
            parameters.AfterReferencedObjects = jobTrailer =>
            {
                _jobsService.CheckLimits(jobTrailer.DBContext);
                CheckChain(jobTrailer);
            };
            if (!_webClientConfiguration.MultiTenant)
            {
                parameters.AfterPocoCreation = (jobNew, poco) => ((TC.Poco.JobBase)poco).SetServerNames(jobNew);
            }
        });

        return Task.FromResult(createdJob);
    }

    /// <summary>
    /// The priority is recomputed only when the chain changes. For example, a job moved from chain
    /// A to chain B first has A's priorities renumbered without it, then receives the next free
    /// priority in B.
    /// </summary>
    public Task<TrailerPolicy> UpdateAsync(long id, TrailerPolicy job, CancellationToken cancellationToken = default)
    {
        if (_currentUserService.GetCurrentTokenType() == TokenType.Master)
        {
            job.ResetForMasterConfig();
        }

        // Captured by the AfterLoad hook and read later in AfterReferencedObjects; the two hooks
        // share it through this closure.
        ChainBase? chainBefore = null;
        
        var updatedJob = _jobTrailerPolicyService.UpdateSingle(id, job, parameters =>
        {
            parameters.Bulk = CreateBulkLoader4Update();
            parameters.AlwaysDenyAccess = DenyAccess;
            parameters.AfterLoad = jobTrailer =>
            {
                chainBefore = jobTrailer.Chain;
            };
            parameters.AfterEntityExport = jobTrailer =>
            {
                // The update's own id is passed so the record being edited is not treated as its
                // own duplicate.
                _jobsService.CheckForExistingEntity(jobTrailer, id);
            };
            parameters.AfterReferencedObjects = jobTrailer =>
            {
                _jobsService.CheckLimits(jobTrailer.DBContext);
                CheckChain(jobTrailer);
                // The condition compares the chain object loaded before the update with the one
                // resolved afterwards.
                if (chainBefore != jobTrailer.Chain)
                {
                    _jobsService.ResetPriorityOfJobsAfterDeleted(jobTrailer, true, chainBefore);
                    jobTrailer.Priority = _jobsService.GetNextPriority(jobTrailer, jobTrailer.Chain);
                }
            };
            if (!_webClientConfiguration.MultiTenant)
            {
                parameters.AfterPocoCreation = (jobNew, poco) => ((TC.Poco.JobBase)poco).SetServerNames(jobNew);
            }
        });

        return Task.FromResult(updatedJob);
    }

    /// <summary>
    /// Toggles several jobs at once; the limit check runs once per batch, after all items are
    /// applied, using the DBContext of the first job.
    /// </summary>
    public Task<SellenorList<JobBase4SetActive>> SetActiveAsync(List<JobBase4SetActive> items, CancellationToken cancellationToken = default)
    {
        var updatedJobs = _jobBase4SetActiveService.UpdateMulti(items, parameters =>
        {
            parameters.Bulk = CreateBulkLoaderForAll();
            parameters.AlwaysDenyAccess = DenyAccess;
            parameters.AfterAllObjects = jobTrailers =>
            {
                _jobsService.CheckLimits(jobTrailers.First().DBContext);
            };
        });

        return Task.FromResult(updatedJobs);
    }

    /// <summary>
    /// A reorder may only permute the priorities the jobs already had. Before [1,2,3] and after
    /// [3,1,2] passes; after [1,1,3] fails as a duplicate; after [1,2,4] fails with "Using extra
    /// priority 4".
    /// </summary>
    public Task<SellenorList<TrailerPolicy4Reorder>> ChangeOrderAsync(List<TrailerPolicy4Reorder> items,
        CancellationToken cancellationToken = default)
    {
        List<long>? prioritiesBefore = null;
        
        var updatedJobs = _jobTrailerPolicy4ReorderService.UpdateMulti(items, parameters =>
        {
            parameters.Bulk = CreateBulkLoaderForAll();
            parameters.AlwaysDenyAccess = DenyAccess;

            parameters.AfterLoadMulti = jobTrailers =>
            {
                // Snapshot of the priorities at load time, taken before the DTO values are
                // written, so it can be compared with the result.
                prioritiesBefore = jobTrailers.Select(j => j.Priority).ToList();
            };

            parameters.AfterAllObjects = jobTrailers =>
            {
                var prioritiesAfter = jobTrailers.Select(j => j.Priority).ToList();
                
                // Distinct shrinks the list only when two jobs share a priority.
                if (prioritiesAfter.Distinct().Count() != prioritiesAfter.Count)
                {
                    throw new ExceptionBadRequest("Duplicate priority value");
                }

                // Any priority that was not present before the update is reported. Because
                // distinctness is already ensured, each value is listed once.
                var duplicatedPriorities = prioritiesAfter.Except(prioritiesBefore).ToList();
                if (duplicatedPriorities.Count != 0)
                {
                    // Picks the singular "priority" for one value and "priorities" for two or
                    // more.
                    var s = duplicatedPriorities.Count == 1 ? "y" : "ies";
                    throw new ExceptionBadRequest($"Using extra priorit{s} {string.Join(", ", duplicatedPriorities)}");
                }
            };
        });

        return Task.FromResult(updatedJobs);
    }

    /// <summary>
    /// The loader preloads the jobs being deleted along with all non-template jobs, which are the
    /// sibling jobs whose priorities get renumbered.
    /// </summary>
    public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids,
        CancellationToken cancellationToken = default)
    {
        var deletedSummary = _jobTrailerPolicyService.DeleteMulti(ids, parameters =>
        {
            parameters.Bulk = CreateBulkLoader4Delete(ids);
            parameters.BeforeDelete = jobTrailer =>
            {
                // Each job's clean-up runs inside a CachedOnly scope on its context, and the scope
                // is disposed when the using block ends.
                using (new SellenorDBContext.CachedOnly(jobTrailer.DBContext, true))
                {
                    // The chain is read before RemoveReferences runs, so renumbering uses the
                    // chain the job belonged to before its references were removed.
                    var chainBefore = jobTrailer.Chain;
                    _dependencyManager.RemoveReferences(jobTrailer);
                    _jobsService.ResetPriorityOfJobsAfterDeleted(jobTrailer, true, chainBefore);
                }
            };
            parameters.AlwaysDenyAccess = DenyAccess;
        });
        return Task.FromResult(deletedSummary);
    }

    /// <summary>
    /// Follows the same steps as the multi-delete, but its BeforeDelete hook runs without the
    /// CachedOnly scope.
    /// </summary>
    public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
    {
        _jobTrailerPolicyService.DeleteSingle(id, parameters =>
        {
            parameters.Bulk = CreateBulkLoader4Delete(new[] { id });
            parameters.BeforeDelete = jobTrailer =>
            {
                var chainBefore = jobTrailer.Chain;
                _dependencyManager.RemoveReferences(jobTrailer);
                _jobsService.ResetPriorityOfJobsAfterDeleted(jobTrailer, true, chainBefore);
            };
            parameters.AlwaysDenyAccess = DenyAccess;
        });
        return Task.CompletedTask;
    }

    /// <summary>
    /// Used by list, activation and reorder: the JobTrailer schema dependencies plus ToolServer
    /// registered with a null selector.
    /// </summary>
    private BulkLoaderRemoting CreateBulkLoaderForAll()
    {
        var bulkLoader = new BulkLoaderRemoting(null!)
        {
            Dependencies =
            {
                _dependencyManager.ForSchema<JobTrailer>(),
            }
        };
        
        bulkLoader.Add(ToolServer.ClassSchema, null);

        return bulkLoader;
    }

    /// <summary>
    /// Unlike the list loader, this one uses the special dependency set that includes trailer
    /// images.
    /// </summary>
    private BulkLoaderRemoting CreateBulkLoaderForGet()
    {
        var bulkLoader = new BulkLoaderRemoting(null!)
        {
            Dependencies =
            {
                _dependencyManager.Special<JobTrailer>(_dependencyManager.TrailerIncludeImages),
            }
        };
        
        bulkLoader.Add(ToolServer.ClassSchema, null);

        return bulkLoader;
    }

    /// <summary>
    /// Extends the update loader with the template job and with ChainBase, which is registered with
    /// a null selector.
    /// </summary>
    private BulkLoaderRemoting CreateBulkLoader4Create()
    {
        var bulkLoader = CreateBulkLoader4Update();
        
        bulkLoader.Add(JobTrailer.ClassSchema, _jobsService.GetOneJobTemplateOnlySelector());
        bulkLoader.Add(ChainBase.ClassSchema, null);
        
        return bulkLoader;
    }

    private BulkLoaderRemoting CreateBulkLoader4Update()
    {
        var bulkLoader = new BulkLoaderRemoting(null!)
        {
            Dependencies =
            {
                _dependencyManager.ForSchema<JobTrailer>(),
            }
        };

        // Non-template jobs are registered with a real selector, while the following schemas use
        // EmptyDBSelector and ToolServer uses null.
        bulkLoader.Add(JobBase.ClassSchema, _jobsService.SelectAllNonTemplateJobs());
        bulkLoader.Add(AddressListNamed.ClassSchema, SellenorDBSelector.EmptyDBSelector);

        // Trailer documents get their own dependency set, which is limited to images.
        bulkLoader.Add(TrailerDocument.ClassSchema, SellenorDBSelector.EmptyDBSelector, _dependencyManager.Special<TrailerDocument>(_dependencyManager.TrailerImagesOnly));
        bulkLoader.Add(TrailerAtta.ClassSchema, SellenorDBSelector.EmptyDBSelector);
        bulkLoader.Add(NotificationTPL.ClassSchema, SellenorDBSelector.EmptyDBSelector);
        bulkLoader.Add(LocationBase.ClassSchema, SellenorDBSelector.EmptyDBSelector);

        bulkLoader.Add(ToolServer.ClassSchema, null);
        
        return bulkLoader;
    }

    private BulkLoaderRemoting CreateBulkLoader4Delete(IEnumerable<long> ids)
    {
        var bulkLoader = new BulkLoaderRemoting(null!)
        {
            Dependencies =
            {
                _dependencyManager.ForSchema<JobTrailer>(),
            }
        };

        // IDs are OR-combined into one filter; for ids [5,7] it selects ID=5 OR ID=7.
        var jobSelector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        jobSelector.AddNodes(ids.Select(id => SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id)));
        bulkLoader.Add(JobTrailer.ClassSchema, jobSelector, _dependencyManager.ForSchema<JobTrailer>());
        bulkLoader.Add(JobBase.ClassSchema, _jobsService.SelectAllNonTemplateJobs());

        return bulkLoader;
    }

    /// <summary>
    /// Master tokens get an OR of class-key filters for the two master transport chain classes. Any
    /// other token gets a single filter on ID -2.
    /// </summary>
    private SellenorDBSelector ChainListSelector
    {
        get
        {
            var chainTypeSelector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
            if (_currentUserService.GetCurrentTokenType() == TokenType.Master)
            {
                chainTypeSelector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassKey, ChainMasterTrsprtBef.ClassSchema.ClassKey));
                chainTypeSelector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassKey, ChainMasterTrsprtAft.ClassSchema.ClassKey));
            }
            else
            {
                chainTypeSelector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, -2));
            }

            return chainTypeSelector;
        }
    }

    /// <summary>
    /// Only master tokens are restricted here: their job must sit on one of the two master
    /// transport chains or a Forbidden error is thrown. Tenant and single tokens pass unchecked.
    /// </summary>
    private void CheckChain(JobTrailer job)
    {
        // only specific chains are allowed
        if (_currentUserService.GetCurrentTokenType() == TokenType.Master
            && job.Chain.Schema != ChainMasterTrsprtBef.ClassSchema
            && job.Chain.Schema != ChainMasterTrsprtAft.ClassSchema)
        {
            throw new ExceptionForbidden($"Not allowed to set chain other than '{ChainMasterTrsprtBef.ClassSchema.ClassName}' or '{ChainMasterTrsprtAft.ClassSchema.ClassName}'");
        }
    }

    /// <summary>
    /// Replaces each collection only when something was filtered out, so unchanged collections keep
    /// their original instance.
    /// </summary>
    private void RemoveInvisibleDocumentsAndAttachments(JobTrailer job)
    {
        // Keep only permitted documents
        var docsBefore = job.Footers;
        var footers = docsBefore
            .Where(f => _controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(f,
                PermissionViewable.MemberSchema.View,
                AccessRightViewable.MemberSchema.View
            ))
            .ToList();
        if (docsBefore.Count != footers.Count)
        {
            job.Footers = new SellenorDBCollection<TrailerDocument>(footers);
        }

        // Keep only permitted attachments
        var attachmentsBefore = job.Attachments;
        // An attachment stays only if it is viewable itself and its category, when present, is
        // viewable too.
        var attachments = attachmentsBefore
            .Where(a =>
                _controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(a,
                    PermissionViewable.MemberSchema.View,
                    AccessRightViewable.MemberSchema.View
                ) && !DenyInvisibleCategories(a))
            .ToList();
        if (attachmentsBefore.Count != attachments.Count)
        {
            job.Attachments = new SellenorDBCollection<TrailerAtta>(attachments);
        }
    }

    /// <summary>
    /// Returns true to hide the attachment. An attachment with no category is never hidden for
    /// category reasons.
    /// </summary>
    private bool DenyInvisibleCategories(TrailerAtta trailerAttachment)
    {
        var category = trailerAttachment.AttachmentCategory;
        if (category is null)
        {
            return false;
        }
        // return TRUE if the user should NOT see the attachment
        return !_controllerServicesAccessChecker.HasPermissionAndAccessBySchemaElement(
            category,
            PermissionViewable.MemberSchema.View,
            AccessRightViewable.MemberSchema.View
        );
    }

    /// <summary>
    /// A true result hides the job. Templates and jobs with priority -1 are rejected for every
    /// token type before the token type is considered at all.
    /// </summary>
    private bool DenyAccess(JobTrailer job)
    {
        if (job.IsTemplate)
            return true;
        if (job.Priority == -1L)
            return true;

        var currentUserType = _currentUserService.GetCurrentTokenType();
        // Guarded arms come before the plain ones, so a tenant sees only ChainTransport jobs, a
        // master sees only the two master transport chains, and single sees every job that passed
        // the checks above. Any other token type raises a server error.
        return currentUserType switch
        {
            TokenType.Tenant when job.Chain.ClassKey == ChainTransport.ClassSchema.ClassKey => false,
            TokenType.Master
                when job.Chain.ClassKey == ChainMasterTrsprtBef.ClassSchema.ClassKey ||
                     job.Chain.ClassKey == ChainMasterTrsprtAft.ClassSchema.ClassKey => false,
            TokenType.Tenant => true,
            TokenType.Master => true,
            TokenType.Single => false,
            _ => throw new ExceptionServerError($"Invalid token type '{currentUserType.ToString()}'")
        };
    }
}
