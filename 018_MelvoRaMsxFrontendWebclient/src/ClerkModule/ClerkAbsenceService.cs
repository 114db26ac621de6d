/*
 * Manages absence records for the signed-in user: listing, paging, counting, creating one-time and
 * periodic absences, updating, reordering, deactivating and deleting them. Every read goes through
 * GetAbsencesBySelector, which adds the request filter, an optional view-right check, the tenant's
 * hide flag and a copy of each absence's effective policy. Writes hand a parameters object to
 * generic controller services and set callbacks on it. Those callbacks renumber priorities, apply
 * and copy the user's policy, validate values and references, fill email data, and check
 * delegations in a fixed order. Policies and delegations are resolved from the directory accessors
 * of a user, and both rely on the schema map and priority sorter that the constructor builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Clerk;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using ExceptionNotImplemented = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotImplemented;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Timezones;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using ObjAccess.Poco;
using TNT;
using static MelvoRa.Gemini.SellenorDBFilter;
using Poco = Clerk.Poco;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule;

public class ClerkAbsenceService : IClerkAbsenceService
{
    #region Fields
    /// <summary>
    /// Used only by ChangeOrder, whose multi-update works on reorder items that carry an absence's
    /// priority and policy.
    /// </summary>
    private readonly IControllerServices<Poco.Absence4Order, Absence> _clerkAbsence4OrderService;
    /// <summary>
    /// Used only by CreateSingle to insert one-time absences.
    /// </summary>
    private readonly IControllerServices<Poco.Absence, AbsenceOneTime> _clerkAbsenceOneTimeService;
    /// <summary>
    /// Used only by CreateSinglePeriodic to insert periodic absences.
    /// </summary>
    private readonly IControllerServices<Poco.Absence, AbsencePeriodic> _clerkAbsencePeriodicService;
    /// <summary>
    /// General service for reads, updates and deletes, used for absences of both kinds.
    /// </summary>
    private readonly IControllerServices<Poco.Absence, Absence> _clerkAbsenceService;

    private readonly ICurrentUserService _currentUserService;
    private readonly ICurrentTenantService _currentTenantService;

    /// <summary>
    /// Snapshot of the options taken once in the constructor from CurrentValue, so this instance
    /// does not see later configuration changes; only DevMode is read, by GetTimezones.
    /// </summary>
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly ISessionDataEncyptor _sessionDataEncyptor;
    private readonly IAccessService _accessService;
    private readonly IAccessorsManager _accessorsManager;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
    private readonly IDirectoryServicesManager _directoryServicesManager;
    /// <summary>
    /// Supplies the per-absentee maximum that CheckLimits enforces; a value of 0 turns the limit
    /// off.
    /// </summary>
    private readonly IAbsencePerUserCalculator _absencePerUserCalculator;

    private readonly ILogger<ClerkAbsenceService> _logger;

    private readonly ITimeZoneService _timeZoneService;
    private readonly ITransactionFactory _transactionFactory;
    /// <summary>
    /// Priority sorter shared by all list queries, by the renumbering in CreateSingle, and by
    /// ChangeOrder's returned objects; other selectors copy its Sorter nodes instead of changing
    /// it.
    /// </summary>
    private readonly SellenorDBSelector _sortByPriority;
    /// <summary>
    /// Maps an absence class name to its absence and policy schemas. It holds only the one-time and
    /// periodic entries, so any other name is rejected by GetMatchingSchemata, and its keys are
    /// handed to paging.
    /// </summary>
    private readonly IDictionary<string, Schemata> _validSchemata;
    #endregion

    /// <summary>
    /// Pairs an absence schema with the policy schema that governs it, so a policy lookup can start
    /// from the absence schema.
    /// </summary>
    private sealed class Schemata
    {
        public SellenorRFLSchema AbsenceSchema;
        public SellenorRFLSchema PolicySchema;
    }

    /// <summary>
    /// Stores the injected services, registers the schema set on the Clerk root each time an
    /// instance is built, and prepares the priority sorter and the schema map.
    /// </summary>
    public ClerkAbsenceService(
        ILogger<ClerkAbsenceService> logger,
        ITimeZoneService timeZoneService,
        ICurrentUserService currentUserService,
        ICurrentTenantService currentTenantService,
        IControllerServices<Poco.Absence, Absence> clerkAbsenceService,
        IControllerServices<Poco.Absence, AbsenceOneTime> clerkAbsenceOneTimeService,
        IControllerServices<Poco.Absence, AbsencePeriodic> clerkAbsencePeriodicService,
        IControllerServices<Poco.Absence4Order, Absence> clerkAbsence4OrderService,
        ITransactionFactory transactionFactory,
        IOptionsMonitor<WebClientConfiguration> webClientConfiguration, ISessionDataEncyptor sessionDataEncyptor,
        IAccessService accessService, IAccessorsManager accessorsManager, IDirectoryInitParametersFactory directoryInitParametersFactory,
        IDirectoryServicesManager directoryServicesManager, IAbsencePerUserCalculator absencePerUserCalculator)
    {
        _logger = logger;
        _timeZoneService = timeZoneService;
        _currentUserService = currentUserService;
        _currentTenantService = currentTenantService;
        _clerkAbsenceService = clerkAbsenceService;
        _clerkAbsenceOneTimeService = clerkAbsenceOneTimeService;
        _clerkAbsencePeriodicService = clerkAbsencePeriodicService;
        _clerkAbsence4OrderService = clerkAbsence4OrderService;
        _transactionFactory = transactionFactory;
        _webClientConfiguration = webClientConfiguration.CurrentValue;
        _sessionDataEncyptor = sessionDataEncyptor;
        _accessService = accessService;
        _accessorsManager = accessorsManager;
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _directoryServicesManager = directoryServicesManager;
        _absencePerUserCalculator = absencePerUserCalculator;

        Clerk.Root.RegisterSchema(SellenorRFLSchemaSet.Create());

        _sortByPriority = new SellenorDBSelector(true);
        _sortByPriority.AddNode(SellenorDBSort.S(Absence.MemberSchema.Priority, true));
        // The case-insensitive comparer lets a schema name that differs only in letter case from
        // the class name still select the right pair.
        _validSchemata = new Dictionary<string, Schemata>(StringComparer.InvariantCultureIgnoreCase)
        {
            [AbsenceOneTime.ClassSchema.ClassName] = new Schemata
            {
                AbsenceSchema = AbsenceOneTime.ClassSchema,
                PolicySchema = PolicyAbsenceOneTime.ClassSchema
            },
            [AbsencePeriodic.ClassSchema.ClassName] = new Schemata
            {
                AbsenceSchema = AbsencePeriodic.ClassSchema,
                PolicySchema = PolicyAbsencePeriodic.ClassSchema
            }
        };
    }

    /// <summary>
    /// Returns every absence the user may view, ordered by priority, narrowed by the optional
    /// request filter.
    /// </summary>
    public SellenorList<Poco.Absence> GetAll(RequestAbsenceFilter filter)
    {
        return GetAbsencesBySelector(_sortByPriority, true, null, filter);
    }

    /// <summary>
    /// Without a notification recipient record for the current user, no absence can name them as
    /// absentee, so an empty list is returned without querying.
    /// </summary>
    public SellenorList<Poco.Absence> GetMineAsAbsentee(RequestAbsenceFilter filter)
    {
        NotificationRecipient clerkRec = GetCurrentClerkNotificationRecipient();
        if(clerkRec == null)
        {
            return new SellenorList<Poco.Absence>();
        }

        // A fresh selector is built and only the shared sorter's nodes are copied into it, so the
        // absentee filter never reaches _sortByPriority itself.
        var selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Absentee, clerkRec.ObjectID));
        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, true, null, filter);
    }

    public SellenorList<Poco.Absence> GetMineAsDeputy(RequestAbsenceFilter filter)
    {
        NotificationRecipient clerkRec = GetCurrentClerkNotificationRecipient();
        if(clerkRec == null)
        {
            return new SellenorList<Poco.Absence>();
        }

        var selector = new SellenorDBSelector(true);
        // Same as GetMineAsAbsentee, but matches the recipient's object ID against the Deputy
        // member instead.
        selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Deputy, clerkRec.ObjectID));
        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, true, null, filter);
    }

    /// <summary>
    /// When the current user has no recipient record, no exclusion filters are added and the result
    /// is simply every viewable absence.
    /// </summary>
    public SellenorList<Poco.Absence> GetVisibleNotMine(RequestAbsenceFilter filter)
    {
        var selector = new SellenorDBSelector(true);
        NotificationRecipient clerkRec = GetCurrentClerkNotificationRecipient();
        if(clerkRec != null)
        {
            // Adds not-equal filters on absentee and deputy for the current recipient, so absences
            // that involve the user in either role are left out.
            selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Absentee, clerkRec.ObjectID, Compare.NE));
            selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Deputy, clerkRec.ObjectID, Compare.NE));
        }

        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, true, null, filter);
    }

    public IEnumerable<string> GetSortColumns()
    {
        // The fixed set of three column names that clients may sort by.
        return new[] { "Absentee", "Deputy", "DisplayName" };
    }

    /// <summary>
    /// The paged variants pass no explicit filter; GetAbsencesBySelector then takes the filter from
    /// paging.Filter and applies paging at the end.
    /// </summary>
    public SellenorList<Poco.Absence> GetAllPaged(RequestAbsencePaged paging)
    {
        return GetAbsencesBySelector(_sortByPriority, true, paging);
    }

    public SellenorList<Poco.Absence> GetMineAsAbsenteePaged(RequestAbsencePaged paging)
    {
        NotificationRecipient clerkRec = GetCurrentClerkNotificationRecipient();
        if(clerkRec == null)
        {
            return new SellenorList<Poco.Absence>();
        }

        var selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Absentee, clerkRec.ObjectID));
        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, true, paging);
    }

    public SellenorList<Poco.Absence> GetMineAsDeputyPaged(RequestAbsencePaged paging)
    {
        NotificationRecipient clerkRec = GetCurrentClerkNotificationRecipient();
        if(clerkRec == null)
        {
            return new SellenorList<Poco.Absence>();
        }

        var selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Deputy, clerkRec.ObjectID));
        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, true, paging);
    }

    public SellenorList<Poco.Absence> GetVisibleNotMinePaged(RequestAbsencePaged paging)
    {
        var selector = new SellenorDBSelector(true);
        NotificationRecipient clerkRec = GetCurrentClerkNotificationRecipient();
        if(clerkRec != null)
        {
            selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Absentee, clerkRec.ObjectID, Compare.NE));
            selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Deputy, clerkRec.ObjectID, Compare.NE));
        }

        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, true, paging);
    }

    /// <summary>
    /// Loads one absence. Templates are always denied and the View right is required; the poco is
    /// then given a copy of the effective policy and, for tenant tokens, the tenant's hide flag.
    /// </summary>
    public Poco.Absence GetSingle(long id)
    {
        Poco.Absence singleAbs = _clerkAbsenceService.GetSingle(id, parameters =>
        {
            parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;
            parameters.AccessRight = AccessRightViewable.MemberSchema.View;
            parameters.AfterPocoCreation = (abs, poco) =>
            {
                PolicyAbsence pol = abs.EffectivePolicy;
                if(pol != null)
                {
                    var singlePoco = new Poco.PolicyAbsence();
                    singlePoco.Fill(pol, true);
                    ((Poco.Absence)poco).Policy = singlePoco;
                }

                // WebClient User might set the HideClerkOptionAlways of each absence with tenancy
                if(_currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Tenant)
                {
                    // When the tenant has no ConfigLimits, the conditional access leaves
                    // HideClerkOptionAlways null on the poco.
                    Tenant tenant = _currentTenantService.GetTenant();
                    ((Poco.Absence)poco).HideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
                }
            };
        });
        return singleAbs;
    }

    /// <summary>
    /// Builds an unsaved absence for the given schema name, with dates prefilled for today. A null
    /// identifier uses the current user; otherwise the named user is looked up and a delegation
    /// check runs unless that user is the caller.
    /// </summary>
    public Poco.Absence GetTemplate(string schemaname, string identifier = null)
    {
        User creator;
        if(identifier == null)
        {
            creator = _currentUserService.GetCurrentUser();
        }
        else
        {
            creator = GetUser(identifier);
            CheckDelegationFromUser(creator, "get template");
        }

        // An unknown schema name throws a bad request here, before any policy lookup.
        SellenorRFLSchema abss = GetMatchingSchemata(schemaname).AbsenceSchema;
        Absence tpl;
        // Returns the user's highest-ranked policy for this schema and passes its template out
        // through tpl; both are null when no policy applies.
        PolicyAbsence pol = GetPolicyForUser(creator, abss, out tpl);
        var resultPoco = new Poco.Absence();

        if(pol == null)
        {
            // Without a policy, a blank entity of the requested schema is created in a read-only
            // context and is only used to fill the poco.
            Absence result = Poco.Services.CreateEntityBySchema<Absence>(_transactionFactory.CreateReadonlyContextClerk(), abss);
            PrefillTemplate(result);
            resultPoco.Fill(result, true);
        }
        else
        {
            // With a policy, the policy's own template entity has its dates overwritten before it
            // is copied into the poco.
            PrefillTemplate(tpl);
            resultPoco.Fill(tpl, true);
            var polPoco = new Poco.PolicyAbsence();
            polPoco.Fill(pol, true);
            resultPoco.Policy = polPoco;
        }

        // WebClient User might set the HideClerkOptionAlways of each absence with tenancy
        if(creator.TokenType == ObjAccess.Root.TokenType.Tenant)
        {
            Tenant tenant = _currentTenantService.GetTenant();
            resultPoco.HideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
        }

        return resultPoco;
    }

    public Poco.Absence CreateSingle(Poco.Absence abs)
    {
        // The timezone is processed first, before the absentee is resolved and the policy is
        // applied.
        abs.ProcessTimezone();

        // Resolves the absentee from the poco's directory identifier or recipient reference;
        // throws a bad request or not-found when neither resolves.
        User absentee = GetAbsenteeFromPoco(abs);
        PolicyAbsenceOneTime pol = GetPolicyForUser<PolicyAbsenceOneTime>(absentee, AbsenceOneTime.ClassSchema, null);
        // ApplyPolicy is called even when no policy was found, in which case pol is null.
        abs.ApplyPolicy(pol);

        // These lists are handed to the service as extra access grants at the end of the setup
        // lambda. They are filled later, inside AfterReferencedObjects, so the service must read
        // them after that callback runs.
        var full = new List<User>();
        var view = new List<User>();

        // Set in BeforeObjectCreation and read in AfterReferencedObjects by CheckLimits, so the
        // service must invoke those callbacks in that order.
        SellenorDBCollection<Absence> allExistingAbsences = null;
        Poco.Absence result = _clerkAbsenceOneTimeService.CreateSingle(abs, parameters =>
        {
            parameters.BeforeObjectCreation = ctx =>
            {
                // Loads every absence, of either kind, in priority order and renumbers them from 2
                // upward so the new one-time absence can take 1. For example, existing priorities
                // 1, 3, 7 become 2, 3, 4, which also closes any gaps.
                ctx.LoadEntities(out allExistingAbsences, _sortByPriority);
                long newPriority = 2;
                foreach(Absence existingAbs in allExistingAbsences)
                {
                    // The priority assignment runs inside a KeepModificationDate scope for the
                    // existing entity before the update is queued.
                    using(new SellenorDBEntity.KeepModificationDate(existingAbs))
                    {
                        existingAbs.Priority = newPriority++;
                    }
                    ctx.UpdateEntity(existingAbs);
                }
            };
            // Copies the policy's template and its rules into the creation context; with no
            // policy, pol?.Template is null and no template is used.
            parameters.GetTemplate = ctx => CopyTemplateFromPolicy(ctx, pol, pol?.Template);

            parameters.AfterEntityExport = absence =>
            {
                CheckValues(absence, pol);
                // The new one-time absence always gets priority 1, whatever the client sent,
                // matching the shift of all others in BeforeObjectCreation.
                absence.Priority = 1;
            };

            // Runs once references are resolved: it validates references, fills contact data,
            // grants extra access and checks delegation, checks the limit, and finally stores a
            // copy of the policy.
            parameters.AfterReferencedObjects = absence =>
            {
                CheckReferences(absence);
                FillMissingValues(absence);

                CheckForAdditionalAccessRights(abs, absence, full, view, "create onetime absences", Clerk.Delegation.MemberSchema.CreateAbsence);
                // allExistingAbsences holds absences of both kinds; CheckLimits counts only those
                // with the new absence's schema and absentee.
                CheckLimits(absence, allExistingAbsences);

                // The stored policy is a renamed, detached copy made in the absence's own context,
                // not the shared user policy.
                absence.EffectivePolicy = CopyPolicy(absence.DBContext, pol);
            };

            parameters.AdditionalFullAccess = full;
            parameters.AdditionalViewAccess = view;
        });
        
        // The returned poco shows the user policy that was applied (filled with false), not the
        // copy stored on the entity.
        if(pol != null)
        {
            var polPoco = new Poco.PolicyAbsence();
            polPoco.Fill(pol, false);
            result.Policy = polPoco;
        }

        return result;
    }

    /// <summary>
    /// Creates a periodic absence. Unlike one-time absences, it is placed at the top of the
    /// periodic ones, or just after the one-time ones when none exist, instead of at priority 1.
    /// </summary>
    public Poco.Absence CreateSinglePeriodic(Poco.Absence abs)
    {
        abs.ProcessTimezone();

        User absentee = GetAbsenteeFromPoco(abs);
        PolicyAbsencePeriodic pol = GetPolicyForUser<PolicyAbsencePeriodic>(absentee, AbsencePeriodic.ClassSchema, null);
        abs.ApplyPolicy(pol);

        // Computed in BeforeObjectCreation and written onto the entity in AfterEntityExport.
        long newPriority = 0;
        var full = new List<User>();
        var view = new List<User>();
        SellenorDBCollection<AbsencePeriodic> allExistingAbsences = null;
        Poco.Absence result = _clerkAbsencePeriodicService.CreateSingle(abs, parameters =>
        {
            parameters.BeforeObjectCreation = ctx =>
            {
                // Only periodic absences are loaded here, because the collection is typed to
                // AbsencePeriodic.
                ctx.LoadEntities(out allExistingAbsences, _sortByPriority); //  We need all existing Absences when creating a new one
                if(allExistingAbsences.Count != 0)
                {
                    // The new absence takes the first periodic priority, and every existing
                    // periodic absence is renumbered consecutively from one above it. For example,
                    // periodic priorities 4, 5, 8 give the new one 4 and shift the others to 5, 6,
                    // 7.
                    newPriority = allExistingAbsences[0].Priority;
                    long nextPriority = newPriority + 1;
                    foreach(AbsencePeriodic existingAbs in allExistingAbsences)
                    {
                        using(new SellenorDBEntity.KeepModificationDate(existingAbs))
                        {
                            existingAbs.Priority = nextPriority++;
                        }
                        ctx.UpdateEntity(existingAbs);
                    }
                }
                else
                {
                    // With no periodic absences, one one-time absence is loaded, sorted by
                    // Priority with the flag false and Limit 1. The new priority is one above that
                    // absence's priority; for example, 3 yields 4.
                    var es = new SellenorDBSelector(true)
                    {
                        Limit = 1
                    };
                    es.AddNode(SellenorDBSort.S(Absence.MemberSchema.Priority, false));
                    ctx.LoadEntities(out SellenorDBCollection<AbsenceOneTime> existing, es);

                    if(existing.Count != 0)
                    {
                        newPriority = existing[0].Priority + 1;
                    }
                    else
                    {
                        // With no absences of either kind, the first periodic absence starts at
                        // priority 1.
                        newPriority = 1;
                    }
                }
            };
            parameters.GetTemplate = context => CopyTemplateFromPolicy(context, pol, pol?.Template);

            parameters.AfterEntityExport = absencePeriodic =>
            {
                CheckValues(absencePeriodic, pol);
                // The computed priority overrides any priority sent by the client.
                absencePeriodic.Priority = newPriority;
            };
            parameters.AfterReferencedObjects = absencePeriodic =>
            {
                CheckReferences(absencePeriodic);
                FillMissingValues(absencePeriodic);
                CheckForAdditionalAccessRights(abs, absencePeriodic, full, view, "create periodic absences", Clerk.Delegation.MemberSchema.CreatePeriodicAbsence);
                // Because the collection holds only periodic absences, the limit counts only the
                // absentee's existing periodic absences.
                CheckLimits(absencePeriodic, allExistingAbsences);

                absencePeriodic.EffectivePolicy = CopyPolicy(absencePeriodic.DBContext, pol);
            };
            parameters.AdditionalFullAccess = full;
            parameters.AdditionalViewAccess = view;
        });

        if(pol != null)
        {
            var polPoco = new Poco.PolicyAbsence();
            polPoco.Fill(pol, false);
            result.Policy = polPoco;
        }

        return result;
    }

    /// <summary>
    /// Updates an absence. It reuses the effective policy already stored on the loaded entity
    /// instead of looking up the user's current policy, and it rejects any change of absentee.
    /// </summary>
    public Poco.Absence UpdateSingle(long id, Poco.Absence abs)
    {
        abs.ProcessTimezone();

        PolicyAbsence pol = null;
        string absenteeIdentifier = null;

        Poco.Absence updateSingle =
            _clerkAbsenceService.UpdateSingle(id, abs, parameters =>
            {
                parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
                parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;
                parameters.AfterLoad = absence =>
                {
                    // Captured in AfterLoad so that AfterEntityExport can validate against it and
                    // the returned poco can show it.
                    pol = absence.EffectivePolicy;
                    abs.ApplyPolicy(pol);
                    // The original absentee identifier; CheckReferences compares it with the
                    // updated value and rejects a change.
                    absenteeIdentifier = absence.Absentee.DirectoryIdentifier;
                };
                parameters.AfterEntityExport = absence =>
                {
                    CheckValues(absence, pol);
                };

                parameters.AfterReferencedObjects = absence =>
                {
                    CheckReferences(absence, absenteeIdentifier);
                    FillMissingValues(absence);
                    User currentUser = _currentUserService.GetCurrentUser();
                    // Users allowed to see all absences bypass the delegation check
                    if(absence.Absentee.DirectoryIdentifier != currentUser.UniqueId && ObjAccess.Root.Access.Allowed !=
                        _accessService.GetAccessByPermissionSchema(currentUser, Perm_Clerk_Absence.ClassSchema, PermissionConfiguration.MemberSchema.SeeAll, out _))
                    {
                        CheckDelegation(absence.DBContext, currentUser, GetUser(absence.Absentee.DirectoryIdentifier),
                        "update absence");
                    }
                };
            });
        // The result carries the stored effective policy, filled without depth (false).
        if(pol != null)
        {
            var resultPoco = new Poco.PolicyAbsence();
            resultPoco.Fill(pol, false);
            updateSingle.Policy = resultPoco;
        }   

        return updateSingle;
    }

    /// <summary>
    /// Applies new priorities to a set of absences that must all belong to one absentee. The new
    /// values must be the same set as the old ones, so priorities can be swapped among these
    /// absences but never introduced.
    /// </summary>
    public SellenorList<Poco.Absence4Order> ChangeOrder(List<Poco.Absence4Order> items)
    {
        // An empty list is rejected before the service is called, so prioritiesBefore is never
        // compared against an empty load.
        if(items.Count == 0)
        {
            throw new ExceptionBadRequest("Cannot reorder empty list of absences");
        }

        List<long> prioritiesBefore = null;

        return _clerkAbsence4OrderService.UpdateMulti(items, parameters =>
        {
            parameters.AfterLoadMulti = absences =>
            {
                List<Absence> absencesList = absences.ToList();
                if(!absencesList.Any())
                {
                    throw new ExceptionNotFound("No absence found to reorder");
                }

                // All loaded absences must share one absentee reference; a list that mixes two
                // users' absences is rejected.
                if(absencesList.Select(a1 => a1.Absentee_RefID).Distinct().Count() != 1)
                {
                    throw new ExceptionBadRequest("Cannot reorder list of absences of multiple users at the same time");
                }

                // Records the priorities as loaded, before the service writes the requested ones,
                // for the comparison in AfterAllObjects.
                prioritiesBefore = absencesList.Select(abs => abs.Priority).ToList();

                Absence firstAbs = absencesList.First();
                SellenorDBContext ctx = firstAbs.DBContext;
                NotificationRecipient absentee = firstAbs.Absentee;
                User u = GetUser(absentee.DirectoryIdentifier);
                // Delegation is checked once, against the first absence's absentee; this is valid
                // because the absentee was just shown to be the same for all of them.
                CheckDelegationFromUser(u, "change order of absences", ctx);
            };

            // Check if priorities are identical after update - can't be done in AfterUpdate, since Priority may have been changed
            parameters.AfterAllObjects = absences =>
            {
                // Intersect works on distinct values. Before [1,2,3] and after [3,1,2] passes;
                // after [1,1,3] gives the intersection {1,3} of size 2, not 3, and is rejected, as
                // is [2,3,4].
                var prioritiesAfter = absences.Select(abs => abs.Priority).ToList();

                if(prioritiesBefore.Count != prioritiesAfter.Count ||
                    prioritiesBefore.Intersect(prioritiesAfter).Count() != prioritiesBefore.Count)
                {
                    throw new ExceptionBadRequest("Cannot have different priorities when reordering");
                }
            };

            parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;
            // The returned list is sorted by priority, so the client receives the new order.
            parameters.SortReturnedObjects = _sortByPriority;
            parameters.AfterPocoCreation = (absence, poco) =>
            {
                if(absence.EffectivePolicy != null)
                {
                    var singlePoco = new Poco.PolicyAbsence();
                    singlePoco.Fill(absence.EffectivePolicy, false);
                    ((Poco.Absence4Order)poco).Policy = singlePoco;
                }
            };
        });
    }

    /// <summary>
    /// Sets Active to false on absences whose EndDate is before the given date. Absences that fail
    /// the delegation check are left unchanged and reported as failed instead of aborting the whole
    /// run.
    /// </summary>
    public DeleteMultipleResult DeactivateExpired(DateTime olderThanDate)
    {
        var pols = new Dictionary<long, PolicyAbsence>();

        var failed = new List<long>();
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(Absence.MemberSchema.EndDate, olderThanDate, Compare.LT));

        User creator = _currentUserService.GetCurrentUser();
        // canAccess is true when the SeeAll permission is not granted, and only then are
        // delegation checks performed below.
        bool canAccess = ObjAccess.Root.Access.Allowed != 
            _accessService.GetAccessByPermissionSchema(creator, Perm_Clerk_Absence.ClassSchema, PermissionConfiguration.MemberSchema.SeeAll, out _);

        // We need all Absences
        List<Poco.Absence> absenceList = _clerkAbsenceService.GetFiltered(sel, parameters =>
        {
            parameters.AfterPocoCreation = (absence, poco) =>
            {
                // If the current user is not the absentee, check delegation
                if(absence.Absentee.DirectoryIdentifier == creator.UniqueId || !canAccess)
                {
                    return;
                }

                try
                {
                    CheckDelegation(absence.DBContext, creator, GetUser(absence.Absentee.DirectoryIdentifier),
                        "update absence");
                }
                catch(ExceptionForbidden e)
                {
                    _logger.LogError(e, "Error checking delegation for deactivating absence with ID {AbsenceId}", absence.ID);
                    failed.Add(absence.ID);
                }
            };
        }).Entities;

        // Absences that failed delegation are removed before the update, so only permitted ones
        // are deactivated.
        absenceList.RemoveAll(a => a.ID.HasValue && failed.Contains(a.ID.Value));

        foreach(Poco.Absence old in absenceList)
        {
            // Each poco is processed for timezone before Active is cleared, as in the create and
            // update paths.
            old.ProcessTimezone();
            old.Active = false;
        }

        SellenorList<Poco.Absence> result = _clerkAbsenceService.UpdateMulti(absenceList, parameters =>
        {
            parameters.AccessRight = AccessRightEditable.MemberSchema.Edit;
            parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;

            parameters.AfterLoad = absence =>
            {
                // Records each loaded absence's effective policy by ID for validation and for the
                // result, and applies it to the matching poco. Dictionary.Add throws if the same
                // ID is loaded twice.
                pols.Add(absence.ID, absence.EffectivePolicy);
                absenceList.First(a => a.ID == absence.ID).ApplyPolicy(absence.EffectivePolicy);
            };
            parameters.AfterEntityExport = absence => { CheckValues(absence, pols[absence.ID]); };
            // Delegation is checked again during the update; an ExceptionForbidden thrown here is
            // not caught in this method.
            parameters.AfterReferencedObjects = absence =>
            {
                // If the current user is not the absentee, check delegation
                if(absence.Absentee.DirectoryIdentifier == creator.UniqueId || !canAccess)
                {
                    return;
                }

                CheckDelegation(absence.DBContext, creator, GetUser(absence.Absentee.DirectoryIdentifier),
                    "update absence");
            };
        });

        var delResult = new DeleteMultipleResult();

        // Only IDs with a recorded policy are counted. Each gets its policy poco and is then
        // classed as failed or successful.
        foreach(Poco.Absence abs in result.Entities)
        {
            // Don't like that we need to set the policies, if not AccessRight.View, but policy copying happens 
            // within the update method
            if(abs.ID.HasValue && pols.TryGetValue(abs.ID.Value, out PolicyAbsence pol))
            {
                var newPol = new Poco.PolicyAbsence();
                newPol.Fill(pol, false);
                abs.Policy = newPol;
                if(failed.Contains(abs.ID.Value))
                {
                    delResult.AddFailedId(abs.ID.Value);
                }
                else
                {
                    delResult.AddSuccessId(abs.ID.Value);
                }
            }
        }

        // Every ID that failed delegation during the read phase is reported as failed.
        foreach(long failedId in failed)
        {
            delResult.AddFailedId(failedId);
        }

        return delResult;
    }

    /// <summary>
    /// Collects the IDs of absences that ended before the date, skipping any without an ID, and
    /// deletes them through DeleteMulti so priorities and dependent objects are handled.
    /// </summary>
    public DeleteMultipleResult DeleteExpired(DateTime olderThanDate)
    {
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(Absence.MemberSchema.EndDate, olderThanDate, Compare.LT));
        IEnumerable<long> ids = _clerkAbsenceService.GetFiltered(sel).Entities.Where(a => a.ID.HasValue)
            .Select(a => a.ID.Value);

        return DeleteMulti(ids);
    }

    /// <summary>
    /// Deletes absences by ID. The Delete right is required and templates are denied; before each
    /// delete, priorities are closed up and the rules and effective policy are removed.
    /// </summary>
    public DeleteMultipleResult DeleteMulti(IEnumerable<long> ids)
    {
        return _clerkAbsenceService.DeleteMulti(ids, parameters =>
        {
            parameters.NotifyBeforeDelete = NotifyDependentObjects;
            parameters.BeforeDelete = e =>
            {
                // Priorities are corrected while the absence still holds its priority, before its
                // dependent objects are removed.
                CorrectPriorities(e);
                RemoveDependentObjects(e);
            };
            parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;
        });
    }

    public void DeleteSingle(long id)
    {
        _clerkAbsenceService.DeleteSingle(id, parameters =>
        {
            parameters.NotifyBeforeDelete = NotifyDependentObjects;
            parameters.BeforeDelete = e =>
            {
                CorrectPriorities(e);
                RemoveDependentObjects(e);
            };
            parameters.AccessRight = AccessRightRemovable.MemberSchema.Delete;
            parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;
        });
    }

    /// <summary>
    /// Counts the current user's own absences without requiring the View right; returns 0 when the
    /// user has no recipient record.
    /// </summary>
    public int CountAbsences()
    {
        NotificationRecipient currentUser = GetCurrentClerkNotificationRecipient();
        if(currentUser == null)
        {
            return 0;
        }

        var selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Absentee, currentUser.ObjectID));
        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, false, null).Count;
    }

    /// <summary>
    /// Counts absences for another user after the delegation check; the caller's own identifier
    /// skips that check.
    /// </summary>
    public int CountAbsencesForOther(string identifier)
    {
        User u = GetUser(identifier);
        CheckDelegationFromUser(u, "count absences");
        
        NotificationRecipient user = GetNotificationRecipientForUser(u.UniqueId);
        if(user == null)
        {
            return 0;
        }

        var selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Absentee, user.ObjectID));
        selector.AddNodes(_sortByPriority.Sorter);
        return GetAbsencesBySelector(selector, false, null).Count;
    }

    /// <summary>
    /// Returns at most one policy per valid schema, skipping schemas for which the current user has
    /// no policy.
    /// </summary>
    public SellenorList<Poco.PolicyAbsence> GetPersonalPolicy()
    {
        var pols = new List<Poco.PolicyAbsence>();
        foreach(SellenorRFLSchema s in _validSchemata.Values.Select(schemas => schemas.AbsenceSchema))
        {
            PolicyAbsence effectivePol = GetPolicyForCurrentUser(s, out Absence tpl);
            if(effectivePol != null)
            {
                PrefillTemplate(tpl);
                var polPoco = new Poco.PolicyAbsence();
                polPoco.Fill(effectivePol, true);
                pols.Add(polPoco);
            }
        }

        return new SellenorList<Poco.PolicyAbsence>(pols);
    }

    /// <summary>
    /// Same as GetPersonalPolicy, but for the named user, after the delegation check.
    /// </summary>
    public SellenorList<Poco.PolicyAbsence> GetPolicyForOther(string identifier)
    {
        User u = GetUser(identifier);
        CheckDelegationFromUser(u, "see policy");

        var pols = new List<Poco.PolicyAbsence>();
        foreach(SellenorRFLSchema s in _validSchemata.Values.Select(schemas => schemas.AbsenceSchema))
        {
            PolicyAbsence effectivePol = GetPolicyForUser(u, s, out Absence tpl);
            if(effectivePol != null)
            {
                PrefillTemplate(tpl);
                var polPoco = new Poco.PolicyAbsence();
                polPoco.Fill(effectivePol, true);
                pols.Add(polPoco);
            }
        }

        return new SellenorList<Poco.PolicyAbsence>(pols);
    }

    public Task<SellenorList<ObjAccess.Poco.DirectoryItem>> GetAbsenteesForOneTime()
    {
        return GetAbsentees(true);
    }

    public Task<SellenorList<ObjAccess.Poco.DirectoryItem>> GetAbsenteesForPeriodic()
    {
        return GetAbsentees(false);
    }

    /// <summary>
    /// Lists the directory users for whom the current user may create absences of the given kind.
    /// These are the current user plus the users and group members named in delegations that grant
    /// that kind, sorted by display name.
    /// </summary>
    private async Task<SellenorList<ObjAccess.Poco.DirectoryItem>> GetAbsentees(bool isOneTime)
    {
        User user = _currentUserService.GetCurrentUser();
        SellenorDBContext ctx = _transactionFactory.CreateReadonlyContextClerk();
        var deleg = GetDelegations(ctx, user, true).ToList();
        // With no delegations at all, an empty list is returned, so the current user is not listed
        // either.
        if(!deleg.Any())
        {
            return new SellenorList<ObjAccess.Poco.DirectoryItem>();
        }

        var groups = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        // Seeded with the current user, which is why the check below treats a count of one as
        // nothing delegated.
        var users = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase) { user.UniqueId };
        foreach(Clerk.Delegation del in deleg)
        {
            // A delegation counts only if it grants the requested kind: CreateAbsence for
            // one-time, CreatePeriodicAbsence for periodic.
            if(isOneTime && !del.CreateAbsence)
            {
                continue;
            }

            if(!isOneTime && !del.CreatePeriodicAbsence)
            {
                continue;
            }

            foreach(Clerk.DirectoryGroup delGroup in del.DelegatedByGroups)
            {
                groups.Add(delGroup.DirectoryIdentifier);
            }

            users.UnionWith(del.DelegatedByUsers.Select(du => du.DirectoryIdentifier));
        }

        // When only the current user remains and no groups were collected, an empty list is
        // returned instead of the user alone.
        if(users.Count <= 1 && groups.Count == 0)
        {
            return new SellenorList<ObjAccess.Poco.DirectoryItem>();
        }

        IAccessDirectory searchDirectory = _directoryServicesManager.GetSearchDirectory();
        IAdditionalParameters directoryParams = _directoryServicesManager.GetAdditionalParameters();
        // Both directory queries are started before either is awaited, so they can run at the same
        // time.
        var cboUsers = searchDirectory.GetUsersByIdentifiers(users, directoryParams).ConfigureAwait(false);
        var cboUsersInGroups = searchDirectory.GetUsersInGroupsByIdentifier(groups, true, false, directoryParams)
            .ConfigureAwait(false);
        // The comparer treats users with the same directory identifier as equal, so someone found
        // both directly and through a group appears once.
        var allUsers = new HashSet<ObjAccess.DirectoryUser>(new ObjAccess.Poco.DirectoryItem.SameDirectoryIdentifier<ObjAccess.DirectoryUser>());
        allUsers.UnionWith(await cboUsers);
        allUsers.UnionWith(await cboUsersInGroups);
        return PocoEntity.Import<ObjAccess.Poco.DirectoryItem, ObjAccess.DirectoryUser>(allUsers.OrderBy(u => u.DisplayName, StringComparer.InvariantCultureIgnoreCase), true);
    }

    public IEnumerable<Timezone> GetTimezones()
    {
        // Wraps every system time zone with the DevMode flag and sorts the list by the
        // Timezone.ByOffset comparer.
        IDictionary<string, TimeZoneInfo> tzs = _timeZoneService.GetAllSystemTimeZones();
        var tzList = tzs.Values.Select(tz => new Timezone(tz, _webClientConfiguration.DevMode)).ToList();
        tzList.Sort(new Timezone.ByOffset());
        return tzList;
    }

    #region Helpers

    /// <summary>
    /// Returns the current user's recipient record, or null when none exists.
    /// </summary>
    private NotificationRecipient GetCurrentClerkNotificationRecipient()
    {
        User u = _currentUserService.GetCurrentUser();
        return GetNotificationRecipientForUser(u.UniqueId);
    }

    /// <summary>
    /// Loads recipients by directory identifier in a new read-only context. Returns null when there
    /// is none and the first one when there are several, logging a warning in that case.
    /// </summary>
    private NotificationRecipient GetNotificationRecipientForUser(string identifier)
    {
        var clerkRecSel = new SellenorDBSelector(true);
        clerkRecSel.AddNode(SellenorDBFilter.F(NotificationRecipient.MemberSchema.DirectoryIdentifier, identifier));
        _transactionFactory.CreateReadonlyContextClerk().LoadEntities(out SellenorDBCollection<NotificationRecipient> clerkRecs,
            clerkRecSel);
        if(clerkRecs.Count == 0)
        {
            return null;
        }

        NotificationRecipient result = clerkRecs[0];
        if(clerkRecs.Count > 1)
        {
            _logger.LogWarning("Found multiple Clerk notification recipients with identifier '{RecipientIdentifier}' in Clerk context. Using object with object ID {NotificationObjectID}",
                identifier, result.ObjectID);
        }

        return result;
    }

    /// <summary>
    /// Shared read path. It combines the selector with the request filter, loads the absences with
    /// an optional View check, decorates each poco, applies the in-memory filter and optional
    /// paging.
    /// </summary>
    private SellenorList<Poco.Absence> GetAbsencesBySelector(SellenorDBSelector sel, bool checkAccess, RequestAbsencePaged paging, RequestAbsenceFilter filter = null)
    {
        // An explicit filter takes precedence over the one inside paging; the paged public methods
        // pass none, so paging.Filter is used.
        filter = filter ?? paging?.Filter;
        // If ApplySelector returns null, the original selector is kept.
        sel = filter?.ApplySelector(sel) ?? sel;

        // WebClient User might set the HideClerkOptionAlways of each absence with tenancy
        bool? hideClerkOptionAlways = null;
        // Only tenant tokens read the tenant's hide flag; otherwise it stays null and the pocos
        // keep their own value.
        if(_currentUserService.GetCurrentTokenType() == ObjAccess.Root.TokenType.Tenant)
        {
            Tenant tenant = _currentTenantService.GetTenant();
            hideClerkOptionAlways = tenant.ConfigLimits?.HideClerkOptionAlways;
        }

        SellenorList<Poco.Absence> result = _clerkAbsenceService.GetFiltered(sel, parameters =>
        {
            parameters.AlwaysDenyAccess = denyAbs => denyAbs.IsTemplate;
            // With checkAccess false, no access right is set; the count methods use this.
            parameters.AccessRight = checkAccess ? AccessRightViewable.MemberSchema.View : null;
            parameters.AfterPocoCreation = (e, poco) =>
            {
                if(hideClerkOptionAlways != null)
                {
                    ((Poco.Absence)poco).HideClerkOptionAlways = hideClerkOptionAlways.Value;
                }
                PolicyAbsence pol = e.EffectivePolicy;
                // An absence without an EffectivePolicy gets no Policy.
                if(pol == null)
                {
                    return;
                }
                var polPoco = new Poco.PolicyAbsence();
                polPoco.Fill(pol, true);
                ((Poco.Absence)poco).Policy = polPoco;
            
            };
        });

        // A second filter pass runs on the loaded result, after the database query.
        result = filter?.ApplyFilter(result) ?? result;

        // Without paging the whole list is returned; otherwise paging works on the entity list and
        // receives the valid schema names.
        return paging == null ? result : paging.ApplyPaging(result.Entities, _validSchemata.Keys);
    }

    /// <summary>
    /// Sets the dates to cover the current day: the start is today's date at midnight and the end
    /// is one day later minus one second, for example 00:00:00 to 23:59:59 of the same day.
    /// </summary>
    private static void PrefillTemplate(Absence abs)
    {
        abs.StartDate = SellenorDateTime.Now.Date;
        abs.EndDate = abs.StartDate + SellenorDuration.FromDays(1) - SellenorDuration.FromSeconds(1);
    }

    /// <summary>
    /// Finds the absentee as a directory user. A non-empty directory identifier is preferred;
    /// otherwise a recipient object ID is resolved to its identifier. Setting neither is a bad
    /// request.
    /// </summary>
    private User GetAbsenteeFromPoco(Poco.Absence abs)
    {
        string id;
        if(!string.IsNullOrEmpty(abs?.Absentee?.DirectoryIdentifier))
        {
            id = abs.Absentee.DirectoryIdentifier;
        }
        else if(abs?.Absentee_Ref?.ObjectID != null && abs.Absentee_Ref.ObjectID.Value != 0)
        {
            var absenteeId = abs.Absentee_Ref.ObjectID.Value;
            _transactionFactory.CreateReadonlyContextClerk().LoadEntityByID(out NotificationRecipient notRec, absenteeId);
            if(notRec == null)
            {
                throw new ExceptionNotFound($"Absentee with ID {absenteeId} was not found.");
            }

            id = notRec.DirectoryIdentifier;
        }
        else
        {
            throw new ExceptionBadRequest("Absentee was not set");
        }

        // Throws not-found when the directory has no user with this identifier.
        return GetUser(id);
    }

    /// <summary>
    /// Makes a copy of the policy in the given context. The copy is marked effective so that
    /// GetPolicyForUser, which skips effective items, never picks it as a user policy. It also gets
    /// a unique display name, and its user and group assignments and template are cleared.
    /// </summary>
    public PolicyAbsence CopyPolicy(SellenorDBContext ctx, PolicyAbsence pol)
    {
        if(pol == null)
        {
            return null;
        }

        var copy = Contexts.CopyToContext(ctx, pol);
        copy.IsEffective = true;
        copy.DisplayName = StringTools.CreateUniqueString();

        // Order is set to -1 on the copy.
        copy.Order = -1;

        copy.AffectedUsers = null;
        copy.AffectedGroups = null;
        // The template is cleared through the one-time policy's member element, and this is done
        // for periodic copies too.
        PolicyAbsenceOneTime.MemberSchema.Template.SetData(copy, null);
        return copy;
    }

    /// <summary>
    /// Copies only the PolicyPermission enumeration properties and TimeframeLimit from src to tgt.
    /// ChangeOnlyIfValueChanged is set to true during the copy and then restored. Null policies or
    /// differing schemas throw a server error.
    /// </summary>
    public void UpdatePolicyData(PolicyAbsence src, PolicyAbsence tgt)
    {
        if(src == null || tgt == null || src.Schema != tgt.Schema)
        {
            throw new ExceptionServerError("Both policies need to exist and be of same schema to allow copying");
        }

        bool oldIgnoreUnchangedValues = tgt.ChangeOnlyIfValueChanged;
        tgt.ChangeOnlyIfValueChanged = true;
        IEnumerable<SellenorRFLSchemaElement> elementsToCopy =
            tgt.Schema.PropertyElements.Where(se => se.IsEnumeration && se.EnumerationType == typeof(Clerk.Root.PolicyPermission).Name ||
                (se == PolicyAbsence.MemberSchema.TimeframeLimit));
        SellenorReflection.CopyData(tgt, src, elementsToCopy, 7);

        tgt.ChangeOnlyIfValueChanged = oldIgnoreUnchangedValues;
    }

    /// <summary>
    /// Copies a policy template into the creation context as a new entity. A null template gives
    /// null, so pol is dereferenced only when a template exists.
    /// </summary>
    private static T CopyTemplateFromPolicy<T>(SellenorDBContext ctx, PolicyAbsence pol, T tpl) where T : Absence, new()
    {
        if(tpl == null)
        {
            return null;
        }

        var copy = Contexts.CopyToContext(ctx, tpl);
        // Marks the copied template as an entity being created.
        copy.SetCreating();

        // Rules are copied unless the policy's Rules value is 2; each copied rule is pointed at
        // the new absence.
        if(pol.Rules != 2)
        {
            foreach(Rule r in tpl.Rules)
            {
                Contexts.CopyToContext(ctx, r).Absence = copy;
            }
        }

        return copy;
    }

    private Schemata GetMatchingSchemata(string schemaname)
    {
        // Schema names are matched case-insensitively; an unknown name throws a bad request.
        if(!_validSchemata.TryGetValue(schemaname, out Schemata result))
        {
            throw new ExceptionBadRequest(schemaname + " is not a valid Absence schema");
        }

        return result;
    }

    /// <summary>
    /// Finds the user's policy of the type that matches the given absence schema. Clerk directory
    /// items are loaded for any of the user's accessor identifiers, their non-effective policy
    /// items of exactly that policy class are collected, and the first one after sorting by Order
    /// wins. Returns null when nothing matches.
    /// </summary>
    public T GetPolicyForUser<T>(User u, SellenorRFLSchema schema, SellenorDBContext ctx) where T : PolicyAbsence, new()
    {
        SellenorRFLSchema polSchema = GetMatchingSchemata(schema.ClassName).PolicySchema;

        var pols = new SellenorDBCollection<T>();

        IList<ObjAccess.DirectoryItem> accessors = _accessorsManager.GetDirectoryAccessors(u);
        if(accessors.Count == 0)
        {
            // With no accessors there is nothing to match, so no policy applies.
            return null;
        }

        var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        sel.AddNodes(accessors.Select(di => new SellenorDBFilter.SellenorDBFilterNode(Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier, di.DirectoryIdentifier, Compare.EQ, false)));
        // Without a caller-supplied context, a new read-only context is used.
        ctx = ctx ?? _transactionFactory.CreateReadonlyContextClerk();
        ctx.LoadEntities(out SellenorDBCollection<Clerk.DirectoryItem> delegates, sel);
        foreach(Clerk.DirectoryItem d in delegates)
        {
            SellenorDBCollection<PolicyItem> items;
            switch(d)
            {
                case Clerk.DirectoryUser du:
                    items = du.PolicyItems;
                    break;
                case Clerk.DirectoryGroup dg:
                    items = dg.PolicyItems;
                    break;
                default:
                    // Only directory users and groups carry policy items; any other subclass
                    // throws.
                    throw new ExceptionNotImplemented("Unknown Clerk.DirectoryItem subclass '" + d.ClassName + "'");
            }

            // Effective items (copies stored on absences) and policies of other classes are
            // excluded, so only assigned policies of this schema are candidates.
            IEnumerable<PolicyItem> objs = from it in items where !it.IsEffective && it.ClassName == polSchema.ClassName select it;

            pols.Add(objs.Select(pi => (T)pi));
        }

        // None of the loaded accessors carries a matching policy.
        if(pols.Count == 0)
        {
            return null;
        }

        var srt = new SellenorDBSort();
        srt.AddSortNode(SellenorDBSort.S(PolicyItem.MemberSchema.Order, true));
        pols.Apply(srt);
        return pols[0];
    }

    /// <summary>
    /// Looks up the current user's policy and its template for the given schema.
    /// </summary>
    private PolicyAbsence GetPolicyForCurrentUser(SellenorRFLSchema schema, out Absence tpl)
    {
        User u = _currentUserService.GetCurrentUser();
        return GetPolicyForUser(u, schema, out tpl);
    }

    /// <summary>
    /// Looks up the user's policy for the schema and returns it with its template through tpl. Only
    /// one-time and periodic policies have a template; any other policy type throws a server error.
    /// </summary>
    private PolicyAbsence GetPolicyForUser(User u, SellenorRFLSchema schema, out Absence tpl)
    {
        PolicyAbsence pol = GetPolicyForUser<PolicyAbsence>(u, schema, null);
        if(pol == null)
        {
            tpl = null;
            return null;
        }

        switch(pol)
        {
            case PolicyAbsenceOneTime oneTime:
                tpl = oneTime.Template;
                break;
            case PolicyAbsencePeriodic periodic:
                tpl = periodic.Template;
                break;
            default:
                throw new ExceptionServerError("Template for schema " + schema.ClassName + " is not implemented");
        }

        return pol;
    }

    /// <summary>
    /// Used when creating an absence. If the absentee is someone else, they receive view access
    /// when AbsenteeCanChange is false and full access otherwise, and the creator must hold a
    /// delegation with the given flag unless SeeAll is granted. A deputy other than the creator
    /// receives full access only when DeputyCanChange is true.
    /// </summary>
    private void CheckForAdditionalAccessRights(Poco.Absence abs, Absence e, ICollection<User> full,
        ICollection<User> view, string action, SellenorRFLSchemaElement additionalCheckSe)
    {
        User u = _currentUserService.GetCurrentUser();
        if(e.Absentee.DirectoryIdentifier != u.UniqueId)
        {
            User absenteeAsUser = GetUser(e.Absentee.DirectoryIdentifier);
            // Only an explicit false restricts the absentee to view access; null gives full
            // access.
            if(abs.AbsenteeCanChange == false)
            {
                view.Add(absenteeAsUser);
            }
            else
            {
                full.Add(absenteeAsUser);
            }

            // Users allowed to see all absences bypass the delegation check
            if(ObjAccess.Root.Access.Allowed !=
                _accessService.GetAccessByPermissionSchema(u, Perm_Clerk_Absence.ClassSchema, PermissionConfiguration.MemberSchema.SeeAll, out _))
            {
                CheckDelegation(e.DBContext, u, absenteeAsUser, action, additionalCheckSe);
            }
        }

        // Nothing more is granted when there is no deputy or the creator is the deputy.
        if(e.Deputy == null || e.Deputy.DirectoryIdentifier == u.UniqueId)
        {
            return;
        }

        User deputy = GetUser(e.Deputy.DirectoryIdentifier);
        // Unlike the absentee rule above, null here gives the deputy only view access.
        if(abs.DeputyCanChange != true)
        {
            view.Add(deputy);
        }
        else
        {
            full.Add(deputy);
        }
    }

    /// <summary>
    /// Passes at once when the target user is the caller; otherwise requires a shared delegation
    /// without checking any extra flag.
    /// </summary>
    public void CheckDelegationFromUser(User absentee, string action, SellenorDBContext ctx = null)
    {
        User u = _currentUserService.GetCurrentUser();
        if(absentee.UniqueId == u.UniqueId)
        {
            return;
        }

        CheckDelegation(ctx, u, absentee, action);
    }

    /// <summary>
    /// Allows the action when a delegation appears both in the creator's DelegatedBy lists and in
    /// the absentee's DelegatedTo lists. When an extra element is given, at least one of these
    /// shared delegations must also have that flag set. Otherwise it throws Forbidden and names the
    /// absentee.
    /// </summary>
    [Time]
    private void CheckDelegation(SellenorDBContext ctx, User creator, User absentee, string action, SellenorRFLSchemaElement additionalCheckSe = null)
    {
        // Without a caller-supplied context, a new read-only context is used.
        ctx = ctx ?? _transactionFactory.CreateReadonlyContextClerk();
        IEnumerable<Clerk.Delegation> forMe = GetDelegations(ctx, creator, true);
        IEnumerable<Clerk.Delegation> forOthers = GetDelegations(ctx, absentee, false);
        List<Clerk.Delegation> allOk = forMe.Intersect(forOthers).ToList();

        if(allOk.Count != 0)
        {
            if(additionalCheckSe == null)
            {
                return;
            }

            foreach(Clerk.Delegation del in allOk)
            {
                additionalCheckSe.GetData(del, out bool allowed);
                if(allowed)
                {
                    return;
                }
            }
        }

        throw new ExceptionForbidden("You are not allowed to " + action + " for " + absentee.DisplayName);
    }

    /// <summary>
    /// Loads the Clerk directory items matching any of the user's accessor identifiers with an OR
    /// selector. It returns the delegations in either their DelegatedBy list (to is true) or their
    /// DelegatedTo list. The result is a lazy SelectMany that is evaluated when enumerated.
    /// </summary>
    private IEnumerable<Clerk.Delegation> GetDelegations(SellenorDBContext ctx, User u, bool to)
    {
        IList<ObjAccess.DirectoryItem> accessors = _accessorsManager.GetDirectoryAccessors(u);

        var sel = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        foreach(ObjAccess.DirectoryItem di in accessors)
        {
            sel.AddNode(SellenorDBFilter.F(Clerk.DirectoryItem.MemberSchema.DirectoryIdentifier, di.DirectoryIdentifier, Compare.EQ, false));
        }

        ctx.LoadEntities(out SellenorDBCollection<Clerk.DirectoryItem> delegates, sel, true);
        SellenorRFLSchemaElement se = to ? Clerk.DirectoryUser.MemberSchema.DelegatedBy : Clerk.DirectoryUser.MemberSchema.DelegatedTo;
        return delegates.SelectMany(di =>
        {
            se.GetData(di, out SellenorDBCollection<Clerk.Delegation> objs);
            return objs;
        });
    }

    /// <summary>
    /// Looks up a directory user by unique identifier in a directory built from new init
    /// parameters, using the manager's default parameters unless others are given. Wraps the result
    /// in the web client User type and throws not-found when the user is absent.
    /// </summary>
    private User GetUser(string uniqueId, IAdditionalParameters directoryParameters = null)
    {
        var initParams = _directoryInitParametersFactory.CreateInstance();
        IAccessDirectory directory = DirectoryServices.GetDirectory(initParams);
        IAdditionalParameters p = directoryParameters ?? _directoryServicesManager.GetAdditionalParameters();
        MelvoRa.Msx.Directory.User dir = directory.GetDirectoryUserByIdentifier(uniqueId, p);
        if(dir == null)
        {
            throw new ExceptionNotFound("Could not find user with identifier " + uniqueId);
        }

        var res = new User(dir, initParams, _sessionDataEncyptor);
        return res;
    }

    /// <summary>
    /// Rejects a new absence when the absentee already has at least the maximum number of absences
    /// of the same schema. The collection was loaded before the insert, so with a maximum of 3, a
    /// fourth is refused. A maximum of 0 disables the check.
    /// </summary>
    private void CheckLimits<T>(Absence e, SellenorDBCollection<T> allExistingAbsences) where T : Absence
    {
        long maxAbs = _absencePerUserCalculator.MaxAbsencePerUser();
        if(maxAbs != 0 && allExistingAbsences.Where(a => a.Schema == e.Schema).Where(a => a.Absentee == e.Absentee).Count() >= maxAbs)
        {
            throw new ExceptionBadRequest($"Not allowed to create more than {maxAbs} absences per absent user");
        }
    }

    /// <summary>
    /// With a non-zero TimeframeLimit, the start may be at most that far ahead of now. For example,
    /// with a 30-day limit, a start 31 days ahead is rejected, and the message gives the latest
    /// allowed start in UTC with a Z suffix.
    /// </summary>
    public void CheckValues(Absence abs, PolicyAbsence pol)
    {
        if(pol == null)
        {
            return;
        }

        if(pol.TimeframeLimit != SellenorDuration.Zero)
        {
            SellenorDateTime maxAllowedStart = SellenorDateTime.Now + pol.TimeframeLimit;
            if(abs.StartDate > maxAllowedStart)
            {
                throw new ExceptionBadRequest($"Absence start time must be before {maxAllowedStart.AsUTC().AsString(false, false)}Z");
            }
        }
    }

    /// <summary>
    /// Checks the consistency rules that hold across fields: the absentee is set and unchanged on
    /// update, notification and forwarding settings have their targets, the dates are ordered, the
    /// timezone is known, the retroactive permission is held, and neither the deputy nor any rule
    /// recipient equals the absentee.
    /// </summary>
    public void CheckReferences(Absence abs, string oldAbsenteeIdentifier = null)
    {
        if(abs.Absentee == null)
        {
            throw new ExceptionBadRequest("Absentee must be set");
        }

        // Runs only when an old identifier is passed, which happens on the update path.
        if(!string.IsNullOrEmpty(oldAbsenteeIdentifier) && abs.Absentee.DirectoryIdentifier != oldAbsenteeIdentifier)
        {
            throw new ExceptionBadRequest("Not allowed to change absentee");
        }

        if(abs.NotifySender != (long)Clerk.Root.SenderNotificationMode.None && abs.SenderNotification == null)
        {
            throw new ExceptionBadRequest("Sender notification must be set, if sender is to be notified");
        }

        // Check if one-time AND set to notifyMode==Self 
        if((abs is AbsenceOneTime) && (abs.NotifySender == (long)Clerk.Root.SenderNotificationMode.BothWithExtraExternalNot) &&
            abs.SenderNotificationExternal == null)
        {
            throw new ExceptionBadRequest("External sender notification must be set, if external sender is to be notified separately");
        }

        // One-time absences may not ask for retroactive sender notification when sender
        // notification is off.
        if(abs is AbsenceOneTime oneTime && abs.NotifySender == (long)Clerk.Root.SenderNotificationMode.None && oneTime.NotifyRetroactiveSender)
        {
            throw new ExceptionBadRequest(
                "Cannot notify sender retroactively, because sender notification is disabled");
        }

        // Retroactive forwarding needs forwarding to the deputy to be enabled.
        if(abs is AbsenceOneTime absenceOneTime && abs.ForwardToDeputy == (long)Clerk.Root.ForwardMode.None && absenceOneTime.ForwardRetroactiveDeputy)
        {
            throw new ExceptionBadRequest(
                "Cannot forward to deputy retroactively, because forwarding is disabled");
        }

        if(abs.ForwardToDeputy != (long)Clerk.Root.ForwardMode.None && abs.Deputy == null)
        {
            throw new ExceptionBadRequest("Deputy must be set, if forwarding is requested");
        }

        // Equal start and end dates are allowed; only an end before the start is rejected.
        if(abs.EndDate < abs.StartDate)
        {
            throw new ExceptionBadRequest("Start date must be before end date");
        }

        // An empty or whitespace timezone is accepted; a non-empty one must be a known system time
        // zone ID.
        if(!string.IsNullOrWhiteSpace(abs.Timezone) && !_timeZoneService.GetAllSystemTimeZones()
            .ContainsKey(abs.Timezone))
        {
            throw new ExceptionBadRequest($"Timezone string '{abs.Timezone}' is invalid");
        }

        User currentUser = _currentUserService.GetCurrentUser();

        // Setting either retroactive flag on a one-time absence requires the SetRetroactive
        // permission.
        if(abs is AbsenceOneTime retroabs)
        {
            if(retroabs.NotifyRetroactiveSender || retroabs.ForwardRetroactiveDeputy)
            {
                if(ObjAccess.Root.Access.Allowed !=
                    _accessService.GetAccessByPermissionSchema(currentUser, Perm_Clerk_Absence.ClassSchema,
                        Perm_Clerk_Absence.MemberSchema.SetRetroactive, out _))
                {
                    throw new ExceptionBadRequest("Not allowed to save retroactive absences [Perm_Clerk_Absence:SetRetroactive]");
                }
            }
        }

        if(abs.Absentee == abs.Deputy)
        {
            throw new ExceptionBadRequest("Not allowed to set deputy in absence same as absentee");
        }

        // The counter is 1-based, so the first rule is reported as exception #1.
        int i = 0;
        foreach(Rule r in abs.Rules)
        {
            i++;
            if(r.Mode != (long)Clerk.Root.WorkingMode.NoForward && r.Recipient == null)
            {
                throw new ExceptionBadRequest($"Recipient must be set in exception #{i}, because forwarding in selected");
            }

            if(r.Recipient != null && r.Recipient == abs.Absentee)
            {
                throw new ExceptionBadRequest("Not allowed to set deputy in rule same as absentee");
            }
        }
    }

    /// <summary>
    /// Requires a display name, marks the absence as not a template, and refreshes contact data.
    /// The absentee also gets alternative addresses; the deputy, VIPs and rule recipients get only
    /// the main address and phone.
    /// </summary>
    private void FillMissingValues(Absence abs)
    {
        if(string.IsNullOrWhiteSpace(abs.DisplayName))
        {
            throw new ExceptionBadRequest("Must set DisplayName in Absence");
        }

        abs.IsTemplate = false;

        FillEmailAddresses(abs.Absentee, true);
        FillEmailAddresses(abs.Deputy, false);
        foreach(NotificationRecipientUser vip in abs.VIPs)
        {
            FillEmailAddresses(vip, false);
        }

        foreach(Rule r in abs.Rules)
        {
            FillEmailAddresses(r.Recipient, false);
        }
    }

    /// <summary>
    /// Copies the main email and phone from the directory onto the recipient inside a
    /// KeepValueIfUnchanged scope, plus all addresses when alternative is true. A recipient missing
    /// from the directory, or one with no address of any kind, is a bad request. Null recipients
    /// are skipped.
    /// </summary>
    private void FillEmailAddresses(NotificationRecipientUser rec, bool alternative)
    {
        if(rec == null)
        {
            return;
        }

        using(new SellenorDBEntity.KeepValueIfUnchanged(rec))
        {
            IAccessDirectory dir = DirectoryServices.GetDirectory(_directoryInitParametersFactory.CreateInstance());
            ObjAccess.DirectoryUser user = dir.GetUserByIdentifier(rec.DirectoryIdentifier);
            if(user == null)
            {
                throw new ExceptionBadRequest("User '" + rec.DisplayName + "' (" + rec.DirectoryIdentifier +
                    ") was not found in directory!");
            }

            rec.EmailAddress = user.MainEmailAddress;
            rec.Telephone = user.Telephone;
            if(alternative)
            {
                rec.AdditionalEmailAddresses = new SellenorWStringArray(dir.GetEmailAddressesByUserIdentifier(rec.DirectoryIdentifier, null));
            }

            if(string.IsNullOrWhiteSpace(rec.EmailAddress) && rec.AdditionalEmailAddresses.Count == 0)
            {
                throw new ExceptionBadRequest("User '" + rec.DisplayName +
                    "' has no email address and therefore cannot be used in Clerk Absence");
            }
        }
    }

    /// <summary>
    /// Declares the rules and the effective policy as deleted along with the absence.
    /// </summary>
    private static void NotifyDependentObjects(IChangeCollector clob, Absence abs)
    {
        clob.AddDeletedMulti(Absence.MemberSchema.Rules, false);
        clob.AddDeletedSingle(Absence.MemberSchema.EffectivePolicy, false);
    }

    /// <summary>
    /// Decrements every absence whose priority is at least the deleted one's, whatever its kind.
    /// For example, deleting priority 3 of 1 to 5 turns 3, 4, 5 into 2, 3, 4, so the survivors 4
    /// and 5 move to 3 and 4 with no gap.
    /// </summary>
    private static void CorrectPriorities(Absence absence)
    {
        SellenorDBContext ctx = absence.DBContext;
        
        var sel = new SellenorDBSelector(true);
        sel.AddNode(SellenorDBFilter.F(Absence.MemberSchema.Priority, absence.Priority,
            Compare.GE));
        ctx.LoadEntities(out SellenorDBCollection<Absence> absences, sel);
        foreach(Absence prioAbs in absences)
        {
            prioAbs.Priority--;
            ctx.UpdateEntity(prioAbs);
        }
    }

    /// <summary>
    /// The rules list is detached from the absence before each rule is deleted, VIPs are only
    /// cleared, and the stored policy copy is deleted along with the absence.
    /// </summary>
    private static void RemoveDependentObjects(Absence abs)
    {
        SellenorDBCollection<Rule> rules = abs.Rules;
        abs.Rules = null;
        foreach(Rule r in rules)
        {
            r.DBContext.DeleteEntity(r);
        }
        abs.VIPs = null;
        if(abs.EffectivePolicy != null)
        {
            abs.DBContext.DeleteEntity(abs.EffectivePolicy);
        }
    }
    #endregion
}
