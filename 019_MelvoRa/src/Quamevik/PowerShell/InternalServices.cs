/*
 * Creates and opens PowerShell runspaces for Exchange in several ways: a WSMan session to the
 * online service with Basic or implicit credentials, a Kerberos WSMan session to a named server,
 * an in-process runspace with the Exchange snap-in, and runspaces that log in through
 * Connect-ExchangeOnline, either in process or in a separate PowerShell process. IsExoAvailable
 * checks for the ExchangeOnlineManagement module in a throwaway child process and can install it
 * there. If opening or login fails, the factory disposes the runspace and rethrows. Otherwise the
 * caller owns the opened runspace, or gets null from CreateLocalRunspace.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Msx.PowerShell;

namespace MelvoRa.Quamevik.PowerShell
{
    internal static class InternalServices
    {
        /// <summary>
        /// The server name fills the {0} slot to form the remote endpoint. RemotePowerShellUri
        /// names the Exchange session configuration that WSMan connects to.
        /// </summary>
        private const string RemotePowerShellUrlFormatString = "http://{0}/powershell";
        private const string RemotePowerShellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";
        private const string ExchangeOnlineUri = "https://outlook.office365.com/powershell-liveid/";

        /// <summary>
        /// These are minimum versions: through -MinimumVersion, a module at or above them counts as
        /// installed and is what gets installed.
        /// </summary>
        private const string ExchangeOnlineManagementVersion = "3.1.0";
        private const string PowerShellGetVersion = "2.2.5";

        /// <summary>
        /// Opens a WSMan runspace to the online endpoint and returns it open, for the caller to
        /// close and dispose.
        /// </summary>
        internal static Runspace CreateO365BasicRunspace(string username, string password)
        {
            var log = Log.PowerShell;
            // The log shows one asterisk per password character.
            log.Debug($"ExO basic: Username='{username}'; Password='{new string('*', password.Length)}'");

            var creds = PSCredential.Empty;
            if (!string.IsNullOrEmpty(username))
            {
                var secPassword = password.ToSecureString();
                creds = new PSCredential(username, secPassword);
            }

            // ReSharper disable once UseObjectOrCollectionInitializer
            var port = new WSManConnectionInfo(new Uri(ExchangeOnlineUri), RemotePowerShellUri, creds);
            // With no user name the credential stays empty, and the process's own Windows identity
            // is used through Negotiate. Otherwise the given user name and password are sent with
            // Basic.
            port.AuthenticationMechanism = creds == PSCredential.Empty
                ? AuthenticationMechanism.NegotiateWithImplicitCredential
                : AuthenticationMechanism.Basic;
            port.ProxyAuthentication = AuthenticationMechanism.Negotiate;
            // Timeouts are in milliseconds: 60 000 gives each operation one minute, and 30 000
            // gives opening thirty seconds.
            port.OperationTimeout = 60 * 1000;
            port.OpenTimeout = 30 * 1000;

            var runSpace = RunspaceFactory.CreateRunspace(port);
            // If Open throws, the runspace is closed and disposed before the exception is
            // rethrown, so the caller never receives a failed runspace and never has to free one.
            try
            {
                runSpace.Open();
            }
            catch (Exception)
            {
                runSpace.Close();
                runSpace.Dispose();
                throw;
            }

            return runSpace;
        }

        /// <summary>
        /// Always uses Kerberos. A credential is attached only when a user name is given; otherwise
        /// the empty credential leaves authentication to the current identity.
        /// </summary>
        internal static Runspace CreateRemoteRunspace(string remoteServerName, string username, string password)
        {
            var log = Log.PowerShell;
            log.Debug($"RemoteServerName='{remoteServerName}'; Username='{username}'; Password='{new string('*', password.Length)}'");
            
            var creds = PSCredential.Empty;
            if (!string.IsNullOrEmpty(username))
            {
                var secPassword = password.ToSecureString();
                creds = new PSCredential(username, secPassword);
            }

            // ReSharper disable once UseObjectOrCollectionInitializer
            var port = new WSManConnectionInfo(
                new Uri(string.Format(RemotePowerShellUrlFormatString, remoteServerName)),
                RemotePowerShellUri, creds);
            port.AuthenticationMechanism = AuthenticationMechanism.Kerberos;
            port.ProxyAuthentication = AuthenticationMechanism.Negotiate;
            port.OperationTimeout = 60 * 1000;
            port.OpenTimeout = 30 * 1000;

            var runSpace = RunspaceFactory.CreateRunspace(port);
            try
            {
                runSpace.Open();
            }
            catch (Exception)
            {
                runSpace.Close();
                runSpace.Dispose();
                throw;
            }

            return runSpace;
        }

        /// <summary>
        /// Builds an in-process runspace that loads the Exchange management snap-in. Returns null
        /// when no configuration can be created, and cleans up and rethrows when Open fails.
        /// </summary>
        internal static Runspace CreateLocalRunspace()
        {
            var runspaceConfiguration = RunspaceConfiguration.Create();
            if (runspaceConfiguration == null)
            {
                return null;
            }

            runspaceConfiguration.AddPSSnapIn("Microsoft.Exchange.Management.PowerShell.E2010", out var exception);

            var runSpace = RunspaceFactory.CreateRunspace(runspaceConfiguration);
            try
            {
                runSpace.Open();
            }
            catch (Exception)
            {
                runSpace.Close();
                runSpace.Dispose();
                throw;
            }

            return runSpace;
        }

        /// <summary>
        /// Both values are checked before anything is opened, so a blank user name or password
        /// throws ArgumentException and leaves the runspace untouched.
        /// </summary>
        private static Runspace InitializeExoRunspace(string username, string password, Runspace runSpace)
        {
            if (string.IsNullOrWhiteSpace(username)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(username));
            if (string.IsNullOrWhiteSpace(password)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(password));

            var cmd = new Command("Connect-ExchangeOnline");
            cmd.Parameters.Add("-Credential", new PSCredential(username, password.ToSecureString()));

            return InitializeExoRunspace(cmd, runSpace);
        }

        /// <summary>
        /// Logs in with a bearer access token for the given tenant instead of a password. Blank
        /// values throw before the runspace is opened.
        /// </summary>
        private static Runspace InitializeExoRunspaceWithAccessToken(string accessToken, string tenantId, Runspace runSpace)
        {
            if (string.IsNullOrWhiteSpace(accessToken)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(accessToken));
            if (string.IsNullOrWhiteSpace(tenantId)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));

            var cmd = new Command("Connect-ExchangeOnline");
            cmd.Parameters.Add("-AccessToken", accessToken);
            cmd.Parameters.Add("-Organization", tenantId);

            return InitializeExoRunspace(cmd, runSpace);
        }

        /// <summary>
        /// Opens the runspace, then runs the login command in a pipeline on it. A failure at either
        /// step closes and disposes the runspace and rethrows. On success the same runspace is
        /// returned, now logged in.
        /// </summary>
        private static Runspace InitializeExoRunspace(Command loginCommand, Runspace runSpace)
        {
            // try to open, if this fails close the runspace
            try
            {
                runSpace.Open();
            }
            catch (Exception)
            {
                runSpace.Close();
                runSpace.Dispose();
                throw;
            }

            // ReSharper disable once UseObjectOrCollectionInitializer
            using (var pipeline = runSpace.CreatePipeline())
            {
                pipeline.Commands.Add(loginCommand);
                try
                {
                    pipeline.Invoke();
                }
                catch (Exception)
                {
                    runSpace.Close();
                    runSpace.Dispose();
                    throw;
                }
            }

            return runSpace;
        }

        /// <summary>
        /// A module counts as installed only when Get-InstalledModule returns at least one object
        /// for the name and minimum version.
        /// </summary>
        private static bool IsModuleInstalled(Runspace runSpace, string name, string version = null)
        {
            using (var pipeline = runSpace.CreatePipeline())
            {
                var cmd = new Command("Get-InstalledModule");
                cmd.Parameters.Add("-Name", name);
                if (!string.IsNullOrWhiteSpace(version))
                {
                    cmd.Parameters.Add("-MinimumVersion", version);
                }
                pipeline.Commands.Add(cmd);
                var outObj = pipeline.Invoke();

                return outObj.Count != 0;
            }
        }

        // ReSharper disable once UnusedMethodReturnValue.Local
        private static bool InstallModule(Runspace runSpace, string name, string version = null)
        {
            // Errors are logged and turned into false rather than thrown, so callers must check
            // the module again to know the outcome.
            try
            {
                using (var pipeline = runSpace.CreatePipeline())
                {
                    var cmd = new Command("Install-Module");
                    cmd.Parameters.Add("-Name", name);
                    if (!string.IsNullOrWhiteSpace(version))
                    {
                        cmd.Parameters.Add("-MinimumVersion", version);
                    }
                    // -Force makes the install go ahead without asking for confirmation.
                    cmd.Parameters.Add("-Force");
                    pipeline.Commands.Add(cmd);
                    pipeline.Invoke();

                    return true;
                }
            }
            catch (Exception ex)
            {
                var log = Log.PowerShell;
                log.Warn($"Module '{name}' was *not* installed: {ex.Message}");
                log.Debug(ex.StackTrace);
                return false;
            }
        }

        private static bool IsExchangeOnlineManagementInstalled(Runspace runspace)
        {
            return IsModuleInstalled(runspace, "ExchangeOnlineManagement", ExchangeOnlineManagementVersion);
        }

        private static bool InstallExchangeOnlineManagement(Runspace runspace)
        {
            return InstallModule(runspace, "ExchangeOnlineManagement", ExchangeOnlineManagementVersion);
        }

        private static bool IsPowerShellGetInstalled(Runspace runspace)
        {
            return IsModuleInstalled(runspace, "PowerShellGet", PowerShellGetVersion);
        }

        private static bool InstallPowerShellGet(Runspace runspace)
        {
            return InstallModule(runspace, "PowerShellGet", PowerShellGetVersion);
        }

        // ReSharper disable once UnusedMethodReturnValue.Global
        internal static bool IsExoAvailable(bool tryInstall)
        {
            // Works in a separate PowerShell process so the module check and install do not touch
            // the current process. It returns true at once if the module is present. If tryInstall
            // is false it returns false. Otherwise it installs and then checks again. Any
            // exception yields false.
            using (var p = new PowerShellProcessInstance())
            {
                p.Process.Start();

                using (var runspace = RunspaceFactory.CreateOutOfProcessRunspace(new TypeTable(new string[] { }), p))
                {
                    try
                    {
                        runspace.Open();

                        if (IsExchangeOnlineManagementInstalled(runspace))
                        {
                            runspace.Close();
                            return true;
                        }

                        if (!tryInstall)
                        {
                            runspace.Close();
                            return false;
                        }

                        // Install-Module comes from PowerShellGet, so PowerShellGet is brought up
                        // to its minimum version first.
                        if (!IsPowerShellGetInstalled(runspace))
                        {
                            InstallPowerShellGet(runspace);
                        }

                        InstallExchangeOnlineManagement(runspace);

                        // The result comes from this second check, because InstallModule swallows
                        // its errors.
                        var installed = IsExchangeOnlineManagementInstalled(runspace);

                        runspace.Close();

                        return installed;
                    }
                    catch (Exception)
                    {
                        runspace.Close();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Uses a default in-process runspace and logs in with user name and password.
        /// </summary>
        internal static Runspace CreateExoRunspace(string username, string password)
        {
            Log.PowerShell.Debug($"ExO modern: Username='{username}'; Password='{new string('*', password.Length)}'");

            var runSpace = RunspaceFactory.CreateRunspace();
            
            return InitializeExoRunspace(username, password, runSpace);
        }

        /// <summary>
        /// Runs in the caller's external PowerShell process. The process stays owned by the caller,
        /// while the returned runspace is the caller's to dispose.
        /// </summary>
        internal static Runspace CreateExoRunspace(UserPasswordCredentials credentials, PowerShellProcessInstance externalProcess)
        {
            Log.PowerShell.Debug($"ExO modern external: Username='{credentials.Username}'; Password='{new string('*', credentials.Password.Length)}'");

            var runSpace = RunspaceFactory.CreateOutOfProcessRunspace(new TypeTable(new string[] { }), externalProcess);

            return InitializeExoRunspace(credentials.Username, credentials.Password, runSpace);
        }

        /// <summary>
        /// Logs in with the given access token and the credentials' tenant ID. Only ClientId and
        /// TenantId are logged.
        /// </summary>
        internal static Runspace CreateExoRunspace(ClientSecretCredentials credentials, string accessToken, PowerShellProcessInstance externalProcess)
        {
            Log.PowerShell.Debug($"ExO modern external: ClientId='{credentials.ClientId}' TenantId='{credentials.TenantId}'");

            var runSpace = RunspaceFactory.CreateOutOfProcessRunspace(new TypeTable(new string[] { }), externalProcess);

            return InitializeExoRunspaceWithAccessToken(accessToken, credentials.TenantId, runSpace);
        }
    }
}
