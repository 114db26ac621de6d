/*
 * Sums counts per series over time periods. A DateTimeCategoryIDMap normalises each date to the
 * start of its hour, day, week or month, or to a single period for the All scale. CreateCategories
 * can seed every period between two dates, so periods without data still get rows, which are
 * filled with 0 when written. The Aggregate overloads parse a date, count and series name, find
 * the row for that date's period and add the count to the series sum.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using System;
    using System.Globalization;

    using MelvoRa.Cymerel;
    using MelvoRa.Msx.Frontend.Serializing;

    internal abstract class Aggregator_CountOverTime : AggregatorBase
    {
        #region Fields

        private const string G_FORMAT_US = "MM/dd/yyyy hh:mm:ss";
        private const string G_FORMAT_DE = "dd.MM.yyyy hh:mm:ss";
        private const string G_FORMAT_ISO = "yyyy-MM-ddThh:mm:ss";
        private const string G_FORMAT_ISO_TZ = "yyyy-MM-ddThh:mm:sszzz";

        /// <summary>
        /// The formats are tried in this order with the invariant culture, and the first exact
        /// match wins.
        /// </summary>
        private static readonly string[] DatetimeFormats = 
        {
            G_FORMAT_US,
            G_FORMAT_DE,
            G_FORMAT_ISO,
            G_FORMAT_ISO_TZ,
        };

        private readonly DateTimeCategoryIDMap _catIdMap;

        #endregion Fields

        #region Delegates

        /// <summary>
        /// Step function used for the hourly walk.
        /// </summary>
        private delegate DateTime IncFunc(DateTime dt);

        #endregion Delegates

        #region Constructors

        // ----------------------------------------------------------------------------
        protected Aggregator_CountOverTime(EDateTimeScale scale, int? maxSeriesCount = null) : base(maxSeriesCount)
        {
            // The scale set here fixes how every date is grouped for this instance.
            this._catIdMap = new DateTimeCategoryIDMap(scale);
        }

        #endregion Constructors

        #region AggregatorBase

        // ----------------------------------------------------------------------------
        protected override CategoryIDMap CategoryIdMap => this._catIdMap;

        #endregion AggregatorBase

        #region Methods

        // ----------------------------------------------------------------------------
        protected void CreateCategories(DateTime startDate, DateTime endDate)
        {
            // For All, the start date is seeded first, so it becomes the one period that every
            // later date collapses into.
            switch (this._catIdMap.Scale)
            {
                case EDateTimeScale.All:
                    this._catIdMap.FetchID(startDate);
                    break;
            }
            // Each other scale steps from startDate while the date is before endDate, and FetchID
            // normalises each step. Daily from day 1 10:00 to day 4 08:00 creates days 1, 2 and 3.
            // No periods are created when startDate is not before endDate.
            switch (this._catIdMap.Scale)
            {
                case EDateTimeScale.Hourly:
                    IncFunc incFunc = this.IncHour;
                    
                    for (DateTime day = startDate; day < endDate; day = incFunc(day))
                    {
                        this._catIdMap.FetchID(day);
                    }
                    break;
                case EDateTimeScale.Daily:
                    for (DateTime hour = startDate; hour < endDate; hour = this.IncDay(hour))
                    {
                        this._catIdMap.FetchID(hour);
                    }
                    break;
                case EDateTimeScale.Weekly:
                    for (DateTime week = startDate; week < endDate; week = this.IncWeek(week))
                    {
                        this._catIdMap.FetchID(week);
                    }
                    break;
                case EDateTimeScale.Monthly:
                    for (DateTime month = startDate; month < endDate; month = this.IncMonth(month))
                    {
                        this._catIdMap.FetchID(month);
                    }
                    break;
            }
        }

        private DateTime IncHour(DateTime dt)
        {
            return dt.AddHours(1);
        }

        private DateTime IncDay(DateTime dt)
        {
            return dt.AddDays(1);
        }

        private DateTime IncWeek(DateTime dt)
        {
            return dt.AddDays(7);
        }

        /// <summary>
        /// AddMonths clamps to the last valid day, so the 31st steps to the 30th or earlier, and
        /// later steps start from that day.
        /// </summary>
        private DateTime IncMonth(DateTime dt)
        {
            return dt.AddMonths(1);
        }

        /// <summary>
        /// Returns false, leaving both maps untouched, if the date or the count fails to parse.
        /// Counts are parsed as int with the current culture.
        /// </summary>
        protected bool Aggregate(string dateStr, string countStr, string seriesStr)
        {
            SellenorDateTime sellenorDateTime;

            if (!ParseDateTime(dateStr, out sellenorDateTime))
            {
                return false;
            }

            int count;

            if (!int.TryParse(countStr, out count))
            {
                return false;
            }
            
            Aggregate(sellenorDateTime.DateTime, count, seriesStr);

            return true;
        }

        protected void Aggregate(DateTime date, long count, string seriesStr)
        {
            // The period is created before the series is fetched, so a row for a refused series
            // still adds its period as a row.
            var catId = this._catIdMap.FetchID(date);

            // The null check discards the count when the series cap refuses a new series name.
            this.SeriesMap.FetchSeries(seriesStr)?.AddValue(catId, count);
        }

        private static bool ParseDateTime(string dateTimeStr, out  SellenorDateTime grpdt)
        {
            var cultureInfo = CultureInfo.InvariantCulture;

            foreach (var format in DatetimeFormats)
            {
                if (DateTime.TryParseExact(dateTimeStr, format, cultureInfo, DateTimeStyles.None, out var dt))
                {
                    // Dates that match one of the formats are passed to SellenorDateTime with the flag
                    // false, as the fallback parse below also is.
                    grpdt = new SellenorDateTime(dt, false);
                    return true;
                }
            }
            
            // If no fixed format matches, the string is left to SellenorDateTime's own parser.
            return SellenorDateTime.TryParse(dateTimeStr, out grpdt, false);
        }
        #endregion Methods
    }
}
