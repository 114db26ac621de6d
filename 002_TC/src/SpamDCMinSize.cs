namespace TC
{
    using MelvoRa.Gemini;

#region  SpamDCMinSize

/// <summary>
/// This is the C# object relation class for the table TC.JOSpcMSz.
/// </summary>
/// <remarks>
/// This is a criteria object which has the purpose to check a message
/// against its size. If it does not reach the minimum threshold as
/// defined in the criteria, then the mail is considered spam. The
/// check is performed at SMTP connection level, so actually file
/// sizes are not checked but rather stream sizes occurring at a given
/// point in time during a connection.
/// </remarks>
    public class SpamDCMinSize : SpamDefCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpcMSz'.
/// </summary>
        public class MemberSchema : SpamDefCritBase.MemberSchema
        {
/// <summary>
/// The schema element of the column 'TC::JOSpcMSz::Threshold'.
/// </summary>
            public static SellenorRFLSchemaElement Threshold
            {
                // Assigned once, during InitSchema.
                get;
                internal set;
            }
        }

#region C# variable & property definitions

#region m_lngThreshold / Threshold

/// <summary>
/// The member variable representing the
/// column 'TC::JOSpcMSz::Threshold'.
/// </summary>
/// <remarks>
/// This variable contains the value for the
/// column 'TC::JOSpcMSz::Threshold'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngThreshold;

/// <summary>
/// This property allows to access the column
/// 'TC::JOSpcMSz::Threshold' with RFL semantic.
/// </summary>
/// <value>
/// The value for column 'TC::JOSpcMSz::Threshold'.
/// </value>
    public long Threshold
    {
        get
        {
            // A message whose size stays below this value is meant to count as spam. The size is
            // measured on the SMTP stream, not on a stored file.
            return this.m_lngThreshold;
        }
        set
        {
            // Change tracking receives the old value before it is overwritten.
            this.SetChanged(MemberSchema.Threshold,
                this.m_lngThreshold, value);
            this.m_lngThreshold = value;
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
        public SpamDCMinSize()
        {
            // Starts at 0. Since no size is below 0, a new criterion flags nothing until a
            // threshold is set.
            this.m_lngThreshold = 0L;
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
        public SpamDCMinSize(SpamDCMinSize other)
            : base((SpamDefCritBase) other)
        {
            // Copies the threshold. The inherited columns come from the base constructor.
            this.m_lngThreshold = other.m_lngThreshold;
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
            // Passing false ensures Threshold is registered.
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
                // Returns the cached field. It is null until a static accessor has run.
                return _schema;
            }
        }

#endregion

/// <summary>
/// Clone a SpamDCMinSize instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCMinSize
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamDCMinSize Clone()
        {
            // The cast holds because CloneRFL builds a SpamDCMinSize.
            return ((SpamDCMinSize) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCMinSize
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // The clone carries exactly what the copy constructor copies.
            return new SpamDCMinSize(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamDCMinSize.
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
            // Created once with the class key "spdcms".
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spdcms",
                    "SpamDCMinSize",
                    "urn:schemas:group-ag:content-classes:spamdcminsize",
                    "SpamDCMinSize", typeof(SpamDCMinSize).Namespace);
            }
            // Completion runs once.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is completed before Threshold is added.
                _schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spdcms";
                // The third argument is 0, the same value the constructor uses.
                MemberSchema.Threshold = _schema.AddSchemaElement(
                    typeof(long), "Threshold", 0L);
                // Set last, so a failure retries on the next call.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamDCMinSize.
/// </summary>
/// <returns>
/// A new instance of SpamDCMinSize.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamDCMinSize. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory uses the resetting constructor.
            return new SpamDCMinSize();
        }

#endregion
    }

#endregion
}
