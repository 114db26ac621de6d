/*
 * Selects quarantine actions, meaning rows of action type CopyToLocation that have a job name, and
 * groups them into series by ActionName.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StatsFilterQuarantines : StatsFilterAction
    {
        public StatsFilterQuarantines(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        public override GetSeriesValue_Func GetSeriesValue => (item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQAction.MemberSchema.ActionName);

        public override SetSeriesValue_Func SetSeriesValue => (item, value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQAction.MemberSchema.ActionName, value);

        protected override SellenorDBFilter GetFilter()
        {
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            result.AddFilterNode(RPQAction.MemberSchema.ActionType, (int)TC.Root.ActionType.CopyToLocation);
            // Unlike StatsFilterAdvQuarantine, no job list applies here, so any non-null JobName
            // passes this NE-null condition.
            result.AddFilterNode(RPQBase.MemberSchema.JobName, null, SellenorDBFilter.Compare.NE);
            return result;
        }
    }
}
