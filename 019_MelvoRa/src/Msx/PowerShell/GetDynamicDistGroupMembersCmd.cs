/*
 * Lists the members of a dynamic distribution group through a synchronous PSCommand connection.
 * GetMembers takes a DynGroup and passes its RecipientFilter and RecipientContainer to
 * Get-Recipient as a preview filter and an organizational unit, with no result limit. Every
 * recipient returned is wrapped as a Member, which the asynchronous runspace variant also uses as
 * its element type.
 */
using System.Collections.Generic;
using System.Management.Automation;

namespace MelvoRa.Msx.PowerShell
{
    public class GetDynamicDistGroupMembersCmd : PSCommand
    {
        public GetDynamicDistGroupMembersCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password)
        {
        }

        public class Member : PSObject
        {
            internal Member(PSObject psObject) : base(psObject.AutomationPSObject) { }

            public string Guid => GetPropertyAsString("Guid", NotSetText);
            /// <summary>
            /// RecipientType and ExternalDirectoryObjectId fall back to string.Empty, while Guid
            /// falls back to NotSetText.
            /// </summary>
            public string RecipientType => GetPropertyAsString("RecipientType", string.Empty);
            public string ExternalDirectoryObjectId => GetPropertyAsString("ExternalDirectoryObjectId", string.Empty);
        }
        public List<Member> GetMembers(GetDynamicDistGroupCmd.DynGroup dynGroup)
        {
            var result = new List<Member>();
            var param = new List<Param>
            {
                new Param("-ResultSize", "unlimited"),
                new Param("-RecipientPreviewFilter", dynGroup.GetPropertyAsString("RecipientFilter", NotSetText)),
                new Param("-OrganizationalUnit", dynGroup.GetPropertyAsString("RecipientContainer", NotSetText)),
            };
            foreach (var obj in this.RunCommand(new Cmd("Get-Recipient", param)))
            {
                result.Add(new Member(obj));
            }
            return result;
        }
    }
}
