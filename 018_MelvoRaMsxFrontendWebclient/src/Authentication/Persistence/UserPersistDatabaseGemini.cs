/*
 * Stores logged-in users and per-user data as rows in the database reached through the given
 * connection. Every public operation opens its own database through OpenDatabase and closes it
 * when its using scope ends, so no connection is kept between calls. Login rows are found by
 * AuthKey, and GetUser and UpdateExistingUser refresh their LastSeen. Cleanup deletes login rows
 * not seen within the expiration time before registering and looking up, and after unregistering.
 * Per-user data rows are keyed by the user's UniqueId, and Cleanup does not touch them.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence
{
    /// <summary>
    /// User persistance layer using a Gemini database.
    /// </summary>
    [DebuggerDisplay("Gemini database persistance using database '{_displayName}'")]
    public class UserPersistDatabaseGemini : IUserPersistance
    {
        /// <summary>
        /// Status domain passed to ExceptionUnauthorized when UpdateExistingUser finds no row.
        /// </summary>
        private const string StatusDomain = "Users (database)";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DatabaseConnection _connection;

        /// <summary>
        /// Sliding window for Cleanup: a login row whose LastSeen is older than now minus this span
        /// is deleted.
        /// </summary>
        private readonly TimeSpan _expirationTime;

        private readonly ILogger _logger;

        private readonly ISessionDataEncyptor _sessionDataEncyptor;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _displayName;

        /// <summary>
        /// Creates a new persistance using a database.
        /// </summary>
        /// <param name="logger">..</param>
        /// <param name="sessionDataEncyptor">..</param>
        /// <param name="name">Display purpose name.</param>
        /// <param name="connection">Database to be used as persistance.</param>
        /// <param name="expirationTime">Users will be removed from storage if they were excluded from communication for this time interval.</param>
        public UserPersistDatabaseGemini(ILogger logger, ISessionDataEncyptor sessionDataEncyptor, string name, DatabaseConnection connection, TimeSpan expirationTime)
        {
            _displayName = name;
            _connection = connection;
            _expirationTime = expirationTime;
            _logger = logger;
            _sessionDataEncyptor = sessionDataEncyptor;
        }

        /// <inheritdoc/>
        public bool RegisterUser(User user)
        {
            try
            {
                // Cleanup runs first, so expired rows are gone before the new row is added.
                Cleanup();
                // Import always inserts a fresh row and does not look for an existing row with the
                // same AuthKey. A repeated registration therefore leaves two rows, which later
                // lookups report as duplicates.
                Import(user);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one in Cleanup, is logged and turned into false, and the
                // exception is not rethrown.
                _logger.LogError("User could not be registered in database '{DisplayName}' could not be read! Reason: {ExceptionMessage}", _displayName, ex.Message);
                return false;
            }
        }

        /// <inheritdoc/>
        public bool ContainsKey(string key)
        {
            // A null or empty key answers false without touching the database.
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            // Cleanup runs first, so a key that has just expired is reported as absent.
            Cleanup();

            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(DBSchema.LoggedInUser.MemberSchema.AuthKey, key));
            using var db = OpenDatabase();
            return db.DB.Count(DBSchema.LoggedInUser.ClassSchema, sel) > 0;
        }

        /// <inheritdoc/>
        public User GetUser(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            Cleanup();

            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(DBSchema.LoggedInUser.MemberSchema.AuthKey, key));
            using var db = OpenDatabase();
            var context = db.DB.CreateContext();
            context.LoadEntities(out SellenorDBCollection<DBSchema.LoggedInUser> users, sel);
            // A key with no row, including one Cleanup has just removed, gives null.
            if (users.Count == 0)
            {
                return null;
            }

            // With duplicate keys the first loaded row wins. The warning is logged, but the call
            // still succeeds.
            var userDb = users[0];
            if (users.Count > 1)
            {
                _logger.LogWarning("Duplicate authentication key in database '{DisplayName}'! Using ID {UserID}.", _displayName, userDb.ID);
            }

            var user = Convert(userDb);
            // Touching LastSeen on each read keeps an active session alive. The returned User
            // keeps the old LastSeen, because Convert ran before this line.
            userDb.LastSeen = Cymerel.SellenorDateTime.Now;
            context.UpdateEntity(userDb);
            return user;
        }

        /// <inheritdoc/>
        public void UpdateExistingUser(User user)
        {
            // Unlike GetUser, no Cleanup runs here, so an expired row that has not yet been
            // deleted is still updated.
            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(DBSchema.LoggedInUser.MemberSchema.AuthKey, user.AuthKey));
            using var db = OpenDatabase();
            var context = db.DB.CreateContext();
            context.LoadEntities(out SellenorDBCollection<DBSchema.LoggedInUser> users, sel);
            if (users.Count == 0)
            {
                // A missing row gives callers an unauthorized error, and no row is inserted.
                throw new ExceptionUnauthorized(StatusDomain, "User '" + user.DisplayName + "' was not found in database '" + _displayName + "'!");
            }

            var userDb = users[0];
            if (users.Count > 1)
            {
                _logger.LogWarning("Duplicate authentication key in database '{DisplayName}'! Using ID {UserID}.", _displayName, userDb.ID);
            }

            // Overwrites every stored field from the User, then replaces the LastSeen that Import
            // copied with the current time.
            Import(userDb, user);

            userDb.LastSeen = Cymerel.SellenorDateTime.Now;
            context.UpdateEntity(userDb);
        }

        /// <inheritdoc/>
        public bool UnregisterUser(User user)
        {
            // A null user or an empty AuthKey returns false without opening the database.
            if (user == null)
            {
                return false;
            }

            var key = user.AuthKey;
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(DBSchema.LoggedInUser.MemberSchema.AuthKey, key));
            using var db = OpenDatabase();
            // Deletes every row with this key, so duplicates go together. Cleanup then also purges
            // expired rows.
            var res = db.DB.Delete(DBSchema.LoggedInUser.ClassSchema, sel);
            Cleanup();
            // True when at least one row was deleted.
            return res > 0;
        }

        /// <inheritdoc/>
        public int Count
        {
            get
            {
                using var db = OpenDatabase();
                // The database count is a long, and values above int.MaxValue are clamped:
                // 3,000,000,000 rows report 2,147,483,647. No Cleanup runs, so expired rows that
                // are still stored are counted.
                return (int)Math.Min(db.DB.Count(DBSchema.LoggedInUser.ClassSchema, null), int.MaxValue);
            }
        }

        /// <inheritdoc/>
        public string GetUserSpecificData(User user)
        {
            // With create false, a user without stored data gets null and no row is made.
            var data = GetSpecificDataForUser(user, false);
            if (data == null)
            {
                return null;
            }

            // Reading the data also refreshes the row's LastSeen.
            data.LastSeen = Cymerel.SellenorDateTime.Now;

            data.DBContext.UpdateEntity(data);

            return data.Userdata;
        }

        /// <inheritdoc/>
        public void SaveUserSpecificData(User user, string data)
        {
            // With create true, a missing row is created here and saved by UpdateEntity below.
            var d = GetSpecificDataForUser(user, true);
            d.Userdata = data;
            d.LastSeen = Cymerel.SellenorDateTime.Now;
            d.DBContext.UpdateEntity(d);
        }

        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase()
        {
            // Builds a new database object on each call from the connection type and string,
            // registers the schema root and sets a crypt engine before Open. The caller owns the
            // result and must dispose it.
            var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByType(_connection.Type, _connection.ConnectionString, true));
            db.DisplayName = _displayName;
            DBSchema.Root.RegisterSchema(db.SchemaSet);
            db.CryptEngine = new SellenorDBCrypt();
            db.Open();

            return db;
        }

        private void Import(User user)
        {
            using var db = OpenDatabase();
            var context = db.DB.CreateContext();
            // CreateInstance makes a new row, and UpdateEntity below persists it.
            var acc = context.CreateInstance<DBSchema.LoggedInUser>();
            Import(acc, user);
            context.UpdateEntity(acc);
        }

        private void Import(DBSchema.LoggedInUser u, User user)
        {
            u.AllowedLocations = new Cymerel.SellenorWStringArray(user.AllowedLocations);
            u.AllowedUserLocations = new Cymerel.SellenorWStringArray(user.AllowedUserLocations);
            u.AltEmail = new Cymerel.SellenorWStringArray(user.AltEmail);
            u.AuthKey = user.AuthKey;
            u.DisplayName = user.DisplayName;
            // A null Email is stored as an empty string; the other fields are copied as given.
            u.Email = user.Email ?? string.Empty;
            u.LastSeen = new Cymerel.SellenorDateTime(user.LastSeen, true);
            u.Username = user.Username;
            u.UniqueId = user.UniqueId;
        }

        private long Cleanup()
        {
            // Example: with a 30-minute expiration at 12:00, rows with LastSeen before 11:30 are
            // deleted.
            var earliest = Cymerel.SellenorDateTime.Now - new Cymerel.SellenorDuration(_expirationTime);
            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(DBSchema.LoggedInUser.MemberSchema.LastSeen, earliest, SellenorDBFilter.Compare.LT));
            using var db = OpenDatabase();
            // Returns the number of deleted rows, which the callers shown ignore.
            return db.DB.Delete(DBSchema.LoggedInUser.ClassSchema, sel);
        }

        /// <summary>
        /// Inverse of Import: it attaches the session data encryptor to the new User and reads
        /// LastSeen back as local time.
        /// </summary>
        private User Convert(DBSchema.LoggedInUser user) => new User(_sessionDataEncyptor)
        {
            AllowedLocations = user.AllowedLocations.AsArray(),
            AllowedUserLocations = user.AllowedUserLocations.AsArray(),
            AltEmail = user.AltEmail.AsArray(),
            AuthKey = user.AuthKey,
            DisplayName = user.DisplayName,
            Email = user.Email,
            LastSeen = user.LastSeen.AsLOCAL().DateTime,
            Username = user.Username,
            UniqueId = user.UniqueId
        };

        private DBSchema.UserSpecificData GetSpecificDataForUser(User user, bool create)
        {
            var sel = new SellenorDBSelector(true);
            // The Username column is matched against the user's UniqueId, the same value written
            // when a row is created below.
            sel.AddNode(
                SellenorDBFilter.F(DBSchema.UserSpecificData.MemberSchema.Username, user.UniqueId, SellenorDBFilter.Compare.EQ, false));

            using var db = OpenDatabase();
            var context = db.DB.CreateContext();
            context.LoadEntities(out SellenorDBCollection<DBSchema.UserSpecificData> userdatas, sel);
            if (userdatas.Count == 0)
            {
                if (!create)
                {
                    return null;
                }

                // The new row is not saved here; the caller sets its data and calls UpdateEntity.
                var newdata = context.CreateInstance<DBSchema.UserSpecificData>();
                newdata.Username = user.UniqueId;
                return newdata;
            }

            // With duplicates the first loaded row is used and a warning is logged.
            var data = userdatas[0];
            if (userdatas.Count > 1)
            {
                _logger.LogWarning("Duplicate user data for user '{Username}' in database '{DisplayName}'! Using ID {UserID}.", user.Username, _displayName, data.ID);
            }

            return data;
        }
    }
}
