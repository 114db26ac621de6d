/*
 * Stores two counts, three timestamps, an interrupted flag and a status text as a database entity,
 * plus a one-to-one link to a StatusServer. A static schema is built lazily by InitSchema on the
 * first ClassSchema or GetRFLClassSchema(false) call. It registers one element per property, and
 * each setter hands that element to SetChanged with the old and new value. The Server link has no
 * field here and is read and written through the StatusServer's EWSScan member. Copies go from
 * Clone through the virtual CloneRFL to the copy constructor, while the schema makes empty
 * instances through CreateRFL.
 */
using System.Diagnostics;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;

////////////////////////////////////////////////////////////////////////////////
/// Gemini Reflection StatusEWSScan class begin
///
namespace TC
{
    /// <summary>
    /// Provides class StatusEWSScan ...
    /// </summary>
    public class StatusEWSScan : SellenorDBEntityTC
    {
        #region Members
        /// <summary>
        /// Each field backs one public property and is hidden from the debugger's variable view;
        /// only the property setters call SetChanged, so writing a field directly skips it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long        m_lngAffectedCount;       ///< The number of docuements that actually were affected by the last scan.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long        m_lngDBCount;             ///< The number of documents in the exchanged database that matched the scan criteria.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datLastScanEnd;         ///< The time that the last scan was finished.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool        m_blnLastScanInterrupted; ///< Indicates wether the last scan ended naturally or was interrupted.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datLastScanStart;       ///< The time that the last scan was started.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datNextScan;            ///< The scheduled time for the next EWS scan.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string      m_wstrStatus;             ///< The current scan status: 'Scanning', 'Completed', 'Idle'
        #endregion Members

        #region RFL
        /// <summary>
        /// Holds one element per property, filled in by InitSchema; every entry stays null until
        /// the schema has been completed by a call with ignoreInitialization false.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement AffectedCount       { get; internal set; }
            public static SellenorRFLSchemaElement DBCount             { get; internal set; }
            public static SellenorRFLSchemaElement LastScanEnd         { get; internal set; }
            public static SellenorRFLSchemaElement LastScanInterrupted { get; internal set; }
            public static SellenorRFLSchemaElement LastScanStart       { get; internal set; }
            public static SellenorRFLSchemaElement NextScan            { get; internal set; }
            public static SellenorRFLSchemaElement Status              { get; internal set; }
            /// <summary>
            /// Server is listed although the class has no field for it; its element is a pure
            /// relation whose reference lives in StatusServer's EWSScan member.
            /// </summary>
            public static SellenorRFLSchemaElement Server              { get; internal set; }
        }

