/*
 * Base for analyse-report filters. AsDBFilter mirrors StatsFilterAction: it wraps the subclass
 * GetFilter in an AND and adds a NameServer equality only for a non-empty server.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public abstract class StatsFilterAnalyse : IStatisticsFilter
    {
        private string Server { get; }

        protected StatsFilterAnalyse(string server, int? timeOffset)
        {
            Server = server;
            // TimeOffset has a protected setter on the shared base and is set only here, at
            // construction.
            TimeOffset = timeOffset;
        }

        protected abstract SellenorDBFilter GetFilter();

        public override SellenorDBFilter AsDBFilter()
        {
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            result.AddFilterNode(GetFilter().Filter);
            if(!string.IsNullOrEmpty(Server))
            {
                result.AddFilterNode(RPQBase.MemberSchema.NameServer, Server);
            }
            return result;
        }
    }
}
