//* **********************************************************************
//*
//* THIS IS GENERATED SOURCE CODE.
//*
//* changes to this file may be lost. all necessary modifications should
//* done using the GEMINI enviroment
//*
//* **********************************************************************

//* tabify = 4
#pragma warning disable 105

using System;
using System.Diagnostics;

using MelvoRa.Gemini;


namespace TC
{
    /// <summary>
    /// The FPSlamaAtta class ....
    /// </summary>
    public class FPSlamaAtta
        : FPSlama
    {
        // member vars (for fast access)
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngAttachmentSizeMax = (long)0;
        /// <summary>
        /// These fields hold the values directly, so the getters below never consult the schema.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngAttachmentSizeMin = (long)0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIgnoreLinkedAttachments = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseAttachmentMaxSize = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseAttachmentMinSize = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseFileType = false;

        // RFL
        // member var schema
        private static SellenorRFLSchema _schema = null;

        /// <summary>
        /// Initializes the schema
        /// </summary>
        /// <param name="ignoreInitialization">a value indicating whether the initialization should be ignored</param>
        static void InitSchema(bool ignoreInitialization)
        {
            // This class has its own static schema field, separate from the one in FPSlama.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), @"slfpatta", @"FPSlamaAtta", @"urn:schemas:group-ag:content-classes:fpslamaatta", @"FPSlamaAtta", typeof(FPSlamaAtta).Namespace);
            }

            // The parent schema is requested fully initialised, so FPSlama's elements, including
            // its buddy-count check, are present before these are added.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = FPSlama.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = @"slfpatta";

                _schema.Tags["language"] = @"lss";

                //*** Elements
                MemberSchema.AttachmentSizeMax = _schema.AddSchemaElement(typeof(long), @"AttachmentSizeMax", (long)0);

                //***
                MemberSchema.AttachmentSizeMin = _schema.AddSchemaElement(typeof(long), @"AttachmentSizeMin", (long)0);

                //***
                MemberSchema.IgnoreLinkedAttachments = _schema.AddSchemaElement(typeof(bool), @"IgnoreLinkedAttachments", (long)0);

                //***
                MemberSchema.UseAttachmentMaxSize = _schema.AddSchemaElement(typeof(bool), @"UseAttachmentMaxSize", (long)0);

                //***
                MemberSchema.UseAttachmentMinSize = _schema.AddSchemaElement(typeof(bool), @"UseAttachmentMinSize", (long)0);

                //***
                MemberSchema.UseFileType = _schema.AddSchemaElement(typeof(bool), @"UseFileType", (long)0);

                //***
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Get the scheme definition for this class
        /// Schemes are ment to carry more meta information, such as Aspects, behaviour and other assertions
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Get the scheme definition for this class
        /// Schemes are ment to carry more meta information, such as Aspects, behaviour and other assertions
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Get the scheme definition for this instance
        /// Schemes are ment to carry more meta information, such as Aspects, behaviour and other assertions
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        // members
        /// <summary>
        /// The AttachmentSizeMax ...
        /// </summary>
        public long AttachmentSizeMax
        {
            // These are plain field reads with no lookup.
            get
            {
                return m_lngAttachmentSizeMax;
                			// to hold the threshold for attachment size checks
            }

            set
            {
                // SetChanged is called before the field is updated, so it receives the old value
                // and the new value together. Reversing the order would pass the new value in both
                // places.
                SetChanged(MemberSchema.AttachmentSizeMax, m_lngAttachmentSizeMax, value);
                m_lngAttachmentSizeMax = value;
            }
        }

        /// <summary>
        /// The AttachmentSizeMin ...
        /// </summary>
        public long AttachmentSizeMin
        {
            get
            {
                return m_lngAttachmentSizeMin;
                			// to hold the threshold for attachment size checks
            }

            // Nothing here checks that the minimum stays at or below the maximum. Any such check
            // would have to live elsewhere.
            set
            {
                SetChanged(MemberSchema.AttachmentSizeMin, m_lngAttachmentSizeMin, value);
                m_lngAttachmentSizeMin = value;
            }
        }

        /// <summary>
        /// The IgnoreLinkedAttachments ...
        /// </summary>
        public bool IgnoreLinkedAttachments
        {
            get
            {
                return m_blnIgnoreLinkedAttachments;
                			// to decide if linked/embedded attachments are also considered
            }

            set
            {
                SetChanged(MemberSchema.IgnoreLinkedAttachments, m_blnIgnoreLinkedAttachments, value);
                m_blnIgnoreLinkedAttachments = value;
            }
        }

        /// <summary>
        /// The UseAttachmentMaxSize ...
        /// </summary>
        public bool UseAttachmentMaxSize
        {
            // The limit takes effect only when this flag is set. With the flag off,
            // AttachmentSizeMax holds its value but the value does not apply.
            get
            {
                return m_blnUseAttachmentMaxSize;
                			// switch to decide use threshold
            }

            set
            {
                SetChanged(MemberSchema.UseAttachmentMaxSize, m_blnUseAttachmentMaxSize, value);
                m_blnUseAttachmentMaxSize = value;
            }
        }

        /// <summary>
        /// The UseAttachmentMinSize ...
        /// </summary>
        public bool UseAttachmentMinSize
        {
            // This switches on the minimum limit, just as UseAttachmentMaxSize switches on the
            // maximum.
            get
            {
                return m_blnUseAttachmentMinSize;
                			// switch to decide use threshold
            }

            set
            {
                SetChanged(MemberSchema.UseAttachmentMinSize, m_blnUseAttachmentMinSize, value);
                m_blnUseAttachmentMinSize = value;
            }
        }

        /// <summary>
        /// The UseFileType ...
        /// </summary>
        public bool UseFileType
        {
            get
            {
                return m_blnUseFileType;
                			// to decide, if file types are considered
            }

            set
            {
                SetChanged(MemberSchema.UseFileType, m_blnUseFileType, value);
                m_blnUseFileType = value;
            }
        }

        // constructors
        #region CTor/CCtor
        /// <summary>
        /// Initializes a new instance of the <see cref="FPSlamaAtta"/> class.
        /// </summary>
        public FPSlamaAtta()
            : base()
        {
            // Every field starts at 0 or false, matching the schema defaults, so a new rule
            // applies no size limits and no file-type filter.
            m_lngAttachmentSizeMax = (long)0;
            m_lngAttachmentSizeMin = (long)0;
            m_blnIgnoreLinkedAttachments = (Boolean)false;
            m_blnUseAttachmentMaxSize = (Boolean)false;
            m_blnUseAttachmentMinSize = (Boolean)false;
            m_blnUseFileType = (Boolean)false;
            m_lngAttachmentSizeMax = (long)0;
            m_lngAttachmentSizeMin = (long)0;
            m_blnUseAttachmentMaxSize = (Boolean)false;
            m_blnUseAttachmentMinSize = (Boolean)false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FPSlamaAtta"/> class.
        /// Copy constructor
        /// </summary>
        public FPSlamaAtta(FPSlamaAtta other)
            : base(other)
        {
            // The fields are copied directly, bypassing SetChanged, so a clone does not mark these
            // members as changed.
            m_lngAttachmentSizeMax = other.m_lngAttachmentSizeMax;
            m_lngAttachmentSizeMin = other.m_lngAttachmentSizeMin;
            m_blnIgnoreLinkedAttachments = other.m_blnIgnoreLinkedAttachments;
            m_blnUseAttachmentMaxSize = other.m_blnUseAttachmentMaxSize;
            m_blnUseAttachmentMinSize = other.m_blnUseAttachmentMinSize;
            m_blnUseFileType = other.m_blnUseFileType;
        }

        /// <summary>
        /// reflective clone-method
        /// </summary>
        public new FPSlamaAtta Clone()
        {
            return (FPSlamaAtta)this.CloneRFL();
        }

        /// <summary>
        /// reflective clone-method
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            // The derived copy constructor is used, so both the base fields and the attachment
            // options are copied.
            return new FPSlamaAtta(this);
        }

        static SellenorReflection CreateRFL()
        {
            return new FPSlamaAtta();
        }
        #endregion

        /// <summary>
        /// a collection of esielement definitions, which are used in gemini
        /// </summary>
        public new class MemberSchema
                    : FPSlama.MemberSchema
        {
            /// <summary>
            /// The schema of the 'AttachmentSizeMax'
            /// </summary>
            public static SellenorRFLSchemaElement AttachmentSizeMax
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'AttachmentSizeMin'
            /// </summary>
            public static SellenorRFLSchemaElement AttachmentSizeMin
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'IgnoreLinkedAttachments'
            /// </summary>
            public static SellenorRFLSchemaElement IgnoreLinkedAttachments
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'UseAttachmentMaxSize'
            /// </summary>
            public static SellenorRFLSchemaElement UseAttachmentMaxSize
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'UseAttachmentMinSize'
            /// </summary>
            public static SellenorRFLSchemaElement UseAttachmentMinSize
            {
                get;
                internal set;
            }

            /// <summary>
            /// The schema of the 'UseFileType'
            /// </summary>
            public static SellenorRFLSchemaElement UseFileType
            {
                get;
                internal set;
            }
        }
    }
}
