/*
 * Authenticates a client by its key. Registering and unregistering a user session are passed to
 * the injected persistence. A lookup by key returns the stored user only when the key is given, is
 * known, and was last seen within the configured expiration time. Each public method takes
 * Stopwatch timestamps around its body and logs the elapsed milliseconds in a finally block, so
 * timing is logged even when the method throws or returns early. A failed lookup returns null with
 * a reason text instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Reflection;

using ObjAccess;
using Microsoft.Extensions.Options;

using Microsoft.Extensions.Caching.Memory;

using MelvoRa.Msx.Frontend.Webclient.Diagnostics;

using MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Roles;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// A client (<see cref="MsxWebClient.Server"/>) will be authenticated by its key. The key must not contain confidential credentials.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Authenticate by client authKey")]
    public class RegisterByClient : IRegistration
    {
        private readonly IUserPersistance _persistance;
        private readonly WebClientConfiguration _configurationWebClient;



        public RegisterByClient(IUserPersistance persistance, IOptionsMonitor<WebClientConfiguration> configurationWebClient)
        {
            _persistance = persistance;
            // The configuration value is read once here, and GetUser later takes its
            // ExpirationTime from it.
            _configurationWebClient = configurationWebClient.CurrentValue;
        }

        /// <summary>
        /// Registers a user session.
        /// </summary>
        /// <remarks>
        /// Adds the user session to the database.
        /// </remarks>
        /// <param name="user"></param>
        /// <exception cref="ArgumentNullException"><paramref name="user"/> may not be <c>null</c>.</exception>
        public void RegisterUser(User user)
        {
            // Started before the argument check, so a rejected null user is also timed and logged.
            long startStamp = Stopwatch.GetTimestamp();
            try
            {
                if (user == null)
                {
                    throw new ArgumentNullException(nameof(user));
                }

                _persistance.RegisterUser(user);
            }
            finally
            {
                var endStamp = Stopwatch.GetTimestamp();
                Int64 scaledStampDiff = endStamp - startStamp;
                // The timestamp difference is scaled by MethodTimerHelper.TimestampToTicks to
                // build the TimeSpan, and the cast below truncates it to whole milliseconds.
                TimeSpan elapsedSpan = new TimeSpan((Int64)(MethodTimer.MethodTimerHelper.TimestampToTicks * scaledStampDiff));
                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
            }

        }

        /// <summary>
        /// Unregisters a user from database and memory
        /// </summary>
        /// <param name="user"></param>
        /// <exception cref="ArgumentNullException"><paramref name="user"/> may not be <c>null</c>.</exception>
        public User UnregisterUser(User user)
        {
            User userResult;
            long startStamp = Stopwatch.GetTimestamp();
            try
            {
                if (user == null)
                {
                    throw new ArgumentNullException(nameof(user));
                }
                _persistance.UnregisterUser(user);
                // Only reached when persistence did not throw; the method hands back the same
                // instance it was given.
                userResult = user;
            }
            finally
            {
                var endStamp = Stopwatch.GetTimestamp();
                Int64 scaledStampDiff = endStamp - startStamp;
                TimeSpan elapsedSpan = new TimeSpan((Int64)(MethodTimer.MethodTimerHelper.TimestampToTicks * scaledStampDiff));
                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
            }
            return userResult;
        }

        /// <summary>
        /// Returns the user that matches the key.
        /// </summary>
        public User GetUser(string authKey, out string reason)
        {
            long startStamp = Stopwatch.GetTimestamp();
            try
            {
                // Assigned first so the out parameter has a value on every return path.
                reason = null;

                // A null or empty key ends here without a call to persistence.
                if (string.IsNullOrEmpty(authKey))
                {
                    reason = "AuthKey was not given!";
                    return null;
                }

                var user = _persistance.GetUser(authKey);
                if (user == null)
                {
                    reason = $"AuthKey '{authKey}' was not found!";
                    return null;
                }

                // Strict comparison: with an ExpirationTime of 30 minutes, a user last seen
                // exactly 30 minutes ago still passes, while one seen 31 minutes ago yields null
                // and the expired reason. The age is measured from local DateTime.Now.
                if (DateTime.Now - user.LastSeen > this._configurationWebClient.ExpirationTime)
                {
                    reason = $"Login for AuthKey '{authKey}' has expired!";
                    return null;
                }

                reason = null;
                return user;
            }
            finally
            {
                var endStamp = Stopwatch.GetTimestamp();
                Int64 scaledStampDiff = endStamp - startStamp;
                TimeSpan elapsedSpan = new TimeSpan((Int64)(MethodTimer.MethodTimerHelper.TimestampToTicks * scaledStampDiff));
                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
            }

        }
    }
}
