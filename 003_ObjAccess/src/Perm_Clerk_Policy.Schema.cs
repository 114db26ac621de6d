/*
 * Builds and caches the reflection schema for Perm_Clerk_Policy, which adds one long member,
 * ApplyPolicy, on top of the PermissionCreateable schema. InitSchema creates the schema object on
 * first use and fills it once: it links the parent schema, sets the class key and adds the
 * ApplyPolicy element, tagged for the Permissions SQL field and the Access enum type. ClassSchema
 * and GetRFLClassSchema go through InitSchema, while the instance Schema property returns the
 * cached field as it is. Copying runs through the copy constructor, and CreateRFL lets the schema
 * build blank instances.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace ObjAccess
{
	public partial class Perm_Clerk_Policy: PermissionCreateable
	{

		// Private fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuApplyPolicy;
		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionCreateable.MemberSchema
		{
			#region ApplyPolicy
			public static SellenorRFLSchemaElement ApplyPolicy { get; internal set;}
			#endregion
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmclpol", "Perm_Clerk_Policy", "urn:schemas:group-ag:content-classes:perm_clerk_policy", "Perm_Clerk_Policy", typeof(Perm_Clerk_Policy).Namespace);
			}
			// Passing true yields the created but unfilled schema; Complete keeps a later call
			// from adding ApplyPolicy a second time.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionCreateable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmclpol";
				MemberSchema.ApplyPolicy = _schema.AddSchemaElement(typeof(long), "ApplyPolicy", 0L);
				MemberSchema.ApplyPolicy.Tags["sqlfield"] = "Permissions";
				MemberSchema.ApplyPolicy.Tags["gemini::enumtypename"] = "Access";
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

		public Perm_Clerk_Policy()
		{
			this.m_enuApplyPolicy = 0L;
		}
		public Perm_Clerk_Policy(Perm_Clerk_Policy other): base(other)
		{
			this.m_enuApplyPolicy = other.m_enuApplyPolicy;
		}
		
		public Perm_Clerk_Policy Clone()
		{
			return (Perm_Clerk_Policy)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_Clerk_Policy(this);
		}

		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create so the schema can create blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_Clerk_Policy();
		}
	}
}
