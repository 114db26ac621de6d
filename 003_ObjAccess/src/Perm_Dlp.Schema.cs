/*
 * Creates the reflection schema for Perm_Dlp, a PermissionViewable subtype with one long member,
 * SeePersonal. InitSchema builds the schema object once and completes it on the first call without
 * ignoreInitialization, linking the initialized PermissionViewable schema as parent, setting the
 * class key and registering SeePersonal with default 0 and the Permissions and Access tags.
 * ClassSchema and GetRFLClassSchema run that initialization; the Schema override does not. The
 * copy constructor copies base members and then SeePersonal, and backs CloneRFL and Clone.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace ObjAccess
{
	public partial class Perm_Dlp: PermissionViewable
	{

		// Private fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuSeePersonal;
		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionViewable.MemberSchema
		{
			#region SeePersonal
			public static SellenorRFLSchemaElement SeePersonal { get; internal set;}
			#endregion
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmdlp", "Perm_Dlp", "urn:schemas:group-ag:content-classes:perm_dlp", "Perm_Dlp", typeof(Perm_Dlp).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionViewable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmdlp";
				MemberSchema.SeePersonal = _schema.AddSchemaElement(typeof(long), "SeePersonal", 0L);
				MemberSchema.SeePersonal.Tags["sqlfield"] = "Permissions";
				MemberSchema.SeePersonal.Tags["gemini::enumtypename"] = "Access";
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
				// Null until a static accessor has run InitSchema, since this property does not
				// initialize.
				return _schema;
			}
		}

		public Perm_Dlp()
		{
			this.m_enuSeePersonal = 0L;
		}
		public Perm_Dlp(Perm_Dlp other): base(other)
		{
			this.m_enuSeePersonal = other.m_enuSeePersonal;
		}
		
		public Perm_Dlp Clone()
		{
			return (Perm_Dlp)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_Dlp(this);
		}

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_Dlp();
		}
	}
}
