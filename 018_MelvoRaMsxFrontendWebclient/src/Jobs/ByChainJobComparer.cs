/*
 * Orders jobs by the display name of their chain reference. Jobs whose chain names match, ignoring
 * case, compare by Priority. A job in the chain named like ChainMasterTrsprtBef sorts before any
 * other, and one named like ChainMasterTrsprtAft sorts after any other. Jobs in any two other
 * differing chains also fall back to Priority.
 */
using MelvoRa.Gemini.Poco;
using System;
using System.Collections.Generic;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs
{
    internal sealed class ByChainJobComparer : IComparer<JobBase>
    {
        public int Compare(JobBase? x, JobBase? y)
        {
            // Both jobs must be non-null and hold a ReferenceObject chain reference, or the
            // null-forgiving access throws; the Priority comparisons likewise need a value.
            string? xChainName = (x!.Chain_Ref as PocoEntity.ReferenceObject)!.DisplayName;
            string? yChainName = (y!.Chain_Ref as PocoEntity.ReferenceObject)!.DisplayName;
            if (string.Equals(xChainName, yChainName, StringComparison.InvariantCultureIgnoreCase))
            {
                return x.Priority!.Value.CompareTo(y.Priority!.Value);
            }
            else if (string.Equals(xChainName, TC.ChainMasterTrsprtBef.ClassSchema.ClassName, StringComparison.InvariantCultureIgnoreCase))
            {
                // The Bef checks run before the Aft checks, so a Bef job compared with an Aft job
                // gives -1 in either argument order.
                return -1;
            }
            else if (string.Equals(yChainName, TC.ChainMasterTrsprtBef.ClassSchema.ClassName, StringComparison.InvariantCultureIgnoreCase))
            {
                return 1;
            }
            else if (string.Equals(xChainName, TC.ChainMasterTrsprtAft.ClassSchema.ClassName, StringComparison.InvariantCultureIgnoreCase))
            {
                return 1;
            }
            else if (string.Equals(yChainName, TC.ChainMasterTrsprtAft.ClassSchema.ClassName, StringComparison.InvariantCultureIgnoreCase))
            {
                return -1;
            }
            return x.Priority!.Value.CompareTo(y.Priority!.Value);
        }
    }
}
