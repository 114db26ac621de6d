namespace TC
{
    using System.Diagnostics;

    using MelvoRa.Gemini;

    using MelvoRa.Gemini.ToolConfiguration;

    /// <summary>
    /// Basic permission object for internal Gemini use. This class shouldn't be used directly, but it does nothing bad when used.
    /// </summary>
    public class AccessPermission : SellenorDBEntityTC
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuRemoteAccess;

        private static SellenorRFLSchema _schema;

        #endregion

        #region Methods

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create schema by RFL type. The glue between all the RFL related mechanisms
                _schema = SellenorRFLSchema.Create(CreateRFL, "accperm", "AccessPermission", "urn:schemas:group-ag:content-classes:accesspermission", "AccessPermission", typeof(AccessPermission).Namespace);
            }

            // Initialize schema parent, possible elements especially during creation. This may take time, so it's a separate step.
            // Leave some opportunities to initialize only the needed part up to class schema or instance level.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Make schema fully complete
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "accperm";

                // The schema default is 0, while the constructor starts new instances at -1.
                MemberSchema.RemoteAccess = _schema.AddSchemaElement(typeof(long), "RemoteAccess", (long)0);
                // The value is stored as a long but interpreted as the Permission enumeration.
                MemberSchema.RemoteAccess.Tags["gemini::enumtypename"] = "Permission";

                _schema.Complete = true;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Type: enuPermission - Remote access permission.
        /// </summary>
        public long RemoteAccess
        {
            get
            {
                return m_enuRemoteAccess;
            }

            set
            {
                // The change is recorded before the field is updated, so the old value is
                // reported.
                this.SetChanged(MemberSchema.RemoteAccess, m_enuRemoteAccess, value);
                m_enuRemoteAccess = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// A classification element that is the base class for all permission settings for login via web interface and Outlook add-in.
        /// </summary>
        public AccessPermission()
        {
            // The 0 is overwritten straight away. New instances start with RemoteAccess equal to
            // -1.
            m_enuRemoteAccess = 0;
            m_enuRemoteAccess = -1;
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        public AccessPermission(AccessPermission other)
            : base(other)
        {
            // Copies the permission value only. The base constructor copies the entity data.
            m_enuRemoteAccess = other.m_enuRemoteAccess;
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for AccessPermission. The initialization will happen eventually.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for AccessPermission, possibly ignoring the fact that initialization should happen.
        /// </summary>
        /// <param name="ignoreInitialization">Flag whether the RFLSchema will be initialized, in case it's not already initialized. You won't use ignoring normally, since the value is subject to change without being model structure specific. You can ignore initialization, if you know you don't need the full schema but the partial structure is enough (no investigation of class internals is needed).</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Retrieves static schema instance for current type.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// Clone this instance, including all related instances (deep copy), no data gets shared afterwards (except DBContext, since the framework manages this as context.).
        /// </summary>
        /// <returns>AccessPermission - The cloned instance.</returns>
        public AccessPermission Clone()
        {
            return (AccessPermission)CloneRFL();
        }

        /// <inheritdoc />
        public override SellenorReflection CloneRFL()
        {
            return new AccessPermission(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new AccessPermission();
        }

        /// <summary>
        /// Implements the SellenorRFLSchemaElements for AccessPermission.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement RemoteAccess { get; internal set; }
        }

        #endregion
    }
}
