/*
 * Defines three persistent entity classes on top of SellenorDBEntityTC, each with its own static
 * schema that is built lazily in two phases. InitSchema first creates the schema object, then,
 * unless ignoreInitialization is true, sets its parent and tags, registers every member in the
 * nested MemberSchema class and marks the schema Complete. Property setters pass the matching
 * MemberSchema element, the old value and the new value to SetChanged before overwriting the
 * backing field. Single references are stored as long object IDs and resolved through Contexts
 * with the entity's DBContext, while pure relations hold no field here and are found by looking up
 * other entities that point at this ObjectID. Related classes' schemas are fetched with
 * ignoreInitialization true, so only their schema objects are created and their member lists are
 * not filled in.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using System.Diagnostics;
namespace TC
{
    #region RFL
	public class CryptChannelMap : SellenorDBEntityTC
	{
        #region Local Schema
        /// <summary>
        /// Shared by all CryptChannelMap instances; it stays null until the first InitSchema call
        /// and is only ever assigned once.
        /// </summary>
        private static SellenorRFLSchema _schema;
        private static void InitSchema( bool ignoreInitialization )
        {
            // The creation phase runs whatever the flag, so even a call with ignoreInitialization
            // true leaves a non-null schema behind.
            if (_schema == null)
            {
                // CreateRFL is wrapped as the factory, so the schema can build fresh
                // CryptChannelMap instances; the short key passed here is repeated as the classkey
                // tag below.
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "jocychmap", "CryptChannelMap", @"urn:schemas:group-ag:content-classes:cryptchannelmap", "CryptChannelMap", typeof(CryptChannelMap).Namespace );
            }

            // Population is guarded by Complete, so later calls with false return without adding
            // any element a second time.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is requested with false, so the base entity schema is fully populated
                // before this one is linked to it.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "jocychmap";

                // The MemberSchema static properties stay null until this block runs, because only
                // InitSchema assigns them.
                MemberSchema.Comment = _schema.AddSchemaElement( typeof(string), "Comment" );
                MemberSchema.Comment.Tags[ "EditHint" ] = "MULTILINE";
                MemberSchema.Disabled = _schema.AddSchemaElement( typeof(bool), "Disabled" );
                MemberSchema.DisplayName = _schema.AddSchemaElement( typeof(string), "DisplayName" );
                MemberSchema.KeyID = _schema.AddSchemaElement( typeof(string), "KeyID" );
                MemberSchema.Pattern = _schema.AddSchemaElement( typeof(string), "Pattern" );
                MemberSchema.Priority = _schema.AddSchemaElement( typeof(long), "Priority" );
                // The reference is kept in the Job_RefID column; JobCryptOutgoing's schema is
                // fetched with true so only its schema object is created here, without running its
                // member registration.
                MemberSchema.Job = _schema.AddRelationSchemaElement( typeof(JobCryptOutgoing), "Job_RefID", JobCryptOutgoing.GetRFLClassSchema( true ), @"ChannelMap" );
                MemberSchema.Job.Tags[ "aggregate" ] = "aggregate";
                MemberSchema.Job.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.Job.Tags[ "gemini::reversereftype" ] = "multi";

                // Set last, so Complete only becomes true after every element and tag above has
                // been added.
                _schema.Complete = true;
            }
        }
        #endregion


        #region Properties
        /// <summary>
		/// Comment
		/// </summary>
		public string Comment
		{
			get { return m_wstrComment; }
			// SetChanged is handed the field's current value before the assignment below;
			// reversing the two lines would report the new value as both old and new.
			set 
			{
				SetChanged( MemberSchema.Comment, m_wstrComment, value );
				m_wstrComment = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrComment;
        /// <summary>
		/// Disabled
		/// </summary>
		public bool Disabled
		{
			get { return m_blnDisabled; }
			set 
			{
				SetChanged( MemberSchema.Disabled, m_blnDisabled, value );
				m_blnDisabled = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private bool m_blnDisabled;
        /// <summary>
		/// DisplayName
		/// </summary>
		public string DisplayName
		{
			get { return m_wstrDisplayName; }
			set 
			{
				SetChanged( MemberSchema.DisplayName, m_wstrDisplayName, value );
				m_wstrDisplayName = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrDisplayName;
        /// <summary>
		/// KeyID
		/// </summary>
		public string KeyID
		{
			get { return m_wstrKeyID; }
			set 
			{
				SetChanged( MemberSchema.KeyID, m_wstrKeyID, value );
				m_wstrKeyID = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrKeyID;
        /// <summary>
		/// Pattern
		/// </summary>
		public string Pattern
		{
			get { return m_wstrPattern; }
			set 
			{
				SetChanged( MemberSchema.Pattern, m_wstrPattern, value );
				m_wstrPattern = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrPattern;
        /// <summary>
		/// Priority
		/// </summary>
		public long Priority
		{
			get { return m_lngPriority; }
			set 
			{
				SetChanged( MemberSchema.Priority, m_lngPriority, value );
				m_lngPriority = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_lngPriority;

        /// <summary>
        /// Job
        /// </summary>
        public JobCryptOutgoing Job
        {
            // Nothing is cached: each get resolves the stored ID through Contexts in this entity's
            // DBContext.
            get { return Contexts.GetInstance<JobCryptOutgoing>( DBContext, m_refJob ); }
            set 
            { 
                // The setter keeps only the ID of the assigned object, obtained from Contexts, and
                // records the change under the Job element.
                long lngNewID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.Job, m_refJob, lngNewID );
                m_refJob = lngNewID; 
            }
        }

        /// <summary>
        /// Raw access to the same ID field as Job, reporting changes under the same
        /// MemberSchema.Job element, so setting either property updates what the other returns.
        /// </summary>
        public long Job_RefID
        {
            get { return m_refJob; }
            set 
            { 
                SetChanged( MemberSchema.Job, m_refJob, value );
                m_refJob = value;
            }
        }

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_refJob;

        #endregion

        #region Properties.MemberSchema
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
		    /// Comment
		    /// </summary>
            public static SellenorRFLSchemaElement Comment { get; internal set; }

            /// <summary>
		    /// Disabled
		    /// </summary>
            public static SellenorRFLSchemaElement Disabled { get; internal set; }

            /// <summary>
		    /// DisplayName
		    /// </summary>
            public static SellenorRFLSchemaElement DisplayName { get; internal set; }

            /// <summary>
		    /// KeyID
		    /// </summary>
            public static SellenorRFLSchemaElement KeyID { get; internal set; }

            /// <summary>
		    /// Pattern
		    /// </summary>
            public static SellenorRFLSchemaElement Pattern { get; internal set; }

            /// <summary>
		    /// Priority
		    /// </summary>
            public static SellenorRFLSchemaElement Priority { get; internal set; }

            /// <summary>
            /// Job
            /// </summary>
            public static SellenorRFLSchemaElement Job { get; internal set; }
        }
        #endregion
        #region Construction
        /// <summary>
        /// Strings start as empty text rather than null, and Priority and the Job reference start
        /// at 0.
        /// </summary>
        public CryptChannelMap()
		{
			m_wstrComment = "";
			m_blnDisabled = false;
			m_wstrDisplayName = "";
			m_wstrKeyID = "";
			m_wstrPattern = "";
			m_lngPriority = 0;
			m_refJob = 0;
		}

		/// <summary>
		/// After the base copy, this copies Comment, Disabled, DisplayName, KeyID, Pattern and
		/// Priority from other.
		/// </summary>
		public CryptChannelMap( CryptChannelMap other )
			: base( other )
		{
			m_wstrComment = other.m_wstrComment;
			m_blnDisabled = other.m_blnDisabled;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_wstrKeyID = other.m_wstrKeyID;
			m_wstrPattern = other.m_wstrPattern;
			m_lngPriority = other.m_lngPriority;
		}
        #endregion
        #region RFL
        /// <summary>
        /// Always asks for the fully populated schema, so reading ClassSchema triggers the complete
        /// InitSchema run.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }
        public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            InitSchema( ignoreInitialization );
            return _schema;
        }

        /// <summary>
        /// Returns the static field without calling InitSchema, so it shows whatever state the
        /// static accessors have left it in.
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

		/// <summary>
		/// Goes through the virtual CloneRFL, then casts the result back to CryptChannelMap for
		/// callers.
		/// </summary>
		public CryptChannelMap Clone()
		{
			return (CryptChannelMap)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CryptChannelMap( this );
		}

		/// <summary>
		/// Used only as the factory handed to SellenorRFLSchema.Create in InitSchema.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new CryptChannelMap();
		}
        #endregion
    }
    #endregion
    #region RFL
	/// <summary>
	/// Configuration entity holding two contained FPSlama references and a one-to-many link to
	/// JobCryptProImport jobs.
	/// </summary>
	public class CryptProImportConf : SellenorDBEntityTC
	{
        #region Local Schema
        private static SellenorRFLSchema _schema;
        private static void InitSchema( bool ignoreInitialization )
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "cypimpcnf", "CryptProImportConf", @"urn:schemas:group-ag:content-classes:cryptproimportconf", "CryptProImportConf", typeof(CryptProImportConf).Namespace );
            }

            // Same two-phase guard as above: creation on first call, population once when
            // ignoreInitialization is false and the schema is not yet Complete.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "cypimpcnf";
                _schema.Tags[ "language" ] = "lss";

                // CertFPs is stored in the CertFPs_RefID column and tagged as containment,
                // single-valued in both directions, with CryptImportConfCert as the opposite
                // reference name.
                MemberSchema.CertFPs = _schema.AddRelationSchemaElement( typeof(FPSlama), "CertFPs_RefID", FPSlama.GetRFLClassSchema( true ), @"CryptImportConfCert" );
                MemberSchema.CertFPs.Tags[ "oppositereferencename" ] = "CryptImportConfCert";
                MemberSchema.CertFPs.Tags[ "LNDEmbedded" ] = "true";
                MemberSchema.CertFPs.Tags[ "gemini::containment" ] = "true";
                MemberSchema.CertFPs.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.CertFPs.Tags[ "gemini::reversereftype" ] = "single";
                // A pure relation adds no column to this class: the link lives in
                // JobCryptProImport's Config element, and this element marks it as multi here and
                // single on the job side.
                MemberSchema.Jobs = _schema.AddPureRelationElement( "Jobs", JobCryptProImport.GetRFLClassSchema( true ), @"Config" );
                MemberSchema.Jobs.Tags[ "gemini::reftype" ] = "multi";
                MemberSchema.Jobs.Tags[ "gemini::reversereftype" ] = "single";
                // Same layout as CertFPs, but stored in PGPFPs_RefID with CryptImportConfPGP as
                // the opposite reference name.
                MemberSchema.PGPFPs = _schema.AddRelationSchemaElement( typeof(FPSlama), "PGPFPs_RefID", FPSlama.GetRFLClassSchema( true ), @"CryptImportConfPGP" );
                MemberSchema.PGPFPs.Tags[ "oppositereferencename" ] = "CryptImportConfPGP";
                MemberSchema.PGPFPs.Tags[ "LNDEmbedded" ] = "true";
                MemberSchema.PGPFPs.Tags[ "gemini::containment" ] = "true";
                MemberSchema.PGPFPs.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.PGPFPs.Tags[ "gemini::reversereftype" ] = "single";

                _schema.Complete = true;
            }
        }
        #endregion


        #region Properties
        /// <summary>
		/// CertFPs
		/// </summary>
		public FPSlama CertFPs
		{
			// Resolved through Contexts on every read, like the other single references in this
			// file.
			get { return Contexts.GetInstance<FPSlama>( DBContext, m_refCertFPs ); }
			set 
			{ 
                long lngNewID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.CertFPs, m_refCertFPs, lngNewID );
                m_refCertFPs = lngNewID; 
			}
		}

        public long CertFPs_RefID
        {
            get { return m_refCertFPs; }
            set 
            { 
                SetChanged( MemberSchema.CertFPs, m_refCertFPs, value );
                m_refCertFPs = value;
            }
        }

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_refCertFPs;
        /// <summary>
		/// Jobs
		/// </summary>
        public SellenorDBCollection<JobCryptProImport> Jobs
        {
            // Collects the JobCryptProImport instances whose Config element holds this entity's
            // ObjectID, so the result depends on what those jobs point at.
            get { return Contexts.GetInstances<JobCryptProImport>( DBContext, JobCryptProImport.MemberSchema.Config, ObjectID ); }

            // Assigning a collection goes through MaintainInstances in Set mode on the jobs'
            // Config element; JobsAdd and JobsRemove make the same call in Add and Remove mode.
            set { Contexts.MaintainInstances( DBContext, value, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.Config, ObjectID, Contexts.MaintenanceMode.Set ); }
        }
        
        public void JobsAdd( SellenorDBCollection<JobCryptProImport> others )
        {
            Contexts.MaintainInstances( DBContext, others, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.Config, ObjectID, Contexts.MaintenanceMode.Add );
        }

        public void JobsRemove( SellenorDBCollection<JobCryptProImport> others )
        {
            Contexts.MaintainInstances( DBContext, others, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.Config, ObjectID, Contexts.MaintenanceMode.Remove );
        }
        /// <summary>
		/// PGPFPs
		/// </summary>
		public FPSlama PGPFPs
		{
			get { return Contexts.GetInstance<FPSlama>( DBContext, m_refPGPFPs ); }
			set 
			{ 
                long lngNewID = Contexts.GetObjectID( value );
                SetChanged( MemberSchema.PGPFPs, m_refPGPFPs, lngNewID );
                m_refPGPFPs = lngNewID; 
			}
		}

        public long PGPFPs_RefID
        {
            get { return m_refPGPFPs; }
            set 
            { 
                SetChanged( MemberSchema.PGPFPs, m_refPGPFPs, value );
                m_refPGPFPs = value;
            }
        }

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private long m_refPGPFPs;

        #endregion

        #region Properties.MemberSchema
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
		    /// CertFPs
		    /// </summary>
            public static SellenorRFLSchemaElement CertFPs { get; internal set; }

            /// <summary>
		    /// Jobs
		    /// </summary>
            public static SellenorRFLSchemaElement Jobs { get; internal set; }

            /// <summary>
		    /// PGPFPs
		    /// </summary>
            public static SellenorRFLSchemaElement PGPFPs { get; internal set; }
        }
        #endregion
        #region Construction
        /// <summary>
        /// Both contained references start at ID 0.
        /// </summary>
        public CryptProImportConf()
		{
			m_refCertFPs = 0;
			m_refPGPFPs = 0;
		}

		/// <summary>
		/// Copies nothing beyond the base constructor, so the two reference fields keep their
		/// default of 0 in the copy.
		/// </summary>
		public CryptProImportConf( CryptProImportConf other )
			: base( other )
		{
		}
        #endregion
        #region RFL
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }
        /// <summary>
        /// Same pattern as CryptChannelMap: false gives the populated schema, true only guarantees
        /// the schema object exists.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            InitSchema( ignoreInitialization );
            return _schema;
        }

        public override SellenorRFLSchema Schema { get { return _schema; } }

		public CryptProImportConf Clone()
		{
			return (CryptProImportConf)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new CryptProImportConf( this );
		}

		private static SellenorReflection CreateRFL()
		{
			return new CryptProImportConf();
		}
        #endregion
    }
    #endregion
    #region RFL
	/// <summary>
	/// Entity holding a tag string, a tag array, and a single reverse link to a JobBridgeGenericEP.
	/// </summary>
	public class CustomProperty : SellenorDBEntityTC
	{
        #region Local Schema
        private static SellenorRFLSchema _schema;
        private static void InitSchema( bool ignoreInitialization )
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "cupr", "CustomProperty", @"urn:schemas:group-ag:content-classes:customproperty", "CustomProperty", typeof(CustomProperty).Namespace );
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema( false );
                _schema.Tags[ "classkey" ] = "cupr";

                MemberSchema.Tag = _schema.AddSchemaElement( typeof(string), "Tag" );
                // TagArray uses the library's wide-string array type and carries the same
                // MULTILINE edit hint as CryptChannelMap's Comment.
                MemberSchema.TagArray = _schema.AddSchemaElement( typeof(SellenorWStringArray), "TagArray" );
                MemberSchema.TagArray.Tags[ "EditHint" ] = "MULTILINE";
                // BridgeJob has no storage here; the relation is held by JobBridgeGenericEP's
                // CustomPropertyData element and is single in both directions.
                MemberSchema.BridgeJob = _schema.AddPureRelationElement( "BridgeJob", JobBridgeGenericEP.GetRFLClassSchema( true ), @"CustomPropertyData" );
                MemberSchema.BridgeJob.Tags[ "gemini::reftype" ] = "single";
                MemberSchema.BridgeJob.Tags[ "gemini::reversereftype" ] = "single";

                _schema.Complete = true;
            }
        }
        #endregion


        #region Properties
        /// <summary>
		/// Tag
		/// </summary>
		public string Tag
		{
			get { return m_wstrTag; }
			set 
			{
				SetChanged( MemberSchema.Tag, m_wstrTag, value );
				m_wstrTag = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private string m_wstrTag;
        /// <summary>
		/// TagArray
		/// </summary>
		public SellenorWStringArray TagArray
		{
			// Returns the stored array value; the constructor starts it as
			// SellenorWStringArray.Empty.
			get { return m_warrTagArray; }
			set 
			{
				SetChanged( MemberSchema.TagArray, m_warrTagArray, value );
				m_warrTagArray = value; 
			}
		}

        [ DebuggerBrowsable( DebuggerBrowsableState.Never ) ]
        private SellenorWStringArray m_warrTagArray;

        /// <summary>
        /// BridgeJob
        /// </summary>
        public JobBridgeGenericEP BridgeJob
        {
            // Looks up the JobBridgeGenericEP whose CustomPropertyData element refers to this
            // ObjectID, rather than reading a field on this object.
            get { return Contexts.GetInstanceFrom<JobBridgeGenericEP>( DBContext, JobBridgeGenericEP.MemberSchema.CustomPropertyData, ObjectID ); }
            set 
            {
                // The link is changed only on the job side. Example: if job A is linked and job B
                // is assigned, A.CustomPropertyData becomes null and B.CustomPropertyData becomes
                // this. Assigning null only clears A, and assigning A again leaves A linked and
                // sets its reference once more.
                JobBridgeGenericEP old = BridgeJob;

                if (old != value && old != null)
                {
                    old.CustomPropertyData = null;
                }

                if (value != null)
                {
                    value.CustomPropertyData = this;
                }
            }
        }
        #endregion

        #region Properties.MemberSchema
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
		    /// Tag
		    /// </summary>
            public static SellenorRFLSchemaElement Tag { get; internal set; }

            /// <summary>
		    /// TagArray
		    /// </summary>
            public static SellenorRFLSchemaElement TagArray { get; internal set; }

            /// <summary>
            /// BridgeJob
            /// </summary>
            public static SellenorRFLSchemaElement BridgeJob { get; internal set; }
        }
        #endregion
        #region Construction
        /// <summary>
        /// Tag starts as empty text and TagArray as the library's empty array.
        /// </summary>
        public CustomProperty()
		{
			m_wstrTag = "";
			m_warrTagArray = SellenorWStringArray.Empty;
		}

		/// <summary>
		/// After the base copy, this takes other's Tag and TagArray values.
		/// </summary>
		public CustomProperty( CustomProperty other )
			: base( other )
		{
			m_wstrTag = other.m_wstrTag;
			m_warrTagArray = other.m_warrTagArray;
		}
        #endregion
        #region RFL
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }
        /// <summary>
        /// Same two-phase schema access as the other two classes in this file.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            InitSchema( ignoreInitialization );
            return _schema;
        }

        public override SellenorRFLSchema Schema { get { return _schema; } }

		public CustomProperty Clone()
		{
			return (CustomProperty)CloneRFL();
		}

		/// <summary>
		/// Returns a new instance built by the copy constructor, so the clone's contents are
		/// exactly what that constructor copies.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new CustomProperty( this );
		}

		private static SellenorReflection CreateRFL()
		{
			return new CustomProperty();
		}
        #endregion
    }
    #endregion
}
