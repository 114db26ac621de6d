/*
 * Stores counts, names, version texts, flags, times and durations as a database entity, with id
 * links to one EWSScanResult and one StatusServer and a one-to-one link to a StatusTest. A lazily
 * built static schema registers sixteen plain elements, two relations stored as ids in this object
 * and one pure relation stored on the StatusTest side. Each setter reports the element with the
 * old and new value to SetChanged before storing. The relation objects are resolved through
 * Contexts in DBContext, by stored id or by the other side's reference to this ObjectID.
 */
using System.Diagnostics;

using MelvoRa.Gemini;
using MelvoRa.Cymerel;

////////////////////////////////////////////////////////////////////////////////
/// Gemini Reflection StatusEngine class begin
///
namespace TC
{
    /// <summary>
    /// Provides class StatusEngine ...
    /// </summary>
    public class StatusEngine : SellenorDBEntityTC
    {
        #region Members
        /// <summary>
        /// The fields are read and written through the properties below; the two long fields at the
        /// end hold ids of related entities and start at 0L.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long            m_lngDaysLeftBeforeOld;   ///< The number of days left until the virus pattern file gets too old.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrDisplayName;        ///< The user readable name for the product.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrEngineId;           ///< The internal name for the product.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrEngineInfo;         ///< Information concerning the current engine version.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool            m_blnEngineInfoValid;     ///< Indicates wether EngineInfo Member is valid or not.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrEngineTypeName;     ///< The product name without version number.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrEngineVersion;      ///< Product version number.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime     m_datLastCheckedTime;     ///< The time when the 'Never updated for X days' status was last checked.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDuration     m_durLastCheckedTimeSpan; ///< The time interval in minutes (calculated from LastCheckedTime) in which the 'Never updated for X days' status is valid.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime     m_datLastUpdateTime;      ///< The time of the virus pattern file update.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDuration     m_durLastUpdatedTimeSpan; ///< The interval in minutes since the last update was performed.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool            m_blnMayUpdateRarely;     ///< Indicates wether occaisional infrequent updates are acceptable that are not in line to the configured update policies.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrPatternInfoUrl;     ///< Information concerning the virus pattern version.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string          m_wstrPatternVersion;     ///< virus pattern version in use, YYYYMMDD
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool            m_blnUpdateEnabled;       ///< indicates wether updates are enabled.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool            m_blnUpdaterAvailable;    ///< indicates wether ccsf live update agent is installed.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long            m_refEWSScanResult;       ///< link to EWSScanResult
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long            m_refServer;              ///< link to Server
        #endregion Members

        #region RFL
        /// <summary>
        /// One element per property, plus StatusTest, which has no backing field because its link
        /// is kept on the StatusTest side.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement DaysLeftBeforeOld   { get; internal set; }
            public static SellenorRFLSchemaElement DisplayName         { get; internal set; }
            public static SellenorRFLSchemaElement EngineId            { get; internal set; }
            public static SellenorRFLSchemaElement EngineInfo          { get; internal set; }
            public static SellenorRFLSchemaElement EngineInfoValid     { get; internal set; }
            public static SellenorRFLSchemaElement EngineTypeName      { get; internal set; }
            public static SellenorRFLSchemaElement EngineVersion       { get; internal set; }
            public static SellenorRFLSchemaElement LastCheckedTime     { get; internal set; }
            public static SellenorRFLSchemaElement LastCheckedTimeSpan { get; internal set; }
            public static SellenorRFLSchemaElement LastUpdateTime      { get; internal set; }
            public static SellenorRFLSchemaElement LastUpdatedTimeSpan { get; internal set; }
            public static SellenorRFLSchemaElement MayUpdateRarely     { get; internal set; }
            public static SellenorRFLSchemaElement PatternInfoUrl      { get; internal set; }
            public static SellenorRFLSchemaElement PatternVersion      { get; internal set; }
            public static SellenorRFLSchemaElement UpdateEnabled       { get; internal set; }
            public static SellenorRFLSchemaElement UpdaterAvailable    { get; internal set; }
            public static SellenorRFLSchemaElement EWSScanResult       { get; internal set; }
            public static SellenorRFLSchemaElement Server              { get; internal set; }
            public static SellenorRFLSchemaElement StatusTest          { get; internal set; }
        }

