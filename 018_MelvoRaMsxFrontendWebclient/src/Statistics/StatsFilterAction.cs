/*
 * Base for action-report filters: AsDBFilter ANDs the subclass's GetFilter result with an equality
 * on NameServer when a server was given, and a null or empty server leaves all servers included.
 */
using DBSchema;
using MelvoRa.Gemini;


namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public abstract class StatsFilterAction : IStatisticsFilter
    {
        private string Server { get; }


        protected StatsFilterAction(string server, int? timeOffset)
        {
            Server = server;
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
