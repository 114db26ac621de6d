/*
 * Models a status configuration record as a database entity: additional info, a configuration ID,
 * the source file name and date, a minimum version and a version string, an active flag, a type
 * name, a newline-split update history and a param.ini flag. It also relates the record to a
 * StatusServer. InitSchema creates the shared static schema once and, when initialization is not
 * skipped, links the SellenorDBEntityTC parent schema and registers the scalar elements. It then
 * registers a pure relation element named Server that points at StatusServer's schema, tagged as a
 * single reference in both directions. Scalar setters report through SetChanged before storing,
 * while Server keeps no field and reads and writes the link on the StatusServer side.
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

    public class StatusConfiguration : SellenorDBEntityTC
    {
        #region Private Properties

        /// <summary>
        /// The scalar values live in these fields, which both constructors write directly and the
        /// setters write after SetChanged. There is no field for Server; it is looked up on every
        /// read.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrAdditionalInfo; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrConfigID; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datFileDate; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrFilename; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrMinBEVersion; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnStatus; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrTypename; // [key:: type.known]

        /// <summary>
        /// The splitchar marker on this field matches the newline tag InitSchema puts on the
        /// UpdateHistory element, so the two should change together.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrUpdateHistory; // [key:: type.known]
                                                     // [key:: splitchar="\n"]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnUsesParamIni; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrVersion; // [key:: type.known]

        #endregion
        #region Schema Declaration

        /// <summary>
        /// This static schema is shared by all StatusConfiguration instances and stays null until
        /// InitSchema first runs.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// The schema object is created on the first call whatever the flag, but it is populated
        /// only when ignoreInitialization is false and Complete is not yet set. Because Complete is
        /// set after the Server relation, a populated schema always includes both the scalar
        /// elements and the relation.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create Schema by own Class-Factory

                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL),
                    "statconf",
                    "StatusConfiguration",
                    "urn:schemas:group-ag:content-classes:statusconfiguration",
                    "StatusConfiguration",
                    typeof(StatusConfiguration).Namespace);
            }

            // Do nothing, if schema is already initialized or we skip initialization!

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Add attributes (of parent DBEntity) to class schema!

                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

                // The class key matches the short name given to SellenorRFLSchema.Create.
                _schema.Tags["classkey"] = "statconf";

                MemberSchema.AdditionalInfo = _schema.AddSchemaElement(
                    typeof(string),
                    "AdditionalInfo",
                    0);

                MemberSchema.ConfigID = _schema.AddSchemaElement(
                    typeof(string),
                    "ConfigID",
                    0);

                /// <summary>
                ///   Time of composition.
                /// </summary>
                MemberSchema.FileDate = _schema.AddSchemaElement(
                    typeof(SellenorDateTime),
                    "FileDate",
                    0);

                /// <summary>
                ///   Name of origin file.
                /// </summary>
                MemberSchema.Filename = _schema.AddSchemaElement(
                    typeof(string),
                    "Filename",
                    0);

                /// <summary>
                ///   Minimum version of TC required.
                /// </summary>
                MemberSchema.MinBEVersion = _schema.AddSchemaElement(
                    typeof(string),
                    "MinBEVersion",
                    0);

                /// <summary>
                ///   true, if configuration is active.
                /// </summary>
                MemberSchema.Status = _schema.AddSchemaElement(
                    typeof(bool),
                    "Status",
                    0);

                /// <summary>
                ///   Kind of configuration file.
                /// </summary>
                MemberSchema.Typename = _schema.AddSchemaElement(
                    typeof(string),
                    "Typename",
                    0);

                /// <summary>
                ///   List of update names.
                /// </summary>
                MemberSchema.UpdateHistory = _schema.AddSchemaElement(
                    typeof(SellenorWStringArray),
                    "UpdateHistory",
                    0);

                // Sets newline as the split character for the string-array element, matching the
                // marker on m_warrUpdateHistory.
                MemberSchema.UpdateHistory.Tags["splitchar"] = "\n";

                /// <summary>
                ///   true, if configuration is destined for param.ini .
                /// </summary>
                MemberSchema.UsesParamIni = _schema.AddSchemaElement(
                    typeof(bool),
                    "UsesParamIni",
                    0);

                /// <summary>
                ///   Version of report.
                /// </summary>
                MemberSchema.Version = _schema.AddSchemaElement(
                    typeof(string),
                    "Version",
                    0);

                // Registers Server as a relation to StatusServer's schema, naming Configuration as
                // the member on that side. Calling GetRFLClassSchema(true) only makes sure the
                // StatusServer schema object exists; it does not run StatusServer's member
                // registration from inside this method.
                MemberSchema.Server = _schema.AddPureRelationElement("Server", StatusServer.GetRFLClassSchema(true), "Configuration", string.Empty);
                // These tags mark the element as generated and record a single reference on each
                // side of the relation.
                MemberSchema.Server.Tags["gemini::generated"] = "true";
                MemberSchema.Server.Tags["gemini::reftype"] = "single";
                MemberSchema.Server.Tags["gemini::reversereftype"] = "single";
                // Complete is set only after the relation is registered, so a later InitSchema
                // call finds nothing left to add.
                _schema.Complete = true;
            }
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Like every scalar property here, the setter calls SetChanged with the element, the old
        /// field value and the new value before it assigns.
        /// </summary>
        public string AdditionalInfo
        {
            get
            {
                return m_wstrAdditionalInfo;
            }
            set
            {
                SetChanged(MemberSchema.AdditionalInfo, m_wstrAdditionalInfo, value);
                m_wstrAdditionalInfo = value;
            }
        }

        public string ConfigID
        {
            get
            {
                return m_wstrConfigID;
            }
            set
            {
                SetChanged(MemberSchema.ConfigID, m_wstrConfigID, value);
                m_wstrConfigID = value;
            }
        }

        public SellenorDateTime FileDate
        {
            get
            {
                return m_datFileDate;
            }
            set
            {
                SetChanged(MemberSchema.FileDate, m_datFileDate, value);
                m_datFileDate = value;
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

        public string MinBEVersion
        {
            get
            {
                return m_wstrMinBEVersion;
            }
            set
            {
                SetChanged(MemberSchema.MinBEVersion, m_wstrMinBEVersion, value);
                m_wstrMinBEVersion = value;
            }
        }

        public bool Status
        {
            get
            {
                return m_blnStatus;
            }
            set
            {
                SetChanged(MemberSchema.Status, m_blnStatus, value);
                m_blnStatus = value;
            }
        }

        public string Typename
        {
            get
            {
                return m_wstrTypename;
            }
            set
            {
                SetChanged(MemberSchema.Typename, m_wstrTypename, value);
                m_wstrTypename = value;
            }
        }

        /// <summary>
        /// The setter stores the given array as it is, after SetChanged has received the previous
        /// one.
        /// </summary>
        public SellenorWStringArray UpdateHistory
        {
            get
            {
                return m_warrUpdateHistory;
            }
            set
            {
                SetChanged(MemberSchema.UpdateHistory, m_warrUpdateHistory, value);
                m_warrUpdateHistory = value;
            }
        }

        public bool UsesParamIni
        {
            get
            {
                return m_blnUsesParamIni;
            }
            set
            {
                SetChanged(MemberSchema.UsesParamIni, m_blnUsesParamIni, value);
                m_blnUsesParamIni = value;
            }
        }

        public string Version
        {
            get
            {
                return m_wstrVersion;
            }
            set
            {
                SetChanged(MemberSchema.Version, m_wstrVersion, value);
                m_wstrVersion = value;
            }
        }

        #endregion
        #region Relation Properties

        /// <summary>
        /// Server relation.
        /// </summary>
        public StatusServer Server
        {
            get
            {
                // Nothing is stored on this entity. Each read calls Contexts.GetInstanceFrom with
                // DBContext, StatusServer's Configuration element and this entity's ObjectID, so
                // the result reflects the server side at the time of the call.
                return Contexts.GetInstanceFrom<StatusServer>(DBContext, StatusServer.MemberSchema.Configuration, base.ObjectID);
            }
            set
            {
                // The current server is read through the getter first so the old link can be
                // cleared on that server.
                var oldValue = this.Server;
                // The old server's Configuration is cleared only when a different server or null
                // is assigned. Example: with old A and new B, A.Configuration is cleared and
                // B.Configuration is set; with old A and new null, only A is cleared; with old A
                // and new A, A.Configuration is just set again.
                if (oldValue != value && oldValue != null)
                {
                    oldValue.Configuration = null;
                }
                // The link is written on the server object; this setter changes no field of the
                // configuration itself.
                if (value != null)
                {
                    value.Configuration = this;
                }
            }
        }

        #endregion

        #region Constructors

        /******************************************************************************/

        public StatusConfiguration()
        {
            // UpdateHistory starts as SellenorWStringArray.Empty rather than null, and FileDate
            // starts as InvalidDateTime. All other fields start as empty strings or false.
            m_wstrAdditionalInfo = "";
            m_wstrConfigID = "";
            m_datFileDate = SellenorDateTime.InvalidDateTime;
            m_wstrFilename = "";
            m_wstrMinBEVersion = "";
            m_blnStatus = false;
            m_wstrTypename = "";
            m_warrUpdateHistory = SellenorWStringArray.Empty;
            m_blnUsesParamIni = false;
            m_wstrVersion = "";
        }

        public StatusConfiguration(StatusConfiguration other)
            : base (other)
        {
            // Copies the scalar fields directly, without SetChanged. Server is not copied because
            // it has no field; a clone's Server is whatever the lookup finds for the clone's
            // ObjectID.
            m_wstrAdditionalInfo = other.m_wstrAdditionalInfo;
            m_wstrConfigID = other.m_wstrConfigID;
            m_datFileDate = other.m_datFileDate;
            m_wstrFilename = other.m_wstrFilename;
            m_wstrMinBEVersion = other.m_wstrMinBEVersion;
            m_blnStatus = other.m_blnStatus;
            m_wstrTypename = other.m_wstrTypename;
            // The array is taken from other as it is, not rebuilt.
            m_warrUpdateHistory = other.m_warrUpdateHistory;
            m_blnUsesParamIni = other.m_blnUsesParamIni;
            m_wstrVersion = other.m_wstrVersion;
        }

        #endregion
        #region Public Methods

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passes false, so this getter completes the schema, relation included, if that
                // has not happened yet.
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Passing true stops after making sure the schema object exists, which is how other
        /// schemas can reference this one without populating it.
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
                // Does not call InitSchema; it returns the shared schema in whatever state it is
                // in.
                return _schema;
            }
        }

        /// <summary>
        /// Returns the Clone of Instance.
        /// </summary>
        /// <returns>Cloned StatusConfiguration.</returns>
        public StatusConfiguration Clone()
        {
            // The cast holds because CloneRFL here returns a StatusConfiguration built by the copy
            // constructor.
            return (StatusConfiguration)CloneRFL();
        }

        /******************************************************************************/

        #endregion
        #region IClonableRecord implementation

        /******************************************************************************/

        public override SellenorReflection CloneRFL()
        {
            // Builds the copy through the copy constructor, so base state and this class's fields
            // come across together.
            return new StatusConfiguration(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create; it must return a new default instance of this
        /// type.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new StatusConfiguration();
        }

        #endregion
        #region Public MemberSchema Definition

        /// <summary>
        /// Hides the base MemberSchema with new. The internal setters are filled by InitSchema, and
        /// each element is null until the schema is populated.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// AdditionalInfo and ConfigID have no summaries; they are plain string elements set up
            /// like the documented ones.
            /// </summary>
            public static SellenorRFLSchemaElement AdditionalInfo
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement ConfigID
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Time of composition.
            /// </summary>
            public static SellenorRFLSchemaElement FileDate
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Name of origin file.
            /// </summary>
            public static SellenorRFLSchemaElement Filename
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Minimum version of TC required.
            /// </summary>
            public static SellenorRFLSchemaElement MinBEVersion
            {
                get;
                internal set;
            }

            /// <summary>
            ///   true, if configuration is active.
            /// </summary>
            public static SellenorRFLSchemaElement Status
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Kind of configuration file.
            /// </summary>
            public static SellenorRFLSchemaElement Typename
            {
                get;
                internal set;
            }

            /// <summary>
            ///   List of update names.
            /// </summary>
            public static SellenorRFLSchemaElement UpdateHistory
            {
                get;
                internal set;
            }

            /// <summary>
            ///   true, if configuration is destined for param.ini .
            /// </summary>
            public static SellenorRFLSchemaElement UsesParamIni
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Version of report.
            /// </summary>
            public static SellenorRFLSchemaElement Version
            {
                get;
                internal set;
            }

            /// <summary>
            /// Holds the relation element from AddPureRelationElement. The Server property does not
            /// read it, since it looks up the server through
            /// StatusServer.MemberSchema.Configuration.
            /// </summary>
            public static SellenorRFLSchemaElement Server
            {
                get;
                internal set;
            }

        }

        #endregion
    }
}
