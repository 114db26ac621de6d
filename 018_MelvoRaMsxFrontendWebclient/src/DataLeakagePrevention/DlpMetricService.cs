using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    public class DlpMetricService : IDlpMetricService
    {
        /// <summary>
        /// The top-N count used when a filter gives none.
        /// </summary>
        private const int DefaultTopn = 10;
        /// <summary>
        /// The cache keys in GetLastKnownConfig repeat this text literally and add "#" and the
        /// configuration ID, instead of using this constant.
        /// </summary>
        private const string BaseCacheId = "TELLAVEL#DlpMetricService#DlpCollectConfig";

        private readonly IMemoryCache _memoryCache;

        private readonly IConfigProcessorsFactory _configProcessorsFactory;
        private readonly ILogger<DlpMetricService> _logger;

        private readonly ICurrentUserService _currentUserService;

        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SellenorRFLSchema[] _referencedSchemata;

        public DlpMetricService(ILogger<DlpMetricService> logger, ICurrentUserService currentUserService, Lazy<IDatabaseConfiguration> databaseConfiguration, IConfigProcessorsFactory configProcessorsFactory, IMemoryCache memoryCache)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _databaseConfiguration = databaseConfiguration;
            _configProcessorsFactory = configProcessorsFactory;
            _memoryCache = memoryCache;

            // These referenced schemata are loaded together with each configuration, which lets
            // its connection, attachment categories and tool server be resolved without another
            // query.
            _referencedSchemata = new[]
            { 
                DBConnection.ClassSchema, FingerPrintCategory.ClassSchema, ToolServer.ClassSchema 
            };
        }

        /// <summary>
        /// Get attachment category list.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <returns>the list of attachment categories</returns>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        public List<TC.Poco.FingerPrintCategory.ReferenceObject> GetAttachmentCategories(string dlpConfigId)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                var cfg = GetLastKnownConfig(dlpConfigId);

                var result = new List<TC.Poco.FingerPrintCategory.ReferenceObject>();

                // The categories are copied into new reference objects with only the ID and
                // display name, so callers do not hold the cached configuration's objects. An
                // empty category list gives an empty result.
                foreach (var att in cfg.AttaCategories)
                {
                    var att2 = new TC.Poco.FingerPrintCategory.ReferenceObject
                    {
                        ObjectID = att.ObjectID,
                        DisplayName = att.DisplayName
                    };
                    result.Add(att2);
                }

                return result;
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                // Stopwatch ticks are converted to TimeSpan ticks with the helper's factor,
                // because the Stopwatch frequency is not the 100 ns TimeSpan unit. The timing is
                // logged in the finally block, so failed calls are timed as well.
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("GetAttachmentCategories", new Type[1]
                {
                    typeof(string)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Prepare filter for Baseline data. Converts given timepoints to local time.
        /// </summary>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="metricname">name of the field.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists.</exception>
        public void PrepareFilter(DlpFilterBaseline filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterBase, metricname);

            // An unknown metric name, or one from another family, throws a bad request. At that
            // point MetricName has already been set on the filter.
            filter.SE = GetSEByBaselineMetricName(metricname);
            // The attachment flag comes from the schema that owns the resolved element. The caller
            // uses it to decide between the plain and the attachment overloads of the load
            // methods.
            filter.IsAttachmentMetric = (filter.SE.OwningSchema == DBSchema.DLPBaselineAtta.ClassSchema);
        }

        /// <summary>
        /// Prepare filter for Baseline user data. Converts given timepoints to local time.
        /// </summary>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="metricname">name of the field.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists.</exception>
        public void PrepareFilter(DlpFilterBaselineUser filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterBase, metricname);

            filter.SE = GetSEByBaselineMetricName(metricname);
            // The attachment flag comes from the schema that owns the resolved element, in the
            // same way as for the baseline filter.
            filter.IsAttachmentMetric = (filter.SE.OwningSchema == DBSchema.DLPBaselineAtta.ClassSchema);
        }

        /// <summary>
        /// Loads baseline data for one config.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on loaded values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineData fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector();
                    gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPBaseline.MemberSchema.CreationDate));
                    // The configuration is matched through its display name, not its Gemini ID.
                    // Data rows store the display name, so renaming a configuration detaches it
                    // from rows already collected.
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPBaseline.MemberSchema.CollectConfigID, cfg.DisplayName, SellenorDBFilter.Compare.EQ));
                    // Sender "*" rows are left out of the results, in the same way as in the user
                    // lists.
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPBaseline.MemberSchema.Sender, "*", SellenorDBFilter.Compare.NE));

                    // A null UserIds means all senders. An empty list adds an OR bracket with no
                    // children, and its effect depends on how the selector renders an empty
                    // bracket.
                    if (filter.UserIds != null)
                    {
                        SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string senderfilter in filter.UserIds)
                        {
                            bracket.AddNode(SellenorDBFilter.F(DBSchema.DLPBaseline.MemberSchema.Sender, senderfilter, SellenorDBFilter.Compare.EQ));
                        }
                        gRFL_SELECTOR.AddNode(bracket);
                    }

                    // Both bounds are strict: rows equal to MinValue or MaxValue are excluded. The
                    // bound is applied to filter.SE, so PrepareFilter must have set SE first.
                    if (filter.MinValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GT));

                    if (filter.MaxValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LT));


                    SellenorDBCollection<DBSchema.DLPBaseline> collection;
                    // Loading happens while the connection is open. The loaded collection is
                    // handed to fillme before the using block disposes the database.
                    db.DB.CreateContext().LoadEntities(out collection, gRFL_SELECTOR);

                    fillme.Add(collection);
                }
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("GetBaselineData", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterBaseline),
                    typeof(IBaselineData)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads baseline attachment data for one config.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on loaded values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineDataAtta fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector();
                    gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPBaselineAttaView.MemberSchema.CreationDate));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAttaView.MemberSchema.CollectConfigID, cfg.DisplayName, SellenorDBFilter.Compare.EQ));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAttaView.MemberSchema.Sender, "*", SellenorDBFilter.Compare.NE));

                    if (filter.UserIds != null)
                    {
                        SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string senderfilter in filter.UserIds)
                        {
                            bracket.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAttaView.MemberSchema.Sender, senderfilter, SellenorDBFilter.Compare.EQ));
                        }
                        gRFL_SELECTOR.AddNode(bracket);
                    }

                    if (filter.MinValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GT));

                    if (filter.MaxValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LT));

                    // The category is matched against the CategoryID column using the name given
                    // in the filter. It is only applied to the attachment view.
                    if (filter.CategoryName != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAtta.MemberSchema.CategoryID, filter.CategoryName, SellenorDBFilter.Compare.EQ));

                    SellenorDBCollection<DBSchema.DLPBaselineAttaView> collection;
                    db.DB.CreateContext().LoadEntities(out collection, gRFL_SELECTOR);

                    fillme.Add(collection);
                }
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("GetBaselineData", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterBaseline),
                    typeof(IBaselineDataAtta)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads baseline data for one user.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on loaded values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void GetBaselineDataForUser(string dlpConfigId, DlpFilterBaselineUser filter, IBaselineData fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                // A single user ID is required. A missing or whitespace ID is rejected here,
                // before the configuration is looked up.
                if (string.IsNullOrWhiteSpace(filter.UserId))
                    throw new ExceptionBadRequest("User ID is missing");

                var userIds = new List<string>
                {
                    filter.UserId
                };

                // Only the user, the metric name and SE are copied. MinValue, MaxValue and
                // CategoryName are not set on the new filter, so the per-user query applies no
                // value or category bounds.
                var flt = new DlpFilterBaseline
                {
                    UserIds = userIds,
                    MetricName = filter.MetricName,
                    SE = filter.SE
                };

                GetBaselineData(dlpConfigId, flt, fillme);
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("GetBaselineDataForUser", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterBaselineUser),
                    typeof(IBaselineData)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads baseline attachment data for one user.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on loaded values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void GetBaselineDataForUser(string dlpConfigId, DlpFilterBaselineUser filter, IBaselineDataAtta fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                if (string.IsNullOrWhiteSpace(filter.UserId))
                    throw new ExceptionBadRequest("User ID is missing");

                var userIds = new List<string>
                {
                    filter.UserId
                };

                var flt = new DlpFilterBaseline
                {
                    UserIds = userIds,
                    MetricName = filter.MetricName,
                    SE = filter.SE
                };

                GetBaselineData(dlpConfigId, flt, fillme);
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("GetBaselineDataForUser", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterBaselineUser),
                    typeof(IBaselineDataAtta)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// List all available Baselines metric names.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <returns>Sorted list of metric names.</returns>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        public List<string> GetBaselineMetrics(string dlpConfigId)
        {
            var config = GetLastKnownConfig(dlpConfigId);

            var result = new List<string>();

            // The metrics offered follow the collection switches of the configuration. The
            // mails-per-day metric is always listed, even when every switch is off.
            if (config.EnableCollectAttaCount)
            {
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountMax, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountMean, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountMin, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountPerDay, false));

                // The attachment count switch also enables the metrics for each attachment
                // category, which are marked with the "1" prefix.
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountMax, true));
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountMean, true));
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountMin, true));
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountPerDay, true));
            }

            if (config.EnableCollectAttaSize)
            {
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizeMax, true));
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizeMean, true));
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizeMin, true));
                result.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizePerDay, true));
            }

            if (config.EnableCollectBodySize)
            {
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizeMax, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizeMean, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizeMin, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizePerDay, false));
            }

            if (config.EnableCollectMailSize)
            {
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizeMax, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizeMean, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizeMin, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizePerDay, false));
            }

            result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailsPerDay, false));

            if (config.EnableCollectRecCount)
            {
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountMax, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountMean, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountMin, false));
                result.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountPerDay, false));
            }

            // The result is sorted without regard to case or culture, so it sorts by prefix first:
            // all "0-" metrics come before the "1-" attachment metrics.
            result.Sort(StringComparer.InvariantCultureIgnoreCase);
            return result;
        }

        public SellenorRFLSchemaElement GetSEByCollectMetricName(string metricname)
        {
            var m = new Metric(metricname);

            // Only collect and collect-attachment members are accepted. A valid baseline or live
            // metric name is still rejected here with a bad request.
            if (!m.IsOfAnySchema(DBSchema.DLPCollect.ClassSchema, DBSchema.DLPCollectAtta.ClassSchema))
                throw new ExceptionBadRequest($"Metric '{metricname}' is not a collect metric.");

            return m.SE;
        }

        /// <summary>
        /// Prepare filter for Collect data. Converts given timepoints to local time.
        /// </summary>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="metricname">name of the field.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists.</exception>
        public void PrepareFilter(DlpFilterCollect filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterTimeframeBased, metricname);

            filter.SE = GetSEByCollectMetricName(metricname);
            filter.IsAttachmentMetric = (filter.SE.OwningSchema == DBSchema.DLPCollectAtta.ClassSchema);

            // Returning values for the whole timeframe needs both ends of the range. This check
            // runs after the dates were shifted to local time, so only null matters here.
            if (filter.HaveValuesForWholeTimeframe)
            {
                if (filter.From == null || filter.To == null)
                    throw new ExceptionBadRequest("To allow values for whole timeframe, 'To' and 'From' dates MUST be set!");
            }
        }

        /// <summary>
        /// Prepare filter for Collect data. Converts given timepoints to local time.
        /// </summary>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="metricname">name of the field.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists.</exception>
        public void PrepareFilter(DlpFilterCollectTopN filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterTimeframeBased, metricname);

            filter.SE = GetSEByCollectMetricName(metricname);
            filter.IsAttachmentMetric = (filter.SE.OwningSchema == DBSchema.DLPCollectAtta.ClassSchema);

            // When no count is given, the top-N count defaults to DefaultTopn, which is 10. An
            // explicit value, including 0, is kept.
            filter.Count = filter.Count ?? DefaultTopn;
        }

        /// <summary>
        /// Loads collect data for given users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectData fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                // The checks run before the configuration is fetched, so a filter without a date
                // range fails fast with a bad request.
                CheckFilter(filter);

                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector();
                    // Newest periods come first. A period belongs to the range by its end: From <
                    // CollectEnd <= To, so a period that ends exactly at From is excluded.
                    gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPCollect.MemberSchema.CollectEnd, upwards: false));
                    // From and To are local times after PrepareFilter. Comparing them with stored
                    // values assumes CollectEnd is also stored in local time.
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectEnd, filter.From.Value, SellenorDBFilter.Compare.GT));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectEnd, filter.To.Value, SellenorDBFilter.Compare.LE));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectConfigID, cfg.DisplayName, SellenorDBFilter.Compare.EQ));

                    if (filter.UserIds != null)
                    {
                        SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string senderfilter in filter.UserIds)
                        {
                            bracket.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.Sender, senderfilter, SellenorDBFilter.Compare.EQ));
                        }
                        gRFL_SELECTOR.AddNode(bracket);
                    }

                    if (filter.MinValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GT));

                    if (filter.MaxValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LT));

                    SellenorDBCollection<DBSchema.DLPCollect> collection;
                    db.DB.CreateContext().LoadEntities(out collection, gRFL_SELECTOR);

                    fillme.Add(collection);
                }
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillCollectDataForUsers", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterCollect),
                    typeof(ICollectData)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads collect data for given users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectDataAtta fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                CheckFilter(filter);

                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector();
                    gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPCollectAttaView.MemberSchema.CollectEnd, upwards: false));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.CollectEnd, filter.From.Value, SellenorDBFilter.Compare.GT));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.CollectEnd, filter.To.Value, SellenorDBFilter.Compare.LE));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.CollectConfigID, cfg.DisplayName, SellenorDBFilter.Compare.EQ));

                    if (filter.UserIds != null)
                    {
                        SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string senderfilter in filter.UserIds)
                        {
                            bracket.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.Sender, senderfilter, SellenorDBFilter.Compare.EQ));
                        }
                        gRFL_SELECTOR.AddNode(bracket);
                    }

                    if (filter.MinValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GT));

                    if (filter.MaxValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LT));

                    // Category filtering uses the DLPCollectAtta member element against the
                    // attachment view, so it relies on the view having the same column.
                    if (filter.CategoryName != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAtta.MemberSchema.CategoryID, filter.CategoryName, SellenorDBFilter.Compare.EQ));

                    SellenorDBCollection<DBSchema.DLPCollectAttaView> collection;
                    db.DB.CreateContext().LoadEntities(out collection, gRFL_SELECTOR);

                    fillme.Add(collection);
                }
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillCollectDataForUsers", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterCollect),
                    typeof(ICollectDataAtta)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads collect data for all users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectData fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                // Only the category, the metric, SE and the date range are copied. UserIds stays
                // null so all senders are loaded, and Count, MinValue and MaxValue are not passed
                // on. No top-N limit is applied in this method.
                var flt = new DlpFilterCollect
                {
                    CategoryName = filter.CategoryName,
                    MetricName = filter.MetricName,
                    SE = filter.SE,
                    From = filter.From,
                    To = filter.To
                };

                // The copied filter still goes through CheckFilter, so a missing 'From' or 'To' on
                // the top-N filter fails as a bad request.
                FillCollectDataForUsers(dlpConfigId, flt, fillme);
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillCollectDataForAll", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterCollectTopN),
                    typeof(ICollectData)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads collect data for all users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectDataAtta fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                DlpFilterCollect flt = new DlpFilterCollect
                {
                    CategoryName = filter.CategoryName,
                    MetricName = filter.MetricName,
                    SE = filter.SE,
                    From = filter.From,
                    To = filter.To
                };

                FillCollectDataForUsers(dlpConfigId, flt, fillme);
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillCollectDataForAll", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterCollectTopN),
                    typeof(ICollectDataAtta)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Gets list with available users for Collect data.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="prefix">Prefix to use for filtering. If null no filter will be used.</param>
        /// <returns>list with available users</returns>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public List<DlpUser> GetCollectUsers(string dlpConfigId, string prefix)
        {
            return GetUsersBySchema(dlpConfigId, DBSchema.DLPCollect.ClassSchema, prefix);
        }

        /// <summary>
        /// List all available Collect metric names.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <returns>Sorted list of metric names.</returns>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        public List<string> GetCollectMetrics(string dlpConfigId)
        {
            var config = GetLastKnownConfig(dlpConfigId);

            var result = new List<string>();

            if (config.EnableCollectAttaCount)
            {
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.AttachmentCount, false));

                result.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.Count, true));

                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.AttachmentCountMax, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.AttachmentCountMin, false));
                result.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.CountMax, true));
                result.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.CountMin, true));
            }

            if (config.EnableCollectAttaSize)
            {
                result.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.Size, true));
                result.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.SizeMax, true));
                result.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.SizeMin, true));
            }

            if (config.EnableCollectBodySize)
            {
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.BodySize, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.BodySizeMax, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.BodySizeMin, false));
            }

            if (config.EnableCollectMailSize)
            {
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailSize, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailSizeMax, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailSizeMin, false));
            }

            // The mail count is always listed, independent of the collection switches.
            result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailCount, false));

            if (config.EnableCollectRecCount)
            {
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.RecipientCount, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.RecipientCountMax, false));
                result.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.RecipientCountMin, false));
            }

            result.Sort(StringComparer.InvariantCultureIgnoreCase);
            return result;
        }

        /// <summary>
        /// Prepare filter for Live data. Converts given timepoints to local time.
        /// </summary>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="metricname">name of the field.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists.</exception>
        public void PrepareFilter(DlpFilterLive filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterTimeframeBased, metricname);

            filter.SE = GetSEByLiveMetricName(metricname);
            filter.IsAttachmentMetric = (filter.SE.OwningSchema == DBSchema.DLPLiveAtta.ClassSchema);

            // Returning values for the whole timeframe needs both 'From' and 'To' to be set.
            if (filter.HaveValuesForWholeTimeframe)
            {
                if (filter.From == null || filter.To == null)
                    throw new ExceptionBadRequest("To allow values for whole timeframe, 'To' and 'From' dates MUST be set!");
            }
        }

        /// <summary>
        /// Prepare filter for Live data. Converts given timepoints to local time.
        /// </summary>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="metricname">name of the field.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists.</exception>
        public void PrepareFilter(DlpFilterLiveTopN filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterTimeframeBased, metricname);

            filter.SE = GetSEByLiveMetricName(metricname);
            // When no count is given, the top-N count defaults to DefaultTopn, which is 10.
            filter.Count = filter.Count ?? DefaultTopn;
            filter.IsAttachmentMetric = (filter.SE.OwningSchema == DBSchema.DLPLiveAtta.ClassSchema);
        }

        /// <summary>
        /// Loads live data for given users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveData fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                CheckFilter(filter);

                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector();
                    // Live rows are matched by their Date: From < Date <= To, with the newest
                    // first.
                    gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPLive.MemberSchema.Date, upwards: false));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.Date, filter.From.Value, SellenorDBFilter.Compare.GT));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.Date, filter.To.Value, SellenorDBFilter.Compare.LE));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.CollectConfigID, cfg.DisplayName, SellenorDBFilter.Compare.EQ));

                    if (filter.UserIds != null)
                    {
                        SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string senderfilter in filter.UserIds)
                        {
                            bracket.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.Sender, senderfilter, SellenorDBFilter.Compare.EQ));
                        }
                        gRFL_SELECTOR.AddNode(bracket);
                    }

                    if (filter.MinValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GT));

                    if (filter.MaxValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LT));

                    SellenorDBCollection<DBSchema.DLPLive> collection;
                    db.DB.CreateContext().LoadEntities(out collection, gRFL_SELECTOR);

                    fillme.Add(collection);
                }
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillLiveDataForUsers", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterLive),
                    typeof(ILiveData)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads live data for given users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveDataAtta fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                CheckFilter(filter);

                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector();
                    gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPLiveAttaView.MemberSchema.Date, upwards: false));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.Date, filter.From.Value, SellenorDBFilter.Compare.GT));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.Date, filter.To.Value, SellenorDBFilter.Compare.LE));
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.CollectConfigID, cfg.DisplayName, SellenorDBFilter.Compare.EQ));

                    if (filter.UserIds != null)
                    {
                        SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string senderfilter in filter.UserIds)
                        {
                            bracket.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.Sender, senderfilter, SellenorDBFilter.Compare.EQ));
                        }
                        gRFL_SELECTOR.AddNode(bracket);
                    }

                    if (filter.MinValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GT));

                    if (filter.MaxValue != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LT));

                    // Category filtering uses the DLPLiveAtta member element against the
                    // attachment view, so it relies on the view having the same column.
                    if (filter.CategoryName != null)
                        gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAtta.MemberSchema.CategoryID, filter.CategoryName, SellenorDBFilter.Compare.EQ));

                    SellenorDBCollection<DBSchema.DLPLiveAttaView> collection;
                    db.DB.CreateContext().LoadEntities(out collection, gRFL_SELECTOR);

                    fillme.Add(collection);
                }
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillLiveDataForUsers", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterLive),
                    typeof(ILiveDataAtta)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads live data for all users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveData fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                // The all-users variant drops UserIds, the value bounds and Count. Only the
                // category, the metric, SE and the date range reach the query.
                var flt = new DlpFilterLive
                {
                    CategoryName = filter.CategoryName,
                    MetricName = filter.MetricName,
                    SE = filter.SE,
                    From = filter.From,
                    To = filter.To
                };

                FillLiveDataForUsers(dlpConfigId, flt, fillme);
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillLiveDataForAll", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterLiveTopN),
                    typeof(ILiveData)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Loads live attachment data for all users in timeframe.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="filter">Filter to apply on found values.</param>
        /// <param name="fillme">Where to save the loaded values.</param>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveDataAtta fillme)
        {
            long timestamp = Stopwatch.GetTimestamp();
            try
            {
                var flt = new DlpFilterLive
                {
                    CategoryName = filter.CategoryName,
                    MetricName = filter.MetricName,
                    SE = filter.SE,
                    From = filter.From,
                    To = filter.To
                };

                FillLiveDataForUsers(dlpConfigId, flt, fillme);
            }
            finally
            {
                long elapsedTicks = Stopwatch.GetTimestamp() - timestamp;
                TimeSpan timeSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
                MethodTimeLogger.Log(typeof(DlpMetricService).GetMethod("FillLiveDataForAll", new Type[3]
                {
                    typeof(string),
                    typeof(DlpFilterLiveTopN),
                    typeof(ILiveDataAtta)
                }), (long)timeSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Gets list with available users for Live data.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="prefix">Prefix to use for filtering. If null no filter will be used.</param>
        /// <returns>list with available users</returns>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionInternalServerError"></exception>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionServiceUnavailable">If the requested database cannot be accessed. The exceptions inner exception contains the original one with description.</exception>
        public List<DlpUser> GetLiveUsers(string dlpConfigId, string prefix)
        {
            return GetUsersBySchema(dlpConfigId, DBSchema.DLPLive.ClassSchema, prefix);
        }

        /// <summary>
        /// List all available Live metric names.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <returns>Sorted list of metric names.</returns>
        /// <exception cref="T:MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionBadRequest">If a problem with one of the parameters exists or the requested config is not found.</exception>
        public List<string> GetLiveMetrics(string dlpConfigId)
        {
            var config = GetLastKnownConfig(dlpConfigId);

            var result = new List<string>();

            if (config.EnableCollectAttaCount)
            {
                result.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurAttachmentCount, false));

                result.Add(CreateMetricName(DBSchema.DLPLiveAtta.MemberSchema.CurCount, true));
            }

            if (config.EnableCollectAttaSize)
            {
                result.Add(CreateMetricName(DBSchema.DLPLiveAtta.MemberSchema.CurSizeSum, true));
            }

            if (config.EnableCollectBodySize)
            {
                result.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurBodySizeSum, false));
            }

            if (config.EnableCollectMailSize)
            {
                result.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurMailSizeSum, false));
            }

            // The current mail count is always listed, independent of the collection switches.
            result.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurMailCount, false));

            if (config.EnableCollectRecCount)
            {
                result.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurRecipientCount, false));
            }

            result.Sort(StringComparer.InvariantCultureIgnoreCase);
            return result;
        }

        /// <summary>
        /// Gets Gemini Remoting Framework schema element from metric name.
        /// </summary>
        /// <param name="metricname">name of the field.</param>
        public SellenorRFLSchemaElement GetSEByLiveMetricName(string metricname)
        {
            var m = new Metric(metricname);

            // Only live and live-attachment members are accepted. Names from other metric families
            // are rejected as bad requests.
            if (!m.IsOfAnySchema(DBSchema.DLPLive.ClassSchema, DBSchema.DLPLiveAtta.ClassSchema))
                throw new ExceptionBadRequest($"Metric '{metricname}' is not a live metric.");

            return m.SE;

        }

        /// <summary>
        /// The timeframe queries dereference From.Value and To.Value directly, so both must be
        /// checked here before any database work.
        /// </summary>
        private static void CheckFilter(DlpFilterTimeframeBased filter)
        {
            if (filter == null)
                throw new ExceptionBadRequest("Filter is missing");

            if (filter.From == null)
                throw new ExceptionBadRequest("'From' date is missing");

            if (filter.To == null)
                throw new ExceptionBadRequest("'To' date is missing");
        }

        /// <summary>
        /// Creates the metric name based on schema element informations.
        /// </summary>
        /// <param name="se">The Gemini Schema Element.</param>
        /// <param name="forAtta">'false' if it is called for normal metrics otherwise 'true'.</param>
        /// <returns>The MetricName in the expected format.</returns>
        private static string CreateMetricName(SellenorRFLSchemaElement se, bool forAtta)
        {
            // The leading digit encodes whether the metric belongs to an attachment table: "1" for
            // attachment metrics, "0" for normal ones. The result has the form
            // "0-<ClassName>-<member>". Metric parses names in this format, so all three parts
            // must stay in this order with "-" as the separator.
            string prefix = forAtta ? "1" : "0";
            return prefix + "-" + se.OwningSchema.ClassName + "-" + se.Name;
        }

        /// <summary>
        /// Gets list with available users for baseline data.
        /// </summary>
        /// <param name="dlpConfigId">The DLP configuration Gemini ID.</param>
        /// <param name="prefix">Prefix to use for filtering. If null no filter will be used.</param>
        /// <returns>list with available users</returns>
        public List<DlpUser> GetBaselineUsers(string dlpConfigId, string prefix)
        {
            return GetUsersBySchema(dlpConfigId, DBSchema.DLPBaseline.ClassSchema, prefix);
        }

        /// <summary>
        /// Gets Gemini Remoting Framework schema element from metric name.
        /// </summary>
        /// <param name="metricname">name of the field.</param>
        public SellenorRFLSchemaElement GetSEByBaselineMetricName(string metricname)
        {
            var m = new Metric(metricname);

            // Only baseline and baseline-attachment members are accepted. Names from other metric
            // families are rejected as bad requests.
            if (!m.IsOfAnySchema(DBSchema.DLPBaseline.ClassSchema, DBSchema.DLPBaselineAtta.ClassSchema))
                throw new ExceptionBadRequest($"Metric '{metricname}' is not a baseline metric.");

            return m.SE;
        }

        /// <summary>
        /// Loads every DLP collect configuration and indexes it by Gemini ID, ignoring case. It
        /// returns an empty dictionary if none exist, and GetLastKnownConfig then reports the ID as
        /// not found.
        /// </summary>
        private Dictionary<string, DLPCollectConfig> LoadLastKnownConfigs()
        {
            // The current user must be available. This runs only on a cache miss in
            // GetLastKnownConfig.
            User currentUser = _currentUserService.GetCurrentUser();
            // Configurations are read with the current user's name, so the set of visible
            // configurations depends on who makes the first request after the cache expires. The
            // cached result is then served to all users until expiry.
            using (var processor = _configProcessorsFactory.GetConfigProcessor(currentUser.Username))
            {
                // A reference depth of 1 with _referencedSchemata loads the connection, attachment
                // category and tool server objects directly referenced by each configuration.
                // GetAttachmentCategories and OpenDatabase read cfg.AttaCategories and
                // cfg.Database from these.
                processor.LoadEntities(out SellenorDBCollection<DLPCollectConfig> configEntities, null, new ReferenceResolving
                {
                    ReferenceDepth = 1,
                    ReferencedSchemataToAdd =
                    {
                        [DLPCollectConfig.ClassSchema] = _referencedSchemata
                    }
                });
                // Keys are compared without regard to case. ToDictionary throws if two
                // configurations share a Gemini ID that differs only in case.
                return configEntities.ToDictionary(cfg => cfg.GeminiID, cfg => cfg,
                    StringComparer.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Opens a new database connection for one configuration. The caller owns the returned
        /// wrapper and must dispose it; every caller here does so with a using block.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(DLPCollectConfig cfg)
        {
            // The connection is resolved from the database reference on the configuration.
            // _databaseConfiguration is created lazily on first use, so a faulty database
            // configuration only fails at the first query, not at construction.
            var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_databaseConfiguration.Value.GetDatabaseConnection(cfg.Database)));
            // The display name carries the configuration name, so log output from the database
            // layer can be traced to a configuration.
            db.DisplayName = "DLP: " + cfg.DisplayName;
            // The DLP schemas must be registered on the schema set before Open. Otherwise the
            // entity types used in the selectors are unknown to the database.
            DBSchema.Root.RegisterSchema(db.SchemaSet);
            db.Open();
            return db;
        }

        /// <summary>
        /// Lists the distinct senders for one configuration in the given schema table. Every
        /// failure, including an unknown configuration ID, is logged and turned into an empty list.
        /// Because of that, callers never see the bad-request or unavailable exceptions listed in
        /// the public docs of GetCollectUsers and GetLiveUsers.
        /// </summary>
        private List<DlpUser> GetUsersBySchema(string dlpConfigId, SellenorRFLSchema schema, string prefix)
        {
            try
            {
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                SellenorDBSelector gRFL_SELECTOR = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
                // The sort and filter nodes always use DLPCollect member elements, even when the
                // iterated schema is DLPLive or DLPBaseline. This relies on Sender and
                // CollectConfigID mapping to the same columns in all three tables.
                gRFL_SELECTOR.AddNode(SellenorDBSort.S(DBSchema.DLPCollect.MemberSchema.Sender, upwards: false));
                gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectConfigID, cfg.DisplayName));
                // Rows whose sender is "*" are excluded. The baseline queries skip the same value,
                // so it is not treated as a real user.
                gRFL_SELECTOR.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.Sender, "*", SellenorDBFilter.Compare.NE));

                // A prefix that is null, empty or whitespace adds no filter, so all senders are
                // returned. Otherwise the prefix gets a trailing "%" for a LIKE starts-with match.
                // Any "%" or "_" inside the prefix also acts as a wildcard.
                if (!string.IsNullOrWhiteSpace(prefix))
                {
                    gRFL_SELECTOR.AddNode(SellenorDBFilter.F(
                        DBSchema.DLPCollect.MemberSchema.Sender, prefix + "%",
                        SellenorDBFilter.Compare.LIKE));
                }

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    var iter = new UserCollector();

                    var attributes = new List<SellenorRFLSchemaElement>()
                    {
                        DBSchema.DLPCollect.MemberSchema.Sender
                    };

                    // Only the Sender column is iterated, with distinct values, so each sender
                    // appears at most once in iter.Users.
                    db.DB.IterateDistinct(iter, schema, attributes, gRFL_SELECTOR);

                    return iter.Users;
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the exception or its stack trace. The caller
                // receives an empty list, which looks the same as "no users".
                _logger.LogError("Error getting {SchemaTableNameValue} user list. Reason: {ExceptionMessage}", schema.TableName.Value, ex.Message);
                return new List<DlpUser>();
            }
        }

        /// <summary>
        /// The overloads that take a timeframe call this first. It sets the metric name and
        /// converts the 'From' and 'To' values to local time.
        /// </summary>
        private static void PrepareFilter(DlpFilterTimeframeBased filter, string metricname)
        {
            PrepareFilter(filter as DlpFilterBase, metricname);

            // A null 'From' is left as is. CheckFilter rejects it later, when data is actually
            // loaded.
            if (filter.From != null)
                filter.From = filter.From.Value.ToLocalTime();

            if (filter.To != null)
            {

                // The 'To' date is treated as a whole day: one day is added and one millisecond
                // removed, so 2024-03-05T00:00 becomes 2024-03-05T23:59:59.999 before the
                // conversion to local time. The collect and live queries compare with LESSEQUAL,
                // so every record of that last day is still included. Calling PrepareFilter twice
                // on the same filter shifts 'To' by another day.
                filter.To = filter.To.Value.AddDays(1).AddMilliseconds(-1).ToLocalTime();
            }
        }

        /// <summary>
        /// Every PrepareFilter overload ends here. The metric name is stored unchanged; it is
        /// validated separately by the matching GetSEBy... call.
        /// </summary>
        private static void PrepareFilter(DlpFilterBase filter, string metricname)
        {
            filter.MetricName = metricname;
        }

        private DLPCollectConfig GetLastKnownConfig(string dlpConfigId)
        {
            // A null, empty or whitespace ID is rejected before any cache or database access.
            if (string.IsNullOrWhiteSpace(dlpConfigId))
                throw new ExceptionBadRequest("Invalid configuration Gemini ID.");

            // The cache is probed with the exact ID. The dictionary built by LoadLastKnownConfigs
            // ignores case, but cache keys do not, so an ID that differs only in case misses the
            // cache and triggers a full reload every time, although the lookup below still finds
            // it.
            if (_memoryCache.TryGetValue(string.Concat("TELLAVEL#DlpMetricService#DlpCollectConfig#", dlpConfigId), out DLPCollectConfig cfg))
                return cfg;

            // On a cache miss, all configurations are loaded and every one of them is cached. One
            // miss refills the cache for all IDs, not only for the ID requested.
            var configs = LoadLastKnownConfigs();
            foreach (var kv in configs)
            {
                // Each entry expires ten minutes after it was set. A configuration changed in the
                // backend can stay stale for up to that long. A deleted configuration stays
                // reachable until its entry expires.
                _memoryCache.Set(string.Concat("TELLAVEL#DlpMetricService#DlpCollectConfig#", kv.Key),
                    kv.Value, TimeSpan.FromMinutes(10));
            }

            // The requested ID is looked up in the freshly loaded dictionary, which ignores case.
            // An unknown ID is reported as a bad request, not as not-found.
            if (!configs.TryGetValue(dlpConfigId, out cfg))
                throw new ExceptionBadRequest($"Configuration with Gemini ID '{dlpConfigId}' not found.");

            return cfg;
        }
    }
}
