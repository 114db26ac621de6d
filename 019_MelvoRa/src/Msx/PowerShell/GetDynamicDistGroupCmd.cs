/*
 * Reads dynamic distribution groups through a synchronous PSCommand connection. GetDynGroups
 * returns every group with no result limit. GetDynGroup looks one up by identity and returns null
 * unless exactly one object comes back. DynGroup wraps the underlying automation object, and its
 * Guid, DisplayName and EmailAddress read the matching property each time they are accessed.
 */
using System.Collections.Generic;
using System.Management.Automation;

namespace MelvoRa.Msx.PowerShell
{
    public class GetDynamicDistGroupCmd : PSCommand
    {
        const string MyCmd = "Get-DynamicDistributionGroup";

        public GetDynamicDistGroupCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password)
        {
        }

        public class DynGroup : PSObject
        {
            public List<string> MemberUsers { get; } = new List<string>();
            public List<string> MemberDynGroups { get; } = new List<string>();

            internal DynGroup(PSObject psObject) : base(psObject.AutomationPSObject) { }

            public string Guid => GetPropertyAsString("Guid", NotSetText);
            public string DisplayName => GetPropertyAsString("DisplayName", NotSetText);
            public string EmailAddress => GetPropertyAsString("WindowsEmailAddress", NotSetText);
        }

        public List<DynGroup> GetDynGroups()
        {
            var result = new List<DynGroup>();
            var param = new List<Param> { new Param("-ResultSize", "unlimited") };
            foreach (var obj in this.RunCommand(new Cmd(MyCmd, param)))
            {
                result.Add(new DynGroup(obj));
            }
            return result;
        }

        public DynGroup? GetDynGroup(string id)
        {
            var param = new List<Param>
            {
                new Param("-Identity", id),
            };
            var psObjects = this.RunCommand(new Cmd(MyCmd, param));
            // Zero matches, several matches and a null result all count as not found, so an
            // ambiguous identity never returns an arbitrary group.
            if (psObjects != null && psObjects.Count == 1)
            {
                return new DynGroup(psObjects[0]);
            }
            return null;
        }
    }
}
