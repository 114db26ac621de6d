/*
 * Loads the DLP collect configurations visible to the current user, caches them in a static
 * dictionary keyed by GeminiID, and answers baseline, collect and live statistic queries against
 * the database that each configuration points to. Every data method first resolves its
 * configuration through GetLastKnownConfig, which fills the cache on first use by calling
 * GetConfigurations. Each query then opens that database, builds a selector and passes the loaded
 * rows to the caller's fill target. The PrepareFilter overloads turn a metric name into the schema
 * element SE and adjust the dates. The data methods read SE and the dates, so the matching
 * PrepareFilter has to run before them. Metric names are built by CreateMetricName and listed per
 * configuration according to its Enable flags.
 */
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
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using TC;
using static TC.Poco.FingerPrintCategory;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention
{
    /// <summary>
    /// Most public methods run inside try/finally so that MethodTimeLogger gets the elapsed
    /// milliseconds even when the method throws.
    /// </summary>
    public class DlpService : IDlpService
    {
        /// <summary>
        /// Used by the TopN PrepareFilter overloads when the caller gives no Count, so a null Count
        /// becomes 10 and any value the caller supplied is kept.
        /// </summary>
        private const int DefaultTopn = 10;

        /// <summary>
        /// Static, like the cache it guards, so every DlpService instance in the process uses this
        /// one lock for both reading and replacing the cache.
        /// </summary>
        private static readonly object LastConfigsLock = new object();

        /// <summary>
        /// Shared by all instances and null until the first load. It is replaced as a whole on
        /// every GetConfigurations call, so whichever load ran last sets the contents that every
        /// instance reads.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<string, DLPCollectConfig> _lastKnownConfigs;

        private readonly IConfigProcessorsFactory _configProcessorsFactory;
        private readonly ILogger<DlpService> _logger;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Lazy, so the database configuration is resolved only when OpenDatabase first needs a
        /// connection for a config's Database.
        /// </summary>
        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
        /// <summary>
        /// Schemas added to the DLPCollectConfig load at reference depth 1 in GetConfigurations, so
        /// related objects such as the attachment categories come with each config.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly SellenorRFLSchema[] _referencedSchemata;

        public DlpService(ILogger<DlpService> logger,
            ICurrentUserService currentUserService,
            Lazy<IDatabaseConfiguration> databaseConfiguration,
            IConfigProcessorsFactory configProcessorsFactory)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _databaseConfiguration = databaseConfiguration;
            _configProcessorsFactory = configProcessorsFactory;

            // Built once per instance and reused for every configuration load.
            _referencedSchemata = new SellenorRFLSchema[]
            {
                DBConnection.ClassSchema,
                FingerPrintCategory.ClassSchema,
                ToolServer.ClassSchema
            };
        }

        /// <summary>
        /// Loads every DLPCollectConfig through an entity processor created for the current user's
        /// name, refreshes the static cache with the result and returns the same collection. When
        /// the LastKnownConfigs getter calls it to fill an empty cache, the returned collection is
        /// discarded and only the cache update counts.
        /// </summary>
        public IList<DLPCollectConfig> GetConfigurations()
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // Only the username is used, to choose the processor, so the set of configurations
                // that gets cached depends on the caller.
                User currentUser = _currentUserService.GetCurrentUser();

                using (IEntityProcessor processor = _configProcessorsFactory.GetConfigProcessor(currentUser.Username))
                {
                    // Null is passed in the selector position, and references of the config class
                    // are resolved one level deep with the three schemas listed in
                    // _referencedSchemata.
                    processor.LoadEntities(out SellenorDBCollection<DLPCollectConfig> col, null,
                        new ReferenceResolving()
                        {
                            ReferenceDepth = 1,
                            ReferencedSchemataToAdd = { [DLPCollectConfig.ClassSchema] = _referencedSchemata }
                        });

                    // The cache is refreshed before returning, so later GetLastKnownConfig calls
                    // see exactly the configurations returned here.
                    SetLastKnownConfigs(col);

                    // The processor is disposed when the using block exits after this return
                    // statement has been evaluated. The cache holds the same config objects that
                    // are in this collection.
                    return col;
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Turns the cached config's AttaCategories into ID and display-name pairs, in the order
        /// the config holds them. A blank or unknown dlpConfigId throws through GetLastKnownConfig,
        /// and nothing is read from the database.
        /// </summary>
        public List<ReferenceObject> GetAttachmentCategories(string dlpConfigId)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                var res = new List<ReferenceObject>();

                foreach (FingerPrintCategory fc in cfg.AttaCategories)
                {
                    var c = new ReferenceObject()
                    {
                        ObjectID = fc.ObjectID,
                        DisplayName = fc.DisplayName
                    };
                    res.Add(c);
                }
                return res;
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Sets MetricName, resolves SE from the name and marks the filter as an attachment metric
        /// when SE belongs to the DLPBaselineAtta schema. A name that does not belong to either
        /// baseline schema throws ExceptionBadRequest before any flag is set.
        /// </summary>
        public void PrepareFilter(DlpFilterBaseline filter, string metricname)
        {
            PrepareFilter((DlpFilterBase)filter, metricname);
            filter.SE = GetSEByBaselineMetricName(metricname);
            // For example, a name created with forAtta true for DLPBaselineAtta.CountMax resolves
            // to an SE owned by that schema, so IsAttachmentMetric becomes true.
            filter.IsAttachmentMetric = filter.SE.OwningSchema == DBSchema.DLPBaselineAtta.ClassSchema;
        }

        /// <summary>
        /// Same steps as the DlpFilterBaseline overload, applied to the single-user filter type
        /// that GetBaselineDataForUser expects.
        /// </summary>
        public void PrepareFilter(DlpFilterBaselineUser filter, string metricname)
        {
            PrepareFilter((DlpFilterBase)filter, metricname);
            filter.SE = GetSEByBaselineMetricName(metricname);
            filter.IsAttachmentMetric = filter.SE.OwningSchema == DBSchema.DLPBaselineAtta.ClassSchema;
        }

        /// <summary>
        /// Queries DLPBaseline rows for one configuration, oldest CreationDate first, and adds them
        /// to fillme. Each call opens its own database connection and closes it when the using
        /// block ends, after fillme.Add has run.
        /// </summary>
        public void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineData fillme)
        {
            var sw = Stopwatch.StartNew();
            try { 
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    // Every condition below is added as a node of this one selector.
                    SellenorDBSelector sel = new SellenorDBSelector(false);
                    sel.AddNode(SellenorDBSort.S(DBSchema.DLPBaseline.MemberSchema.CreationDate));
                    // The CollectConfigID column is matched against the config's DisplayName, not
                    // its GeminiID.
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPBaseline.MemberSchema.CollectConfigID, cfg.DisplayName));
                    // Rows whose Sender is exactly "*" are left out through the NE comparison.
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPBaseline.MemberSchema.Sender, "*", SellenorDBFilter.Compare.NE));
                    // A null UserIds list means no restriction on senders. Otherwise each ID
                    // becomes one equality term in an OR bracket, so a row matches if its sender
                    // equals any listed ID.
                    if (filter.UserIds != null)
                    {
                        var brac = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string u in filter.UserIds)
                        {
                            brac.AddNode(SellenorDBFilter.F(DBSchema.DLPBaseline.MemberSchema.Sender, u));
                        }

                        sel.AddNode(brac);
                    }
                    // MinValue and MaxValue are inclusive bounds on the metric column SE, for
                    // example 5 and 10 keep values from 5 to 10. SE must already have been set by
                    // PrepareFilter.
                    if (filter.MinValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GE));
                    }
                    if (filter.MaxValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LE));
                    }

                    // The context is created from the open database, so the load must happen
                    // inside the using block.
                    SellenorDBContext ctx = db.DB.CreateContext();
                    ctx.LoadEntities(out SellenorDBCollection<DBSchema.DLPBaseline> col, sel);
                    fillme.Add(col);
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Attachment variant of the baseline query. It reads the DLPBaselineAttaView view and can
        /// also be restricted to one category by name.
        /// </summary>
        public void GetBaselineData(string dlpConfigId, DlpFilterBaseline filter, IBaselineDataAtta fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector sel = new SellenorDBSelector(false);
                    sel.AddNode(SellenorDBSort.S(DBSchema.DLPBaselineAttaView.MemberSchema.CreationDate));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAttaView.MemberSchema.CollectConfigID, cfg.DisplayName));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAttaView.MemberSchema.Sender, "*", SellenorDBFilter.Compare.NE));
                    if (filter.UserIds != null)
                    {
                        var brac = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string u in filter.UserIds)
                        {
                            brac.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAttaView.MemberSchema.Sender, u));
                        }

                        sel.AddNode(brac);
                    }
                    if (filter.MinValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GE));
                    }
                    if (filter.MaxValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LE));
                    }
                    // A null CategoryName includes all categories; otherwise the name is compared
                    // for equality with the CategoryID column.
                    if (filter.CategoryName != null)
                    {
                        sel.AddNode(SellenorDBFilter.F(DBSchema.DLPBaselineAtta.MemberSchema.CategoryID, filter.CategoryName));
                    }

                    SellenorDBContext ctx = db.DB.CreateContext();
                    ctx.LoadEntities(out SellenorDBCollection<DBSchema.DLPBaselineAttaView> col, sel);
                    fillme.Add(col);
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Handles a one-user request by putting filter.UserId into a one-element list and passing
        /// a new DlpFilterBaseline to GetBaselineData. Only the user list, MetricName and SE are
        /// set on that new filter.
        /// </summary>
        public void GetBaselineDataForUser(string dlpConfigId, DlpFilterBaselineUser filter, IBaselineData fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                // Null, empty or whitespace-only IDs are rejected as bad requests before any
                // configuration lookup or database work.
                if (string.IsNullOrWhiteSpace(filter.UserId))
                {
                    throw new ExceptionBadRequest("User ID is missing");
                }

                var userIds = new List<string>() { filter.UserId };
                // SE is copied from the user filter, so PrepareFilter must have resolved it on
                // that filter first.
                var newFilter = new DlpFilterBaseline() { UserIds = userIds, MetricName = filter.MetricName, SE = filter.SE };
                GetBaselineData(dlpConfigId, newFilter, fillme);
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Attachment version of the single-user baseline query. It sets the same three properties
        /// on the new filter, so CategoryName is not passed on to GetBaselineData.
        /// </summary>
        public void GetBaselineDataForUser(string dlpConfigId, DlpFilterBaselineUser filter, IBaselineDataAtta fillme)
        {
            var sw = Stopwatch.StartNew();
            try { 
                if (string.IsNullOrWhiteSpace(filter.UserId))
                {
                    throw new ExceptionBadRequest("User ID is missing");
                }

                var userIds = new List<string>() { filter.UserId };
                var newFilter = new DlpFilterBaseline() { UserIds = userIds, MetricName = filter.MetricName, SE = filter.SE };
                GetBaselineData(dlpConfigId, newFilter, fillme);
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Lists the baseline metric names this configuration supports, one group of four per
        /// enabled flag, plus MailsPerDay, which is always listed. For example, a config with only
        /// EnableCollectRecCount set yields five names. EnableCollectAttaCount adds eight names:
        /// four from DLPBaseline and four attachment names from DLPBaselineAtta.
        /// </summary>
        public List<string> GetBaselineMetrics(string dlpConfigId)
        {
            DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);
            List<string> metrics = new List<string>();
            if (cfg.EnableCollectAttaCount)
            {
                // forAtta is false for DLPBaseline members and true for DLPBaselineAtta members,
                // so the leading digit of each name shows which table the metric belongs to.
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountMean, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountMin, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.AttachmentCountPerDay, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountMax, true));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountMean, true));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountMin, true));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.CountPerDay, true));
            }
            if (cfg.EnableCollectAttaSize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizeMax, true));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizeMean, true));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizeMin, true));
                metrics.Add(CreateMetricName(DBSchema.DLPBaselineAtta.MemberSchema.SizePerDay, true));
            }
            if (cfg.EnableCollectBodySize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizeMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizeMean, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizeMin, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.BodySizePerDay, false));
            }
            if (cfg.EnableCollectMailSize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizeMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizeMean, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizeMin, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailSizePerDay, false));
            }
            metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.MailsPerDay, false));
            if (cfg.EnableCollectRecCount)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountMean, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountMin, false));
                metrics.Add(CreateMetricName(DBSchema.DLPBaseline.MemberSchema.RecipientCountPerDay, false));
            }
            // Sorting is case-insensitive and culture-invariant. Because every name starts with
            // "0-" or "1-", all non-attachment metrics come before all attachment metrics.
            metrics.Sort(StringComparer.InvariantCultureIgnoreCase);
            return metrics;
        }

        /// <summary>
        /// Builds a Metric from the name and accepts it only if it belongs to DLPCollect or
        /// DLPCollectAtta. Any other schema throws ExceptionBadRequest, naming the rejected metric.
        /// </summary>
        public SellenorRFLSchemaElement GetSEByCollectMetricName(string metricname)
        {
            var metric = new Metric(metricname);

            if (!metric.IsOfAnySchema(DBSchema.DLPCollect.ClassSchema, DBSchema.DLPCollectAtta.ClassSchema))
            {
                throw new ExceptionBadRequest($"Metric '{metricname}' is not a collect metric.");
            }

            return metric.SE;
        }

        /// <summary>
        /// Runs the date adjustment first, then resolves SE and the attachment flag. When
        /// HaveValuesForWholeTimeframe is set, both dates must be present. Only their presence is
        /// checked here; their order is not.
        /// </summary>
        public void PrepareFilter(DlpFilterCollect filter, string metricname)
        {
            PrepareFilter((DlpFilterTimeframeBased)filter, metricname);
            filter.SE = GetSEByCollectMetricName(metricname);
            filter.IsAttachmentMetric = filter.SE.OwningSchema == DBSchema.DLPCollectAtta.ClassSchema;
            // The dates have already been adjusted at this point, but adjustment never adds a
            // missing date, so an absent From or To still fails here.
            if (filter.HaveValuesForWholeTimeframe)
            {
                if (!filter.From.HasValue || !filter.To.HasValue)
                {
                    throw new ExceptionBadRequest($"To allow values for whole timeframe, 'To' and 'From' dates MUST be set!");
                }
            }
        }

        /// <summary>
        /// Same steps as the DlpFilterCollect overload without the whole-timeframe check, and a
        /// missing Count defaults to DefaultTopn.
        /// </summary>
        public void PrepareFilter(DlpFilterCollectTopN filter, string metricname)
        {
            PrepareFilter((DlpFilterTimeframeBased)filter, metricname);
            filter.SE = GetSEByCollectMetricName(metricname);
            filter.IsAttachmentMetric = filter.SE.OwningSchema == DBSchema.DLPCollectAtta.ClassSchema;
            filter.Count = filter.Count.GetValueOrDefault(DefaultTopn);
        }

        /// <summary>
        /// Loads DLPCollect rows whose CollectEnd lies in the filter's window, newest first, for
        /// one configuration, and adds them to fillme. CheckFilter runs first, which is why
        /// From.Value and To.Value can be read below without a null check.
        /// </summary>
        public void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectData fillme)
        {
            var sw = Stopwatch.StartNew();
            try { 
                CheckFilter(filter);
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector sel = new SellenorDBSelector(false);
                    sel.AddNode(SellenorDBSort.S(DBSchema.DLPCollect.MemberSchema.CollectEnd, upwards: false));
                    // From is inclusive and To is exclusive. With To moved to one millisecond
                    // before the next midnight by PrepareFilter, a window from day D to day E
                    // covers D 00:00 up to, but not including, E 23:59:59.999.
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectEnd, filter.From.Value, SellenorDBFilter.Compare.GE));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectEnd, filter.To.Value, SellenorDBFilter.Compare.LT));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectConfigID, cfg.DisplayName));
                    // Null UserIds means all senders. Unlike the baseline query, there is no
                    // exclusion of the "*" sender here.
                    if (filter.UserIds != null)
                    {
                        var brac = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string u in filter.UserIds)
                        {
                            brac.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.Sender, u));
                        }

                        sel.AddNode(brac);
                    }
                    if (filter.MinValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GE));
                    }
                    if (filter.MaxValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LE));
                    }

                    SellenorDBContext ctx = db.DB.CreateContext();
                    ctx.LoadEntities(out SellenorDBCollection<DBSchema.DLPCollect> col, sel);
                    fillme.Add(col);
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Attachment variant reading DLPCollectAttaView. It applies the same window, sender and
        /// value conditions, plus an optional category equality on CategoryID.
        /// </summary>
        public void FillCollectDataForUsers(string dlpConfigId, DlpFilterCollect filter, ICollectDataAtta fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                CheckFilter(filter);
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector sel = new SellenorDBSelector(false);
                    sel.AddNode(SellenorDBSort.S(DBSchema.DLPCollectAttaView.MemberSchema.CollectEnd, upwards: false));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.CollectEnd, filter.From.Value, SellenorDBFilter.Compare.GE));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.CollectEnd, filter.To.Value, SellenorDBFilter.Compare.LT));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.CollectConfigID, cfg.DisplayName));
                    if (filter.UserIds != null)
                    {
                        var brac = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string u in filter.UserIds)
                        {
                            brac.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAttaView.MemberSchema.Sender, u));
                        }

                        sel.AddNode(brac);
                    }
                    if (filter.MinValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GE));
                    }
                    if (filter.MaxValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LE));
                    }
                    // A null CategoryName includes every category.
                    if (filter.CategoryName != null)
                    {
                        sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollectAtta.MemberSchema.CategoryID, filter.CategoryName));
                    }

                    SellenorDBContext ctx = db.DB.CreateContext();
                    ctx.LoadEntities(out SellenorDBCollection<DBSchema.DLPCollectAttaView> col, sel);
                    fillme.Add(col);
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Queries all senders by copying CategoryName, MetricName, SE, From and To into a
        /// DlpFilterCollect whose UserIds stays unset, then calling FillCollectDataForUsers. The
        /// dates are copied after PrepareFilter has adjusted them, and missing dates are still
        /// rejected by CheckFilter in the called method.
        /// </summary>
        public void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectData fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                var newFilter = new DlpFilterCollect() { CategoryName = filter.CategoryName, MetricName = filter.MetricName, SE = filter.SE, From = filter.From, To = filter.To };
                FillCollectDataForUsers(dlpConfigId, newFilter, fillme);
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Attachment counterpart. The copied CategoryName takes effect here because the attachment
        /// version of FillCollectDataForUsers filters on it.
        /// </summary>
        public void FillCollectDataForAll(string dlpConfigId, DlpFilterCollectTopN filter, ICollectDataAtta fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                var newFilter = new DlpFilterCollect() { CategoryName = filter.CategoryName, MetricName = filter.MetricName, SE = filter.SE, From = filter.From, To = filter.To };
                FillCollectDataForUsers(dlpConfigId, newFilter, fillme);
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Distinct senders of the DLPCollect table for this configuration, optionally limited by
        /// prefix. Errors yield an empty list, as GetUsersBySchema explains.
        /// </summary>
        public List<DlpUser> GetCollectUsers(string dlpConfigId, string prefix)
        {
            return GetUsersBySchema(dlpConfigId, DBSchema.DLPCollect.ClassSchema, prefix);
        }

        /// <summary>
        /// Lists the collect metric names this configuration supports, each enabled flag adding a
        /// value with its Max and Min. MailCount is always listed. With every flag on, the list
        /// holds 19 names: 6 for attachment count, 3 each for attachment size, body size, mail size
        /// and recipient count, and MailCount.
        /// </summary>
        public List<string> GetCollectMetrics(string dlpConfigId)
        {
            DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);
            List<string> metrics = new List<string>();
            if (cfg.EnableCollectAttaCount)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.AttachmentCount, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.AttachmentCountMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.AttachmentCountMin, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.Count, true));
                metrics.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.CountMax, true));
                metrics.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.CountMin, true));
            }
            if (cfg.EnableCollectAttaSize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.Size, true));
                metrics.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.SizeMax, true));
                metrics.Add(CreateMetricName(DBSchema.DLPCollectAtta.MemberSchema.SizeMin, true));
            }
            if (cfg.EnableCollectBodySize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.BodySize, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.BodySizeMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.BodySizeMin, false));
            }
            if (cfg.EnableCollectMailSize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailSize, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailSizeMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailSizeMin, false));
            }
            metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.MailCount, false));
            if (cfg.EnableCollectRecCount)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.RecipientCount, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.RecipientCountMax, false));
                metrics.Add(CreateMetricName(DBSchema.DLPCollect.MemberSchema.RecipientCountMin, false));
            }
            // Case-insensitive invariant sort, so the "0-" names come before the "1-" names.
            metrics.Sort(StringComparer.InvariantCultureIgnoreCase);
            return metrics;
        }

        /// <summary>
        /// Live counterpart of the collect PrepareFilter. The attachment flag is set when SE
        /// belongs to DLPLiveAtta, and the whole-timeframe option requires both dates.
        /// </summary>
        public void PrepareFilter(DlpFilterLive filter, string metricname)
        {
            PrepareFilter((DlpFilterTimeframeBased)filter, metricname);
            filter.SE = GetSEByLiveMetricName(metricname);
            filter.IsAttachmentMetric = filter.SE.OwningSchema == DBSchema.DLPLiveAtta.ClassSchema;
            if (filter.HaveValuesForWholeTimeframe)
            {
                if (!filter.From.HasValue || !filter.To.HasValue)
                {
                    throw new ExceptionBadRequest($"To allow values for whole timeframe, 'To' and 'From' dates MUST be set!");
                }
            }
        }

        /// <summary>
        /// Live TopN preparation. Count is filled before the attachment flag is set; neither step
        /// depends on the other.
        /// </summary>
        public void PrepareFilter(DlpFilterLiveTopN filter, string metricname)
        {
            PrepareFilter((DlpFilterTimeframeBased)filter, metricname);
            filter.SE = GetSEByLiveMetricName(metricname);
            filter.Count = filter.Count.GetValueOrDefault(DefaultTopn);
            filter.IsAttachmentMetric = filter.SE.OwningSchema == DBSchema.DLPLiveAtta.ClassSchema;
        }

        /// <summary>
        /// Loads DLPLive rows whose Date lies in the window, From inclusive and To exclusive,
        /// newest first, restricted to the configuration, the optional senders and the optional
        /// inclusive value bounds on SE.
        /// </summary>
        public void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveData fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                // CheckFilter throws on a null filter or a missing date, so the .Value reads below
                // cannot fail on a missing date.
                CheckFilter(filter);
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector sel = new SellenorDBSelector(false);
                    sel.AddNode(SellenorDBSort.S(DBSchema.DLPLive.MemberSchema.Date, upwards: false));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.Date, filter.From.Value, SellenorDBFilter.Compare.GE));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.Date, filter.To.Value, SellenorDBFilter.Compare.LT));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.CollectConfigID, cfg.DisplayName));
                    if (filter.UserIds != null)
                    {
                        var brac = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string u in filter.UserIds)
                        {
                            brac.AddNode(SellenorDBFilter.F(DBSchema.DLPLive.MemberSchema.Sender, u));
                        }

                        sel.AddNode(brac);
                    }
                    if (filter.MinValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GE));
                    }
                    if (filter.MaxValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LE));
                    }

                    SellenorDBContext ctx = db.DB.CreateContext();
                    ctx.LoadEntities(out SellenorDBCollection<DBSchema.DLPLive> col, sel);
                    fillme.Add(col);
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Attachment variant over DLPLiveAttaView, with an optional CategoryID equality when
        /// CategoryName is not null.
        /// </summary>
        public void FillLiveDataForUsers(string dlpConfigId, DlpFilterLive filter, ILiveDataAtta fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                CheckFilter(filter);
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    SellenorDBSelector sel = new SellenorDBSelector(false);
                    sel.AddNode(SellenorDBSort.S(DBSchema.DLPLiveAttaView.MemberSchema.Date, upwards: false));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.Date, filter.From.Value, SellenorDBFilter.Compare.GE));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.Date, filter.To.Value, SellenorDBFilter.Compare.LT));
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.CollectConfigID, cfg.DisplayName));
                    if (filter.UserIds != null)
                    {
                        var brac = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                        foreach (string u in filter.UserIds)
                        {
                            brac.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAttaView.MemberSchema.Sender, u));
                        }

                        sel.AddNode(brac);
                    }
                    if (filter.MinValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MinValue.Value, SellenorDBFilter.Compare.GE));
                    }
                    if (filter.MaxValue.HasValue)
                    {
                        sel.AddNode(SellenorDBFilter.F(filter.SE, filter.MaxValue.Value, SellenorDBFilter.Compare.LE));
                    }
                    if (filter.CategoryName != null)
                    {
                        sel.AddNode(SellenorDBFilter.F(DBSchema.DLPLiveAtta.MemberSchema.CategoryID, filter.CategoryName));
                    }

                    SellenorDBContext ctx = db.DB.CreateContext();
                    ctx.LoadEntities(out SellenorDBCollection<DBSchema.DLPLiveAttaView> col, sel);
                    fillme.Add(col);
                }
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Queries every sender by copying CategoryName, MetricName, SE, From and To into a fresh
        /// DlpFilterLive with no user list and calling FillLiveDataForUsers.
        /// </summary>
        public void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveData fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                var newFilter = new DlpFilterLive() { CategoryName = filter.CategoryName, MetricName = filter.MetricName, SE = filter.SE, From = filter.From, To = filter.To };
                FillLiveDataForUsers(dlpConfigId, newFilter, fillme);
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Attachment counterpart; the copied CategoryName is applied by the attachment version of
        /// FillLiveDataForUsers.
        /// </summary>
        public void FillLiveDataForAll(string dlpConfigId, DlpFilterLiveTopN filter, ILiveDataAtta fillme)
        {
            var sw = Stopwatch.StartNew();
            try
            {
                var newFilter = new DlpFilterLive() { CategoryName = filter.CategoryName, MetricName = filter.MetricName, SE = filter.SE, From = filter.From, To = filter.To };
                FillLiveDataForUsers(dlpConfigId, newFilter, fillme);
            }
            finally
            {
                sw.Stop();
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Distinct senders seen in the DLPLive table for this configuration, optionally limited by
        /// prefix.
        /// </summary>
        public List<DlpUser> GetLiveUsers(string dlpConfigId, string prefix)
        {
            return GetUsersBySchema(dlpConfigId, DBSchema.DLPLive.ClassSchema, prefix);
        }

        /// <summary>
        /// Lists the live "current" metric names, with at most one or two per enabled flag, and
        /// CurMailCount always included. With every flag on, this gives seven names: two for
        /// attachment count and one each for attachment size, body size, mail size, mail count and
        /// recipient count.
        /// </summary>
        public List<string> GetLiveMetrics(string dlpConfigId)
        {
            DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);
            List<string> metrics = new List<string>();
            if (cfg.EnableCollectAttaCount)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurAttachmentCount, false));
                metrics.Add(CreateMetricName(DBSchema.DLPLiveAtta.MemberSchema.CurCount, true));
            }
            if (cfg.EnableCollectAttaSize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPLiveAtta.MemberSchema.CurSizeSum, true));
            }
            if (cfg.EnableCollectBodySize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurBodySizeSum, false));
            }
            if (cfg.EnableCollectMailSize)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurMailSizeSum, false));
            }
            metrics.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurMailCount, false));
            if (cfg.EnableCollectRecCount)
            {
                metrics.Add(CreateMetricName(DBSchema.DLPLive.MemberSchema.CurRecipientCount, false));
            }
            // Invariant case-insensitive sort; the leading "0" or "1" groups non-attachment names
            // before attachment names.
            metrics.Sort(StringComparer.InvariantCultureIgnoreCase);
            return metrics;
        }

        /// <summary>
        /// Accepts only metrics from DLPLive or DLPLiveAtta and returns their schema element.
        /// Anything else becomes ExceptionBadRequest.
        /// </summary>
        public SellenorRFLSchemaElement GetSEByLiveMetricName(string metricname)
        {
            var metric = new Metric(metricname);

            if (!metric.IsOfAnySchema(DBSchema.DLPLive.ClassSchema, DBSchema.DLPLiveAtta.ClassSchema))
            {
                throw new ExceptionBadRequest($"Metric '{metricname}' is not a live metric.");
            }

            return metric.SE;
        }

        /// <summary>
        /// Checks in order that the filter exists, that From is set and that To is set, and throws
        /// ExceptionBadRequest at the first failure. It does not compare From with To.
        /// </summary>
        private static void CheckFilter(DlpFilterTimeframeBased filter)
        {
            if (filter == null)
            {
                throw new ExceptionBadRequest("Filter is missing");
            }
            if (!filter.From.HasValue)
            {
                throw new ExceptionBadRequest("'From' date is missing");
            }
            if (!filter.To.HasValue)
            {
                throw new ExceptionBadRequest("'To' date is missing");
            }
        }

        /// <summary>
        /// Builds the metric names used by the Get...Metrics lists in the form
        /// flag-ClassName-MemberName. For example, a member CountMax of a class named X with
        /// forAtta true gives "1-X-CountMax".
        /// </summary>
        private static string CreateMetricName(SellenorRFLSchemaElement se, bool forAtta)
        {
            string atta = forAtta ? "1" : "0";

            return atta + "-" + se.OwningSchema.ClassName + "-" + se.Name;
        }

        /// <summary>
        /// Distinct senders seen in the DLPBaseline table for this configuration, optionally
        /// limited by prefix.
        /// </summary>
        public List<DlpUser> GetBaselineUsers(string dlpConfigId, string prefix)
        {
            return GetUsersBySchema(dlpConfigId, DBSchema.DLPBaseline.ClassSchema, prefix);
        }

        /// <summary>
        /// Accepts only metrics from DLPBaseline or DLPBaselineAtta and returns their schema
        /// element; used by both baseline PrepareFilter overloads.
        /// </summary>
        public SellenorRFLSchemaElement GetSEByBaselineMetricName(string metricname)
        {
            var metric = new Metric(metricname);

            if (!metric.IsOfAnySchema(DBSchema.DLPBaseline.ClassSchema, DBSchema.DLPBaselineAtta.ClassSchema))
            {
                throw new ExceptionBadRequest($"Metric '{metricname}' is not a baseline metric.");
            }

            return metric.SE;
        }

        /// <summary>
        /// Creates and opens a database from the connection named by cfg.Database, looked up
        /// through the lazily resolved database configuration. The result is returned as the
        /// auto-closing wrapper, which every caller holds in a using block so the database closes
        /// once the query finishes.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(DLPCollectConfig cfg)
        {
            SellenorDBDatabaseDB db;
            db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_databaseConfiguration.Value.GetDatabaseConnection(cfg.Database)));
            // The display name combines a fixed "DLP: " prefix with the configuration's
            // DisplayName.
            db.DisplayName = "DLP: " + cfg.DisplayName;
            // The DBSchema root is registered in this database's schema set before Open is called,
            // for each newly created database.
            DBSchema.Root.RegisterSchema(db.SchemaSet);
            db.Open();
            return db;
        }

        /// <summary>
        /// Reads distinct Sender values from the given schema's table for one configuration, by
        /// iterating them into a UserCollector, and returns its Users. The sort, the config
        /// condition and the sender conditions use DLPCollect member elements whatever schema is
        /// passed, as does the distinct column list.
        /// </summary>
        private List<DlpUser> GetUsersBySchema(string dlpConfigId, SellenorRFLSchema schema, string prefix)
        {
            try
            {
                DLPCollectConfig cfg = GetLastKnownConfig(dlpConfigId);

                // Unlike the query methods, this selector is built with AND binding, so all of its
                // conditions must hold.
                var sel = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
                sel.AddNode(SellenorDBSort.S(DBSchema.DLPCollect.MemberSchema.Sender, upwards: false));
                sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.CollectConfigID, cfg.DisplayName));
                // Senders equal to "*" are excluded from the user list.
                sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.Sender, "*", SellenorDBFilter.Compare.NE));
                // A blank or whitespace prefix adds no condition. Otherwise, for example, "ab"
                // becomes the LIKE pattern "ab%", which keeps senders starting with "ab".
                if (!string.IsNullOrWhiteSpace(prefix))
                {
                    sel.AddNode(SellenorDBFilter.F(DBSchema.DLPCollect.MemberSchema.Sender, prefix + "%", SellenorDBFilter.Compare.LIKE));
                }

                using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> db = OpenDatabase(cfg))
                {
                    var iterator = new UserCollector();
                    var elements = new List<SellenorRFLSchemaElement>() { DBSchema.DLPCollect.MemberSchema.Sender };
                    db.DB.IterateDistinct(iterator, schema, elements, sel);
                    return iterator.Users;
                }
            }
            catch (Exception ex)
            {
                // Every exception ends here, including the bad-request and not-found errors from
                // GetLastKnownConfig. An unknown or blank configuration ID therefore gives an
                // empty list and a log entry instead of an error.
                _logger.LogError("Error getting {SchemaTableNameValue} user list. Reason: {ExceptionMessage}", schema.TableName.Value, ex.Message);
                return new List<DlpUser>();
            }
        }

        /// <summary>
        /// Prepares filter by setting metric name and initializing dates.
        /// </summary>
        private static void PrepareFilter(DlpFilterTimeframeBased filter, string metricname)
        {
            // The metric name is set first, then the dates are adjusted. From is only converted to
            // local time. To moves forward one day minus one millisecond and is then converted, so
            // a To at midnight of day E becomes E 23:59:59.999 before conversion.
            PrepareFilter((DlpFilterBase)filter, metricname);
            //convert to 00:00:00 and 23:59:59
            if (filter.From.HasValue)
            {
                filter.From = filter.From.Value.ToLocalTime();
            }
            if (filter.To.HasValue)
            {
                filter.To = filter.To.Value.AddDays(1).AddMilliseconds(-1).ToLocalTime();
            }
        }

        /// <summary>
        /// Prepares filter by setting metric name.
        /// </summary>
        private static void PrepareFilter(DlpFilterBase filter, string metricname)
        {
            filter.MetricName = metricname;
        }

        /// <summary>
        /// Fills the cache on first access by calling GetConfigurations. After that, the cached
        /// dictionary is returned without reloading until GetConfigurations runs again. The
        /// returned reference is used outside the lock.
        /// </summary>
        private Dictionary<string, DLPCollectConfig> LastKnownConfigs
        {
            get
            {
                // GetConfigurations calls SetLastKnownConfigs, which locks LastConfigsLock again
                // on the same thread. C# locks are re-entrant, so this nested lock does not
                // deadlock.
                lock (LastConfigsLock)
                {
                    if (_lastKnownConfigs == null)
                    {
                        GetConfigurations();
                    }

                    return _lastKnownConfigs;
                }
            }
        }

        /// <summary>
        /// Gets last known configuration for gemini id.
        /// </summary>
        private DLPCollectConfig GetLastKnownConfig(string dlpConfigId)
        {
            // Blank IDs throw ExceptionBadRequest and unknown IDs throw ExceptionNotFound.
            // Matching is case-insensitive because of the cache's comparer, so "abc" finds a
            // config stored as "ABC".
            if (string.IsNullOrWhiteSpace(dlpConfigId))
            {
                throw new ExceptionBadRequest("Invalid configuration Gemini ID.");
            }

            // If the cache is already filled, a configuration added since the last
            // GetConfigurations call is reported as not found until GetConfigurations runs again.
            Dictionary<string, DLPCollectConfig> configs = LastKnownConfigs;
            if (!configs.ContainsKey(dlpConfigId))
            {
                throw new ExceptionNotFound("Configuration for Gemini ID '" + dlpConfigId + "' was not found.");
            }

            return configs[dlpConfigId];
        }

        private void SetLastKnownConfigs(IEnumerable<DLPCollectConfig> col)
        {
            lock (LastConfigsLock)
            {
                // A new dictionary replaces the old reference, so readers that already hold the
                // previous dictionary keep reading the old contents. The comparer is
                // case-insensitive and culture-invariant.
                _lastKnownConfigs = new Dictionary<string, DLPCollectConfig>(StringComparer.InvariantCultureIgnoreCase);
                foreach (DLPCollectConfig cfg in col)
                {
                    // Writing through the indexer means that when two configs share a GeminiID,
                    // differing at most in case, the later one in the collection replaces the
                    // earlier one without an exception.
                    _lastKnownConfigs[cfg.GeminiID] = cfg;
                }
            }
        }
    }
}
