/*
 * Checks whether the runspace session is signed in. It runs Get-User for at most one result and
 * treats any exception as a failed login. The outcome comes back as a bool instead of being
 * thrown, so callers decide how to react, and a failure is written to the PowerShell log with the
 * exception text.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using MelvoRa.Cymerel.Logging;


namespace MelvoRa.Msx.PowerShell
{
    using IParam = PSRunspaceCommand.IParam;
    using Param = PSRunspaceCommand.Param<string>;
    using Cmd = PSRunspaceCommand.Cmd;
    public class CheckM365LoginCmd : PSRunspaceCommand
    {
        public CheckM365LoginCmd(IPSRunspace runspace) : base(runspace) {; }

        public async Task<bool> CheckLogin()
        {
            try
            {
                var param = new List<IParam> { new Param("-ResultSize", "1") };
                await this.RunCommandAsync(new Cmd("Get-User", param)).ConfigureAwait(false);
            }
            catch (Exception exc)
            {
                // Messages from the inner exception are appended after "; ", so the logged line
                // keeps the underlying cause as well as the outer message.
                var msg = "User Login failed: " + exc.Message;
                if (exc.InnerException != null)
                {
                    msg += "; " + exc.InnerException.GetAllErrMessages(";");
                }
                Log.PowerShell.Error(msg);
                return false;
            }
            return true;
        }
    }
}
