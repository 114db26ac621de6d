/*
 * Answers directory queries for users, groups and organisational contacts by calling Microsoft
 * Graph through one GraphServiceClient that authenticates with a client ID and secret for a single
 * tenant. Results become entities of a fresh in-memory object-access context, or Azure.User and
 * Azure.Group wrappers. Searches build a filter with FilterBuilder, append the configured filter
 * for that kind, fetch, map and mostly sort by display name. Token validation accepts either one
 * SSO JWT or an identity token and a callback token joined by '#'. It checks signatures and
 * lifetime, then maps the object ID found in the token to a directory user. Most public methods
 * time themselves and report the duration to MethodTimeLogger in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using static MelvoRa.Gemini.ObjectAccess.SellenorDBIdManagerClassID;
using MelvoRa.Msx.Directory.Azure.Utils;
using MelvoRa.Msx.Directory.Azure;
using MelvoRa.Msx.Directory.Azure.Utils.Extensions;
using MelvoRa.Msx.Directory.Azure.Utils.Extensions;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Directory.TokenValidation;
using MelvoRa.Msx.Directory;
using MethodTimer;
using Microsoft.Graph;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using User = MelvoRa.Msx.Directory.User;
using Group = MelvoRa.Msx.Directory.Group;
using System.Security.Claims;
using System.Text;
using System.IdentityModel.Tokens.Jwt;
using Microsoft.Kiota.Abstractions.Authentication;
using Microsoft.Graph.Models;
using System.Threading;


namespace MelvoRa.Msx.Directory.Azure
{
    /// <summary>
    /// Every call goes straight to the service. The only state kept between calls is the client,
    /// the item factory, the configured filters and the tenant ID.
    /// </summary>
    internal class Directory : IAccessDirectory, ILoginDirectory, ITextResolverProvider, ITokenValidator
    {
        /// <summary>
        /// Log category passed as the first argument of every Logging call here.
        /// </summary>
        internal const string Domain = "Azure Directory";

        /// <summary>
        /// The auth metadata address that Exchange Online's identity tokens name (appctx amurl): the one their keys are taken from.
        /// </summary>
        private const string ExchangeOnlineAuthMetadataUrl = "https://outlook.office365.com:443/autodiscover/metadata/json/1";

        /// <summary>
        /// Built once in the constructor and shared by all calls. Its HttpClient carries the Graph
        /// middleware and the configured timeout.
        /// </summary>
        private readonly GraphServiceClient _graphServiceClient;
        /// <summary>
        /// Turns Graph users, groups and contacts into object-access entities inside the context
        /// each caller passes in.
        /// </summary>
        private readonly DirectoryItemFactory _directoryItemFactory;

        /// <summary>
        /// Extra filter text passed to WithAzureFilter by GetUsers, GetUsersWithResolver and
        /// GetUserByNameInternal. The group field is used the same way by GetGroups,
        /// GetGroupsWithResolver and GetGroupsByUserIdentifier. The contact field is used by
        /// GetContacts and GetContactsWithResolver.
        /// </summary>
        private readonly string _azureFilterUsers;
        private readonly string _azureFilterGroups;
        private readonly string _azureFilterContacts;
        /// <summary>
        /// Used in the token authority address and in the reason text GetUserByOid returns for an
        /// unknown object ID.
        /// </summary>
        private readonly string _azureTenantId;

        /// <summary>
        /// All settings are read once here, so changing them needs a new Directory.
        /// </summary>
        public Directory(IDirectoryInitParametersAzure p)
        {

            // Tokens for the Graph endpoint come from the tenant's own authority, built from
            // AzureTenantId with the client ID and secret. The bearer provider adds them to each
            // request.
            var authProvider = new BaseBearerTokenAuthenticationProvider(new TokenProvider(p.ClientId, p.ClientSecretKey, $"https://login.microsoftonline.com/{p.AzureTenantId}", EndPointUris.MicrosoftGraph, true));
            
            var httpClient = CreateHttpClientWithHandlers();
            // 0 leaves the client's own default timeout; any other value is taken as seconds, so
            // 30 gives a 30-second limit per request. A negative value makes the
            // HttpClient.Timeout setter throw.
            if (p.ClientTimeout != 0)
            {
                httpClient.Timeout = TimeSpan.FromSeconds(p.ClientTimeout);
            }
            _graphServiceClient = new GraphServiceClient(httpClient, authProvider);
            
            _directoryItemFactory = new DirectoryItemFactory();

            _azureFilterUsers = p.AzureFilterUsers;
            _azureFilterGroups = p.AzureFilterGroups;
            _azureFilterContacts = p.AzureFilterContacts;
            _azureTenantId = p.AzureTenantId;
        }

        /// <summary>
        /// Callers get null for every user.
        /// </summary>
        public IAdditionalParameters GetAdditionalParameters(MelvoRa.Msx.Directory.User u) => null;

        /// <summary>
        /// Mail comes first, then OtherMails in service order, with no de-duplication, so an
        /// address present in both appears twice. An unknown or blank identifier yields an empty
        /// list, not null.
        /// </summary>
        public List<string> GetEmailAddressesByUserIdentifier(string identifier, IAdditionalParameters p)
        {
            // Raw Stopwatch timestamp. The finally block converts the difference to a TimeSpan and
            // logs whole milliseconds, so the time is logged both on normal return and when an
            // exception leaves the method.
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var user = GetUserByIdentifierInternal(identifier);
                var emails = new List<string>();
                if (user == null)
                {
                    return emails;
                }

                if (!string.IsNullOrWhiteSpace(user.Mail))
                {
                    emails.Add(user.Mail);
                }

                if (user.OtherMails != null)
                {
                    emails.AddRange(user.OtherMails);
                }

                return emails;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                // The MethodInfo is found by name and exact parameter types. If the signature
                // changes without this array changing too, GetMethod returns null and the logger
                // receives null.
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetEmailAddressesByUserIdentifier), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Matches on display name, not ID. When several groups share the name, the first one the
        /// service returns is used and a warning names its object ID.
        /// </summary>
        public ObjAccess.DirectoryGroup GetGroupByName(string groupName, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var filter = new FilterBuilder()
                    .WithDisplayName(groupName)
                    .Build();

                // ToArray keeps all matches so their count can be logged; only the first is used.
                var groups = _graphServiceClient.GetGroups(filter).ToArray();
                var group = groups.FirstOrDefault();

                if (group == null)
                {
                    return null;
                }
                else if (groups.Length > 1)
                {
                    // Only logged; the caller gets no sign that the name was ambiguous.
                    Logging.Warn(Domain, $"Found {groups.Length} groups with name {groupName}. Using object ID {group.Id}");
                }

                // A fresh in-memory context without an ID-manager provider, unlike the list
                // searches.
                var context = NewContext();
                return _directoryItemFactory.CreateEntity(context, group);
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroupByName), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Contacts need a usable display name and, optionally, a mail address. The prefix is
        /// tested against FilterBuilder.ContactsProperties. Results are sorted by display name,
        /// ignoring case under the invariant culture, so "beta" sorts before "Charlie".
        /// </summary>
        public List<ObjAccess.DirectoryUser> GetContacts(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Debug(Domain, $"GetContacts: Searching '{prefix}', mailEnabledOnly {mailEnabledOnly}...");

                var filter = new FilterBuilder()
                    .WithValidDisplayName()
                    .WithMailSet(mailEnabledOnly)
                    .WithPrefix(prefix, FilterBuilder.ContactsProperties)
                    .WithAzureFilter(_azureFilterContacts)
                    .Build();

                // Passing addProvider attaches a Provider to the new context before any entity is
                // created in it.
                var context = NewContext(addProvider: true);
                return _graphServiceClient.GetContacts(filter)
                    .Select(c => _directoryItemFactory.CreateEntity(context, c))
                    .OrderBy(u => u.DisplayName, StringComparer.InvariantCultureIgnoreCase).ToList();
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetContacts), new[] { typeof(string), typeof(bool), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads every matching contact with no prefix and wraps each with a reflection text
        /// resolver over the raw Graph contact. The list is sorted by the wrapped user's display
        /// name.
        /// </summary>
        public List<UserWithResolver> GetContactsWithResolver(bool mailEnabledOnly, IAdditionalParameters p, GetTextResolverFunc getParent)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Debug(Domain, $"GetContactsWithResolver: mailEnabledOnly {mailEnabledOnly}...");

                var filter = new FilterBuilder()
                    .WithValidDisplayName()
                    .WithMailSet(mailEnabledOnly)
                    .WithAzureFilter(_azureFilterContacts)
                    .Build();

                // No provider here, unlike GetContacts and the group and user resolver lists.
                var context = NewContext();
                return _graphServiceClient.GetContacts(filter)
                    .Select(c => UserWithResolverFromOrgContactSelector(context, c, getParent))
                    .OrderBy(g => g.User.DisplayName, StringComparer.InvariantCultureIgnoreCase).ToList();
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetContactsWithResolver), new[] { typeof(bool), typeof(IAdditionalParameters), typeof(GetTextResolverFunc) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Group search by prefix over FilterBuilder.GroupProperties. mailEnabledOnly goes to
        /// WithMailEnabled, not to the WithMailSet used for users and contacts.
        /// </summary>
        public List<ObjAccess.DirectoryGroup> GetGroups(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Debug(Domain, $"GetGroups: Searching '{prefix}', mailEnabledOnly {mailEnabledOnly}...");

                var filter = new FilterBuilder()
                    .WithPrefix(prefix, FilterBuilder.GroupProperties)
                    .WithMailEnabled(mailEnabledOnly)
                    .WithAzureFilter(_azureFilterGroups)
                    .Build();
                var context = NewContext(addProvider: true);
                return _graphServiceClient.GetGroups(filter)
                    .Select(g=>_directoryItemFactory.CreateEntity(context, g))
                    .OrderBy(g => g.DisplayName, StringComparer.InvariantCultureIgnoreCase).ToList();
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroups), new[] { typeof(string), typeof(bool), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Lists every group that passes the mail and configured filters. GroupWithResolverSelector
        /// then makes two more member requests per group, so 50 groups mean at least 101 calls,
        /// made one after another while ToList runs.
        /// </summary>
        public List<GroupWithResolver> GetGroupsWithResolver(bool mailEnabledOnly, IAdditionalParameters p, GetTextResolverFunc getParent)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Debug(Domain, $"GetGroupsWithResolver: mailEnabledOnly {mailEnabledOnly}...");

                // No prefix here: every group passing the mail condition and the configured group
                // filter is fetched.
                var filter = new FilterBuilder()
                    .WithMailEnabled(mailEnabledOnly)
                    .WithAzureFilter(_azureFilterGroups)
                    .Build();
                var context = NewContext(addProvider: true);
                return _graphServiceClient.GetGroups(filter)
                    .Select(g => GroupWithResolverSelector(context, g, getParent))
                    .OrderBy(g => g.Group.DisplayName, StringComparer.InvariantCultureIgnoreCase).ToList();
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroupsWithResolver), new[] { typeof(bool), typeof(IAdditionalParameters), typeof(GetTextResolverFunc) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Member group IDs and member user IDs are fetched before the entity is created. The text
        /// resolver reflects over the raw Graph group and chains to the resolver getParent returns
        /// for the entity, or to null when getParent is null.
        /// </summary>
        private GroupWithResolver GroupWithResolverSelector(SellenorDBContext context, Microsoft.Graph.Models.Group g, GetTextResolverFunc getParent)
        {
            var memberGroups = _graphServiceClient.GetGroupMembersFromGroup(g.Id);
            var memberUsers = _graphServiceClient.GetUserMembersFromGroup(g.Id);

            var entity = _directoryItemFactory.CreateEntity(context, g);
            
            return new GroupWithResolver
            {
                Group = entity,
                TextResolver = new TextResolverReflection(g, getParent?.Invoke(entity)),
                MemberGroups = memberGroups.Select(mg=>mg.Id).ToList(),
                MemberUsers = memberUsers.Select(mu=>mu.Id).ToList()
            };
        }

        /// <summary>
        /// Groups come from GetTransitiveGroupsOfUserById, restricted by the configured group
        /// filter and left unsorted. The identifier is passed as-is, so it must be a user ID the
        /// service accepts.
        /// </summary>
        public List<ObjAccess.DirectoryGroup> GetGroupsByUserIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Info(Domain, $"Find groups for user '{identifier}'...");

                var context = NewContext(addProvider: true);
                // Only the configured group filter applies; there is no mail condition on a user's
                // groups.
                var filter = new FilterBuilder()
                    .WithAzureFilter(_azureFilterGroups)
                    .Build();
                var groups = _graphServiceClient.GetTransitiveGroupsOfUserById(identifier, filter)
                    .Select(g => _directoryItemFactory.CreateEntity(context, g)).ToList();

                Logging.Info(Domain, $"Found {groups.Count} groups for user '{identifier}'.");
                // One Info line per group, so a user in many groups produces that many log lines
                // per call.
                foreach (var group in groups)
                {
                    Logging.Info(Domain, $"Found group - '{group.DisplayName}' ('{group.DirectoryIdentifier}')");
                }

                return groups;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroupsByUserIdentifier), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Looks up by ID only. An unknown or blank identifier gives null after
        /// GetUserByIdentifierInternal logs an error.
        /// </summary>
        public ObjAccess.DirectoryUser GetUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var user = GetUserByIdentifierInternal(identifier);
                if (user == null)
                {
                    return null;
                }

                var context = NewContext();
                return _directoryItemFactory.CreateEntity(context, user);
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUserByIdentifier), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Same lookup as GetUserByIdentifier, but the Graph user is wrapped in Azure.User instead
        /// of becoming an object-access entity.
        /// </summary>
        public MelvoRa.Msx.Directory.User GetDirectoryUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Microsoft.Graph.Models.User user = GetUserByIdentifierInternal(identifier);

                return user != null ? new Azure.User(user) : null;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(
                    typeof(Directory).GetMethod(nameof(GetDirectoryUserByIdentifier),
                        new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// A contact found by ID is returned as a DirectoryUser entity built from the OrgContact.
        /// </summary>
        public ObjAccess.DirectoryUser GetContactByIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Microsoft.Graph.Models.OrgContact contact = GetContactByIdentifierInternal(identifier);
                if (contact == null)
                {
                    return null;
                }

                var context = NewContext();
                return _directoryItemFactory.CreateEntity(context, contact);
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(
                    typeof(Directory).GetMethod(nameof(GetContactByIdentifier),
                        new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }

        }

                /// <summary>
                /// Wraps the contact in Azure.User, the same type used for users, so callers cannot
                /// tell the two apart by type.
                /// </summary>
                public MelvoRa.Msx.Directory.User GetDirectoryContactByIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var contact = GetContactByIdentifierInternal(identifier);

                return contact != null ? new Azure.User(contact) : null;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(
                    typeof(Directory).GetMethod(nameof(GetDirectoryContactByIdentifier),
                        new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Entity made in a fresh context without a provider; null for a blank or unknown ID.
        /// </summary>
        public ObjAccess.DirectoryGroup GetGroupByIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var group = GetGroupByIdentifierInternal(identifier);
                if (group == null)
                {
                    return null;
                }

                var context = NewContext();
                return _directoryItemFactory.CreateEntity(context, group);
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroupByIdentifier), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }

        }

        /// <summary>
        /// Blank identifiers are refused before any request. A null from GetGroupById is logged as
        /// not found and returned, and callers turn it into null.
        /// </summary>
        internal Microsoft.Graph.Models.Group GetGroupByIdentifierInternal(string identifier)
        {
            if (string.IsNullOrWhiteSpace(identifier))
            {
                Logging.Error(Domain, "No Id was given to find.");
                return null;
            }

            var group = _graphServiceClient.GetGroupById(identifier);

            if (group == null)
            {
                Logging.Error(Domain, $"Group with identifier {identifier} was not found.");
            }
            return group;
        }

        public MelvoRa.Msx.Directory.Group GetDirectoryGroupByIdentifier(string identifier, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Microsoft.Graph.Models.Group group = GetGroupByIdentifierInternal(identifier);

                return group != null ? new Azure.Group(group) : null;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(
                    typeof(Directory).GetMethod(nameof(GetDirectoryGroupByIdentifier),
                        new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }


        /// <summary>
        /// Runs GetUsersInGroupByIdentifier for all groups concurrently and concatenates the lists
        /// in input order, so a user in two of the groups appears twice. If any group lookup
        /// throws, Task.WhenAll faults and the await rethrows, and no partial result is returned.
        /// This method itself is not timed.
        /// </summary>
        public async Task<List<ObjAccess.DirectoryUser>> GetUsersInGroupsByIdentifier(IEnumerable<string> identifiers, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
        {
            // The enumerable is read only once, although ids is used in several places below.
            var ids = identifiers.ToList();
            if (ids.Count == 0)
            {
                return new List<ObjAccess.DirectoryUser>();
            }

            Logging.Info(Domain, "Find users for groups: " + string.Join(", ", ids));

            // Requests for all groups are started before any result is awaited.
            var users = (await Task.WhenAll(ids.Select(async x=> await GetUsersInGroupByIdentifier(x, mailEnabledOnly, includeContacts, p)))
                .ConfigureAwait(false)).SelectMany(u => u).ToList();
            Logging.Info(Domain, $"Found {users.Count} users for groups: {string.Join(", ", ids)}");
            return users;
        }

        /// <summary>
        /// One POST to the getByIds action, restricted to objects of type user. The result is in
        /// service order and is not matched back to the input IDs.
        /// </summary>
        public async Task<List<ObjAccess.DirectoryUser>> GetUsersByIdentifiers(IEnumerable<string> identifiers, IAdditionalParameters p)
        {
            var ids = identifiers.ToList();
            if (!ids.Any())
            {
                return new List<ObjAccess.DirectoryUser>();
            }


            var graphServiceIdentities = new Microsoft.Graph.Users.GetByIds.GetByIdsPostRequestBody()
            {
                Ids = ids,
                Types = new List<string>() { "user" }
            };
            try
            {
                var context = NewContext(addProvider: true);
                // Value holds directory objects. Cast assumes each one is a Graph User, which the
                // type restriction above asks for.
                return (await _graphServiceClient.Users.GetByIds.PostAsGetByIdsPostResponseAsync(graphServiceIdentities).ConfigureAwait(false))
                    .Value.Cast<Microsoft.Graph.Models.User>().Select(u => _directoryItemFactory.CreateEntity(context, u)).ToList();
            }
            catch (Microsoft.Graph.Models.ODataErrors.ODataError e)
            {
                var concatedIds = string.Join("; ", ids);
                Logging.Debug(Domain, $"Error occured retrieving users by IDs '{concatedIds}'. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                return new List<ObjAccess.DirectoryUser>();
            }
        }

        /// <summary>
        /// Only the mail condition applies, not the configured user or group filter. Users are
        /// fetched first, then contacts when includeContacts is set, each awaited in turn. Entities
        /// are made with CreateInstance rather than CreateEntity.
        /// </summary>
        public async Task<List<ObjAccess.DirectoryUser>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var users = new List<ObjAccess.DirectoryUser>();
                if (string.IsNullOrWhiteSpace(identifier))
                {
                    return users;
                }

                Logging.Info(Domain, $"Find users for group '{identifier}'.");

                // The same filter object is passed to both the user and the contact request.
                var filter = new FilterBuilder()
                    .WithMailSet(mailEnabledOnly)
                    .Build();
                var context = NewContext(addProvider: true);
                
                var transitiveUsersFromGroup = (await _graphServiceClient.GetTransitiveUsersFromGroupById(identifier, filter).ConfigureAwait(false));
                users.AddRange(transitiveUsersFromGroup.Select(u => _directoryItemFactory.CreateInstance(context, u)));
                if (includeContacts)
                {
                    var transitiveContacts = (await _graphServiceClient.GetTransitiveContactsFromGroupById(identifier, filter).ConfigureAwait(false));
                    users.AddRange(transitiveContacts.Select(c => _directoryItemFactory.CreateInstance(context, c)));
                }

                Logging.Info(Domain, $"Found {users.Count} users for group '{identifier}'.");
                return users;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUsersInGroupByIdentifier), new[] { typeof(string), typeof(bool), typeof(bool), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Resolves the login through GetUserByNameInternal, which uses the same WithPrefix filter
        /// as the searches rather than an exact match.
        /// </summary>
        public ObjAccess.DirectoryUser GetUserByLogin(string login, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var user = GetUserByNameInternal(login);
                if (user == null)
                {
                    return null;
                }

                var context = NewContext();
                return _directoryItemFactory.CreateEntity(context, user);
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUserByLogin), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }

        }

        /// <summary>
        /// Results keep service order; unlike the other searches, they are not sorted by display
        /// name.
        /// </summary>
        public List<ObjAccess.DirectoryUser> GetUsers(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Debug(Domain, $"GetUsers: Searching '{prefix}', mailEnabledOnly {mailEnabledOnly}...");
                // No provider on this context, unlike the resolver variant.
                var context = NewContext();
                var filter = new FilterBuilder()
                    .WithMailSet(mailEnabledOnly)
                    .WithPrefix(prefix, FilterBuilder.UserProperties)
                    .WithAzureFilter(_azureFilterUsers)
                    .Build();
                var users = _graphServiceClient.GetUsers(filter).Select(u => _directoryItemFactory.CreateEntity(context, u)).ToList();

                Logging.Info(Domain, $"Found {users.Count} users for '{prefix}' and mailEnabledOnly {mailEnabledOnly}");
                return users;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUsers), new[] { typeof(string), typeof(bool), typeof(IAdditionalParameters) }), (long)elapsed.TotalMilliseconds);
            }

        }

        /// <summary>
        /// Always an empty list, so this directory adds nothing to the user cache.
        /// </summary>
        public List<MelvoRa.Msx.Directory.User> GetUsersForCache(IAdditionalParameters p, bool useUpnAsUsername) => new List<MelvoRa.Msx.Directory.User>();

        /// <summary>
        /// With loadPhotos set, each user costs one extra photo request while the list is built.
        /// GetUserThumbnails can load the photos later instead.
        /// </summary>
        public List<UserWithResolver> GetUsersWithResolver(bool mailEnabledOnly, IAdditionalParameters p, bool loadPhotos, GetTextResolverFunc getParent = null)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                Logging.Debug(Domain, $"GetUsersWithResolver: MailEnabledOnly {mailEnabledOnly}...");
                // As in GetUsers, but without a prefix, so the whole filtered user set is loaded.
                var filter = new FilterBuilder()
                    .WithMailSet(mailEnabledOnly)
                    .WithAzureFilter(_azureFilterUsers)
                    .Build();
                var context = NewContext(addProvider: true);
                return _graphServiceClient.GetUsers(filter)
                    .Select(u => UserWithResolverFromUserSelector(context, u, getParent, loadPhotos))
                    .OrderBy(g => g.User.DisplayName, StringComparer.InvariantCultureIgnoreCase)
                    .ToList();
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUsersWithResolver), new[] { typeof(bool), typeof(IAdditionalParameters), typeof(bool), typeof(GetTextResolverFunc) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Starts from users.Count and subtracts one for each empty thumbnail. For 10 users, 3 of
        /// whom have no photo or whose request failed, the result is 7. Users with no thumbnail
        /// keep whatever photo they already had, because SetPhoto is skipped for them.
        /// </summary>
        public int GetUserThumbnails(List<UserWithResolver> users)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var result = users.Count;
                foreach (var user in users)
                {
                    var thumbnail = GetUserThumbnail(user);

                    if (thumbnail.Length == 0)
                    {
                        result--;
                        continue;
                    }

                    user.SetPhoto(thumbnail);
                }

                Logging.Debug(Domain, $"GetUserThumbnails: Retrieved {result} user thumbnails.");
                return result;
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUserThumbnails), new[] { typeof(List<UserWithResolver>) }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Only ODataError is caught; it becomes an empty array, which callers treat as no photo.
        /// Other exceptions propagate.
        /// </summary>
        private byte[] GetUserThumbnail(UserWithResolver userWithResolver)
        {
            try
            {
                return _graphServiceClient.GetUserPhotoContent(userWithResolver.User.DirectoryIdentifier);
            }
            catch (Microsoft.Graph.Models.ODataErrors.ODataError e)
            {
                Logging.Error(Domain, $"GetUserThumbnail: Error retrieving thumbnail for user {userWithResolver.User.DisplayName}: {e}");
                return Array.Empty<byte>();
            }
        }

        /// <summary>
        /// Contacts use CreateInstance, while the user selector uses CreateEntity.
        /// </summary>
        private UserWithResolver UserWithResolverFromOrgContactSelector(SellenorDBContext context, Microsoft.Graph.Models.OrgContact c, GetTextResolverFunc getParent)
        {
            var user = _directoryItemFactory.CreateInstance(context, c);
            return new UserWithResolver
            {
                User = user,
                TextResolver = new TextResolverReflection(c, getParent?.Invoke(user))
            };
        }

        /// <summary>
        /// When loadPhotos is set, the thumbnail is always passed to SetPhoto, even when empty.
        /// GetUserThumbnails skips empty ones.
        /// </summary>
        private UserWithResolver UserWithResolverFromUserSelector(SellenorDBContext context, Microsoft.Graph.Models.User user, GetTextResolverFunc getParent, bool loadPhotos = false)
        {
            var userObj = _directoryItemFactory.CreateEntity(context, user);
            var userWithResolver = new UserWithResolver
            {
                User = userObj,
                TextResolver = new TextResolverReflection(user, getParent?.Invoke(userObj))
            };

            if (loadPhotos)
            {
                var thumbnail = GetUserThumbnail(userWithResolver);
                userWithResolver.SetPhoto(thumbnail);
            }

            return userWithResolver;
        }

        /// <summary>
        /// Blocks on a group listing request. There is no return value, so the caller learns of a
        /// problem only through an exception.
        /// </summary>
        public void TestConnection()
        {
            AsyncUtil.RunSync(()=>_graphServiceClient.Groups.GetAsync());
        }

        public MelvoRa.Msx.Directory.User ValidateUser(string username, string password, out string reason)
        {
            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                var user = GetUserByIdentifierInternal(username);
                if (user == null)
                {
                    reason = $"User was not found for object ID {username}";
                    return null;
                }

                reason = null;
                return new Azure.User(user);
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(ValidateUser), new[] { typeof(string), typeof(string), typeof(string).MakeByRefType() }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Contacts share the user resolver: the boolean passed to TextResolver.Create is false
        /// here and true in GetTextResolverForContact.
        /// </summary>
        public ITextResolver GetTextResolverForUser(MelvoRa.Msx.Directory.User u, ITextResolver parent = null) => TextResolver.Create(u, this, false, parent);

        public ITextResolver GetTextResolverForContact(MelvoRa.Msx.Directory.User u, ITextResolver parent = null) => TextResolver.Create(u, this, true, parent);

        public ITextResolver GetTextResolverForGroup(MelvoRa.Msx.Directory.Group g, ITextResolver parent = null) => TextResolverGroup.Create(g, this, parent);

        /// <summary>
        /// Either path yields an object ID and an expiry. The user is then read from the directory,
        /// and the token's expiry becomes Token.ExpirationDate.
        /// </summary>
        public Token ValidateToken(string token, out string reason)
        {
            string oid;
            SellenorDateTime validTo;
            MelvoRa.Msx.Directory.User user;

            var stopwatch = Stopwatch.GetTimestamp();
            try
            {
                // A compact JWT holds only base64url characters and dots, never '#'. A '#'
                // therefore separates the identity-and-callback pair from a single SSO token.
                if (token.Contains("#"))
                {
                    if (!ValidateIdentityAndCallbackToken(token, out oid, out validTo, out reason))
                    {
                        return null;
                    }
                }
                else
                {
                    if (!ValidateSsoToken(token, out oid, out validTo, out reason))
                    {
                        return null;
                    }
                }

                // The reason set during validation is overwritten here, either with the lookup
                // failure or with null.
                user = GetUserByOid(oid, out reason);
                if (user == null)
                {
                    return null;
                }

                reason = null;
                return new Token
                {
                    User = user,
                    ExpirationDate = validTo
                };
            }
            finally
            {
                var endStopwatch = Stopwatch.GetTimestamp();
                var stopwatchDuration = endStopwatch - stopwatch;
                var elapsed = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDuration));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(ValidateToken), new[] { typeof(string), typeof(string).MakeByRefType() }), (long)elapsed.TotalMilliseconds);
            }
        }

        /// <summary>
        /// A new ConfigurationManager is made on every call, so the OpenID configuration and its
        /// keys are downloaded for each SSO validation. The .Result blocks the calling thread until
        /// they arrive.
        /// </summary>
        private static bool ValidateSsoToken(string token, out string oid, out SellenorDateTime validTo, out string reason)
        {
            var configManager = new ConfigurationManager<OpenIdConnectConfiguration>(EndPointUris.OpenIdConfiguration, new OpenIdConnectConfigurationRetriever());
            var config = configManager.GetConfigurationAsync().Result;

            var validationParameters = new TokenValidationParameters
            {
                ValidateAudience = false,
                ValidateIssuer = false,
                IssuerSigningKeys = config.SigningKeys,
                ValidateLifetime = true
            };

            var tokenHandler = new JwtSecurityTokenHandler();


            JwtSecurityToken validatedToken;
            try
            {
                // The signature is checked against config.SigningKeys and the lifetime against the
                // current time. Only SecurityTokenValidationException and its subclasses become a
                // reason; any other exception propagates.
                tokenHandler.ValidateToken(token, validationParameters, out var securityToken);
                // The null check sends a missing token into the same catch as a failed validation.
                validatedToken = (JwtSecurityToken)securityToken ?? throw new SecurityTokenValidationException();
            }
            catch (SecurityTokenValidationException e)
            {
                oid = null;
                validTo = null;
                reason = "SSO Token could not be validated: " + e.Message;
                return false;
            }

            // The object ID is read from the "oid" claim. A token without it is refused even when
            // its signature is valid.
            oid = validatedToken.Claims.FirstOrDefault(c => c.Type == "oid")?.Value;
            if (oid == null)
            {
                validTo = null;
                reason = "Object ID of user was not found in given token!";
                return false;
            }
            // ValidTo is the expiry from the token's exp claim, as a UTC DateTime.
            validTo = new SellenorDateTime(validatedToken.ValidTo);
            reason = null;
            return true;
        }

        /// <summary>
        /// Expects "identity#callback". Each part is parsed and its application-context claim is
        /// version-checked. Both signatures are then verified with keys taken from the identity
        /// token's metadata address whose thumbprint matches the identity token's x5t header. The
        /// object ID comes from the callback token and the expiry from the identity token.
        /// </summary>
        private bool ValidateIdentityAndCallbackToken(string token, out string oid, out SellenorDateTime validTo, out string reason)
        {
            // StringSplitOptions.None keeps empty parts: "a#b#c" gives 3 parts and is refused
            // here, while "a#" gives 2 parts, one of them empty.
            var serializedTokens = token.Split(new[] { "#" }, StringSplitOptions.None);
            if (serializedTokens.Length != 2)
            {
                oid = null;
                validTo = null;
                reason = "Given token string must consist of exactly 2 tokens";
                return false;
            }
            // The constructor only parses; nothing in it is relied on until ValidateToken below
            // succeeds.
            var jwtIdentity = new JwtSecurityToken(serializedTokens[0]);

            var exchangeAppContext = GetExchangeAppContext(jwtIdentity, out reason);
            if (exchangeAppContext is null)
            {
                oid = null;
                validTo = null;
                return false;
            }
            var jwtCb = new JwtSecurityToken(serializedTokens[1]);

            var callbackAppContext = CallbackAppContext(jwtCb, out reason);
            if (callbackAppContext is null)
            {
                oid = null;
                validTo = null;
                return false;
            }

            var tokenHandler = new JwtSecurityTokenHandler();

            // Both tokens must verify against the keys chosen from the identity token, so a
            // callback token signed with a different key fails.
            var validationParameters = new TokenValidationParameters
            {
                ValidateIssuer = false,
                ValidateAudience = false,
                ValidateIssuerSigningKey = true,
                IssuerSigningKeys = GetSigningKeys(exchangeAppContext, jwtIdentity.Header.X5t),
                ValidateLifetime = true
            };
            try
            {
                // The identity token is checked first; if it fails, the callback token is not
                // checked. Both must be unexpired.
                tokenHandler.ValidateToken(serializedTokens[0], validationParameters, out _);
                tokenHandler.ValidateToken(serializedTokens[1], validationParameters, out _);
            }
            catch (SecurityTokenValidationException e)
            {
                oid = null;
                validTo = null;
                reason = "Token could not be validated: " + e.Message;
                return false;
            }

            // A null object ID makes the method return false, with reason null.
            oid = callbackAppContext.ObjectId;

            validTo = new SellenorDateTime(jwtIdentity.ValidTo);
            reason = null;
            return oid != null;
        }

        /// <summary>
        /// Compares the payload's "ver" value exactly and case-sensitively. Only then is the
        /// application-context claim read and its JSON deserialised into CallbackAppContext.
        /// </summary>
        private static CallbackAppContext CallbackAppContext(JwtSecurityToken jwtCb, out string reason)
        {
            if (!string.Equals(jwtCb.Payload["ver"] as string, "Exchange.Callback.V1", StringComparison.InvariantCulture))
            {
                reason = $"Bad CallbackToken version: {jwtCb.Payload["ver"]}";
                return null;
            };
            var callbackAppContextClaim = jwtCb.Claims.GetApplicationContextClaim();
            if (callbackAppContextClaim == null)
            {
                reason = "Second token is not a valid CallbackToken";
                return null;
            }
            reason = null;
            return JsonConvert.DeserializeObject<CallbackAppContext>(callbackAppContextClaim.Value);
        }

        /// <summary>
        /// The identity token's application-context claim is deserialised first, then its Version
        /// is compared exactly. On success reason is an empty string rather than null; the caller
        /// overwrites it in the next step.
        /// </summary>
        private static ExchangeAppContext GetExchangeAppContext(JwtSecurityToken jwtIdentity, out string reason)
        {
            var identityAppContextClaim = jwtIdentity.Claims.GetApplicationContextClaim();
            if (identityAppContextClaim == null)
            {
                reason = "First token is not a valid IdentityToken";
                return null;
            }
            var context = JsonConvert.DeserializeObject<ExchangeAppContext>(identityAppContextClaim.Value);
            if (string.Equals(context.Version, "ExIdTok.V1", StringComparison.InvariantCulture))
            {
                reason = string.Empty;
                return context;
            }
            else
            {
                reason = $"Bad IdentityToken version: {context.Version}";
                return null;
            }
        }

        /// <summary>
        /// Looks up by object ID and wraps the result in Azure.User. The failure reason names the
        /// tenant, so logs show which directory was searched.
        /// </summary>
        private MelvoRa.Msx.Directory.User GetUserByOid(string oid, out string reason)
        {
            var user = GetUserByIdentifierInternal(oid);
            if (user == null)
            {
                reason = $"User with object ID '{oid}' was not found in directory '{_azureTenantId}'";
                return null;
            }

            reason = null;
            return new Azure.User(user);
        }

        /// <summary>
        /// Being an iterator, the body, download included, runs only when the keys are enumerated,
        /// and again on each enumeration. Only x509Certificate keys whose thumbprint equals the
        /// given one are yielded.
        /// </summary>
        private static IEnumerable<SecurityKey> GetSigningKeys(ExchangeAppContext exchangeAppContext, string thumbprint)
        {
            // The metadata address is the token's own, unverified: for any other than Exchange Online's there are no keys, and the
            // signature is refused.
            if (!Uri.TryCreate(exchangeAppContext.MetadataUrl, UriKind.Absolute, out var metadataUrl) || metadataUrl != new Uri(ExchangeOnlineAuthMetadataUrl))
            {
                yield break;
            }

            // The using lives inside the iterator, so the HttpClient is disposed when enumeration
            // ends or is abandoned.
            using (var client = new HttpClient())
            {
                // Blocks on the download; a failed request throws from Result as an
                // AggregateException.
                var metaExchange = JsonConvert.DeserializeObject<ExchangeAuthMetadata>(client.GetStringAsync(exchangeAppContext.MetadataUrl).Result);

                foreach (var key in metaExchange.Keys)
                {
                    // Both comparisons are case-sensitive, so a thumbprint written in a different
                    // letter case does not match.
                    if (string.Equals(key.KeyInfo.Thumbprint, thumbprint, StringComparison.InvariantCulture)
                        && string.Equals(key.KeyValue.Type, "x509Certificate", StringComparison.InvariantCulture))
                    {
                        // The certificate is built from the UTF-8 bytes of the key's value string.
                        yield return new X509SecurityKey(new X509Certificate2(Encoding.UTF8.GetBytes(key.KeyValue.Value)));
                    }
                }
            }
        }

        /// <summary>
        /// Handles the same token shapes as ValidateToken. For the pair form, the object ID comes
        /// from the callback part's application context and the first part is not read. For a
        /// single token, it comes from the "oid" claim. Both then go to GetUserByOid.
        /// </summary>
        public MelvoRa.Msx.Directory.User TryGetUserByToken(string token, out string reason)
        {
            string oid;
            if (token.Contains("#"))
            {
                var serializedTokens = token.Split(new[] { "#" }, StringSplitOptions.None);
                if (serializedTokens.Length != 2)
                {
                    reason = "Given token string must consist of exactly 2 tokens";
                    return null;
                }

                var jwtCb = new JwtSecurityToken(serializedTokens[1]);
                var callbackAppContext = CallbackAppContext(jwtCb, out reason);
                if (callbackAppContext is null)
                {
                    return null;
                }
                oid = callbackAppContext.ObjectId;
            }
            else
            {
                var jwtSso = new JwtSecurityToken(token);
                oid = jwtSso.Claims.FirstOrDefault(c => c.Type == "oid")?.Value;
                if (oid != null)
                {
                    return GetUserByOid(oid, out reason);
                }


                reason = "Object ID of user was not found in given token!";
                return null;
            }

            return GetUserByOid(oid, out reason);
        }

        /// <summary>
        /// Null or empty names are refused, but whitespace-only ones are not. The name goes through
        /// the prefix filter on FilterBuilder.UserProperties plus the configured user filter. The
        /// first match wins, with a warning if there were more.
        /// </summary>
        private Microsoft.Graph.Models.User GetUserByNameInternal(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                Logging.Error(Domain, "No name was given to find.");
                return null;
            }

            var filter = new FilterBuilder()
                .WithPrefix(name, FilterBuilder.UserProperties)
                .WithAzureFilter(_azureFilterUsers)
                .Build();

            // ToArray keeps all matches so they can be counted for the warning.
            var users = _graphServiceClient.GetUsers(filter).ToArray();
            var user = users.FirstOrDefault();

            if (user == null)
            {
                Logging.Error(Domain, $"User with name {name} was not found.");
                return null;
            }
            else if (users.Length > 1)
            {
                Logging.Warn(Domain, $"Found {users.Length} users with name {name}. Using object ID {user.Id}");
            }

            return user;

        }

        /// <summary>
        /// Shared by the ID lookups, ValidateUser, GetEmailAddressesByUserIdentifier and token
        /// mapping. Blank input is logged and gives null without a request.
        /// </summary>
        internal Microsoft.Graph.Models.User GetUserByIdentifierInternal(string identifier)
        {
            if (string.IsNullOrWhiteSpace(identifier))
            {
                Logging.Error(Domain, "No Id was given to find.");
                return null;
            }

            // A null from GetUserById is logged as not found and still returned.
            var user = _graphServiceClient.GetUserById(identifier);

            if (user == null)
            {
                Logging.Error(Domain, $"User with identifier {identifier} was not found.");
            }
            return user;
        }

        /// <summary>
        /// Unlike the user and group lookups, this calls the contacts request builder directly and
        /// blocks on it with AsyncUtil.RunSync.
        /// </summary>
        internal Microsoft.Graph.Models.OrgContact GetContactByIdentifierInternal(string identifier)
        {
            if (string.IsNullOrWhiteSpace(identifier))
            {
                Logging.Error(Domain, "No Id was given to find.");
                return null;
            }

            var user = AsyncUtil.RunSync(() => _graphServiceClient.Contacts[identifier].GetAsync());

            if (user == null)
            {
                Logging.Error(Domain, $"User with identifier {identifier} was not found.");
            }

            return user;
        }

        /// <summary>
        /// Each call creates a separate in-memory context, so entities from different calls never
        /// share one. With addProvider, the context also gets a Provider constructed over itself.
        /// </summary>
        private static SellenorDBContext NewContext(bool addProvider = false)
        {
            SellenorDBContext context = MelvoRa.Gemini.ObjectAccess.Services.CreateMemoryContext();
            if (addProvider)
            {
                context.IdManagerProvider = new Provider(context);
            }
            return context;
        }

        private static HttpClient CreateHttpClientWithHandlers()
        {
            // Uses Graph's default middleware handlers, API version v1.0, the global cloud and the
            // proxy from GlobalConfig. The constructor then sets the timeout and pairs this client
            // with the auth provider.
            var handlers = GraphClientFactory.CreateDefaultHandlers();
            return GraphClientFactory.Create(
                handlers,
                "v1.0",
                "Global",
                GlobalConfig.WebProxy);
        }
    }
}
