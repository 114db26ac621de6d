/*
 * Domain object that exposes the Administrators patterns of a TC.ToolDomain entity as a string
 * list, converting through AddressListConverter when reading (FillManually) and when writing back
 * (ExportToGeminiObject), in both cases after the base class has done its own part.
 */
using TC;
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class ToolDomain4Admins : ToolDomain
    {
        public ToolDomain4Admins()
        {
            DeactivateAllGemini2Poco();
            this.DeactivateAllPoco2Gemini();
        }
        public List<string> AdministratorAddresses { get; set; }
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            var acl = AddressListConverter.FromString(((TC.ToolDomain)e).Administrators.Patterns);
            this.AdministratorAddresses = acl.AsStringList();
        }
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            base.ExportToGeminiObject(entity);
            // A null list leaves the entity's existing Administrators patterns untouched, while an
            // empty list still overwrites them.
            if (this.AdministratorAddresses != null)
            {
                var acl = AddressListConverter.FromList(this.AdministratorAddresses);
                ((TC.ToolDomain)entity).Administrators.Patterns = acl.AsAddressListString();
            }
        }
    }
}
