using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Newtonsoft.Json;
using ObjAccess;
using static ObjAccess.Root;
using System;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using TP = ObjAccess.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    /// <summary>
    /// The service to provide maintenance functions for tenant configurations.
    /// </summary>
    public interface ITenantMaintenanceServices
    {
        /// <summary>
        /// Who has the configuration locked.
        /// </summary>
        /// <param name="user">The current user.</param>
        /// <param name="locked">The configuration to ask for.</param>
        DirectoryUser LockedBy(User user, ICheckForLock locked);

        /// <summary>
        /// Gets a directory user from the current security context by login.
        /// </summary>
        DirectoryUser TryGetUserFromCurrentSecurityContext(string identifier, User user = null);

        /// <summary>
        /// Checks the configuration that it is locked.
        /// </summary>
        /// <param name="user">The current user.</param>
        /// <param name="locked">The configuration to check.</param>
        void CheckForLockedConfiguration(User user, ICheckForLock locked);

        /// <summary>
        /// Checks if the configuration can be locked and throws exception if it's locked by someone else.
        /// </summary>
        /// <param name="user">The current user..</param>
        /// <param name="locked">The configuration to check.</param>
        /// <param name="steal">if set to true this function will force the lock.</param>
        void CheckLockConfiguration(User user, ICheckForLock locked, bool steal);

        /// <summary>
        /// Checks if the configuration can be unlocked and throws exception it's locked by someone else.
        /// </summary>
        /// <param name="locked">The configuration to check.</param>
        void CheckUnlockConfiguration(ICheckForLock locked);

        /// <summary>
        /// Gets the details of a specified configuration.
        /// </summary>
        /// <param name="configInfo">The config info which defines the configuration to fetch.</param>
        /// <returns>The configuration.</returns>
        string GetConfiguration(IConfigInfo configInfo);

        /// <summary>
        /// Reads the last modification date of the configuration with the given Id.
        /// </summary>
        /// <param name="configInfo">The config data to read the last config modification date from.</param>
        /// <returns>The last modification date of the config data.</returns>
        SellenorDateTime GetConfigurationLastModDate(IConfigInfo configInfo);

        /// <summary>
        /// The job that receives an uploaded configuration.
        /// </summary>
        /// <param name="configInfo">The config info that defined the configuration.</param>
        /// <param name="configData">Acually the configuration data that was uploaded.</param>
        void UploadConfiguration(IConfigInfo configInfo, string configData);

        /// <summary>
        /// Provides the access to the configuaration according to the configutation information given.
        /// </summary>
        /// <param name="configInfo">The config info which defines the configuration to fetch.</param>
        /// <param name="needsLocking">Defines if the access is intended to perform changes.</param>
        /// <returns>The data access to work with.</returns>
        MelvoRa.Msx.ConfigData.ConfigData GetConfigurationAccess(IConfigInfo configInfo, bool needsLocking);

        /// <summary>
        /// Adds directory items to a specified role.
        /// </summary>
        /// <param name="securityContextIdentifier">The component used for detemining the correct security context in multitenant situations.</param>
        /// <param name="request">The request body.</param><returns>The roles affected.</returns>
        SellenorDBCollection<Role> AddDirectoryItemsToRoles(ISecurityContextIdentifier securityContextIdentifier, TenantRequestAddToRole request);

        /// <summary>
        /// Provides directory access to the security context of the given tenant.
        /// </summary>
        IAccessDirectory GetDirectoryByTenantId(string tenantId, TokenType tokenType);

        /// <summary>
        /// Gets directory items by tenant id.
        /// </summary>
        /// <typeparam name="TPoco">The poco object type of ObjectAccessClasses.</typeparam>
        /// <typeparam name="TGemini">The gemini object type of ObjectAccessClasses.</typeparam>
        /// <param name="context">The database context.</param>
        /// <param name="forThisTenant">if set to tru only the items of the given tenant will be returned.</param>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="pocoItems">Data transfer objects to map.</param>
        /// <param name="getItemByIdentifier">The function that can evaluate an identifier.</param>
        /// <returns>The mapped items.</returns>
        SellenorDBCollection<TGemini> GetDirectoryItemsByTenantId<TPoco, TGemini>(SellenorDBContext context, bool forThisTenant, string tenantId, IEnumerable<TPoco> pocoItems, Func<string, TGemini> getItemByIdentifier)
            where TPoco : TP.DirectoryItem
            where TGemini : DirectoryItem, new();

        /// <summary>
        /// Grants directory items to tenants.
        /// </summary>
        /// <param name="securityContextIdentifier">The component used for detemining the correct security context in multitenant situations.</param>
        /// <param name="request">The request body.</param>
        void GrantDirectoryItems(ISecurityContextIdentifier securityContextIdentifier, TenantRequestAddItems request);

        /// <summary>
        /// Grants a user to a tenants.
        /// </summary>
        /// <param name="securityContextIdentifier">The component used for detemining the correct security context in multitenant situations.</param>
        /// <param name="user">The user to grant.</param>
        void GrantUser(ISecurityContextIdentifier securityContextIdentifier, User user);

        /// <summary>
        /// Downloads configuration data.
        /// </summary>
        /// <param name="configInfo">The configuration to download.</param>
        /// <returns>the configuration as <see cref="HttpResponseMessage"/>.</returns>
        HttpResponseMessage DownloadConfiguration(IConfigInfo configInfo);

        /// <summary>
        /// Resets the security context of the given tenant.
        /// </summary>
        /// <param name="tenantId">Tenant to reset context.</param>
        /// <param name="tokenType">Token type responsible for current static securityContext.</param>
        void ResetSecurityContext(string tenantId, TokenType tokenType);

        /// <summary>
        /// Rebuilds the security context of the given tenant.
        /// </summary>
        /// <param name="tenantId">Tenant to update context.</param>
        /// <param name="tokenType">Token type responsible for current static securityContext.</param>
        void UpdateSecurityContext(string tenantId, TokenType tokenType);

        /// <summary>
        /// Revalidates the validation date of config and tenant licenses whose validation date is expired.
        /// </summary>
        /// <param name="tntConfigurationCtx">Database context containing information about the tenant and its values.</param>
        /// <param name="report">Report to provide progress message.</param>
        bool RevalidateLicenses(SellenorDBContext tntConfigurationCtx, IReport report);
    }
}
