/*
 * Answers directory queries, logins and Exchange identity-token checks against Active Directory.
 * It builds LDAP filter strings and hands them to collector classes, which run the search and turn
 * the results into users, contacts and groups. Each timed public lookup has the same shape: escape
 * the input, build a filter, run one collector, read its result, and log the elapsed time from a
 * finally block. Group expansion in both directions works in rounds: each round queries a batch of
 * distinguished names, records them in a seen set, and feeds the newly found names into the next
 * round until none remain or the configured depth is passed. Logins open a PrincipalContext per
 * configured AD server and move to the next server when a DomainContextException is raised. When a
 * separate account forest is configured, the authenticated account is mapped to its
 * resource-forest user by SID.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Extensions.Directory;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using Services = MelvoRa.Gemini.ObjectAccess.Services;
using ObjAccess;
using MelvoRa.Msx.Directory.AD.Collectors;
using MelvoRa.Msx.Directory.AD.Extensions;
using MelvoRa.Msx.Directory.AD.Extractors;
using MelvoRa.Msx.Directory.TokenValidation;
using MethodTimer;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;

namespace MelvoRa.Msx.Directory.AD
{
  /// <summary>
  /// Implements the directory, login, text-resolver and token interfaces over one or two forest
  /// configurations. The public lookup methods are independent apart from the login paths, which
  /// call GetUserForLogin and GetDirectoryUserByIdentifier.
  /// </summary>
  internal class ActiveDirectory : IAccessDirectory, ILoginDirectory, ITextResolverProvider, IIdentityValidator, ITokenValidator
  {
    /// <summary>
    /// Resource-side configuration. Every directory search, the group depth limit, the
    /// LDAP-over-SSL choice and the token host check read from it.
    /// </summary>
    private readonly Configuration _configuration;
    /// <summary>
    /// Null unless the two-forest constructor was used. Its presence switches the domain contexts,
    /// GetUserByLogin and GetUsersForCache to the account forest.
    /// </summary>
    private readonly Configuration _accountForest;

    public ActiveDirectory(Configuration configuration)
    {
      _configuration = configuration;
    }

    /// <summary>
    /// The resource forest becomes _configuration and serves all searches. The account forest is
    /// consulted only for logins, for mapping a login to the resource forest, and for the cache
    /// listing.
    /// </summary>
    public ActiveDirectory(Configuration resourceForest, Configuration accountForest) : this(resourceForest)
    {
      _accountForest = accountForest;
    }

    /// <summary>
    /// Indicates if a configuration for the account forest in a separated forest configuration exists.
    /// </summary>
    public bool IsAccountForestConfigured => _accountForest != null;

    #region Implement Interface IAccessDirectory

    /// <summary>
    /// Lists contacts whose default search properties start with the prefix, optionally only
    /// mail-enabled ones.
    /// </summary>
    public List<DirectoryUser> GetContacts(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
    {
      List<DirectoryUser> contacts;
      
      // Raw Stopwatch timestamps are taken so the finally block can compute the duration even when
      // the search throws.
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var collector = new ContactsCollector(_configuration, mailEnabledOnly);
        var filter = CreatePrefixFilter(prefix);
        // The `as` cast hands the collector null when p is null or is another
        // IAdditionalParameters implementation, so only the concrete AdditionalParameters type
        // ever reaches the search.
        collector.CollectEntriesBySearchString(filter, p as AdditionalParameters);
        contacts = collector.Contacts;
        Logging.Debug("ADACC", $"{contacts.Count} contact(s) found.");
      }
      finally
      {
        // Runs in finally, so the duration is logged whether the search returns normally or
        // throws.
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        // Stopwatch timestamps count at Stopwatch.Frequency, not in TimeSpan ticks. Multiplying
        // the difference by MethodTimerHelper.TimestampToTicks converts it first, and only whole
        // milliseconds are logged.
        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        // GetMethod gets the exact parameter types because a name-only lookup throws
        // AmbiguousMatchException once a name is overloaded. Renaming this method or changing its
        // parameters without updating the array makes GetMethod return null.
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetContacts", new []{typeof(string),typeof(bool),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return contacts;
    }

    /// <summary>
    /// Same prefix search as GetContacts, collecting groups instead.
    /// </summary>
    public List<DirectoryGroup> GetGroups(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
    {
      List<DirectoryGroup> groups;
      
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var collector = new GroupsCollector(_configuration, mailEnabledOnly);
        var filter = CreatePrefixFilter(prefix);
        collector.CollectEntriesBySearchString(filter, p as AdditionalParameters);
        groups = collector.Groups;
        Logging.Debug("ADACC", $"{groups.Count} groups(s) found.");
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetGroups", new[]{typeof(string),typeof(bool),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }
      return groups;
    }

    /// <summary>
    /// Same prefix search as GetContacts, collecting user accounts.
    /// </summary>
    public List<DirectoryUser> GetUsers(string prefix, bool mailEnabledOnly, IAdditionalParameters p)
    {
      List<DirectoryUser> users;
      
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var collector = new UsersCollector(_configuration, mailEnabledOnly);
        var filter = CreatePrefixFilter(prefix);
        collector.CollectEntriesBySearchString(filter, p as AdditionalParameters);
        users = collector.Users;
        Logging.Debug("ADACC", $"{users.Count} user(s) found.");
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetUsers", new[]{typeof(string),typeof(bool),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return users;
    }

    /// <summary>
    /// Lists every user for a cache by searching with an empty prefix.
    /// </summary>
    public List<User> GetUsersForCache(IAdditionalParameters p, bool useUpnAsUsername)
    {
      List<User> users;
      
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        // Cached users come from the account forest when one is configured, otherwise from the
        // main configuration. The collector also receives this instance and the flag choosing the
        // UPN as username.
        var collector = new UsersCollectorForCache(_accountForest ?? _configuration, this, useUpnAsUsername);
        // An empty prefix escapes to nothing and gains only the trailing '*', so each default
        // property becomes a presence test and the whole search root is listed.
        var filter = CreatePrefixFilter(string.Empty);
        collector.CollectEntriesBySearchString(filter, p as AdditionalParameters);
        Logging.Debug("ADACC", $"{collector.Users.Count} user(s) found.");
        users = collector.Users;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetUsersForCache", new[]{typeof(IAdditionalParameters),typeof(bool)}), (long)dur.TotalMilliseconds);
      }

      return users;
    }

    /// <summary>
    /// Wraps the single identifier in an array so both overloads share one expansion path.
    /// </summary>
    public Task<List<DirectoryUser>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
    {
      return GetUsersInGroupsByIdentifier(new[] { identifier }, mailEnabledOnly, includeContacts, p);
    }

    /// <summary>
    /// Expands the members of one or more groups, including nested groups, primary-group members
    /// and dynamic distribution lists, into a flat, deduplicated user list.
    /// </summary>
    public Task<List<DirectoryUser>> GetUsersInGroupsByIdentifier(IEnumerable<string> identifiers, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p)
    {
      Task<List<DirectoryUser>> task;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var identifiersArray = identifiers.ToArray();
        // A configured depth of 0 disables member expansion: no search runs and an already
        // completed task with an empty list is returned.
        if (_configuration.ADGroupSearchDepth == 0)
        {
          Logging.Debug("ADACC", $"No users found for group(s) with identifiers '{string.Join(", ", identifiersArray)}' (search depth = 0).");
          task = Task.FromResult(new List<DirectoryUser>());
        }
        else if (!identifiersArray.Any())
        {
          // An empty identifier list would build an OR with no clauses, so it is answered with an
          // empty list before any search.
          task = Task.FromResult(new List<DirectoryUser>());
        }
        else
        {
          // One clause per identifier, so all starting groups are read in one search. Example: a
          // SID string S and a GUID give (|(objectSid=S)(objectGuid=\..\..)).
          var filterString = "(|" + string.Join(string.Empty, identifiersArray.Select(s => CreateIdentifierSearchString(s))) + ")";

          // The same MemberExtractor is reused in every later round.
          var extractor = new MemberExtractor();
          var collectorContainedNames = new ContainedNamesCollector(_configuration, extractor);
          // Reads the starting groups themselves, yielding their member DNs, the ids used below as
          // primaryGroupId values, and the filters of dynamic lists among them.
          collectorContainedNames.CollectEntriesBySearchString(filterString, p as AdditionalParameters);

          List<DirectoryUser> foundUsers = new List<DirectoryUser>();
          HashSet<string> seenItems = new HashSet<string>();
          // foundUsers gathers results from all rounds, and seenItems holds every DN already
          // queried so membership cycles end. nextItems is the next batch, seeded with the
          // starting groups' member DNs.
          HashSet<string> nextItems = new HashSet<string>(collectorContainedNames.ContainedNames);

          // Find out "primary member" groups for e.g. exchange
          FillEntriesByPrimaryGroups(collectorContainedNames.ContainedGroupIds, mailEnabledOnly, foundUsers, seenItems, nextItems, 1, p as AdditionalParameters);

          // Find out dynamic memberships for e.g. exchange (subtree search)
          FillEntriesByDynamicFilter(collectorContainedNames.ContainedSearchStrings, foundUsers, seenItems, nextItems, 1);

          // Before the loop starts, the dynamic-list step may already have added member DNs of
          // groups hit by DDL filters to nextItems, so those are expanded in the rounds below.
          var recursionCount = 0;
          while (nextItems.Count != 0)
          {
            recursionCount++;
            // Depth counts rounds. With ADGroupSearchDepth 2, rounds 1 and 2 resolve the members
            // and their nested members. On the third pass the remaining DNs are logged and
            // dropped, so the result is partial rather than an error.
            if (recursionCount > _configuration.ADGroupSearchDepth)
            {
              var nextGroupsString = string.Join("; ", nextItems);
              Logging.Debug("ADACC", $"Maximum recursion depth of {_configuration.ADGroupSearchDepth} reached. Ignoring group memberships of '{nextGroupsString}'.");
              break;
            }

            var currentItemss = new List<string>(nextItems);
            // Each round takes a snapshot of the batch. RetrieveUsers returns the next batch
            // through nextItems, already stripped of every DN in seenItems.
            RetrieveUsers(extractor, currentItemss, mailEnabledOnly, includeContacts, seenItems, foundUsers, out nextItems, p as AdditionalParameters, recursionCount);
          }

          // A user reached through several groups or paths is added once per path, so duplicates
          // are removed by directory identifier and the list is sorted by display name.
          foundUsers = foundUsers.DistinctByDirectoryIdentifier().ToList().SortByDisplayName();

          Logging.Debug("ADACC", $"{foundUsers.Count} user(s) found for group(s) '{string.Join(", ", identifiersArray)}'.");
          // All work is done synchronously, and the returned task is already complete.
          task = Task.FromResult(foundUsers);
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetUsersInGroupsByIdentifier", new[]{typeof(IEnumerable<string>),typeof(bool),typeof(bool),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return task;
    }

    /// <summary>
    /// Finds one user by login name, in the main forest or, for split forests, via the account
    /// forest.
    /// </summary>
    public DirectoryUser GetUserByLogin(string login, IAdditionalParameters p)
    {
      DirectoryUser user;
      
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        // A null login becomes empty rather than throwing. The escaped value is matched against
        // both UPN and sAMAccountName, so either the UPN form or the short logon name finds the
        // account.
        var escapedLogin = EscapeSpecialCharacters(login ?? string.Empty);
        var searchString =
          "(|(userPrincipalName=" + escapedLogin + ")(sAMAccountName=" + escapedLogin + "))";

        if(_accountForest == null)
        {
          var collector = new SingleUserCollector(_configuration);
          collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
          user = collector.User;
        }
        else
        { 
          // The login is resolved in the account forest first. Its DirectoryIdentifier is then
          // searched in the resource forest by objectSid or msExchMasterAccountSid, and an account
          // without a resource match yields null.
          var collectorAccountForest = new SingleUserCollector(_accountForest);
          collectorAccountForest.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
          if(collectorAccountForest.User != null)
          { 
            // The resource-forest lookup passes null, so p does not reach the second search.
            user = GetUserByIdentifier(collectorAccountForest.User.DirectoryIdentifier, null);
          }
          else
            user = null;
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetUserByLogin", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return user;
    }

    /// <summary>
    /// Finds one user in the main configuration whose objectSid or msExchMasterAccountSid equals
    /// the escaped identifier. Unlike CreateIdentifierSearchString, a GUID-form identifier is not
    /// turned into an objectGuid clause here.
    /// </summary>
    public DirectoryUser GetUserByIdentifier(string identifier, IAdditionalParameters p)
    {
      DirectoryUser user;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        identifier = EscapeSpecialCharacters(identifier);

        var searchString =
          "(|(objectSid=" + identifier + ")(msExchMasterAccountSid=" + identifier + "))";
        var collector = new SingleUserCollector(_configuration);

        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);

        user = collector.User;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetUserByIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return user;
    }

    public Task<List<DirectoryUser>> GetUsersByIdentifiers(IEnumerable<string> identifiers, IAdditionalParameters p)
    {
      Task<List<DirectoryUser>> task;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        List<DirectoryUser> foundUsers;
        // mailEnabledOnly is false, so users are returned whether or not they are mail-enabled.
        var collector = new UsersCollector(_configuration, false);
        // Each identifier becomes one GUID or SID clause. ToList materialises them so the
        // emptiness check and the join do not rerun the projection.
        identifiers = identifiers.Select(CreateIdentifierSearchString).ToList();
        if (!identifiers.Any())
        {
          task = Task.FromResult(new List<DirectoryUser>());
        }
        else
        {
          // Example: two identifiers give (|(objectSid=...)(objectGuid=...)), fetched in a single
          // search.
          var filterString = "(|" + string.Join(string.Empty, identifiers) + ")";

          collector.CollectEntriesBySearchString(filterString, p as AdditionalParameters);

          foundUsers = collector.Users;
          Logging.Debug("ADACC", $"{foundUsers.Count} user(s) found.");
          task = Task.FromResult(foundUsers);
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetUsersByIdentifiers", new[]{typeof(IEnumerable<string>),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return task;
    }

    /// <summary>
    /// Same SID search as GetUserByIdentifier, but it returns the collector's AdActiveDirectoryUser
    /// as a User. The login paths use it for the search-root and resource-forest checks.
    /// </summary>
    public User GetDirectoryUserByIdentifier(string identifier, IAdditionalParameters p)
    {
      User user;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        identifier = EscapeSpecialCharacters(identifier);

        var searchString = $"(|(objectSid={identifier})(msExchMasterAccountSid={identifier}))";
        var collector = new SingleUserCollector(_configuration);
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        user = collector.AdActiveDirectoryUser;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetDirectoryUserByIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return user;
    }

    /// <summary>
    /// Looks up one contact by GUID or SID. The identifier is escaped inside
    /// CreateIdentifierSearchString only when it is not a GUID.
    /// </summary>
    public DirectoryUser GetContactByIdentifier(string identifier, IAdditionalParameters p)
    {
      DirectoryUser contact;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var searchString = CreateIdentifierSearchString(identifier);
        var collector = new SingleContactCollector(_configuration);
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        contact = collector.Contact;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetContactByIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return contact;
    }

    /// <summary>
    /// Same contact search as GetContactByIdentifier, returning the collector's ADContact User
    /// instead of the DirectoryUser view.
    /// </summary>
    public User GetDirectoryContactByIdentifier(string identifier, IAdditionalParameters p)
    {
      User contact;
      
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var searchString = CreateIdentifierSearchString(identifier);
        var collector = new SingleContactCollector(_configuration);
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        contact = collector.ADContact;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetDirectoryContactByIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return contact;
    }

    /// <summary>
    /// Looks up one group by GUID or SID through SingleGroupCollector and returns its
    /// DirectoryGroup view.
    /// </summary>
    public DirectoryGroup GetGroupByIdentifier(string identifier, IAdditionalParameters p)
    {
      DirectoryGroup group;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var searchString = CreateIdentifierSearchString(identifier);
        var collector = new SingleGroupCollector(_configuration);
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        group = collector.Group;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetGroupByIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return group;
    }

    /// <summary>
    /// Same group search as GetGroupByIdentifier, returning the collector's ADGroup object.
    /// </summary>
    public Group GetDirectoryGroupByIdentifier(string identifier, IAdditionalParameters p)
    {
      Group group;
      
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var searchString = CreateIdentifierSearchString(identifier);
        var collector = new SingleGroupCollector(_configuration);
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        group = collector.ADGroup;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetDirectoryGroupByIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return group;
    }
    
    /// <summary>
    /// Expands a user's group memberships transitively. The user's group names seed the first
    /// batch, and each round reads that batch of group DNs, adds them as found groups, and takes
    /// the names the extractor pulls from them as the next batch.
    /// </summary>
    public List<DirectoryGroup> GetGroupsByUserIdentifier(string identifier, IAdditionalParameters p)
    {
      List<DirectoryGroup> foundGroups;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        // Depth 0 disables expansion and returns an empty list without contacting the directory.
        if (_configuration.ADGroupSearchDepth == 0)
        {
          Logging.Debug("ADACC", $"No groups found for user with identifier '{identifier}' (search depth = 0).");
          foundGroups = new List<DirectoryGroup>();
        }
        else
        {
          foundGroups = new List<DirectoryGroup>();
          HashSet<string> seenGroups = new HashSet<string>();

          // One extractor instance is shared by the initial user collector and every
          // RetrieveGroups round.
          var extractor = new GroupNameExtractor(_configuration, p as AdditionalParameters);
          var collector = new GroupNamesForUserCollector(_configuration, extractor);
          
          HashSet<string> nextGroups;
          try
          {
            // Escaping a null identifier throws inside this try, so it ends in the outer catch
            // with an empty list.
            identifier = EscapeSpecialCharacters(identifier);
            var searchString = $"(|(objectSid={identifier})(msExchMasterAccountSid={identifier}))";
            collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
            // GroupNames is read before the null-user check. When no user matched, the loop is
            // skipped and an empty list is returned.
            nextGroups = collector.GroupNames;
    
            if (collector.User == null)
            {
              Logging.Warn("ADACC", $"User with identifier '{identifier}' was not found.");
              foundGroups = new List<DirectoryGroup>();
            }
            else
            {
              try
              {
                // Same round-based depth limit as member expansion: with depth 1, only the user's
                // direct groups are read.
                var recursionCount = 0;
                while (nextGroups.Count != 0)
                {
                  recursionCount++;
                  if (recursionCount > _configuration.ADGroupSearchDepth)
                  {
                    var nextGroupsString = string.Join("; ", nextGroups);
                    Logging.Debug("ADACC", $"Maximum recursion depth of {_configuration.ADGroupSearchDepth} reached. Ignoring group memberships of '{nextGroupsString}'.");
                    break;
                  }

                  var currentGroups = new List<string>(nextGroups);
                  // seenGroups grows with each batch, so a group reachable along several paths or
                  // inside a cycle is searched at most once.
                  RetrieveGroups(extractor, currentGroups, seenGroups, foundGroups, out nextGroups, p as AdditionalParameters);
                }
    
                // Groups reached along several paths are collapsed by directory identifier, then
                // sorted by display name.
                foundGroups = foundGroups.DistinctByDirectoryIdentifier().ToList().SortByDisplayName();
                Logging.Debug("ADACC", $"{foundGroups.Count} group(s) found for user '{collector.User.DisplayName}'.");
              }
              catch (Exception ex)
              {
                // When expansion fails midway, the error is logged and the groups gathered so far
                // are returned as they are.
                Logging.Error("ADACC", $"Could not resolve groups for {collector.User.DisplayName}! Reason: {ex.Message}");
                Logging.Error("ADACC", ex.StackTrace);
              }
            }
          }
          catch (Exception ex)
          {
            Logging.Error("ADACC", $"Could not retrieve directory item for user with identifier {identifier}! Reason: {ex.Message}");
            Logging.Error("ADACC", ex.StackTrace);
            // Failures of the initial user search end here and produce an empty list.
            foundGroups = new List<DirectoryGroup>();
          }
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("GetGroupsByUserIdentifier", new[]{typeof(string),typeof(IAdditionalParameters)}), (long)dur.TotalMilliseconds);
      }

      return foundGroups;
    }

    /// <summary>
    /// Returns the email addresses collected for the user whose objectSid or msExchMasterAccountSid
    /// matches.
    /// </summary>
    public List<string> GetEmailAddressesByUserIdentifier(string identifier, IAdditionalParameters p)
    {
      try
      {
        var collector = new SingleUserWithAddressesCollector(_configuration);
        identifier = EscapeSpecialCharacters(identifier);
        var searchString =
          "(|(objectSid=" + identifier + ")(msExchMasterAccountSid=" + identifier + "))";
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        // Any exception is logged and replaced by the empty list below, so callers get the same
        // result for a failed search and for a user without addresses.
        return collector.EmailAddresses;
      }
      catch (Exception ex)
      {
        Logging.Error("ADACC", "Could not retrieve user for ID " + identifier + "! Reason: " + ex.Message);
        Logging.Error("ADACC", ex.StackTrace);
      }

      return new List<string>();
    }

    public DirectoryGroup GetGroupByName(string groupName, IAdditionalParameters p)
    {
      try
      {
        groupName = EscapeSpecialCharacters(groupName);
        // The escaped name is matched against both name and displayName.
        var searchString =
          "(|(name=" + groupName + ")(displayName=" + groupName + "))";
        var collector = new SingleGroupCollector(_configuration);
        collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
        return collector.Group;
      }
      catch (Exception e)
      {
        Logging.Error("ADACC", $"Could not retrieve AD group item for {groupName}. Reason: {e.Message}");
        // Errors, including a null name failing during escaping, are logged and give null.
        return null;
      }
    }

    #endregion

    /// <summary>
    /// Binds the main configuration to the user in an AdditionalParameters, the concrete type that
    /// the `as` casts elsewhere pass through to collectors.
    /// </summary>
    public IAdditionalParameters GetAdditionalParameters(User u)
    {
      return new AdditionalParameters(_configuration, u);
    }

    #region Implement Interface IIdentityValidator

    /// <summary>
    /// Resolves an already authenticated Windows identity to a directory user, trying the
    /// configured AD servers in order while opening a context fails.
    /// </summary>
    public User ValidateIdentity(WindowsIdentity identity, bool useUpnAsUsername, out string reason)
    {
      // attempt doubles as the ADServers index: 0 picks the first server. An index with no usable
      // entry falls back to the configured domain name in the context factories.
      var attempt = 0;
      reason = null;
      while (true)
      {
        try
        {
          // The context and the principal are disposed on every exit, including the early returns.
          using (var ctx = GetDomainContext(attempt))
          {
            Logging.Debug("ADACC", $"Try to get user principal by identity '{identity.Name}'.");
            using (var userPrincipal = UserPrincipal.FindByIdentity(ctx, identity.Name))
            {
              if (userPrincipal == null)
              {
                reason = $"User '{identity.Name}' was not found in AD.";
                return null;
              }

              // Without the UPN flag the user is built from identity.Name directly, skipping the
              // account-forest mapping and the search-root check below.
              if (!useUpnAsUsername)
              {
                Logging.Debug("ADACC", $"Validated user '{identity.Name}' (UPN: '{userPrincipal.UserPrincipalName}'; DN: '{userPrincipal.DistinguishedName}').");
                return new ActiveDirectoryUser(identity.Name, userPrincipal);
              }

              // With the flag, the UPN becomes the username. In a split-forest setup
              // GetUserForLogin substitutes the resource-forest user and sets reason when none
              // exists.
              var u = GetUserForLogin(userPrincipal.UserPrincipalName, userPrincipal, out reason);
              if (u == null)
              {
                return null;
              }

              // The account forest's UPN and identifier are stored on the resolved user so both
              // sides of the mapping stay available.
              if (IsAccountForestConfigured)
              {
                u.AccountForestUsername = userPrincipal.UserPrincipalName;
                var de = userPrincipal.GetUnderlyingObject() as DirectoryEntry;
                u.AccountForestUniqueId = de.GetIdentifier();
              }

              // The search-root check only logs. A user outside the configured search root is
              // still returned.
              if (_configuration.DirectorySearchRootUserExplicitlySet)
              {
                var adu = GetDirectoryUserByIdentifier(u.UniqueId, GetAdditionalParameters(u));
                if (adu == null)
                    Logging.Warn("ADACC", $"User '{identity.Name}' ('{userPrincipal.UserPrincipalName}') was NOT found in search root.");
                else
                    Logging.Debug("ADACC", $"User '{identity.Name}' ('{userPrincipal.UserPrincipalName}') was found in search root.");
              }
              else
              {
                Logging.Debug("ADACC", "No user search root set. Not checking if user is in it.");
              }

              Logging.Debug("ADACC", $"Validated user '{identity.Name}' (UPN: '{userPrincipal.UserPrincipalName}'; DN: '{userPrincipal.DistinguishedName}').");
              return u;
            }
          }
        }
        catch (DomainContextException dce)
        {
          Logging.Info("ADACC", dce.Message);
          attempt++;
          // Example with two servers: failures at index 0 and 1 raise attempt to 2, which equals
          // the count, so reason is set and null returned. With no servers configured, the first
          // failure already ends the loop.
          if (attempt >= GetDomainContextAdServersCount())
          {
            reason = $"Could not validate AD user principal for {identity}. Reason: {dce.Message}";
            return null;
          }
        }
        catch (Exception e)
        {
          // Any other exception ends validation at once, without trying further servers.
          reason = $"Could not validate AD user principal for {identity}. Reason: {e.Message}";
          Logging.Error("ADACC", reason);

          return null;
        }
      }
    }

    #endregion

    /// <summary>
    /// Checks that both the group and the user search roots can be read with the configured
    /// credentials. Exceptions are not caught, so the caller sees them, while the timing is still
    /// logged.
    /// </summary>
    public void TestConnection()
    {
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        using (var searcher1 = DirectorySearcherFactory.CreateDirectorySearcherWithoutFilter(
        _configuration.ADRootGroup, _configuration.ADUser, _configuration.ADPassword))
        {
          searcher1.FindOne(); // this should throw if we cannot connect
        }

        // The user root is tried only after the group root search succeeded.
        using (var searcher2 = DirectorySearcherFactory.CreateDirectorySearcherWithoutFilter(
          _configuration.ADRootUser, _configuration.ADUser, _configuration.ADPassword))
        {
          searcher2.FindOne(); // this should throw if we cannot connect
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("TestConnection"), (long)dur.TotalMilliseconds);
      }
    }

    private int GetDomainContextAdServersCount()
    {
      // Retry bound for the login loops: the account forest's server count when configured, else
      // the main one. It matches the list that GetDomainContext indexes into.
      return _accountForest?.ADServers.Count ?? _configuration.ADServers.Count;
    }

    /// <summary>
    /// Checks a username and password: the account is found first, the password is validated
    /// against its UPN, and the user is then mapped as in ValidateIdentity.
    /// </summary>
    public User ValidateUser(string username, string password, out string reason)
    {
      User u;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        var attemptedReason = 0;
        reason = null;
        // A do-while runs at least once, so even with no servers configured one attempt is made
        // against the domain name before giving up.
        do
        {
          try
          {
            using (var ctx = GetDomainContext(attemptedReason))
            {
              // find a user and check for password validation failures
              Logging.Info("ADACC", $"Searching for identity '{username}'.");
              // FindByIdentity accepts several name forms, so the username as typed is enough to
              // locate the principal.
              using (var userPrincipal = UserPrincipal.FindByIdentity(ctx, username))
              {
                if (userPrincipal == null)
                {
                  reason = $"User '{username}' was not found.";
                  return null;
                }
                Logging.Debug("ADACC", $"Found user '{userPrincipal.UserPrincipalName}' ({userPrincipal.DistinguishedName}).");

                // Credentials are checked with the UPN the principal reports, not the name as
                // typed, so a sAMAccountName login is validated under its UPN.
                if (!ctx.ValidateCredentials(userPrincipal.UserPrincipalName, password))
                {
                  reason = "Could not validate credentials.";
                  return null;
                }

                // Unlike ValidateIdentity, the name passed on is the username as typed, not the
                // UPN.
                u = GetUserForLogin(username, userPrincipal, out reason);
                if (u == null)
                {
                  return null;
                }

                if (IsAccountForestConfigured)
                {
                  u.AccountForestUsername = userPrincipal.UserPrincipalName;
                  var de = userPrincipal.GetUnderlyingObject() as DirectoryEntry;
                  u.AccountForestUniqueId = de.GetIdentifier();
                }

                if (_configuration.DirectorySearchRootUserExplicitlySet)
                {
                  var adu = GetDirectoryUserByIdentifier(u.UniqueId, GetAdditionalParameters(u));
                  if (adu == null)
                    Logging.Warn("ADACC", $"User '{userPrincipal.UserPrincipalName}' was NOT found in search root.");
                  else
                    Logging.Debug("ADACC", $"User '{userPrincipal.UserPrincipalName}' was found in search root.");
                }
                else
                {
                  Logging.Debug("ADACC", "No user search root set. Not checking if user is in it.");
                }

                Logging.Debug("ADACC", $"Validated user '{userPrincipal.UserPrincipalName}' ({userPrincipal.DistinguishedName}).");
                return u;
              }
            }
          }
          catch (DomainContextException dce)
          {
            // reason is refreshed on every failed server so that, once all servers are exhausted,
            // it carries the last failure's message.
            Logging.Info("ADACC", dce.Message);
            reason = $"Could not validate AD user principal for {username}. Reason: {dce.Message}";
            attemptedReason++;
          }
          catch (Exception e)
          {
            reason = $"Could not validate AD user principal for {username}. Reason: {e.Message}";
            Logging.Error("ADACC", reason);
            return null;
          }
        } while (attemptedReason < GetDomainContextAdServersCount()); // attempt will increase until here
        
        // Reached only after every server index failed to open a context.
        return null;
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("ValidateUser", new[]{typeof(string),typeof(string),typeof(string).MakeByRefType()}), (long)dur.TotalMilliseconds);
      }
    }

    /// <summary>
    /// Builds the login result. In a single forest it wraps the principal. With an account forest
    /// it swaps in the resource-forest user found by the account's SID.
    /// </summary>
    private User GetUserForLogin(string username, UserPrincipal userPrincipal, out string reason)
    {
      reason = null;
      if (_accountForest == null)
      {
        return new ActiveDirectoryUser(username, userPrincipal);
      }
      else
      {
        var de = userPrincipal.GetUnderlyingObject() as DirectoryEntry;
        var id = de.GetIdentifier();
        Logging.Debug("ADACC", $"Get AD Account Forest user '{userPrincipal.UserPrincipalName}' ({userPrincipal.DistinguishedName}) with id '{id}' from AD Resource Forest");
        // Searched without additional parameters, by objectSid or msExchMasterAccountSid. Null
        // means no resource-forest object carries this SID, and the login is refused with reason
        // set.
        var resourceUser = GetDirectoryUserByIdentifier(id, null);
        if (resourceUser == null)
        {
          reason = $"AD Account Forest user '{userPrincipal.UserPrincipalName}' ({userPrincipal.DistinguishedName}) with id '{id}' NOT found in AD Resource Forest.";
          return null;
        }

        return resourceUser;
      }
    }

    #region Implement Interface ITextResolverProvider

    public ITextResolver GetTextResolverForUser(User u, ITextResolver parent = null)
    {
      // Builds a text resolver from the main configuration and the user, linked to the optional
      // parent resolver.
      return TextResolver.CreateTextResolver(_configuration, u, parent);
    }

    public ITextResolver GetTextResolverForContact(User u, ITextResolver parent = null)
    {
      throw new ExceptionNotImplemented("MelvoRa.Msx.Directory.AD", "TODO: Implement Me!");
    }

    public ITextResolver GetTextResolverForGroup(Group g, ITextResolver parent = null)
    {
      throw new ExceptionNotImplemented("MelvoRa.Msx.Directory.AD", "TODO: Implement Me!");
    }

    #endregion

    /// <summary>
    /// Verifies an Exchange identity token and maps it to a directory user. Each failure returns
    /// null with reason set, and the timing is logged in every case.
    /// </summary>
    public Token ValidateToken(string token, out string reason)
    {
      Token result;

      var t1 = Stopwatch.GetTimestamp();
      try
      {
        // The JwtSecurityToken constructor only parses the token. Nothing is verified until
        // jwtHandler.ValidateToken below, so appctx and the x5t header are read from unverified
        // content here.
        var jwt = new JwtSecurityToken(token);
        var appctx = GetAppContext(jwt, out reason);
        if (appctx == null)
        {
          return null;
        }

        // GetSigningKeys yields only certificates whose thumbprint equals the token's x5t header.
        // Lifetime checking rejects expired or not-yet-valid tokens.
        var validationParameters = new TokenValidationParameters
        {
          ValidateIssuer = false,
          ValidateAudience = false,
          ValidateIssuerSigningKey = true,
          IssuerSigningKeys = GetSigningKeys(appctx, jwt.Header.X5t),
          ValidateLifetime = true
        };

        var jwtHandler = new JwtSecurityTokenHandler();
        try
        {
          // The signing-key iterator is enumerated during this call, so the metadata download
          // happens here. Only SecurityTokenValidationException and its subclasses are turned into
          // a reason, and other exceptions propagate.
          jwtHandler.ValidateToken(token, validationParameters, out _);
        }
        catch (SecurityTokenValidationException e)
        {
          reason = $"Token could not be validated: {e.Message}";
          return null;
        }

        // Only after signature and lifetime pass is the mailbox GUID from appctx used to find the
        // user.
        var user = FindUserByExchangeUid(appctx.ExchangeUid);
        if (user == null)
        {
          reason = $"Could not find user with msExchMailboxGuid '{appctx.ExchangeUid}'";
          return null;
        }

        reason = null;
        // ExpirationDate is taken from the token's jwt.ValidTo value.
        result = new Token { User = user, ExpirationDate = new SellenorDateTime(jwt.ValidTo, false) };
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("ValidateToken", new[]{typeof(string),typeof(string).MakeByRefType()}), (long)dur.TotalMilliseconds);
      }

      return result;
    }

    /// <summary>
    /// Maps a token to its user from the appctx claim alone, without checking signature or
    /// lifetime. ValidateToken is the verifying path.
    /// </summary>
    public User TryGetUserByToken(string token, out string reason)
    {
      var jwt = new JwtSecurityToken(token);
      var appctx = GetAppContext(jwt, out reason);            
      if (appctx == null)
      {
        return null;
      }

      var user = FindUserByExchangeUid(appctx.ExchangeUid);
      reason = user == null ? $"No user found for Exchange UID '{appctx.ExchangeUid}'" : null;
      return user;
    }

    private PrincipalContext GetDomainContext(int adServerIndex)
    {
      // A configured account forest takes precedence for every login context, and the index
      // selects the server to try.
      return _accountForest != null ? GetAccountForestDomainContext(adServerIndex) : GetDefaultDomainContext(adServerIndex);
    }

    /// <summary>
    /// Server, user and password come from the account forest, but the SSL choice follows the main
    /// configuration's LdapOverSsl flag.
    /// </summary>
    private PrincipalContext GetAccountForestDomainContext(int adServerIndex)
    {
      Logging.Debug("ADACC", "Get domain context for account forest.");
      var adServer = _accountForest.ADDomain;
      // Example: ADServers ['dc1', ''] with index 1 keeps the domain name, as does any index past
      // the end of the list.
      if (_accountForest.ADServers.Count > adServerIndex && !string.IsNullOrWhiteSpace(_accountForest.ADServers[adServerIndex]))
      {
        adServer = _accountForest.ADServers[adServerIndex];
        Logging.Debug("ADACC", $"Using server '{adServer}' for domain context.");
      }

      try
      {
        var aduser = _accountForest.ADUser;

        // With no service user, the context binds with the process's own credentials and default
        // options. The SSL flag is not consulted on this path.
        if (string.IsNullOrEmpty(aduser))
        {
          Logging.Debug("ADACC", "Opening domain context without root or options.");
          return new PrincipalContext(ContextType.Domain, adServer);
        }

        Logging.Debug("ADACC", "Opening domain context without root or options using user and password.");
        var adpassword = _accountForest.ADPassword;
        // LDAPS uses Negotiate plus SecureSocketLayer with a null container. The non-SSL overload
        // uses the library's default options.
        if (_configuration.LdapOverSsl)
        {
          Logging.Debug("ADACC", "Using LDAP over SSL");
          return new PrincipalContext(
            ContextType.Domain, adServer, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, aduser, adpassword);
        }

        return new PrincipalContext(ContextType.Domain, adServer, aduser, adpassword);
      }
      catch (ArgumentException ae)
      {
        // Wrapping in DomainContextException is what makes the login loops move on to the next
        // server. Here only ArgumentException is translated.
        throw new DomainContextException("Opening domain context failed", ae);
      }
    }

    private PrincipalContext GetDefaultDomainContext(int adServerIndex)
    {
      var adServer = _configuration.ADDomain;
      if (_configuration.ADServers.Count > adServerIndex && !string.IsNullOrWhiteSpace(_configuration.ADServers[adServerIndex]))
      {
        adServer = _configuration.ADServers[adServerIndex];
        Logging.Debug("ADACC", $"Using server '{adServer}' for domain context.");
      }

      try
      {
        var aduser = _configuration.ADUser;

        if (string.IsNullOrEmpty(aduser))
        {
          Logging.Debug("ADACC", "Opening domain context without root or options.");
          return new PrincipalContext(ContextType.Domain, adServer);
        }

        var adpassword = _configuration.ADPassword;

        Logging.Debug("ADACC", "Opening domain context without root or options using user and password.");
        if (_configuration.LdapOverSsl)
        {
          Logging.Debug("ADACC", "Using LDAP over SSL");
          return new PrincipalContext(
            ContextType.Domain, adServer, null, ContextOptions.Negotiate | ContextOptions.SecureSocketLayer, aduser, adpassword);
        }

        return new PrincipalContext(ContextType.Domain, adServer, aduser, adpassword);
      }
      catch (PrincipalException pe)
      {
        // Here PrincipalException and its subclasses are translated, so a server-down error when
        // opening the main configuration's context advances to the next server.
        throw new DomainContextException("Opening domain context failed", pe);
      }
    }

    private static string CreatePrefixFilter(string prefix)
    {
      // A null prefix is treated as empty, so the filter matches everything. Example: prefix 'ab('
      // becomes 'ab\28*'.
      prefix = EscapeSpecialCharacters(prefix ?? string.Empty) + '*';
      // Joins one clause per default search property. With properties P and Q and prefix 'ab*',
      // the result is (|(P=ab*)(Q=ab*)).
      return "(|(" + string.Join($"={prefix})(", DirectoryProperties.DefaultSearchProperties) + $"={prefix}))";
    }

    /// <summary>
    /// Adds users whose primaryGroupId is one of the given ids. Primary-group membership is not
    /// listed in a group's member attribute, so member-based expansion alone misses these users.
    /// </summary>
    private void FillEntriesByPrimaryGroups(
     HashSet<int> containedGroupIds,
     bool mailEnabledOnly,
     List<DirectoryUser> foundUsers,
     HashSet<string> seenItems,
     HashSet<string> moreDns,
     int recursionDepth,
     AdditionalParameters p)
    {
      moreDns = new HashSet<string>();
      if (containedGroupIds == null || containedGroupIds.Count == 0)
      {
        return;
      }

      // Callers pass 1 for the starting groups and round plus one from RetrieveUsers, so this
      // guard shares the depth scale of the main loop.
      if (recursionDepth > _configuration.ADGroupSearchDepth)
      {
        Logging.Debug("ADACC", $"Maximum recursion depth of {_configuration.ADGroupSearchDepth} reached." +
          $" Ignoring dynamic group memberships for {containedGroupIds.Count} groups.");
        return;
      }

      // Example: ids {7, 9} give (|(primaryGroupId=7)(primaryGroupId=9)), fetched in one user
      // search.
      var filter = "(|(primaryGroupId=" + string.Join(")(primaryGroupId=", containedGroupIds) + "))";
      var usersCollector = new UsersCollector(_configuration, mailEnabledOnly);
      usersCollector.CollectEntriesBySearchString(filter, p);
      foundUsers.AddRange(usersCollector.Users);
    }

    /// <summary>
    /// Runs each dynamic distribution list's own LDAP filter below its base DN and sorts the hits.
    /// Users and contacts go into foundUsers, groups contribute their member DNs to moreDns for
    /// later rounds, and nested lists are handled by a recursive call one level deeper.
    /// </summary>
    private void FillEntriesByDynamicFilter(
      HashSet<DynamicDistributionList> containedSearchStrings,
      List<DirectoryUser> foundUsers,
      HashSet<string> seenItems,
      HashSet<string> moreDns,
      int recursionDepth)
    {
      // moreDns is filled in place, so the caller's nextItems set receives these DNs. A null
      // argument gets a local set instead.
      moreDns = moreDns ?? new HashSet<string>();
      if (containedSearchStrings == null || containedSearchStrings.Count == 0)
      {
        return;
      }

      if (recursionDepth > _configuration.ADGroupSearchDepth)
      {
        Logging.Debug("ADACC", $"Maximum recursion depth of {_configuration.ADGroupSearchDepth} reached." +
          $" Ignoring dynamic group memberships for {containedSearchStrings.Count} groups.");
        return;
      }

      var moreDdls = new HashSet<DynamicDistributionList>();

      foreach (var ddl in containedSearchStrings)
      {
        // Each LDAP prefix is combined with the list's base DN in configuration order.
        foreach (var lp in _configuration.LdapPrefixList.Select(lp => lp + ddl.BaseDN))
        {
          try
          {
            using (var searcher = DirectorySearcherFactory.CreateDirectorySearcherWithoutFilter(lp, _configuration.ADUser, _configuration.ADPassword))
            {
              searcher.Filter = ddl.Filter;
              Logging.Debug("ADACC", $"Searching in '{searcher .SearchRoot.Path}' for {containedSearchStrings.Count} DDL filter(s)");
              var directoryPlugin = Services.CreateMemoryContext();
              using (var searchResults = searcher.FindAll())
              {
                foreach (SearchResult searchResult in searchResults)
                {
                  // Each classified hit is recorded in seenItems by DN, so the caller's next batch
                  // will not query it again.
                  if (searchResult.IsGroup())
                  {
                    seenItems.Add(searchResult.GetDistinguishedName());

                    // A group's member DNs are not resolved here. They become part of the caller's
                    // next round.
                    foreach (var m in searchResult.GetMember())
                    {
                      moreDns.Add(m);
                    }
                  }
                  else if (searchResult.IsDistributedList())
                  {
                    seenItems.Add(searchResult.GetDistinguishedName());
                    // Nested dynamic lists are queued rather than searched immediately, so all
                    // lists at one depth finish before the next depth starts.
                    moreDdls.Add(new DynamicDistributionList(searchResult));
                  }
                  else if (searchResult.IsUser() || searchResult.IsContact())
                  {
                    seenItems.Add(searchResult.GetDistinguishedName());
                    // Users and contacts are turned into DirectoryUser items through a memory
                    // context created for each searched prefix.
                    foundUsers.Add(directoryPlugin.CreateDirectoryItem<DirectoryUser>(searchResult));
                  }
                }
              }

              // Leaving after the first prefix that completes means later prefixes are tried only
              // when an earlier one throws.
              break;
            }
          }
          catch (System.Exception e)
          {
            // A failing prefix is only logged. When every prefix fails, the list contributes
            // nothing and no error reaches the caller.
            Logging.Warn("ADACC", $"Encountered problem with '{lp}': {e.Message}");
          }
        }
      }

      // Recursion ends when no nested lists were found or the depth limit is passed. Starting at
      // depth 1 with limit 3, depths 1 to 3 are searched and the call at 4 returns at once.
      FillEntriesByDynamicFilter(moreDdls, foundUsers, seenItems, moreDns, recursionDepth + 1);
    }

    /// <summary>
    /// One round of upward group expansion for GetGroupsByUserIdentifier.
    /// </summary>
    private void RetrieveGroups(GroupNameExtractor extractor, ICollection<string> searchgroups, HashSet<string> seenGroups, List<DirectoryGroup> foundgroups, out HashSet<string> nextGroups, AdditionalParameters p)
    {
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        // An empty batch yields an empty next batch without a search, which ends the caller's
        // loop.
        if (searchgroups.Count == 0)
        {
          nextGroups = new HashSet<string>();
          return;
        }

        // The batch is marked as seen before the search, so it is excluded from the next batch
        // even when the search fails.
        seenGroups.UnionWith(searchgroups);
        try
        {
          // Example: DNs 'CN=A,DC=x' and 'CN=B(1),DC=x' give
          // (|(distinguishedName=CN=A,DC=x)(distinguishedName=CN=B\281\29,DC=x)).
          var searchString = "(|(distinguishedName=" +
            string.Join(")(distinguishedName=", searchgroups.Select(EscapeSpecialCharacters)) + "))";

          var collector = new GroupNamesAndGroupsCollector(_configuration, extractor);
          collector.CollectEntriesBySearchString(searchString, p as AdditionalParameters);
          foundgroups.AddRange(collector.Groups);

          nextGroups = collector.ContainedNames;
          // ExceptWith removes groups already searched from the collector's own set, which is then
          // handed back as the next batch.
          nextGroups.ExceptWith(seenGroups);
        }
        catch (Exception ex)
        {
          Logging.Error("ADACC", $"Could not retrieve groups! Reason: {ex.Message}");
          Logging.Error("ADACC", ex.StackTrace);
          // A failed round ends the expansion: the empty next batch stops the caller's loop,
          // keeping the groups found so far.
          nextGroups = new HashSet<string>();
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("RetrieveGroups", BindingFlags.Instance | BindingFlags.NonPublic, default, new[]{typeof(GroupNameExtractor),typeof(ICollection<string>),typeof(HashSet<string>),typeof(List<DirectoryGroup>),typeof(HashSet<string>).MakeByRefType(),typeof(AdditionalParameters)}, default), (long)dur.TotalMilliseconds);
      }
    }

    /// <summary>
    /// One round of member expansion. The batch of DNs is searched with the same filter up to three
    /// times: for contained names, primary group ids and DDL filters; for users; and, if requested,
    /// for contacts. Each DN is thus picked up by whichever collector matches its type.
    /// </summary>
    private void RetrieveUsers(MemberExtractor extractor, IEnumerable<string> searchDns, bool mailEnabledOnly, bool includeContacts, HashSet<string> seenItems, List<DirectoryUser> foundUsers, out HashSet<string> nextItems, AdditionalParameters p, int recursionDepth)
    {
      var t1 = Stopwatch.GetTimestamp();
      try
      {
        // An empty batch returns an empty next batch without any search.
        if (!searchDns.Any())
        {
          nextItems = new HashSet<string>();
          return;
        }

        try
        {
          // Marking the batch first keeps these DNs out of the next batch, including DNs the
          // dynamic-list step reports again.
          seenItems.UnionWith(searchDns);

          var filterString = "(|(distinguishedName=" +
            string.Join(")(distinguishedName=", searchDns.Select(EscapeSpecialCharacters)) + "))";

          var containedNamesCollector = new ContainedNamesCollector(_configuration, extractor);
          containedNamesCollector.CollectEntriesBySearchString(filterString, p);
          // The contained names become the next batch. The dynamic-list step adds group members
          // from DDL hits into this same set before it is filtered.
          nextItems = containedNamesCollector.ContainedNames;

          // Find out "primary member" groups for e.g. exchange
          FillEntriesByPrimaryGroups(
            containedNamesCollector.ContainedGroupIds,
            mailEnabledOnly,
            foundUsers,
            seenItems,
            nextItems,
            recursionDepth + 1,
            p);
          // Find out dynamic memberships for e.g. exchange (subtree search)
          FillEntriesByDynamicFilter(
            containedNamesCollector.ContainedSearchStrings,
            foundUsers,
            seenItems,
            nextItems,
            recursionDepth + 1);

          // The same DN filter is reused, so only entries of the batch that the users collector
          // accepts are added.
          var usersCollector = new UsersCollector(_configuration, mailEnabledOnly);
          usersCollector.CollectEntriesBySearchString(filterString, p as AdditionalParameters);
          foundUsers.AddRange(usersCollector.Users);

          // Contacts among the batch are added only on request, and are still subject to
          // mailEnabledOnly.
          if (includeContacts)
          {
            var contactsCollector = new ContactsCollector(_configuration, mailEnabledOnly);
            contactsCollector.CollectEntriesBySearchString(filterString, p as AdditionalParameters);
            foundUsers.AddRange(contactsCollector.Contacts);
          }

          // Filtering happens last so that DNs added by the dynamic-list step are also checked
          // against seenItems.
          nextItems.ExceptWith(seenItems);
        }
        catch (Exception ex)
        {
          Logging.Error("ADACC", $"Could not retrieve users! Reason: {ex.Message}");
          Logging.Error("ADACC", ex.StackTrace);
          // A failed round stops further expansion. Users added before the failure stay in
          // foundUsers.
          nextItems = new HashSet<string>();
        }
      }
      finally
      {
        var t2 = Stopwatch.GetTimestamp();
        var dt = t2 - t1;

        var dur = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * dt));
        MethodTimeLogger.Log(typeof(ActiveDirectory).GetMethod("RetrieveUsers", BindingFlags.Instance | BindingFlags.NonPublic, default, new[]{typeof(MemberExtractor),typeof(IEnumerable<string>),typeof(bool),typeof(bool),typeof(HashSet<string>),typeof(List<DirectoryUser>),typeof(HashSet<string>).MakeByRefType(),typeof(AdditionalParameters),typeof(int)}, default), (long)dur.TotalMilliseconds);
      }
    }

    /// <summary>
    /// Builds a one-clause filter matching either objectGuid or objectSid, depending on whether the
    /// identifier parses as a hyphenated GUID.
    /// </summary>
    private static string CreateIdentifierSearchString(string identifier)
    {
      // Determine if the identifier is a GUID or an SID and create an appropriate
      // search string. Cf. https://msdn.microsoft.com/en-us/library/windows/desktop/ms677627(v=vs.85).aspx
      if (Guid.TryParseExact(identifier, "D", out var guid))
      {
        // Guid.ToByteArray stores the first three groups little-endian, matching the stored
        // objectGuid bytes. Example: 00112233-4455-6677-8899-aabbccddeeff becomes
        // \33\22\11\00\55\44\77\66\88\99\aa\bb\cc\dd\ee\ff.
        var filterString = string.Concat(guid.ToByteArray().Select(b => $"\\{b:x2}"));
        return $"(objectGuid={filterString})";
      }

      // Any non-GUID string is escaped and matched against objectSid as given. A null identifier
      // fails in the escape.
      identifier = EscapeSpecialCharacters(identifier);
      return $"(objectSid={identifier})";
    }

    /// <summary>
    /// Escapes characters with special meaning in LDAP filter values, plus '/', as backslash and
    /// two hex digits.
    /// </summary>
    private static string EscapeSpecialCharacters(string str)
    {
      // Backslash must be replaced first, or the backslashes added by later replacements would be
      // escaped again. Example: 'a\b*' becomes 'a\5Cb\2A'. A null input throws.
      return str.Replace(@"\", @"\5C").Replace("*", @"\2A").Replace("(", @"\28").Replace(")", @"\29").Replace("\0", @"\00").Replace("/", @"\2F");
    }

    private static ExchangeAppContext GetAppContext(JwtSecurityToken jwt, out string reason)
    {
      // Only the first claim named appctx is considered.
      var appctxClaim = jwt.Claims.FirstOrDefault(claim => claim.Type == "appctx");
      if (appctxClaim == null)
      {
        reason = "Identity token does not contain an application context (appctx)";
        return null;
      }

      // The claim value is itself a JSON document, read into ExchangeAppContext for Version,
      // MetadataUrl and ExchangeUid.
      var appctx = JsonConvert.DeserializeObject<ExchangeAppContext>(appctxClaim.Value);
      // The version must match 'ExIdTok.V1' exactly, including case.
      if (!string.Equals(appctx.Version, "ExIdTok.V1", StringComparison.InvariantCulture))
      {
        reason = "Bad token version: " + appctx.Version;
        return null;
      }

      reason = null;
      return appctx;
    }

    private ActiveDirectoryUser FindUserByExchangeUid(string exchangeUid)
    {
      // ParseExact with "D" requires the hyphenated form and throws FormatException otherwise.
      // Nothing here catches it, so the exception reaches the caller.
      var exchangeGuid = Guid.ParseExact(exchangeUid, "D");
       // Same byte-wise escaping as the objectGuid filter, applied to msExchMailboxGuid.
       var filterString = $"(msExchMailboxGuid={string.Concat(exchangeGuid.ToByteArray().Select(b => $"\\{b:x2}"))})";
      
      var collector = new SingleUserCollector(_configuration);
      // No additional parameters are passed, so the search uses only the main configuration.
      collector.CollectEntriesBySearchString(filterString, null);

      return collector.AdActiveDirectoryUser;
    }

    /// <summary>
    /// The metadata address is the token's own, unverified: keys are fetched only from a host of this directory (one of its
    /// AD servers, or its domain, of which the Exchange servers are members). For any other host there are none, and the
    /// signature is refused.
    /// </summary>
    private IEnumerable<SecurityKey> GetSigningKeys(ExchangeAppContext appctx, string thumbprint)
    {
      // A MetadataUrl that is missing or not an absolute URI gives no host, and therefore no keys.
      var host = Uri.TryCreate(appctx.MetadataUrl, UriKind.Absolute, out var url) ? url.Host : null;
      // Example: ADDomain 'dom:636' yields 'dom'. A value without a colon is used whole.
      var domain = _configuration.ADDomain?.Split(':')[0]; // with LDAPS the domain carries the port
      // Reads as: no host, or (host not among ADServers and (no domain, or host neither equals the
      // domain nor ends with '.' plus it)). With domain 'dom', 'ex1.dom' passes while 'xdom'
      // fails, because the suffix includes the dot.
      if (host == null || !_configuration.ADServers.Contains(host, StringComparer.OrdinalIgnoreCase) && (string.IsNullOrEmpty(domain) ||
          !host.Equals(domain, StringComparison.OrdinalIgnoreCase) && !host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase)))
      {
        yield break;
      }

      // As an iterator body, this download runs when the token handler first enumerates the keys,
      // not when ValidateToken builds its parameters.
      using (var client = new HttpClient())
      {
        // .Result blocks the validating thread until the download ends and wraps HTTP failures in
        // an AggregateException.
        var response = client.GetStringAsync(appctx.MetadataUrl).Result;
        var metadata = JsonConvert.DeserializeObject<ExchangeAuthMetadata>(response);
        foreach (var key in metadata.Keys)
        {
          // A key is yielded only when its thumbprint equals the header's x5t exactly, case
          // included, and its value is declared as x509Certificate.
          if (string.Equals(key.KeyInfo.Thumbprint, thumbprint, StringComparison.InvariantCulture) &&
              string.Equals(key.KeyValue.Type, "x509Certificate", StringComparison.InvariantCulture))
          {
            #pragma warning disable SCS0006
            // The certificate is built from the UTF-8 bytes of the key's value string, and the
            // handler uses its key to check the signature.
            yield return new X509SecurityKey(new X509Certificate2(Encoding.UTF8.GetBytes(key.KeyValue.Value)));
          }
        }
      }
    }
  }
}
