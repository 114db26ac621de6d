/*
 * Models a directory-service status record as a database entity: average usage, a cached item
 * count, the directory base, a global catalog address, LDIF flag, file name and hash, the last
 * reset time, and a newline-split status list. It also relates the record to a StatusServer.
 * InitSchema builds the shared static schema once, links the SellenorDBEntityTC parent schema and
 * registers the scalar elements. It also registers a Server relation to StatusServer's Directory
 * member, tagged single on both sides. Scalar setters call SetChanged with old and new values
 * before storing, while Server has no field and goes through the StatusServer side for both
 * reading and writing.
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

    public class StatusDirectory : SellenorDBEntityTC
    {
        #region Private Properties

        /// <summary>
        /// Both counters are plain longs that start at 0; the setters apply no range check, so
        /// nothing here keeps AvgUsage within a percentage range.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngAvgUsage; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngCachedItemCount; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrDirectoryBase; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrGlobalCatalog; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnIsLDIF; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrLDIFFilename; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrLDIFHash; // [key:: type.known]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datLastReset; // [key:: type.known]

        /// <summary>
        /// The splitchar marker here matches the newline tag InitSchema sets on the Status element,
        /// and the two should stay in step.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrStatus; // [key:: type.known],
                                              // [key:: splitchar="\n"]

        #endregion
        #region Schema Declaration

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// The first call creates the schema object even when ignoreInitialization is true.
        /// Population happens only on a call with false while Complete is unset. The parent schema
        /// is fully initialized first through SellenorDBEntityTC.GetRFLClassSchema(false), and
        /// Complete is set last.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create Schema by own Class-Factory

                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL),
                    "statdir",
                    "StatusDirectory",
                    "urn:schemas:group-ag:content-classes:statusdirectory",
                    "StatusDirectory",
                    typeof(StatusDirectory).Namespace);
            }

            // Do nothing, if schema is already initialized or we skip initialization!

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Add attributes (of parent DBEntity) to class schema!

                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

                // The class key matches the short name given to SellenorRFLSchema.Create.
                _schema.Tags["classkey"] = "statdir";

                /// <summary>
                ///   Current average usage in percent.
                /// </summary>
                MemberSchema.AvgUsage = _schema.AddSchemaElement(
                    typeof(long),
                    "AvgUsage",
                    0);

                /// <summary>
                ///   Actual number of items in directory.
                /// </summary>
                MemberSchema.CachedItemCount = _schema.AddSchemaElement(
                    typeof(long),
                    "CachedItemCount",
                    0);

                /// <summary>
                ///   Base definition of directory service.
                /// </summary>
                MemberSchema.DirectoryBase = _schema.AddSchemaElement(
                    typeof(string),
                    "DirectoryBase",
                    0);

                /// <summary>
                ///   Global catalog address.
                /// </summary>
                MemberSchema.GlobalCatalog = _schema.AddSchemaElement(
                    typeof(string),
                    "GlobalCatalog",
                    0);

                /// <summary>
                ///   true, if directory service has a ldif directory.
                /// </summary>
                MemberSchema.IsLDIF = _schema.AddSchemaElement(
                    typeof(bool),
                    "IsLDIF",
                    0);

                /// <summary>
                ///   Name of directory's LDIF-file.
                /// </summary>
                MemberSchema.LDIFFilename = _schema.AddSchemaElement(
                    typeof(string),
                    "LDIFFilename",
                    0);

                /// <summary>
                ///   SHA1 hash value of LDIF-file.
                /// </summary>
                MemberSchema.LDIFHash = _schema.AddSchemaElement(
                    typeof(string),
                    "LDIFHash",
                    0);

                /// <summary>
                ///   Time of last directory service reset.
                /// </summary>
                MemberSchema.LastReset = _schema.AddSchemaElement(
                    typeof(SellenorDateTime),
                    "LastReset",
                    0);

                /// <summary>
                ///   Status definition(s) of (last) directory service reset.
                /// </summary>
                MemberSchema.Status = _schema.AddSchemaElement(
                    typeof(SellenorWStringArray),
                    "Status",
                    0);

                // Sets newline as the split character of the Status string-array element, the same
                // as on m_warrStatus.
                MemberSchema.Status.Tags["splitchar"] = "\n";

                // Relates Server to StatusServer's schema with Directory as the member on that
                // side. The true argument makes sure the StatusServer schema object exists without
                // running its member registration here.
                MemberSchema.Server = _schema.AddPureRelationElement("Server", StatusServer.GetRFLClassSchema(true), "Directory", string.Empty);
                // The tags mark the element as generated and record a single reference in each
                // direction.
                MemberSchema.Server.Tags["gemini::generated"] = "true";
                MemberSchema.Server.Tags["gemini::reftype"] = "single";
                MemberSchema.Server.Tags["gemini::reversereftype"] = "single";
                // Set last, so the parent link, all elements and the relation are in place before
                // later calls treat the schema as complete.
                _schema.Complete = true;
            }
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Each scalar property hands SetChanged its element and the old value before the field is
        /// overwritten; reversing the two setter lines would pass the new value as the old one.
        /// </summary>
        public long AvgUsage
        {
            get
            {
                return m_lngAvgUsage;
            }
            set
            {
                // MemberSchema.AvgUsage is null until InitSchema has populated the schema, so
                // SetChanged gets a null element if this setter runs earlier.
                SetChanged(MemberSchema.AvgUsage, m_lngAvgUsage, value);
                m_lngAvgUsage = value;
            }
        }

        public long CachedItemCount
        {
            get
            {
                return m_lngCachedItemCount;
            }
            set
            {
                SetChanged(MemberSchema.CachedItemCount, m_lngCachedItemCount, value);
                m_lngCachedItemCount = value;
            }
        }

        public string DirectoryBase
        {
            get
            {
                return m_wstrDirectoryBase;
            }
            set
            {
                SetChanged(MemberSchema.DirectoryBase, m_wstrDirectoryBase, value);
                m_wstrDirectoryBase = value;
            }
        }

        public string GlobalCatalog
        {
            get
            {
                return m_wstrGlobalCatalog;
            }
            set
            {
                SetChanged(MemberSchema.GlobalCatalog, m_wstrGlobalCatalog, value);
                m_wstrGlobalCatalog = value;
            }
        }

        public bool IsLDIF
        {
            get
            {
                return m_blnIsLDIF;
            }
            set
            {
                SetChanged(MemberSchema.IsLDIF, m_blnIsLDIF, value);
                m_blnIsLDIF = value;
            }
        }

        public string LDIFFilename
        {
            get
            {
                return m_wstrLDIFFilename;
            }
            set
            {
                SetChanged(MemberSchema.LDIFFilename, m_wstrLDIFFilename, value);
                m_wstrLDIFFilename = value;
            }
        }

        public string LDIFHash
        {
            get
            {
                return m_wstrLDIFHash;
            }
            set
            {
                SetChanged(MemberSchema.LDIFHash, m_wstrLDIFHash, value);
                m_wstrLDIFHash = value;
            }
        }

        public SellenorDateTime LastReset
        {
            get
            {
                return m_datLastReset;
            }
            set
            {
                SetChanged(MemberSchema.LastReset, m_datLastReset, value);
                m_datLastReset = value;
            }
        }

        /// <summary>
        /// Holds a list of status strings; the setter replaces the whole array and does not edit it
        /// in place.
        /// </summary>
        public SellenorWStringArray Status
        {
            get
            {
                return m_warrStatus;
            }
            set
            {
                SetChanged(MemberSchema.Status, m_warrStatus, value);
                m_warrStatus = value;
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
                // Nothing is cached. Every read asks Contexts.GetInstanceFrom for the
                // StatusServer, passing DBContext, the server's Directory element and this
                // entity's ObjectID.
                return Contexts.GetInstanceFrom<StatusServer>(DBContext, StatusServer.MemberSchema.Directory, base.ObjectID);
            }
            set
            {
                // The current server is fetched through the getter so its Directory link can be
                // cleared when it is being replaced.
                var oldValue = this.Server;
                // The old server is cleared only when it exists and differs from the new value.
                // Example: with old A and new null, A.Directory becomes null; with old A and new
                // A, nothing is cleared and A.Directory is set to this again below.
                if (oldValue != value && oldValue != null)
                {
                    oldValue.Directory = null;
                }
                // The link is kept on the server object; this entity's own fields are left
                // unchanged.
                if (value != null)
                {
                    value.Directory = this;
                }
            }
        }

        #endregion

        #region Constructors

        /******************************************************************************/

        public StatusDirectory()
        {
            // Counters start at 0, strings empty, IsLDIF false, LastReset InvalidDateTime and
            // Status SellenorWStringArray.Empty rather than null. The fields are assigned
            // directly, so no SetChanged calls occur.
            m_lngAvgUsage = 0;
            m_lngCachedItemCount = 0;
            m_wstrDirectoryBase = "";
            m_wstrGlobalCatalog = "";
            m_blnIsLDIF = false;
            m_wstrLDIFFilename = "";
            m_wstrLDIFHash = "";
            m_datLastReset = SellenorDateTime.InvalidDateTime;
            m_warrStatus = SellenorWStringArray.Empty;
        }

        public StatusDirectory(StatusDirectory other)
            : base (other)
        {
            // Copies the scalar fields directly after the base copy constructor. Server has no
            // field and is not copied; on the clone it resolves through the clone's ObjectID.
            m_lngAvgUsage = other.m_lngAvgUsage;
            m_lngCachedItemCount = other.m_lngCachedItemCount;
            m_wstrDirectoryBase = other.m_wstrDirectoryBase;
            m_wstrGlobalCatalog = other.m_wstrGlobalCatalog;
            m_blnIsLDIF = other.m_blnIsLDIF;
            m_wstrLDIFFilename = other.m_wstrLDIFFilename;
            m_wstrLDIFHash = other.m_wstrLDIFHash;
            m_datLastReset = other.m_datLastReset;
            // The status array is taken from other as it is, not rebuilt.
            m_warrStatus = other.m_warrStatus;
        }

        #endregion
        #region Public Methods

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passes false, so reading ClassSchema populates the schema, relation included,
                // when that has not yet happened.
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// With true only the schema object is ensured; with false the members and relation are
        /// also registered if Complete is unset.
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
                // Returns the static schema without calling InitSchema.
                return _schema;
            }
        }

        /// <summary>
        /// Returns the Clone of Instance.
        /// </summary>
        /// <returns>Cloned StatusDirectory.</returns>
        public StatusDirectory Clone()
        {
            // The cast holds because CloneRFL in this class creates a StatusDirectory through the
            // copy constructor.
            return (StatusDirectory)CloneRFL();
        }

        /******************************************************************************/

        #endregion
        #region IClonableRecord implementation

        /******************************************************************************/

        public override SellenorReflection CloneRFL()
        {
            // Copies through the copy constructor, so base state and this class's fields come
            // across together.
            return new StatusDirectory(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create; it must return a default instance of this type.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new StatusDirectory();
        }

        #endregion
        #region Public MemberSchema Definition

        /// <summary>
        /// Declared with new to hide the base MemberSchema. The internal setters are assigned by
        /// InitSchema, and each element stays null until population.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            ///   Current average usage in percent.
            /// </summary>
            public static SellenorRFLSchemaElement AvgUsage
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Actual number of items in directory.
            /// </summary>
            public static SellenorRFLSchemaElement CachedItemCount
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Base definition of directory service.
            /// </summary>
            public static SellenorRFLSchemaElement DirectoryBase
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Global catalog address.
            /// </summary>
            public static SellenorRFLSchemaElement GlobalCatalog
            {
                get;
                internal set;
            }

            /// <summary>
            ///   true, if directory service has a ldif directory.
            /// </summary>
            public static SellenorRFLSchemaElement IsLDIF
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Name of directory's LDIF-file.
            /// </summary>
            public static SellenorRFLSchemaElement LDIFFilename
            {
                get;
                internal set;
            }

            /// <summary>
            ///   SHA1 hash value of LDIF-file.
            /// </summary>
            public static SellenorRFLSchemaElement LDIFHash
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Time of last directory service reset.
            /// </summary>
            public static SellenorRFLSchemaElement LastReset
            {
                get;
                internal set;
            }

            /// <summary>
            ///   Status definition(s) of (last) directory service reset.
            /// </summary>
            public static SellenorRFLSchemaElement Status
            {
                get;
                internal set;
            }

            /// <summary>
            /// Holds the relation element registered by AddPureRelationElement. The Server property
            /// looks up through StatusServer.MemberSchema.Directory instead of this element.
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
