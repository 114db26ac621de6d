/*
 * Async counterpart of PSCommand that runs commands on a runspace supplied through IPSRunspace
 * instead of building one itself. Each call opens a runspace through that abstraction, chains all
 * commands into one pipeline, invokes it and disposes the wrapper. Commands are described with Cmd
 * and the generic Param type, behind the IParam interface. Failures from opening the runspace and
 * from PowerShell itself are both rethrown as RunCommandException.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Threading.Tasks;
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Msx.PowerShell
{
    public class PSRunspaceCommand
    {
        protected const string NotSetText = "---NOT SET--";

        /// <summary>
        /// Opened once per RunCommandsAsync call; this class never disposes the IPSRunspace itself.
        /// </summary>
        private readonly IPSRunspace _runspace;

        public PSRunspaceCommand(IPSRunspace runspace)
        {
            _runspace = runspace;
        }

        protected async Task<IEnumerable<PSObject>> RunCommandAsync(Cmd cmd) =>
            await RunCommandsAsync(new[] { cmd });

        protected async Task<IEnumerable<PSObject>> RunCommandsAsync(IReadOnlyCollection<Cmd> cmds)
        {
            try
            {
                // The wrapper is disposed after the pipeline, so with the MS365 wrapper the
                // runspace and the process behind it end when the call returns.
                using (var runspace = await _runspace.OpenAsync())
                using (var pipeline = runspace.CreatePipeline())
                {
                    foreach (var cmd in cmds)
                    {
                        Log.PowerShell.DebugFormat("Adding Command '{0}'", cmd.Command);
                        var command = new Command(cmd.Command);
                        if (cmd.Parameters != null)
                        {
                            foreach (var parameter in cmd.Parameters)
                            {
                                // A null Value adds the key alone as a switch; a Param<bool>
                                // passes its boxed bool.
                                if (parameter.Value != null)
                                {
                                    Log.PowerShell.DebugFormat("CommandParameter: {0}={1}", parameter.Key, parameter.Value.ToString());
                                    command.Parameters.Add(parameter.Key, parameter.Value);
                                }
                                else
                                {
                                    Log.PowerShell.DebugFormat("CommandParameter: {0}", parameter.Key);
                                    command.Parameters.Add(parameter.Key);
                                }
                            }
                        }

                        pipeline.Commands.Add(command);
                    }

                    Log.PowerShell.Debug($"Invoking Command '{string.Join("|", cmds)}' ...");
                    // Invoke is synchronous, so only the opening step is awaited.
                    var results = pipeline.Invoke();
                    Log.PowerShell.Debug($"Invoke Command '{string.Join("|", cmds)}' SUCCESS: {results.Count} Items found");

                    // Select is deferred, so each enumeration of the returned sequence creates new
                    // wrapper objects over the same invoked collection.
                    return results.Select(p => new PSObject(p));
                }
            }
            catch (PSRunspaceException ex)
            {
                // PSRunspaceException can come from opening the runspace, for example when the
                // module is missing, and is wrapped the same way as PowerShell errors.
                throw CreateRunCommandFailedException(cmds, ex);
            }
            catch (RuntimeException ex)
            {
                throw CreateRunCommandFailedException(cmds, ex);
            }
        }

        private static RunCommandException CreateRunCommandFailedException(IReadOnlyCollection<Cmd> cmds,
            System.Exception ex) =>
            new RunCommandException($"Running Commands '{string.Join("|", cmds)}' failed", ex);
        
        /// <summary>
        /// Immutable key and value pair; ToString uses KeyValuePair's format, for example
        /// "[-Identity, agent1]".
        /// </summary>
        protected internal class Param<T> : IParam
        {
            private KeyValuePair<string, T> _impl;

            public Param(string key, T value)
            {
                _impl = new KeyValuePair<string, T>(key, value);
            }

            public string Key => _impl.Key;

            public object Value => _impl.Value;

            public override string ToString() => _impl.ToString();
        }

        protected internal interface IParam
        {
            string Key { get; }
            object Value { get; }
        }

        protected internal class Cmd
        {
            /// <summary>
            /// Never null, because it is initialized here even when the name-only constructor is
            /// used.
            /// </summary>
            internal List<IParam> Parameters { get; } = new List<IParam>();

            internal Cmd(string command, IEnumerable<IParam> parameters)
            {
                Command = command;
                Parameters.AddRange(parameters);
            }

            internal Cmd(string command)
            {
                Command = command;
            }

            internal string Command { get; }

            public override string ToString()
                => $"[Command: '{Command}'; Parameters: '{string.Join("|", Parameters)}']";
        }
    }
}
