namespace TC
{
    using MelvoRa.Gemini;

#region  SpamDCGTUBE

/// <summary>
/// This is the C# object relation class for the table TC.JOSpcGTu.
/// </summary>
/// <remarks>
/// This class is a Jospa criteria that checks for a GTUBE message
/// in message contents. GTUBE is a Spam Assassin feature that will
/// mark a mail as spam when it detects a GTUBE sequence in the message
/// body. 
/// </remarks>
    public class SpamDCGTUBE : SpamDefCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpcGTu'.
/// </summary>
        public class MemberSchema : SpamDefCritBase.MemberSchema
        {
        }

        /// <summary>
        /// The base constructor.
        /// </summary>
/// <remarks>
/// This constructor will reset all members of the object.
/// Inheriting classes will also reset all members of this
/// instance.
/// </remarks>
        public SpamDCGTUBE()
        {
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
        public SpamDCGTUBE(SpamDCGTUBE other)
            : base((SpamDefCritBase) other)
        {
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
                // This class has no columns of its own. Completion links the parent schema and
                // sets the class key.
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
            // Passing false completes the schema before it is returned.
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
/// Clone a SpamDCGTUBE instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCGTUBE
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamDCGTUBE Clone()
        {
            // The cast holds because CloneRFL builds a SpamDCGTUBE.
            return ((SpamDCGTUBE) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCGTUBE
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // Only the inherited columns are copied.
            return new SpamDCGTUBE(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamDCGTUBE.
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
            // Created once with the class key "spdcgtu".
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spdcgtu",
                    "SpamDCGTUBE",
                    "urn:schemas:group-ag:content-classes:spamdcgtube",
                    "SpamDCGTUBE", typeof(SpamDCGTUBE).Namespace);
            }
            // Completion runs once.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent schema is completed first, because it supplies all the columns.
                _schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spdcgtu";
                // Set last, so a failure leaves the schema open for a retry.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamDCGTUBE.
/// </summary>
/// <returns>
/// A new instance of SpamDCGTUBE.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamDCGTUBE. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory uses the empty constructor.
            return new SpamDCGTUBE();
        }

#endregion
    }

#endregion
}
