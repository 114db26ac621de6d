namespace TC
{
    using MelvoRa.Gemini;

#region  SpamDCBlackList

/// <summary>
/// This is the C# object relation class for the table TC.JOSpcBLl.
/// </summary>
/// <remarks>
/// This class catches messages sent from black-listed mail
/// addresses. A black listed address is in fact considered spam just
/// because it is in a specific list. Black list must be a
/// AddressList.
/// </remarks>
    public class SpamDCBlackList : SpamDefCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpcBLl'.
/// </summary>
        public class MemberSchema : SpamDefCritBase.MemberSchema
        {
/// <summary>
/// The schema element of the column 'TC::JOSpcBLl::BlackList_RefID'.
/// </summary>
            public static SellenorRFLSchemaElement BlackList
            {
                // Assigned once, inside InitSchema.
                get;
                internal set;
            }
        }

#region C# variable & property definitions

#region m_refBlackList / BlackList

/// <summary>
/// The member variable that represents the object
/// referenced by 'TC::JOSpcBLl::BlackList_RefID'.
/// </summary>
/// <remarks>
/// This variable is used to cache the 
/// object referenced by the column 'TC::JOSpcBLl::BlackList_RefID'.
/// </remarks>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refBlackList;

/// <summary>
/// This property allows to get and set the object
/// referenced by 'TC::JOSpcBLl::BlackList_RefID'.
/// </summary>
/// <value>
/// The referenced object of type AddressList.
/// </value>
/// <remarks>
/// This property is an object-oriented accessor for the column
/// 'TC::JOSpcBLl::BlackList_RefID'.
/// The black list construct derived from AddressList
/// class.
/// </remarks>
        public AddressList BlackList
        {
            get
            {
                // The list is looked up through the context on every read. Only the id is kept on
                // this object.
                return Contexts.GetInstance<AddressList>(
                    this.DBContext, this.m_refBlackList);
            }
            set
            {
                // The object is turned into its id, and only the id is stored. The BlackList_RefID
                // setter writes to the same field.
                long lngBlackList = Contexts.GetObjectID(value);
                // Both accessors record their change under the one BlackList element.
                this.SetChanged(MemberSchema.BlackList,
                    this.m_refBlackList, lngBlackList);
                this.m_refBlackList = lngBlackList;
            }
        }

/// <summary>
/// This property allows to get and set the reference
/// identifier of 'TC::JOSpcBLl::BlackList_RefID'.
/// </summary>
/// <value>
/// The reference id to object BlackList.
/// </value>
/// <remarks>
/// This property is an rfl-oriented accessor for the column
/// 'TC::JOSpcBLl::BlackList_RefID'.The black list construct derived from AddressList
/// class.
/// </remarks>
        public long BlackList_RefID
        {
            get
            {
                return this.m_refBlackList;
            }
            set
            {
                // Setting the id directly skips the object lookup but is still tracked.
                this.SetChanged(MemberSchema.BlackList,
                    this.m_refBlackList, value);
                this.m_refBlackList = value;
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
        public SpamDCBlackList()
        {
            // A new instance has no black list reference (0).
            this.m_refBlackList = 0L;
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
        public SpamDCBlackList(SpamDCBlackList other)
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
                // Passing false returns a schema that already includes the BlackList relation.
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
            // With true, the relation element may not be registered yet when the schema is
            // returned.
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
/// Clone a SpamDCBlackList instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCBlackList
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamDCBlackList Clone()
        {
            // The cast holds because CloneRFL builds a SpamDCBlackList.
            return ((SpamDCBlackList) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCBlackList
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // The clone carries only what the copy constructor copies.
            return new SpamDCBlackList(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamDCBlackList.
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
            // Created once with the class key "spdcbl".
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spdcbl",
                    "SpamDCBlackList",
                    "urn:schemas:group-ag:content-classes:spamdcblacklist",
                    "SpamDCBlackList", typeof(SpamDCBlackList).Namespace);
            }
            // Completion runs once.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is completed before this class adds its relation.
                _schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spdcbl";
                // The address list schema is only created here, not completed, so that completion
                // does not recurse. "SpamBlackList" names the reverse side of the relation.
                MemberSchema.BlackList = _schema.AddRelationSchemaElement(
                    typeof(AddressList), "BlackList_RefID",
                    AddressList.GetRFLClassSchema(true), "SpamBlackList");
                MemberSchema.BlackList.Tags["aggregate"] = "aggregate";
                MemberSchema.BlackList.Tags["gemini::reftype"] = "single";
                // Both sides are tagged "single", so one criterion points to one list and the list
                // points back to one criterion.
                MemberSchema.BlackList.Tags["gemini::reversereftype"] = "single";
                // Set last, so a partial failure is retried on the next call.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamDCBlackList.
/// </summary>
/// <returns>
/// A new instance of SpamDCBlackList.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamDCBlackList. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory uses the resetting constructor.
            return new SpamDCBlackList();
        }

#endregion
    }

#endregion
}
