namespace TC
{
    using System.Diagnostics;

    using MelvoRa.Gemini;

    using MelvoRa.Gemini.ToolConfiguration;

    /// <summary>
    /// Base class for all sequence actions.
    /// </summary>
    public class ActionBase : SellenorDBEntityTC
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnActive;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngOrder;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refSequence;

        private static SellenorRFLSchema _schema;

        #endregion

        #region Methods

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create schema by RFL type. The glue between all the RFL related mechanisms
                _schema = SellenorRFLSchema.Create(CreateRFL, "acba", "ActionBase", "urn:schemas:group-ag:content-classes:actionbase", "ActionBase", typeof(ActionBase).Namespace);
            }

            // Initialize schema parent, possible elements especially during creation. This may take time, so it's a separate step.
            // Leave some opportunities to initialize only the needed part up to class schema or instance level.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Make schema fully complete
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

                _schema.Tags["classkey"] = "acba";
                // The language tag is set on ActionBase and is kept only by the shown code.
                _schema.Tags["language"] = "lss";

                // The Order element drives execution order within a sequence. Equal values are not
                // separated here.
                MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active", (long)0);
                MemberSchema.Order = _schema.AddSchemaElement(typeof(long), "Order", (long)0);
                // Each action references one sequence through Sequence_RefID, and a sequence holds
                // many actions. The ActionSequence schema is fetched uninitialized to break
                // recursion.
                MemberSchema.Sequence = _schema.AddRelationSchemaElement(typeof(ActionSequence), "Sequence_RefID", ActionSequence.GetRFLClassSchema(true), "Action");
                // The aggregate and embedded tags mark actions as owned by their sequence.
                MemberSchema.Sequence.Tags["aggregate"] = "aggregate";
                MemberSchema.Sequence.Tags["LNDEmbedded"] = "true";
                MemberSchema.Sequence.Tags["gemini::reftype"] = "single";
                MemberSchema.Sequence.Tags["gemini::reversereftype"] = "multi";

                _schema.Complete = true;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Type: boolean
        /// Gibt an ob die Action aktiv ist.
        /// </summary>
        public bool Active
        {
            get
            {
                return m_blnActive;
            }

            set
            {
                this.SetChanged(MemberSchema.Active, m_blnActive, value);
                m_blnActive = value;
            }
        }

        /// <summary>
        /// Type: long
        /// Legt die Reihenfolge in der die Aktionen ausgefuehrt werden fest.
        /// </summary>
        public long Order
        {
            get
            {
                return m_lngOrder;
            }

            set
            {
                this.SetChanged(MemberSchema.Order, m_lngOrder, value);
                m_lngOrder = value;
            }
        }

        public ActionSequence Sequence
        {
            get
            {
                // A reference of 0 means no sequence, and Contexts resolves it within this
                // entity's DBContext.
                return Contexts.GetInstance<ActionSequence>(DBContext, m_refSequence);
            }

            set
            {
                // Setting null stores whatever object ID Contexts returns for null. Both setters
                // record the change under the same Sequence element.
                var newObjectID = Contexts.GetObjectID(value);
                this.SetChanged(MemberSchema.Sequence, m_refSequence, newObjectID);
                m_refSequence = newObjectID;
            }
        }

        public long Sequence_RefID
        {
            get
            {
                return m_refSequence;
            }

            set
            {
                // This writes the raw ID without resolving the object, so IDs that don't exist are
                // not detected here.
                this.SetChanged(MemberSchema.Sequence, m_refSequence, value);
                m_refSequence = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Base class for all actions.
        /// </summary>
        public ActionBase()
        {
            m_blnActive = false;
            m_lngOrder = 0;
            m_refSequence = 0;
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        public ActionBase(ActionBase other)
            : base(other)
        {
            // The sequence reference is not copied, so a clone starts detached from any sequence
            // with m_refSequence equal to 0.
            m_blnActive = other.m_blnActive;
            m_lngOrder = other.m_lngOrder;
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for ActionBase. The initialization will happen eventually.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for ActionBase, possibly ignoring the fact that initialization should happen.
        /// </summary>
        /// <param name="ignoreInitialization">Flag whether the RFLSchema will be initialized, in case it's not already initialized. You won't use ignoring normally, since the value is subject to change without being model structure specific. You can ignore initialization, if you know you don't need the full schema but the partial structure is enough (no investigation of class internals is needed).</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <inheritdoc />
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
        /// <returns>ActionBase - The cloned instance.</returns>
        public ActionBase Clone()
        {
            return (ActionBase)CloneRFL();
        }

        /// <inheritdoc />
        public override SellenorReflection CloneRFL()
        {
            // Subclasses override this method, so cloning through an ActionBase reference keeps
            // the runtime type.
            return new ActionBase(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new ActionBase();
        }

        /// <summary>
        /// Implements the SellenorRFLSchemaElements for ActionBase.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement Active { get; internal set; }
            public static SellenorRFLSchemaElement Order { get; internal set; }
            public static SellenorRFLSchemaElement Sequence { get; internal set; }
        }

        #endregion
    }
}
