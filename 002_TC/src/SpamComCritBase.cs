namespace TC
{
    using MelvoRa.Gemini;

#region  SpamComCritBase

/// <summary>
/// This is the C# object relation class for the table TC.JOSpmCom.
/// </summary>
/// <remarks>
/// This is the C# object relation class for the table. The
/// table is used to store "computed criterias" instances together
/// with the corresponding spam job. "Computed criterias" are
/// criterias that are evaluated by looking at the results of
/// OTHER spam criterias. For instance, let's suppose we look
/// at mails received since monday in which the subject contains
/// more than 20% Upper Case Letters and contains more than 15%
/// spam words. In the job, we find two SpamDefCritBase instances:
/// SpamDCKeyword (15% spam words) and SpamDCCapitalized (20% UP
/// words). Both of them will produce a result that will apply to
/// different mails (those on which _both_ conditions are true).
/// The computed criteria will simply combine them through an
/// and-like condition. It can be used - of course - to produce
/// an or-like condition using DeMorgan's rule.
/// </remarks>
    public class SpamComCritBase : SpamCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpmCom'.
/// </summary>
        public class MemberSchema : SpamCritBase.MemberSchema
        {
/// <summary>
/// The schema element of the column 'TC::JOSpmCom::Weight'.
/// </summary>
            public static SellenorRFLSchemaElement Weight
            {
                // Only code in this assembly can assign this element, which InitSchema does once,
                // when it completes the schema.
                get;
                internal set;
            }

/// <summary>
/// The schema element of the column 'TC::JOSpmCom::Job_RefID'.
/// </summary>
            public static SellenorRFLSchemaElement Job
            {
                get;
                internal set;
            }
        }

#region C# variable & property definitions

#region m_lngWeight / Weight

/// <summary>
/// The member variable representing the
/// column 'TC::JOSpmCom::Weight'.
/// </summary>
/// <remarks>
/// This variable contains the value for the
/// column 'TC::JOSpmCom::Weight'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngWeight;

/// <summary>
/// This property allows to access the column
/// 'TC::JOSpmCom::Weight' with RFL semantic.
/// </summary>
/// <value>
/// The value for column 'TC::JOSpmCom::Weight'.
/// </value>
/// <remarks>
/// Message destination is calculated by various criterias. Those
/// criterias are evaluated with a boolean logic (which is generic
/// through DC membership). "Computed" criterias are evaluated on
/// contents which must have been computed by other criterias first.
/// In order not to find a way to sync and arrange criterias, we
/// assume that computed criterias will be computed last. Weight
/// is the kind of property that will be used by ordering output
/// list. For instance, let's say we want to start off in our
/// example. "Size of mail greater than 10KB" has a weight of 1
/// "Word count greater than 100" has a weight of 3 "Number of
/// spam words greater than 5" has a weigth of 10 "Mail is sent
/// from Nigeria or spam pact" has a weight of 2000.
/// Messages will be grouped by results. These results will be
/// ordered more or less so that messages from nigeria will be
/// processed first (weight 2000).
/// </remarks>
    public long Weight
    {
        // This is the raw ordering value. Computed criteria read the results of other criteria, so
        // a higher weight is meant to come later in the output order.
        get
        {
            return this.m_lngWeight;
        }
        set
        {
            // SetChanged is given the old and the new value before the field is overwritten, so
            // that change tracking can compare the two.
            this.SetChanged(MemberSchema.Weight,
                this.m_lngWeight, value);
            this.m_lngWeight = value;
        }
    }

#endregion

#region m_refJob / Job

/// <summary>
/// The member variable that represents the object
/// referenced by 'TC::JOSpmCom::Job_RefID'.
/// </summary>
/// <remarks>
/// This variable is used to cache the 
/// object referenced by the column 'TC::JOSpmCom::Job_RefID'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refJob;

/// <summary>
/// This property allows to get and set the object
/// referenced by 'TC::JOSpmCom::Job_RefID'.
/// </summary>
/// <value>
/// The referenced object of type JobSpam.
/// </value>
/// <remarks>
/// This property is an object-oriented accessor for the column
/// 'TC::JOSpmCom::Job_RefID'.
/// </remarks>
        public JobSpam Job
        {
            get
            {
                // The job is resolved through the context on every read. An unset reference stays
                // at 0 and is passed as 0.
                return Contexts.GetInstance<JobSpam>(
                    this.DBContext, this.m_refJob);
            }
            set
            {
                // Only the object id is stored. Assigning an object and assigning Job_RefID both
                // end in the same field.
                long lngJob = Contexts.GetObjectID(value);
                // Both Job and Job_RefID report their change under the same schema element,
                // because they describe one column.
                this.SetChanged(MemberSchema.Job,
                    this.m_refJob, lngJob);
                this.m_refJob = lngJob;
            }
        }

/// <summary>
/// This property allows to get and set the reference
/// identifier of 'TC::JOSpmCom::Job_RefID'.
/// </summary>
/// <value>
/// The reference id to object Job.
/// </value>
/// <remarks>
/// This property is an rfl-oriented accessor for the column
/// 'TC::JOSpmCom::Job_RefID'.
/// </remarks>
        public long Job_RefID
        {
            get
            {
                return this.m_refJob;
            }
            set
            {
                // Writing the id directly skips the object lookup but still records the change.
                this.SetChanged(MemberSchema.Job,
                    this.m_refJob, value);
                this.m_refJob = value;
            }
        }

#endregion

#endregion

        /// <summary>
        /// The base constructor.
        /// </summary>
/// <remarks>
/// This constructor will reset all members of the object.
/// Inheriting classes will also reset all members of this
/// instance.
/// </remarks>
        public SpamComCritBase()
        {
            // A new instance starts with weight 0 and no job reference (0).
            this.m_lngWeight = 0L;
            this.m_refJob = 0L;
        }

        /// <summary>
        /// 
/// The copy constructor.
        /// </summary>
/// <param name="other">
/// Reference to another object that is subject
/// to be copied. May not be .
/// </param>
/// <remarks>
/// This constructor will copy the values from the reference provided
/// and insert them into this instance. Note that both instances must
/// be of the same  otherwise you might experience runtim
/// errors. Inheriting classes will also copy all members of this
/// -hierachy from the instance provided.
/// </remarks>
        public SpamComCritBase(SpamComCritBase other)
            : base((SpamCritBase) other)
        {
            // Only the weight is copied here. The base constructor copies the inherited columns.
            this.m_lngWeight = other.m_lngWeight;
        }

#region Static RFL functions

/// <summary>
/// Get the static reflection schema.
/// </summary>
/// <remarks>
/// This function will retrieve the static reflection schema of the
/// class . If the schema is not created yet, it will
/// attempt to create the schema.
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorRFLSchema"/>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

/// <summary>
/// Initialize the static reflection schema if not done yet
/// </summary>
/// <param name="ignoreInitialization">
/// Defines, if reflection data should be requested
/// from the schema automatically. If false, then it will retrieve
/// the data, of true, it will not.
/// </param>
/// <returns>
/// The static reflection object.
/// </returns>
/// <remarks>
/// This function will attempt to initialize the reflection
/// schema. If it does not exist, it will attempt to create one.
/// If requested, it will also complete the schema.
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorRFLSchema"/>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // With false, the schema is completed before it is returned. With true, a schema that
            // exists but is not yet complete may be returned.
            InitSchema(ignoreInitialization);
            return _schema;
        }

