/*
 * Models a statistic report as a database entity: its CSV result file, display, query and base
 * names, a parameter string, a start and end date, and long-valued time window and interval
 * settings. InitSchema builds one static schema shared by all instances. On the first call that
 * does not skip initialization, it links that schema to the SellenorDBEntityTC parent schema and
 * registers one element per property, keeping each in the nested MemberSchema class. Each property
 * setter hands its MemberSchema element, the old value and the new value to SetChanged before
 * overwriting the field, and those elements are null until InitSchema has populated the schema.
 * Clone and CloneRFL both go through the copy constructor.
 */
namespace TC
{
    /******************************************************************************/

    using System;

    #region Using Directives

    using MelvoRa.Cymerel;
    using MelvoRa.Gemini;

    #endregion

    /******************************************************************************/

    public class StatisticReport : SellenorDBEntityTC
    {
        #region Private Properties

        /// <summary>
        /// The backing fields hold the raw values. The properties below read them directly and
        /// write them only after calling SetChanged, while both constructors assign them without
        /// going through the properties.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrCSVFileName; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnCustom; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName; // [key:: type.known]

        /// <summary>
        /// Both dates start as SellenorDateTime.InvalidDateTime rather than a real point in time,
        /// so code reading StartDate or EndDate should expect that value on a report whose dates
        /// were never set.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datEndDate; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrParametersAsCSV; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrQueryName; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrReportBaseName; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datStartDate; // [key:: type.known]

        /// <summary>
        /// Kept as a plain long even though the schema tags the element with the enum name
        /// TimeWindow; m_enuTimeInterval below is tagged TimerTypes in the same way. A new report
        /// starts both at 0.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuStatsTimeWindow; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuTimeInterval; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnTimeRelevant; // [key:: type.known]

        #endregion
        #region Schema Declaration

