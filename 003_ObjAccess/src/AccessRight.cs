/*
 * Defines a stored entity that holds an access value, an identifier string and ID references to
 * the party holding the right: a directory item, group, role or user. The class schema is built
 * lazily in two phases. InitSchema creates the schema object on the first call. Unless
 * initialization is skipped, it then links the parent schema, tags the storage table and adds one
 * element per member into the static MemberSchema slots. Each setter reports the old and new value
 * through SetChanged before assigning. Reference properties keep only object IDs and resolve
 * instances on read.
 */
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AccessRight : SellenorDBEntityObjAccess
	{

		#region RFLSchema
		static SellenorRFLSchema _schema;

		/// <summary>
		/// With true, only the schema object is created and no members are added. Related classes
		/// are requested the same way, so building this schema does not fully build theirs.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			// CreateRFL is registered as the factory that produces blank instances for this
			// schema.
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "ar", "AccessRight", "urn:schemas:group-ag:content-classes:accessright", "AccessRight", typeof(AccessRight).Namespace);
			}
			// Complete is set only after every element is added, so later calls skip this block.
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				// The parent is resolved fully (false) so inherited elements exist before this
				// class adds its own.
				_schema.Parent = SellenorDBEntityObjAccess.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "ar";
				_schema.Tags["sqltable"] = "baseclass";
				// The value is stored in the "Rights" SQL field and tagged with the "Access" enum
				// type name.
				MemberSchema.Delegate = _schema.AddSchemaElement(typeof(long), "Delegate", 0);
				MemberSchema.Delegate.Tags["sqlfield"] = "Rights";
				MemberSchema.Delegate.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.GeminiIdentifier = _schema.AddSchemaElement(typeof(string), "GeminiIdentifier", 0);
				// The last argument names the reverse collection on DirectoryItem, repeated in the
				// oppositereferencename tag below.
				MemberSchema.Accessor = _schema.AddRelationSchemaElement(typeof(DirectoryItem), "Accessor_RefID", DirectoryItem.GetRFLClassSchema(true), "AccessRightsByItem");
				// This tag matches the Obsolete attribute on the Accessor and Accessor_RefID
				// properties.
				MemberSchema.Accessor.Tags["deprecated"] = "19.1;Moved to AccessorUser/AccessorGroup";
				MemberSchema.Accessor.Tags["oppositereferencename"] = "AccessRightsByItem";
				// Marks this side as holding one referenced object, while the referenced class
				// holds many access rights.
				MemberSchema.Accessor.Tags["gemini::reftype"] = "single";
				MemberSchema.Accessor.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.AccessorGroup = _schema.AddRelationSchemaElement(typeof(DirectoryGroup), "AccessorGroup_RefID", DirectoryGroup.GetRFLClassSchema(true), "AccessRights");
				MemberSchema.AccessorGroup.Tags["oppositereferencename"] = "AccessRights";
				MemberSchema.AccessorGroup.Tags["gemini::reftype"] = "single";
				MemberSchema.AccessorGroup.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.AccessorRole = _schema.AddRelationSchemaElement(typeof(Role), "AccessorRole_RefID", Role.GetRFLClassSchema(true), "AccessRights");
				MemberSchema.AccessorRole.Tags["oppositereferencename"] = "AccessRights";
				MemberSchema.AccessorRole.Tags["gemini::reftype"] = "single";
				MemberSchema.AccessorRole.Tags["gemini::reversereftype"] = "multi";
				MemberSchema.AccessorUser = _schema.AddRelationSchemaElement(typeof(DirectoryUser), "AccessorUser_RefID", DirectoryUser.GetRFLClassSchema(true), "AccessRights");
				MemberSchema.AccessorUser.Tags["oppositereferencename"] = "AccessRights";
				MemberSchema.AccessorUser.Tags["gemini::reftype"] = "single";
				MemberSchema.AccessorUser.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Hides the base MemberSchema. Each element stays null until InitSchema runs with false.
		/// </summary>
		public new class MemberSchema : SellenorDBEntityObjAccess.MemberSchema
		{
			static public SellenorRFLSchemaElement Delegate
			{
				get;
				internal set;
			}
			static public SellenorRFLSchemaElement GeminiIdentifier
			{
				get;
				internal set;
			}
			static public SellenorRFLSchemaElement Accessor
			{
				get;
				internal set;
			}
			static public SellenorRFLSchemaElement AccessorGroup
			{
				get;
				internal set;
			}
			static public SellenorRFLSchemaElement AccessorRole
			{
				get;
				internal set;
			}
			static public SellenorRFLSchemaElement AccessorUser
			{
				get;
				internal set;
			}
		}
		#endregion

		#region Constructors
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuDelegate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrGeminiIdentifier;
		/// <summary>
		/// Reference fields hold object IDs, and 0 means no object is set.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAccessor;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAccessorGroup;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAccessorRole;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refAccessorUser;

		public AccessRight()
		{
			m_enuDelegate = 0;
			m_wstrGeminiIdentifier = "";
			m_refAccessor = 0;
			m_refAccessorGroup = 0;
			m_refAccessorRole = 0;
			m_refAccessorUser = 0;
		}
		/// <summary>
		/// Copies base state plus the access value and identifier only.
		/// </summary>
		public AccessRight(AccessRight other) : base(other)
		{
			m_enuDelegate = other.m_enuDelegate;
			m_wstrGeminiIdentifier = other.m_wstrGeminiIdentifier;
		}
		#endregion

		#region MemberProperties
		public long Delegate
		{
			get { return (m_enuDelegate); }
			// SetChanged must run before the assignment, because after it the old value is lost.
			set { SetChanged(MemberSchema.Delegate, m_enuDelegate, value); m_enuDelegate = value; }
		}

		public string GeminiIdentifier
		{
			get { return (m_wstrGeminiIdentifier); }
			set { SetChanged(MemberSchema.GeminiIdentifier, m_wstrGeminiIdentifier, value); m_wstrGeminiIdentifier = value; }
		}

		[Obsolete ("19.1;Moved to AccessorUser/AccessorGroup")]
		public DirectoryItem Accessor
		{
			// Looks up the instance on every read from the current DBContext and the stored ID.
			get { return (Contexts.GetInstance<DirectoryItem>(DBContext, m_refAccessor)); }
			// The value is converted to its object ID, and only that ID is kept and tracked.
			set { long r = Contexts.GetObjectID((SellenorDBEntity)value); SetChanged(MemberSchema.Accessor, m_refAccessor, r); m_refAccessor = r; }
		}

		[Obsolete ("19.1;Moved to AccessorUser/AccessorGroup")]
		public long Accessor_RefID
		{
			get { return (m_refAccessor); }
			set { SetChanged(MemberSchema.Accessor, m_refAccessor, value); m_refAccessor = value; }
		}

		public DirectoryGroup AccessorGroup
		{
			get { return (Contexts.GetInstance<DirectoryGroup>(DBContext, m_refAccessorGroup)); }
			set { long r = Contexts.GetObjectID((SellenorDBEntity)value); SetChanged(MemberSchema.AccessorGroup, m_refAccessorGroup, r); m_refAccessorGroup = r; }
		}

		public long AccessorGroup_RefID
		{
			get { return (m_refAccessorGroup); }
			set { SetChanged(MemberSchema.AccessorGroup, m_refAccessorGroup, value); m_refAccessorGroup = value; }
		}

		public Role AccessorRole
		{
			get { return (Contexts.GetInstance<Role>(DBContext, m_refAccessorRole)); }
			set { long r = Contexts.GetObjectID((SellenorDBEntity)value); SetChanged(MemberSchema.AccessorRole, m_refAccessorRole, r); m_refAccessorRole = r; }
		}

		public long AccessorRole_RefID
		{
			get { return (m_refAccessorRole); }
			set { SetChanged(MemberSchema.AccessorRole, m_refAccessorRole, value); m_refAccessorRole = value; }
		}

		public DirectoryUser AccessorUser
		{
			get { return (Contexts.GetInstance<DirectoryUser>(DBContext, m_refAccessorUser)); }
			set { long r = Contexts.GetObjectID((SellenorDBEntity)value); SetChanged(MemberSchema.AccessorUser, m_refAccessorUser, r); m_refAccessorUser = r; }
		}

		public long AccessorUser_RefID
		{
			get { return (m_refAccessorUser); }
			set { SetChanged(MemberSchema.AccessorUser, m_refAccessorUser, value); m_refAccessorUser = value; }
		}

		#endregion
	
		#region RFLSchema
		/// <summary>
		/// Static accessor to the Richfield Schema for this class
		/// </summary>
		static public SellenorRFLSchema ClassSchema
		{
			// Forces full initialization, unlike Schema below.
			get { return (GetRFLClassSchema(false)); }
		}
		/// <summary>
		/// call this to get Schema for this class if special handling is required
		/// </summary>
		/// <param name="ignoreInitialization">Avoids initialization to reach Schema creation (in GetRFLClassSchema). To "fully resolve" schema (initialize), call with false</param>
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return (_schema);
		}
		// virtual accessor for Richfield Schema using Class Schema data.
		public override SellenorRFLSchema Schema
		{
			// Returns the field as it is, without building it. It is filled only by ClassSchema or
			// GetRFLClassSchema.
			get { return (_schema); }
		}

		#endregion

		#region CloneRFL
		/// <summary>
		/// Makes a copy of this object.
		/// </summary>
		/// <returns>Clone</returns>
		new public AccessRight Clone()
		{
			// The cast holds because CloneRFL here returns an AccessRight built by the copy
			// constructor.
			return ((AccessRight)CloneRFL());
		}
		override public SellenorReflection CloneRFL()
		{
			return new AccessRight(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new AccessRight();
		}
		#endregion
	}
}
