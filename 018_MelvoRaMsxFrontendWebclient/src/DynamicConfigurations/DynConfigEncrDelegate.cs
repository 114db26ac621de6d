/*
 * Keeps secrets in the dynamic configuration encrypted at rest. When a plaintext secret is found
 * in Parent, it is encrypted into the matching Encrypted member and the plaintext member is
 * blanked. The overridden properties read through private Get helpers, so reading a secret or
 * building a connection performs that migration as a side effect before returning the decrypted
 * value. SaveNeeded runs these checks first, so new plaintext secrets make the configuration
 * report that it must be saved. Scripting user passwords are hashed instead of encrypted.
 */
using System;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using ToolConfig = MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.DynamicConfigurations
{
    public class DynConfigEncrDelegate : DynConfigDelegateInternal
    {
        /// <summary>
        /// Static, so a single encryptor instance is created once and shared by every
        /// DynConfigEncrDelegate.
        /// </summary>
        private static SellenorDBICrypt Enc { get; } = new SellenorDBCrypt();

        public DynConfigEncrDelegate(IDynConfigInternal parent) : base(parent)
        {
        }

        /// <summary>
        /// Migrates each secret listed below and reports whether any of them moved from its
        /// plaintext member to its encrypted or hashed form.
        /// </summary>
        private bool CheckForNewPasswords()
        {
            var saveRequested = false;
            // The non-short-circuit |= keeps every later check running after one returns true;
            // with || the first new password found would leave the remaining ones in plaintext.
            saveRequested |= GetActiveDirectoryPassword(out _);
            saveRequested |= GetActiveDirectoryAccountForestPassword(out _);
            saveRequested |= GetAllAccessPassword(out _);
            saveRequested |= GetDatabasePasswordAdmin(out _);
            saveRequested |= GetDatabasePasswordUser(out _);
            saveRequested |= GetDatabasePasswordReviewer(out _);
            saveRequested |= GetDatabasePasswordStatistics(out _);
            saveRequested |= GetDatabasePasswordWebClientDb(out _);
            saveRequested |= GetDistributedCachePassword(out _);
            saveRequested |= GetAzureClientSecretKey(out _);
            saveRequested |= GetConsentAppSecretKey(out _);
            saveRequested |= CheckForNewScriptingUserPasswords();
            saveRequested |= GetDataProtectionPassword(out _);

            // Logged once per call, however many secrets changed.
            if (saveRequested)
            {
                Log.Webservices.Info($"[DynConfigEncrDelegate] Dynamic configuration was changed");
            }

            return saveRequested;
        }

        /// <summary>
        /// Null and empty strings come back unchanged because an unset secret has nothing to
        /// decrypt; any other string is decrypted in place through the ref parameter and returned.
        /// </summary>
        private static string Decrypt(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            Enc.Decrypt(ref str);
            return str;
        }

        /// <summary>
        /// Mirrors Decrypt, but a false result from the encryptor throws, so the callers here stop
        /// before they clear a plaintext secret whose encryption failed.
        /// </summary>
        private static string Encrypt(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            if (!Enc.Encrypt(ref str))
            {
                throw new Exception("String was NOT encrypted!");
            }
            return str;
        }

        /// <summary>
        /// This delegate's own migration runs first; when it reports changes, || returns true
        /// without asking Parent.SaveNeeded.
        /// </summary>
        public override bool SaveNeeded()
        {
            return CheckForNewPasswords() || Parent.SaveNeeded();
        }

        /// <summary>
        /// Pattern shared by the Get helpers here: a plaintext value is encrypted into the
        /// Encrypted member, the plaintext member is emptied, and the value is returned with true;
        /// otherwise the stored ciphertext is decrypted and returned with false.
        /// </summary>
        private bool GetDataProtectionPassword(out string password)
        {
            var pwd = Parent.DataProtectionPassword;
            
            // Unlike the other helpers, this one uses IsNullOrWhiteSpace, so a plaintext value of
            // only spaces is left in place and the encrypted member is read instead.
            if (!string.IsNullOrWhiteSpace(pwd))
            {
                // Encrypting before blanking matters: if Encrypt throws, the plaintext member
                // still holds the password and nothing is lost.
                Parent.DataProtectionPasswordEncrypted = Encrypt(pwd);
                Parent.DataProtectionPassword = string.Empty;
                password = pwd;
                return true;
            }
            
            // Example: with the plaintext member empty and the encrypted member holding
            // ciphertext, the caller gets the decrypted text and false; with both empty it gets
            // that same empty or null value.
            password = Decrypt(Parent.DataProtectionPasswordEncrypted);
            return false;
        }

        /// <summary>
        /// Reading this property can rewrite Parent, because the helper migrates a pending
        /// plaintext value before returning; the helper's boolean result is discarded.
        /// </summary>
        public override string DataProtectionPassword
        {
            get
            {
                GetDataProtectionPassword(out var pwd);
                return pwd;
            }
        }
        
        /// <summary>
        /// Same migration, but with an empty check rather than a whitespace check, so a
        /// whitespace-only ADPassword does get encrypted.
        /// </summary>
        private bool GetActiveDirectoryPassword(out string pwd)
        {
            var password = Parent.ADPassword;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.ADPasswordEncrypted = Encrypt(password);
                Parent.ADPassword = string.Empty;   
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.ADPasswordEncrypted);
            return false;
        }

        public override string ADPassword
        {
            get
            {
                GetActiveDirectoryPassword(out var pwd);
                return pwd;
            }
        }

        /// <summary>
        /// Reading this encrypts a pending plaintext account forest password as a side effect, then
        /// returns the decrypted value.
        /// </summary>
        public override string ADAccountForestPassword
        {
            get
            {
                GetActiveDirectoryAccountForestPassword(out var pwd);
                return pwd;
            }
        }

        private bool GetActiveDirectoryAccountForestPassword(out string pwd)
        {
            var password = Parent.ADAccountForestPassword;
            if (!string.IsNullOrEmpty(password))
            {
                Parent.ADAccountForestPasswordEncrypted = Encrypt(password);
                Parent.ADAccountForestPassword = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.ADAccountForestPasswordEncrypted);
            return false;
        }
        
        /// <summary>
        /// Azure client secret follows the same encrypt-then-blank rule as the AD password.
        /// </summary>
        private bool GetAzureClientSecretKey(out string key)
        {
            var pwd = Parent.AzureClientSecretKey;
            if (!string.IsNullOrEmpty(pwd))
            {
                Parent.AzureClientSecretKeyEncrypted = Encrypt(pwd);
                Parent.AzureClientSecretKey = string.Empty;
                key = pwd;
                return true;
            }
            key = Decrypt(Parent.AzureClientSecretKeyEncrypted);
            return false;
        }

        public override string AzureClientSecretKey
        {
            get
            {
                GetAzureClientSecretKey(out var key);
                return key;
            }
        }

        /// <summary>
        /// The consent app key follows the same rule, and its decrypted value is what the
        /// ConsentAppSecretKey override returns.
        /// </summary>
        private bool GetConsentAppSecretKey(out string key)
        {
            var appKey = Parent.ConsentAppSecretKey;
            if (!string.IsNullOrEmpty(appKey))
            {
                Parent.ConsentAppSecretKeyEncrypted = Encrypt(appKey);
                Parent.ConsentAppSecretKey = string.Empty;
                key = appKey;
                return true;
            }
            key = Decrypt(Parent.ConsentAppSecretKeyEncrypted);
            return false;
        }

        public override string ConsentAppSecretKey
        {
            get
            {
                GetConsentAppSecretKey(out var key);
                return key;
            }
        }
        
        private bool GetDatabasePasswordAdmin(out string pwd)
        {
            var password = Parent.DatabasePasswordAdmin;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.DatabasePasswordAdminEncrypted = Encrypt(password);
                Parent.DatabasePasswordAdmin = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.DatabasePasswordAdminEncrypted);
            return false;
        }

        /// <summary>
        /// Builds the admin connection on demand from Parent's raw format string, and returns null
        /// when no raw string is configured, so callers must handle a missing admin database.
        /// </summary>
        public override ToolConfig.DatabaseConnection DatabaseConnectionAdmin
        {
            get
            {
                if (string.IsNullOrEmpty(Parent.DatabaseConnectionStringAdminRaw))
                {
                    return null;
                }
                var connstr = Parent.DatabaseConnectionStringAdminRaw;
                GetDatabasePasswordAdmin(out var pwd);

                // The raw string is a composite format: {0} server, {1} database name, {2} user,
                // {3} the decrypted password, {4} provider. Example: "Server={0};Database={1}"
                // with server db1 and name msx yields "Server=db1;Database=msx", and arguments the
                // format does not reference are ignored.
                var str = string.Format(connstr, Parent.DatabaseServerAdmin, Parent.DatabaseNameAdmin, Parent.DatabaseUserAdmin, pwd,
                    Parent.DatabaseProviderAdmin);
                // The formatted string goes through AdaptForDatabaseType with the admin database
                // type cast to long, and its true flag matches UseSqlClient = true.
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = true,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) Parent.DatabaseTypeAdmin, true),
                                     Type = Parent.DatabaseTypeAdmin
                                 };
                return result;
            }
        }

        /// <summary>
        /// Reviewer password helper with the same rules as the admin one.
        /// </summary>
        private bool GetDatabasePasswordReviewer(out string pwd)
        {
            var password = Parent.DatabasePasswordReviewer;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.DatabasePasswordReviewerEncrypted = Encrypt(password);
                Parent.DatabasePasswordReviewer = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.DatabasePasswordReviewerEncrypted);
            return false;
        }

        /// <summary>
        /// Reviewer connection, built like the admin one but from the reviewer server, name, user,
        /// password and provider.
        /// </summary>
        public override ToolConfig.DatabaseConnection DatabaseConnectionReviewer
        {
            get
            {
                if (string.IsNullOrEmpty(Parent.DatabaseConnectionStringReviewerRaw))
                {
                    return null;
                }
                var connstr = Parent.DatabaseConnectionStringReviewerRaw;
                GetDatabasePasswordReviewer(out var pwd);

                var str = string.Format(connstr, Parent.DatabaseServerReviewer, Parent.DatabaseNameReviewer, Parent.DatabaseUserReviewer, pwd,
                    Parent.DatabaseProviderReviewer);
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = true,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) Parent.DatabaseTypeReviewer, true),
                                     Type = Parent.DatabaseTypeReviewer
                                 };
                return result;
            }
        }

        private bool GetDatabasePasswordUser(out string pwd)
        {
            var password = Parent.DatabasePasswordUser;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.DatabasePasswordUserEncrypted = Encrypt(password);
                Parent.DatabasePasswordUser = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.DatabasePasswordUserEncrypted);
            return false;
        }

        /// <summary>
        /// User connection, built like the admin one from the user settings; it returns null when
        /// its raw string is empty.
        /// </summary>
        public override ToolConfig.DatabaseConnection DatabaseConnectionUser
        {
            get
            {
                if (string.IsNullOrEmpty(Parent.DatabaseConnectionStringUserRaw))
                {
                    return null;
                }
                var connstr = Parent.DatabaseConnectionStringUserRaw;
                GetDatabasePasswordUser(out var pwd);

                var str = string.Format(connstr, Parent.DatabaseServerUser, Parent.DatabaseNameUser, Parent.DatabaseUserUser, pwd,
                    Parent.DatabaseProviderUser);
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = true,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) Parent.DatabaseTypeUser, true),
                                     Type = Parent.DatabaseTypeUser
                                 };
                return result;
            }
        }

        private bool GetDatabasePasswordStatistics(out string pwd)
        {
            var password = Parent.DatabasePasswordStatistics;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.DatabasePasswordStatisticsEncrypted = Encrypt(password);
                Parent.DatabasePasswordStatistics = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.DatabasePasswordStatisticsEncrypted);
            return false;
        }

        /// <summary>
        /// Statistics connection, built like the admin one from the statistics settings.
        /// </summary>
        public override ToolConfig.DatabaseConnection DatabaseConnectionStatistics
        {
            get
            {
                if (string.IsNullOrEmpty(Parent.DatabaseConnectionStringStatisticsRaw))
                {
                    return null;
                }
                var connstr = Parent.DatabaseConnectionStringStatisticsRaw;
                GetDatabasePasswordStatistics(out var pwd);

                var str = string.Format(connstr, Parent.DatabaseServerStatistics, Parent.DatabaseNameStatistics, Parent.DatabaseUserStatistics, pwd,
                    Parent.DatabaseProviderStatistics);
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = true,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) Parent.DatabaseTypeStatistics, true),
                                     Type = Parent.DatabaseTypeStatistics
                                 };
                return result;
            }
        }

        /// <summary>
        /// Reads and writes the cache password through the IDynConfig view of Parent; the cast
        /// throws InvalidCastException if Parent does not implement IDynConfig.
        /// </summary>
        private bool GetDistributedCachePassword(out string pwd)
        {
            var password = ((IDynConfig)Parent).DistributedCachePassword;
            if(!string.IsNullOrEmpty(password))
            {
                ((IDynConfig)Parent).DistributedCachePasswordEncrypted = Encrypt(password);
                ((IDynConfig)Parent).DistributedCachePassword = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(((IDynConfig)Parent).DistributedCachePasswordEncrypted);
            return false;
        }

        /// <summary>
        /// Distributed cache connection, built like the database ones, with the server, database
        /// name, user, password, provider and type all read through IDynConfig.
        /// </summary>
        public override ToolConfig.DatabaseConnection DistributedCacheDatabaseConnection
        {
            get
            {
                if (string.IsNullOrEmpty(((IDynConfig)Parent).DistributedCacheConnectionStringRaw))
                {
                    return null;
                }
                var connstr = ((IDynConfig)Parent).DistributedCacheConnectionStringRaw;
                GetDistributedCachePassword(out var pwd);

                var str = string.Format(connstr, ((IDynConfig)Parent).DistributedCacheServer, ((IDynConfig)Parent).DistributedCacheDatabaseName, ((IDynConfig)Parent).DistributedCacheUser, pwd,
                    ((IDynConfig)Parent).DistributedCacheProvider);
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = true,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) ((IDynConfig)Parent).DistributedCacheDatabaseType, true),
                                     Type = ((IDynConfig)Parent).DistributedCacheDatabaseType
                                 };
                return result;
            }
        }
        
        private bool GetDatabasePasswordWebClientDb(out string pwd)
        {
            var password = Parent.DatabasePasswordWebClientDB;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.DatabasePasswordWebClientDBEncrypted = Encrypt(password);
                Parent.DatabasePasswordWebClientDB = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.DatabasePasswordWebClientDBEncrypted);
            return false;
        }

        /// <summary>
        /// WebClient database connection, built like the admin one from the WebClientDB settings.
        /// </summary>
        public override ToolConfig.DatabaseConnection DatabaseConnectionWebClientDB
        {
            get
            {
                if (string.IsNullOrEmpty(Parent.DatabaseConnectionStringWebClientDBRaw))
                {
                    return null;
                }
                var connstr = Parent.DatabaseConnectionStringWebClientDBRaw;
                GetDatabasePasswordWebClientDb(out var pwd);

                var str = string.Format(connstr, Parent.DatabaseServerWebClientDB, Parent.DatabaseNameWebClientDB, Parent.DatabaseUserWebClientDB, pwd,
                    Parent.DatabaseProviderWebClientDB);
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = true,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) Parent.DatabaseTypeWebClientDB, true),
                                     Type = Parent.DatabaseTypeWebClientDB
                                 };
                return result;
            }
        }

        /// <summary>
        /// Unlike the other connection getters, this one builds an entity whose connection string
        /// keeps the bracketed tokens [ADOServer], [ADODatabase], [ADOUser] and [ADOPwd] in the
        /// server, database, user and password slots, while the real values go into separate
        /// fields.
        /// </summary>
        public override TNT.DatabaseConnection DatabaseConnectionWebClientRaw
        {
            get
            {
                var result = TNT.Poco.Services.CreateEntity<TNT.DatabaseConnection>();
                result.DisplayName = "WebClient database";
                result.ConnectionString = string.Format(Parent.DatabaseConnectionStringWebClientDBRaw, "[ADOServer]", "[ADODatabase]", "[ADOUser]", "[ADOPwd]",
                                                         Parent.DatabaseProviderWebClientDB);
                result.DBType = (long) Parent.DatabaseTypeWebClientDB;
                result.Server = Parent.DatabaseServerWebClientDB;
                result.Database = Parent.DatabaseNameWebClientDB;
                result.User = Parent.DatabaseUserWebClientDB;
                // The password is still decrypted, and migrated first if pending in plaintext, and
                // the decrypted value is stored on the entity.
                GetDatabasePasswordWebClientDb(out var pwd);
                result.Password = pwd;
                return result;
            }
        }

        /// <summary>
        /// Called only from DatabaseConnectionConfig, so a plaintext config password is encrypted
        /// when that connection is built.
        /// </summary>
        private bool GetDatabasePasswordConfig(out string pwd)
        {
            var password = Parent.DatabasePasswordConfig;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.DatabasePasswordConfigEncrypted = Encrypt(password);
                Parent.DatabasePasswordConfig = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.DatabasePasswordConfigEncrypted);
            return false;
        }

        public override ToolConfig.DatabaseConnection DatabaseConnectionConfig
        {
            get
            {
                // Returns null when either the raw format string or the config database name is
                // empty, while the other connections check only the raw string.
                if (string.IsNullOrEmpty(Parent.DatabaseConnectionStringConfigRaw) || string.IsNullOrEmpty(Parent.DatabaseNameConfig))
                {
                    return null;
                }
                var connstr = Parent.DatabaseConnectionStringConfigRaw;
                GetDatabasePasswordConfig(out var pwd);

                var str = string.Format(connstr, Parent.DatabaseServerConfig, Parent.DatabaseNameConfig, Parent.DatabaseUserConfig, pwd,
                    Parent.DatabaseProviderConfig);
                // The config connection sets UseSqlClient to false and passes false to
                // AdaptForDatabaseType, unlike every other connection built in this class.
                var result = new ToolConfig.DatabaseConnection
                                 {
                                     UseSqlClient = false,
                                     ConnectionString = MelvoRa.Gemini.Tenant.Services.AdaptForDatabaseType(str, (long) Parent.DatabaseTypeConfig, false),
                                     Type = Parent.DatabaseTypeConfig
                                 };
                return result;
            }
        }

        private bool GetAllAccessPassword(out string pwd)
        {
            var password = Parent.AllAccessPassword;
            if(!string.IsNullOrEmpty(password))
            {
                Parent.AllAccessPasswordEncrypted = Encrypt(password);
                Parent.AllAccessPassword = string.Empty;
                pwd = password;
                return true;
            }
            pwd = Decrypt(Parent.AllAccessPasswordEncrypted);
            return false;
        }

        /// <summary>
        /// Returns the decrypted all-access password, after encrypting a pending plaintext value
        /// first.
        /// </summary>
        public override string AllAccessPassword
        {
            get
            {
                GetAllAccessPassword(out var pwd);
                return pwd;
            }
        }

        /// <summary>
        /// Scripting user passwords are hashed, not encrypted: the plaintext is replaced by
        /// HashingHelper.CreateSha256Hash output and cleared, so it cannot be read back. Every user
        /// is visited, and the result is true if at least one changed.
        /// </summary>
        private bool CheckForNewScriptingUserPasswords()
        {
            var saveRequested = false;

            foreach (var scriptingUser in Parent.ScriptingUsers)
            {
                if (!string.IsNullOrEmpty(scriptingUser.Password))
                {
                    scriptingUser.PasswordHash = HashingHelper.CreateSha256Hash(scriptingUser.Password);
                    scriptingUser.Password = string.Empty;
                    saveRequested = true;
                }
            }

            return saveRequested;
        }
        
    }
}
