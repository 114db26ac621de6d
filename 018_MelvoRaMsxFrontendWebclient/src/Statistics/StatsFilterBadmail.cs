/*
 * Selects Badmail actions for the action report, optionally limited to one server.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StatsFilterBadmail : StatsFilterAction
    {
        public StatsFilterBadmail(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        /// <summary>
        /// Series are keyed by NameServer, so each server's Badmail count forms its own series;
        /// with a server set, only that one series can appear.
        /// </summary>
        public override GetSeriesValue_Func GetSeriesValue => (item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQBase.MemberSchema.NameServer);

        public override SetSeriesValue_Func SetSeriesValue => (item, value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQBase.MemberSchema.NameServer, value);

        protected override SellenorDBFilter GetFilter()
        {
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            // Matches only the Badmail action type; the server restriction is added by the
            // base class.
            result.AddFilterNode(RPQAction.MemberSchema.ActionType, (int)TC.Root.ActionType.Badmail);
            return result;
        }
    }
}
