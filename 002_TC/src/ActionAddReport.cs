namespace TC
{
    using System.Diagnostics;

    using MelvoRa.Gemini;

    using MelvoRa.Gemini.ToolConfiguration;

    /// <summary>
    /// The add report action.
    /// </summary>
    public class ActionAddReport : ActionBase
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnPrepend;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngReportTarget;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnShowDetails;

        private static SellenorRFLSchema _schema;

        #endregion

        #region Methods

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create schema by RFL type. The glue between all the RFL related mechanisms
                _schema = SellenorRFLSchema.Create(CreateRFL, "acar", "ActionAddReport", "urn:schemas:group-ag:content-classes:actionaddreport", "ActionAddReport", typeof(ActionAddReport).Namespace);
            }

            // Initialize schema parent, possible elements especially during creation. This may take time, so it's a separate step.
            // Leave some opportunities to initialize only the needed part up to class schema or instance level.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Make schema fully complete
                _schema.Parent = ActionBase.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "acar";

                // Booleans are registered with a long default of 0, which is the framework's
                // representation for false.
                MemberSchema.Prepend = _schema.AddSchemaElement(typeof(bool), "Prepend", (long)0);
                // ReportTarget is a plain long with no enumeration tag, so its values are not
                // checked here.
                MemberSchema.ReportTarget = _schema.AddSchemaElement(typeof(long), "ReportTarget", (long)0);
                MemberSchema.ShowDetails = _schema.AddSchemaElement(typeof(bool), "ShowDetails", (long)0);

                _schema.Complete = true;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Type: boolean
        /// Add per prepend, instead of attach.
        /// </summary>
        public bool Prepend
        {
            get
            {
                return m_blnPrepend;
            }

            set
            {
                // Changes are recorded with the old value before assignment, so change tracking
                // sees both values.
                this.SetChanged(MemberSchema.Prepend, m_blnPrepend, value);
                m_blnPrepend = value;
            }
        }

        /// <summary>
        /// Type: long
        /// </summary>
        public long ReportTarget
        {
            get
            {
                return m_lngReportTarget;
            }

            set
            {
                this.SetChanged(MemberSchema.ReportTarget, m_lngReportTarget, value);
                m_lngReportTarget = value;
            }
        }

        /// <summary>
        /// Type: boolean
        /// Show details,  otherwise only short info.
        /// </summary>
        public bool ShowDetails
        {
            get
            {
                return m_blnShowDetails;
            }

            set
            {
                this.SetChanged(MemberSchema.ShowDetails, m_blnShowDetails, value);
                m_blnShowDetails = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Base constructor for <see cref="ActionAddReport"/>. You don't need to call this explicitly since it's called even if you don't.
        /// </summary>
        public ActionAddReport()
        {
            // These defaults match the schema defaults of 0/false.
            m_blnPrepend = false;
            m_lngReportTarget = 0;
            m_blnShowDetails = false;
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        public ActionAddReport(ActionAddReport other)
            : base(other)
        {
            // Only this class's fields are copied here. The base constructor copies Active and
            // Order.
            m_blnPrepend = other.m_blnPrepend;
            m_lngReportTarget = other.m_lngReportTarget;
            m_blnShowDetails = other.m_blnShowDetails;
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for ActionAddReport. The initialization will happen eventually.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for ActionAddReport, possibly ignoring the fact that initialization should happen.
        /// </summary>
        /// <param name="ignoreInitialization">Flag whether the RFLSchema will be initialized, in case it's not already initialized. You won't use ignoring normally, since the value is subject to change without being model structure specific. You can ignore initialization, if you know you don't need the full schema but the partial structure is enough (no investigation of class internals is needed).</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Passing true leaves the schema created but without a parent or elements.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <inheritdoc />
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This can be null if no static schema accessor has run yet.
                return _schema;
            }
        }

        /// <summary>
        /// Clone this instance, including all related instances (deep copy), no data gets shared afterwards (except DBContext, since the framework manages this as context.).
        /// </summary>
        /// <returns>ActionAddReport - The cloned instance.</returns>
        public ActionAddReport Clone()
        {
            // The cast holds because CloneRFL is overridden to return this same type.
            return (ActionAddReport)CloneRFL();
        }

        /// <inheritdoc />
        public override SellenorReflection CloneRFL()
        {
            return new ActionAddReport(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new ActionAddReport();
        }

        /// <summary>
        /// Implements the SellenorRFLSchemaElements for ActionAddReport.
        /// </summary>
        public new class MemberSchema : ActionBase.MemberSchema
        {
            public static SellenorRFLSchemaElement Prepend { get; internal set; }
            public static SellenorRFLSchemaElement ReportTarget { get; internal set; }
            public static SellenorRFLSchemaElement ShowDetails { get; internal set; }
        }

        #endregion
    }
}
