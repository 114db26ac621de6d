// Stand-in for System.Management.Automation.Runspaces (PowerShell): local, remote (WSMan), out-of-process and
// snap-in runspaces, pipelines and commands, only the members part 019 uses. Every runspace runs in this process;
// its commands are carried out by Organization (the in-memory Exchange organisation).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace System.Management.Automation.Runspaces
{
    public class Runspace : IDisposable
    {
        private readonly PSCredential _credential;
        private readonly PowerShellProcessInstance _host;
        private bool _opened;

        internal Runspace(PSCredential credential, bool exchangeCmdlets, PowerShellProcessInstance host = null)
        {
            _credential = credential;
            ExchangeCmdlets = exchangeCmdlets;
            _host = host;
        }

        /// <summary>Whether the Exchange cmdlets are loaded: remote Exchange sessions and the Exchange snap-in have them,
        /// other sessions after Connect-ExchangeOnline.</summary>
        internal bool ExchangeCmdlets { get; set; }

        public Version Version { get; } = new Version(5, 1);

        public void Open()
        {
            // an out-of-process runspace needs its host process running (HasExited throws if it was never started)
            if (_host != null && _host.Process.HasExited)
                throw new InvalidOperationException("The PowerShell host process has exited.");
            if (_credential != null && _credential != PSCredential.Empty && !Organization.SignIn(_credential))
                throw new RuntimeException("Connecting to remote server failed: Access is denied.");
            _opened = true;
        }

        /// <summary>
        /// Close only clears the open flag, so this stub lets a closed runspace be opened again,
        /// unlike PowerShell, where a closed runspace cannot be reopened.
        /// </summary>
        public void Close() => _opened = false;

        public void Dispose() => Close();

        public Pipeline CreatePipeline() => new Pipeline(this);

        /// <summary>Runs the commands one after the other, each getting the previous one's output.</summary>
        internal Collection<PSObject> Invoke(IEnumerable<Command> commands, IEnumerable<PSObject> input)
        {
            if (!_opened)
                throw new InvalidOperationException("The runspace is not open.");
            var objects = input.ToList();
            foreach (var command in commands)
                objects = Organization.Run(this, command, objects).ToList();
            return new Collection<PSObject>(objects);
        }
    }

    public class Pipeline : IDisposable
    {
        private readonly Runspace _runspace;
        internal Pipeline(Runspace runspace) { _runspace = runspace; }
        public CommandCollection Commands { get; } = new CommandCollection();
        /// <summary>
        /// This stub lets the same pipeline be invoked more than once, unlike PowerShell, which
        /// throws if a pipeline is invoked again.
        /// </summary>
        public Collection<PSObject> Invoke() => _runspace.Invoke(Commands, new PSObject[0]);
        public void Dispose() { }
    }

    public sealed class CommandCollection : Collection<Command> { }

    public sealed class Command
    {
        public Command(string command) { CommandText = command; }
        public string CommandText { get; }
        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
    }

    public sealed class CommandParameter
    {
        public CommandParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public sealed class CommandParameterCollection : Collection<CommandParameter>
    {
        /// <summary>A switch parameter.</summary>
        public void Add(string name) => Add(new CommandParameter(name, null));
        public void Add(string name, object value) => Add(new CommandParameter(name, value));
    }

    public enum AuthenticationMechanism { Default, Basic, Negotiate, NegotiateWithImplicitCredential, Credssp, Digest, Kerberos }

    public sealed class WSManConnectionInfo
    {
        public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential)
        {
            ConnectionUri = uri;
            ShellUri = shellUri;
            Credential = credential;
        }

        public Uri ConnectionUri { get; }
        public string ShellUri { get; }
        public PSCredential Credential { get; }
        public AuthenticationMechanism AuthenticationMechanism { get; set; }
        public AuthenticationMechanism ProxyAuthentication { get; set; }
        public int OperationTimeout { get; set; }
        public int OpenTimeout { get; set; }
    }

    public sealed class RunspaceConfiguration
    {
        private const string ExchangeSnapIn = "Microsoft.Exchange.Management.PowerShell.E2010";

        internal bool HasExchangeSnapIn { get; private set; }

        public static RunspaceConfiguration Create() => new RunspaceConfiguration();

        public void AddPSSnapIn(string name, out PSSnapInException warning)
        {
            var known = string.Equals(name, ExchangeSnapIn, StringComparison.OrdinalIgnoreCase);
            HasExchangeSnapIn |= known;
            warning = known ? null : new PSSnapInException($"The Windows PowerShell snap-in '{name}' is not installed on this computer.");
        }
    }

    public sealed class TypeTable
    {
        /// <summary>
        /// The type files are ignored here, unlike PowerShell, whose TypeTable loads and checks
        /// each listed types file.
        /// </summary>
        public TypeTable(IEnumerable<string> typeFiles) { }
    }

    /// <summary>The host process of an out-of-process runspace. The stand-in's runspaces run in this process, so the
    /// host (like "powershell -s") only reads its redirected input until it is disposed or its owner ends.</summary>
    public sealed class PowerShellProcessInstance : IDisposable
    {
        public Process Process { get; } = new Process
        {
            StartInfo =
            {
                FileName = "cat", UseShellExecute = false, CreateNoWindow = true,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            }
        };

        public void Dispose()
        {
            try
            {
                if (!Process.HasExited)
                    Process.Kill();
            }
            catch (InvalidOperationException)
            {
                // never started
            }
            Process.Dispose();
        }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() => new Runspace(null, false);

        public static Runspace CreateRunspace(WSManConnectionInfo connectionInfo) => new Runspace(connectionInfo.Credential, true);

        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration) =>
            new Runspace(null, runspaceConfiguration.HasExchangeSnapIn);

        /// <summary>
        /// The type table is ignored here, and the runspace does not start the host process, so its
        /// Open throws unless the caller started that process first.
        /// </summary>
        public static Runspace CreateOutOfProcessRunspace(TypeTable typeTable, PowerShellProcessInstance processInstance) =>
            new Runspace(null, false, processInstance);
    }
}
