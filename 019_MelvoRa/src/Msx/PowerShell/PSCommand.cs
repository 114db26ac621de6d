/*
 * Builds and runs PowerShell commands for subclasses such as the transport agent commands, on a
 * runspace chosen from the connection settings. Callers describe work as Cmd objects holding Param
 * values. RunCommands chains them into one pipeline, while RunCommandsSeq runs each in its own
 * pipeline on a shared runspace. Each run creates a new runspace and disposes it afterwards, so
 * nothing carries over from one call to the next. Results come back wrapped in this project's
 * PSObject, and the GetPoperty helpers read values from raw property collections, with defaults
 * for missing data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.AccessControl;
using System.Collections.ObjectModel;
using System.Diagnostics;
using MelvoRa.Cymerel.Logging;

namespace MelvoRa.Msx.PowerShell
{
    public class PSCommand
    {
        protected const string NotSetText = "---NOT SET--";

        /// <summary>
        /// Bundles the loose settings into a Connection and leaves validation to the other
        /// constructor; the local runspace flag defaults to off.
        /// </summary>
        protected PSCommand(bool connectExchangeOnline, string remoteServerName, string user, string password, bool useLocalRunspace = false) : 
        this(new Connection(user, password, remoteServerName, connectExchangeOnline, useLocalRunspace))
        {
        }
        
        protected PSCommand(Connection connection)
        {
            this._Connection = connection;
            // A remote server name is needed only when neither Exchange Online nor a local
            // runspace is requested; for example, ConnectO365 false, UseLocalRunspace false and an
            // empty name throw here.
            if (!this._Connection.ConnectO365 && string.IsNullOrEmpty(this._Connection.RemoteServerName) && !connection.UseLocalRunspace)
            {
                throw new ArgumentException("'RemoteServerName' must not be Null or empty");
            }
        }

        /// <summary>
        /// One named cmdlet argument holding one or more string values; a null value makes it a
        /// switch parameter when the command is built.
        /// </summary>
        protected class Param
        {
            private readonly List<string> _value = new List<string>();

            /// <summary>
            /// The value is added even when it is null, so the list has exactly one entry and Value
            /// returns that entry, which may be null.
            /// </summary>
            internal Param(string key, string value = null)
            {
                this.Key = key;
                this._value.Add(value);
            }

            internal Param(string key, List<string> value)
            {
                this.Key = key;
                this._value.AddRange(value);
            }

            internal string Key { get; }
            /// <summary>
            /// Returns the single string when there is exactly one entry, otherwise the whole list;
            /// for example ("-Name", "a") gives "a", a two-item list gives the list, and an empty
            /// list gives an empty list rather than null.
            /// </summary>
            internal virtual object Value => this._value.Count == 1 ? this._value[0] : this._value;

            public override string ToString()
            {
                return $"Key='{Key}';Value='{string.Join("|", this.Value)}'";
            }
        }

        /// <summary>
        /// Parameter carrying a boolean instead of strings; the base list holds a single null, but
        /// Value is overridden, so the bool is what gets passed.
        /// </summary>
        protected class ParamBool : Param
        {
            private readonly bool _boolValue;

            internal ParamBool(string key, bool val) : base(key)
            {
                this._boolValue = val;
            }

            internal override object Value => this._boolValue;
        }

        protected class Cmd
        {
            internal List<Param> Parameters { get; } = new List<Param>();
            
            internal Cmd(string command, IEnumerable<Param> parameters)
            {
                this.Command = command;
                this.Parameters.AddRange(parameters);
            }

            internal Cmd(string command, string parameterKey, string parameterValue)
            {
                this.Command = command;
                this.Parameters.Add(new Param(parameterKey, parameterValue));
            }
            
            internal Cmd(string command)
            {
                this.Command = command;
            }

            internal string Command { get; }

            public override string ToString()
            {
                return $"[Command: '{Command}'; Parameters: '{string.Join("|", this.Parameters)}']";
            }
        }

        /// <summary>
        /// Shared by all the settings properties below; setting UseLocalRunspace writes through to
        /// this Connection object, so it affects every other command built on the same instance.
        /// </summary>
        protected Connection _Connection { get; }
        public string User => this._Connection.User;
        public string Password => this._Connection.Password;
        public string RemoteServerName => this._Connection.RemoteServerName;
        public bool ConnectO365 => this._Connection.ConnectO365;
        public bool UseLocalRunspace
        {
            get => this._Connection.UseLocalRunspace;
            set => this._Connection.UseLocalRunspace = value;
        }
        
        /// <summary>
        /// Filters objects that were already fetched, in process, by piping them into Where-Object
        /// with the given script block, then rewraps the matches.
        /// </summary>
        protected Collection<PSObject> ApplyFilter(Collection<PSObject> unfilteredData, ScriptBlock sb)
        {
            using (var runspace = RunspaceFactory.CreateRunspace())
            using (var powershell = System.Management.Automation.PowerShell.Create())
            {
                powershell.AddCommand("Where-Object");
                powershell.AddParameter("FilterScript", sb);

                // Unwraps each project PSObject to its automation object so Invoke can pass them
                // in as pipeline input.
                var inputCollection = new Collection<System.Management.Automation.PSObject>(unfilteredData.Select(p=>p.AutomationPSObject).ToList());
                return new Collection<PSObject>(powershell.Invoke(inputCollection).Select(p=>new PSObject(p)).ToList());
            }
        }
        
        /// <summary>
        /// Picks the runspace kind in a fixed order of precedence: a local runspace wins over
        /// everything, then Exchange Online, then the remote server.
        /// </summary>
        private Runspace _createRunSpace()
        {
            if (this.UseLocalRunspace)
                return InternalServices.CreateLocalRunspace();

            // With Exchange Online selected, the module-based runspace is used when IsExoAvailable
            // reports it; otherwise the basic O365 runspace is used.
            if (this._Connection.ConnectO365)
            {
                if (InternalServices.IsExoAvailable(true))
                {
                    return InternalServices.CreateExoRunspace(this._Connection.User, this._Connection.Password);
                }

                return InternalServices.CreateO365BasicRunspace(this._Connection.User, this._Connection.Password);
            }

            return InternalServices.CreateRemoteRunspace(this._Connection.RemoteServerName, this._Connection.User, this._Connection.Password);
        }

        #region GetProperty Methods
        /// <summary>
        /// Returns defaultValue when the collection, the property or its value is null; otherwise
        /// it returns the value's ToString, so a number 5 comes back as "5".
        /// </summary>
        protected string GetPopertyAsString(PSMemberInfoCollection<PSPropertyInfo> properties, string popertyName, string defaultValue="---NOT SET--")
        {
            return properties == null || properties[popertyName] == null || properties[popertyName].Value == null
                ? defaultValue
                : properties[popertyName].Value.ToString();
        }
        
        /// <summary>
        /// Returns an array only when the property value is an automation PSObject wrapping an
        /// ArrayList; any other shape, including a plain string, gives null.
        /// </summary>
        protected string[] GetPopertyAsStringArray(PSMemberInfoCollection<PSPropertyInfo> properties, string popertyName)
        {
            if (properties == null || properties[popertyName] == null || properties[popertyName].Value == null)
                return null;

            var pSObject = properties[popertyName].Value as System.Management.Automation.PSObject;
            if (pSObject == null)
                return null;

            var baseObject = pSObject.BaseObject as ArrayList;
            if (baseObject == null)
                return null;

            string[] values = new string[baseObject.Count];
            for (int i = 0; i < baseObject.Count; i++)
            {
                values[i] = baseObject[i].ToString();
            }

            return values;
        }
        
        /// <summary>
        /// Returns false, with value false, when the property is missing; otherwise it converts
        /// with Convert.ToBoolean, and a value that cannot be converted throws instead of returning
        /// false.
        /// </summary>
        protected bool GetPopertyAsBool(PSMemberInfoCollection<PSPropertyInfo> properties, string popertyName, out bool value)
        {
            value = false;
            if (properties == null || properties[popertyName] == null || properties[popertyName].Value == null)
            {
                return false;
            }

            value = Convert.ToBoolean(properties[popertyName].Value);
            return true;
        }

        #endregion

        #region ExecuteCommand

        /// <summary>
        /// Chains every Cmd into a single pipeline, so each command receives the previous command's
        /// output, and invokes the chain once on a fresh runspace.
        /// </summary>
        private Collection<PSObject> _runCommands(List<Cmd> cmds)
        {
            try
            {
                Collection<System.Management.Automation.PSObject> results = new Collection<System.Management.Automation.PSObject>();
                using (Runspace runspace = this._createRunSpace())
                {
                    using (Pipeline pipeLine = runspace.CreatePipeline())
                    {
                        foreach (var cmd in cmds)
                        {
                            Log.PowerShell.DebugFormat("Adding Command '{0}'", cmd.Command);
                            Command c = new Command(cmd.Command);
                            if (cmd.Parameters != null)
                            {
                                foreach (var p in cmd.Parameters)
                                {
                                    // A null Value adds the key alone, which PowerShell treats as
                                    // a switch; any other value, including a List or a bool, is
                                    // passed as the argument.
                                    if (p.Value != null)
                                    {
                                        Log.PowerShell.DebugFormat("CommandParameter: {0}={1}", p.Key, p.Value.ToString());
                                        c.Parameters.Add(p.Key, p.Value);
                                    }
                                    else
                                    {
                                        Log.PowerShell.DebugFormat("CommandParameter: {0}", p.Key);
                                        c.Parameters.Add(p.Key);
                                    }
                                }
                            }
                            pipeLine.Commands.Add(c);
                        }

                        Log.PowerShell.Debug($"Invoking Command '{string.Join("|", cmds)}' ...");
                        results = pipeLine.Invoke();
                        Log.PowerShell.Debug($"Invoke Command '{string.Join("|", cmds)}' SUCCESS: {results.Count} Items found");
                    }
                }

                // Each automation result is wrapped in this project's PSObject; an empty result
                // gives an empty collection.
                return new Collection<PSObject>(results.Select(p=>new PSObject(p)).ToList());
            }
            catch (RuntimeException ex)
            {
                // Only PowerShell RuntimeException and its subclasses are wrapped, with the joined
                // command list in the message; other exception types pass through unchanged.
                throw new RunCommandException($"Running Commands '{string.Join("|", cmds)}' failed", ex);
            }
        }

        /// <summary>
        /// Runs each Cmd in its own pipeline on one shared runspace, so the commands do not pipe
        /// into each other, and it concatenates their results in order; for example, two commands
        /// returning 2 and 3 objects give a list of 5, with the first command's objects first.
        /// </summary>
        private List<PSObject> _runCommandsSeq(List<Cmd> cmds)
        {
            try
            {
                var results = new List<System.Management.Automation.PSObject>();
                using (Runspace runspace = this._createRunSpace())
                {
                    foreach (var cmd in cmds)
                    {
                        using (Pipeline pipeLine = runspace.CreatePipeline())
                        { 
                            Command c = new Command(cmd.Command);
                            if (cmd.Parameters != null)
                            {
                                foreach (var p in cmd.Parameters)
                                {
                                    if (p.Value != null)
                                    {
                                        Log.PowerShell.DebugFormat("CommandParameter: {0}={1}", p.Key, p.Value.ToString());
                                        c.Parameters.Add(p.Key, p.Value);
                                    }
                                    else
                                    {
                                        Log.PowerShell.DebugFormat("CommandParameter: {0}", p.Key);
                                        c.Parameters.Add(p.Key);
                                    }
                                }
                            }

                            pipeLine.Commands.Add(c);


                            Log.PowerShell.Debug($"Invoking Command '{cmd.Command}' ...");
                            var results2 = pipeLine.Invoke();
                            Log.PowerShell.Debug($"Invoke Command '{cmd.Command}' SUCCESS: {results2.Count} Items found");

                            // An exception in any command leaves this loop, so results already
                            // gathered from earlier commands are dropped along with the wrapped
                            // exception.
                            results.AddRange(results2);
                        }
                    }
                }

                return results.Select(p=>new PSObject(p)).ToList();
            }
            catch (RuntimeException ex)
            {
                throw new RunCommandException($"Running Commands '{string.Join("|", cmds)}' failed", ex);
            }
        }

        /// <summary>
        /// Convenience for a single command; it still goes through RunCommands, so it is logged at
        /// Info level, which RunCommandsSeq does not do.
        /// </summary>
        protected Collection<PSObject> RunCommand(Cmd cmd)
        {
            var cmds = new List<Cmd>() { cmd };
            return this.RunCommands(cmds);
        }

        protected Collection<PSObject> RunCommands(List<Cmd> cmds)
        {
            Log.PowerShell.Info($"Run Command '{string.Join(" | ", cmds)}'...");
            return this._runCommands(cmds);
        }

        protected List<PSObject> RunCommandsSeq(List<Cmd> cmds)
        {
            return this._runCommandsSeq(cmds);
            
        }



        #endregion
    }
}
