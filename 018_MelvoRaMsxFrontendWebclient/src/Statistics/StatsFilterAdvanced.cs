/*
 * Action filters built from a request's FilterAction. The base groups series by JobName and turns
 * the requested job names into an OR bracket. The two subclasses AND that bracket with a fixed
 * action type, DeleteMail for deleted mails and CopyToLocation for quarantine, before
 * StatsFilterAction adds the server condition.
 */
using MelvoRa.Msx.Frontend.Serializing;
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public abstract class StatsFilterActionAdvanced : StatsFilterAction
    {
        private readonly StatsRequestFilterAction.FilterAction _filter;
        
        protected StatsFilterActionAdvanced(StatsRequestFilterAction.FilterAction filter, string server, int? timeOffset) : base(server, timeOffset)
        {
            _filter = filter;
        }

        public override GetSeriesValue_Func GetSeriesValue => (item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQBase.MemberSchema.JobName);

        public override SetSeriesValue_Func SetSeriesValue => (item, value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQBase.MemberSchema.JobName, value);

        /// <summary>
        /// Example: JobNames {"A","B"} gives JobName = A OR JobName = B. Null, or exactly one "*"
        /// entry in any letter case, gives an empty OR bracket. {"*","A"} treats "*" as a literal
        /// job name.
        /// </summary>
        protected SellenorDBFilter.Bracket GetJobFilter()
        {
            SellenorDBFilter.Bracket result = SellenorDBFilter.OR;
            if(_filter.JobNames != null)
            {
                if(_filter.JobNames.Length == 1 && _filter.JobNames[0].Equals("*", System.StringComparison.OrdinalIgnoreCase))
                {
                    return result;
                }
                foreach(string job in _filter.JobNames)
                {
                    result.AddNode(SellenorDBFilter.F(RPQBase.MemberSchema.JobName, job));
                }
            }
            return result;
        }
    }
    
    public class StatsFilterAdvDeleted : StatsFilterActionAdvanced
    {
        public StatsFilterAdvDeleted(StatsRequestFilterAction.FilterAction filter, string server, int? timeOffset) : base(filter, server, timeOffset)
        {
        }

        protected override SellenorDBFilter GetFilter()
        {
            // Both conditions must hold: the action type equality and the job-name bracket from
            // GetJobFilter.
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            result.AddFilterNode(RPQAction.MemberSchema.ActionType, (int)TC.Root.ActionType.DeleteMail);
            result.AddFilterNode(GetJobFilter());
            return result;
        }
    }

    public class StatsFilterAdvQuarantine : StatsFilterActionAdvanced
    {
        public StatsFilterAdvQuarantine(StatsRequestFilterAction.FilterAction filter, string server, int? timeOffset) : base(filter, server, timeOffset)
        {
        }

        protected override SellenorDBFilter GetFilter()
        {
            // Same shape as StatsFilterAdvDeleted, with CopyToLocation as the action type.
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            result.AddFilterNode(RPQAction.MemberSchema.ActionType, (int)TC.Root.ActionType.CopyToLocation);
            result.AddFilterNode(GetJobFilter());
            return result;
        }
    }
}
