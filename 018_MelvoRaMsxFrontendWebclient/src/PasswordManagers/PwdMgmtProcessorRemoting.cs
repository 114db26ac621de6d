/*
 * Implements the password processor by calling a remote mail server over legacy remoting, with one
 * remote call per operation. Each operation gets a fresh client through the RemotingClient
 * property and sends the configured password-manager identifier along with its own arguments. Most
 * operations time themselves and log the elapsed milliseconds in a finally block. Listing entries
 * is the heavy path: the server returns XML, which is loaded into an XML database, given an
 * all-access password chosen per request and read into PasswordEntry objects. The instance holds
 * only settings fixed at construction, so calls share no mutable state.
 */
#nullable enable

using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Mail.Msx.Remoting;
using TC;
using Microsoft.Extensions.Options;
using System;
using System.Diagnostics;
using System.Reflection;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers
{
    /// <summary>
    /// Class <c>PwdMgmtProcessorRemoting</c> implements the
    /// password management of the WebClient completely via
    /// .NET Remoting (Legacy)
    /// </summary>
    internal class PwdMgmtProcessorRemoting : IPwdMgmtProcessor
    {
        #region Private Members


        /// <summary>
        /// Minimum remoting timeout in seconds. The RemotingClient getter raises a lower client
        /// timeout to this value but never lowers a higher one.
        /// </summary>
        private const int TimeoutSeconds = 180;

        private readonly ICurrentUserService _currentUserService;
        private readonly ICurrentUserAllAccessPasswordService _allAccessPasswordService;
        /// <summary>
        /// Taken from the options monitor once, at construction, so later configuration reloads are
        /// not seen by this instance.
        /// </summary>
        private readonly WebClientConfiguration _configurationWebClient;
        /// <summary>
        /// Password-manager identifier sent with the remote calls. GetPasswordEntries treats an
        /// empty or whitespace value as "no manager" and calls the unscoped listing, while every
        /// other method sends the value as it is.
        /// </summary>
        private readonly string _pwdMgrIdentifier;

        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly string _server;
        private readonly string _username;

        #endregion Private Members

        #region Public constructors 

        /// <summary>
        /// No argument is validated here, so a null factory or service fails only when a method
        /// first uses it.
        /// </summary>
        public PwdMgmtProcessorRemoting(
            string servername,
            string username,
            string pwdmgrid,
            IRemotingClientFactory remotingClientFactory,
            ICurrentUserService currentUserService,
            ICurrentUserAllAccessPasswordService allAccessPasswordService,
            IOptionsMonitor<WebClientConfiguration> configurationWebClient)
        {
            _pwdMgrIdentifier = pwdmgrid;

            _remotingClientFactory = remotingClientFactory;
            _currentUserService = currentUserService;
            _allAccessPasswordService = allAccessPasswordService;
            _configurationWebClient = configurationWebClient.CurrentValue;

            _username = username;
            _server = servername;
        }

        #endregion Public constructors 

        #region Private Properties

        /// <summary>
        /// Each read creates a new client for the stored server and user, so a method that reads
        /// this property twice gets two clients. Example: a factory client with a 60-second timeout
        /// is raised to 180, while one with 300 keeps 300.
        /// </summary>
        private MelvoRa.Mail.Msx.Remoting.Client RemotingClient
        {
            get
            {
                var oClient = _remotingClientFactory.CreateRemotingClient(_server, _username, true);

                if (TimeoutSeconds > ((IRemotingInitializer)oClient).TimeoutSeconds)
                    ((IRemotingInitializer)oClient).TimeoutSeconds = TimeoutSeconds;

                return oClient;
            }
        }

        #endregion Private Properties

        #region Public Methods

        /// <summary>
        /// The loaded collection is returned directly. Any exception from the remote call, XML
        /// parsing or loading propagates, and the timing is still logged first.
        /// </summary>
        public SellenorDBCollection<PasswordEntry> GetPasswordEntries(SellenorDBSelector selector)
        {
            // This is a raw stopwatch timestamp. The finally block turns the difference into a
            // TimeSpan and logs it even when the remote call or the XML loading throws.
            var time = Stopwatch.GetTimestamp();

            try
            {
                // A null selector is sent as an empty string instead of causing a failure.
                var sSelector = selector?.Serialize(false) ?? string.Empty;

                var pwdEntries = string.IsNullOrWhiteSpace(_pwdMgrIdentifier)
                    ? RemotingClient.PwdMgmtGetEntries(sSelector)
                    : RemotingClient.PwdMgmtGetEntriesByMgr(_pwdMgrIdentifier, sSelector);

                // The server's reply is an XML string that the XML database parses. Its schema set
                // is registered globally before the database is opened.
                var pwdDatabase = new SellenorDBDatabaseXML(pwdEntries, null);

                TC.Root.RegisterSchema(pwdDatabase.SchemaSet);

                pwdDatabase.Open();

                // The crypt engine is assigned after Open but before the context is created and
                // the entities are loaded. When there is a current user, that user's all-access
                // password is used; otherwise the password comes from the remoting configuration.
                pwdDatabase.CryptEngine = new SellenorDBCryptPassword(
                    _currentUserService.HasCurrentUser()
                        ? _allAccessPasswordService.GetAllAccessPassword()
                        : _configurationWebClient.RemotingConfiguration.AllAccessPassword);

                var context = pwdDatabase.CreateContext();

                context.CacheAllSchemata(true);

                context.LoadEntities<PasswordEntry>(out var entries);
                // Sorting uses the selector's Sorter and is skipped when the selector is null. In
                // that case entries come back in the order the loader produced them.
                if (selector != null)
                    entries.Apply(selector.Sorter);

                return entries;
            }

            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                // TimestampToTicks converts stopwatch units to TimeSpan ticks. The cast to long in
                // the log call truncates, so 2.9 ms is logged as 2.
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }


        public bool DeletePasswordEntries(SellenorDBSelector selector, bool purge)
        {
            var time = Stopwatch.GetTimestamp();

            try

            {
                // Uses the same null-to-empty rule as the listing, but the manager identifier is
                // sent even when it is empty, and the server's boolean is returned unchanged.
                var sSelector = (selector != null) ? selector.Serialize(false) : string.Empty;

                return RemotingClient.PwdMgmtDeleteEntries(_pwdMgrIdentifier, sSelector, purge);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void AddPasswordForDomain(string domain, string password)
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                // Add and create calls pass the manager identifier first, followed by the entry's
                // fields in parameter order.
                RemotingClient.PwdMgmtAddEntryByDom(_pwdMgrIdentifier, domain, password);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void AddPasswordForRecipient(string recipient, string password, string smsRecipient = "")
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                // smsRecipient is forwarded as given, so the empty default still goes to the
                // server as an empty string.
                RemotingClient.PwdMgmtAddEntryByRecSMS(_pwdMgrIdentifier, recipient, password, smsRecipient);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void AddPasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                RemotingClient.PwdMgmtAddEntryBySndRecSMS(_pwdMgrIdentifier, sender, recipient, password, smsRecipient);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void CreatePasswordForDomain(string domain, string password)
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                RemotingClient.PwdMgmtCreateEntryByDom(_pwdMgrIdentifier, domain, password);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void CreatePasswordForRecipient(string recipient, string password, string smsRecipient = "")
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                RemotingClient.PwdMgmtCreateEntryByRecSMS(_pwdMgrIdentifier, recipient, password, smsRecipient);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void CreatePasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                RemotingClient.PwdMgmtCreateEntryBySndRecSMS(_pwdMgrIdentifier, sender, recipient, password, smsRecipient);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void UpdatePasswordForDomain(string identifier, string domain, string password)
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                // Update calls put the entry identifier before the manager identifier, which is
                // the reverse of the order used by the request and send calls.
                RemotingClient.PwdMgmtUpdateEntryByDom(identifier, _pwdMgrIdentifier, domain, password);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void UpdatePasswordForRecipient(string identifier, string recipient, string password, string smsRecipient = "")
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                RemotingClient.PwdMgmtUpdateEntryByRecSMS(identifier, _pwdMgrIdentifier, recipient, password, smsRecipient);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }

        public void UpdatePasswordForSenderAndRecipient(string identifier, string sender, string recipient, string password, string smsRecipient = "")
        {
            var time = Stopwatch.GetTimestamp();

            try
            {
                RemotingClient.PwdMgmtUpdateEntryBySndRecSMS(identifier, _pwdMgrIdentifier, sender, recipient, password, smsRecipient);
            }
            finally
            {
                var elapsed = Stopwatch.GetTimestamp() - time;
                var duration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsed));

                MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)duration.TotalMilliseconds);
            }
        }
        
        /// <summary>
        /// Unlike the other operations, this method and SendPasswordEntry have no timing block, so
        /// their duration is not logged and exceptions propagate directly.
        /// </summary>
        public string RequestPassword(string identifier)
        {
            return RemotingClient.PwdMgmtGetPasswordByIdentifier(_pwdMgrIdentifier, identifier);
        }

        public void SendPasswordEntry(string identifier, string recipient)
        {
            // Only the manager identifier, the entry identifier and the recipient are sent; no
            // password passes through this method.
            RemotingClient.PwdMgmtSendPasswordByIdentifier(_pwdMgrIdentifier, identifier, recipient);
        }

        #endregion Public Methods
    }

}
