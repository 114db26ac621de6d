/*
 * Holds one set of safe-option settings as a persisted entity: flags, strings and enum codes kept
 * in private fields behind change-tracking properties, plus one Location reference. A static
 * schema is built lazily by InitSchema. It describes each member and the Location relation, and
 * the nested MemberSchema keeps a handle to each element so every setter can tell SetChanged which
 * member it is changing. Setters pass the member handle, the old field value and the new value to
 * SetChanged before storing the new value. Instances come from the parameterless constructor,
 * which the schema also gets as its factory, or from the copy constructor through Clone.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;
using TC;

///<summary>
///Autogenerierte Klasse(TC.SafeOptions)
///</summary>

namespace TC
{
    /// <summary>
    /// The SellenorDBEntityTC schema becomes the parent of this class's schema, so the members
    /// added here extend the base entity's members.
    /// </summary>
    public class SafeOptions : SellenorDBEntityTC
    {
        #region Attributes
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrFilename;
        /// <summary>
        /// The enum-valued settings IntervalType, LogLevel, PstFormat and TimeInterval are held as
        /// raw long codes; the enum type each one maps to is named only through a schema tag in
        /// InitSchema.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuIntervalType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnIsTemplate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuLogLevel;
        /// <summary>
        /// Held as an ordinary string in the object; among this class's members, only this one gets
        /// the DBEncrypt tag in InitSchema.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrPassword;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrPath;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuPstFormat;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngSizeInterval;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnStrictImport;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuTimeInterval;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnUseEncryption;
        /// <summary>
        /// Stores the Location reference as an object ID, not as an object; it is 0 after the
        /// default constructor and in copies, because the copy constructor does not take it from
        /// the source.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refLocation;
        #endregion
        #region Schema
        /// <summary>
        /// Shared by all instances. It is null until the first InitSchema call and holds its
        /// members only after a call with ignoreInitialization false.
        /// </summary>
        private static SellenorRFLSchema _schema = null;
        /// <summary>
        /// Works in two stages: any call creates the empty schema object if it is missing, but the
        /// parent, tags and members are filled in only when ignoreInitialization is false and
        /// Complete is not yet set. With true, as the relation setup below uses for LocationBase, a
        /// caller gets the schema object without triggering member setup.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "safopt", "SafeOptions", "urn:schemas:group-ag:content-classes:safeoptions", "SafeOptions", typeof(SafeOptions).Namespace);
            }

            // Both operands are plain bools with no side effects, so the non-short-circuit & gives
            // the same result as && here.
            if (!ignoreInitialization & !_schema.Complete)
            {
                // The base schema is fetched with false so that it is fully built before this
                // schema links to it as parent.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "safopt";
                #region MemberSchema
                // Each AddSchemaElement result is stored in MemberSchema so the setters can name
                // the member when they call SetChanged; those handles stay null until this block
                // has run.
                MemberSchema.Enabled = _schema.AddSchemaElement(typeof(bool), "Enabled");
                MemberSchema.Filename = _schema.AddSchemaElement(typeof(string), "Filename");
                MemberSchema.IntervalType = _schema.AddSchemaElement(typeof(long), "IntervalType");
                // The tag names the enum type the long is read as; the field itself keeps only the
                // number.
                MemberSchema.IntervalType.Tags["gemini::enumtypename"] = "SafeIntervalType";
                MemberSchema.IsTemplate = _schema.AddSchemaElement(typeof(bool), "IsTemplate");
                MemberSchema.LogLevel = _schema.AddSchemaElement(typeof(long), "LogLevel");
                MemberSchema.LogLevel.Tags["gemini::enumtypename"] = "LogLevel";
                MemberSchema.Password = _schema.AddSchemaElement(typeof(string), "Password");
                MemberSchema.Password.Tags["DBEncrypt"] = "true";
                MemberSchema.Path = _schema.AddSchemaElement(typeof(string), "Path");
                MemberSchema.PstFormat = _schema.AddSchemaElement(typeof(long), "PstFormat");
                MemberSchema.PstFormat.Tags["gemini::enumtypename"] = "PstFormatType";
                MemberSchema.SizeInterval = _schema.AddSchemaElement(typeof(long), "SizeInterval");
                MemberSchema.StrictImport = _schema.AddSchemaElement(typeof(bool), "StrictImport");
                MemberSchema.TimeInterval = _schema.AddSchemaElement(typeof(long), "TimeInterval");
                MemberSchema.TimeInterval.Tags["gemini::enumtypename"] = "TimerTypes";
                MemberSchema.UseEncryption = _schema.AddSchemaElement(typeof(bool), "UseEncryption");
                // The relation is stored in the Location_RefID column and linked to the
                // LocationBase schema, which is fetched with true, so only that schema object has
                // to exist, not its members.
                MemberSchema.Location = _schema.AddRelationSchemaElement(typeof(LocationBase), "Location_RefID", LocationBase.GetRFLClassSchema(true), "SafeOptions");
                // Tagged aggregate, with single references in both directions: one SafeOptions
                // points to one LocationBase and is the only one seen from that side.
                MemberSchema.Location.Tags["aggregate"] = "aggregate";
                MemberSchema.Location.Tags["gemini::reftype"] = "single";
                MemberSchema.Location.Tags["gemini::reversereftype"] = "single";
                #endregion
                // Set last, so later calls skip this block and do not add the elements a second
                // time.
                _schema.Complete = true;
            }
        }
        #endregion
        #region Attribute-Accessors
        public bool Enabled
        {
            get
            {
                return m_blnEnabled;
            }
            set
            {
                // SetChanged has to see the old value, so it runs before the field is overwritten;
                // swapping the two lines would hand it the new value twice. Every setter below
                // follows the same order.
                SetChanged(MemberSchema.Enabled, m_blnEnabled, value);
                m_blnEnabled = value;
            }
        }
        public string Filename
        {
            get
            {
                return m_wstrFilename;
            }
            set
            {
                SetChanged(MemberSchema.Filename, m_wstrFilename, value);
                m_wstrFilename = value;
            }
        }
        public long IntervalType
        {
            get
            {
                return m_enuIntervalType;
            }
            set
            {
                SetChanged(MemberSchema.IntervalType, m_enuIntervalType, value);
                m_enuIntervalType = value;
            }
        }
        public bool IsTemplate
        {
            get
            {
                return m_blnIsTemplate;
            }
            set
            {
                SetChanged(MemberSchema.IsTemplate, m_blnIsTemplate, value);
                m_blnIsTemplate = value;
            }
        }
        public long LogLevel
        {
            get
            {
                return m_enuLogLevel;
            }
            set
            {
                SetChanged(MemberSchema.LogLevel, m_enuLogLevel, value);
                m_enuLogLevel = value;
            }
        }
        public string Password
        {
            get
            {
                return m_wstrPassword;
            }
            set
            {
                SetChanged(MemberSchema.Password, m_wstrPassword, value);
                m_wstrPassword = value;
            }
        }
        public string Path
        {
            get
            {
                return m_wstrPath;
            }
            set
            {
                SetChanged(MemberSchema.Path, m_wstrPath, value);
                m_wstrPath = value;
            }
        }
        public long PstFormat
        {
            get
            {
                return m_enuPstFormat;
            }
            set
            {
                SetChanged(MemberSchema.PstFormat, m_enuPstFormat, value);
                m_enuPstFormat = value;
            }
        }
        public long SizeInterval
        {
            get
            {
                return m_lngSizeInterval;
            }
            set
            {
                SetChanged(MemberSchema.SizeInterval, m_lngSizeInterval, value);
                m_lngSizeInterval = value;
            }
        }
        public bool StrictImport
        {
            get
            {
                return m_blnStrictImport;
            }
            set
            {
                SetChanged(MemberSchema.StrictImport, m_blnStrictImport, value);
                m_blnStrictImport = value;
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
        public bool UseEncryption
        {
            get
            {
                return m_blnUseEncryption;
            }
            set
            {
                SetChanged(MemberSchema.UseEncryption, m_blnUseEncryption, value);
                m_blnUseEncryption = value;
            }
        }
        #endregion
        #region Reference-Accessors
        public LocationBase Location
        {
            get
            {
                // Resolves the stored ID through Contexts in this entity's DBContext on every
                // read; the object itself is never held in a field.
                return Contexts.GetInstance<LocationBase>(DBContext, m_refLocation);
            }
            set
            {
                // Converts the object to its ID first. This setter and Location_RefID both report
                // MemberSchema.Location, so change tracking sees the same member whichever
                // accessor is used.
                var newRefID = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Location, m_refLocation, newRefID);
                m_refLocation = newRefID;
            }
        }
        /// <summary>
        /// Reads or writes the raw ID without any lookup; for example, setting 42 stores 42
        /// directly and reports the change against the Location member.
        /// </summary>
        public long Location_RefID
        {
            get
            {
                return m_refLocation;
            }
            set
            {
                SetChanged(MemberSchema.Location, m_refLocation, value);
                m_refLocation = value;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Sets every field to zero, false or an empty string, then overwrites PstFormat with 1.
        /// The later assignment wins, so a new instance starts with PstFormat 1 and every other
        /// setting off, zero or empty.
        /// </summary>
        public SafeOptions() 
        {
            m_blnEnabled = false;
            m_wstrFilename = "";
            m_enuIntervalType = 0;
            m_blnIsTemplate = false;
            m_enuLogLevel = 0;
            m_wstrPassword = "";
            m_wstrPath = "";
            m_enuPstFormat = 0;
            m_lngSizeInterval = 0;
            m_blnStrictImport = false;
            m_enuTimeInterval = 0;
            m_blnUseEncryption = false;
            m_refLocation = 0;
            m_enuPstFormat = 1;
        }
        /// <summary>
        /// The base copy constructor runs first. Then all twelve setting fields are copied;
        /// m_refLocation is left out, so the copy's Location_RefID is 0.
        /// </summary>
        public SafeOptions(SafeOptions other) : base((SellenorDBEntityTC)other)
        {
            m_blnEnabled = other.m_blnEnabled;
            m_wstrFilename = other.m_wstrFilename;
            m_enuIntervalType = other.m_enuIntervalType;
            m_blnIsTemplate = other.m_blnIsTemplate;
            m_enuLogLevel = other.m_enuLogLevel;
            m_wstrPassword = other.m_wstrPassword;
            m_wstrPath = other.m_wstrPath;
            m_enuPstFormat = other.m_enuPstFormat;
            m_lngSizeInterval = other.m_lngSizeInterval;
            m_blnStrictImport = other.m_blnStrictImport;
            m_enuTimeInterval = other.m_enuTimeInterval;
            m_blnUseEncryption = other.m_blnUseEncryption;
        }
        #endregion
        #region RFL
        /// <summary>
        /// Always goes through GetRFLClassSchema(false), so reading this property completes the
        /// schema if needed.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field as it stands and does not call InitSchema itself, so it depends
        /// on ClassSchema or GetRFLClassSchema having run.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        /// <summary>
        /// Hides the base Clone to return the typed copy. The work is done in CloneRFL, which, as
        /// an override, also yields a SafeOptions when called through a base reference.
        /// </summary>
        public new SafeOptions Clone()
        {
            return (SafeOptions)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new SafeOptions(this);
        }
        /// <summary>
        /// Handed to SellenorRFLSchema.Create as the factory, so the schema can make blank
        /// instances that carry the constructor defaults.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new SafeOptions();
        }
        /// <summary>
        /// Each property is assigned once, in InitSchema, and is null until then; the internal
        /// setter limits writes to this assembly.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement Enabled { get; internal set; }
            public static SellenorRFLSchemaElement Filename { get; internal set; }
            public static SellenorRFLSchemaElement IntervalType { get; internal set; }
            public static SellenorRFLSchemaElement IsTemplate { get; internal set; }
            public static SellenorRFLSchemaElement LogLevel { get; internal set; }
            public static SellenorRFLSchemaElement Password { get; internal set; }
            public static SellenorRFLSchemaElement Path { get; internal set; }
            public static SellenorRFLSchemaElement PstFormat { get; internal set; }
            public static SellenorRFLSchemaElement SizeInterval { get; internal set; }
            public static SellenorRFLSchemaElement StrictImport { get; internal set; }
            public static SellenorRFLSchemaElement TimeInterval { get; internal set; }
            public static new SellenorRFLSchemaElement UseEncryption { get; internal set; }
            public static new SellenorRFLSchemaElement Location { get; internal set; }
        }
        #endregion
    }
}
