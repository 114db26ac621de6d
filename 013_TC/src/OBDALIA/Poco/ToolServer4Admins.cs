/*
 * Server object that exposes the Administrators patterns of a TC.ToolServer entity as a string
 * list, filled in FillManually and written back in ExportToGeminiObject via AddressListConverter
 * after the base step.
 */
using TC;
using MelvoRa.Gemini;
using System.Collections.Generic;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class ToolServer4Admins : ToolServer
    {
        public ToolServer4Admins()
        {
            // Each blanket Deactivate call runs before its flag resets. Only Name and
            // EMailUseDomainDefaults have their Gemini2Poco Ignore flags cleared, and only
            // EMailUseDomainDefaults has its Poco2Gemini flag cleared.
            DeactivateAllGemini2Poco();
            this.Name_Gemini2Poco_Ignore = false;
            this.EMailUseDomainDefaults_Gemini2Poco_Ignore = false;
            this.DeactivateAllPoco2Gemini();
            this.EMailUseDomainDefaults_Poco2Gemini_Ignore = false;
        }
        public List<string> AdministratorAddresses { get; set; }
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            var acl = AddressListConverter.FromString(((TC.ToolServer)e).Administrators.Patterns);
            this.AdministratorAddresses = acl.AsStringList();
        }
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            base.ExportToGeminiObject(entity);
            if (this.AdministratorAddresses != null)
            {
                var acl = AddressListConverter.FromList(this.AdministratorAddresses);
                ((TC.ToolServer)entity).Administrators.Patterns = acl.AsAddressListString();
            }
        }
    }
}
