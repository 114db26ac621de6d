namespace TC
{
    using MelvoRa.Gemini;

#region  SpamCritBase

/// <summary>
/// This is the C# object relation class for the table TC.JOSpmCrt.
/// </summary>
/// <remarks>
/// This is the C# object relation class for the table. The table is
/// used for the evaluation of spam. It basically checks - by several
/// criterias - if a mail is spam or not. 
/// </remarks>
    public class SpamCritBase : SellenorDBEntityTC
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpmCrt'.
/// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
/// <summary>
/// The schema element of the column 'TC::JOSpmCrt::Active'.
/// </summary>
            public static SellenorRFLSchemaElement Active
            {
                // Assigned only inside this assembly, during InitSchema.
                get;
                internal set;
            }

/// <summary>
/// The schema element of the column 'TC::JOSpmCrt::Name'.
/// </summary>
            public static SellenorRFLSchemaElement Name
            {
                get;
                internal set;
            }

/// <summary>
/// The schema element of the column 'TC::JOSpmCrt::Priority'.
/// </summary>
            public static SellenorRFLSchemaElement Priority
            {
                get;
                internal set;
            }
        }

#region C# variable & property definitions

#region m_blnActive / Active

/// <summary>
/// The member variable representing the
/// column 'TC::JOSpmCrt::Active'.
/// </summary>
/// <remarks>
/// This variable contains the value for the
/// column 'TC::JOSpmCrt::Active'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnActive;

/// <summary>
/// This property allows to access the column
/// 'TC::JOSpmCrt::Active' with RFL semantic.
/// </summary>
/// <value>
/// The value for column 'TC::JOSpmCrt::Active'.
/// </value>
/// <remarks>
/// This column should be true to use this criteria. If it's false,
/// this criteria will be ignored.
/// </remarks>
    public bool Active
    {
        get
        {
            // When false, the criterion is meant to be skipped during evaluation.
            return this.m_blnActive;
        }
        set
        {
            // The change is recorded before the field is updated, so the old value is still
            // available to SetChanged.
            this.SetChanged(MemberSchema.Active,
                this.m_blnActive, value);
            this.m_blnActive = value;
        }
    }

#endregion

#region m_wstrName / Name

/// <summary>
/// The member variable representing the
/// column 'TC::JOSpmCrt::Name'.
/// </summary>
/// <remarks>
/// This variable contains the value for the
/// column 'TC::JOSpmCrt::Name'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrName;

/// <summary>
/// This property allows to access the column
/// 'TC::JOSpmCrt::Name' with RFL semantic.
/// </summary>
/// <value>
/// The value for column 'TC::JOSpmCrt::Name'.
/// </value>
    public string Name
    {
        get
        {
            // This is the empty string for new instances, never null from the constructor,
            // although the setter accepts null.
            return this.m_wstrName;
        }
        set
        {
            this.SetChanged(MemberSchema.Name,
                this.m_wstrName, value);
            this.m_wstrName = value;
        }
    }

#endregion

#region m_lngPriority / Priority

/// <summary>
/// The member variable representing the
/// column 'TC::JOSpmCrt::Priority'.
/// </summary>
/// <remarks>
/// This variable contains the value for the
/// column 'TC::JOSpmCrt::Priority'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngPriority;

/// <summary>
/// This property allows to access the column
/// 'TC::JOSpmCrt::Priority' with RFL semantic.
/// </summary>
/// <value>
/// The value for column 'TC::JOSpmCrt::Priority'.
/// </value>
/// <remarks>
/// This number reflects the priority of the criteria. Some criteria
/// shall be evaluated before others (for example a criteria with a
/// priority of 0 is evaluated before a criteria with a priority of
/// 100). Priority determines a unique criteria processing order.
/// </remarks>
    public long Priority
    {
        get
        {
            // Lower values are meant to be evaluated first; for example, 0 runs before 100.
            return this.m_lngPriority;
        }
        set
        {
            // The change is logged against the Priority element, which InitSchema tags as
            // "runtime".
            this.SetChanged(MemberSchema.Priority,
                this.m_lngPriority, value);
            this.m_lngPriority = value;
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
        public SpamCritBase()
        {
            // A new criterion starts inactive, so it has no effect until Active is set.
            this.m_blnActive = false;
            // The name starts empty rather than null.
            this.m_wstrName = "";
            this.m_lngPriority = 0L;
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
        public SpamCritBase(SpamCritBase other)
            : base((SellenorDBEntityTC) other)
        {
            // All three columns of this level are copied. Derived copy constructors rely on this
            // call for them.
            this.m_blnActive = other.m_blnActive;
            this.m_wstrName = other.m_wstrName;
            this.m_lngPriority = other.m_lngPriority;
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
            // Subclasses call this with false while completing their own schemas, so this schema
            // is completed before theirs.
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
                // Returns the cached field directly. It is null until one of the static schema
                // accessors has run.
                return _schema;
            }
        }

#endregion

/// <summary>
/// Clone a SpamCritBase instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamCritBase
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamCritBase Clone()
        {
            // The cast matches the runtime type only when CloneRFL is not overridden with a
            // different type. Subclasses return their own type.
            return ((SpamCritBase) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamCritBase
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // Builds the copy through the copy constructor, so only the fields that constructor
            // copies are carried over.
            return new SpamCritBase(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamCritBase.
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
            // Creation happens once. "jospcb" is the class key, and it is repeated below as a tag.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "jospcb",
                    "SpamCritBase",
                    "urn:schemas:group-ag:content-classes:spamcritbase",
                    "SpamCritBase", typeof(SpamCritBase).Namespace);
            }
            // This block runs once per process, the first time a caller passes false.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The entity base schema is completed first, because this schema inherits from it.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "jospcb";
                MemberSchema.Active = _schema.AddSchemaElement(
                    typeof(bool), "Active", 0L);
                MemberSchema.Name = _schema.AddSchemaElement(
                    typeof(string), "Name", 0L);
                // Priority is registered with 1 as the third argument. The constructor sets the
                // field to 0.
                MemberSchema.Priority = _schema.AddSchemaElement(
                    typeof(long), "Priority", 1L);
                // The "runtime" stereotype is added only to Priority.
                MemberSchema.Priority.Tags["stereotype"] = "runtime";
                // Marking the schema complete last means a failure in this block makes a later
                // call try again.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamCritBase.
/// </summary>
/// <returns>
/// A new instance of SpamCritBase.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamCritBase. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory creates instances through the resetting constructor.
            return new SpamCritBase();
        }

#endregion
    }

#endregion
}