        /// <summary>
        /// Shared by all instances; created once, and its element block is guarded by the Complete
        /// flag.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// With ignoreInitialization true, only the empty schema object is ensured, which lets
        /// another class name this one as a relation target without running the element list. With
        /// false, the base schema is completed through Parent and then every element is added.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The object cast makes only a null reference trigger creation; CreateRFL is handed
            // over as the factory for empty instances.
            if ((object)_schema == null)
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "statews", "StatusEWSScan", "urn:schemas:group-ag:content-classes:statusewsscan", "StatusEWSScan", typeof(StatusEWSScan).Namespace);

            // Complete is set only after the last element, so the block runs on each call with
            // false until it has finished once.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "statews";

                MemberSchema.AffectedCount       = _schema.AddSchemaElement(typeof(long),        "AffectedCount",       0L);
                MemberSchema.DBCount             = _schema.AddSchemaElement(typeof(long),        "DBCount",             0L);
                MemberSchema.LastScanEnd         = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastScanEnd",         0L);
                MemberSchema.LastScanInterrupted = _schema.AddSchemaElement(typeof(bool),        "LastScanInterrupted", 0L);
                MemberSchema.LastScanStart       = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastScanStart",       0L);
                MemberSchema.NextScan            = _schema.AddSchemaElement(typeof(SellenorDateTime), "NextScan",            0L);
                MemberSchema.Status              = _schema.AddSchemaElement(typeof(string),      "Status",              0L);

                // Passing true for StatusServer ensures its schema object exists without building
                // its elements from here. "EWSScan" names the reverse member on StatusServer, and
                // both reftype tags say single, so one server pairs with one of these entities.
                MemberSchema.Server = _schema.AddPureRelationElement("Server", StatusServer.GetRFLClassSchema(true), "EWSScan", string.Empty);
                MemberSchema.Server.Tags["gemini::generated"]      = "true";
                MemberSchema.Server.Tags["gemini::reftype"]        = "single";
                MemberSchema.Server.Tags["gemini::reversereftype"] = "single";

                _schema.Complete = true;
            }
        }

        #endregion RFL

        #region Properties
        /// <summary>
        /// Each setter calls SetChanged with the element, the current field value and the new one
        /// before assigning; swapping those statements would pass the new value as the old one.
        /// Example: AffectedCount 5 set to 7 calls SetChanged(AffectedCount, 5, 7) and then stores
        /// 7.
        /// </summary>
        public long         AffectedCount         { get { return m_lngAffectedCount;         } set { SetChanged(MemberSchema.AffectedCount,         m_lngAffectedCount,         value); m_lngAffectedCount         = value; } }
        public long         DBCount               { get { return m_lngDBCount;               } set { SetChanged(MemberSchema.DBCount,               m_lngDBCount,               value); m_lngDBCount               = value; } }
        public SellenorDateTime  LastScanEnd           { get { return m_datLastScanEnd;           } set { SetChanged(MemberSchema.LastScanEnd,           m_datLastScanEnd,           value); m_datLastScanEnd           = value; } }
        public bool         LastScanInterrupted   { get { return m_blnLastScanInterrupted;   } set { SetChanged(MemberSchema.LastScanInterrupted,   m_blnLastScanInterrupted,   value); m_blnLastScanInterrupted   = value; } }
        public SellenorDateTime  LastScanStart         { get { return m_datLastScanStart;         } set { SetChanged(MemberSchema.LastScanStart,         m_datLastScanStart,         value); m_datLastScanStart         = value; } }
        public SellenorDateTime  NextScan              { get { return m_datNextScan;              } set { SetChanged(MemberSchema.NextScan,              m_datNextScan,              value); m_datNextScan              = value; } }
        public string       Status                { get { return m_wstrStatus;               } set { SetChanged(MemberSchema.Status,                m_wstrStatus,               value); m_wstrStatus               = value; } }
        public StatusServer Server
        {
            // Looks up the StatusServer whose EWSScan member refers to this ObjectID, so the
            // result depends on DBContext and on the link stored on the server side.
            get { return Contexts.GetInstanceFrom<StatusServer>(DBContext, TC.StatusServer.MemberSchema.EWSScan, ObjectID); }
            set
            {
                // Moving from server A to server B sets A.EWSScan to null and then B.EWSScan to
                // this. Assigning null only clears A, and assigning A again skips the clear and
                // sets A.EWSScan once more. Nothing goes to SetChanged on this object, because the
                // link lives on the server.
                StatusServer old = Server;
                if ((object)old != value && old != null) old.EWSScan = null;
                if (value != null) value.EWSScan = this;
            }
        }
        #endregion Properties

        #region Constructor/Destructor
        /// <summary>
        /// Counts start at zero, the flag at false, the status at an empty string and all three
        /// times at InvalidDateTime.
        /// </summary>
        public StatusEWSScan()
            : base()
        {
            //{{InitMembers
            m_lngAffectedCount = 0;
            m_lngDBCount = 0;
            m_datLastScanEnd = SellenorDateTime.InvalidDateTime;
            m_blnLastScanInterrupted = false;
            m_datLastScanStart = SellenorDateTime.InvalidDateTime;
            m_datNextScan = SellenorDateTime.InvalidDateTime;
            m_wstrStatus = "";
            //}}InitMembers
        }

        /// <summary>
        /// Copies every field value directly, bypassing the property setters and SetChanged;
        /// base(other) takes care of the inherited state.
        /// </summary>
        public StatusEWSScan(StatusEWSScan other)
            : base(other)
        {
            //{{TakeMembers
            m_lngAffectedCount = other.m_lngAffectedCount;
            m_lngDBCount = other.m_lngDBCount;
            m_datLastScanEnd = other.m_datLastScanEnd;
            m_blnLastScanInterrupted = other.m_blnLastScanInterrupted;
            m_datLastScanStart = other.m_datLastScanStart;
            m_datNextScan = other.m_datNextScan;
            m_wstrStatus = other.m_wstrStatus;
            //}}TakeMembers
        }

        #region RFL

        /// <summary>
        /// ClassSchema always asks for a complete schema, while GetRFLClassSchema(true) may return
        /// one without elements.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field without calling InitSchema, so it is null until a static schema
        /// accessor has run once.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Clone casts the result of the virtual CloneRFL, which builds the copy through the copy
        /// constructor.
        /// </summary>
        public StatusEWSScan Clone() { return (StatusEWSScan)CloneRFL(); }
        public override SellenorReflection CloneRFL() { return new StatusEWSScan(this); }
        private static SellenorReflection CreateRFL() { return new StatusEWSScan(); }

        #endregion RFL
        #endregion Constructor/Destructor
    }
}
////////////////////////////////////////////////////////////////////////////////
/// Gemini Reflection StatusEWSScan class end
