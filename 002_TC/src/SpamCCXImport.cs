using System;
using System.Diagnostics;

using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// Content class Comparison criterion: X-Header for imported MIME messages Felduebersetzung Anwendungseinstellung
    /// </summary>
    public class SpamCCXImport : TC.SpamComCritBase
    {
        /// <summary>counted character (withco. lt. ISO8859-1)</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrCountChar;
        /// <summary>Matching points for full criterion coverage</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngFullScale;
        /// <summary>Matching points for the minimum filter accuracy</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngMinScale;
        /// <summary>matching points below a certain filter accuracy</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngNullScale;
        /// <summary>additional header field</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrXHeader;
        /// <summary>The RFL class schema</summary>
        private static SellenorRFLSchema _schema;
        /// <summary>Initializes the RFL schema for SpamCCXImport</summary>
        /// <param name="ignoreInitialization">"ignoreInitialization==TRUE" causes that only the 'parent' schemata will be initialized but not 
        /// the element list for the schema itself.
        /// "ignoreInitialization==FALSE" initializes all schemata. Used for the standard client/server constructor SpamCCXImport(srv).
        /// May not be used for client/client SpamCCXImport(byte [],0) because may include erroneous element positions.</param>    
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once per type and then shared by every instance; later
            // calls reuse it.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "spccxi", "SpamCCXImport", "urn:schemas:group-ag:content-classes:spamccximport", "SpamCCXImport", typeof(SpamCCXImport).Namespace);

            }

            // Elements are added only once. Without the Complete check, a second full call would
            // register the five elements again.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false completes the SpamComCritBase schema before this schema's own
                // elements are added.
                _schema.Parent = TC.SpamComCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spccxi";

                // Each static MemberSchema entry is filled here. Until a full initialization has
                // run, these entries are unset when the setters pass them to SetChanged.
                MemberSchema.CountChar = _schema.AddSchemaElement(typeof(string), "CountChar", 0L);
                MemberSchema.FullScale = _schema.AddSchemaElement(typeof(long), "FullScale", 0L);
                MemberSchema.MinScale = _schema.AddSchemaElement(typeof(long), "MinScale", 0L);
                MemberSchema.NullScale = _schema.AddSchemaElement(typeof(long), "NullScale", 0L);
                MemberSchema.XHeader = _schema.AddSchemaElement(typeof(string), "XHeader", 0L);

                // finalize schema
            _schema.Complete = true;
            }
        }
        /// <summary>Gets or sets - counted character (withco. lt. ISO8859-1)</summary>
        public string CountChar
        {
            get
            {
                return m_wstrCountChar;
            }
            set
            {
                // SetChanged runs before the field is overwritten, so it still receives the old
                // value together with the new one.
                SetChanged(MemberSchema.CountChar, m_wstrCountChar, value);
                m_wstrCountChar = value;
            }
        }

        /// <summary>Gets or sets - Matching points for full criterion coverage</summary>
        public long FullScale
        {
            get
            {
                return m_lngFullScale;
            }
            set
            {
                // The change is recorded before assignment so the old value is still available.
                SetChanged(MemberSchema.FullScale, m_lngFullScale, value);
                m_lngFullScale = value;
            }
        }

        /// <summary>Gets or sets - Matching points for the minimum filter accuracy</summary>
        public long MinScale
        {
            get
            {
                return m_lngMinScale;
            }
            set
            {
                // The change is recorded before assignment so the old value is still available.
                SetChanged(MemberSchema.MinScale, m_lngMinScale, value);
                m_lngMinScale = value;
            }
        }

        /// <summary>Gets or sets - matching points below a certain filter accuracy</summary>
        public long NullScale
        {
            get
            {
                return m_lngNullScale;
            }
            set
            {
                // The change is recorded before assignment so the old value is still available.
                SetChanged(MemberSchema.NullScale, m_lngNullScale, value);
                m_lngNullScale = value;
            }
        }

        /// <summary>Gets or sets - additional header field</summary>
        public string XHeader
        {
            get
            {
                return m_wstrXHeader;
            }
            set
            {
                // The change is recorded before assignment so the old value is still available.
                SetChanged(MemberSchema.XHeader, m_wstrXHeader, value);
                m_wstrXHeader = value;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="SpamCCXImport" /> class</summary>
        public SpamCCXImport()
            : base()
        {
            // The strings start as empty rather than null, so a new instance reads "" until a
            // value is assigned.
            m_wstrCountChar = "";
            m_lngFullScale = 0L;
            m_lngMinScale = 0L;
            m_lngNullScale = 0L;
            m_wstrXHeader = "";
        }
        /// <summary>Initializes a new instance of the <see cref="SpamCCXImport" /> class</summary>
        /// <param name="other"><see cref="SpamCCXImport"/> instance to copy from</param>
        public SpamCCXImport(SpamCCXImport other)
            : base(other)
        {
            // Strings are immutable, so sharing the references with the source instance still
            // gives an independent copy.
            m_wstrCountChar = other.m_wstrCountChar;
            m_lngFullScale = other.m_lngFullScale;
            m_lngMinScale = other.m_lngMinScale;
            m_lngNullScale = other.m_lngNullScale;
            m_wstrXHeader = other.m_wstrXHeader;
        }

        /// <summary>Gets the RFL schemata class</summary> 
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // This always asks for a fully completed schema.
                return GetRFLClassSchema(false);
            }
        }
        /// <summary>Gets the RFL schemata class</summary>   
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // The schema is initialized on demand before it is returned.
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>Gets the schema for the current instance</summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the static field directly, so it is null until InitSchema has run
                // at least once for this type.
                return _schema;
            }
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public SpamCCXImport Clone()
        {
            // The cast holds because CloneRFL below builds a SpamCCXImport.
            return (SpamCCXImport)CloneRFL();
        }
        /// <summary>Returns deep copy of current instance. RFL runtime type</summary>
        /// <returns>New complete copy</returns>
        public override SellenorReflection CloneRFL()
        {
            return new SpamCCXImport(this);
        }
        /// <summary>GeminiFactory method for SpamCCXImport entities</summary>
        /// <returns>Instance of type SpamCCXImport</returns>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory registered with the schema in InitSchema.
            return new SpamCCXImport();
        }

        /// <summary>Class SpamCCXImport.MemberSchema</summary>
        public class MemberSchema : TC.SpamComCritBase.MemberSchema
        {
            // static SellenorRFLSchemaElement delegates
            /// <summary>counted character (withco. lt. ISO8859-1)</summary>
            public static SellenorRFLSchemaElement CountChar { get; internal set; }
            /// <summary>Matching points for full criterion coverage</summary>
            public static SellenorRFLSchemaElement FullScale { get; internal set; }
            /// <summary>Matching points for the minimum filter accuracy</summary>
            public static SellenorRFLSchemaElement MinScale { get; internal set; }
            /// <summary>matching points below a certain filter accuracy</summary>
            public static SellenorRFLSchemaElement NullScale { get; internal set; }
            /// <summary>additional header field</summary>
            public static SellenorRFLSchemaElement XHeader { get; internal set; }
            public MemberSchema()
                : base()
            {
            }

        }
    }


}
