/*
 * Defines the reflection schema for Perm_EPAntivirus, which declares no members beyond
 * PermissionConfiguration. On the first InitSchema call the schema object is created, and on the
 * first call with ignoreInitialization false it is completed with the initialized parent schema
 * and the class key prmepav. The instance Schema property returns the cached field without
 * initializing, and cloning goes through a copy constructor that only calls the base.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
	public partial class Perm_EPAntivirus: PermissionConfiguration
	{

		
		
		/// <summary>
		/// Provides information about the members of the object instance.
		/// </summary>
		public partial class MemberSchema: PermissionConfiguration.MemberSchema
		{
		}
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmepav", "Perm_EPAntivirus", "urn:schemas:group-ag:content-classes:perm_epantivirus", "Perm_EPAntivirus", typeof(Perm_EPAntivirus).Namespace);
			}
			// Complete guards this block, so the parent and class key are set only once.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmepav";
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

		public Perm_EPAntivirus()
		{
		}
		public Perm_EPAntivirus(Perm_EPAntivirus other): base(other)
		{
		}
		
		public Perm_EPAntivirus Clone()
		{
			return (Perm_EPAntivirus)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_EPAntivirus(this);
		}

		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_EPAntivirus();
		}
	}
}
