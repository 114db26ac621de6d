/*
 * Extends AddressListNamed with two boolean flags and a one-to-one link to an
 * AddressListGlobalOverride, exposed as Override. Only the override side stores the link. The
 * getter looks up the override whose Original member holds this ObjectID, and the setter works by
 * rewriting Original on the old and new override objects. The static schema follows the same
 * create-then-complete pattern as its parent classes, with AddressListNamed as parent.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// AddressListGlobal represents content class algl
    /// </summary>
    public class AddressListGlobal : AddressListNamed
    {
        #region Constructors

        public AddressListGlobal() : base()
        {
            m_blnAllowOverride = false;
            m_blnIsExtensible = false;
        }

        /// <summary>
        /// Copies only the two flags. Override has no backing field and is looked up through
        /// Contexts on each access.
        /// </summary>
        public AddressListGlobal(AddressListGlobal other) : base(other)
        {
			m_blnAllowOverride = other.m_blnAllowOverride;
			m_blnIsExtensible = other.m_blnIsExtensible;
        }

        #endregion
        #region Class Schema

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAllowOverride;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnIsExtensible;

        /// <summary>
        /// Definition of the Schema class
        /// </summary>
        public class MemberSchema : AddressListNamed.MemberSchema
        {
            static public SellenorRFLSchemaElement AllowOverride { get; internal set; }
            static public SellenorRFLSchemaElement IsExtensible { get; internal set; }
            static public SellenorRFLSchemaElement Override { get; internal set; }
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
                _schema = SellenorRFLSchema.Create(CreateRFL, "algl", "AddressListGlobal", "urn:schemas:group-ag:content-classes:addresslistglobal", "AddressListGlobal", typeof(AddressListGlobal).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
				_schema.Parent = AddressListNamed.GetRFLClassSchema(false);
				
				_schema.Tags["classkey"] = "algl";
				
				_schema.Tags["overridable"] = "yes";
				
				_schema.Tags["language"] = "lss";

                MemberSchema.AllowOverride = _schema.AddSchemaElement(typeof(bool), "AllowOverride", 0);

                MemberSchema.IsExtensible = _schema.AddSchemaElement(typeof(bool), "IsExtensible", 0);

				
                // The override schema is requested with true, which only creates it. The override
                // class requests this schema with true for its Original element, so each of the
                // two schemas can reference the other without starting the other's full setup.
                MemberSchema.Override = _schema.AddPureRelationElement("Override", AddressListGlobalOverride.GetRFLClassSchema(true), "Original", string.Empty);
				MemberSchema.Override.Tags["gemini::reftype"] = "single";
				MemberSchema.Override.Tags["gemini::reversereftype"] = "single";

				
				_schema.Complete = true;
            }
        }
        #endregion

        #region Members Accessors

        /// <summary>
        /// Set/Get the AllowOverride member which represents [label: AllowOverride, datatype: bool]
        /// </summary>
        public bool AllowOverride
        {
            get
            {
                return m_blnAllowOverride;
            }
            set
            {
                // The change is reported against the AllowOverride element while the previous
                // value is still in the field.
                SetChanged(MemberSchema.AllowOverride, m_blnAllowOverride, value);
                m_blnAllowOverride = value;
            }
        }

        /// <summary>
        /// Set/Get the IsExtensible member which represents [label: IsExtensible, datatype: bool]
        /// </summary>
        public bool IsExtensible
        {
            get
            {
                return m_blnIsExtensible;
            }
            set
            {
                SetChanged(MemberSchema.IsExtensible, m_blnIsExtensible, value);
                m_blnIsExtensible = value;
            }
        }
        
	    /// <summary>
	    /// Set/Get Override
	    /// </summary>
		public AddressListGlobalOverride Override
		{
			get
			{
				// Looks up, through Contexts, the override whose Original element holds this
				// ObjectID. Nothing is cached on this object.
				return Contexts.GetInstanceFrom<AddressListGlobalOverride>(DBContext, AddressListGlobalOverride.MemberSchema.Original, this.ObjectID);
			}
			set
			{
			    // Nothing is stored on this object; the setter rewrites Original on the overrides
			    // themselves. Example: if override A is attached and the value is B, A.Original
			    // becomes null and then B.Original becomes this. If the value is A itself, only
			    // A.Original = this is written again. If the value is null, A is detached and
			    // nothing is attached.
			    AddressListGlobalOverride current = this.Override;
			    if (!object.ReferenceEquals(current, value)) {
			        if (current != null) {
			            current.Original = null;
			        }
			    }
			    if (value != null) {
			        value.Original = this;
			    }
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
        new public AddressListGlobal Clone()
        {
            return (AddressListGlobal)CloneRFL();
        }

        /// <summary>
        /// clone the class
        /// </summary>
        /// <returns>clone as SellenorReflection</returns>
        override public SellenorReflection CloneRFL()
        {
            return new AddressListGlobal(this);
        }

        /// <summary>
        /// Create method used to instantiate this class
        /// </summary>
        /// <returns>new class</returns>
        private static SellenorReflection CreateRFL()
        {
            return new AddressListGlobal();
        }
        #endregion
    }
}
