/*
 * Represents a link row between two AddressListBase objects, one held as Child and one as Parent,
 * each stored only as a 64-bit object ID. A lazily built static schema describes the two ID
 * columns and the reverse names ParentList and ChildrenList. The typed properties report edits
 * through the elements kept in the nested MemberSchema class. The object-valued properties
 * translate between loaded instances and IDs through Contexts and the entity's DBContext, while
 * the _RefID properties read and write the IDs directly. New instances come from the CreateRFL
 * factory or from cloning.
 */
using System;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
    public class MNALBA_ALBA : SellenorDBEntityTCMN
    {
        #region tags

        /// <summary>
        /// Builds the schema in two stages. The bare object is created on the first call whatever
        /// the flag says. Its parent, tags and elements are filled only when ignoreInitialization
        /// is false and Complete is not yet set. Passing true therefore hands out the unpopulated
        /// schema, which is how other classes reference this one while building their own.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "alalba", "MNALBA_ALBA", "urn:schemas:group-ag:content-classes:mnalba_alba", "MNALBA_ALBA", typeof(MNALBA_ALBA).Namespace);
            }
            if (ignoreInitialization || _schema.Complete) { return; }

            _schema.Parent = SellenorDBEntityTCMN.ClassSchema;

            _schema.Tags["classkey"] = "alalba";
            _schema.Tags["gemini::generated"] = @"true";

            // Relations
            // [Child] (AddressListBase)
            MNALBA_ALBA.MemberSchema.Child = _schema.AddRelationSchemaElement(typeof(AddressListBase), "Child_RefID", AddressListBase.GetRFLClassSchema(true), "ParentList");
            MNALBA_ALBA.MemberSchema.Child.Tags["gemini::reversereftype"] = @"multi";
            MNALBA_ALBA.MemberSchema.Child.Tags["gemini::reftype"] = @"mn";
            // [Parent] (AddressListBase)
            MNALBA_ALBA.MemberSchema.Parent = _schema.AddRelationSchemaElement(typeof(AddressListBase), "Parent_RefID", AddressListBase.GetRFLClassSchema(true), "ChildrenList");
            MNALBA_ALBA.MemberSchema.Parent.Tags["gemini::reversereftype"] = @"multi";
            MNALBA_ALBA.MemberSchema.Parent.Tags["gemini::reftype"] = @"mn";

            // Set last, so every later call returns at the check above instead of adding the
            // elements a second time.
            _schema.Complete = true;
        }
        #endregion
        #region member variables

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_refChild;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Int64 m_refParent;

        private static SellenorRFLSchema _schema;

        #endregion
        #region constructor/destructor

        /// <summary>
        /// Both IDs start at 0 until a partner is assigned through one of the properties below.
        /// </summary>
        public MNALBA_ALBA() : base()
        {
            m_refChild = 0;
            m_refParent = 0;
        }

        public MNALBA_ALBA(MNALBA_ALBA other) : base(other)
        {
        }
        #endregion
        #region initializer

        #endregion
        #region properties

        #endregion

        /// <summary>
        /// The child.
        /// </summary>
        public AddressListBase Child
        {
            // Loads the AddressListBase for the stored ID through this entity's DBContext on each
            // read; only the ID is kept in the object.
            get { return Contexts.GetInstance<AddressListBase>(this.DBContext, m_refChild); }
            set
            {
                // The instance is converted to its object ID first, and SetChanged receives the
                // old ID and the new one before the field is overwritten, so these two steps must
                // stay in this order.
                var currentID = Contexts.GetObjectID(value);
                this.SetChanged(MemberSchema.Child, m_refChild, currentID);
                m_refChild = currentID;
            }
        }

        /// <summary>
        /// ObjectID of the child. Faster access without underlying type deserialization.
        /// </summary>
        public System.Int64 Child_RefID
        {
            get { return m_refChild; }
            set
            {
                // Writes the ID without loading any AddressListBase; it records the change through
                // the same Child element as the object-valued setter.
                this.SetChanged(MemberSchema.Child, m_refChild, value);
                m_refChild = value;
            }
        }

        /// <summary>
        /// The parent.
        /// </summary>
        public AddressListBase Parent
        {
            get { return Contexts.GetInstance<AddressListBase>(this.DBContext, m_refParent); }
            set
            {
                var currentID = Contexts.GetObjectID(value);
                this.SetChanged(MemberSchema.Parent, m_refParent, currentID);
                m_refParent = currentID;
            }
        }

        /// <summary>
        /// ObjectID of the parent. Faster access without underlying type deserialization.
        /// </summary>
        public System.Int64 Parent_RefID
        {
            get { return m_refParent; }
            set
            {
                this.SetChanged(MemberSchema.Parent, m_refParent, value);
                m_refParent = value;
            }
        }

        /// <summary>
        /// Static access passes false, so reading it fully builds the schema.
        /// </summary>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// RFL only - Use ClassSchema for static access or GetSchema().
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        public MNALBA_ALBA Clone()
        {
            return ((MNALBA_ALBA)(this.CloneRFL()));
        }

        /// <summary>
        /// RFL only - Use Clone().
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new MNALBA_ALBA(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new MNALBA_ALBA();
        }
		
		/// <summary>
		/// Hides the base MemberSchema. InitSchema assigns these elements, and the setters above
		/// pass them to SetChanged, so ClassSchema or GetRFLClassSchema(false) must have run before
		/// they hold anything but null.
		/// </summary>
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Child { get; internal set; } /* R */
			public static SellenorRFLSchemaElement Parent { get; internal set; } /* R */
		} // class MemberSchema
    } // class MNALBA_ALBA
} // TC
