/*
 * Defines the override object attached to an AddressListGlobal. It holds its own multiline
 * Patterns string, a ChildrenList of AddressListBase objects kept in MNALGLOV_ALBA link rows, and
 * the ObjectID of its AddressListGlobal. Original is the stored side of the one-to-one pair with
 * AddressListGlobal.Override. The ID lives in m_refOriginal and is exposed as an object through
 * Original and as a raw long through Original_RefID; both setters report changes against the same
 * schema element. The schema is built lazily like the other classes, with TenantOverride as
 * parent.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using System.Collections.Generic;
using System.Linq;

namespace TC
{
    /// <summary>
    /// AddressListGlobalOverride represents content class alglov
    /// </summary>
    public class AddressListGlobalOverride : TenantOverride
    {
        #region Constructors

        public AddressListGlobalOverride() : base()
        {
            // m_refOriginal starts at 0 until one of the two setters assigns an ID.
            m_wstrPatterns = "";
            m_refOriginal = 0;
        }

        public AddressListGlobalOverride(AddressListGlobalOverride other) : base(other)
        {
            m_wstrPatterns = other.m_wstrPatterns;
        }

        #endregion
        #region Class Schema

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPatterns;

        /// <summary>
        /// Holds the ObjectID of the linked AddressListGlobal, not the object itself. Original
        /// resolves it through Contexts on every read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refOriginal;

        /// <summary>
        /// Definition of the Schema class
        /// </summary>
        public class MemberSchema : TenantOverride.MemberSchema
        {
            static public SellenorRFLSchemaElement Patterns { get; internal set; }
            static public SellenorRFLSchemaElement ChildrenList { get; internal set; }
            static public SellenorRFLSchemaElement Original { get; internal set; }
        }

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Initialize the class schema
        /// </summary>
        /// <param name="ignoreInitialization">dont set _schema.Complete = true, just initialize or extend it, used in child classes</param>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "alglov", "AddressListGlobalOverride", "urn:schemas:group-ag:content-classes:addresslistglobaloverride", "AddressListGlobalOverride", typeof(AddressListGlobalOverride).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				_schema.Parent = TenantOverride.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "alglov";
				
				_schema.Tags["language"] = "lss";

                MemberSchema.Patterns = _schema.AddSchemaElement(typeof(string), "Patterns", 0);
				MemberSchema.Patterns.Tags["EditHint"] = "MULTILINE";

				
                // Uses the same MNALGLOV_ALBA link schema as AddressListBase.ParentListOverride,
                // but from the Parent end, so one link row appears in both collections.
                MemberSchema.ChildrenList = _schema.AddPureRelationElement("ChildrenList", MNALGLOV_ALBA.GetRFLClassSchema(true), "Parent", "Child");
				MemberSchema.ChildrenList.Tags["classkey"] = "alglovalba";
				MemberSchema.ChildrenList.Tags["mnreferencename"] = "Parent";
				MemberSchema.ChildrenList.Tags["gemini::reftype"] = "multi";
				MemberSchema.ChildrenList.Tags["gemini::reversereftype"] = "mn";

				
                // Unlike the pure relation elements, this is a stored member named Original_RefID,
                // paired with AddressListGlobal's Override element. AddressListGlobal's schema is
                // requested with true, which only creates it, mirroring AddressListGlobal's own
                // call for this schema.
                MemberSchema.Original = _schema.AddRelationSchemaElement(typeof(AddressListGlobal), "Original_RefID", AddressListGlobal.GetRFLClassSchema(true), "Override");
				MemberSchema.Original.Tags["aggregate"] = "aggregate";
				MemberSchema.Original.Tags["gemini::reftype"] = "single";
				MemberSchema.Original.Tags["gemini::reversereftype"] = "single";

				
				_schema.Complete = true;
            }
        }
        #endregion

        #region Members Accessors

        /// <summary>
        /// Set/Get the Patterns member which represents [label: Patterns, datatype: string]
        /// </summary>
        public string Patterns
        {
            get
            {
                return m_wstrPatterns;
            }
            set
            {
                SetChanged(MemberSchema.Patterns, m_wstrPatterns, value);
                m_wstrPatterns = value;
            }
        }

		
		/// <summary>
		/// Set/Get the ChildrenList
		/// </summary>
		public SellenorDBCollection<AddressListBase> ChildrenList
		{
			get
			{
				return Contexts.GetInstancesMN<AddressListBase, MNALGLOV_ALBA>(DBContext, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Parent, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Child);
			}
			set
			{
				Contexts.MaintainInstancesMN<AddressListBase>(DBContext, value, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Parent, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Child, Contexts.MaintenanceMode.Set);
			}
		}

        /// <summary>
        /// Add entries to the ChildrenList
        /// </summary>
        public void ChildrenListAdd(SellenorDBCollection<AddressListBase> others)
        {
			Contexts.MaintainInstancesMN<AddressListBase>(DBContext, others, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Parent, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Child, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Remove entries from the ChildrenList
        /// </summary>
        public void ChildrenListRemove(SellenorDBCollection<AddressListBase> others)
        {
			Contexts.MaintainInstancesMN<AddressListBase>(DBContext, others, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Parent, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Child, Contexts.MaintenanceMode.Remove);
        }
		
		/// <summary>
		/// Set/Get the Original
		/// </summary>
		public AddressListGlobal Original
		{
			get
			{
				// Resolves the stored ID through Contexts on each read, so a value written through
				// Original_RefID is seen here on the next get.
				return Contexts.GetInstance<AddressListGlobal>(DBContext, m_refOriginal);
			}
			set
			{
				// Converts the object to its ObjectID through Contexts.GetObjectID.
				// AddressListGlobal.Override takes this path, passing null to detach an override
				// and the global list to attach one.
				var newVal = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Original, m_refOriginal, newVal);
				m_refOriginal = newVal;
			}
		}

        /// <summary>
        /// Set/Get the Original_RefID ObjectID
        /// </summary>
        public long Original_RefID
        {
            get
            {
                return m_refOriginal;
            }
            set
            {
                // Writes the raw ID directly and reports against the same Original element as the
                // object setter, so both setters change one member.
                SetChanged(MemberSchema.Original, m_refOriginal, value);
                m_refOriginal = value;
            }
        }
		
        #endregion
        #region Schema


        static public SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }


        static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }


        /// <summary>
        /// Returns the field without initializing, so ClassSchema or GetRFLClassSchema(false) must
        /// have run first.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        /// <summary>
        /// provide Clone functionality that returns exactly this type
        /// </summary>
        /// <returns>new copy of class</returns>
        new public AddressListGlobalOverride Clone()
        {
            return (AddressListGlobalOverride)CloneRFL();
        }

        /// <summary>
        /// clone the class
        /// </summary>
        /// <returns>clone as SellenorReflection</returns>
        override public SellenorReflection CloneRFL()
        {
            // The copy receives Patterns through the copy constructor. ChildrenList has no field
            // and is looked up by ObjectID on each access.
            return new AddressListGlobalOverride(this);
        }

        /// <summary>
        /// Create method used to instantiate this class
        /// </summary>
        /// <returns>new class</returns>
        private static SellenorReflection CreateRFL()
        {
            return new AddressListGlobalOverride();
        }
        #endregion
    }
}
