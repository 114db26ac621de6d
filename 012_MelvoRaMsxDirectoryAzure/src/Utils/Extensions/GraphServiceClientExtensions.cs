/*
 * Wraps Microsoft Graph SDK calls for users, groups, contacts, transitive memberships and user
 * photos, with blocking variants that run through AsyncUtil.RunSync alongside async ones. List
 * calls select the fields named in GraphObjectProperties, ask for a count, set a page size and add
 * the eventual consistency header, then pass the first page to IterateAsync, which follows every
 * further page and gathers all items into one list. ODataError failures are mostly logged and
 * turned into an empty result or null, with 404 treated as a quiet miss in lookups by identifier;
 * the photo call rethrows other errors.
 */
using MelvoRa.Msx.Directory.Azure.Utils;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Kiota.Abstractions.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Directory.Azure.Utils.Extensions
{
    using Group = Microsoft.Graph.Models.Group;
    using User = Microsoft.Graph.Models.User;

    /// <summary>
    /// Extension methods of <see cref="GraphServiceClient"/>.
    /// </summary>
    public static class GraphServiceClientExtensions
    {
        /// <summary>
        /// Source name passed with every error these methods log.
        /// </summary>
        private const string LogDomain = "Azure Directory";

        /// <summary>
        /// Sent as $top, so each page holds at most this many items; PageIterator keeps fetching
        /// pages until none remain.
        /// </summary>
        private const int PageSize = 512;

        /// <summary>
        /// Sent as $count=true on list requests; Graph accepts $count on directory objects only
        /// together with the ConsistencyLevel eventual header that is added next to it.
        /// </summary>
        private const bool EnableCount = true;

        /// <summary>
        /// Gets all contacts, optionally with applied filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="filter">Filter</param>
        /// <returns>Contacts.</returns>
        public static IEnumerable<OrgContact> GetContacts(this GraphServiceClient graphServiceClient, string? filter = null)
        {
            // The request starts when GetAsync is called, but an ODataError carried by the
            // returned task only surfaces when RunSync waits on it inside the try below.
            var contactsRequest = graphServiceClient.Contacts.GetAsync(c =>
            {
                // A null, empty or whitespace filter sends no $filter, so every contact is
                // requested.
                if (!string.IsNullOrWhiteSpace(filter))
                {
                    c.QueryParameters.Filter = filter;
                }
                c.QueryParameters.Select = GraphObjectProperties.Contacts.All;
                c.QueryParameters.Count = EnableCount;
                c.QueryParameters.Top = PageSize;
                c.Headers.AddConsistencyLevelEventual();
            });

            try
            {
                // Blocks the caller on a default-scheduler task until the first page has arrived.
                var response = AsyncUtil.RunSync(() => contactsRequest);
                // Iterate blocks again while later pages load, so the caller gets a fully built
                // list rather than a lazy query.
                return Iterate<OrgContact, OrgContactCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                // Any OData error, 404 included, is logged and gives an empty array, the same
                // result as a tenant without contacts.
                Logging.Error(LogDomain, $"Error occured accessing contacts. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                return Array.Empty<OrgContact>();
            }
        }

        /// <summary>
        /// Gets all groups, optionally with applied filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="filter">Filter</param>
        /// <returns>Groups.</returns>
        public static IEnumerable<Group> GetGroups(this GraphServiceClient graphServiceClient, string? filter = null)
        {
            // Blocking wrapper that runs GetGroupsAsync through AsyncUtil and waits for the
            // complete list.
            return AsyncUtil.RunSync(() => graphServiceClient.GetGroupsAsync(filter));
        }

        /// <summary>
        /// Gets all groups, optionally with applied filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="filter">Filter</param>
        /// <returns>Groups.</returns>
        public static async Task<IEnumerable<Group>> GetGroupsAsync(this GraphServiceClient graphServiceClient, string? filter = null)
        {
            try
            {
                // ConfigureAwait(false) keeps the continuation off any captured context, which
                // matters because the blocking wrappers wait on this task.
                var response = await graphServiceClient.Groups.GetAsync(c =>
                {
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        c.QueryParameters.Filter = filter;
                    }
                    c.QueryParameters.Select = GraphObjectProperties.Groups.All;
                    c.QueryParameters.Count = EnableCount;
                    c.QueryParameters.Top = PageSize;
                    c.Headers.AddConsistencyLevelEventual();
                }).ConfigureAwait(false);

                // Collects every page of groups into one list before returning.
                return await IterateAsync<Group, GroupCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                // Every OData error is logged here and yields an empty array.
                Logging.Error(LogDomain, $"Error occured accessing groups. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                return Array.Empty<Group>();
            }
        }

        /// <summary>
        /// Gets user with specified identifier.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of user.</param>
        /// <returns>User.</returns>
        public static User? GetUserById(this GraphServiceClient graphServiceClient, string id)
        {
            try
            {
                // A single-entity read needs no paging, count or consistency header, only the
                // field selection.
                return AsyncUtil.RunSync(() => graphServiceClient.Users[id].GetAsync(c =>
                {
                    c.QueryParameters.Select = GraphObjectProperties.Users.All;
                }));
            }
            catch (ODataError e)
            {
                // A 404 means no user has this identifier and returns null without a log entry;
                // other OData errors are logged and also give null.
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing user with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                return null;
            }
        }

        /// <summary>
        /// Gets group with specified identifier.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of group.</param>
        /// <returns>Group.</returns>
        public static Group? GetGroupById(this GraphServiceClient graphServiceClient, string id)
        {
            try
            {
                // Same single-entity read as the user lookup, against the groups collection.
                return AsyncUtil.RunSync(() => graphServiceClient.Groups[id].GetAsync(c =>
                {
                    c.QueryParameters.Select = GraphObjectProperties.Groups.All;
                }));
            }
            catch (ODataError e)
            {
                // An unknown group id (404) returns null silently; other OData errors are logged
                // first.
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing group with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                return null;
            }
        }

        /// <summary>
        /// Gets all users as IEnumerable, optionally with applied filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="filter">Filter</param>
        /// <returns>Users as IEnumerable.</returns>
        public static IEnumerable<User> GetUsers(this GraphServiceClient graphServiceClient, string? filter = null)
        {
            // Blocking wrapper that runs GetUsersAsync through AsyncUtil and waits for the
            // complete list.
            return AsyncUtil.RunSync(() => graphServiceClient.GetUsersAsync(filter));
        }

        /// <summary>
        /// Gets all users as IEnumerable, optionally with applied filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="filter">Filter</param>
        /// <returns>Users as IEnumerable.</returns>
        public static async Task<IEnumerable<User>> GetUsersAsync(this GraphServiceClient graphServiceClient, string? filter = null)
        {
            try
            {
                // Request setup matches the group and contact lists: optional filter, selected
                // fields, count, page size and eventual consistency.
                var response = await graphServiceClient.Users.GetAsync(c =>
                {
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        c.QueryParameters.Filter = filter;
                    }
                    c.QueryParameters.Select = GraphObjectProperties.Users.All;
                    c.QueryParameters.Count = EnableCount;
                    c.QueryParameters.Top = PageSize;
                    c.Headers.AddConsistencyLevelEventual();
                }).ConfigureAwait(false);

                // Follows every next link, so the result holds all matching users, not just the
                // first page.
                return await IterateAsync<User, UserCollectionResponse>(graphServiceClient, response).ConfigureAwait(false);
            }
            catch (ODataError e)
            {
                // Any OData error is logged and gives an empty array.
                Logging.Error(LogDomain, $"Error occured accessing users. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                return Array.Empty<User>();
            }
        }

        /// <summary>
        /// Gets photo content of user, if specified.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of user.</param>
        /// <returns>Photo content.</returns>
        public static byte[] GetUserPhotoContent(this GraphServiceClient graphServiceClient, string id)
        {
            try
            {
                // RunSync waits for the photo stream; the using disposes it once its bytes have
                // been copied out.
                using var stream = AsyncUtil.RunSync(() => graphServiceClient.Users[id].Photo.Content.GetAsync());
                if (stream == null)
                {
                    return Array.Empty<byte>();
                }
                else
                {
                    using var memory = new MemoryStream();
                    // Copies the whole stream into memory so the bytes remain available after the
                    // response stream is disposed.
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
            catch (ODataError e)
            {
                // A user without a photo is answered with 404, which maps to an empty array just
                // like a null stream.
                if (e.ResponseStatusCode == 404)
                {
                    return Array.Empty<byte>();
                }

                // Other OData errors are rethrown to the caller, unlike the other methods here,
                // which log and return an empty or null result.
                throw;
            }
        }

        /// <summary>
        /// Gets users from group including transitive users.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of group.</param>
        /// <returns>Users.</returns>
        public static IEnumerable<User> GetUserMembersFromGroup(this GraphServiceClient graphServiceClient, string id)
        {
            // Casting transitiveMembers to user returns users of nested groups as well as direct
            // members, and leaves out groups, contacts and other member types.
            var request = graphServiceClient.Groups[id].TransitiveMembers.GraphUser.GetAsync(c =>
            {
                c.QueryParameters.Select = GraphObjectProperties.Users.All;
                c.QueryParameters.Count = EnableCount;
                c.QueryParameters.Top = PageSize;
                c.Headers.AddConsistencyLevelEventual();
            });

            try
            {
                var response = AsyncUtil.RunSync(() => request);
                return Iterate<User, UserCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                // An unknown group id (404) gives an empty list without logging; other errors are
                // logged and also give an empty list.
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing group with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                return Array.Empty<User>();
            }
        }

        /// <summary>
        /// Gets groups from group including transitive groups.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of group.</param>
        /// <returns>Groups.</returns>
        public static IEnumerable<Group> GetGroupMembersFromGroup(this GraphServiceClient graphServiceClient, string id)
        {
            // Casting transitiveMembers to group lists groups nested at any depth inside this
            // group, leaving out users and other member types.
            var request = graphServiceClient.Groups[id].TransitiveMembers.GraphGroup.GetAsync(c =>
            {
                c.QueryParameters.Select = GraphObjectProperties.Groups.All;
                c.QueryParameters.Count = EnableCount;
                c.QueryParameters.Top = PageSize;
                c.Headers.AddConsistencyLevelEventual();
            });

            try
            {
                var response = AsyncUtil.RunSync(() => request);
                return Iterate<Group, GroupCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing group with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                // On any OData error the result is an empty array, after logging unless the status
                // was 404.
                return Array.Empty<Group>();
            }
        }

        /// <summary>
        /// Gets groups of user with specified identifier, optionally applying filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of user.</param>
        /// <param name="filter">Filter</param>
        /// <returns>Groups.</returns>
        public static IEnumerable<Group>? GetTransitiveGroupsOfUserById(this GraphServiceClient graphServiceClient, string id, string filter)
        {
            // Lists groups the user belongs to directly or through nested groups; the group cast
            // leaves out directory roles and other non-group parents.
            var request = graphServiceClient.Users[id].TransitiveMemberOf.GraphGroup.GetAsync(c =>
                {
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        c.QueryParameters.Filter = filter;
                    }
                    c.QueryParameters.Select = GraphObjectProperties.Groups.All;
                    c.QueryParameters.Count = EnableCount;
                    c.QueryParameters.Top = PageSize;
                    c.Headers.AddConsistencyLevelEventual();
                });

            try
            {
                var response = AsyncUtil.RunSync(() => request);
                return Iterate<Group, GroupCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing user with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                // Failure here yields null rather than an empty sequence, so callers must check
                // for null; a 404 yields null without a log entry.
                return null;
            }
        }

        /// <summary>
        /// Gets users from group with specified identifier including transitive users, optionally applying filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of group.</param>
        /// <param name="filter">Filter</param>
        /// <returns>Users.</returns>
        public static async Task<IEnumerable<User>> GetTransitiveUsersFromGroupById(this GraphServiceClient graphServiceClient, string id, string filter)
        {
            try
            {
                // Same request shape as GetUserMembersFromGroup, with an optional $filter applied
                // to the transitive users.
                var response = await graphServiceClient.Groups[id].TransitiveMembers.GraphUser.GetAsync(c =>
                {
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        c.QueryParameters.Filter = filter;
                    }
                    c.QueryParameters.Select = GraphObjectProperties.Users.All;
                    c.QueryParameters.Count = EnableCount;
                    c.QueryParameters.Top = PageSize;
                    c.Headers.AddConsistencyLevelEventual();
                }).ConfigureAwait(false);

                // Iterate is the blocking wrapper, so inside this async method the remaining pages
                // are collected by waiting synchronously through AsyncUtil rather than awaiting.
                return Iterate<User, UserCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing group with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                return Array.Empty<User>();
            }
        }

        /// <summary>
        /// Gets contacts from group with specified identifier including transitive contacts, optionally applying filter.
        /// </summary>
        /// <param name="graphServiceClient">GraphServiceClient</param>
        /// <param name="id">Id of group.</param>
        /// <param name="filter">Filter</param>
        /// <returns>Contacts.</returns>
        public static async Task<IEnumerable<OrgContact>> GetTransitiveContactsFromGroupById(this GraphServiceClient graphServiceClient, string id, string filter)
        {
            try
            {
                // Casting transitiveMembers to orgContact returns only organizational contacts
                // reachable through this group and its nested groups.
                var response = await graphServiceClient.Groups[id].TransitiveMembers.GraphOrgContact.GetAsync(c =>
                {
                    if (!string.IsNullOrWhiteSpace(filter))
                    {
                        c.QueryParameters.Filter = filter;
                    }
                    c.QueryParameters.Select = GraphObjectProperties.Contacts.All;
                    c.QueryParameters.Count = EnableCount;
                    c.QueryParameters.Top = PageSize;
                    c.Headers.AddConsistencyLevelEventual();
                }).ConfigureAwait(false);

                // Awaits collection of every contact page before returning the list.
                return await IterateAsync<OrgContact, OrgContactCollectionResponse>(graphServiceClient, response);
            }
            catch (ODataError e)
            {
                if (e.ResponseStatusCode != 404)
                {
                    Logging.Error(LogDomain, $"Error occured accessing group with identifier {id}. Response Status Code: {e.ResponseStatusCode} Message: {e.Message}");
                }
                return Array.Empty<OrgContact>();
            }
        }

        #region internal and private methods

        /// <summary>
        /// Blocking form of IterateAsync for callers that already hold the first page
        /// synchronously.
        /// </summary>
        private static IEnumerable<TEntity> Iterate<TEntity, TCollectionPage>(IBaseClient graphServiceClient, TCollectionPage response)
            where TCollectionPage : IParsable, IAdditionalDataHolder, new()
        {
            return AsyncUtil.RunSync(() => IterateAsync<TEntity, TCollectionPage>(graphServiceClient, response));
        }

        /// <summary>
        /// Starts from the first page already fetched and lets PageIterator follow each next link,
        /// adding every entity to one list. Example: 1,300 matching users with PageSize 512 arrive
        /// in pages of at most 512, such as 512, 512 and 276, and the result holds all 1,300.
        /// </summary>
        private static async Task<IEnumerable<TEntity>> IterateAsync<TEntity, TCollectionPage>(IBaseClient graphServiceClient, TCollectionPage response)
            where TCollectionPage : IParsable, IAdditionalDataHolder, new()
        {
            var result = new List<TEntity>();
            await PageIterator<TEntity, TCollectionPage>.CreatePageIterator(graphServiceClient, response, u =>
            {
                result.Add(u);
                // Returning false would stop paging after this item; true keeps the iterator going
                // through every page.
                return true;
            }).IterateAsync().ConfigureAwait(false);
            return result;
        }
        #endregion
    }
}
