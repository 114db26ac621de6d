using System.Collections.Generic;
using System.Linq;
using MelvoRa.Msx.Frontend.Webclient.Contracts;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Outcome of deleting several entities: the deleted ids, the ids that failed and a report.
    /// </summary>
    public class DeleteMultipleResult : TCProcessingResult
    {
        public DeleteMultipleResult()
        {
        }

        public DeleteMultipleResult(string report)
        {
            Report = report;
        }

        public DeleteMultipleResult(string report, IEnumerable<long> successIds, IEnumerable<long> failedIds)
        {
            Report = report;
            SuccessIds = successIds?.ToList();
            if (failedIds != null && failedIds.Any())
            {
                SetFailedIds(failedIds);
            }
        }

        /// <summary>
        /// True when at least one id could not be deleted.
        /// </summary>
        public bool IsPartialBad => FailedIds != null && FailedIds.Count > 0;

        public void AddSuccessId(long id)
        {
            (SuccessIds ??= new List<long>()).Add(id);
        }

        public void AddFailedId(long id)
        {
            (FailedIds ??= new List<long>()).Add(id);
        }

        public void SetFailedIds(IEnumerable<long> ids)
        {
            FailedIds = ids.ToList();
        }

        public void SetDeletionRepot(string report)
        {
            Report = report;
        }
    }
}
