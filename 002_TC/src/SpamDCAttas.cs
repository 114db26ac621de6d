namespace TC
{
    using MelvoRa.Gemini;

#region  SpamDCAttas

/// <summary>
/// This is the C# object relation class for the table TC.JOSpcAtt.
/// </summary>
/// <remarks>
/// This class checks on a message if all attachments it contains are
/// in a list that is allowed to exist. Logically, it is relatively
/// similar to spam attas crit.
/// </remarks>
    public class SpamDCAttas : SpamDefCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpcAtt'.
/// </summary>
        public class MemberSchema : SpamDefCritBase.MemberSchema
        {
/// <summary>
/// The schema element of the column 'TC::JOSpcAtt::MinNumber'.
/// </summary>
            public static SellenorRFLSchemaElement MinNumber
            {
                // Assigned once, during InitSchema.
                get;
                internal set;
            }
        }

#region C# variable & property definitions

#region m_lngMinNumber / MinNumber

/// <summary>
/// The member variable representing the
/// column 'TC::JOSpcAtt::MinNumber'.
/// </summary>
/// <remarks>
/// This variable contains the value for the
/// column 'TC::JOSpcAtt::MinNumber'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngMinNumber;

/// <summary>
/// This property allows to access the column
/// 'TC::JOSpcAtt::MinNumber' with RFL semantic.
/// </summary>
/// <value>
/// The value for column 'TC::JOSpcAtt::MinNumber'.
/// </value>
/// <remarks>
/// is the smallest number of attachments required to qualify for
/// the attachment criteria.Attachment filtering in Jospa is not
/// word or expression based, but file-type based: this criteria
/// will filter messages by checking if at least MinNumber
/// attachments are contained in the message body and do not belong
/// to the pre-defined list of file types for trusted and
/// allowed content.
/// </remarks>
    public long MinNumber
    {
        get
        {
            // This is the minimum count of attachments, outside the allowed file types, that a
            // message needs to match the criterion. With 3, a message with 2 such attachments does
            // not match.
            return this.m_lngMinNumber;
        }
        set
        {
            // The old value is passed to change tracking before it is replaced.
            this.SetChanged(MemberSchema.MinNumber,
                this.m_lngMinNumber, value);
            this.m_lngMinNumber = value;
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
        public SpamDCAttas()
        {
            // A new instance starts at 0.
            this.m_lngMinNumber = 0L;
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
        public SpamDCAttas(SpamDCAttas other)
            : base((SpamDefCritBase) other)
        {
            // Copies the threshold. The inherited columns come from the base constructor.
            this.m_lngMinNumber = other.m_lngMinNumber;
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
            // Passing false ensures MinNumber is registered before the schema is returned.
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
                // Returns the cached field. It is null until a static schema accessor has run.
                return _schema;
            }
        }

#endregion

/// <summary>
/// Clone a SpamDCAttas instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCAttas
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamDCAttas Clone()
        {
            // The cast holds because CloneRFL here always builds a SpamDCAttas.
            return ((SpamDCAttas) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCAttas
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // The clone holds exactly what the copy constructor copies.
            return new SpamDCAttas(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamDCAttas.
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
            // Created once with the class key "spdcat".
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spdcat",
                    "SpamDCAttas",
                    "urn:schemas:group-ag:content-classes:spamdcattas",
                    "SpamDCAttas", typeof(SpamDCAttas).Namespace);
            }
            // The block below runs only the first time completion is requested.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is completed first, so the inherited elements exist before MinNumber
                // is added.
                _schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spdcat";
                // The third argument is 0, the same value the constructor uses.
                MemberSchema.MinNumber = _schema.AddSchemaElement(
                    typeof(long), "MinNumber", 0L);
                // Set last, so a failure part way through leaves the schema open for a retry.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamDCAttas.
/// </summary>
/// <returns>
/// A new instance of SpamDCAttas.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamDCAttas. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // New instances come from the resetting constructor.
            return new SpamDCAttas();
        }

#endregion
    }

#endregion
}
