/*
 * Sums long values into a grid whose rows are categories and whose columns are named data series,
 * then writes that grid into a worksheet. A subclass supplies the category map, which is either
 * string-keyed or date-keyed, and feeds values through it. The category map gives each distinct
 * key a sequential CategoryID, and the DataSeriesMap gives each series name one DataSeries that
 * keeps a sum per CategoryID. FillExcelWorkSheet writes the header row with the series names, then
 * one row per category: the key goes in column 1 and each series' sum in the columns after it.
 * Empty is true when either map holds nothing, and XLSGenerator uses that to produce a no-data
 * file instead.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MelvoRa.Cymerel;
    using MelvoRa.Msx.Frontend.Serializing;

    // ----------------------------------------------------------------------------
    internal abstract class AggregatorBase : XLSGenerator, IExcelWorkSheetFill
    {
        #region Fields

        // ------------------------------------------------------------------------
        protected DataSeriesMap SeriesMap;

        #endregion Fields

        #region Constructors

        // ------------------------------------------------------------------------
        protected AggregatorBase(int? maxSeriesCount)
        {
            // A null cap allows any number of series; with a cap, FetchSeries returns null for
            // each new name once the cap is passed.
            this.SeriesMap = new DataSeriesMap(maxSeriesCount);
        }

        #endregion Constructors

        #region Properties

        // ------------------------------------------------------------------------
        protected abstract CategoryIDMap CategoryIdMap { get; }

        // ------------------------------------------------------------------------
        protected override bool Empty => (this.CategoryIdMap.Keys.Count == 0 || this.SeriesMap.List.Count == 0);

        #endregion Properties

        #region Methods

        #region IExcelWorkSheetProvider
        // ------------------------------------------------------------------------
        public void FillExcelWorkSheet(IExcelWorkSheet ws, out uint rows, out uint cols)
        {
            // Both counts include the header row or the key column, so 3 categories and 2 series
            // give rows 4 and cols 3.
            rows = this.CategoryIdMap.Count + 1; // Data + Header
            cols = this.SeriesMap.Count + 1; // Data + Series-Name

            // The header takes row 1, and row is pre-incremented below so the first category lands
            // on row 2.
            this.FillHeaderRow(ws);
            uint row = 1;

            // Keys is a fresh copy in the dictionary's enumeration order, and each key already
            // exists in the map, so FetchID only looks up its ID and adds nothing while looping.
            foreach (CategoryKey catKey in this.CategoryIdMap.Keys)
            {
                var catId = this.CategoryIdMap.FetchID(catKey);

                this.FillFirstRowCell(ws, ++row, catKey);
                // col is pre-incremented, so series values start in column 2. Header and data rows
                // enumerate the same unchanged series dictionary, so each value sits under its
                // series name.
                uint col = 1;

                foreach (DataSeries serie in this.SeriesMap.List)
                {
                    // GetValue stores 0 for a category the series never received, so gaps show as
                    // 0 rather than blank cells.
                    long val = serie.GetValue(catId);
                    ws.SetCell(row, ++col, val);
                }
            }
            // Save runs only after every cell is set.
            ws.Save();
        }
        #endregion IExcelWorkSheetProvider

        // ------------------------------------------------------------------------
        protected void ResetCategories()
        {
             // Drops every category and restarts IDs at 0; existing series sums keep values keyed
             // by the old IDs.
             this.CategoryIdMap.Reset();
        }

        protected void ResetCounts()
        {
            // Drops all series and their sums; the series cap is kept.
            this.SeriesMap.Reset();
        }

        // ------------------------------------------------------------------------
        private void FillHeaderRow(IExcelWorkSheet ws)
        {
            // Only date categories get a label in the top-left cell; for string categories that
            // cell stays unset.
            if (this.CategoryIdMap.Type == CategoryType.DateTime)
            {
                ws.SetCell(1, 1, "Date");
            }

            uint col = 1;
            foreach (var serie in this.SeriesMap.List)
            {
                ws.SetCell(1, ++col, serie.Name);
            }
        }

        // ------------------------------------------------------------------------
        private void FillFirstRowCell(IExcelWorkSheet ws, uint row, CategoryKey cat)
        {
            // The key column takes StrKey for string maps and DTKey for date maps; the extra
            // SetCell argument is true only for the Hourly scale.
            switch (this.CategoryIdMap.Type)
            {
                case CategoryType.String:
                    ws.SetCell(row, 1, cat.StrKey);
                    break;
                case CategoryType.DateTime:
                    ws.SetCell(row, 1, cat.DTKey.Value, (this.CategoryIdMap.Scale == EDateTimeScale.Hourly));
                    break;
            }
        }

        #endregion Methods

        #region AggregatorBase.CategoryKey

        // ------------------------------------------------------------------------
        protected class CategoryKey
        {
            #region Fields

            // ------------------------------------------------------------------------
            private readonly DateTime? _dtKey;

            #endregion Fields

            #region Constructors

            // ------------------------------------------------------------------------
            internal CategoryKey(String key)
            {
                this.StrKey = key;
                this._dtKey = null;
            }

            // ------------------------------------------------------------------------
            internal CategoryKey(DateTime key)
            {
                this.StrKey = null;
    			this._dtKey = key;
            }

            #endregion Constructors

            #region Properties

            // ------------------------------------------------------------------------
            internal String StrKey { get; }

            // ------------------------------------------------------------------------
            internal DateTime? DTKey => this._dtKey;

            #endregion Properties

            #region Overridden

            // ------------------------------------------------------------------------
            public override bool Equals(object obj)
            {
                if (!(obj is CategoryKey catKey))
                {
                    return false;
                }

                // Both fields must match, so a string key and a date key are never equal. string
                // == compares by value, case-sensitively, and DateTime equality compares ticks
                // only.
                if ((this.StrKey == catKey.StrKey) &&
                    (this._dtKey == catKey._dtKey))
                {
                    return true;
                }

                return false;
            }

            // ------------------------------------------------------------------------
            public override int GetHashCode()
            {
                // The hash comes from whichever field is set, so keys that are equal under Equals
                // hash alike. A key with neither field set hashes to 0 through Nullable.
                if (this.StrKey != null)
    			{
    				return this.StrKey.GetHashCode();
    			}
    			else
    			{
    				return this._dtKey.GetHashCode();
    			}
            }

            #endregion Overridden
        }

        #endregion AggregatorBase.CategoryKey

        #region AggregatorBase.CategoryID

        // ------------------------------------------------------------------------
        protected class CategoryID
        {
            #region Constructors

            // ------------------------------------------------------------------------
            internal CategoryID(int id)
            {
                // Equality and hashing use only ID, so separate CategoryID instances with the same
                // number refer to the same DataSeries entry.
                this.ID = id;
            }

            #endregion Constructors

            #region Properties

            // ------------------------------------------------------------------------
            internal int ID { get; }

            #endregion Properties

            #region Overridden

            // ------------------------------------------------------------------------
            public override bool Equals(object obj)
            {
                if (!(obj is CategoryID otherId))
                {
                    return false;
                }

                return this.ID == otherId.ID;
            }

            // ------------------------------------------------------------------------
            public override int GetHashCode()
            {
                return this.ID.GetHashCode();
            }

            #endregion Overridden
        }

        #endregion AggregatorBase.CategoryID

        #region AggregatorBase.CategoryIDMap

        // ------------------------------------------------------------------------
        protected abstract class CategoryIDMap
        {
            #region Fields

            // ------------------------------------------------------------------------
            private readonly Dictionary <CategoryKey, CategoryID> _idMap;
            /// <summary>
            /// The next ID to hand out. It starts at 0 and rises by one for each new key.
            /// </summary>
            private int _nextKey;

            #endregion Fields

            #region Constructors

            // ------------------------------------------------------------------------
            protected CategoryIDMap(CategoryType type, EDateTimeScale scale)
            {
                this.Type   = type;
                this.Scale  = scale;

    			this._idMap = new Dictionary <CategoryKey, CategoryID>();
    			this._nextKey = 0;
            }

            #endregion Constructors

            #region Properties

            // ------------------------------------------------------------------------
            internal List <CategoryKey> Keys
            {
                get
                {
                    // A new list is built on each call, so callers may change it without touching
                    // the map.
                    var catKeys = new List <CategoryKey>();
                    foreach (var catKey in this._idMap.Keys)
                    {
                        catKeys.Add(catKey);
                    }
                    return catKeys;
                }
            }

            // ------------------------------------------------------------------------
            internal CategoryType Type { get; }

            // ------------------------------------------------------------------------
            internal EDateTimeScale Scale { get; }

            // ------------------------------------------------------------------------
            internal UInt32 Count => (uint)(this._idMap.Count);

            #endregion Properties

            #region Methods

            // ------------------------------------------------------------------------
            internal void Reset()
            {
                this._idMap.Clear();
                this._nextKey = 0;
            }

            #endregion Methods

            // ------------------------------------------------------------------------
            internal CategoryID FetchID(CategoryKey key)
            {
                // The first sight of a key assigns the next ID; keys A, B, A get 0, 1, 0.
                if (!this._idMap.ContainsKey(key))
    			{
                    this._idMap[key] = new CategoryID(this._nextKey++);
    			}
                return this._idMap[key];
            }
        }

        #endregion AggregatorBase.CategoryIDMap

        #region AggregatorBase.StringCategoryIDMap

        // ------------------------------------------------------------------------
        protected class StringCategoryIDMap : CategoryIDMap
        {
            #region Constructors

            // ------------------------------------------------------------------------
            internal StringCategoryIDMap() : base(CategoryType.String, default(EDateTimeScale))
            {
            }

            // ------------------------------------------------------------------------
            internal CategoryID FetchID(String keyStr)
            {
                // Wraps the string in a CategoryKey, so equal strings map to one ID.
                return this.FetchID(new CategoryKey(keyStr));
            }

            #endregion Constructors
        }

        #endregion AggregatorBase.StringCategoryIDMap

        #region AggregatorBase.DateTimeCategoryIDMap

        // ------------------------------------------------------------------------
        protected class DateTimeCategoryIDMap : CategoryIDMap
        {
            #region Fields

            /// <summary>
            /// Holds the first date seen under the All scale. Reset lives in the base class and
            /// leaves this field set.
            /// </summary>
            private DateTime? _firstDt;

            #endregion Fields

            #region Constructors

            // ------------------------------------------------------------------------
            internal DateTimeCategoryIDMap(EDateTimeScale scale) : base(CategoryType.DateTime, scale)
            {
            }

            // ------------------------------------------------------------------------
            internal CategoryID FetchID(SellenorDateTime grpdt)
            {
                // Only the wrapped DateTime is used as the key.
                return this.FetchID(grpdt.DateTime);
            }

            // ------------------------------------------------------------------------
            internal CategoryID FetchID(DateTime dateTime)
            {
                // Dates are normalised before keying, so 09:10 and 14:35 on one day share a single
                // Daily category.
                var dt = this.AdjustDateTimeToScale(dateTime, this.Scale);

                return base.FetchID(new CategoryKey(dt));
            }

            #endregion Constructors

            #region Methods

            // ------------------------------------------------------------------------
            private DateTime AdjustDateTimeToScale(DateTime dt, EDateTimeScale scale)
            {
                switch (scale)
                {
                    case EDateTimeScale.Hourly:
                        // Minutes, seconds and sub-second ticks are dropped, so 14:35 becomes
                        // 14:00.
                        return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
                    case EDateTimeScale.Daily:
                        return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
                    case EDateTimeScale.Weekly:
                        var weekDt = this.AdjustDateTimeToScale(dt, EDateTimeScale.Daily);
                        // DayOfWeek counts Sunday as 0, so a Wednesday 15:20 is first set to 00:00
                        // and then moved back 3 days to Sunday 00:00.
                        weekDt = weekDt.Subtract(TimeSpan.FromDays((int)weekDt.DayOfWeek));
                        return weekDt;
                    case EDateTimeScale.Monthly:
                        return new DateTime(dt.Year, dt.Month, 1, 0, 0, 0);
                    case EDateTimeScale.All:
                        // The first date passed in becomes the one key, and every later date maps
                        // to that same category.
                        this._firstDt ??= dt;
                        return this._firstDt.Value;
                }
                // Any other scale value keys the date unchanged.
                return dt;
            }

            #endregion Methods
        }

        #endregion AggregatorBase.DateTimeCategoryIDMap

        #region AggregatorBase.DataSeries

        // ------------------------------------------------------------------------
        protected class DataSeries
        {
            #region Fields

            /// <summary>
            /// The series name, written as the column header.
            /// </summary>
            private readonly String                     _name;
            /// <summary>
            /// The running sum for each category this series has seen.
            /// </summary>
            private readonly Dictionary <CategoryID, long>  _values;

            #endregion Fields

            #region Constructors

            // ------------------------------------------------------------------------
            internal DataSeries(String name)
            {
                this._name = name;

                this._values = new Dictionary <CategoryID, long>();
            }

            #endregion Constructors

            #region Properties

            // ------------------------------------------------------------------------
            internal String Name => this._name;

            #endregion Properties

            // ------------------------------------------------------------------------
            internal void AddValue(CategoryID id, long value)
            {
                // A missing category starts at 0 before the add; adding 3 and then 4 to one
                // category gives 7.
                if (!this._values.ContainsKey(id))
                {
                    this._values[id] = 0;
                }
                this._values[id] += value;
            }

            // ------------------------------------------------------------------------
            internal long GetValue(CategoryID id)
            {
                // Reading also inserts 0 for an unseen category, so Count can grow from reads
                // alone.
                if (!this._values.ContainsKey(id))
                {
                    this._values[id] = 0;
                }
                return this._values[id];
            }

            // ------------------------------------------------------------------------
            internal UInt32 Count => (uint)(this._values.Count);
        }

        #endregion AggregatorBase.DataSeries

        #region AggregatorBase.DataSeriesMap

        // ------------------------------------------------------------------------
        protected class DataSeriesMap
        {
            #region Fields

            /// <summary>
            /// Series by numeric ID.
            /// </summary>
            private readonly Dictionary <Int32, DataSeries> _seriesMap;
            /// <summary>
            /// Series name to ID, compared case-insensitively.
            /// </summary>
            private readonly Dictionary <String, Int32>     _seriesIdMap;
            private int                                     _nextId;
            /// <summary>
            /// The highest ID allowed; null means no limit.
            /// </summary>
            private int?                                    _maxId;

            #endregion Fields

            #region Constructors

            // ------------------------------------------------------------------------
            internal DataSeriesMap(int? maxSeriesCount = null)
            {
                this._seriesMap = new Dictionary <Int32, DataSeries>();
                // "Errors" and "errors" share one series, which keeps the spelling seen first.
                this._seriesIdMap = new Dictionary <String, Int32>(StringComparer.InvariantCultureIgnoreCase);
                this._nextId = 1; // starts with 1, as container's column count starts with 1
                this._maxId  = maxSeriesCount;
            }

            // ------------------------------------------------------------------------
            internal void Reset()
            {
                this._seriesMap.Clear();
                this._seriesIdMap.Clear();
    			// _maxId is left unchanged, so the cap still applies after a reset.
    			this._nextId = 1;
            }

            #endregion Constructors

            #region Properties

            // ------------------------------------------------------------------------
            internal List <DataSeries> List => this._seriesMap.Values.ToList();

            #endregion Properties

            #region Methods

            // ------------------------------------------------------------------------
            internal DataSeries FetchSeries(String seriesName)
            {
                // With a cap of 2, "A" gets 1 and "B" gets 2. "C" takes 3, which is over the cap,
                // so it returns null. _nextId has still advanced and the name is not stored, so
                // every later new name is refused too.
                var id = 0;
    			if (!this._seriesIdMap.ContainsKey(seriesName))
    			{
                    id = this._nextId++;

                    if (this._maxId.HasValue && (id > this._maxId.Value))
                    {
                        return null;
                    }

                    this._seriesIdMap[seriesName] = id;
                    this._seriesMap[id] = new DataSeries(seriesName);
    			}
    			else
    			{
                    id = this._seriesIdMap[seriesName];
    			}

                return this._seriesMap[id];
            }

            // ------------------------------------------------------------------------
            internal DataSeries GetSeries(Int32 id)
            {
                // Returns null for an ID that was never assigned.
                if (!this._seriesMap.ContainsKey(id))
                {
                    return null;
                }
                return this._seriesMap[id];
            }

            // ------------------------------------------------------------------------
            internal UInt32 Count => (uint)(this._seriesMap.Count);

            #endregion Methods
        }

        #endregion AggregatorBase.DataSeriesMap

        #region AggregatorBase.CategoryType

        // ------------------------------------------------------------------------
        protected enum CategoryType
        {
            /// <summary>
            /// Chooses how the key column is written and whether the header gets a "Date" label.
            /// </summary>
            String,
            DateTime,
        };

        #endregion AggregatorBase.CategoryType
    }
}
