/*
 * Builds the reflection schema for Perm_DelegationUser, extending PermissionCreateable with two
 * long members, EditOthers and ViewOthers. InitSchema creates the schema on first call. The first
 * call with ignoreInitialization false also links the initialized parent schema, sets the class
 * key and registers both elements with default 0, each tagged with the same sqlfield value
 * Permissions and the enum type name Access. Static accessors initialize on demand, whereas the
 * instance Schema property only reads the cached field. The constructors set or copy both fields,
 * and CloneRFL and Clone go through the copy constructor.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace ObjAccess
{
	public partial class Perm_DelegationUser: PermissionCreateable
	{

		// Private fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuEditOthers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuViewOthers;
		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionCreateable.MemberSchema
		{
			#region EditOthers
			public static SellenorRFLSchemaElement EditOthers { get; internal set;}
			#endregion
			#region ViewOthers
			public static SellenorRFLSchemaElement ViewOthers { get; internal set;}
			#endregion
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmdelus", "Perm_DelegationUser", "urn:schemas:group-ag:content-classes:perm_delegationuser", "Perm_DelegationUser", typeof(Perm_DelegationUser).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionCreateable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmdelus";
				// Both elements are added inside the same guarded block, so neither is added again
				// once Complete is set.
				MemberSchema.EditOthers = _schema.AddSchemaElement(typeof(long), "EditOthers", 0L);
				MemberSchema.EditOthers.Tags["sqlfield"] = "Permissions";
				MemberSchema.EditOthers.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.ViewOthers = _schema.AddSchemaElement(typeof(long), "ViewOthers", 0L);
				MemberSchema.ViewOthers.Tags["sqlfield"] = "Permissions";
				MemberSchema.ViewOthers.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}

		public static SellenorRFLSchema ClassSchema
		{
			get
			{
				return GetRFLClassSchema(false);
			}
		}
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}
		override public SellenorRFLSchema Schema
		{
			get
			{
				return _schema;
			}
		}

		public Perm_DelegationUser()
		{
			this.m_enuEditOthers = 0L;
			this.m_enuViewOthers = 0L;
		}
		/// <summary>
		/// Copies the base members first through base(other), then both permission fields.
		/// </summary>
		public Perm_DelegationUser(Perm_DelegationUser other): base(other)
		{
			this.m_enuEditOthers = other.m_enuEditOthers;
			this.m_enuViewOthers = other.m_enuViewOthers;
		}
		
		public Perm_DelegationUser Clone()
		{
			return (Perm_DelegationUser)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_DelegationUser(this);
		}

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create for blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_DelegationUser();
		}
	}
}