        /// <summary>
        /// Shared by all StatusEngine instances; the MemberSchema elements and the Complete flag
        /// both hang off this one object.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// With ignoreInitialization false and the schema not yet complete, the base schema is
        /// completed and set as Parent. Then sixteen plain elements, two stored relations and one
        /// pure relation are added, and Complete is set last.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The cast to object makes this a reference check that no overloaded == operator on
            // SellenorRFLSchema can change. The schema object is created on every call, even when
            // ignoreInitialization is true, so another class can get hold of it before its
            // elements exist.
            if ((object)_schema == null)
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "stateng", "StatusEngine", "urn:schemas:group-ag:content-classes:statusengine", "StatusEngine", typeof(StatusEngine).Namespace);

            // The Complete check keeps a later call from adding the same elements again; until the
            // block has finished once, each call with false enters it.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Completing the base schema here with false means the inherited elements exist
                // before this schema is marked complete.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "stateng";

                // Each element's type matches its property's type, and each setter below passes
                // that element to SetChanged.
                MemberSchema.DaysLeftBeforeOld   = _schema.AddSchemaElement(typeof(long),        "DaysLeftBeforeOld",   0L);
                MemberSchema.DisplayName         = _schema.AddSchemaElement(typeof(string),      "DisplayName",         0L);
                MemberSchema.EngineId            = _schema.AddSchemaElement(typeof(string),      "EngineId",            0L);
                MemberSchema.EngineInfo          = _schema.AddSchemaElement(typeof(string),      "EngineInfo",          0L);
                MemberSchema.EngineInfoValid     = _schema.AddSchemaElement(typeof(bool),        "EngineInfoValid",     0L);
                MemberSchema.EngineTypeName      = _schema.AddSchemaElement(typeof(string),      "EngineTypeName",      0L);
                MemberSchema.EngineVersion       = _schema.AddSchemaElement(typeof(string),      "EngineVersion",       0L);
                MemberSchema.LastCheckedTime     = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastCheckedTime",     0L);
                MemberSchema.LastCheckedTimeSpan = _schema.AddSchemaElement(typeof(SellenorDuration), "LastCheckedTimeSpan", 0L);
                MemberSchema.LastUpdateTime      = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastUpdateTime",      0L);
                MemberSchema.LastUpdatedTimeSpan = _schema.AddSchemaElement(typeof(SellenorDuration), "LastUpdatedTimeSpan", 0L);
                MemberSchema.MayUpdateRarely     = _schema.AddSchemaElement(typeof(bool),        "MayUpdateRarely",     0L);
                MemberSchema.PatternInfoUrl      = _schema.AddSchemaElement(typeof(string),      "PatternInfoUrl",      0L);
                MemberSchema.PatternVersion      = _schema.AddSchemaElement(typeof(string),      "PatternVersion",      0L);
                MemberSchema.UpdateEnabled       = _schema.AddSchemaElement(typeof(bool),        "UpdateEnabled",       0L);
                MemberSchema.UpdaterAvailable    = _schema.AddSchemaElement(typeof(bool),        "UpdaterAvailable",    0L);

                // A stored relation: the id lives in m_refEWSScanResult under the name
                // EWSScanResult_RefID, and "Engines" names the reverse member on EWSScanResult.
                // The target schema is fetched with true, so only its object is ensured and its
                // element list is not built from here.
                MemberSchema.EWSScanResult = _schema.AddRelationSchemaElement(typeof(TC.EWSScanResult), "EWSScanResult_RefID", TC.EWSScanResult.GetRFLClassSchema(true), "Engines");
                MemberSchema.EWSScanResult.Tags["gemini::generated"]      = "true";
                MemberSchema.EWSScanResult.Tags["gemini::reftype"]        = "single";
                // Single on this side and multi on the reverse match one id field here pointing at
                // a target that many engines can share.
                MemberSchema.EWSScanResult.Tags["gemini::reversereftype"] = "multi";

                // Same pattern for StatusServer: the id goes to m_refServer, and the reverse
                // member on the server is again named Engines.
                MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(StatusServer), "Server_RefID", StatusServer.GetRFLClassSchema(true), "Engines");
                MemberSchema.Server.Tags["gemini::generated"]      = "true";
                MemberSchema.Server.Tags["gemini::reftype"]        = "single";
                MemberSchema.Server.Tags["gemini::reversereftype"] = "multi";

                // A pure relation: nothing is stored in this object. The StatusTest side holds the
                // reference in its EngineStatus member, and both tags say single, so one test
                // pairs with one engine.
                MemberSchema.StatusTest = _schema.AddPureRelationElement("StatusTest", TC.StatusTest.GetRFLClassSchema(true), "EngineStatus", string.Empty);
                MemberSchema.StatusTest.Tags["gemini::generated"]      = "true";
                MemberSchema.StatusTest.Tags["gemini::reftype"]        = "single";
                MemberSchema.StatusTest.Tags["gemini::reversereftype"] = "single";

                _schema.Complete = true;
            }
        }

        #endregion RFL

        #region Properties
        /// <summary>
        /// Every plain setter reports the element, the old field value and the new value to
        /// SetChanged, then stores the value, so the old value must be read first. Example:
        /// DaysLeftBeforeOld 12 set to 11 calls SetChanged(DaysLeftBeforeOld, 12, 11).
        /// </summary>
        public long             DaysLeftBeforeOld   { get { return m_lngDaysLeftBeforeOld;   } set { SetChanged(MemberSchema.DaysLeftBeforeOld,   m_lngDaysLeftBeforeOld,   value); m_lngDaysLeftBeforeOld   = value; } }
        public string           DisplayName         { get { return m_wstrDisplayName;        } set { SetChanged(MemberSchema.DisplayName,         m_wstrDisplayName,        value); m_wstrDisplayName        = value; } }
        public string           EngineId            { get { return m_wstrEngineId;           } set { SetChanged(MemberSchema.EngineId,            m_wstrEngineId,           value); m_wstrEngineId           = value; } }
        public string           EngineInfo          { get { return m_wstrEngineInfo;         } set { SetChanged(MemberSchema.EngineInfo,          m_wstrEngineInfo,         value); m_wstrEngineInfo         = value; } }
        public bool             EngineInfoValid     { get { return m_blnEngineInfoValid;     } set { SetChanged(MemberSchema.EngineInfoValid,     m_blnEngineInfoValid,     value); m_blnEngineInfoValid     = value; } }
        public string           EngineTypeName      { get { return m_wstrEngineTypeName;     } set { SetChanged(MemberSchema.EngineTypeName,      m_wstrEngineTypeName,     value); m_wstrEngineTypeName     = value; } }
        public string           EngineVersion       { get { return m_wstrEngineVersion;      } set { SetChanged(MemberSchema.EngineVersion,       m_wstrEngineVersion,      value); m_wstrEngineVersion      = value; } }
        public SellenorDateTime      LastCheckedTime     { get { return m_datLastCheckedTime;     } set { SetChanged(MemberSchema.LastCheckedTime,     m_datLastCheckedTime,     value); m_datLastCheckedTime     = value; } }
        public SellenorDuration      LastCheckedTimeSpan { get { return m_durLastCheckedTimeSpan; } set { SetChanged(MemberSchema.LastCheckedTimeSpan, m_durLastCheckedTimeSpan, value); m_durLastCheckedTimeSpan = value; } }
        public SellenorDateTime      LastUpdateTime      { get { return m_datLastUpdateTime;      } set { SetChanged(MemberSchema.LastUpdateTime,      m_datLastUpdateTime,      value); m_datLastUpdateTime      = value; } }
        public SellenorDuration      LastUpdatedTimeSpan { get { return m_durLastUpdatedTimeSpan; } set { SetChanged(MemberSchema.LastUpdatedTimeSpan, m_durLastUpdatedTimeSpan, value); m_durLastUpdatedTimeSpan = value; } }
        public bool             MayUpdateRarely     { get { return m_blnMayUpdateRarely;     } set { SetChanged(MemberSchema.MayUpdateRarely,     m_blnMayUpdateRarely,     value); m_blnMayUpdateRarely     = value; } }
        public string           PatternInfoUrl      { get { return m_wstrPatternInfoUrl;     } set { SetChanged(MemberSchema.PatternInfoUrl,      m_wstrPatternInfoUrl,     value); m_wstrPatternInfoUrl     = value; } }
        public string           PatternVersion      { get { return m_wstrPatternVersion;     } set { SetChanged(MemberSchema.PatternVersion,      m_wstrPatternVersion,     value); m_wstrPatternVersion     = value; } }
        public bool             UpdateEnabled       { get { return m_blnUpdateEnabled;       } set { SetChanged(MemberSchema.UpdateEnabled,       m_blnUpdateEnabled,       value); m_blnUpdateEnabled       = value; } }
        public bool             UpdaterAvailable    { get { return m_blnUpdaterAvailable;    } set { SetChanged(MemberSchema.UpdaterAvailable,    m_blnUpdaterAvailable,    value); m_blnUpdaterAvailable    = value; } }
        /// <summary>
        /// This object property and EWSScanResult_RefID share one field and one element. The getter
        /// resolves the stored id through Contexts.GetInstance in DBContext. The setter turns the
        /// object into an id with Contexts.GetObjectID and reports the old and new ids. Example:
        /// switching from the result with id 40 to the one with id 41 reports (EWSScanResult, 40,
        /// 41).
        /// </summary>
        public EWSScanResult    EWSScanResult       { get { return Contexts.GetInstance<EWSScanResult>(DBContext, m_refEWSScanResult); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.EWSScanResult, m_refEWSScanResult, id); m_refEWSScanResult = id; } }
        /// <summary>
        /// Sets the link by id without loading the target object, and reports the change under the
        /// same element as the object setter.
        /// </summary>
        public long             EWSScanResult_RefID { get { return m_refEWSScanResult;       } set { SetChanged(MemberSchema.EWSScanResult, m_refEWSScanResult, value); m_refEWSScanResult = value; } }
        /// <summary>
        /// Same scheme as EWSScanResult, for the server link held in m_refServer, with Server_RefID
        /// as its id-based counterpart.
        /// </summary>
        public StatusServer     Server              { get { return Contexts.GetInstance<StatusServer    >(DBContext, m_refServer       ); } set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.Server       , m_refServer       , id); m_refServer        = id; } }
        public long             Server_RefID        { get { return m_refServer;              } set { SetChanged(MemberSchema.Server       , m_refServer       , value); m_refServer        = value; } }
        public StatusTest       StatusTest
        {
            // Finds the StatusTest whose EngineStatus refers to this ObjectID, so the answer comes
            // from the other side of the link.
            get { return Contexts.GetInstanceFrom<StatusTest>(DBContext, TC.StatusTest.MemberSchema.EngineStatus, ObjectID); }
            set
            {
                // Reassigning from test A to test B sets A.EngineStatus to null, then
                // B.EngineStatus to this. Null just clears A, and the same A again skips the
                // clear. The change is made on the StatusTest objects, not through SetChanged
                // here.
                StatusTest old = StatusTest;
                if ((object)old != value && old != null) old.EngineStatus = null;
                if (value != null) value.EngineStatus = this;
            }
        }
        #endregion Properties

        #region Constructor/Destructor
        /// <summary>
        /// Strings start empty, dates at InvalidDateTime, durations at Zero, flags at false and
        /// both link ids at 0L.
        /// </summary>
        public StatusEngine()
            : base()
        {
            //{{InitMembers
            m_lngDaysLeftBeforeOld = 0;
            m_wstrDisplayName = "";
            m_wstrEngineId = "";
            m_wstrEngineInfo = "";
            m_blnEngineInfoValid = false;
            m_wstrEngineTypeName = "";
            m_wstrEngineVersion = "";
            m_datLastCheckedTime = SellenorDateTime.InvalidDateTime;
            m_durLastCheckedTimeSpan = SellenorDuration.Zero;
            m_datLastUpdateTime = SellenorDateTime.InvalidDateTime;
            m_durLastUpdatedTimeSpan = SellenorDuration.Zero;
            m_blnMayUpdateRarely = false;
            m_wstrPatternInfoUrl = "";
            m_wstrPatternVersion = "";
            m_blnUpdateEnabled = false;
            m_blnUpdaterAvailable = false;
            m_refEWSScanResult = 0L;
            m_refServer = 0L;
            //}}InitMembers
        }

        /// <summary>
        /// Copies the listed field values straight across without the setters, so SetChanged is not
        /// called for them; base(other) handles the inherited state.
        /// </summary>
        public StatusEngine(StatusEngine other)
            : base(other)
        {
            //{{TakeMembers
            m_lngDaysLeftBeforeOld = other.m_lngDaysLeftBeforeOld;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_wstrEngineId = other.m_wstrEngineId;
            m_wstrEngineInfo = other.m_wstrEngineInfo;
            m_blnEngineInfoValid = other.m_blnEngineInfoValid;
            m_wstrEngineTypeName = other.m_wstrEngineTypeName;
            m_wstrEngineVersion = other.m_wstrEngineVersion;
            m_datLastCheckedTime = other.m_datLastCheckedTime;
            m_durLastCheckedTimeSpan = other.m_durLastCheckedTimeSpan;
            m_datLastUpdateTime = other.m_datLastUpdateTime;
            m_durLastUpdatedTimeSpan = other.m_durLastUpdatedTimeSpan;
            m_blnMayUpdateRarely = other.m_blnMayUpdateRarely;
            m_wstrPatternInfoUrl = other.m_wstrPatternInfoUrl;
            m_wstrPatternVersion = other.m_wstrPatternVersion;
            m_blnUpdateEnabled = other.m_blnUpdateEnabled;
            m_blnUpdaterAvailable = other.m_blnUpdaterAvailable;
            //}}TakeMembers
        }

        #region RFL

        /// <summary>
        /// ClassSchema always asks for a complete schema; a caller that only needs the object as a
        /// relation target uses GetRFLClassSchema(true), as the relation elements above do for
        /// their targets.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Reads the static field directly and does not build it, so it stays null until a static
        /// schema accessor has run.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Clone casts back the result of the virtual CloneRFL, which builds the copy through the
        /// copy constructor.
        /// </summary>
        public StatusEngine Clone() { return (StatusEngine)CloneRFL(); }
        public override SellenorReflection CloneRFL() { return new StatusEngine(this); }
        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory for new empty instances.
        /// </summary>
        private static SellenorReflection CreateRFL() { return new StatusEngine(); }

        #endregion RFL
        #endregion Constructor/Destructor
    }
}
////////////////////////////////////////////////////////////////////////////////
/// Gemini Reflection StatusEngine class end
