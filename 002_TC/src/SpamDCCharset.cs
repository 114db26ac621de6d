namespace TC
{
    using MelvoRa.Gemini;

#region  SpamDCCharset

/// <summary>
/// This is the C# object relation class for the table TC.JOSpcCHa.
/// </summary>
/// <remarks>
/// This class performs a character set check. In a message subject,
/// some characters must belong to a suspicious set in order for the
/// subject to be considered as spam.
/// </remarks>
    public class SpamDCCharset : SpamDefCritBase
    {
/// <summary>
/// This class contains constants for all simple attributes
/// defined in the database context 'TC::JOSpcCHa'.
/// </summary>
        public class MemberSchema : SpamDefCritBase.MemberSchema
        {
/// <summary>
/// The schema element of the set 'TC::JOSpcCHa::CharsetLists'.
/// </summary>
            public static SellenorRFLSchemaElement CharsetLists
            {
                // Assigned once during InitSchema. It describes a link through a table rather than
                // a column.
                get;
                internal set;
            }
        }

#region C# variable & property definitions

#region CharsetLists

/// <summary>
/// This property allows to get and set values to the 
/// set 'TC::JOSpcCHa::CharsetLists'.
/// </summary>
/// <value>
/// The collection of referenced objects.
/// </value>
/// <remarks>
/// This variable contains a collection of all collections of characters
/// that represent a character set. Each criteria in this collection
/// contains such a set of characters. If the subject of a mail contains
/// only characters that translate into any of the characters contained
/// in a character set, then the mail is considered spam.A WordList is a set of characters.
/// Note that one word may represent a set of "forbidden" or "allowed"
/// characters.
/// </remarks>
    public MelvoRa.Gemini.SellenorDBCollection<WordList> CharsetLists
    {
        get
        {
            // The lists are read through the MNWord_DCCharsets link table by this object's
            // ObjectID. There is no cached field, so every read queries the context.
            return MelvoRa.Gemini.Contexts.GetInstancesMN<WordList, MNWord_DCCharsets>(this.DBContext,
                MNWord_DCCharsets.GetRFLClassSchema(true), MNWord_DCCharsets.MemberSchema.CharsetCrit,
                this.ObjectID, MNWord_DCCharsets.MemberSchema.Charsetlist);
        }
        set
        {
            // REPLACE makes the given collection the whole set, dropping links that are not in it.
            // The links are keyed on ObjectID, so they only match stored rows when this object has
            // an id.
            MelvoRa.Gemini.Contexts.MaintainInstancesMN(this.DBContext,
                value, MNWord_DCCharsets.GetRFLClassSchema(true),
                MNWord_DCCharsets.MemberSchema.CharsetCrit,
                this.ObjectID, MNWord_DCCharsets.MemberSchema.Charsetlist,
                Contexts.MaintenanceMode.Set);
        }
    }

/// <summary>
/// This function will add some objects to the collection
/// set 'TC::JOSpcCHa::CharsetLists'.
/// </summary>
/// <remarks>
/// This variable contains a collection of all collections of characters
/// that represent a character set. Each criteria in this collection
/// contains such a set of characters. If the subject of a mail contains
/// only characters that translate into any of the characters contained
/// in a character set, then the mail is considered spam.A WordList is a set of characters.
/// Note that one word may represent a set of "forbidden" or "allowed"
/// characters.
/// </remarks>
        public void CharsetListsAdd(SellenorDBCollection<WordList> others)
        {
            // ADD keeps the existing links and adds the given lists.
            Contexts.MaintainInstancesMN(this.DBContext,
                others, MNWord_DCCharsets.GetRFLClassSchema(true),
                MNWord_DCCharsets.MemberSchema.CharsetCrit, this.ObjectID,
                MNWord_DCCharsets.MemberSchema.Charsetlist,
                Contexts.MaintenanceMode.Add);
        }
        
/// <summary>
/// This function will remove some objects to the collection
/// set 'TC::JOSpcCHa::CharsetLists'.
/// </summary>
/// <remarks>
/// This variable contains a collection of all collections of characters
/// that represent a character set. Each criteria in this collection
/// contains such a set of characters. If the subject of a mail contains
/// only characters that translate into any of the characters contained
/// in a character set, then the mail is considered spam.A WordList is a set of characters.
/// Note that one word may represent a set of "forbidden" or "allowed"
/// characters.
/// </remarks>
        public void CharsetListsRemove(SellenorDBCollection<WordList> others)
        {
            // REMOVE deletes only the links to the given lists.
            Contexts.MaintainInstancesMN(this.DBContext,
                others, MNWord_DCCharsets.GetRFLClassSchema(true),
                MNWord_DCCharsets.MemberSchema.CharsetCrit, this.ObjectID,
                MNWord_DCCharsets.MemberSchema.Charsetlist,
                Contexts.MaintenanceMode.Remove);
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
        public SpamDCCharset()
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
        public SpamDCCharset(SpamDCCharset other)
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
                // Passing false ensures the CharsetLists relation is registered.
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
            // Completion registers the link table element as well.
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
/// Clone a SpamDCCharset instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCCharset
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        public SpamDCCharset Clone()
        {
            // The cast holds because CloneRFL builds a SpamDCCharset.
            return ((SpamDCCharset) CloneRFL());
        }

/// <summary>
/// Clone the RFL entity.Clone a SellenorReflection instance.
/// </summary>
/// <returns>
/// A the clone of this instance.
/// </returns>
/// <remarks>
/// Use this function to clone this instance to a new SpamDCCharset
/// instance. 
/// </remarks>
/// <seealso cref="Group.Gemini.SellenorReflection" />
        override public SellenorReflection CloneRFL()
        {
            // The clone carries only the inherited columns. The character set links live in the
            // link table and are not part of this object's fields.
            return new SpamDCCharset(this);
        }

#region Private Static Initializer functions

/// <summary>
/// The static reflection schema of the class SpamDCCharset.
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
            // Created once with the class key "spdcch".
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL), "spdcch",
                    "SpamDCCharset",
                    "urn:schemas:group-ag:content-classes:spamdccharset",
                    "SpamDCCharset", typeof(SpamDCCharset).Namespace);
            }
            // Completion runs once.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "spdcch";
                // This is a pure relation, with no column on this table. It is stored in
                // MNWord_DCCharsets, where "CharsetCrit" points to this criterion and
                // "Charsetlist" points to the word list.
                MemberSchema.CharsetLists = _schema.AddPureRelationElement(
                    "CharsetLists", MNWord_DCCharsets.GetRFLClassSchema(true),
                    "CharsetCrit", "Charsetlist");
                // These tags repeat the link table name and the reference column for consumers
                // that read the schema.
                MemberSchema.CharsetLists.Tags["classkey"] = "wordsdcch";
                MemberSchema.CharsetLists.Tags["mntablename"] = "MNWord_DCCharsets";
                MemberSchema.CharsetLists.Tags["mnreferencename"] = "CharsetCrit";
                MemberSchema.CharsetLists.Tags["gemini::reftype"] = "multi";
                // Marked "multi" on this side and "mn" on the reverse side, so each side can hold
                // many of the other.
                MemberSchema.CharsetLists.Tags["gemini::reversereftype"] = "mn";
                // Set last, so a failure retries on the next call.
                _schema.Complete = true;
            }
        }

/// <summary>
/// Callback function that is used by the factory class to create
/// instances of SpamDCCharset.
/// </summary>
/// <returns>
/// A new instance of SpamDCCharset.
/// </returns>
/// <remarks>
/// This function is used by the factory class to create
/// new instances of the class SpamDCCharset. Note that this
/// function object is a static function, since we don't have
/// any instance that we could create the function from.
/// </remarks>
        private static SellenorReflection CreateRFL()
        {
            // The factory uses the empty constructor.
            return new SpamDCCharset();
        }

#endregion
    }

#endregion
}
