/*
 * Loads an LDIF export once, while the single instance is built, into in-memory lists and lookup
 * tables of users, contacts and groups, and answers directory queries from them. The constructor
 * sorts each parsed item into a group, contact or user through the Add methods. These also record
 * membership in both directions: member DN to group DNs, and group DN to member DNs taken from
 * each entry's MemberOf. Query methods search the lists or tables and turn matches into
 * DirectoryUser or DirectoryGroup entities through the Create helpers, using one fresh memory
 * context per query. Group queries walk nested groups recursively and share a set of visited DNs,
 * so each group is expanded at most once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using Services = MelvoRa.Gemini.ObjectAccess.Services;
using MethodTimer;
using ObjAccess;

namespace MelvoRa.Msx.Directory.LDIF
{
    /// <summary>
    /// One shared instance is handed out by GetInstance. The debugger shows the counts from
    /// DebuggerDisplayString instead of the type name.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    public class Directory : IAccessDirectoryInternal, IAccessDirectory, ITextResolverProvider
    {
        #region "Singleton Implementation"
        /// <summary>
        /// Guards the check-and-create in GetInstance so that two threads arriving on first use
        /// cannot each build an instance.
        /// </summary>
        private static readonly object InstanceFactoryLock = new object();
        /// <summary>
        /// Null until the first GetInstance call. It is assigned only inside the lock in
        /// GetInstance.
        /// </summary>
        private static Directory MyInstance_ = null;
        /// <summary>
        /// Factory method to construct a singleton Directory instance.
        /// </summary>
        /// <returns></returns>
        public static Directory GetInstance(Configuration cfg)
        {
            lock (InstanceFactoryLock)
            {
                // Only the first call's cfg is used. Later calls return the existing instance and
                // ignore their argument, so a changed configuration does not reload the directory.
                if (MyInstance_ == null) {
                    MyInstance_ = new Directory(cfg);
                }
            }
            return MyInstance_;
        }

        #endregion

        /// <summary>
        /// Kept for the text resolvers built in GetTextResolverForUser.
        /// </summary>
        private readonly Configuration _config;

        private Directory(Configuration cfg)
        {
            _config = cfg;
            // Every item is indexed before the constructor returns, so no query sees a partly
            // loaded directory.
            LdifParser parser = new LdifParser(cfg);
            foreach(LdifItem i in parser.Items) {
                // The checks run in this order, so an item flagged as both group and contact is
                // stored as a group. Anything that is not a group, contact or computer is taken as
                // a user.
                if (i.IsGroup) {
                    Add(new Group(i, cfg.AlternativeIdentifierField));
                } else if (i.IsContact) {
                    AddContact(new User(i, cfg.AlternativeIdentifierField));
                } else if (i.IsComputer) {
                    // Computers are logged and dropped, so no lookup or search ever finds them.
                    Logging.Debug(StatusDomain, $"Ignoring computer {i.Name ?? i.DN}");
                } else {
                    Add(new User(i, cfg.AlternativeIdentifierField));
                }
            }
        }

        #region IAccessDirectory
        /// <summary>
        /// The extra parameters are ignored; lookup is by identifier alone.
        /// </summary>
        public MelvoRa.Msx.Directory.User GetInternalUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            return GetInternalUserByIdentifier(identifier);
        }
        #endregion

        private const string StatusDomain = "LDIF Directory";

        /// <summary>
        /// These lists keep every added entry in load order, even when a later entry with the same
        /// key replaces an earlier one in a keyed table. The prefix searches scan these lists, not
        /// the tables.
        /// </summary>
        private readonly List<Group> _allGroups = new List<Group>();
        private readonly List<User> _allUsers = new List<User>();
        private readonly List<User> _allContacts = new List<User>();

        // Maps a DN to a list of groups (dn)
        private readonly Dictionary<string, List<string>> _member2Group = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a group DN to member DNs, filled from each entry's MemberOf. Both membership maps
        /// use the default case-sensitive comparer, unlike the tables below.
        /// </summary>
        private readonly Dictionary<string, List<string>> _group2Member = new Dictionary<string, List<string>>();

        // All users, contacts and groups, mapped to their identifier
        private readonly Dictionary<string, User> _identifier2User = new Dictionary<string, User>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, User> _identifier2Contact = new Dictionary<string, User>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, Group> _identifier2Group = new Dictionary<string, Group>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Filled by Add(Group) under three keys per group (DN, UniqueId and Name when present), so
        /// GetGroupByName accepts any of them.
        /// </summary>
        private readonly Dictionary<string, Group> _name2Group = new Dictionary<string, Group>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, User> _dn2Contact = new Dictionary<string, User>(StringComparer.InvariantCultureIgnoreCase);
        private readonly Dictionary<string, Group> _dn2Group = new Dictionary<string, Group>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// The DN tables resolve the member and group DNs stored in the membership maps back to
        /// entries during the group walks.
        /// </summary>
        private readonly Dictionary<string, User> _dn2User = new Dictionary<string, User>(StringComparer.InvariantCultureIgnoreCase);

        #region Main reading methods
        /// <summary>
        /// Returns null instead of throwing when the identifier is unknown. A null identifier makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        internal User GetInternalUserByIdentifier(string identifier)
        {
            if (_identifier2User.TryGetValue(identifier, out User u)) {
                return u;
            }
            return null;
        }

        /// <summary>
        /// Scans every user entry and keeps those whose key appears in identifiers, compared
        /// without case. A user is yielded at most once however often its identifier repeats. The
        /// result is lazy, so the scan reruns each time it is enumerated.
        /// </summary>
        internal IEnumerable<User> GetInternalUsersByIdentifiers(IEnumerable<string> identifiers) => _identifier2User.Where(e => identifiers.Contains(e.Key, StringComparer.InvariantCultureIgnoreCase)).Select(e => e.Value);
        #endregion

        /// <summary>
        /// Same lookup as for users, but against the contact table only.
        /// </summary>
        internal User GetInternalContactByIdentifier(string identifier)
        {
            if (_identifier2Contact.TryGetValue(identifier, out User u)) {
                return u;
            }
            return null;
        }

        public List<DirectoryUser> GetContacts(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            // This timestamp and the finally block time the whole search, including runs that end
            // in an exception. The other timed methods use the same pattern.
            long stopwatchStartTimestamp = Stopwatch.GetTimestamp();
            try {
                // The pattern has no start anchor, so IsMatch finds the escaped text anywhere in
                // the value. For example, "an" matches both "Anna" and "Joan". A null prefix makes
                // Regex.Escape throw.
                Regex r = new Regex(Regex.Escape(prefix) + ".*", RegexOptions.IgnoreCase);
                List<DirectoryUser> users = new List<DirectoryUser>();
                // One context serves every entity created in this call.
                SellenorDBContext ctx = NewContext;
                foreach(User u in _allContacts) {
                    // A contact qualifies when its DisplayName matches or when it has a non-empty
                    // Email that matches. Contacts without a DisplayName are skipped even if their
                    // Email matches.
                    if (u.DisplayName != null && (r.IsMatch(u.DisplayName) || (!string.IsNullOrEmpty(u.Email) && r.IsMatch(u.Email)))) {
                        // With mailEnabledOnly set, a contact must have a non-empty Email.
                        if (!mailEnabledOnly || !string.IsNullOrEmpty(u.Email)) {
                            DirectoryUser du = Create(ctx, u);
                            // Flagged so callers can tell contacts from users in the result.
                            du.IsContact = true;
                            users.Add(du);
                        }
                    }
                }
                // Sorted by display name, ignoring case.
                users.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, true));
                return users;
            }
            finally {
                long stopwatchEndTimestamp = Stopwatch.GetTimestamp();
                long stopwatchDiffTimestamp = stopwatchEndTimestamp - stopwatchStartTimestamp;
                // The Stopwatch difference is scaled by TimestampToTicks to get TimeSpan ticks,
                // and the result is logged in whole milliseconds.
                TimeSpan methodTimerDuration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDiffTimestamp));
                // GetMethod picks this overload by name and parameter types. If the signature
                // changes, this type array must change with it, or GetMethod returns null.
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetContacts), new[] { typeof(string), typeof(bool), typeof(IAdditionalParameters) }), (long)methodTimerDuration.TotalMilliseconds);
                    
            }
        } 

        public List<string> GetEmailAddressesByUserIdentifier(string identifier, IAdditionalParameters p)
        {
            // An unknown identifier is logged as an error and yields an empty list rather than
            // null.
            User user = GetInternalUserByIdentifier(identifier);
            if (user == null) {
                Logging.Error(StatusDomain, $"User for ID {identifier} was not found.");
                return new List<string>();
            }

            // The set ignores case, so a main address and an alternative that differ only in case
            // count once; for example, "a@x" and "A@x" give one entry.
            HashSet<string> emails = NewHashSet;
            emails.Add(user.Email);
            emails.UnionWith(user.AltEmail);
            List<string> sorted = new List<string>(emails);
            // Sorted without case so the order is stable for callers.
            sorted.Sort(StringComparer.InvariantCultureIgnoreCase);
            return sorted;
        }

        public DirectoryGroup GetGroupByName(string groupName, IAdditionalParameters p)
        {
            // Matches a group's DN, UniqueId or Name, ignoring case, because Add(Group) stores all
            // three keys.
            if (_name2Group.TryGetValue(groupName, out Group g)) {
                return Create(NewContext, g);
            }

            return null;
        }

        public List<DirectoryGroup> GetGroups(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            long stopwatchStartTimestamp = Stopwatch.GetTimestamp();
            try {
                // Matched against the group Name only, with the same unanchored pattern as
                // GetContacts. Groups without a Name are skipped.
                Regex r = new Regex(Regex.Escape(prefix) + ".*", RegexOptions.IgnoreCase);
                List<DirectoryGroup> groups = new List<DirectoryGroup>();
                SellenorDBContext ctx = NewContext;
                foreach(Group g in _allGroups) {
                    if (g.Name != null && r.IsMatch(g.Name)) {
                        // Mail-enabled here means the group has a non-empty Mail.
                        if (!mailEnabledOnly || !string.IsNullOrEmpty(g.Mail)) {
                            groups.Add(Create(ctx, g));
                        }
                    }
                }
                // Sorting uses DisplayName, which Create sets to the group Name or, failing that,
                // its DN.
                groups.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, true));
                return groups;
            }
            finally {
                long stopwatchEndTimestamp = Stopwatch.GetTimestamp();
                long stopwatchDiffTimestamp = stopwatchEndTimestamp - stopwatchStartTimestamp;
                TimeSpan methodTimerDuration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDiffTimestamp));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroups), new[] { typeof(string), typeof(bool), typeof(IAdditionalParameters) }), (long)methodTimerDuration.TotalMilliseconds);
                    
            }
        }

        public List<DirectoryGroup> GetGroupsByUserIdentifier(string identifier, IAdditionalParameters p)
        {
            long stopwatchStartTimestamp = Stopwatch.GetTimestamp();
            try {
                // Unlike GetEmailAddressesByUserIdentifier, an unknown user is not logged here.
                User u = GetInternalUserByIdentifier(identifier);
                if (u == null) {
                    // Not found
                    return new List<DirectoryGroup>();
                }

                HashSet<string> seenGroups = NewHashSet;
                // GetMembershipsFor gives the user's direct groups, and GetGroupsByDn climbs
                // through the groups those belong to. seenGroups collects every DN visited,
                // including DNs with no matching group, so the seen count in the log can exceed
                // the number of groups returned.
                List<DirectoryGroup> groups = GetGroupsByDn(NewContext, GetMembershipsFor(u), seenGroups);
                Logging.Info(StatusDomain, $"Found {groups.Count} group(s) for user {u.DisplayName}; {seenGroups.Count} seen.");
                groups.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, true));
                return groups;
            }
            finally {
                long stopwatchEndTimestamp = Stopwatch.GetTimestamp();
                long stopwatchDiffTimestamp = stopwatchEndTimestamp - stopwatchStartTimestamp;
                TimeSpan methodTimerDuration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDiffTimestamp));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetGroupsByUserIdentifier), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)methodTimerDuration.TotalMilliseconds);
                    
            }
        }

        public DirectoryUser GetUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            // Null for an unknown identifier, so no entity is created for it.
            var directoryUser = GetInternalUserByIdentifier(identifier);
            if (directoryUser == null) {
                return null;
            }
            return Create(NewContext, directoryUser);
        }

        public MelvoRa.Msx.Directory.User GetDirectoryUserByIdentifier(string identifier, IAdditionalParameters p)
        {
            // Returns the stored entry itself, not a new entity.
            return GetInternalUserByIdentifier(identifier);
        }

        public DirectoryUser GetContactByIdentifier(string identifier, IAdditionalParameters p)
        {
            // Searches the contact table only; a user identifier returns null.
            if (_identifier2Contact.TryGetValue(identifier, out User c)) {
                return Create(NewContext, c);
            }
            return null;
        }

        public MelvoRa.Msx.Directory.User GetDirectoryContactByIdentifier(string identifier, IAdditionalParameters p)
        {
            return GetInternalContactByIdentifier(identifier);
        }

        public DirectoryGroup GetGroupByIdentifier(string identifier, IAdditionalParameters p)
        {
            if (_identifier2Group.TryGetValue(identifier, out Group g)) {
                return Create(NewContext, g);
            }

            return null;
        }

        public MelvoRa.Msx.Directory.Group GetDirectoryGroupByIdentifier(string identifier, IAdditionalParameters p)
        {
            // Goes through the entity form and wraps the result, so it gets the same DisplayName
            // fallback to the DN as other group results.
            DirectoryGroup g = GetGroupByIdentifier(identifier, p);
            if (g == null) return null;
            return new MelvoRa.Msx.Directory.Group(g);
        }

        public Task<List<DirectoryUser>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
        {
            long stopwatchStartTimestamp = Stopwatch.GetTimestamp();
            try {
                // GetUsersInGroupsByIdentifier maps the identifier to its group's DN. The work
                // finishes synchronously, so the timing covers the whole query.
                return GetUsersInGroupsByIdentifier(new[] { identifier }, mailEnabledOnly, includeContacts, p);
            }
            finally {
                long stopwatchEndTimestamp = Stopwatch.GetTimestamp();
                long stopwatchDiffTimestamp = stopwatchEndTimestamp - stopwatchStartTimestamp;
                TimeSpan methodTimerDuration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDiffTimestamp));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUsersInGroupByIdentifier), new[] { typeof(string), typeof(bool), typeof(bool), typeof(IAdditionalParameters) }), (long)methodTimerDuration.TotalMilliseconds);
            }
        }

        public Task<List<DirectoryUser>> GetUsersInGroupsByIdentifier(IEnumerable<string> identifiers, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
        {
            SellenorDBContext ctx = NewContext;
            HashSet<string> seenGroups = NewHashSet;
            // Identifiers are mapped to their groups' DNs when known, because the walk resolves
            // DNs through _dn2Group.
            List<string> groupDns = identifiers.Select(id => _identifier2Group.TryGetValue(id, out Group g) ? g.DN : id).ToList();
            // An id that is not a known group identifier is passed on unchanged, so a group DN
            // also works. Ids that match neither are skipped by the walk.
            List<DirectoryUser> users = GetUsersByGroupDns(ctx, groupDns, includeContacts, seenGroups);
            List<DirectoryUser> filtered = new List<DirectoryUser>();
            foreach(DirectoryUser u in users) {
                // Filtering runs after the walk. The mail check reads MainEmailAddress, which
                // Create copies from the entry's Email.
                if (u.DisplayName != null) {
                    if (!mailEnabledOnly || !string.IsNullOrEmpty(u.MainEmailAddress)) {
                        filtered.Add(u);
                    }
                }
            }
            filtered.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, true));

            // All work is done synchronously; the task is already complete when returned.
            return Task.FromResult(filtered);
        }

        public Task<List<DirectoryUser>> GetUsersByIdentifiers(IEnumerable<string> identifiers, IAdditionalParameters p)
        {
            IEnumerable<User> users = GetInternalUsersByIdentifiers(identifiers);
            // Each stored user appears at most once, so repeated identifiers fail this check. For
            // example, ["a", "a"] finds 1 user against a count of 2, and the method throws.
            if (users.Count() != identifiers.Count()) { throw new ExceptionNotFound("MelvoRa.Msx.Directory.LDIF", "At least one user in identifiers list was not found"); }

            SellenorDBContext ctx = NewContext;
            // The list follows the table's own order, not the order of identifiers.
            return Task.FromResult(users.Select(u => Create(ctx, u)).ToList());
        }

        public DirectoryUser GetUserByLogin(string login, IAdditionalParameters p)
        {
            long stopwatchStartTimestamp = Stopwatch.GetTimestamp();
            try {
                return null;
            }
            finally {
                long stopwatchEndTimestamp = Stopwatch.GetTimestamp();
                long stopwatchDiffTimestamp = stopwatchEndTimestamp - stopwatchStartTimestamp;
                TimeSpan methodTimerDuration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDiffTimestamp));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUserByLogin), new[] { typeof(string), typeof(IAdditionalParameters) }), (long)methodTimerDuration.TotalMilliseconds);
                    
            }
        }

        public List<DirectoryUser> GetUsers(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
        {
            long stopwatchStartTimestamp = Stopwatch.GetTimestamp();
            try {
                Regex r = new Regex(Regex.Escape(prefix) + ".*", RegexOptions.IgnoreCase);
                List<DirectoryUser> users = new List<DirectoryUser>();
                SellenorDBContext ctx = NewContext;
                // Same matching rules as GetContacts, over the user list. Users are not flagged as
                // contacts.
                foreach(User u in _allUsers) {
                    if (u.DisplayName != null && (r.IsMatch(u.DisplayName) || (!string.IsNullOrEmpty(u.Email) && r.IsMatch(u.Email)))) {
                        if (!mailEnabledOnly || !string.IsNullOrEmpty(u.Email)) {
                            users.Add(Create(ctx, u));
                        }
                    }
                }
                users.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, true));
                return users;
            }
            finally {
                long stopwatchEndTimestamp = Stopwatch.GetTimestamp();
                long stopwatchDiffTimestamp = stopwatchEndTimestamp - stopwatchStartTimestamp;
                TimeSpan methodTimerDuration = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * stopwatchDiffTimestamp));
                MethodTimeLogger.Log(typeof(Directory).GetMethod(nameof(GetUsers), new[] { typeof(string), typeof(bool), typeof(IAdditionalParameters) }), (long)methodTimerDuration.TotalMilliseconds);
                    
            }
        }

        public List<MelvoRa.Msx.Directory.User> GetUsersForCache(IAdditionalParameters p, bool useUpnAsUsername)
        {
            return new List<MelvoRa.Msx.Directory.User>();
        }

        public IAdditionalParameters GetAdditionalParameters(MelvoRa.Msx.Directory.User u)
        {
            return null;
        }

        #region Text resolution
        public ITextResolver GetTextResolverForUser(MelvoRa.Msx.Directory.User u, ITextResolver parent = null)
        {
            // Each call builds a new resolver from the stored configuration and the given user,
            // chained to parent when one is passed.
            return new TextResolver(_config, u, parent);
        }

        public ITextResolver GetTextResolverForContact(MelvoRa.Msx.Directory.User u, ITextResolver parent = null)
        {
            throw new ExceptionNotImplemented("MelvoRa.Msx.Directory.LDIF", "TODO: Implement Me!");
        }

        public ITextResolver GetTextResolverForGroup(MelvoRa.Msx.Directory.Group g, ITextResolver parent = null)
        {
            throw new ExceptionNotImplemented("MelvoRa.Msx.Directory.LDIF", "TODO: Implement Me!");
        }
        #endregion

        #region "Helper Methods"
        /// <summary>
        /// Climbs group nesting one level per call. It expands the given DNs, then recurses on the
        /// groups they belong to. The shared seenGroups stops cycles: if A is in B and B is in A,
        /// starting from A visits A, then B, then finds only A left, which is removed, and stops.
        /// </summary>
        private List<DirectoryGroup> GetGroupsByDn(SellenorDBContext ctx, IEnumerable<string> groupDns, HashSet<string> seenGroups)
        {
            // Empty input ends the recursion.
            if (!groupDns.Any()) { return new List<DirectoryGroup>(); }

            HashSet<string> newUsers = NewHashSet;
            List<DirectoryGroup> results = new List<DirectoryGroup>();
            foreach(string dn in groupDns) {
                // A DN is marked seen before lookup, so a DN with no group is not retried on later
                // levels.
                if (!seenGroups.Contains(dn)) {
                    seenGroups.Add(dn);
                    if (_dn2Group.TryGetValue(dn, out Group g)) {
                        // Despite its name, newUsers gathers the DNs of the groups this group
                        // belongs to, which form the next level of the walk.
                        newUsers.UnionWith(GetMembershipsFor(g));
                        results.Add(Create(ctx, g));
                    }
                }
            }

            // Except drops DNs already walked and yields each remaining DN once.
            IEnumerable<string> recurse = newUsers.Except(seenGroups);
            results.AddRange(GetGroupsByDn(ctx, recurse, seenGroups));
            return results;
        }

        /// <summary>
        /// Walks down from the given groups and collects their members level by level. Nested
        /// groups are expanded on the next recursion level, and the shared seenGroups keeps any
        /// group from being expanded twice.
        /// </summary>
        private List<DirectoryUser> GetUsersByGroupDns(SellenorDBContext ctx, IEnumerable<string> groupDns, bool includeContacts, HashSet<string> seenGroups)
        {
            if (!groupDns.Any()) { return new List<DirectoryUser>(); }

            HashSet<string> groups = NewHashSet;
            List<DirectoryUser> results = new List<DirectoryUser>();
            foreach(string dn in groupDns) {
                if (!seenGroups.Contains(dn)) {
                    seenGroups.Add(dn);
                    if (_dn2Group.TryGetValue(dn, out Group g)) {
                        // Each member DN is tried as a user first, then a group, then a contact. A
                        // DN present in more than one table is therefore taken as the first match.
                        foreach(string uid in GetMembersOf(g)) {
                            if (_dn2User.TryGetValue(uid, out User u)) {
                                results.Add(Create(ctx, u));
                            } else if (_dn2Group.ContainsKey(uid)) {
                                // Nested groups are deferred to the next level instead of being
                                // expanded at once.
                                groups.Add(uid);
                            } else if (includeContacts && _dn2Contact.TryGetValue(uid, out User c)) {
                                // Contacts are added only when includeContacts is set, and are
                                // flagged as contacts.
                                DirectoryUser du = Create(ctx, c);
                                du.IsContact = true;
                                results.Add(du);
                            }
                        }
                    }
                }
            }

            // Only groups not yet walked go to the next level; an empty set ends the recursion.
            IEnumerable<string> recurse = groups.Except(seenGroups);
            results.AddRange(GetUsersByGroupDns(ctx, recurse, includeContacts, seenGroups));

            return results;
        }

        /// <summary>
        /// Combines the group's own member list with the entries that name this group in their
        /// MemberOf, merging duplicates without case.
        /// </summary>
        private List<string> GetMembersOf(Group g)
        {
            var members = NewHashSet;
            members.UnionWith(g.Members);
            if (_group2Member.TryGetValue(g.DN, out List<string> l)) {
                members.UnionWith(l);
            }
            return new List<string>(members);
        }

        /// <summary>
        /// Combines the user's MemberOf with the groups that list the user as a member.
        /// </summary>
        private List<string> GetMembershipsFor(User u)
        {
            HashSet<string> stringSet = NewHashSet;
            stringSet.UnionWith(u.MemberOf);
            if (_member2Group.TryGetValue(u.DistinguishedName, out List<string> l)) {
                stringSet.UnionWith(l);
            }
            return new List<string>(stringSet);
        }

        /// <summary>
        /// Same merge as for users, keyed by the group DN, and used to climb to parent groups.
        /// </summary>
        private List<string> GetMembershipsFor(Group g)
        {
            HashSet<string> stringSet = NewHashSet;
            stringSet.UnionWith(g.MemberOf);
            if (_member2Group.TryGetValue(g.DN, out List<string> l)) {
                stringSet.UnionWith(l);
            }
            return new List<string>(stringSet);
        }

        /// <summary>
        /// A group without a Name is shown by its DN.
        /// </summary>
        private static DirectoryGroup Create(SellenorDBContext ctx, Group g)
        {
            DirectoryGroup dg = Services.CreateEntity<DirectoryGroup>(ctx);
            dg.DisplayName = g.Name ?? g.DN;
            dg.DirectoryIdentifier = g.UniqueId;
            // When Mail is null, MainEmailAddress keeps whatever value CreateEntity gave it.
            if (g.Mail != null) { dg.MainEmailAddress = g.Mail; }
            return dg;
        }

        /// <summary>
        /// DisplayName is copied as is and may be null. GetUsersInGroupsByIdentifier drops such
        /// users.
        /// </summary>
        private static DirectoryUser Create(SellenorDBContext ctx, User u)
        {
            DirectoryUser du = Services.CreateEntity<DirectoryUser>(ctx);
            du.DisplayName = u.DisplayName;
            du.DirectoryIdentifier = u.UniqueId;
            if (u.Email != null) { du.MainEmailAddress = u.Email; }
            return du;
        }

        /// <summary>
        /// A later group with the same UniqueId, DN or Name replaces the earlier one in the keyed
        /// tables, while both stay in _allGroups.
        /// </summary>
        private void Add(Group g)
        {
            _allGroups.Add(g);
            _identifier2Group[g.UniqueId] = g;
            _name2Group[g.DN] = g;
            _name2Group[g.UniqueId] = g;
            _dn2Group[g.DN] = g;
            string name = g.Name;
            if (name != null) { _name2Group[name] = g; }
            // Records each listed member as belonging to this group, under the member's DN.
            foreach(string m in g.Members) {
                if (!_member2Group.ContainsKey(m)) { _member2Group[m] = new List<string>(); }
                _member2Group[m].Add(g.DN);
            }
            // Records this group as a member of each group it names in MemberOf.
            foreach(string mo in g.MemberOf) {
                if (!_group2Member.ContainsKey(mo)) { _group2Member[mo] = new List<string>(); }
                _group2Member[mo].Add(g.DN);
            }
        }

        private void Add(User u)
        {
            // Users are not keyed by name. Only their MemberOf side is recorded, since a user has
            // no member list.
            _allUsers.Add(u);

            _identifier2User[u.UniqueId] = u;
            _dn2User[u.DistinguishedName] = u;
            foreach(string mo in u.MemberOf) {
                if (!_group2Member.ContainsKey(mo)) { _group2Member[mo] = new List<string>(); }
                _group2Member[mo].Add(u.DistinguishedName);
            }
        }

        private void AddContact(User u)
        {
            // Contacts are indexed like users but in separate tables, so user lookups never return
            // them.
            _allContacts.Add(u);

            _identifier2Contact[u.UniqueId] = u;
            _dn2Contact[u.DistinguishedName] = u;
            foreach(string mo in u.MemberOf) {
                if (!_group2Member.ContainsKey(mo)) { _group2Member[mo] = new List<string>(); }
                _group2Member[mo].Add(u.DistinguishedName);
            }
        }

        /// <summary>
        /// Each access creates a new memory context, so methods read it once and reuse it for every
        /// entity they create in a call.
        /// </summary>
        private SellenorDBContext NewContext => Services.CreateMemoryContext();

        /// <summary>
        /// Sets ignore case, so DNs and addresses that differ only in case are merged.
        /// </summary>
        private HashSet<string> NewHashSet => new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        #endregion

        /// <summary>
        /// Hidden from the debugger's member view. It feeds the DebuggerDisplay text with group,
        /// user and contact counts.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string DebuggerDisplayString => $"LDIF: {_allGroups.Count} group(s), {_allUsers.Count} user(s), {_allContacts.Count} contact(s)";
    }
}
