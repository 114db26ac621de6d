namespace TC
{
    using MelvoRa.Gemini;

#region  SpamDCOutlookWhiteList

/// <summary>
/// This is the C# object relation class for the table TC.JOSpcOWL.
/// </summary>
/// <remarks>
/// This class is related to whitelists construction. If a mail
/// builder configuration element is installed as an Outlook whitelist
/// (see Whitelist UI page of Jospa) then this criteria is used.
/// </remarks>
    public class SpamDCOutlookWhiteList : SpamDefCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpcOWL'.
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
        public SpamDCOutlookWhiteList()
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
        public SpamDCOutlookWhiteList(SpamDCOutlookWhiteList other)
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
                // This class has no columns of its own, so completion only links the parent and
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
/// Clone a SpamDCOutlookWhiteList instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCOutlookWhiteList
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamDCOutlookWhiteList Clone()
        {
            // The cast holds because CloneRFL builds a SpamDCOutlookWhiteList.
            return ((SpamDCOutlookWhiteList) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCOutlookWhiteList
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // Only the inherited columns are copied.
            return new SpamDCOutlookWhiteList(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamDCOutlookWhiteList.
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
            // Created once with the class key "spdcowl".
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spdcowl",
                    "SpamDCOutlookWhiteList",
                    "urn:schemas:group-ag:content-classes:spamdcoutlookwhitelist",
                    "SpamDCOutlookWhiteList", typeof(SpamDCOutlookWhiteList).Namespace);
            }
            // Completion runs once.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent schema is completed first, because it supplies all the columns.
                _schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spdcowl";
                // Set last, so a failure leaves the schema open for a retry.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamDCOutlookWhiteList.
/// </summary>
/// <returns>
/// A new instance of SpamDCOutlookWhiteList.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamDCOutlookWhiteList. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory uses the empty constructor.
            return new SpamDCOutlookWhiteList();
        }

#endregion
    }

#endregion
}
