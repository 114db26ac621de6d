/*
 * Aggregates statistics items that are already fetched into the same two aggregator shapes used
 * for text input, per-date series counts or top-N totals, and then writes them out as Excel. Each
 * Parse call resets the counts first, so every call starts from a fresh tally.
 */
using System;
using System.Collections.Generic;

using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal class StatsParser_CountOverTime : Aggregator_CountOverTime
    {
        #region Private data

        /// <summary>
        /// The request's time offset in minutes. A missing offset means no shift.
        /// </summary>
        private readonly TimeSpan _offsetTimeSpan;

        #endregion

        #region Constructor

        internal StatsParser_CountOverTime(StatsRequest req, int? maxSeriesCount = null) : base(req.Scale, maxSeriesCount)
        {
            _offsetTimeSpan = TimeSpan.FromMinutes(req.TimeOffset ?? 0);

            // The category bounds and the item dates get the same shift, so they stay aligned. For
            // example, with an offset of 60, an item at 23:30 is counted as 00:30 on the next day.
            CreateCategories(req.StartDate + _offsetTimeSpan, req.EndDate + _offsetTimeSpan);
        }

        #endregion

        #region Parsing

        internal void Parse(List<RPQItemWrapper> itemWrapperList)
        {
            ResetCounts();

            foreach (var curItemWrapper in itemWrapperList)
            {
                // Items without a date or a count cannot be placed or summed, so they are skipped.
                if (curItemWrapper.Date == null)
                    continue;

                if (curItemWrapper.Count == null)
                    continue;

                var date = curItemWrapper.Date.Value + _offsetTimeSpan;
                var count = curItemWrapper.Count.Value;
                var key = curItemWrapper.Series;

                Aggregate(date, count, key);
            }
        }

        #endregion

        #region Xls generation

        protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath) => XLSGenerationServices.GenerateXLS_CountOverTime(this, opt, outXlsFilePath);

        #endregion
    }

    internal class StatsParser_TopNCount : Aggregator_TopNCount
    {
        #region Constructor

        internal StatsParser_TopNCount(int? maxSeriesCount) : base(maxSeriesCount)
        {
        }

        #endregion

        #region Parsing

        internal void Parse(List<RPQItemWrapper> itemWrapperList)
        {
            ResetCounts();

            foreach (var curItemWrapper in itemWrapperList)
            {
                if (curItemWrapper.Count == null)
                    continue;

                var count = curItemWrapper.Count.Value;
                var key = curItemWrapper.Series;

                // Only the count is needed here. Dates are ignored, so an item with no date still
                // counts.
                Aggregate(count, key);
            }
        }

        #endregion

        #region Xls generation

        protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath) => XLSGenerationServices.GenerateXLS_TopNCount(this, opt, outXlsFilePath);

        #endregion
    }
}
