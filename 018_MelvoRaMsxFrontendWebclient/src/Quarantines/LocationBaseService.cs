/*
 * Provides create, read, update and delete operations for location entities, plus template objects
 * and column lists for the client. Most operations hand off to the injected generic
 * controller-services object, configuring it through a parameter lambda that sets reference
 * preloading, the required access right, a deny predicate built from the caller's allowed location
 * types, and hooks that run validation or reference cleanup. Type checks come in two forms that
 * give the same answer: IsAllowedLocationType returns a bool for deny predicates, and
 * CheckAllowedLocationTypes throws ExceptionBadRequest inside templates and export hooks. Every
 * public method does its work synchronously and returns an already completed task.
 */
using FluentValidation;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    public class LocationBaseService : ILocationBaseService
    {
        private readonly IControllerServices<TC.Poco.LocationBase, TC.LocationBase> _locationBaseService;
        private readonly ITransactionFactory _transactionFactory;
        private readonly IToolConfigurationDependencyManager _dependencyManager;
        private readonly ICurrentUserService _currentUserService;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly LocationValidatorFactory _locationValidatorFactory;

        public LocationBaseService(IControllerServices<TC.Poco.LocationBase, TC.LocationBase> locationBaseService,
            ITransactionFactory transactionFactory,
            IToolConfigurationDependencyManager dependencyManager,
            ICurrentUserService currentUserService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            LocationValidatorFactory locationValidatorFactory)
        {
            _locationBaseService = locationBaseService;
            _transactionFactory = transactionFactory;
            _dependencyManager = dependencyManager;
            _currentUserService = currentUserService;
            // CurrentValue is read once here, so this instance keeps the configuration it was
            // constructed with, including the MultiTenant flag used by CreateAsync.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _locationValidatorFactory = locationValidatorFactory;
        }

        /// <summary>
        /// References are preloaded only when includeReferences is true. The deny predicate returns
        /// true for every location whose type fails IsAllowedLocationType, so with an empty
        /// allowedLocationTypes every location is flagged.
        /// </summary>
        public Task<SellenorList<TC.Poco.LocationBase>> GetAllAsync(IEnumerable<long> allowedLocationTypes, bool includeReferences, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_locationBaseService.GetAll(parameters =>
            {
                if (includeReferences)
                    parameters.ReferenceResolving = PreloadReferences();

                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.AlwaysDenyAccess = l => !IsAllowedLocationType(l.LocType, allowedLocationTypes);
            }));
        }

        /// <summary>
        /// Unlike GetAllAsync, this always preloads references and applies the same View right and
        /// deny predicate to the single entity.
        /// </summary>
        public Task<TC.Poco.LocationBase> GetAsync(long id, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_locationBaseService.GetSingle(id, parameters =>
            {
                parameters.ReferenceResolving = PreloadReferences();
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                parameters.AlwaysDenyAccess = l => !IsAllowedLocationType(l.LocType, allowedLocationTypes);
            }));
        }

        /// <summary>
        /// The allowed-type check runs before any entity is built, so a disallowed or invalid type
        /// throws without creating anything. Every template is a FileSystemLocation whatever the
        /// requested type; the switch only sets LocType and attaches the matching temporary
        /// sub-object, while Audit and ClerkRetroactive get none. The default branch is reached
        /// only by a type that is valid and allowed but not listed here, since Unknown and invalid
        /// values were already rejected.
        /// </summary>
        public Task<TC.Poco.LocationBase> GetTemplateAsync(long locationType, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default)
        {
            CheckAllowedLocationTypes(locationType, allowedLocationTypes);

            var location = TC.Poco.Services.CreateEntity<TC.FileSystemLocation>();
            // Registers the new entity with its own DBContext, whose CreateTemporaryInstance is
            // then used for the type-specific sub-objects below.
            location.DBContext.UpdateEntity(location);
            switch (locationType)
            {
                case (long)TC.Root.LocationType.Quarantine:
                    location.ParkOptions = location.DBContext.CreateTemporaryInstance<TC.ParkOptions>();
                    location.LocType = (long)TC.Root.LocationType.Quarantine;
                    break;

                case (long)TC.Root.LocationType.Bridge:
                    location.BridgeConfiguration = location.DBContext.CreateTemporaryInstance<TC.BridgeConfiguration>();
                    location.LocType = (long)TC.Root.LocationType.Bridge;
                    break;

                case (long)TC.Root.LocationType.Audit:
                    location.LocType = (long)TC.Root.LocationType.Audit;
                    break;

                case (long)TC.Root.LocationType.Review:
                    location.ReviewOptions = location.DBContext.CreateTemporaryInstance<TC.ReviewOptions>();
                    location.LocType = (long)TC.Root.LocationType.Review;
                    break;

                case (long)TC.Root.LocationType.ClerkRetroactive:
                    location.LocType = (long)TC.Root.LocationType.ClerkRetroactive;
                    break;

                default:
                    throw new ExceptionBadRequest($"Location type {locationType} is unknown.");
            }

            var locationClient = new TC.Poco.LocationBase();
            // Copies the prepared entity into the client POCO that is returned to the caller.
            locationClient.Fill(location, true);
            return Task.FromResult(locationClient);
        }

        /// <summary>
        /// Tenant preparation runs first, before the payload reaches the controller services. The
        /// schema is fixed to FileSystemLocation, so every location created here is of that class,
        /// and the allowed-type check can only run after export, once LocType is known on the
        /// entity.
        /// </summary>
        public Task<TC.Poco.LocationBase> CreateAsync(OBDALIA.Poco.LocationBase4Create location, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default)
        {
            if (_webClientConfiguration.MultiTenant)
            {
                location.PrepareForTenant();
            }

            var schema = TC.FileSystemLocation.ClassSchema;

            return Task.FromResult(_locationBaseService.CreateSingleBySchema(schema, location, parameters =>
            {
                parameters.ReferenceResolving = PreloadReferences();
                parameters.AfterEntityExport = e =>
                {
                    CheckAllowedLocationTypes(e.LocType, allowedLocationTypes);
                    // Rejects a second location with the same DisplayName; on create no ObjectID
                    // is passed, unlike the update path.
                    e.DBContext.CheckForExistingEntity(new SellenorDBField(TC.LocationBase.MemberSchema.DisplayName, e.DisplayName));
                };
                parameters.AfterReferencedObjects = e =>
                {
                    // Connections are assigned only when both MultiTenant is set and the current
                    // user holds a tenant token; other users keep whatever the payload referenced.
                    if (_webClientConfiguration.MultiTenant == true)
                    {
                        if (_currentUserService.GetCurrentUser().TokenType == ObjAccess.Root.TokenType.Tenant)
                        {
                            if (e is TC.FileSystemLocation loc)
                            {
                                // Tenant Users can not select a DBConnection and not create a new one
                                // So find the first DB Connection which is no template and no master
                                // If the DBConnections are correct this one should point to the tenant db
                                var selector = new SellenorDBSelector(~default(SellenorDBFilter.Binding));
                                selector.AddNode(SellenorDBFilter.F(TC.DBConnection.MemberSchema.IsTemplate, false));
                                selector.AddNode(SellenorDBFilter.F(TC.DBConnection.MemberSchema.MasterID, 0));
                                var connection = loc.DBContext.GetSingleInstance<TC.DBConnection>(selector);
                                // Both database references receive the same connection object.
                                loc.MailDataDB = connection;
                                loc.ExternalDB = connection;
                            }
                        }
                    }
                    // Validation runs for every user after the tenant assignment above, so the
                    // validator sees the connections that were filled in.
                    ValidateLocation(e);
                };
            }));
        }

        /// <summary>
        /// Needs the Edit right instead of View, and reuses the same hooks as create, except that
        /// no tenant connection assignment happens here.
        /// </summary>
        public Task<TC.Poco.LocationBase> UpdateAsync(long id, TC.Poco.LocationBase location, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_locationBaseService.UpdateSingle(id, location, parameter =>
            {
                parameter.ReferenceResolving = PreloadReferences();
                parameter.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                parameter.AfterEntityExport = e =>
                {
                    CheckAllowedLocationTypes(e.LocType, allowedLocationTypes);
                    // The entity's own ObjectID is passed along, unlike the create path.
                    e.DBContext.CheckForExistingEntity(new SellenorDBField(TC.LocationBase.MemberSchema.DisplayName, e.DisplayName), e.ObjectID);
                };
                parameter.AfterReferencedObjects = ValidateLocation;
                // The deny predicate lets callers update only locations whose current type they
                // are allowed to see, in addition to the type check after export.
                parameter.AlwaysDenyAccess = l => !IsAllowedLocationType(l.LocType, allowedLocationTypes);
            }
            ));
        }

        /// <summary>
        /// BeforeDelete is set to CheckAndDeleteReferences, so delete validation and dependency
        /// removal run through the controller services before a location is deleted; the result
        /// from DeleteMulti is returned to the caller.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_locationBaseService.DeleteMulti(ids, parameters =>
            {
                parameters.BeforeDelete = CheckAndDeleteReferences;
                parameters.ReferenceResolving = PreloadReferences();
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                parameters.AlwaysDenyAccess = l => !IsAllowedLocationType(l.LocType, allowedLocationTypes);
            }));
        }

        /// <summary>
        /// Same configuration as the multi delete; DeleteSingle returns nothing used here, so a
        /// completed task is returned.
        /// </summary>
        public Task DeleteAsync(long id, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default)
        {
            _locationBaseService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = CheckAndDeleteReferences;
                parameters.ReferenceResolving = PreloadReferences();
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
                parameters.AlwaysDenyAccess = l => !IsAllowedLocationType(l.LocType, allowedLocationTypes);
            });

            return Task.CompletedTask;
        }

        /// <summary>
        /// Loads all DBConnection entities through a read-only context, sorted on DisplayName, then
        /// detaches the database before turning them into reference objects.
        /// </summary>
        public Task<IEnumerable<TC.Poco.DBConnection.ReferenceObject>> GetDbConnectionsAsync(CancellationToken cancellationToken = default)
        {
            var poolContext = _transactionFactory.CreateReadonlyContextTC();
            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBSort.S(TC.DBConnection.MemberSchema.DisplayName, true));
            poolContext.LoadEntities(out SellenorDBCollection<TC.DBConnection> conns, selector);
            poolContext.DetachDatabase();
            return Task.FromResult(TC.Poco.Services.CreateRefCollection<TC.Poco.DBConnection.ReferenceObject, TC.DBConnection>(conns).AsEnumerable());
        }

        /// <summary>
        /// This and the next two methods differ only in the template type they pass on.
        /// </summary>
        public async Task<IEnumerable<TC.Poco.NotificationTPL.ReferenceObject>> GetNotificationTemplatesQuarantineAsync(CancellationToken cancellationToken = default)
        {
            return await GetNotificationTemplatesByTypeAsync(TC.Root.TemplateType.Quarantine);
        }

        public async Task<IEnumerable<TC.Poco.NotificationTPL.ReferenceObject>> GetNotificationTemplatesSummaryAsync(CancellationToken cancellationToken = default)
        {
            return await GetNotificationTemplatesByTypeAsync(TC.Root.TemplateType.Summary);
        }

        public async Task<IEnumerable<TC.Poco.NotificationTPL.ReferenceObject>> GetNotificationTemplatesUserlistAsync(CancellationToken cancellationToken = default)
        {
            return await GetNotificationTemplatesByTypeAsync(TC.Root.TemplateType.Userlist);
        }

        /// <summary>
        /// Filters on NotificationType equal to the enum value cast to long and sorts on
        /// DisplayName; the collection variable is named conns although it holds notification
        /// templates.
        /// </summary>
        private Task<IEnumerable<TC.Poco.NotificationTPL.ReferenceObject>> GetNotificationTemplatesByTypeAsync(TC.Root.TemplateType type)
        {
            var poolContext = _transactionFactory.CreateReadonlyContextTC();
            var selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBSort.S(TC.NotificationTPL.MemberSchema.DisplayName, true));
            selector.AddNode(SellenorDBFilter.F(TC.NotificationTPL.MemberSchema.NotificationType, (long)type));
            poolContext.LoadEntities(out SellenorDBCollection<TC.NotificationTPL> conns, selector);
            poolContext.DetachDatabase();
            return Task.FromResult(TC.Poco.Services.CreateRefCollection<TC.Poco.NotificationTPL.ReferenceObject, TC.NotificationTPL>(conns).AsEnumerable());
        }

        /// <summary>
        /// Builds the summary location in a separate in-memory context, while the pool context only
        /// reads the stored address list and userlists, which are copied into the memory context so
        /// the returned template stays independent of the database.
        /// </summary>
        public Task<TC.Poco.LocationSummary> GetSummaryTemplateAsync(CancellationToken cancellationToken = default)
        {
            var poolContext = _transactionFactory.CreateReadonlyContextTC();

            SellenorDBContext ctx = SellenorDBDatabase.CreateMemoryContext();
            var loc = TC.Poco.Services.CreateEntity<TC.LocationSummary>(ctx);
            loc.DBContext.UpdateEntity(loc);

            // Location properties
            loc.DisplayName = string.Empty;
            // Literal defaults for a new summary location; DisplayName and the summary text fields
            // start empty.
            loc.Paused = false;
            loc.OlderThan = 14;
            loc.Collect = 1;
            loc.InjectTo = 1;
            loc.RecipientsType = 1;
            var addressList = TC.Poco.Services.CreateEntity<TC.AddressList>(ctx);
            addressList.DBContext.UpdateEntity(addressList);
            loc.AddressList = addressList;
            // Loads the special address list of type MailRecipients and makes its copy the only
            // child of the new address list.
            poolContext.LoadEntityBySELong(out TC.AddressListSpecial plt, TC.AddressListSpecial.MemberSchema.SpecialType, (long)TC.Root.SpecialAddressList.MailRecipients);
            var loc_ControlRecipients = ctx.CopyToContext(plt, 0, true);
            loc.AddressList.ChildrenList = new SellenorDBCollection<TC.AddressListBase>(loc_ControlRecipients);
            // Wraps each default column in VAR tags and joins them with semicolons, giving
            // "[VAR]Insert[/VAR];[VAR]From[/VAR];…;[VAR]HTTP_RequestLink[/VAR]" for the six
            // defaults.
            loc.Colums = "[VAR]" + string.Join("[/VAR];[VAR]", DefaultColumns) + "[/VAR]";
            loc.SummaryDetails = string.Empty;
            loc.SummaryEntry = string.Empty;

            // Userlist Whitelist
            var whitelistSelector = new SellenorDBSelector(~SellenorDBFilter.Binding.None);
            // The whitelist userlist is selected by ID 1 and MasterID 1; the blacklist below uses
            // 2 and 2.
            whitelistSelector.AddNode(SellenorDBFilter.F(TC.UserlistSummary.MemberSchema.ID, 1));
            whitelistSelector.AddNode(SellenorDBFilter.F(TC.UserlistSummary.MemberSchema.MasterID, 1));
            var ulWhitelist = poolContext.GetSingle<TC.UserlistSummary>(whitelistSelector);
            loc.WhitelistSummary = (TC.UserlistSummary)ctx.CopyToContext(ulWhitelist, 0, true);
            // The template is copied separately and attached to the copied userlist.
            loc.WhitelistSummary.Template = ctx.CopyToContext(ulWhitelist.Template, 0, true);

            var blacklistSelector = new SellenorDBSelector(~SellenorDBFilter.Binding.None);
            blacklistSelector.AddNode(SellenorDBFilter.F(TC.UserlistSummary.MemberSchema.ID, 2));
            blacklistSelector.AddNode(SellenorDBFilter.F(TC.UserlistSummary.MemberSchema.MasterID, 2));
            var ulBlacklist = poolContext.GetSingle<TC.UserlistSummary>(blacklistSelector);
            loc.BlacklistSummary = (TC.UserlistSummary)ctx.CopyToContext(ulBlacklist, 0, true);
            // Same copy steps as the whitelist, applied to the blacklist userlist.
            loc.BlacklistSummary.Template = ctx.CopyToContext(ulBlacklist.Template, 0, true);

            var fulloption = new TC.Poco.LocationSummary();
            fulloption.Fill(loc, true);

            return Task.FromResult(fulloption);
        }

        public Task<IEnumerable<string>> GetSummaryAvailableColumnsAsync(CancellationToken cancellationToken = default)
        {
            // Every entry of DefaultColumns also appears in AllColumns.
            return Task.FromResult(AllColumns);
        }

        public Task<IEnumerable<string>> GetSummaryBlacklistColumnsAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(SummaryBlacklistColumns);
        }

        public Task<IEnumerable<string>> GetSummaryWhitelistColumnsAsync(CancellationToken cancellationToken = default)
        {
            return Task.FromResult(SummaryWhitelistColumns);
        }

        /// <summary>
        /// The factory picks a validator for the given location. ThrowOnFailures makes Validate
        /// throw on any failed rule, which is why its return value is ignored; rules outside rule
        /// sets are included along with the API rule sets.
        /// </summary>
        private void ValidateLocation(TC.LocationBase location)
        {
            var validator = _locationValidatorFactory.CreateValidator<TC.LocationBase>(location);
            var context = ValidationContext<TC.LocationBase>.CreateWithOptions(location, options =>
            {
                options.ThrowOnFailures();
                options.IncludeRulesNotInRuleSet();
                options.IncludeRuleSetsForApiValidation();
            });
            validator.Validate(context);
        }

        /// <summary>
        /// Returns the same answer as CheckAllowedLocationTypes but returns false instead of
        /// throwing, for use as a deny filter. Unknown is always excluded, even when it appears in
        /// allowedLocationTypes.
        /// </summary>
        private bool IsAllowedLocationType(long locationType, IEnumerable<long> allowedLocationTypes)
        {
            // special case: removed for local internal locations
            return TC.Root.ValidateLocationType(locationType) && locationType != (long)TC.Root.LocationType.Unknown && allowedLocationTypes.Contains(locationType);
        }

        /// <summary>
        /// The two checks give different messages: a value that ValidateLocationType rejects is
        /// reported as unknown, while a valid value is cast to the enum only after validation so
        /// the not-allowed message can print its member name. Unknown is rejected even when it
        /// appears in allowedLocationTypes.
        /// </summary>
        private void CheckAllowedLocationTypes(long locationType, IEnumerable<long> allowedLocationTypes)
        {
            if (!TC.Root.ValidateLocationType(locationType))
                throw new ExceptionBadRequest($"Location type {locationType} is unknown.");
            var location = (TC.Root.LocationType)locationType;
            // special case: removed for local internal locations
            if (location == TC.Root.LocationType.Unknown || !allowedLocationTypes.Contains(locationType))
                throw new ExceptionBadRequest($"Location type '{location}' ({locationType}) is not allowed.");
        }

        /// <summary>
        /// The delete validator throws before RemoveReferences runs, so references are removed only
        /// for a location that passes delete validation.
        /// </summary>
        private void CheckAndDeleteReferences(TC.LocationBase loc)
        {
            _locationValidatorFactory.CreateDeleteValidator(loc).ValidateAndThrowNonGeneric(loc);
            _dependencyManager.RemoveReferences(loc);
        }

        /// <summary>
        /// A new ReferenceResolving is built on each call. LocationBase uses the manager's default
        /// schema dependencies, while FileSystemLocation uses the special set that includes jobs.
        /// </summary>
        private ReferenceResolving PreloadReferences()
        {
            return new ReferenceResolving
            {
                UseDependentSchemata = true,
                DependentSchemata =
                {
                    [TC.LocationBase.ClassSchema] = _dependencyManager.ForSchema<TC.LocationBase>(),
                    [TC.FileSystemLocation.ClassSchema] = _dependencyManager.Special<TC.LocationBase>(_dependencyManager.FileSystemLocationIncludeJobs),
                }
            };
        }

        /// <summary>
        /// Default columns written into the Colums string of a new summary template.
        /// </summary>
        private static readonly IEnumerable<string> DefaultColumns = new[]
        {
            "Insert",
            "From",
            "Subject",
            "Size",
            "HTTP",
            "HTTP_RequestLink",
        };

        /// <summary>
        /// Full column list returned by GetSummaryAvailableColumnsAsync.
        /// </summary>
        private static readonly IEnumerable<string> AllColumns = new[]
        {
            "Insert",
            "From",
            "Subject",
            "Size",
            "HTTP",
            "To",
            "InsertJob",
            "InsertDate",
            "InsertTime",
            "Attachments",
            "AttachmentNumber",
            "ItemKey",
            "Label",
            "LastResent",
            "InsertServer",
            "MAIL",
            "HTTP_RequestLink",
            "HTTP_ReleaseLink",
            "HTTP_RemoveLink",
            "HTTP_AddToWhitelistLink",
            "HTTP_AddToBlacklistLink",
            "MAIL_RequestLink",
            "MAIL_ReleaseLink",
            "MAIL_RemoveLink",
            "MAIL_AddToWhitelistLink",
            "MAIL_AddToBlacklistLink",
        };

        /// <summary>
        /// The blacklist and whitelist column lists differ only in their remove-link entries.
        /// </summary>
        private static readonly IEnumerable<string> SummaryBlacklistColumns = new List<string>()
        {
            "RestrictedSender",
            "Insert",
            "InsertDate",
            "InsertTime",
            "HTTP",
            "HTTP_RemoveFromBlacklistLink",
            "MAIL",
            "MAIL_RemoveFromBlacklistLink",
        };

        private static readonly IEnumerable<string> SummaryWhitelistColumns = new List<string>()
        {
            "RestrictedSender",
            "Insert",
            "InsertDate",
            "InsertTime",
            "HTTP",
            "HTTP_RemoveFromWhitelistLink",
            "MAIL",
            "MAIL_RemoveFromWhitelistLink",
        };
    }
}
