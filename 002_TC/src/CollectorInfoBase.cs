/*
 * Holds the settings shared by collector entities: an enabled flag, an interval, a maximum age in
 * days, and single references to a DBConnection and a LocationSummary, with each reference stored
 * as a long id. Value setters and reference setters alike report the field's old and new value to
 * SetChanged before they overwrite it. The reference properties resolve the stored id through
 * Contexts on every read. A static schema is created lazily and completed on a full request: it is
 * linked to the SellenorDBEntityTC schema, and then gets three value elements and two relation
 * elements. Their handles, kept in MemberSchema, are what the setters here and in derived classes
 * use.
 */
using MelvoRa.Gemini;

namespace TC
{
    public class CollectorInfoBase : SellenorDBEntityTC
    {
        #region Data Members
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnEnabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngInterval;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngMaxAgeDays;
        /// <summary>
        /// Id of the related DBConnection. The default constructor sets it to 0, and Database and
        /// Database_RefID both write it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refDatabase;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refSummary;
        /// <summary>
        /// Belongs to this class only. Each derived class keeps its own static schema and returns
        /// it from its own Schema override.
        /// </summary>
        private static SellenorRFLSchema _schema;
        #endregion

        public bool Enabled
        {
            get { return m_blnEnabled; }
            set
            {
                // SetChanged gets the field's current value before the assignment. If the two
                // lines were swapped, both arguments would carry the new value.
                SetChanged(MemberSchema.Enabled, m_blnEnabled, value);
                m_blnEnabled = value;
            }
        }
        public long Interval
        {
            get { return m_lngInterval; }
            set
            {
                SetChanged(MemberSchema.Interval, m_lngInterval, value);
                m_lngInterval = value;
            }
        }
        public long MaxAgeDays
        {
            get { return m_lngMaxAgeDays; }
            set
            {
                SetChanged(MemberSchema.MaxAgeDays, m_lngMaxAgeDays, value);
                m_lngMaxAgeDays = value;
            }
        }
        public DBConnection Database
        {
            // Resolved again on each read, so a changed id takes effect at once without a cached
            // object.
            get { return Contexts.GetInstance<DBConnection>(DBContext, m_refDatabase); }
            set
            {
                // If value maps to id 15 and the stored id is 3, SetChanged receives (Database, 3,
                // 15), and then m_refDatabase becomes 15.
                long lngNewRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Database, m_refDatabase, lngNewRefID);
                m_refDatabase = lngNewRefID;
            }
        }
        /// <summary>
        /// Writes the same id as Database without needing a loaded DBConnection, and still reports
        /// the change.
        /// </summary>
        public long Database_RefID
        {
            get { return m_refDatabase; }
            set
            {
                SetChanged(MemberSchema.Database, m_refDatabase, value);
                m_refDatabase = value;
            }
        }
        public LocationSummary Summary
        {
            // Uses m_refSummary, which shares its setters' change reporting with Summary_RefID.
            get { return Contexts.GetInstance<LocationSummary>(DBContext, m_refSummary); }
            set
            {
                long lngNewRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Summary, m_refSummary, lngNewRefID);
                m_refSummary = lngNewRefID;
            }
        }
        public long Summary_RefID
        {
            get { return m_refSummary; }
            set
            {
                SetChanged(MemberSchema.Summary, m_refSummary, value);
                m_refSummary = value;
            }
        }

        #region Construction, Cloning, Schema
        /// <summary>Standard constructor</summary>
        public CollectorInfoBase()
        {
            m_blnEnabled = false;
            m_lngInterval = 0;
            m_lngMaxAgeDays = 0;
            m_refDatabase = 0;
            m_refSummary = 0;
        }

        /// <summary>Standard cloning constructor</summary>
        public CollectorInfoBase(CollectorInfoBase other) : base(other)
        {
            // Runs after the base cloning constructor and copies the three value settings from
            // other.
            m_blnEnabled = other.m_blnEnabled;
            m_lngInterval = other.m_lngInterval;
            m_lngMaxAgeDays = other.m_lngMaxAgeDays;
        }

        /// <summary>Class schema of this class</summary>
        public static SellenorRFLSchema ClassSchema
        {
            // Always requests full initialization.
            get { return GetRFLClassSchema(false); }
        }

        /// <summary>Retreive schema for this class</summary>
        /// <param name="ignoreInitialization">avoid initialization</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>Schema of this instance</summary>
        public override SellenorRFLSchema Schema
        {
            // Returns the field as it is, without triggering InitSchema.
            get { return _schema; }
        }

        /// <summary>Clone this instance</summary>
        public CollectorInfoBase Clone()
        {
            // Safe to cast, because CloneRFL of this class builds a CollectorInfoBase.
            return (CollectorInfoBase)CloneRFL();
        }

        /// <summary>Clone function for polymorphism</summary>
        public override SellenorReflection CloneRFL()
        {
            return new CollectorInfoBase(this);
        }

        /// <summary>Create instance for polymorphism</summary>
        private static SellenorReflection CreateRFL()
        {
            // Passed to SellenorRFLSchema.Create as the instance factory.
            return new CollectorInfoBase();
        }
        #endregion

        /// <summary>
        /// Helper class for simplified and a bit faster access to the schema elements
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// These five handles are null until InitSchema runs with ignoreInitialization false.
            /// Derived MemberSchema classes inherit them.
            /// </summary>
            public static SellenorRFLSchemaElement Enabled { get; internal set; }
            public static SellenorRFLSchemaElement Interval { get; internal set; }
            public static SellenorRFLSchemaElement MaxAgeDays { get; internal set; }
            public static SellenorRFLSchemaElement Database { get; internal set; }
            public static SellenorRFLSchemaElement Summary { get; internal set; }
        }

        #region Internal methods
        /// <summary>
        /// Initialize the class schema
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The shell is created even when only the shell is wanted, so other schemas can
            // reference it early.
            if (null == _schema)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "cibase", "CollectorInfoBase", "urn:schemas:group-ag:content-classes:collectorinfobase", "CollectorInfoBase", typeof(CollectorInfoBase).Namespace);
            }
            if (!ignoreInitialization)
            {
                // Complete makes the setup run once. Later full requests skip straight to
                // returning the schema.
                if (!_schema.Complete)
                {
                    // The SellenorDBEntityTC schema is completed first, so inherited elements
                    // precede these.
                    _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                    _schema.Tags["classkey"] = "cibase";

                    // The value elements use the same names as the properties. Each gets 0L as its
                    // third argument.
                    MemberSchema.Enabled = _schema.AddSchemaElement(typeof(bool), "Enabled", 0L);
                    MemberSchema.Interval = _schema.AddSchemaElement(typeof(long), "Interval", 0L);
                    MemberSchema.MaxAgeDays = _schema.AddSchemaElement(typeof(long), "MaxAgeDays", 0L);

                    // Marked single in this direction and multi in reverse, unlike Summary below,
                    // which is single both ways. This element has no aggregate tag.
                    MemberSchema.Database = _schema.AddRelationSchemaElement(typeof(DBConnection), "Database_RefID", DBConnection.GetRFLClassSchema(true), "Collector");
                    MemberSchema.Database.Tags["gemini::reftype"] = "single";
                    MemberSchema.Database.Tags["gemini::reversereftype"] = "multi";

                    // Tagged aggregate, like the Domain and Server relations in the derived
                    // collector classes.
                    MemberSchema.Summary = _schema.AddRelationSchemaElement(typeof(LocationSummary), "Summary_RefID", LocationSummary.GetRFLClassSchema(true), "Collector");
                    MemberSchema.Summary.Tags["aggregate"] = "aggregate";
                    MemberSchema.Summary.Tags["gemini::reftype"] = "single";
                    MemberSchema.Summary.Tags["gemini::reversereftype"] = "single";

                    // Marked only after all five elements are registered.
                    _schema.Complete = true;
                }
            }
        }
        #endregion
    }
}
