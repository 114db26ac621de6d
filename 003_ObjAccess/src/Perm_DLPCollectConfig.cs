/*
 * Sets up the reflection schema for Perm_DLPCollectConfig, which adds no members to
 * PermissionConfiguration. InitSchema creates the schema once and, on the first call without
 * ignoreInitialization, completes it with the initialized parent schema and the class key
 * prmdlpcolconf. ClassSchema and GetRFLClassSchema go through that path, while the Schema override
 * only reads the field. Cloning uses the copy constructor, which has nothing to copy beyond the
 * base.
 */
using MelvoRa.Gemini;
namespace ObjAccess
{
	public partial class Perm_DLPCollectConfig: PermissionConfiguration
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
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmdlpcolconf", "Perm_DLPCollectConfig", "urn:schemas:group-ag:content-classes:perm_dlpcollectconfig", "Perm_DLPCollectConfig", typeof(Perm_DLPCollectConfig).Namespace);
			}
			// Passing ignoreInitialization true returns the schema with no parent or class key set
			// yet; Complete stops a second fill.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "prmdlpcolconf";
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

		public Perm_DLPCollectConfig()
		{
		}
		public Perm_DLPCollectConfig(Perm_DLPCollectConfig other): base(other)
		{
		}
		
		public Perm_DLPCollectConfig Clone()
		{
			return (Perm_DLPCollectConfig)this.CloneRFL();
		}
		
		override public SellenorReflection CloneRFL()
		{
			return new Perm_DLPCollectConfig(this);
		}

		/// <summary>
		/// Factory supplied to SellenorRFLSchema.Create for blank instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new Perm_DLPCollectConfig();
		}
	}
}
