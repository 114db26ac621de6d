/*
 * Reads DLP metric data in three families (baseline, collect and live), each keyed by a config id
 * string. The fill and get-data methods return nothing; instead they push results into a
 * caller-supplied sink, and the sink type picks the overload for plain or attachment rows. Each
 * family also lists its users by prefix, lists its metric names, and maps a metric name to a
 * schema element. PrepareFilter takes a filter and a metric name for each family.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using System.Collections.Generic;
using ReferenceObject = TC.Poco.FingerPrintCategory.ReferenceObject;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
  public interface IDlpMetricService
  {
    /// <summary>
    /// Attachment categories come back as FingerPrintCategory reference objects.
    /// </summary>
    List<ReferenceObject> GetAttachmentCategories(string dlpConfigId);

    void PrepareFilter(DlpFilterBaseline filter, string metricname);
    void PrepareFilter(DlpFilterBaselineUser filter, string metricname);
    SellenorRFLSchemaElement GetSEByBaselineMetricName(string metricname);

    void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineData fillme);
    void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineDataAtta fillme);

    void GetBaselineDataForUser(string dlpConfigId, DlpFilterBaselineUser filter, IBaselineData fillme);
    void GetBaselineDataForUser(string dlpConfigId, DlpFilterBaselineUser filter, IBaselineDataAtta fillme);

    List<DlpUser> GetBaselineUsers(string dlpConfigId, string prefix);
    List<string> GetBaselineMetrics(string dlpConfigId);

    void PrepareFilter(DlpFilterCollect filter, string metricname);
    /// <summary>
    /// The collect and live families use separate TopN filters for the all-users fills, while
    /// baseline uses a separate per-user filter.
    /// </summary>
    void PrepareFilter(DlpFilterCollectTopN filter, string metricname);
    void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectData fillme);
    void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectDataAtta fillme);
    void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectData fillme);
    void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectDataAtta fillme);
    List<DlpUser> GetCollectUsers(string dlpConfigId, string prefix);
    List<string> GetCollectMetrics(string dlpConfigId);
    SellenorRFLSchemaElement GetSEByCollectMetricName(string metricname);

    void PrepareFilter(DlpFilterLive filter, string metricname);
    void PrepareFilter(DlpFilterLiveTopN filter, string metricname);
    void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveData fillme);
    void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveDataAtta fillme);
    void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveData fillme);
    void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveDataAtta fillme);
    List<DlpUser> GetLiveUsers(string dlpConfigId, string prefix);
    List<string> GetLiveMetrics(string dlpConfigId);
    SellenorRFLSchemaElement GetSEByLiveMetricName(string metricname);
  }
}
