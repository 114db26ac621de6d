/*
 * Fetches every dynamic distribution group asynchronously through a shared runspace.
 * Get-DynamicDistributionGroup runs with an unlimited result size, and each returned object is
 * wrapped as a DynGroup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MelvoRa.Msx.PowerShell
{
    using IParam = PSRunspaceCommand.IParam;
    using Param = PSRunspaceCommand.Param<string>;
    using Cmd = PSRunspaceCommand.Cmd;

    public class GetDynDistGroupRunspaceCmd : PSRunspaceCommand
    {
        public GetDynDistGroupRunspaceCmd(IPSRunspace runspace) : base(runspace) {}

        public async Task<List<GetDynamicDistGroupCmd.DynGroup>> GetDynGroupsAsync()
        {
            var param = new List<IParam> { new Param("-ResultSize", "unlimited") };
            var cmdlets = await RunCommandAsync(new Cmd("Get-DynamicDistributionGroup", param)).ConfigureAwait(false);
            var result = cmdlets.Select(obj => new GetDynamicDistGroupCmd.DynGroup(obj));
            // ToList forces the lazy Select to run, so the caller gets a complete list.
            return result.ToList();
        }
    }
}
