/*
 * Turns a ConfigurationName into a switch token for a tenant, master configuration or server. The
 * base constructor first loads accessors and roles. Each constructor here then rejects a target
 * where the user holds no role, and calls SetToken to snapshot the user and access data into
 * SessionData. The Token property exposes that snapshot only in encrypted form: reading it
 * encrypts SessionData on every get, and writing it decrypts a string back into SessionData. Only
 * the tenant constructor resolves a DirectoryTypeName; for the other two it stays null and is left
 * out of the JSON.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    public class ConfigurationProcessingToken : ConfigurationName, IConfigurationProcessingTokenData
    {
        /// <summary>
        /// Used by both the getter and the setter of Token. Every constructor assigns it, and Token
        /// is only read after construction, so the later assignment in the master-config
        /// constructor still comes in time.
        /// </summary>
        private readonly ISessionDataEncyptor _sessionDataEncyptor;

        public ConfigurationProcessingToken(User user, TNT.Poco.Tenant tenant, ISessionDataEncyptor sessionDataEncyptor, IAccessorsManager accessorsManager, IRolesManagerInternal rolesManagerInternal, IDirectoryInitParametersFactory directoryInitParametersFactory, WebClientConfiguration webClientConfiguration) : base(user, tenant, accessorsManager, rolesManagerInternal)
        {
            // Roles was already filled by the base constructor. An empty collection means the user
            // has no tenant role, so no token is produced.
            if (Roles.Count == 0)
            {
                throw new ExceptionForbidden("No roles found when trying to impersonate tenant '" + tenant.DisplayName + "'. Add yourself to a tenant role.");
            }
            
            this._sessionDataEncyptor = sessionDataEncyptor;

            // Directory parameters are looked up by the tenant identifier with the Tenant token
            // type, and the directory type name is derived from them.
            var dp = directoryInitParametersFactory.ByTenantId(tenant.Identifier, ObjAccess.Root.TokenType.Tenant);
            DirectoryTypeName = Directory.DirectoryServices.GetTypeName(dp);            

            SetToken(user, ObjAccess.Root.TokenType.Tenant, webClientConfiguration);
        }
                
        /// <summary>
        /// Constructor for master configurations
        /// </summary>
        public ConfigurationProcessingToken(User user, TNT.Poco.MasterConfig masterConfig, ISessionDataEncyptor sessionDataEncyptor, IAccessorsManager accessorsManager, IRolesManagerInternal rolesManagerInternal, WebClientConfiguration webClientConfiguration) : base(user, masterConfig, accessorsManager, rolesManagerInternal)
        {
            if (Roles.Count == 0)
            {
                throw new ExceptionForbidden("No roles found when trying to switch to master configuration '" + masterConfig.DisplayName + "'. Add yourself to a master configuration role.");
            }

            SetToken(user, ObjAccess.Root.TokenType.Config, webClientConfiguration);

            this._sessionDataEncyptor = sessionDataEncyptor;
        }
                
        public ConfigurationProcessingToken(User user, TNT.Poco.Server server, ISessionDataEncyptor sessionDataEncyptor, IAccessorsManager accessorsManager, IRolesManagerInternal rolesManagerInternal, WebClientConfiguration webClientConfiguration) : base(user, server, accessorsManager, rolesManagerInternal)
        {
            if (Roles.Count == 0)
            {
                throw new ExceptionForbidden("No roles found when trying to switch to server config '" + server.DisplayName + "'. Add yourself to a server configuration role.");
            }

            this._sessionDataEncyptor = sessionDataEncyptor;

            SetToken(user, ObjAccess.Root.TokenType.Server, webClientConfiguration);
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DirectoryTypeName { get; private set; }

        /// <summary>
        /// Serialized as "tenanttype". It holds the numeric value of the token type that SetToken
        /// stores.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [JsonProperty(PropertyName = "tenanttype")]
        public long TenantTokenType { get; private set; }

        /// <summary>
        /// Excluded from JSON, so the raw session data never leaves in plain form; it travels only
        /// through the encrypted Token.
        /// </summary>
        [JsonIgnore]
        internal SessionData SessionData { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Token
        {
            get
            {
                // With no session data set, the getter returns null instead of handing null to the
                // encryptor.
                if (SessionData == null)
                {
                    return null;
                }

                return _sessionDataEncyptor.Encrypt(SessionData);
            }
            set
            {                
                // Assigning a token string replaces SessionData with whatever the encryptor
                // decrypts from it.
                SessionData = _sessionDataEncyptor.Decrypt(value);
            }
        }

        /// <summary>
        /// SessionData records the current UTC time and copies the accessor and role object IDs
        /// into new arrays. TenantId takes the Identifier of whichever target was used, so for a
        /// server it is the server config identifier. ReadOnlySession follows the web client
        /// configuration.
        /// </summary>
        private void SetToken(User user, ObjAccess.Root.TokenType tokenType, WebClientConfiguration webClientConfiguration)
        {
            this.SessionData = new SessionData()
            {
                // This is the authkey, not to be confused with the access token claim
                AuthKey = user.AuthKey,
                DistinguishedName = user.DistinguishedName,
                CreationDate = DateTime.UtcNow,
                Type = tokenType,
                TenantId = Identifier,
                UserOwnerId = user.OwnerId,
                UserOwnerType = user.OwnerType,
                AccessorIds = Accessors.Select(acc => acc.ObjectID).ToArray(),
                RoleIds = Roles.Select(r => r.ObjectID).ToArray(),
                ReadOnlySession = webClientConfiguration.ReadOnly
            };

            // The enum is cast to int and then widened into the long property. For example, a
            // Tenant token type is stored as its numeric enum value.
            this.TenantTokenType = (int)tokenType;
        }
    }
}
