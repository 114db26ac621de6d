/*
 * Lists the members of a dynamic distribution group asynchronously over a shared runspace by
 * running the group's own filter again. GetMembersAsync reads the group's RecipientFilter and
 * RecipientContainer properties and passes them to Get-Recipient as a preview filter and an
 * organizational unit, with no result limit. Each returned object is wrapped as the same Member
 * type the synchronous command produces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Threading.Tasks;

namespace MelvoRa.Msx.PowerShell
{
    using IParam = PSRunspaceCommand.IParam;
    using Param = PSRunspaceCommand.Param<string>;
    using Cmd = PSRunspaceCommand.Cmd;
    public class GetDynDistGroupMembersRunspaceCmd : PSRunspaceCommand
    {
        public GetDynDistGroupMembersRunspaceCmd(IPSRunspace runspace) : base(runspace) {}

        public async Task<List<GetDynamicDistGroupMembersCmd.Member>> GetMembersAsync(GetDynamicDistGroupCmd.DynGroup dynGroup)
        {
            var param = new List<IParam>
            {
                new Param("-ResultSize", "unlimited"),
                new Param("-RecipientPreviewFilter", dynGroup.GetPropertyAsString("RecipientFilter", NotSetText)),
                new Param("-OrganizationalUnit", dynGroup.GetPropertyAsString("RecipientContainer", NotSetText)),
            };
            var cmdlets = await RunCommandAsync(new Cmd("Get-Recipient", param)).ConfigureAwait(false);
            var result = cmdlets.Select(obj => new GetDynamicDistGroupMembersCmd.Member(obj));
            // ToList forces the lazy Select to run, so every result is wrapped before the list is
            // returned.
            return result.ToList();
        }
    }
}
