/*
 * Declares the service contract that the web client's data leakage prevention code calls:
 * configuration and attachment-category lookups, then three parallel families named baseline,
 * collect and live. Each family prepares a filter for a metric name, fills a caller-supplied
 * output object, lists users for a configuration id and prefix, lists metrics, and maps a metric
 * name to a schema element.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    public interface IDlpService
    {
        IList<TC.DLPCollectConfig> GetConfigurations();

        List<TC.Poco.FingerPrintCategory.ReferenceObject> GetAttachmentCategories(string dlpConfigId);

        /// <summary>
        /// The filter's static type selects the PrepareFilter overload, so each filter class pairs
        /// with its own family.
        /// </summary>
        void PrepareFilter(DlpFilterBaseline filter, string metricname);

        void PrepareFilter(DlpFilterBaselineUser filter, string metricname);

        SellenorRFLSchemaElement GetSEByBaselineMetricName(string metricname);

        /// <summary>
        /// Returns nothing: results go into the caller-created fillme, and its interface type
        /// (IBaselineData or IBaselineDataAtta) picks the overload.
        /// </summary>
        void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter,
            IBaselineData fillme);

        void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineDataAtta fillme);

        /// <summary>
        /// Mirrors GetBaselineData but takes a DlpFilterBaselineUser filter.
        /// </summary>
        void GetBaselineDataForUser(string dlpConfigId,
            DlpFilterBaselineUser filter, IBaselineData fillme);

        void GetBaselineDataForUser(string dlpConfigId,
            DlpFilterBaselineUser filter, IBaselineDataAtta fillme);

        List<DlpUser> GetBaselineUsers(string dlpConfigId, string prefix);

        List<string> GetBaselineMetrics(string dlpConfigId);

        void PrepareFilter(DlpFilterCollect filter, string metricname);

        void PrepareFilter(DlpFilterCollectTopN filter, string metricname);

        /// <summary>
        /// Collect data is filled either for users with DlpFilterCollect or for all with
        /// DlpFilterCollectTopN.
        /// </summary>
        void FillCollectDataForUsers(string dlpConfigId,
            DlpFilterCollect filter, ICollectData fillme);

        /// <summary>
        /// Each family has its own schema element lookup, so a metric name is passed to the lookup
        /// for its family.
        /// </summary>
        SellenorRFLSchemaElement GetSEByCollectMetricName(string metricname);

        void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectDataAtta fillme);

        void FillCollectDataForAll(string dlpConfigId,
            DlpFilterCollectTopN filter, ICollectData fillme);

        void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectDataAtta fillme);

        List<DlpUser> GetCollectUsers(string dlpConfigId, string prefix);

        List<string> GetCollectMetrics(string dlpConfigId);

        void PrepareFilter(DlpFilterLive filter, string metricname);

        void PrepareFilter(DlpFilterLiveTopN filter, string metricname);

        /// <summary>
        /// Live methods follow the same users and all split as collect.
        /// </summary>
        void FillLiveDataForUsers(string dlpConfigId,
            DlpFilterLive filter, ILiveData fillme);

        void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveDataAtta fillme);

        void FillLiveDataForAll(string dlpConfigId,
            DlpFilterLiveTopN filter, ILiveData fillme);

        void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveDataAtta fillme);

        List<DlpUser> GetLiveUsers(string dlpConfigId, string prefix);

        List<string> GetLiveMetrics(string dlpConfigId);
        SellenorRFLSchemaElement GetSEByLiveMetricName(string metricname);
    }
}