        /// <summary>
        /// One schema instance serves every StatisticReport. It is null until the first InitSchema
        /// call and afterwards is filled in place rather than replaced.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two steps. The schema object is created on any first call, even with
        /// ignoreInitialization true. Its elements are added only by a call with
        /// ignoreInitialization false while Complete is still false, and Complete is set at the
        /// end. Example: GetRFLClassSchema(true) followed by GetRFLClassSchema(false) creates the
        /// object on the first call and populates it on the second; a third call does neither.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create Schema by own Class-Factory

                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL),
                    "strpt",
                    "StatisticReport",
                    "urn:schemas:group-ag:content-classes:statisticreport",
                    "StatisticReport",
                    typeof(StatisticReport).Namespace);
            }

            // Do nothing, if schema is already initialized or we skip initialization!

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Add attributes (of parent DBEntity) to class schema!

                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

                // The class key here matches the short name passed to SellenorRFLSchema.Create; keep
                // both the same when renaming.
                _schema.Tags["classkey"] = "strpt";

                /// <summary>
                ///   Name of CSV-File in which result is stored.
                /// </summary>
                MemberSchema.CSVFileName = _schema.AddSchemaElement(
                    typeof(string),
                    "CSVFileName",
                    0);

                /// <summary>
                ///   true, if report is a custom defined one.
                /// </summary>
                MemberSchema.Custom = _schema.AddSchemaElement(
                    typeof(bool),
                    "Custom",
                    0);

                /// <summary>
                ///   Display(able) name.
                /// </summary>
                MemberSchema.DisplayName = _schema.AddSchemaElement(
                    typeof(string),
                    "DisplayName",
                    0);

                /// <summary>
                ///   End date of evalution time.
                /// </summary>
                MemberSchema.EndDate = _schema.AddSchemaElement(
                    typeof(SellenorDateTime),
                    "EndDate",
                    0);

                /// <summary>
                ///   Key/value pairs in semicolon-seperated list
                /// </summary>
                MemberSchema.ParametersAsCSV = _schema.AddSchemaElement(
                    typeof(string),
                    "ParametersAsCSV",
                    0);

                /// <summary>
                ///   Displayable query name.
                /// </summary>
                MemberSchema.QueryName = _schema.AddSchemaElement(
                    typeof(string),
                    "QueryName",
                    0);

                /// <summary>
                ///   Name w/o extension.
                /// </summary>
                MemberSchema.ReportBaseName = _schema.AddSchemaElement(
                    typeof(string),
                    "ReportBaseName",
                    0);

                /// <summary>
                ///   Start date of evalution time.
                /// </summary>
                MemberSchema.StartDate = _schema.AddSchemaElement(
                    typeof(SellenorDateTime),
                    "StartDate",
                    0);

                /// <summary>
                ///   Time window for statistics.
                /// </summary>
                MemberSchema.StatsTimeWindow = _schema.AddSchemaElement(
                    typeof(long), // TimeWindow
                    "StatsTimeWindow",
                    0);

                // The element is registered as typeof(long), so this tag is what carries the
                // TimeWindow enum name into the schema.
                MemberSchema.StatsTimeWindow.Tags["gemini::enumtypename"] = "TimeWindow";

                // Registered as long like StatsTimeWindow, and the property and field are long
                // too, so values move as plain numbers and the TimerTypes name exists only as the
                // tag set below.
                MemberSchema.TimeInterval = _schema.AddSchemaElement(
                    typeof(long), // TimerTypes
                    "TimeInterval",
                    0);

                MemberSchema.TimeInterval.Tags["gemini::enumtypename"] = "TimerTypes";

                /// <summary>
                ///   true, if period covers a specified time range.
                /// </summary>
                MemberSchema.TimeRelevant = _schema.AddSchemaElement(
                    typeof(bool),
                    "TimeRelevant",
                    0);

                // Setting Complete last marks the schema as populated, which keeps later
                // InitSchema calls from adding the elements a second time. Every element must be
                // registered above this line.
                _schema.Complete = true;
            }
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Every property here follows one pattern. The getter returns the backing field. The
        /// setter passes its MemberSchema element, the current field value and the new value to
        /// SetChanged, and only then assigns, so SetChanged still sees the old value. Swapping the
        /// two setter lines would hand SetChanged the new value twice.
        /// </summary>
        public string CSVFileName
        {
            get
            {
                return m_wstrCSVFileName;
            }
            set
            {
                // MemberSchema.CSVFileName is null until InitSchema has populated the schema, so
                // setting a property before ClassSchema or GetRFLClassSchema(false) has run passes
                // a null element to SetChanged.
                SetChanged(MemberSchema.CSVFileName, m_wstrCSVFileName, value);
                m_wstrCSVFileName = value;
            }
        }

        public bool Custom
        {
            get
            {
                return m_blnCustom;
            }
            set
            {
                SetChanged(MemberSchema.Custom, m_blnCustom, value);
                m_blnCustom = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }

        public SellenorDateTime EndDate
        {
            get
            {
                return m_datEndDate;
            }
            set
            {
                SetChanged(MemberSchema.EndDate, m_datEndDate, value);
                m_datEndDate = value;
            }
        }

        public string ParametersAsCSV
        {
            get
            {
                return m_wstrParametersAsCSV;
            }
            set
            {
                SetChanged(MemberSchema.ParametersAsCSV, m_wstrParametersAsCSV, value);
                m_wstrParametersAsCSV = value;
            }
        }

        public string QueryName
        {
            get
            {
                return m_wstrQueryName;
            }
            set
            {
                SetChanged(MemberSchema.QueryName, m_wstrQueryName, value);
                m_wstrQueryName = value;
            }
        }

        public string ReportBaseName
        {
            get
            {
                return m_wstrReportBaseName;
            }
            set
            {
                SetChanged(MemberSchema.ReportBaseName, m_wstrReportBaseName, value);
                m_wstrReportBaseName = value;
            }
        }

        public SellenorDateTime StartDate
        {
            get
            {
                return m_datStartDate;
            }
            set
            {
                SetChanged(MemberSchema.StartDate, m_datStartDate, value);
                m_datStartDate = value;
            }
        }

        /// <summary>
        /// Accepts any long; nothing here checks that the value is a defined TimeWindow member.
        /// </summary>
        public long StatsTimeWindow
        {
            get
            {
                return m_enuStatsTimeWindow;
            }
            set
            {
                SetChanged(MemberSchema.StatsTimeWindow, m_enuStatsTimeWindow, value);
                m_enuStatsTimeWindow = value;
            }
        }

        public long TimeInterval
        {
            get
            {
                return m_enuTimeInterval;
            }
            set
            {
                SetChanged(MemberSchema.TimeInterval, m_enuTimeInterval, value);
                m_enuTimeInterval = value;
            }
        }

        public bool TimeRelevant
        {
            get
            {
                return m_blnTimeRelevant;
            }
            set
            {
                SetChanged(MemberSchema.TimeRelevant, m_blnTimeRelevant, value);
                m_blnTimeRelevant = value;
            }
        }

        #endregion
        #region Constructors

        /******************************************************************************/

        public StatisticReport()
        {
            // Defaults are empty strings, false flags, zero for both long settings and
            // InvalidDateTime for both dates. The fields are assigned directly, so constructing a
            // report makes no SetChanged calls.
            m_wstrCSVFileName = "";
            m_blnCustom = false;
            m_wstrDisplayName = "";
            m_datEndDate = SellenorDateTime.InvalidDateTime;
            m_wstrParametersAsCSV = "";
            m_wstrQueryName = "";
            m_wstrReportBaseName = "";
            m_datStartDate = SellenorDateTime.InvalidDateTime;
            m_enuStatsTimeWindow = 0;
            m_enuTimeInterval = 0;
            m_blnTimeRelevant = false;
        }

        public StatisticReport(StatisticReport other)
            : base (other)
        {
            // Copies each field of this class from other after the base copy constructor has run.
            // It bypasses the setters and SetChanged. Strings are immutable, so the copy and the
            // original cannot affect each other through them.
            m_wstrCSVFileName = other.m_wstrCSVFileName;
            m_blnCustom = other.m_blnCustom;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_datEndDate = other.m_datEndDate;
            m_wstrParametersAsCSV = other.m_wstrParametersAsCSV;
            m_wstrQueryName = other.m_wstrQueryName;
            m_wstrReportBaseName = other.m_wstrReportBaseName;
            m_datStartDate = other.m_datStartDate;
            m_enuStatsTimeWindow = other.m_enuStatsTimeWindow;
            m_enuTimeInterval = other.m_enuTimeInterval;
            m_blnTimeRelevant = other.m_blnTimeRelevant;
        }

        #endregion
        #region Public Methods

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passes false, so reading ClassSchema also triggers member registration if it has
                // not happened yet.
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Passing true only ensures the schema object exists. Passing false also links the parent
        /// and registers the members when Complete is still false.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the shared static schema as it stands. Unlike ClassSchema, it does not
                // call InitSchema, so it reports whatever state earlier calls left.
                return _schema;
            }
        }

        /// <summary>
        /// Returns the Clone of Instance.
        /// </summary>
        /// <returns>Cloned StatisticReport.</returns>
        public StatisticReport Clone()
        {
            // The cast holds because CloneRFL in this class builds a StatisticReport through the
            // copy constructor.
            return (StatisticReport)CloneRFL();
        }

        /******************************************************************************/

        #endregion
        #region IClonableRecord implementation

        /******************************************************************************/

        public override SellenorReflection CloneRFL()
        {
            // The clone carries this object's field values plus whatever the base copy constructor
            // copies.
            return new StatisticReport(this);
        }

        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory; it must produce a default instance of this
        /// exact type.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new StatisticReport();
        }

        #endregion
        #region Public MemberSchema Definition

        /// <summary>
        /// Declared with new to hide the base MemberSchema, so StatisticReport.MemberSchema reaches
        /// both these elements and, through inheritance, the base ones. In the shown code the
        /// internal setters are assigned only by InitSchema, and each property stays null until
        /// then.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            ///   Name of CSV-File in which result is stored.
            /// </summary>
            public static SellenorRFLSchemaElement CSVFileName
            {
                get;
                internal set;
            }

            /// <summary>
            ///   true, if report is a custom defined one.
            /// </summary>
            public static SellenorRFLSchemaElement Custom
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Display(able) name.
            /// </summary>
            public static SellenorRFLSchemaElement DisplayName
            {
                get;
                internal set;
            }

            /// <summary>
            ///   End date of evalution time.
            /// </summary>
            public static SellenorRFLSchemaElement EndDate
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Key/value pairs in semicolon-seperated list
            /// </summary>
            public static SellenorRFLSchemaElement ParametersAsCSV
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Displayable query name.
            /// </summary>
            public static SellenorRFLSchemaElement QueryName
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Name w/o extension.
            /// </summary>
            public static SellenorRFLSchemaElement ReportBaseName
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Start date of evalution time.
            /// </summary>
            public static SellenorRFLSchemaElement StartDate
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Time window for statistics.
            /// </summary>
            public static SellenorRFLSchemaElement StatsTimeWindow
            {
                get;
                internal set;
            }

            /// <summary>
            /// Holds the TimeInterval element that InitSchema registers as long and tags with the
            /// TimerTypes enum name.
            /// </summary>
            public static SellenorRFLSchemaElement TimeInterval
            {
                get;
                internal set;
            }

            /// <summary>
            ///   true, if period covers a specified time range.
            /// </summary>
            public static SellenorRFLSchemaElement TimeRelevant
            {
                get;
                internal set;
            }

        }

        #endregion
    }
}
