namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using System;
    using System.Collections.Generic;

    using MelvoRa.Msx.Frontend.Serializing;

    internal class CountOverTimeStatsParser : Aggregator_CountOverTime
    {
        #region Fields

        private readonly TimeSpan _offsetTimeSpan;

        #endregion Fields

        #region Constructors

        // ----------------------------------------------------------------------------
        internal CountOverTimeStatsParser(StatsRequest req, int? maxSeriesCount = null) : base(req.Scale, maxSeriesCount)
        {
            // TimeOffset is in minutes and defaults to 0; the same shift is applied to the range
            // bounds and to every data date, so they stay aligned.
            _offsetTimeSpan = TimeSpan.FromMinutes(req.TimeOffset ?? 0);
            // Categories are built once here, so later calls to Parse reuse the same rows.
            CreateCategories(req.StartDate + _offsetTimeSpan, req.EndDate + _offsetTimeSpan);
        }

        #endregion Constructors

        #region Methods

        // ----------------------------------------------------------------------------
        internal void Parse(List<RPQItemWrapper> itemWrapperList)
        {
            // Only required by STATS_COUNT_OVER_TIME request:
            // In contrast to request by CSV file DATA_CountOverTime, two requests of
            // STATS_COUNT_OVER_TIME WILL continue to feed SeriesMap data, but mustn't
            // add/override CategoryIdMap time periods. As a result, the latter WOULD
            // cause serialization spread out over more XLS rows within the 2nd recent
            // response set as summed up in SeriesMap. Initial time period is in the
            // first instance derived by clerk aggregated data's first row, and hence
            // can be taken as given for the subsequent responses. As a result, at 
            // second attempt not interfere with derived CategoryIdMap time periods
            // ----------------------------------------------------------------------------
            ResetCounts();
            
            foreach (var rPQItemWrapper in itemWrapperList)
            {
                // Items missing a date or a count are skipped without notice.
                if (rPQItemWrapper.Date.HasValue && rPQItemWrapper.Count.HasValue)
                {
                    Aggregate(rPQItemWrapper.Date.Value + _offsetTimeSpan, rPQItemWrapper.Count.Value, rPQItemWrapper.Series);
                }
            }
        }
        #endregion Methods
        #region XLSGenerator

        // ----------------------------------------------------------------------------
        protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath)
        {
            XLSGenerationServices.GenerateXLS_CountOverTime(this, opt, outXlsFilePath);
        }

        #endregion XLSGenerator
    }
}
