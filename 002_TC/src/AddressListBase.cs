/*
 * Defines a stored entity with one multiline string, Patterns, and three many-to-many link
 * collections. ChildrenList and ParentList use the same MNALBA_ALBA link schema from opposite
 * ends, and ParentListOverride uses MNALGLOV_ALBA. A static schema is built lazily through
 * InitSchema, which registers the parent schema, the tags and one element per member. Property
 * setters pass those elements to SetChanged, and relation accessors pass the link schemas to the
 * Contexts helpers. Subclasses point their own schema's Parent at this one, and cloning goes
 * through the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using System.Collections.Generic;
using System.Linq;

namespace TC
{
    /// <summary>
    /// AddressListBase represents content class alba
    /// </summary>
    public class AddressListBase : SellenorDBEntityTC
    {
        #region Constructors

        public AddressListBase() : base()
        {
            m_wstrPatterns = "";
        }

        /// <summary>
        /// Copy constructor used by CloneRFL. It passes the source to base(other), then copies
        /// Patterns. The relation collections have no backing fields and are read through Contexts
        /// on each access, so there is nothing more to copy.
        /// </summary>
        public AddressListBase(AddressListBase other) : base(other)
        {
            m_wstrPatterns = other.m_wstrPatterns;
        }

        #endregion
        #region Class Schema

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPatterns;

        /// <summary>
        /// Definition of the Schema class
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// These handles are assigned only in InitSchema's completing branch. They stay null
            /// until GetRFLClassSchema(false) or ClassSchema has run for this class.
            /// </summary>
            static public SellenorRFLSchemaElement Patterns { get; internal set; }
            static public SellenorRFLSchemaElement ChildrenList { get; internal set; }
            static public SellenorRFLSchemaElement ParentList { get; internal set; }
            static public SellenorRFLSchemaElement ParentListOverride { get; internal set; }
        }

        /// <summary>
        /// Shared by all instances of this class. Each subclass declares its own static _schema, so
        /// this field holds only the AddressListBase schema.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Initialize the class schema
        /// </summary>
        /// <param name="ignoreInitialization">dont set _schema.Complete = true, just initialize or extend it, used in child classes</param>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Creating and completing are split. A call with ignoreInitialization true only makes
            // sure the object exists, so other schemas can take a reference to it without running
            // the full setup. This file does the same with MNALBA_ALBA.GetRFLClassSchema(true).
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "alba", "AddressListBase", "urn:schemas:group-ag:content-classes:addresslistbase", "AddressListBase", typeof(AddressListBase).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				// The parent is requested with false, so its own full setup runs. The link schemas
				// below are requested with true, which only creates them.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "alba";
				
				_schema.Tags["language"] = "lss";

                MemberSchema.Patterns = _schema.AddSchemaElement(typeof(string), "Patterns", 0);
				MemberSchema.Patterns.Tags["EditHint"] = "MULTILINE";

				
                // ChildrenList and ParentList share the MNALBA_ALBA link schema with the end names
                // swapped. Here this object is on the Parent end and the listed objects are on the
                // Child end; ParentList reverses that. So one link row shows up in the parent's
                // ChildrenList and in the child's ParentList.
                MemberSchema.ChildrenList = _schema.AddPureRelationElement("ChildrenList", MNALBA_ALBA.GetRFLClassSchema(true), "Parent", "Child");
				MemberSchema.ChildrenList.Tags["classkey"] = "alalba";
				MemberSchema.ChildrenList.Tags["mnreferencename"] = "Parent";
				MemberSchema.ChildrenList.Tags["LNDEmbedded"] = "true";
				MemberSchema.ChildrenList.Tags["gemini::reftype"] = "multi";
				MemberSchema.ChildrenList.Tags["gemini::reversereftype"] = "mn";

				
                MemberSchema.ParentList = _schema.AddPureRelationElement("ParentList", MNALBA_ALBA.GetRFLClassSchema(true), "Child", "Parent");
				MemberSchema.ParentList.Tags["mnreferencename"] = "Child";
				MemberSchema.ParentList.Tags["mntablename"] = "MNALBA_ALBA";
				MemberSchema.ParentList.Tags["LNDEmbedded"] = "true";
				MemberSchema.ParentList.Tags["gemini::reftype"] = "multi";
				MemberSchema.ParentList.Tags["gemini::reversereftype"] = "mn";

				
                // This uses a second link schema, MNALGLOV_ALBA, with this object on the Child
                // end. AddressListGlobalOverride.ChildrenList uses the same link schema from its
                // Parent end.
                MemberSchema.ParentListOverride = _schema.AddPureRelationElement("ParentListOverride", MNALGLOV_ALBA.GetRFLClassSchema(true), "Child", "Parent");
				MemberSchema.ParentListOverride.Tags["mnreferencename"] = "Child";
				MemberSchema.ParentListOverride.Tags["mntablename"] = "MNALGLOV_ALBA";
				MemberSchema.ParentListOverride.Tags["LNDEmbedded"] = "true";
				MemberSchema.ParentListOverride.Tags["gemini::reftype"] = "multi";
				MemberSchema.ParentListOverride.Tags["gemini::reversereftype"] = "mn";

				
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
                // SetChanged is given the old and the new value before the field is overwritten.
                // Swapping these two lines would pass the new value as the old one.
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
				// Passes the link schema, the end that must hold this ObjectID (Parent) and the
				// end to return (Child). Nothing is cached here, so each get calls Contexts again.
				return Contexts.GetInstancesMN<AddressListBase, MNALBA_ALBA>(DBContext, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Parent, this.ObjectID, MNALBA_ALBA.MemberSchema.Child);
			}
			set
			{
				// Assignment calls MaintainInstancesMN in Set mode. ChildrenListAdd and
				// ChildrenListRemove pass the same arguments in Add and Remove mode; only the mode
				// differs.
				Contexts.MaintainInstancesMN<AddressListBase>(DBContext, value, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Parent, this.ObjectID, MNALBA_ALBA.MemberSchema.Child, Contexts.MaintenanceMode.Set);
			}
		}

        /// <summary>
        /// Add entries to the ChildrenList
        /// </summary>
        public void ChildrenListAdd(SellenorDBCollection<AddressListBase> others)
        {
			Contexts.MaintainInstancesMN<AddressListBase>(DBContext, others, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Parent, this.ObjectID, MNALBA_ALBA.MemberSchema.Child, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Remove entries from the ChildrenList
        /// </summary>
        public void ChildrenListRemove(SellenorDBCollection<AddressListBase> others)
        {
			Contexts.MaintainInstancesMN<AddressListBase>(DBContext, others, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Parent, this.ObjectID, MNALBA_ALBA.MemberSchema.Child, Contexts.MaintenanceMode.Remove);
        }
		
		/// <summary>
		/// Set/Get the ParentList
		/// </summary>
		public SellenorDBCollection<AddressListBase> ParentList
		{
			get
			{
				// Same link schema as ChildrenList with the ends reversed: this ObjectID is
				// matched on Child and the Parent end is returned.
				return Contexts.GetInstancesMN<AddressListBase, MNALBA_ALBA>(DBContext, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Child, this.ObjectID, MNALBA_ALBA.MemberSchema.Parent);
			}
			set
			{
				Contexts.MaintainInstancesMN<AddressListBase>(DBContext, value, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Child, this.ObjectID, MNALBA_ALBA.MemberSchema.Parent, Contexts.MaintenanceMode.Set);
			}
		}

        /// <summary>
        /// Add entries to the ParentList
        /// </summary>
        public void ParentListAdd(SellenorDBCollection<AddressListBase> others)
        {
			Contexts.MaintainInstancesMN<AddressListBase>(DBContext, others, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Child, this.ObjectID, MNALBA_ALBA.MemberSchema.Parent, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Remove entries from the ParentList
        /// </summary>
        public void ParentListRemove(SellenorDBCollection<AddressListBase> others)
        {
			Contexts.MaintainInstancesMN<AddressListBase>(DBContext, others, MNALBA_ALBA.GetRFLClassSchema(true), MNALBA_ALBA.MemberSchema.Child, this.ObjectID, MNALBA_ALBA.MemberSchema.Parent, Contexts.MaintenanceMode.Remove);
        }
		
		/// <summary>
		/// Set/Get the ParentListOverride
		/// </summary>
		public SellenorDBCollection<AddressListGlobalOverride> ParentListOverride
		{
			get
			{
				// The element type is AddressListGlobalOverride because the MNALGLOV_ALBA link
				// joins that class to this one.
				return Contexts.GetInstancesMN<AddressListGlobalOverride, MNALGLOV_ALBA>(DBContext, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Child, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Parent);
			}
			set
			{
				Contexts.MaintainInstancesMN<AddressListGlobalOverride>(DBContext, value, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Child, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Parent, Contexts.MaintenanceMode.Set);
			}
		}

        /// <summary>
        /// Add entries to the ParentListOverride
        /// </summary>
        public void ParentListOverrideAdd(SellenorDBCollection<AddressListGlobalOverride> others)
        {
			Contexts.MaintainInstancesMN<AddressListGlobalOverride>(DBContext, others, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Child, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Parent, Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Remove entries from the ParentListOverride
        /// </summary>
        public void ParentListOverrideRemove(SellenorDBCollection<AddressListGlobalOverride> others)
        {
			Contexts.MaintainInstancesMN<AddressListGlobalOverride>(DBContext, others, MNALGLOV_ALBA.GetRFLClassSchema(true), MNALGLOV_ALBA.MemberSchema.Child, this.ObjectID, MNALGLOV_ALBA.MemberSchema.Parent, Contexts.MaintenanceMode.Remove);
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
        /// Returns the static field without calling InitSchema. It therefore relies on ClassSchema
        /// or GetRFLClassSchema(false) having run first.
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
        new public AddressListBase Clone()
        {
            // The cast holds because each class in this hierarchy overrides CloneRFL to build its
            // own type, and every such type derives from AddressListBase.
            return (AddressListBase)CloneRFL();
        }

        /// <summary>
        /// clone the class
        /// </summary>
        /// <returns>clone as SellenorReflection</returns>
        override public SellenorReflection CloneRFL()
        {
            return new AddressListBase(this);
        }

        /// <summary>
        /// Create method used to instantiate this class
        /// </summary>
        /// <returns>new class</returns>
        private static SellenorReflection CreateRFL()
        {
            // Passed to SellenorRFLSchema.Create as the factory for new instances of this class.
            return new AddressListBase();
        }
        #endregion
    }
}
