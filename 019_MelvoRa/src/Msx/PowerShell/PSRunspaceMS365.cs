/*
 * Opens Exchange Online runspaces in a separate PowerShell process, using either username and
 * password or client secret credentials. OpenAsync first checks availability through
 * IsExoAvailable, then starts a new process, authenticates, and returns a wrapper that owns both
 * the runspace and the process. Disposing that wrapper closes the runspace and then disposes the
 * process, so every OpenAsync result must be disposed. The client secret path acquires an app-only
 * access token before it creates the runspace.
 */
using System.Threading.Tasks;

namespace MelvoRa.Msx.PowerShell
{
    public class PSRunspaceMS365 : IPSRunspace, System.IDisposable
    {
        /// <summary>
        /// Fixed by whichever constructor is used; exactly one of the two credential fields below
        /// is set, and this flag says which.
        /// </summary>
        private readonly bool _useClientCredentialFlow;
        private readonly UserPasswordCredentials _userPasswordCredentials;
        private readonly ClientSecretCredentials _clientSecretCredentials;

        public PSRunspaceMS365(UserPasswordCredentials credentials)
        {
            // A null argument throws at once, so OpenAsync can rely on the chosen credentials
            // being present.
            _userPasswordCredentials = credentials ?? throw new System.ArgumentNullException(nameof(credentials));
            _useClientCredentialFlow = false;
        }

        public PSRunspaceMS365(ClientSecretCredentials credentials)
        {
            _clientSecretCredentials = credentials ?? throw new System.ArgumentNullException(nameof(credentials));
            _useClientCredentialFlow = true;
        }

        public async Task<IRunspaceWrapper> OpenAsync()
        {
            // Throws PSRunspaceException before any process is started when the module check
            // fails.
            if (!InternalServices.IsExoAvailable(true))
                throw CreatePowerShellModuleNotInstalledException();
            
            if (_useClientCredentialFlow)
            {
                // Both paths pass mustDispose true, so the caller owns the returned wrapper and
                // must dispose it.
                return await RunspaceExternalWrapper.Create(_clientSecretCredentials, true);
            }

            return await RunspaceExternalWrapper.Create(_userPasswordCredentials, true);
        }

        /// <summary>
        /// Holds no process or runspace itself; those belong to the wrappers that OpenAsync
        /// returns.
        /// </summary>
        public void Dispose()
        {
        }
        
        private static PSRunspaceException CreatePowerShellModuleNotInstalledException() =>
            new PSRunspaceException("Create PowerShell Runspace failed. Required Module ExchangeOnlineManagement not installed.");

        /// <summary>
        /// Adapts a Runspace to IRunspaceWrapper; MustDispose decides whether Dispose closes the
        /// runspace or leaves it to its owner.
        /// </summary>
        private class RunspaceWrapper : IRunspaceWrapper
        {
            private RunspaceWrapper(System.Management.Automation.Runspaces.Runspace runspace, bool mustDispose)
            {
                MyRunspace = runspace;
                MustDispose = mustDispose;
            }
            
            /// <summary>
            /// Lets a subclass start with no runspace and assign MyRunspace once its own resources
            /// are set up.
            /// </summary>
            protected RunspaceWrapper(bool mustDispose) : this(null, mustDispose)
            {
            }

            protected bool MustDispose { get; }

            /// <summary>
            /// Readable only inside this class; subclasses can set it but cannot read it.
            /// </summary>
            protected System.Management.Automation.Runspaces.Runspace MyRunspace { private get; set; }

            public System.Management.Automation.Runspaces.Pipeline CreatePipeline()
            {
                return MyRunspace.CreatePipeline();
            }

            public virtual void Dispose()
            {
                if (!MustDispose)
                    return;

                // Close ends the runspace before Dispose releases it; the null checks cover a
                // subclass that never assigned one.
                MyRunspace?.Close();
                MyRunspace?.Dispose();
            }
        }

        /// <summary>
        /// Adds ownership of the external PowerShell process that hosts the runspace.
        /// </summary>
        private class RunspaceExternalWrapper : RunspaceWrapper
        {
            private readonly System.Management.Automation.Runspaces.PowerShellProcessInstance _externalProcess;
            
            private RunspaceExternalWrapper(System.Management.Automation.Runspaces.PowerShellProcessInstance processInstance, 
                System.Management.Automation.Runspaces.Runspace runspace, bool mustDispose) : base(mustDispose)
            {
                _externalProcess = processInstance;
                MyRunspace = runspace;
            }

            /// <summary>
            /// Runs synchronously and returns a completed task; the runspace is created on the
            /// process that was just started.
            /// </summary>
            public static Task<RunspaceExternalWrapper> Create(UserPasswordCredentials credentials, bool mustDispose)
            {
                var powershellInstance = StartPowerShellProcessInstance();
                var runspace = InternalServices.CreateExoRunspace(credentials, powershellInstance);
                return Task.FromResult(new RunspaceExternalWrapper(powershellInstance, runspace, mustDispose));
            }

            public static async Task<RunspaceExternalWrapper> Create(ClientSecretCredentials credentials,
                bool mustDispose)
            {
                // The process starts before the token request, so a failed request disposes it
                // here, since no wrapper exists to dispose it.
                var powershellInstance = StartPowerShellProcessInstance();

                // The token comes from MSAL's client credential flow, using the app's client id,
                // secret and tenant, scoped to the Exchange Online resource.
                Microsoft.Identity.Client.AuthenticationResult clientSecretAuth;
                try
                {
                    clientSecretAuth = await Microsoft.Identity.Client.ConfidentialClientApplicationBuilder.Create(credentials.ClientId)
                        .WithClientSecret(credentials.ClientSecret)
                        .WithTenantId(credentials.TenantId)
                        .Build().AcquireTokenForClient(
                            new[] { "https://outlook.office365.com/.default" })
                        .ExecuteAsync();
                }
                catch (System.Exception ex)
                {
                    powershellInstance.Dispose();
                    throw new PSRunspaceException("Create PowerShell Runspace failed. Acquire token for client failed.",
                        ex);
                }

                // The acquired access token is passed together with the credentials and the
                // running process to create the runspace.
                var runspace =
                    InternalServices.CreateExoRunspace(credentials, clientSecretAuth.AccessToken, powershellInstance);
                return new RunspaceExternalWrapper(powershellInstance, runspace, mustDispose);
            }

            /// <summary>
            /// Returns a process that is already running; UseShellExecute must be false for
            /// standard output redirection to be allowed.
            /// </summary>
            private static System.Management.Automation.Runspaces.PowerShellProcessInstance StartPowerShellProcessInstance()
            {
                var powerShellProcessInstance =
                    new System.Management.Automation.Runspaces.PowerShellProcessInstance()
                    {
                        Process =
                        {
                            StartInfo =
                            {
                                UseShellExecute = false,
                                RedirectStandardOutput = true
                            }
                        }
                    };

                powerShellProcessInstance.Process.Start();
                return powerShellProcessInstance;
            }
            
            /// <summary>
            /// Repeats the MustDispose check because the base method returning early does not stop
            /// this override, and the process must stay alive whenever the runspace does; otherwise
            /// the runspace is closed first and the process is disposed after it.
            /// </summary>
            public override void Dispose()
            {
                if (!MustDispose)
                    return;
                
                base.Dispose();
                _externalProcess.Dispose();
            }
        }
    }
}