/// <summary>
        /// Retrieves the object schema of the .
/// </summary>
/// <value>
/// The static database schema.
/// </value>
/// <remarks>
/// This property retrieves the schema of the .
/// It is overridden from SellenorRFLSchema and is meant to be a 
/// faster accessor.
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorRFLSchema"/>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the cached field without initializing anything, so it stays null
                // until a static schema accessor has run.
                return _schema;
            }
        }

#endregion

/// <summary>
/// Clone a SpamComCritBase instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamComCritBase
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamComCritBase Clone()
        {
            // The cast holds because CloneRFL on this class always builds a SpamComCritBase.
            return ((SpamComCritBase) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamComCritBase
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // Cloning goes through the copy constructor, so the clone holds exactly the fields
            // that constructor copies.
            return new SpamComCritBase(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamComCritBase.
/// </summary>
        private static SellenorRFLSchema _schema;

/// <summary>
/// Create the static reflection schema and complete it if requested.
/// </summary>
/// <param name="ignoreInitialization">
/// If true, the schema is only created but not completed.
/// </param>
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once and reused. Creation and completion are separate
            // steps.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spcc",
                    "SpamComCritBase",
                    "urn:schemas:group-ag:content-classes:spamcomcritbase",
                    "SpamComCritBase", typeof(SpamComCritBase).Namespace);
            }
            // Completion runs once. Once Complete is set, later calls skip this block.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent schema is completed first, so the inherited elements exist before
                // this class adds its own.
                _schema.Parent = SpamCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spcc";
                // The third argument is 0, matching the value the constructor gives the weight.
                MemberSchema.Weight = _schema.AddSchemaElement(
                    typeof(long), "Weight", 0L);
                // The job schema is requested with true, so it is only created, not completed.
                // This keeps the two schemas from completing each other in a loop.
                // "CombinedCriteria" names the reverse side of the relation on the job.
                MemberSchema.Job = _schema.AddRelationSchemaElement(
                    typeof(JobSpam), "Job_RefID",
                    JobSpam.GetRFLClassSchema(true), "CombinedCriteria");
                // These tags mark the job link as an aggregate: each criterion points to one job,
                // and a job can hold many criteria.
                MemberSchema.Job.Tags["aggregate"] = "aggregate";
                MemberSchema.Job.Tags["gemini::reftype"] = "single";
                MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";
                // This is set last, so an exception part way through leaves the schema incomplete
                // and a later call retries it.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamComCritBase.
/// </summary>
/// <returns>
/// A new instance of SpamComCritBase.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamComCritBase. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory passes no arguments, so new instances come from the resetting
            // constructor.
            return new SpamComCritBase();
        }

#endregion
    }

#endregion
}
