/*
 * Domain object that exposes the Internal patterns of a TC.ToolDomain entity as a string list,
 * read in FillManually and written back in ExportToGeminiObject through AddressListConverter, each
 * after the base step.
 */
using TC;
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace OBDALIA.Poco
{
    using TC.Poco;
    public class ToolDomain4InternalDomains : ToolDomain
    {
        public ToolDomain4InternalDomains()
        {
            DeactivateAllGemini2Poco();
            this.DeactivateAllPoco2Gemini();
        }
        public List<string> InternalDomains { get; set; }
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);
            // The cast throws InvalidCastException if e is not a TC.ToolDomain.
            var acl = AddressListConverter.FromString(((TC.ToolDomain)e).Internal.Patterns);
            this.InternalDomains = acl.AsStringList();
        }
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            base.ExportToGeminiObject(entity);
            // Null skips the write, so the existing Internal patterns stay as they are.
            if (this.InternalDomains != null)
            {
                var acl = AddressListConverter.FromList(this.InternalDomains);
                ((TC.ToolDomain)entity).Internal.Patterns = acl.AsAddressListString();
            }
        }
    }
}
